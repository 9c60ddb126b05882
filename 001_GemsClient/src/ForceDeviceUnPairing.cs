/*
 * Names a device and the asset it is to be unpaired from.
 */
namespace Gems.Client
{
    class ForceDeviceUnPairing
    {
        public string DeviceID { get; set; }
        public string AssetID { get; set; }
    }
}
