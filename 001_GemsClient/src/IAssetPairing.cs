/*
 * Contract for pairing with an asset and working with its paired devices. TryPair reports success
 * as a bool, messages and device-cache file transfers use MemoryStreams, and events report
 * incoming messages, pairing changes and unpairing by the server.
 */
using System.Collections.Generic;
using System.IO;

namespace Gems.Client
{
    public interface IAssetPairing
    {
        bool TryPair(string assetID, string userName, string appID, string clientToken);

        void UnPair();

        List<PairedDevice> GetPairedDevices();

        void SendDeviceMessage(string deviceID, string verb, Dictionary<string, string> parameters);

        bool FileExistsInDeviceCache(string deviceID, string folder, string fileName);

        void UploadFileToDeviceCache(string deviceID, string folder, string fileName, MemoryStream stream);

        void DownloadFileFromDeviceCache(string deviceID, string folder, string fileName, MemoryStream stream);

        event ReceiveDeviceMessage OnReceiveDeviceMessage;

        event DevicePairingChange OnDevicePairingChange;

        event UnPairedFromAssetByServer OnUnPairedFromAssetByServer;
    }
}
