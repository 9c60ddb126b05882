// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// Upload queue entries by ID: create-queue-entry stores one (a blank ID gets a new one; an existing
// ID is replaced only when Overwrite is set) and answers its ID, get-queue-entry/-entries answer
// them, delete-queue-entry removes one and, with DeletePayloadBucket, its payload bucket in the S3
// store (the store of get-file-manager-url). The client packs and unpacks a payload bucket itself.
// Also the customer the client keys its packages with (settings Customer:Number, Customer:Name).
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Text.Json.Nodes;
using Microsoft.Extensions.Configuration;
using Minio;
using Minio.DataModel.Args;

namespace Gems.Server
{
    public static class UploadQueues
    {
        public const string DefaultCustomerNumber = "000000";

        public static System.Collections.Generic.Dictionary<string, JsonObject> Records => GemsStore.Collection("queueentry");

        public static void Register(IConfiguration settings)
        {
            GemsRoutes.Add("create-queue-entry", Create);
            GemsRoutes.Add("get-queue-entry", request => Json.Copy(Find(request.Text("EntryID"))));
            GemsRoutes.Add("get-queue-entries", request => Json.Array(Records.Values.Select(Json.Copy)));
            GemsRoutes.Add("delete-queue-entry", request =>
            {
                var entry = Find(request.Text("EntryID"));
                var bucket = Json.Text(entry["PayloadBucketName"]);
                if (request.Flag("DeletePayloadBucket") && !string.IsNullOrWhiteSpace(bucket))
                {
                    DeleteBucket(settings, bucket);
                }
                Records.Remove(request.Text("EntryID"));
                return null;
            });
            GemsRoutes.Add("get-customer-number", request => settings["Customer:Number"] ?? DefaultCustomerNumber);
            GemsRoutes.Add("get-customer-name", request => settings["Customer:Name"] ?? "Gems replacement server");
        }

        private static JsonNode Create(GemsRequest request)
        {
            var entry = Json.Copy(request.Object("QueueEntry"));
            var id = Json.Text(entry["ID"]);
            if (string.IsNullOrWhiteSpace(id))
            {
                entry["ID"] = id = Guid.NewGuid().ToString();
            }
            if (Records.ContainsKey(id) && !request.Flag("Overwrite"))
            {
                throw new GemsException(409, "queue entry '" + id + "' exists and Overwrite is not set");
            }
            Records[id] = entry;
            return id;
        }

        private static JsonObject Find(string id) => Records.TryGetValue(id ?? string.Empty, out var entry) ? entry
            : throw GemsException.NotFound("no queue entry with ID '" + id + "'");

        /// <summary>
        /// Removes a bucket with its objects from the S3 store; a bucket that is not there is left be.
        /// </summary>
        private static void DeleteBucket(IConfiguration settings, string bucket)
        {
            var store = ProductionObjects.FileManagerUrl(settings);
            var endpoint = new Uri(Json.Text(store["Item1"]));
            var prefix = Json.Text(store["Item4"]).Trim();
            bucket = prefix.Length == 0 ? bucket : prefix + "-" + bucket;
            var client = new MinioClient().WithEndpoint(endpoint.Host + ":" + endpoint.Port)
                .WithCredentials(Json.Text(store["Item2"]), Json.Text(store["Item3"]))
                .WithSSL(endpoint.Scheme == Uri.UriSchemeHttps).Build();
            if (!client.BucketExistsAsync(new BucketExistsArgs().WithBucket(bucket)).GetAwaiter().GetResult())
            {
                return;
            }
            foreach (var item in client.ListObjectsEnumAsync(new ListObjectsArgs().WithBucket(bucket).WithRecursive(true)).ToBlockingEnumerable())
            {
                client.RemoveObjectAsync(new RemoveObjectArgs().WithBucket(bucket).WithObject(item.Key)).GetAwaiter().GetResult();
            }
            client.RemoveBucketAsync(new RemoveBucketArgs().WithBucket(bucket)).GetAwaiter().GetResult();
        }
    }
}
