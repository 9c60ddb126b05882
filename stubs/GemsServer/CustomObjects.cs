// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// Custom objects (EnterpriseObject classes of the caller), kept by ClassName and ID: add, query and
// delete follow the production objects' rules (PropertyNames, RequestedAppData, AppDataToDelete);
// upload-/remove-custom-file record or remove the FileInfo under AppData[AppDataName].Resources
// [ResourceKeyName] (the client keeps the file itself in the S3 store). sweep-data-transfer runs an
// enabled transfer scheme over the objects of its ClassName, Type and SubType: it answers which
// objects the sweep takes and, unless DryRun is set, records the sweep's time as LastSweep.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Gems.Server
{
    public static class CustomObjects
    {
        public static void Register()
        {
            GemsRoutes.Add("add-custom-object", request =>
            {
                var sent = request.Object("EnterpriseObject");
                sent.Remove("__type"); // the client serializer's type hint for the caller's class, not a field
                var id = Json.Text(sent["ID"]);
                if (string.IsNullOrWhiteSpace(id))
                {
                    throw GemsException.BadRequest("EnterpriseObject.ID is required");
                }
                var records = Records(request);
                records.TryGetValue(id, out var stored);
                records[id] = GemsStore.Merge(stored, sent, request.List("PropertyNames"), "ID");
                return null;
            });
            GemsRoutes.Add("query-custom-objects", request =>
            {
                var test = QueryFilter.Parse(request.Text("Query"), null);
                var requested = request.List("RequestedAppData");
                return Json.Array(Records(request).Values.Where(test).Select(r => GemsStore.WithAppData(r, requested)));
            });
            GemsRoutes.Add("delete-custom-object", request =>
                GemsStore.Delete(Records(request), request.Text("ID") ?? string.Empty, request.List("AppDataToDelete")) ? null : throw NotFound(request));
            GemsRoutes.Add("upload-custom-file", request =>
            {
                var file = new JsonObject { [request.Text("ResourceKeyName") ?? throw GemsException.BadRequest("ResourceKeyName is required")] = request.Object("FileInfo").DeepClone() };
                var section = new JsonObject { ["Resources"] = file };
                GemsStore.Merge(Find(request), new JsonObject { ["AppData"] = new JsonObject { [request.Text("AppDataName") ?? throw GemsException.BadRequest("AppDataName is required")] = section } }, null);
                return null;
            });
            GemsRoutes.Add("remove-custom-file", request =>
            {
                (Find(request)["AppData"]?[request.Text("AppDataName") ?? string.Empty]?["Resources"] as JsonObject)?.Remove(request.Text("ResourceKeyName") ?? string.Empty);
                return null;
            });
            GemsRoutes.Add("sweep-data-transfer", Sweep);
        }

        private static Dictionary<string, JsonObject> Records(GemsRequest request) =>
            GemsStore.Collection(request.Text("ClassName") ?? throw GemsException.BadRequest("ClassName is required"));

        private static JsonObject Find(GemsRequest request) =>
            Records(request).TryGetValue(request.Text("ID") ?? string.Empty, out var record) ? record : throw NotFound(request);

        private static GemsException NotFound(GemsRequest request) =>
            GemsException.NotFound("no " + request.Text("ClassName") + " with ID '" + request.Text("ID") + "'");

        private static JsonNode Sweep(GemsRequest request)
        {
            var scheme = Registries.DataTransfers.Find(request);
            if (!(scheme["Enabled"] is JsonValue enabled && enabled.TryGetValue(out bool on) && on))
            {
                throw new GemsException(409, "the data transfer scheme is disabled");
            }
            bool Matches(JsonObject record, string field) => string.IsNullOrEmpty(Json.Text(scheme[field])) || Json.Text(record[field]) == Json.Text(scheme[field]);
            var ids = Records(request).Values.Where(r => Matches(r, "Type") && Matches(r, "SubType")).Select(r => Json.Text(r["ID"])).ToList();
            var dryRun = request.Flag("DryRun");
            if (!dryRun)
            {
                scheme["LastSweep"] = DateTime.UtcNow;
            }
            return ids.Count + " " + request.Text("ClassName") + " object(s) " + (dryRun ? "would be swept (dry run)" : "swept") + (ids.Count > 0 ? ": " + string.Join(", ", ids) : string.Empty);
        }
    }
}
