/*
 * Holds only an asset ID, the one property this type declares.
 */
namespace Gems.Client
{
    class GetAssetPairingsByAsset
    {
        public string AssetID { get; set; }
    }
}
