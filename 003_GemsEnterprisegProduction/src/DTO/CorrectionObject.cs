/*
 * Add, delete and query requests for correction objects, all under /enterprise/gproduction.
 */
using System.Collections.Generic;
using Gems.Client;
using Gems.Client.Enterprise;
using Gems.Enterprise.gProduction.Client;
using ServiceStack;

namespace Gems.Enterprise.gProduction.DTO
{
    /// <summary>
    /// IReturnVoid means a typed client sends the CorrectionObject and its property-name list and
    /// expects no response body.
    /// </summary>
    [Route("/enterprise/gproduction/add-correction-object", "POST")]
    class AddCorrectionObject : IReturnVoid
    {
        public CorrectionObject CorrectionObject { get; set; }
        public List<string> PropertyNames { get; set; }
    }

    [Route("/enterprise/gproduction/delete-correction-object", "DELETE")]
    class DeleteCorrectionObject : DeleteEnterpriseObject
    {
    
    }

    [Route("/enterprise/gproduction/query-correction-object", "GET")]
    class QueryCorrectionObjects : QueryEnterpriseObjects, IReturn<IEnumerable<CorrectionObject>>
    {
     
    }
}
