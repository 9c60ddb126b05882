// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// The two SignalR hubs the client dials. /gems-enterprise-gproduction: every client hears of the
// production objects added or deleted ("{T}ObjectAdded" with an AddProductionObjectOperation,
// "{T}ObjectDeleted" with the ID) and of the web apps (WebApps.cs). /gems-edge-gproduction?token=ID:
// a connection joins the group named by its token (an asset's or a device's ID) and hears of that
// one's pairings and messages (Pairing.cs). Sends are not awaited, as handlers run under the gate.
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;

namespace Gems.Server
{
    public class EnterpriseHub : Hub
    {
    }

    public class EdgeHub : Hub
    {
        public override async Task OnConnectedAsync()
        {
            var token = Context.GetHttpContext()?.Request.Query["token"].ToString();
            if (!string.IsNullOrEmpty(token))
            {
                await Groups.AddToGroupAsync(Context.ConnectionId, token);
            }
            await base.OnConnectedAsync();
        }
    }

    public static class Hubs
    {
        private static IHubContext<EnterpriseHub> _enterprise;
        private static IHubContext<EdgeHub> _edge;

        public static void Map(WebApplication app)
        {
            app.MapHub<EnterpriseHub>("/gems-enterprise-gproduction");
            app.MapHub<EdgeHub>("/gems-edge-gproduction");
            _enterprise = app.Services.GetRequiredService<IHubContext<EnterpriseHub>>();
            _edge = app.Services.GetRequiredService<IHubContext<EdgeHub>>();

            ProductionObjects.ObjectAdded += (collection, sent, propertyNames, update) => ToAll(ProductionObjects.RecordType(collection).Name + "Added", new JsonObject
            {
                ["ID"] = sent["ID"]?.DeepClone(),
                ["Update"] = update,
                ["PropertyNames"] = propertyNames == null ? null : Json.Array(propertyNames.Select(n => (JsonNode)n)),
                ["AppDataNames"] = Json.Array((sent["AppData"] as JsonObject ?? new JsonObject()).Select(s => (JsonNode)s.Key))
            });
            ProductionObjects.ObjectDeleted += (collection, id) => ToAll(ProductionObjects.RecordType(collection).Name + "Deleted", id);
        }

        /// <summary>
        /// Sends to every client of the enterprise hub.
        /// </summary>
        public static void ToAll(string method, params object[] args) => _enterprise.Clients.All.SendCoreAsync(method, args);

        /// <summary>
        /// Sends to the edge connections whose token is the given asset or device ID.
        /// </summary>
        public static void ToEdge(string token, string method, params object[] args) => _edge.Clients.Group(token).SendCoreAsync(method, args);
    }
}
