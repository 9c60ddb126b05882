/*
 * ServiceStack request DTOs for asset objects: each Route attribute binds a class to a path and
 * HTTP verb, and the IReturn marker tells typed clients what response to read. Add posts an
 * AssetObject with a property-name list and gets no body back; delete and query reuse the shared
 * enterprise base requests; a history query returns one string.
 */
using System.Collections.Generic;
using Gems.Client;
using Gems.Client.Enterprise;
using Gems.Enterprise.gProduction.Client;
using ServiceStack;

namespace Gems.Enterprise.gProduction.DTO
{
    [Route("/enterprise/gproduction/add-asset-object", "POST")]
    class AddAssetObject : IReturnVoid
    {
        public AssetObject AssetObject { get; set; }
        public List<string> PropertyNames { get; set; }
    }

    [Route("/enterprise/gproduction/delete-asset-object", "DELETE")]
    class DeleteAssetObject : DeleteEnterpriseObject
    {
    
    }

    /// <summary>
    /// Sent as GET, so its four fields travel as request parameters rather than a body.
    /// </summary>
    [Route("/enterprise/gproduction/query-asset-history", "GET")]
    class QueryAssetHistory : IReturn<string>
    {
        public string EncryptionReadKey { get; set; }
        public string Query { get; set; }
        public string DownloadPath { get; set; }
        public List<string> RequestedAppData { get; set; }
    }

    [Route("/enterprise/gproduction/query-asset-object", "GET")]
    class QueryAssetObjects : QueryEnterpriseObjects, IReturn<IEnumerable<AssetObject>>
    {

    }
}
