/*
 * Callback signatures for asset and device pairing changes, each carrying an isPairing flag.
 */
namespace Gems.Client
{
    public delegate void AssetPairingChange(string assetID, string clientToken, string sessionToken, bool isPairing);

    public delegate void DevicePairingChange(PairedDevice device, bool isPairing);
}
