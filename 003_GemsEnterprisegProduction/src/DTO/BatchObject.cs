/*
 * Add, delete and query requests for batch objects; the query answers with an enumerable of
 * BatchObject.
 */
using System.Collections.Generic;
using Gems.Client;
using Gems.Client.Enterprise;
using Gems.Enterprise.gProduction.Client;
using ServiceStack;

namespace Gems.Enterprise.gProduction.DTO
{
    [Route("/enterprise/gproduction/add-batch-object", "POST")]
    class AddBatchObject : IReturnVoid
    {
        public BatchObject BatchObject { get; set; }
        public List<string> PropertyNames { get; set; }
    }

    /// <summary>
    /// Adds no members, so the fields that pick the object to delete come wholly from
    /// DeleteEnterpriseObject.
    /// </summary>
    [Route("/enterprise/gproduction/delete-batch-object", "DELETE")]
    class DeleteBatchObject : DeleteEnterpriseObject
    {
    
    }

    [Route("/enterprise/gproduction/query-batch-object", "GET")]
    class QueryBatchObjects : QueryEnterpriseObjects, IReturn<IEnumerable<BatchObject>>
    {

    }
}
