/*
 * Describes a stored file: timestamps, size, original name and string properties.
 */
using System;
using System.Collections.Generic;

namespace Gems.Client
{
    public class GemsFileInfo
    {
        public GemsFileInfo()
        {
            // Properties starts empty, so callers can add entries without a null check.
            Properties = new Dictionary<string, string>();
        }
        public DateTime Created { get; set; }
        public DateTime LastModified { get; set; }
        public long Size { get; set; }
        public string OriginalFileName { get; set; }
        public Dictionary<string, string> Properties { get; set; }

    }

}
