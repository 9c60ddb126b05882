// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// Web apps by ID (register-webapp stores one, unregister-webapp removes it, get-webapps answers all)
// and display settings by ID, the asset's (set-webapp-display stores them, get-webapp-display answers
// those of AssetID, or empty ones before any are set, as the client's test mode does). Each change is
// told on the enterprise hub: WebAppRegistered, WebAppUnregistered, WebAppDisplaySettingsChanged.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Gems.Server
{
    public static class WebApps
    {
        public static Dictionary<string, JsonObject> Apps => GemsStore.Collection("webapp");

        public static Dictionary<string, JsonObject> DisplaySettings => GemsStore.Collection("webappdisplaysettings");

        public static void Register()
        {
            GemsRoutes.Add("register-webapp", request =>
            {
                var app = request.Object("App");
                var id = Json.Text(app["ID"]);
                if (string.IsNullOrWhiteSpace(id))
                {
                    throw GemsException.BadRequest("App.ID is required");
                }
                Apps[id] = Json.Copy(app);
                Hubs.ToAll("WebAppRegistered", Json.Copy(app));
                return null;
            });
            GemsRoutes.Add("unregister-webapp", request =>
            {
                var id = request.Text("AppID") ?? string.Empty;
                if (!Apps.Remove(id))
                {
                    throw GemsException.NotFound("no web app with ID '" + id + "'");
                }
                Hubs.ToAll("WebAppUnregistered", id);
                return null;
            });
            GemsRoutes.Add("get-webapps", request => Json.Array(Apps.Values.Select(Json.Copy)));
            GemsRoutes.Add("get-webapp-display", request =>
            {
                var assetID = request.Text("AssetID") ?? string.Empty;
                return DisplaySettings.TryGetValue(assetID, out var settings) ? Json.Copy(settings)
                    : new JsonObject { ["ID"] = request.Text("AssetID") };
            });
            GemsRoutes.Add("set-webapp-display", request =>
            {
                var settings = request.Object("Settings");
                DisplaySettings[Json.Text(settings["ID"]) ?? string.Empty] = Json.Copy(settings);
                Hubs.ToAll("WebAppDisplaySettingsChanged", Json.Copy(settings));
                return null;
            });
        }
    }
}
