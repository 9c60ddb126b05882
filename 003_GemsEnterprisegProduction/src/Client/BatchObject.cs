/*
 * A plain data holder adding counts and owning IDs to EnterpriseObject.
 */
using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class BatchObject : EnterpriseObject
    {
        #region Public properties

        /// <summary>
        /// The counts are unchecked ints that default to zero, and nothing requires Scrap or
        /// Dunnage to fit within Quantity.
        /// </summary>
        public int Quantity { get; set; }

        public int Scrap { get; set; }

        public int Dunnage { get; set; }

        public string ManufacturingAssetID { get; set; }

        public string OrderID { get; set; }

        public string JobID { get; set; }

        #endregion Public properties
    }
}
