/*
 * Add, delete and query requests for feature objects; the query answers with an enumerable of
 * FeatureObject, and the delete takes its fields from DeleteEnterpriseObject.
 */
using System.Collections.Generic;
using Gems.Client;
using Gems.Client.Enterprise;
using Gems.Enterprise.gProduction.Client;
using ServiceStack;

namespace Gems.Enterprise.gProduction.DTO
{
    [Route("/enterprise/gproduction/add-feature-object", "POST")]
    class AddFeatureObject : IReturnVoid
    {
        public FeatureObject FeatureObject { get; set; }
        public List<string> PropertyNames { get; set; }
    }

    [Route("/enterprise/gproduction/delete-feature-object", "DELETE")]
    class DeleteFeatureObject : DeleteEnterpriseObject
    {

    }

    [Route("/enterprise/gproduction/query-feature-object", "GET")]
    class QueryFeatureObjects : QueryEnterpriseObjects, IReturn<IEnumerable<FeatureObject>>
    {

    }
}
