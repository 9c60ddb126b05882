// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// User tasks by Context and ID: add-user-task stores or updates one (PropertyNames as for the
// production objects), delete-user-task removes it, query-user-tasks answers those that match the
// query text (Status by number, e.g. "Status = 0 OR Status = 1").
using System.Linq;
using System.Text.Json.Nodes;
using Gems.Client;

namespace Gems.Server
{
    public static class UserTasks
    {
        public static System.Collections.Generic.Dictionary<string, JsonObject> Records => GemsStore.Collection("usertask");

        public static void Register()
        {
            GemsRoutes.Add("add-user-task", Add);
            GemsRoutes.Add("delete-user-task", request => Records.Remove(GemsStore.Key(request.Text("Context"), request.Text("ID"))) ? null
                : throw GemsException.NotFound("no user task with Context '" + request.Text("Context") + "', ID '" + request.Text("ID") + "'"));
            GemsRoutes.Add("query-user-tasks", request =>
            {
                var test = QueryFilter.Parse(request.Text("Query"), typeof(UserTask));
                return Json.Array(Records.Values.Where(test).Select(Json.Copy));
            });
        }

        private static JsonNode Add(GemsRequest request)
        {
            var sent = request.Object("UserTask");
            if (string.IsNullOrWhiteSpace(Json.Text(sent["ID"])))
            {
                throw GemsException.BadRequest("UserTask.ID is required");
            }
            var key = GemsStore.Key(sent, "Context", "ID");
            Records.TryGetValue(key, out var stored);
            UserTaskTransitions.Check(stored, sent, request.List("PropertyNames"));
            Records[key] = GemsStore.Merge(stored, sent, request.List("PropertyNames"), "Context", "ID");
            return null;
        }
    }
}
