/*
 * Names an asset and a device by their two IDs.
 */
namespace Gems.Client
{
    class PulseDevicePairing
    {
        public string AssetID { get; set; }
        public string DeviceID { get; set; }
    }

}
