// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// The keyed records: app metadata (Type, SubType, AppDataID = ID), user-task generators and
// data-transfer schemes (Context, Type, SubType, ClassName) and the client-object registry
// (ClassName, GroupID) with its tree from the entries' ParentGroupID links. set stores the record
// whole, get answers one (an unknown key is an error), select those matching the key fields given
// (an empty one matches all), delete removes one, enable sets its Enabled.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Gems.Server
{
    public class Registry
    {
        private readonly string _what;
        private readonly string _recordProperty;
        private readonly string[] _requestKeys;
        private readonly string[] _recordKeys;

        /// <param name="keys">Key fields as "RequestName=RecordName", or one name for both.</param>
        public Registry(string what, string recordProperty, params string[] keys)
        {
            _what = what;
            _recordProperty = recordProperty;
            _requestKeys = keys.Select(k => k.Split('=')[0]).ToArray();
            _recordKeys = keys.Select(k => k.Split('=').Last()).ToArray();
        }

        public Dictionary<string, JsonObject> Records => GemsStore.Collection(_what);

        public void Register(string set, string get, string select, string delete, string enable = null)
        {
            GemsRoutes.Add(set, Set);
            GemsRoutes.Add(get, request => Json.Copy(Find(request)));
            GemsRoutes.Add(select, Select);
            GemsRoutes.Add(delete, request => Records.Remove(RequestKey(request)) ? null : throw NotFound(request));
            if (enable != null)
            {
                GemsRoutes.Add(enable, request => { Find(request)["Enabled"] = request.Flag("Enabled"); return null; });
            }
        }

        private string RequestKey(GemsRequest request) => GemsStore.Key(_requestKeys.Select(request.Text));

        /// <summary>
        /// The record that the request's key names; an unknown key is an error.
        /// </summary>
        public JsonObject Find(GemsRequest request) => Records.TryGetValue(RequestKey(request), out var record) ? record : throw NotFound(request);

        private GemsException NotFound(GemsRequest request) =>
            GemsException.NotFound("no " + _what + " with " + string.Join(", ", _requestKeys.Select(k => k + " '" + request.Text(k) + "'")));

        private JsonNode Set(GemsRequest request)
        {
            var record = request.Object(_recordProperty);
            Records[GemsStore.Key(record, _recordKeys)] = Json.Copy(record);
            return null;
        }

        private JsonNode Select(GemsRequest request)
        {
            if (request.Flag("ChildSelect"))
            {
                // The child entries: those whose ParentGroupID is the GroupID asked for (as in the tree).
                return Json.Array(Records.Values.Where(r => Json.Text(r["ParentGroupID"]) == request.Text("GroupID")).Select(Json.Copy));
            }
            var given = Enumerable.Range(0, _requestKeys.Length).Where(i => !string.IsNullOrEmpty(request.Text(_requestKeys[i]))).ToList();
            return Json.Array(Records.Values
                .Where(r => given.All(i => Json.Text(r[_recordKeys[i]]) == request.Text(_requestKeys[i])))
                .Select(Json.Copy));
        }
    }

    public static class Registries
    {
        public static Registry AppMetadata { get; } = new Registry("app metadata", "AppMetadata", "Type", "SubType", "AppDataID=ID");
        public static Registry TaskGenerators { get; } = new Registry("user task generator", "UserTaskGenerator", "Context", "Type", "SubType", "ClassName");
        public static Registry DataTransfers { get; } = new Registry("data transfer scheme", "DataTransferScheme", "Context", "Type", "SubType", "ClassName");
        public static Registry ClientObjects { get; } = new Registry("client object registry entry", "ClientObjectRegistryEntry", "ClassName", "GroupID");

        public static void Register()
        {
            AppMetadata.Register("set-app-metadata", "get-app-metadata", "select-app-metadatas", "delete-app-metadata");
            TaskGenerators.Register("set-task-generator", "get-task-generator", "select-task-generators", "delete-task-generator", "enable-task-generator");
            DataTransfers.Register("set-data-transfer", "get-data-transfer", "select-data-transfers", "delete-data-transfer", "enable-data-transfer");
            ClientObjects.Register("set-clientobject-entry", "get-clientobject-entry", "select-clientobject-entries", "delete-clientobject-entry");
            GemsRoutes.Add("get-clientobject-tree", request =>
            {
                var maxLevels = (int)(request.Body["MaxLevels"]?.GetValue<double>() ?? 0);
                return Translations.Fill(TreeNode(ClientObjects.Find(request), 1, maxLevels, new HashSet<JsonObject>()), request.Text("LanguageID"));
            });
        }

        /// <summary>
        /// A registry node with the entries whose ParentGroupID is its GroupID as children, down to
        /// maxLevels levels (0 = all).
        /// </summary>
        private static JsonObject TreeNode(JsonObject entry, int level, int maxLevels, HashSet<JsonObject> seen)
        {
            seen.Add(entry);
            var children = maxLevels > 0 && level >= maxLevels ? new List<JsonObject>()
                : ClientObjects.Records.Values.Where(e => !seen.Contains(e) && Json.Text(e["ParentGroupID"]) == Json.Text(entry["GroupID"])).ToList();
            children.ForEach(c => seen.Add(c));
            return new JsonObject
            {
                ["Entry"] = Json.Copy(entry),
                ["Children"] = Json.Array(children.Select(c => TreeNode(c, level + 1, maxLevels, seen)))
            };
        }
    }
}
