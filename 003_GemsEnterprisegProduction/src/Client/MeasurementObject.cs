/*
 * Measurement record extending EnterpriseObject: a status string plus string IDs tying it to a
 * part, two assets, a job, workpiece, feature, process, operation and nominal. The empty
 * constructor leaves all of them null.
 */
using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class MeasurementObject : EnterpriseObject
    {
        public MeasurementObject()
        {
        }

        public string Status { get; set; }

        public string PartID { get; set; }

        public string ManufacturingAssetID { get; set; }

        public string MeasurementAssetID { get; set; }

        public string JobID { get; set; }

        public string WorkpieceID { get; set; }

        public string FeatureID { get; set; }

        public string ProcessID { get; set; }

        public string OperationID { get; set; }

        public string NominalID { get; set; }
    }
}
