using System;
using System.Collections.Generic;

namespace Gems.Client
{
   /// <summary>
   /// Provides a mechanism for communicating with the Gems Server
   /// </summary>
   public interface IDeviceClient : IQueryStringParameters
   {
      /// <summary>
      /// Sends a request to the Gems Server for a device-asset pairing
      /// to join an existing asset session
      /// </summary>
      Boolean TryPairDevice(string deviceID, string assetID, string userName, RegistryItemTranslation translation, List<String> supportedVerbs);
      /// <summary>
      /// Sends a request to the Gems Server to unpair as associate itself from the asset session
      /// that is paired with.
      /// </summary>
      void UnPairDevice();

      /// <summary>
      /// Sends a request to the Gems Server to obtain a session-pairing for a specific assetID or
      /// if a null assetID is provided then the first found pairing that has this device's identity
      /// </summary>
      AssetSessionPairing GetAssetPairing(string assetID = null);

      /// <summary>
      /// Sends an asset message to the Gems Server, containing
      /// the specified verb and parameters and intended for all
      /// EdgeClient instances that are in asset-client session
      /// </summary>
      void SendAssetMessage(String verb, Dictionary<String, String> parameters);
      /// <summary>
      /// Sends an asset message to the Gems Server, containing
      /// the specified verb and parameters and intended for a
      /// specified EdgeClient that is in asset-client session
      /// </summary>
      void SendAssetMessage(String clientToken, String sessionToken, String verb, Dictionary<String, String> parameters);

      /// <summary>
      /// Clears the files in the specified file cache folder on the Gems Server
      /// </summary>
      void ClearFileCache(string folder);
      /// <summary>
      /// Indicates if a file exists on the Gems Server for the specified folder and file name
      /// </summary>
      bool FileExists(string folder, string fileName);
      /// <summary>
      /// Uploads the specified file to the Gems Server's file cache
      /// </summary>
      void UploadFile(string folder, string fileName, System.IO.MemoryStream stream);
      /// <summary>
      /// Gets the list of files for the specified folder from the Gems Server's file cache
      /// </summary>
      List<string> GetFileNames(string folder);
      /// <summary>
      /// Gets the list of folders on the Gems Server's file cache
      /// </summary>
      List<string> GetFolderNames();
      /// <summary>
      /// Deletes the specified file for the specified folder on the Gems Server's file cache
      /// </summary>
      void DeleteFile(string folder, string fileName);
      /// <summary>
      /// Downloads the specified file for the specified folder from the Gems Server's file cache
      /// </summary>
      void DownloadFile(string folder, string fileName, System.IO.MemoryStream stream);

      /// <summary>
      /// Raised when an Asset Message is received for this device
      /// </summary>
      event ReceiveAssetMessage OnReceiveAssetMessage;
      /// <summary>
      /// Raised when disconnection has been initiated by the Gems Server
      /// </summary>
      event UnPairedDeviceFromAssetByServer OnUnPairedFromAssetByServer;
      /// <summary>
      /// Raised when the asset-to-device pairing has changed
      /// </summary>
      event AssetPairingChange OnAssetPairingChange;

      /// <summary>
      /// Gets the list of User Tasks for the specified userName or null
      /// to use the device's current user profile userName and return
      /// the tasks that this user should be able to access
      /// </summary>
      List<UserTask> GetUserTasks(string userName = null);

      /// <summary>
      /// Sends a request to the EnterpriseServer to assign a User Task without changing its status to "Started"
      /// </summary>
      void AssignUserTask(string taskID, string context, String userName = null);

      /// <summary>
      /// Gets the tree-view of the server ClientObjectRegistry row
      /// If the requested maximum number of levels exceed the remaining levels
      /// then all the available levels are returned
      /// </summary>
      ClientObjectRegistryTreeNode GetClientObjectRegistryTree(String className, String groupID, String languageID = "*", Int32 maxLevels = 0);
   }

   /// <summary>
   /// Token pair identifies the EdgeClient session that the message belongs to, matching the
   /// targeted SendAssetMessage overload.
   /// </summary>
   public delegate void ReceiveAssetMessage(String clientToken, String sessionToken, String verb, Dictionary<String, String> parameters);
   /// <summary>
   /// No event in IDeviceClient uses this type; it keys a message by device rather than by client
   /// and session token.
   /// </summary>
   public delegate void ReceiveDeviceMessage(String deviceID, String verb, Dictionary<String, String> parameters);
   /// <summary>
   /// Carries the asset whose pairing the server ended; OnUnPairedFromAssetByServer is typed with
   /// this delegate.
   /// </summary>
   public delegate void UnPairedDeviceFromAssetByServer(String assetID);
}
