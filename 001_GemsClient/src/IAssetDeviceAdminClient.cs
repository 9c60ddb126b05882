/*
 * Admin view of asset session pairings and paired devices, with forced unpairing of one device or
 * of a whole asset session.
 */
using System.Collections.Generic;

namespace Gems.Client
{
    public interface IAssetDeviceAdminClient
    {
        List<AssetSessionPairing> GetAssetSessionPairings();

        List<PairedDevice> GetDevicePairings(string assetID);

        void ForceDeviceUnpairing(string assetID, string deviceID);

        void ForceAssetSessionUnpairing(string assetID);
    }
}
