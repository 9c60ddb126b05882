/*
 * Carries a message for an asset: tokens, device, verb and string parameters, with Parameters
 * uninitialised.
 */
using System.Collections.Generic;

namespace Gems.Client
{
    class SendAssetMessage
    {
        public string AssetID { get; set; }
        public string ClientToken { get; set; }
        public string ServerToken { get; set; }
        public string DeviceID { get; set; }
        public string Verb { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
    }
}
