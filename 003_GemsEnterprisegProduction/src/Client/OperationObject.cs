/*
 * Operation record extending EnterpriseObject that links to its part, order, batch, job,
 * workpiece, feature, process and manufacturing asset by string IDs, with start and end times, a
 * status string and a string-to-string Tools map.
 */
using System;
using System.Collections.Generic;
using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class OperationObject : EnterpriseObject
    {
        public OperationObject() 
        {
            Tools = new Dictionary<string, string>();
        }

        public string PartID { get; set; }

        public string OrderID { get; set; }

        public string BatchID { get; set; }

        public string JobID { get; set; }

        public string WorkpieceID { get; set; }

        public string FeatureID { get; set; }

        public string ProcessID { get; set; }

        public string ManufacturingAssetID { get; set; }

        /// <summary>
        /// The constructor sets neither time, so both read as DateTime.MinValue until assigned.
        /// </summary>
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public string Status { get; set; }

        public Dictionary<string,string> Tools { get; set; }
        

    }
}
