/*
 * Add, delete and query requests for component objects under /enterprise/gproduction; the query
 * answers with an enumerable of ComponentObject.
 */
using System.Collections.Generic;
using Gems.Client;
using Gems.Client.Enterprise;
using Gems.Enterprise.gProduction.Client;
using ServiceStack;

namespace Gems.Enterprise.gProduction.DTO
{
    [Route("/enterprise/gproduction/add-component-object", "POST")]
    class AddComponentObject : IReturnVoid
    {
        public ComponentObject ComponentObject { get; set; }
        public List<string> PropertyNames { get; set; }
    }

    [Route("/enterprise/gproduction/delete-component-object", "DELETE")]
    class DeleteComponentObject : DeleteEnterpriseObject
    {
        /// <summary>
        /// Unlike the other object deletes in these DTOs, this one carries an AssetID beside the
        /// base delete fields.
        /// </summary>
        public string AssetID { get; set; }
    }

    [Route("/enterprise/gproduction/query-component-object", "GET")]
    class QueryComponentObjects : QueryEnterpriseObjects, IReturn<IEnumerable<ComponentObject>>
    {
     
    }
}
