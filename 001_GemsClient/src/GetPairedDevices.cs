/*
 * Holds an asset-ID lookup and a paired-device record with user, translation and verb list.
 */
using System.Collections.Generic;

namespace Gems.Client
{
    class GetPairedDevices
    {
        public string AssetID { get; set; }
    }
    public class PairedDevice
    {
        public PairedDevice()
        {
            // Translation starts as a fresh object; SupportedVerbs is left null.
            Translation = new RegistryItemTranslation();
        }

        public string DeviceID { get; set; }
        public string AssetID { get; set; }
        public string UserName { get; set; }
        public RegistryItemTranslation Translation { get; set; }
        public List<string> SupportedVerbs { get; set; }
    }
}
