/*
 * Data transfer scheme requests under /enterprise/gproduction, each binding a shared base request
 * to a route: schemes can be selected, fetched, set, deleted, have their enablement set, and be
 * swept.
 */
using System.Collections.Generic;
using Gems.Client;
using ServiceStack;

namespace Gems.Enterprise.gProduction.DTO
{
    [Route("/enterprise/gproduction/delete-data-transfer", "DELETE")]
    class gProductionDeleteEnterpriseTransferScheme : DeleteTransferScheme
    {

    }

    [Route("/enterprise/gproduction/select-data-transfers", "GET")]
    class gProductionSelectEnterpriseTransferSchemes : SelectTransferSchemes, IReturn<List<DataTransferScheme>>
    {

    }

    [Route("/enterprise/gproduction/get-data-transfer", "GET")]
    class gProductionGetEnterpriseTransferScheme : GetTransferScheme, IReturn<DataTransferScheme>
    {

    }

    /// <summary>
    /// Set and enablement are separate POST routes, so enabling a scheme goes through its own
    /// request.
    /// </summary>
    [Route("/enterprise/gproduction/set-data-transfer", "POST")]
    class gProductionSetEnterpriseTransferScheme : SetTransferScheme
    {
    }

    [Route("/enterprise/gproduction/enable-data-transfer", "POST")]
    class gProductionSetEnterpriseTransferSchemeEnablement : SetTransferSchemeEnablement
    {
    }

    /// <summary>
    /// Sweep is sent as GET and returns a string; its request fields come from SweepTransferScheme.
    /// </summary>
    [Route("/enterprise/gproduction/sweep-data-transfer", "GET")]
    class gProductionSweepEnterpriseTransferScheme : SweepTransferScheme, IReturn<string>
    {
    }
}
