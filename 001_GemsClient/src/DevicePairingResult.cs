/*
 * Holds a pairing outcome: an asset ID, a scan interval and an auto-timeout.
 */
namespace Gems.Client
{ 
        class DevicePairingResult
        {
            public string AssetID { get; set; }
            public int ScanInterval { get; set; }
            public int AutoTimeOut { get; set; }
        }

}
