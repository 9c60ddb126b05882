/*
 * A data holder adding a status and ten string references to EnterpriseObject, with no logic of
 * its own.
 */
using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class CorrectionObject : EnterpriseObject
    {
        #region Public properties

        /// <summary>
        /// Status is free text rather than an enum, so any string is accepted, including null, its
        /// default.
        /// </summary>
        public string Status { get; set; }

        public string MeasurementID { get; set; }

        public string PartID { get; set; }

        public string ManufacturingAssetID { get; set; }

        public string MeasurementAssetID { get; set; }

        public string JobID { get; set; }

        public string WorkpieceID { get; set; }

        public string FeatureID { get; set; }

        public string ProcessID { get; set; }

        public string OperationID { get; set; }

        public string NominalID { get; set; }

        #endregion Public properties
    }
}
