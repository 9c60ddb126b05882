namespace Gems.Client
{
   /// <summary>
   /// Represents the signatures for the event raised when the asset-client pairing
   /// has been ended by the server
   /// </summary>
   public delegate void UnPairedFromAssetByServer(string assetID);
}
