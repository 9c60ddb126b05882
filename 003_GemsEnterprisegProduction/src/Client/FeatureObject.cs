/*
 * A data holder adding workpiece, name and timestamp fields plus two string dictionaries to
 * EnterpriseObject; its constructor sets the creation time and empty dictionaries so callers can
 * add entries at once.
 */
using System;
using Gems.Client;
using System.Collections.Generic;

namespace Gems.Enterprise.gProduction.Client
{
    public class FeatureObject : EnterpriseObject
    {
        public FeatureObject()
        {
            // The time is stamped in UTC at construction, and callers may overwrite it through the
            // public setter.
            this.Created = DateTime.UtcNow;

            // Add in the tools and custom properties dictionaries.
            this.Tools = new Dictionary<string, string>();
            this.CustomProperties = new Dictionary<string, string>();
        }

        // Properties
        public string WorkpieceID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Comment { get; set; }
        public DateTime Created { get; set; }
        /// <summary>
        /// Either dictionary can be replaced through its setter, even with null, so the
        /// constructor's non-null state isn't guaranteed later.
        /// </summary>
        public Dictionary<string, string> CustomProperties { get; set; }
        public Dictionary<string, string> Tools { get; set; }
    }
}
