/*
 * Part record extending EnterpriseObject with a production state, a location given as type,
 * subtype and value strings, and a workpiece ID.
 */
using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class PartObject :EnterpriseObject
    {
        public PartObject()
        {
        }

        public string ProductionState { get; set; }

        public string LocationType { get; set; }

        public string LocationSubType { get; set; }

        public string LocationValue { get; set; }

        public string WorkpieceID { get; set; }
    }
}
