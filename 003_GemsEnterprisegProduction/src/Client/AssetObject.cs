/*
 * A mutable data holder that adds fourteen string properties to EnterpriseObject for an asset's
 * identity, production state, location and current work, with no behaviour of its own.
 */
using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class AssetObject : EnterpriseObject
    {
        public string OEM { get; set; }
        public string CustomerAssetID { get; set; }
        public string CustomerDescription { get; set; }
        public string ProductionState { get; set; }
        public string LocationType { get; set; }
        public string LocationSubType { get; set; }
        public string LocationValue { get; set; }
        public string CurrentUserName { get; set; }
        /// <summary>
        /// The Current IDs are independent strings, and nothing here keeps them consistent with one
        /// another.
        /// </summary>
        public string CurrentJobID { get; set; }
        public string CurrentWorkpieceID { get; set; }
        public string CurrentFeatureID { get; set; }
        public string CurrentProcessID { get; set; }
        public string CurrentPartID { get; set; }
        public string EdgeDeviceID { get; set; }
    }
}
