/*
 * Server log requests by GET under /enterprise/gproduction: one lists ServerLog records, the other
 * lists ServerLogEntry items.
 */
using System.Collections.Generic;
using ServiceStack;
using Gems.Client.Enterprise;
using Gems.Client;

namespace Gems.Enterprise.gProduction.DTO
{
    [Route("/enterprise/gproduction/get-server-logs", "GET")]
    class gProductionGetServerLogs : GetServerLogs, IReturn<List<ServerLog>>
    {
     
    }

    [Route("/enterprise/gproduction/get-server-log-entries", "GET")]
    class gProductionGetServerLogEntries : GetServerLogEntries, IReturn<List<ServerLogEntry>>
    {

    }
}
