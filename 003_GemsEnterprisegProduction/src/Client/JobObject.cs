/*
 * Job record extending EnterpriseObject with descriptive text, a production state string and a
 * string-to-string property map.
 */
using System;
using System.Collections.Generic;
using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class JobObject : EnterpriseObject
    {
        public JobObject()
        {
            // Defaults to UTC construction time, not local time; the public setter lets a caller
            // replace it.
            Created = DateTime.UtcNow;
            CustomProperties = new Dictionary<string, string>();
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        public DateTime Created { get; set; }
        public string ProductionState { get; set; }
        public Dictionary<string, string> CustomProperties { get; set; }
    }
}
