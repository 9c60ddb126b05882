// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// The 13 production object types (asset ... workpiece, named by ProductionObjectType): add, delete
// and query of each, the file records of upload-/remove-production-file, and get-file-manager-url,
// which names the S3 store (the setting S3:Endpoint) where the client keeps the files themselves.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.Extensions.Configuration;

namespace Gems.Server
{
    public static class ProductionObjects
    {
        public const string ProductionObjectTypeName = "Gems.Enterprise.gProduction.DTO.ProductionObjectType";

        /// <summary>
        /// The collection names: the ProductionObjectType members, e.g. "assetobject".
        /// </summary>
        public static string[] Collections { get; } = Enum.GetNames(GemsRoutes.DtoType(ProductionObjectTypeName));

        /// <summary>
        /// The client class of a collection, e.g. AssetObject for "assetobject".
        /// </summary>
        public static Type RecordType(string collection) => GemsRoutes.DtoType("Gems.Enterprise.gProduction.Client." + collection);

        /// <summary>
        /// Raised after an add (collection, the sent object, PropertyNames, whether it updated a stored
        /// object) and after a delete that removed the object (collection, ID).
        /// </summary>
        public static event Action<string, JsonObject, System.Collections.Generic.List<string>, bool> ObjectAdded;

        public static event Action<string, string> ObjectDeleted;

        public static void Register(IConfiguration settings)
        {
            foreach (var collection in Collections)
            {
                var word = collection.Substring(0, collection.Length - "object".Length);
                var recordType = RecordType(collection);
                GemsRoutes.Add("add-" + word + "-object", request => Add(collection, recordType.Name, request));
                GemsRoutes.Add("delete-" + word + "-object", request => Delete(collection, request));
                GemsRoutes.Add("query-" + word + "-object", request => Query(collection, recordType, request));
            }
            GemsRoutes.Add("upload-production-file", UploadFile);
            GemsRoutes.Add("remove-production-file", RemoveFile);
            GemsRoutes.Add("get-file-manager-url", request => FileManagerUrl(settings));
        }

        private static JsonNode Add(string collection, string objectProperty, GemsRequest request)
        {
            var sent = request.Object(objectProperty);
            var id = Json.Text(sent["ID"]);
            if (string.IsNullOrWhiteSpace(id))
            {
                throw GemsException.BadRequest(objectProperty + ".ID is required");
            }
            var records = GemsStore.Collection(collection);
            records.TryGetValue(id, out var stored);
            records[id] = GemsStore.Merge(stored, sent, request.List("PropertyNames"), "ID");
            ObjectAdded?.Invoke(collection, sent, request.List("PropertyNames"), stored != null);
            return null;
        }

        private static JsonNode Delete(string collection, GemsRequest request)
        {
            var id = request.Text("ID");
            if (!GemsStore.Delete(GemsStore.Collection(collection), id ?? string.Empty, request.List("AppDataToDelete")))
            {
                throw GemsException.NotFound("no " + collection + " with ID '" + id + "'");
            }
            if (request.List("AppDataToDelete") == null)
            {
                ObjectDeleted?.Invoke(collection, id);
            }
            return null;
        }

        private static JsonNode Query(string collection, Type recordType, GemsRequest request)
        {
            var test = QueryFilter.Parse(request.Text("Query"), recordType);
            var requested = request.List("RequestedAppData");
            return Json.Array(GemsStore.Collection(collection).Values.Where(test).Select(r => GemsStore.WithAppData(r, requested)));
        }

        /// <summary>
        /// The object that a file request names by Type and ID.
        /// </summary>
        private static JsonObject FileOwner(GemsRequest request)
        {
            var number = QueryFilter.EnumNumber(request.Body["Type"], GemsRoutes.DtoType(ProductionObjectTypeName));
            var collection = number >= 0 && number < Collections.Length ? Collections[number.Value]
                : throw GemsException.BadRequest("unknown object type '" + request.Text("Type") + "'");
            var id = request.Text("ID") ?? string.Empty;
            return GemsStore.Collection(collection).TryGetValue(id, out var record) ? record
                : throw GemsException.NotFound("no " + collection + " with ID '" + id + "'");
        }

        /// <summary>
        /// Records FileInfo under AppData[AppDataName].Resources[ResourceKeyName] of the object.
        /// </summary>
        private static JsonNode UploadFile(GemsRequest request)
        {
            var record = FileOwner(request);
            var appDataName = request.Text("AppDataName") ?? throw GemsException.BadRequest("AppDataName is required");
            var key = request.Text("ResourceKeyName") ?? throw GemsException.BadRequest("ResourceKeyName is required");
            if (!(record["AppData"] is JsonObject sections))
            {
                record["AppData"] = sections = Json.NewObject();
            }
            if (!(sections[appDataName] is JsonObject section))
            {
                sections[appDataName] = section = Json.NewObject();
            }
            if (!(section["Resources"] is JsonObject resources))
            {
                section["Resources"] = resources = Json.NewObject();
            }
            resources[key] = request.Object("FileInfo").DeepClone();
            return null;
        }

        private static JsonNode RemoveFile(GemsRequest request)
        {
            var resources = FileOwner(request)["AppData"]?[request.Text("AppDataName") ?? string.Empty]?["Resources"] as JsonObject;
            resources?.Remove(request.Text("ResourceKeyName") ?? string.Empty);
            return null;
        }

        /// <summary>
        /// The S3 store: endpoint, access key, secret key and bucket prefix (never null: the client
        /// trims it).
        /// </summary>
        public static JsonNode FileManagerUrl(IConfiguration settings)
        {
            var endpoint = settings["S3:Endpoint"];
            if (string.IsNullOrWhiteSpace(endpoint))
            {
                throw new GemsException(503, "no S3 store configured (start the server with --S3:Endpoint=http://host:port)");
            }
            return new JsonObject
            {
                ["Item1"] = endpoint,
                ["Item2"] = settings["S3:AccessKey"] ?? "gems",
                ["Item3"] = settings["S3:SecretKey"] ?? "gems-secret",
                ["Item4"] = settings["S3:BucketPrefix"] ?? string.Empty
            };
        }
    }
}
