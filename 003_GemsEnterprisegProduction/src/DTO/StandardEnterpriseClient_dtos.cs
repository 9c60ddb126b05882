/*
 * Routes for custom enterprise objects and their files, each class wrapping a
 * Gems.Client.Enterprise base request without adding members.
 */
using System.Collections.Generic;
using Gems.Client;
using Gems.Client.Enterprise;
using ServiceStack;

namespace Gems.Enterprise.gProduction.DTO
{
    [Route("/enterprise/gproduction/add-custom-object", "POST")]
    class gProductionAddEnterpriseObject : Gems.Client.Enterprise.AddEnterpriseObject
    {

    }

    [Route("/enterprise/gproduction/delete-custom-object", "DELETE")]
    class gProductionDeleteEnterpriseObject : Gems.Client.Enterprise.DeleteEnterpriseObject
    {

    }

    /// <summary>
    /// Generic over the returned type: T must derive from EnterpriseObject and the typed client
    /// reads IEnumerable&lt;T&gt;, so one class serves any EnterpriseObject subtype on the same
    /// route.
    /// </summary>
    [Route("/enterprise/gproduction/query-custom-objects", "GET")]
    class gProductionQueryEnterpriseObjects<T> : Gems.Client.Enterprise.QueryEnterpriseObjects, IReturn<IEnumerable<T>> where T : EnterpriseObject
    {

    }

    [Route("/enterprise/gproduction/remove-custom-file", "DELETE")]
    class gProductionRemoveEnterpriseObjectFile : Gems.Client.Enterprise.RemoveEnterpriseObjectFile
    {

    }

    [Route("/enterprise/gproduction/upload-custom-file", "POST")]
    class gProductionUploadEnterpriseObjectFile : Gems.Client.Enterprise.UploadEnterpriseObjectFile
    {

    }
}
