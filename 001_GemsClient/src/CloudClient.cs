/*
 * Cloud-side client contract that combines the admin and user-task admin contracts with per-tenant
 * operations keyed by customer number. These cover server logs, tenant setup, the tenant download
 * queue and upload packages. Custom CloudObject storage has per-object files and change and delete
 * events, and web apps can be registered and given display settings. Queue entries can be created,
 * read, packed into a target bucket with progress and failure callbacks, and deleted; an upload
 * package's queue information can be read apart from unpacking it.
 */
using System;
using System.Collections.Generic;

namespace Gems.Client
{
    /// <summary>
    /// Signature of OnCloudObjectChanged: the two lists name the properties and app data involved,
    /// and updated is a flag passed alongside them.
    /// </summary>
    public delegate void CloudObjectChanged(string className, string ID, List<string> changedProperties, List<string> changedAppData, bool updated);

    public delegate void CloudObjectDeleted(string className, string ID);

    public interface ICloudClient : IAdminClient, IUserTaskAdminClient
    {
        List<ServerLog> GetTenantServerLogs(string customerNumber, DateTime fromDate, DateTime toDate, bool enterpriseServerScope);
        List<ServerLogEntry> GetTenantServerLogEntries(string logID, bool verbose = false);
        string GetTenantRootPath(string customerNumber);
        string SetupTenant(string customerNumber, SetupDataType setupType);
        string CreateTenantDownloadQueueEntry(string customerNumber, QueueEntry queueEntry, bool overwrite = true);
        QueueEntry GetTenantDownloadQueueEntry(string customerNumber, string entryID);
        List<QueueEntry> GetTenantDownloadQueueEntries(string customerNumber);
        void DeleteTenantDownloadQueueEntry(string customerNumber, string entryID, bool deletePayloadBucket = false);
        /// <summary>
        /// Progress and failure are reported through the PackingProgressUpdate and PackingFailed
        /// callbacks rather than the return value; deletePayloadBucket defaults to false.
        /// </summary>
        string PackTenantDownloadQueueEntry(string customerNumber, string entryID, string targetBucket, PackingProgressUpdate packingProgressUpdate, PackingFailed packingFailed, bool deletePayloadBucket = false);
        QueueEntry GetTenantUploadPackageInformation(string customerNumber, string sourceFile, string sourceBucket);
        void UnpackTenantUploadPackage(string customerNumber, string sourceFile, string sourceBucket);
        void AddCustomObject<T>(T customObject, List<string> propertyNames = null) where T : CloudObject;
        /// <summary>
        /// The new() constraint lets the query create result objects of T; requestedAppData is
        /// optional and defaults to null.
        /// </summary>
        IEnumerable<T> QueryCustomObjects<T>(string query, List<string> requestedAppData = null) where T : CloudObject, new();
        void DeleteCustomObject<T>(T customObject, List<string> appDataToDelete = null) where T : CloudObject;
        event CloudObjectChanged OnCloudObjectChanged;
        event CloudObjectDeleted OnCloudObjectDeleted;
        void UploadCustomObjectFile<T>(T customObject, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true) where T : CloudObject;
        void RemoveCustomObjectFile<T>(T customObject, string appDataName, string resourceKey) where T : CloudObject;
        void DownloadCustomObjectFile<T>(T customObject, string appDataName, string resourceKey, string filePath, bool overwrite = true) where T : CloudObject;
        void RegisterWebApp(WebApp app);
        void UnRegisterWebApp(string assetID, string appID);
        WebAppDisplaySettings GetWebAppDisplaySettings(string userID);
    }
}
