/*
 * Workpiece record extending EnterpriseObject with a job ID, descriptive text, a creation time and
 * two string-to-string maps for custom properties and tools.
 */
using System;
using System.Collections.Generic;
using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class WorkpieceObject : EnterpriseObject
    {
        public WorkpieceObject() 
        {
            // UTC time at construction; both maps start empty rather than null, so callers can add
            // entries at once.
            Created = DateTime.UtcNow;
            Tools = new Dictionary<string, string>();
            CustomProperties = new Dictionary<string, string>();
        }

        public string JobID { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string Comment { get; set; }

        public DateTime Created { get; set; }

        public Dictionary<string, string> CustomProperties { get; set; }

        public Dictionary<string, string> Tools { get; set; }


    }
}
