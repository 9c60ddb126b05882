/*
 * Names an asset and a device by their two IDs.
 */
namespace Gems.Client
{
    class UnPairDevice
    {
        public string AssetID { get; set; }
        public string DeviceID { get; set; }
    }
}
