/*
 * Performs bucket and object operations on an S3-compatible server through the MinIO client. Most
 * methods are blocking calls that run the async API in Task.Run and wait for it. Every public
 * method builds a fresh client from the endpoint, keys and SSL flag set in the constructor, and
 * prefixes the bucket name with Root. Object names pass through MakeSafe on the way in and
 * MakeUnsafe when listed, so callers use ':' while stored keys hold '++'. With SSL on, all clients
 * share one static certificate-checking handler.
 */
using Minio;
using Minio.DataModel;
using Minio.DataModel.Args;
using Minio.DataModel.Select;
using Minio.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Gems.Client
{
    class GemsFileManager
    {
        /// <summary>
        /// Holds host:port, access key and secret key, the three values CreateClient reads.
        /// </summary>
        private readonly Tuple<string, string, string> _url;
        /// <summary>
        /// Either empty or the configured prefix plus '-', prepended to every bucket name.
        /// </summary>
        private readonly string Root;
        private readonly bool useSsl; 

        public GemsFileManager(Tuple<string, string, string, string> url)
        {
            // A substring test on the whole URL string, so any "https" in it turns SSL on.
            useSsl = url.Item1.Contains("https");
            var u = new Uri(url.Item1);
            var portCombo = u.Host + ":" + u.Port;
            _url =new Tuple<string, string, string>( portCombo ,url.Item2,url.Item3);
            // A prefix of "prod" turns bucket "logs" into "prod-logs"; a blank prefix leaves
            // bucket names as given.
            Root = !string.IsNullOrEmpty(url.Item4.Trim()) ? url.Item4 + "-" : string.Empty;
        }

        protected IMinioClient CreateClient()
        {
            var url = _url.Item1;
            var ak = _url.Item2;
            var sk = _url.Item3;

            var minioClient = new MinioClient()
                      .WithEndpoint(url)
                      .WithCredentials(ak, sk);
            if (useSsl)
                minioClient = minioClient.WithSSL(true).WithHttpClient(GetHttpClient(), false);
            return minioClient.Build();
        }

        // One handler, with its pooled connections, serves every client; the clients leave it open.
        private static HttpClientHandler sharedHandler;

        public static HttpClient GetHttpClient()
        {
            // Later calls reuse the first handler, so the callback and its connection pool are set
            // up once.
            if (sharedHandler != null)
                return new HttpClient(sharedHandler, false);
            HttpClientHandler httpClientHandler  = new HttpClientHandler();
            List<string> keys = new List<string>();
            httpClientHandler.ServerCertificateCustomValidationCallback += (sender, certificate, chain, errors) => {
                // Accepts a certificate with no policy errors, or one whose hash is in keys; keys
                // starts empty and nothing here adds to it, so only error-free certificates pass.
                return errors == System.Net.Security.SslPolicyErrors.None ||  keys.Contains(certificate.GetCertHashString());
                };
            sharedHandler = httpClientHandler;
            return new HttpClient(httpClientHandler, false);

        }

        public void CreateBucket(string bucketName)
        {
            var client = CreateClient();
            bucketName = Root + bucketName;
            // Blocking with Wait surfaces server errors as an AggregateException around the MinIO
            // exception; the same holds for every Wait and Result below.
            Task.Run(async () =>
            {
                var makeBucketArgs = new MakeBucketArgs().WithBucket(bucketName);
                await client.MakeBucketAsync(makeBucketArgs);
            }).Wait();
        }

        static string MakeSafe(string objectName)
        {
            // Maps ':' to '++', and MakeUnsafe maps it back; a name that already holds '++' lists
            // back with ':' there, so only names without '++' round-trip.
            return objectName.Replace(":", "++");
        }

        static string MakeUnsafe(string objectName)
        {
            return objectName.Replace("++", ":");
        }

        /// <summary>
        /// what and where are placed straight into the SQL text without escaping.
        /// </summary>
        public void SelectJsonObjects(string bucketName, string what, string where, string objectName, string targetPath, int limit = 0)
        {
            where = string.IsNullOrWhiteSpace(where) ? string.Empty : ("where " + where);

            // A limit of zero or less drops the clause, so no row cap is sent.
            var takeString = limit <= 0 ? string.Empty : ("limit " + limit);

            // With what "s.id", where "s.x > 1" and limit 5, the expression is "select s.id from
            // S3Object where s.x > 1 limit 5". Input is read as one JSON document, and output
            // records are separated by commas.
            var selectObjectOptions = new SelectObjectOptions
            {
                ExpressionType = QueryExpressionType.SQL,
                Expression = $"select {what} from S3Object {where} {takeString}",
                InputSerialization = new SelectObjectInputSerialization
                {
                    CompressionType = SelectCompressionType.NONE,
                    JSON = new JSONInputOptions()
                    {
                        Type = JSONType.Document
                    }
                },
                OutputSerialization = new SelectObjectOutputSerialization
                {
                    JSON = new JSONOutputOptions()
                    {
                        RecordDelimiter = ","
                    }
                }
            };

            var client = CreateClient();
            bucketName = Root + bucketName;
            var selectObjectArgs = new SelectObjectContentArgs()
                .WithBucket(bucketName)
                .WithObject(MakeSafe(objectName))
                .WithExpressionType(selectObjectOptions.ExpressionType)
                .WithQueryExpression(selectObjectOptions.Expression)
                .WithInputSerialization(selectObjectOptions.InputSerialization)
                .WithOutputSerialization(selectObjectOptions.OutputSerialization);

            Task.Run(async () =>
            {
                var response = await client.SelectObjectContentAsync(selectObjectArgs);
                // FileMode.Create overwrites any existing file at targetPath with the raw result
                // payload.
                using (var fileStream = new FileStream(targetPath, FileMode.Create))
                    response.Payload.CopyTo(fileStream);
            }).Wait();

        }

        public byte[] Download(string bucketName, string objectName)
        {
            IMinioClient client = CreateClient();
            bucketName = Root + bucketName;
            var memorySize = Convert.ToInt32(ObjectExists(bucketName, MakeSafe(objectName)));
            // The stream grows as the callback writes to it, so the starting capacity only sizes
            // the first buffer.
            MemoryStream memoryStream = new MemoryStream(memorySize);
            var getObjectArgs = new GetObjectArgs()
                .WithBucket(bucketName)
                .WithObject(MakeSafe(objectName))
                .WithCallbackStream((stream) =>
                {
                    // Runs during GetObjectAsync and copies the whole response stream into the
                    // buffer.
                    stream.CopyTo(memoryStream);
                });
            Task.Run(async () =>
            {
                await client.GetObjectAsync(getObjectArgs);
            }).Wait();

            // ToArray copies only the bytes written, not spare capacity.
            return memoryStream.ToArray();
        }
        public void Download(string bucketName, string objectName, Action<Stream> callback)
        {
            IMinioClient client = CreateClient();
            bucketName = Root + bucketName;
            var getObjectArgs = new GetObjectArgs()
                .WithBucket(bucketName)
                .WithObject(MakeSafe(objectName))
                .WithCallbackStream(callback);
            Task.Run(async () =>
            {
                await client.GetObjectAsync(getObjectArgs);
            }).Wait();
        }
        public void Download(string bucketName, string objectName, string targetPath)
        {
            IMinioClient client = CreateClient();
            bucketName = Root + bucketName;
            var getObjectArgs = new GetObjectArgs()
                .WithBucket(bucketName)
                .WithObject(MakeSafe(objectName))
                .WithFile(targetPath);

            Task.Run(async () =>
            {
                await client.GetObjectAsync(getObjectArgs);
            }).Wait();
        }

        public bool Download(string bucketName, string objectName, MemoryStream memoryStream)
        {

            IMinioClient client = CreateClient();
            bucketName = Root + bucketName;
            var getObjectArgs = new GetObjectArgs()
                .WithBucket(bucketName)
                .WithObject(MakeSafe(objectName))
                .WithCallbackStream((stream) =>
                {
                    // Writes at the caller's stream's current position without rewinding it
                    // afterwards. The method returns true whenever the download completes;
                    // failures throw instead.
                    stream.CopyTo(memoryStream);
                });
            Task.Run(async () =>
            {
                await client.GetObjectAsync(getObjectArgs);
            }).Wait();
            return true;
        }

        public bool BucketExists(string bucketName)
        {
            IMinioClient client = CreateClient();
            bucketName = Root + bucketName;
            var bucketExistsArgs = new BucketExistsArgs()
                .WithBucket(bucketName);
            // Result blocks until the server answers; a missing bucket gives false.
            return Task.Run(async () =>
             {
                 return await client.BucketExistsAsync(bucketExistsArgs);
             }).Result;
        }
        /// <summary>
        /// A missing object or bucket counts as "not found"; other failures (network, auth) are thrown.
        /// </summary>
        static async Task<bool> ObjectExistsAsync(IMinioClient client,string bucketName, string objectName)
        {
            try
            {
                var statObjectArgs = new StatObjectArgs()
                    .WithBucket(bucketName)
                    .WithObject(objectName);
                // Only metadata is requested; the object body is not downloaded.
                await client.StatObjectAsync(statObjectArgs);
                return true;
            }
            catch (Exception e) when (e is ObjectNotFoundException || e is BucketNotFoundException)
            {
                return false;
            }
        }
        public bool ObjectExists(string bucketName, string objectName)
        {
            IMinioClient client = CreateClient();
            bucketName = Root + bucketName;
            return Task.Run(async () =>
            {
                // MakeSafe maps the name the same way Upload stored it.
                return await ObjectExistsAsync(client, bucketName, MakeSafe(objectName));
            }).Result;
        }

        public async Task<List<string>> ListObjectNamesAsync(string bucketName)
        {
            IMinioClient client = CreateClient();
            List<string> list = new List<string>();
            bucketName = Root + bucketName;
            var listObjectArgs = new ListObjectsArgs()
                .WithBucket(bucketName);

            await foreach (Item item in client.ListObjectsEnumAsync(listObjectArgs))
                list.Add(MakeUnsafe(item.Key));
            return list;
        }

        public List<string> ListObjectNames(string bucketName)
        {
            IMinioClient client = CreateClient();
            List<string> list = new List<string>();
            bucketName = Root + bucketName;
            var listObjectArgs = new ListObjectsArgs()
                .WithBucket(bucketName);

            // ToBlockingEnumerable waits on the calling thread for each item instead of awaiting
            // it.
            foreach (Item item in client.ListObjectsEnumAsync(listObjectArgs).ToBlockingEnumerable())
                list.Add(MakeUnsafe(item.Key));
            return list;
        }

        public string ListBucket(string bucketName)
        {
            IMinioClient client = CreateClient();
            string list = string.Empty;
            bucketName = Root + bucketName;
            var listObjectArgs = new ListObjectsArgs()
                .WithBucket(bucketName);
            foreach (Item item in client.ListObjectsEnumAsync(listObjectArgs).ToBlockingEnumerable())
                list += MakeUnsafe(item.Key) + ",";

            // Keys a and b build "a,b,", and the last comma is cut to give "a,b"; an empty bucket
            // gives an empty string.
            var lastSeparator = list.LastIndexOf(',');
            return lastSeparator < 0 ? list : list.Remove(lastSeparator);
        }
        public void RemoveBucket(string bucketName)
        {
            IMinioClient client = CreateClient();
            bucketName = Root + bucketName;
            var removeBucketArgs = new RemoveBucketArgs()
                .WithBucket(bucketName);
            Task.Run(async () =>
            {
                await client.RemoveBucketAsync(removeBucketArgs);
            }).Wait();
        }

        public void Remove(string bucketName, string objectName)
        {
            IMinioClient client = CreateClient();
            bucketName = Root + bucketName;
            var removeObjectArgs = new RemoveObjectArgs()
                .WithBucket(bucketName)
                .WithObject(MakeSafe(objectName));
            Task.Run(async () =>
            {
                await client.RemoveObjectAsync(removeObjectArgs);
            }).Wait();
        }

        public void Upload(string sourcePath, string bucketName, string objectName)
        {
            IMinioClient client = CreateClient();
            bucketName = Root + bucketName;     
            var putObjectArgs = new PutObjectArgs()
                        .WithBucket(bucketName)
                        .WithObject(MakeSafe(objectName))
                        .WithFileName(sourcePath);
            Task.Run(async () =>
            {
                await client.PutObjectAsync(putObjectArgs);
            }).Wait();
        }

        public void Upload(MemoryStream memoryStream, string bucketName, string objectName)
        {
            // Rewinds first so the whole buffer is sent; the declared size is the full Length,
            // matching that.
            memoryStream.Position = 0;
            IMinioClient client = CreateClient();
            bucketName = Root + bucketName;       
            var putObjectArgs = new PutObjectArgs()
                        .WithBucket(bucketName)
                        .WithObject(MakeSafe(objectName))
                        .WithObjectSize(memoryStream.Length)
                        .WithStreamData(memoryStream);
            Task.Run(async () =>
            {
                await client.PutObjectAsync(putObjectArgs);
            }).Wait();
        }

    }
}
