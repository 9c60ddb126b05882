/*
 * Builds and reads the encrypted "?Session=" query string that carries a WebAppSession, and
 * declares request types whose properties match the parameters of the client interface methods.
 * CreateQueryString adds a SessionKey GUID if missing, serializes the session to JSON with
 * ServiceStack.Text, GZip-compresses it to Base64, AES-encrypts that text and Base64-encodes the
 * result. ParseQueryString reverses each step and removes SessionKey again. The AES key is picked
 * from a seven-entry list by the local day of the week, so a string made on one day still parses
 * on the next.
 */
using ServiceStack.Text;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace Gems.Client
{
    internal static class QueryParameterProtector
    {
        public static WebAppSession ParseQueryString(string queryString)
        {
            // Everything up to and including the first '=' is dropped, so "?Session=abc" yields
            // "abc"; with no '=' IndexOf returns -1 and the whole string is kept.
            queryString = queryString.Substring(queryString.IndexOf('=') + 1);
            try
            {
                // The first attempt uses today's key; any exception from Base64 decoding,
                // decryption or decompression falls through to the catch, and a failure there
                // propagates to the caller.
                queryString = DecryptString(GetKey(), queryString);
            }
            catch
            {
                // A query string made the day before (e.g. just before midnight) has that day's key.
                queryString = DecryptString(GetKey(-1), queryString);
            }
            // After deserializing, the SessionKey added by CreateQueryString is removed, so
            // callers do not see it among their custom properties.
            var session = JsonSerializer.DeserializeFromString<WebAppSession>(queryString);
            if (session.CustomProperties.ContainsKey("SessionKey"))
            {
                session.CustomProperties.Remove("SessionKey");
            }
            return session;
        }

        public static string CreateQueryString(WebAppSession webAppSession)
        {
            // A SessionKey GUID is added only when absent, giving such sessions a random value in
            // their serialized form; the caller's object is modified in place.
            if (!webAppSession.CustomProperties.ContainsKey("SessionKey"))
            {
                webAppSession.CustomProperties.Add("SessionKey", Guid.NewGuid().ToString());
            }
            var queryString = JsonSerializer.SerializeToString(webAppSession);
            // Encrypted with today's key and prefixed with "?Session=", which ParseQueryString
            // cuts off at the first '='.
            return "?Session=" + EncryptString(GetKey(), queryString);
        }

        /// <summary>
        /// Picks one of seven keys by the local clock's day of week, which runs from 0 (Sunday) to
        /// 6 (Saturday), so a Wednesday gives index 3; days shifts the date first, e.g. -1 on a
        /// Sunday gives Saturday, index 6.
        /// </summary>
        private static string GetKey(int days = 0)
        {
            var keyList = new List<string>
            {
                "REPLACE_WITH_KEY_0_32_CHARACTERS",
                "REPLACE_WITH_KEY_1_32_CHARACTERS",
                "REPLACE_WITH_KEY_2_32_CHARACTERS",
                "REPLACE_WITH_KEY_3_32_CHARACTERS",
                "REPLACE_WITH_KEY_4_32_CHARACTERS",
                "REPLACE_WITH_KEY_5_32_CHARACTERS",
                "REPLACE_WITH_KEY_6_32_CHARACTERS"
            };
            var day = (byte)DateTime.Now.AddDays(days).DayOfWeek;
            return keyList[day];
        }

        /// <summary>
        /// UTF-8 bytes are GZip-compressed into a memory stream and returned as Base64 text;
        /// leaveOpen is true so the GZipStream can be disposed, which flushes its final block,
        /// before ms.ToArray() reads the full output.
        /// </summary>
        private static string Compress(string data)
        {
            using (var ms = new MemoryStream())
            {
                var bytes = Encoding.UTF8.GetBytes(data);
                using (var gs = new GZipStream(ms, CompressionMode.Compress, true))
                    gs.Write(bytes, 0, bytes.Length);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Reverses Compress: Base64-decodes the text, inflates it with GZip and reads the result
        /// as UTF-8.
        /// </summary>
        private static string Decompress(string data)
        {
            using (var ms = new MemoryStream(Convert.FromBase64String(data)))
            {
                using (var gs = new GZipStream(ms, CompressionMode.Decompress, true))
                using (var reader = new StreamReader(gs, Encoding.UTF8))
                    return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// The plain text is compressed first, then written as text through an AES CryptoStream.
        /// The key is the UTF-8 bytes of the key string, so its byte length must be one AES accepts
        /// (16, 24 or 32). DecryptString builds its IV the same way, and decryption depends on both
        /// matching.
        /// </summary>
        public static string EncryptString(string key, string plainText)
        {
            var iv = new byte[16];
            byte[] encrypted;
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = iv;
                var encryptor = aes.CreateEncryptor(aes.Key, aes.IV);
                using (var memStream = new MemoryStream())
                using (var cryptoStream = new CryptoStream(memStream, encryptor, CryptoStreamMode.Write))
                {
                    using (var streamWriter = new StreamWriter(cryptoStream))
                        streamWriter.Write(Compress(plainText));
                    // The buffer is read only after the StreamWriter is disposed, which closes the
                    // CryptoStream and writes the final padded block; ToArray still works on the
                    // closed MemoryStream.
                    encrypted = memStream.ToArray();
                }
            }
            return Convert.ToBase64String(encrypted);
        }

        /// <summary>
        /// Mirrors EncryptString by Base64-decoding, decrypting with the same key bytes and IV,
        /// reading the text and passing it to Decompress. A wrong key usually shows up as a
        /// CryptographicException from the padding check or a FormatException in Decompress, which
        /// is what ParseQueryString's fallback catches.
        /// </summary>
        public static string DecryptString(string key, string cipherText)
        {
            var iv = new byte[16];
            var buffer = Convert.FromBase64String(cipherText);
            using (var aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(key);
                aes.IV = iv;
                var decryptor = aes.CreateDecryptor(aes.Key, aes.IV);
                using (var memStream = new MemoryStream(buffer))
                using (var cryptoStream = new CryptoStream(memStream, decryptor, CryptoStreamMode.Read))
                using (var streamReader = new StreamReader(cryptoStream))
                    return Decompress(streamReader.ReadToEnd());
            }
        }
    }

    namespace Enterprise
    {
        /// <summary>
        /// Request payload for adding an enterprise object; PropertyNames is the optional property
        /// list, matching the propertyNames parameters used elsewhere.
        /// </summary>
        internal class AddEnterpriseObject
        {
            public string ClassName { get; set; }

            public EnterpriseObject EnterpriseObject { get; set; }

            public List<string> PropertyNames { get; set; }
        }

        internal class CreateQueueEntry
        {
            public QueueEntry QueueEntry { get; set; }

            public bool Overwrite { get; set; }
        }

        internal class DeleteEnterpriseObject
        {
            public string ID { get; set; }

            public string ClassName { get; set; }

            public List<string> AppDataToDelete { get; set; }
        }

        internal class DeleteQueueEntry
        {
            public string EntryID { get; set; }

            public bool DeletePayloadBucket { get; set; }
        }

        /// <summary>
        /// Declares no properties, so an instance carries no data beyond its type.
        /// </summary>
        internal class GetQueueEntries
        {
        }

        internal class GetQueueEntry
        {
            public string EntryID { get; set; }
        }

        internal class GetServerLogEntries
        {
            public string LogID { get; set; }

            public bool Verbose { get; set; }
        }

        internal class GetServerLogs
        {
            public DateTime FromDate { get; set; }

            public DateTime ToDate { get; set; }
        }

        internal class QueryEnterpriseObjects
        {
            public string ClassName { get; set; }

            public string Query { get; set; }

            public List<string> RequestedAppData { get; set; }
        }

        internal class RemoveEnterpriseObjectFile
        {
            public string ID { get; set; }

            public string ClassName { get; set; }

            public string AppDataName { get; set; }

            public string ResourceKeyName { get; set; }
        }

        internal class UploadEnterpriseObjectFile
        {
            public string ID { get; set; }

            public string ClassName { get; set; }

            public string AppDataName { get; set; }

            public string ResourceKeyName { get; set; }

            public GemsFileInfo FileInfo { get; set; }
        }
    }

    namespace Edge
    {
        internal class AddEdgeObject
        {
            public string ClassName { get; set; }

            public EdgeObject EdgeObject { get; set; }

            public List<string> PropertyNames { get; set; }
        }

        internal class DeleteEdgeObject
        {
            public string ID { get; set; }

            public string ClassName { get; set; }

            public List<string> AppDataToDelete { get; set; }
        }

        /// <summary>
        /// The only public type in this file: an edge object is a ClientObject that adds an
        /// AssetID.
        /// </summary>
        public class EdgeObject : ClientObject
        {
            public string AssetID { get; set; }
        }

        internal class QueryEdgeObjects
        {
            public string ClassName { get; set; }

            public string Query { get; set; }

            public List<string> RequestedAppData { get; set; }
        }

        internal class RemoveEdgeObjectFile
        {
            public string ID { get; set; }

            public string ClassName { get; set; }

            public string AppDataName { get; set; }

            public string ResourceKeyName { get; set; }
        }

        internal class UploadEdgeObjectFile
        {
            public string ID { get; set; }

            public string ClassName { get; set; }

            public string AppDataName { get; set; }

            public string ResourceKeyName { get; set; }

            public GemsFileInfo FileInfo { get; set; }
        }
    }

    namespace Cloud
    {
        internal class AddCloudObject
        {
            public string ClassName { get; set; }

            public CloudObject CloudObject { get; set; }

            public List<string> PropertyNames { get; set; }
        }


        /// <summary>
        /// Most cloud request types add CustomerNumber to select the tenant, matching the
        /// customerNumber parameters of ICloudClient.
        /// </summary>
        internal class CreateTenantQueueEntry
        {
            public string CustomerNumber { get; set; }

            public QueueEntry QueueEntry { get; set; }

            public bool Overwrite { get; set; }
        }

        internal class DeleteCloudObject
        {
            public string CustomerNumber { get; set; }

            public string ID { get; set; }

            public string ClassName { get; set; }

            public List<string> AppDataToDelete { get; set; }
        }

        internal class DeleteTenantQueueEntry
        {
            public string CustomerNumber { get; set; }

            public string EntryID { get; set; }

            public bool DeletePayloadBucket { get; set; }
        }

        internal class GetTenantQueueEntries
        {
            public string CustomerNumber { get; set; }
        }

        internal class GetTenantQueueEntry
        {
            public string CustomerNumber { get; set; }

            public string EntryID { get; set; }
        }

        internal class GetTenantRootPath
        {
            public string CustomerNumber { get; set; }
        }

        /// <summary>
        /// Unlike most tenant requests, this one has no CustomerNumber; the log is found by LogID,
        /// as in GetTenantServerLogEntries(logID, verbose).
        /// </summary>
        internal class GetTenantServerLogEntries
        {
            public string LogID { get; set; }

            public bool Verbose { get; set; }
        }

        internal class GetTenantServerLogs
        {
            public string CustomerNumber { get; set; }

            public DateTime FromDate { get; set; }

            public DateTime ToDate { get; set; }

            public bool EnterpriseServerScope { get; set; }
        }

        internal class PackTenantQueueEntry
        {
            public string CustomerNumber { get; set; }

            public string EntryID { get; set; }

            public string TargetBucket { get; set; }

            public bool DeletePayloadBucket { get; set; }
        }

        internal class QueryCloudObjects
        {
            public string ClassName { get; set; }

            public string Query { get; set; }

            public List<string> RequestedAppData { get; set; }
        }

        internal class RemoveCloudObjectFile
        {
            public string CustomerNumber { get; set; }

            public string ID { get; set; }

            public string ClassName { get; set; }

            public string AppDataName { get; set; }

            public string ResourceKeyName { get; set; }
        }

        internal class SetupTenant
        {
            public string CustomerNumber { get; set; }

            public SetupDataType SetupType { get; set; }
        }

        /// <summary>
        /// Carries SourceFile and SourceBucket like UnpackTenantUploadPackage, plus a
        /// QueueEntryOnly flag.
        /// </summary>
        internal class UnpackTenantQueueEntry
        {
            public string CustomerNumber { get; set; }

            public string SourceFile { get; set; }

            public string SourceBucket { get; set; }

            public bool QueueEntryOnly { get; set; }
        }

        internal class UploadCloudObjectFile
        {
            public string CustomerNumber { get; set; }

            public string ID { get; set; }

            public string ClassName { get; set; }

            public string AppDataName { get; set; }

            public string ResourceKeyName { get; set; }

            public GemsFileInfo FileInfo { get; set; }
        }
    }
}
