/*
 * Data shapes for pairing a user's app session with an asset. AssetSessionPairing records the
 * asset, app, user, client token and a map of server tokens. The internal classes carry an asset
 * ID with client and server tokens, a device ID with a verb and string parameters, or a server
 * token with scan interval and auto timeout as AssetPairingResult.
 */
namespace Gems.Client {
    using System.Collections.Generic;
    
    public class AssetSessionPairing {
        public AssetSessionPairing() {
            ServerTokens = new Dictionary<string, int>(); // non persisted key: ServerToken value: ScanInterval. Used to scan all server tokens, but selectively get a client token from App logic
        }
        public string AssetID {get; set;}
        public string AppID {get; set;}
        public string UserName {get; set;}
        public string ClientToken {get; set;}
        public Dictionary<string,int> ServerTokens {get; set;}
    }

    internal class ForceAssetUnPairing {
        public string AssetID {get; set;}
    }

    /// <summary>
    /// GetAssetPairings declares no members at all.
    /// </summary>
    internal class GetAssetPairings {
    }

    internal class PulseAssetPairing {
        public string AssetID {get; set;}
        public string ClientToken {get; set;}
        public string ServerToken {get; set;}
    }

    internal class SendDeviceMessage {
        public string AssetID {get; set;}
        public string ClientToken {get; set;}
        public string ServerToken {get; set;}
        public string DeviceID {get; set;}
        public string Verb {get; set;}
        public Dictionary<string,string> Parameters {get; set;}
    }

    internal class TryPairToAsset {
        public string AssetID {get; set;}
        public string UserName {get; set;}
        public string AppID {get; set;}
        public string ClientToken {get; set;}
        public string ServerToken {get; set;}
    }

    internal class AssetPairingResult {
        public string ServerToken {get; set;}
        /// <summary>
        /// ScanInterval is an int, the same type as the values in AssetSessionPairing.ServerTokens,
        /// which the constructor note describes as scan intervals per server token.
        /// </summary>
        public int ScanInterval {get; set;}
        public int AutoTimeOut {get; set;}
    }

    internal class UnPairFromAsset {
        public string AssetID {get; set;}
        public string ClientToken {get; set;}
        public string ServerToken {get; set;}
    }
}
