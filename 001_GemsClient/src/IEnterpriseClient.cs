using System;
using System.IO;
using System.Collections.Generic;

namespace Gems.Client
{
   /// <summary>
   /// Provides a mechanism for communicating with the Gems Server
   /// </summary>
   public interface IEnterpriseClient : IWebAppClient, IAdminClient, IAssetDeviceAdminClient, IQueryStringParameters, IUserTaskAdminClient
   {
      /// <summary>
      /// Retrieves the list of Server Log Series from the Gems Server
      /// </summary>
      List<ServerLog> GetServerLogs(DateTime fromDate, DateTime toDate);
      /// <summary>
      /// Retrieves the list of Server Log Entries from the Gems Server for the specified Log Series
      /// </summary>
      List<ServerLogEntry> GetServerLogEntries(string logID, Boolean verbose = false);

      /// <summary>
      /// Sends a request to the Gems Server for the creation of a new upload bucket
      /// </summary>
      /// <returns>The name of the newly created bucket</returns>
      string CreateUploadBucket();
      /// <summary>
      /// Sends a request to the Gems Server for the deletion of the specified upload bucket
      /// </summary>
      void DeleteUploadBucket(String bucketName);

      /// <summary>
      /// Loads the specified file to the specified Gems Server upload bucket
      /// </summary>
      void UploadFile(String bucketName, string fileName, MemoryStream stream);
      /// <summary>
      /// Deletes the specified file from the specified Gems Server upload bucket
      /// </summary>
      void DeleteUploadedFile(String bucketName, string fileName);
      /// <summary>
      /// Lists the files in the specified Gems Server upload bucket
      /// </summary>
      List<string> GetUploadedFileNames(String bucketName);

      /// <summary>
      /// Sends a request to the Gems Server to create a new upload queue entry
      /// </summary>
      string CreateUploadQueueEntry(QueueEntry queueEntry, bool overwrite = true);
      /// <summary>
      /// Retrieves the specified upload queue entry information from the Gems Server
      /// </summary>
      QueueEntry GetUploadQueueEntry(string entryID);
      /// <summary>
      /// Retrieves the list of all the upload queue entries from the Gems Server
      /// </summary>
      List<QueueEntry> GetUploadQueueEntries();
      /// <summary>
      /// Sends a request to the Gems Server for the deletion of the specified upload queue entry
      /// </summary>
      void DeleteUploadQueueEntry(string entryID, Boolean deletePayloadBucket = false);

      /// <summary>
      /// Retrieves the files of the specified upload queue entry into a ZIP creating a MemoryStream.
      /// The upload queue entry can optionally be deleted after the ZIP stream creation
      /// </summary>
      MemoryStream PackUploadQueueEntry(string entryID, Boolean deletePayloadBucket = false);
      /// <summary>
      /// Reads the information from the ZIP MemoryStream provided
      /// </summary>
      QueueEntry GetCloudDownloadPackageInformation(MemoryStream stream);
      /// <summary>
      /// Extracts the information from the ZIP MemoryStream provided
      /// </summary>
      void UnpackCloudDownloadPackage(MemoryStream stream);

      /// <summary>
      /// Adds a CustomObject to the Gems Server EnterpriseData table
      /// </summary>
      void AddCustomObject<T>(T customObject, List<String> propertyNames = null) where T : EnterpriseObject;
      /// <summary>
      /// Queries CustomObjects from the Gems Server EnterpriseData table
      /// </summary>
      IEnumerable<T> QueryCustomObjects<T>(string query, List<String> requestedAppData = null) where T : EnterpriseObject, new();
      /// <summary>
      /// Removes an existing CustomObject, and its application data, from the Gems Server EnterpriseData table
      /// </summary>
      void DeleteCustomObject<T>(T customObject, List<String> appDataToDelete = null) where T : EnterpriseObject;

      /// <summary>
      /// Raised for changes to EnterpriseData objects, separate from the request methods that add,
      /// query and delete custom objects.
      /// </summary>
      event EnterpriseObjectChanged OnEnterpriseObjectChanged;
      /// <summary>
      /// Raised for deletions of EnterpriseData objects, separate from the request methods that
      /// add, query and delete custom objects.
      /// </summary>
      event EnterpriseObjectDeleted OnEnterpriseObjectDeleted;

      /// <summary>
      /// The object, appDataName and resourceKey together name the stored file; overwrite defaults
      /// to true, so an existing file under that key is replaced unless false is passed.
      /// </summary>
      void UploadCustomObjectFile<T>(T customObject, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true) where T : EnterpriseObject;
      /// <summary>
      /// Takes the same object, appDataName and resourceKey triple used by the upload, so the three
      /// must match to address the same file.
      /// </summary>
      void RemoveCustomObjectFile<T>(T customObject, string appDataName, string resourceKey) where T : EnterpriseObject;
      /// <summary>
      /// Writes to the local filePath; overwrite defaults to true, so an existing local file at
      /// that path is replaced unless false is passed.
      /// </summary>
      void DownloadCustomObjectFile<T>(T customObject, string appDataName, string resourceKey, string filePath, bool overwrite = true) where T : EnterpriseObject;

      /// <summary>
      /// Gets a WebAppInfo information of the machine used to run the specified asset
      /// </summary>
      WebAppDisplaySettings GetWebAppDisplaySettings(string assetID);
      /// <summary>
      /// Sends a request to the machine that is responsible for displaying
      /// the web application for the asset to apply the specified settings
      /// </summary>
      void SetWebAppDisplaySettings(WebAppDisplaySettings settings);
   }
}
