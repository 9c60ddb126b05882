// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// Asset/device pairing. An app user's client pairs to an asset (try-pair-asset) with its client
// token and a server token of its own making: the asset's pairing (AssetSessionPairing) holds one
// client token and a server token per session. While it holds, another client token is refused (no
// answer body) and the same one adds a session. A pulse answers whether the session still holds;
// unpair-asset ends one (a session already ended is no error), and the pairing ends with its last
// session or when forced. Devices join a held pairing through the request types of Gems.Client that
// declare no route (TryPairDevice, PulseDevicePairing, UnPairDevice, SendAssetMessage,
// GetAssetPairingsByAsset), served at /json/reply/{Name}; they leave when they unpair, are forced
// out, or the pairing ends. Changes and messages go out on the edge hub to the asset's group
// (DevicePairingChange, UnPairedFromAssetByServer, ReceiveDeviceMessage) and the device's group
// (ReceiveAssetMessage, UnPairedFromAssetByServer). Pairing:ScanInterval and Pairing:AutoTimeOut
// (ms) are the settings handed to the clients.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.Extensions.Configuration;

namespace Gems.Server
{
    public static class Pairing
    {
        public static Dictionary<string, JsonObject> Pairings => GemsStore.Collection("assetpairing");

        public static Dictionary<string, JsonObject> Devices => GemsStore.Collection("paireddevice");

        private static int _scanInterval;
        private static int _autoTimeOut;

        public static void Register(IConfiguration settings)
        {
            _scanInterval = int.TryParse(settings["Pairing:ScanInterval"], out var scan) ? scan : 5000;
            _autoTimeOut = int.TryParse(settings["Pairing:AutoTimeOut"], out var timeOut) ? timeOut : 30000;

            GemsRoutes.Add("try-pair-asset", TryPairAsset);
            GemsRoutes.Add("pulse-pair-asset", request => JsonValue.Create(Session(request) != null));
            GemsRoutes.Add("unpair-asset", UnPairAsset);
            GemsRoutes.Add("send-device-message", SendDeviceMessage);

            GemsRoutes.Add("get-asset-pairings", request => Json.Array(Pairings.Values.Select(Json.Copy)));
            GemsRoutes.Add("get-paired-devices", request => Json.Array(DevicesOf(request.Text("AssetID")).Select(Json.Copy)));
            GemsRoutes.Add("force-asset-unpairing", request =>
            {
                var assetID = request.Text("AssetID");
                EndPairing(Held(assetID));
                Hubs.ToEdge(assetID, "UnPairedFromAssetByServer", assetID);
                return null;
            });
            GemsRoutes.Add("force-device-unpairing", request =>
            {
                UnPairDevice(Device(request), true);
                return null;
            });

            GemsRoutes.Add("TryPairDevice", TryPairDevice);
            GemsRoutes.Add("PulseDevicePairing", request => JsonValue.Create(Devices.ContainsKey(DeviceKey(request))));
            GemsRoutes.Add("UnPairDevice", request =>
            {
                if (Devices.TryGetValue(DeviceKey(request), out var device))
                {
                    UnPairDevice(device, false);
                }
                return null;
            });
            GemsRoutes.Add("SendAssetMessage", SendAssetMessage);
            GemsRoutes.Add("GetAssetPairingsByAsset", request => Json.Copy(Held(request.Text("AssetID"))));
        }

        private static string DeviceKey(GemsRequest request) => GemsStore.Key(request.Text("AssetID"), request.Text("DeviceID"));

        private static JsonObject ServerTokens(JsonObject pairing) => (JsonObject)pairing["ServerTokens"];

        private static IEnumerable<JsonObject> DevicesOf(string assetID) => Devices.Values.Where(d => Json.Text(d["AssetID"]) == assetID);

        /// <summary>
        /// The asset's pairing; an asset that is not paired is an error.
        /// </summary>
        private static JsonObject Held(string assetID) => Pairings.TryGetValue(assetID ?? string.Empty, out var pairing) ? pairing
            : throw GemsException.NotFound("asset '" + assetID + "' is not paired");

        /// <summary>
        /// The asset's pairing if it holds the request's client token and server token, else null.
        /// </summary>
        private static JsonObject Session(GemsRequest request) =>
            Pairings.TryGetValue(request.Text("AssetID") ?? string.Empty, out var pairing)
            && Json.Text(pairing["ClientToken"]) == request.Text("ClientToken")
            && ServerTokens(pairing).ContainsKey(request.Text("ServerToken") ?? string.Empty) ? pairing : null;

        /// <summary>
        /// The device that the request names as paired to its asset; an unpaired one is an error.
        /// </summary>
        private static JsonObject Device(GemsRequest request) => Devices.TryGetValue(DeviceKey(request), out var device) ? device
            : throw GemsException.NotFound("device '" + request.Text("DeviceID") + "' is not paired to asset '" + request.Text("AssetID") + "'");

        private static JsonNode TryPairAsset(GemsRequest request)
        {
            var assetID = request.Text("AssetID");
            var clientToken = request.Text("ClientToken");
            if (string.IsNullOrWhiteSpace(assetID) || string.IsNullOrWhiteSpace(clientToken))
            {
                throw GemsException.BadRequest("AssetID and ClientToken are required");
            }
            if (Pairings.TryGetValue(assetID, out var pairing) && Json.Text(pairing["ClientToken"]) != clientToken)
            {
                return null;
            }
            if (pairing == null)
            {
                pairing = Json.NewObject();
                pairing["AssetID"] = assetID;
                pairing["AppID"] = request.Text("AppID");
                pairing["UserName"] = request.Text("UserName");
                pairing["ClientToken"] = clientToken;
                pairing["ServerTokens"] = Json.NewObject();
                Pairings[assetID] = pairing;
            }
            var serverToken = request.Text("ServerToken");
            if (string.IsNullOrWhiteSpace(serverToken))
            {
                serverToken = Guid.NewGuid().ToString();
            }
            ServerTokens(pairing)[serverToken] = _scanInterval;
            return new JsonObject { ["ServerToken"] = serverToken, ["ScanInterval"] = _scanInterval, ["AutoTimeOut"] = _autoTimeOut };
        }

        private static JsonNode UnPairAsset(GemsRequest request)
        {
            var pairing = Session(request);
            if (pairing != null)
            {
                ServerTokens(pairing).Remove(request.Text("ServerToken"));
                if (ServerTokens(pairing).Count == 0)
                {
                    EndPairing(pairing);
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the asset's pairing; its devices lose the session they joined.
        /// </summary>
        private static void EndPairing(JsonObject pairing)
        {
            var assetID = Json.Text(pairing["AssetID"]);
            Pairings.Remove(assetID);
            foreach (var device in DevicesOf(assetID).ToList())
            {
                UnPairDevice(device, true);
            }
        }

        private static void UnPairDevice(JsonObject device, bool byServer)
        {
            var assetID = Json.Text(device["AssetID"]);
            var deviceID = Json.Text(device["DeviceID"]);
            Devices.Remove(GemsStore.Key(assetID, deviceID));
            Hubs.ToEdge(assetID, "DevicePairingChange", Json.Copy(device), false);
            if (byServer)
            {
                Hubs.ToEdge(deviceID, "UnPairedFromAssetByServer", assetID);
            }
        }

        /// <summary>
        /// From the asset: the session's tokens must hold, and the device be paired to the asset.
        /// </summary>
        private static JsonNode SendDeviceMessage(GemsRequest request)
        {
            if (Session(request) == null)
            {
                throw GemsException.NotFound("asset '" + request.Text("AssetID") + "' has no pairing with these tokens");
            }
            Hubs.ToEdge(Json.Text(Device(request)["DeviceID"]), "ReceiveAssetMessage",
                request.Text("ClientToken"), request.Text("ServerToken"), request.Text("Verb"), request.Body["Parameters"]?.DeepClone());
            return null;
        }

        /// <summary>
        /// Joins the device to the asset's pairing; refused (no answer body) when the asset is not paired.
        /// </summary>
        private static JsonNode TryPairDevice(GemsRequest request)
        {
            var device = request.Object("Device");
            var assetID = Json.Text(device["AssetID"]);
            var deviceID = Json.Text(device["DeviceID"]);
            if (string.IsNullOrWhiteSpace(deviceID))
            {
                throw GemsException.BadRequest("Device.DeviceID is required");
            }
            if (!Pairings.ContainsKey(assetID ?? string.Empty))
            {
                return null;
            }
            Devices[GemsStore.Key(assetID, deviceID)] = Json.Copy(device);
            Hubs.ToEdge(assetID, "DevicePairingChange", Json.Copy(device), true);
            return new JsonObject { ["AssetID"] = assetID, ["ScanInterval"] = _scanInterval, ["AutoTimeOut"] = _autoTimeOut };
        }

        /// <summary>
        /// From a paired device to the asset's sessions: the one that ServerToken (with ClientToken)
        /// names, or all of them when no ServerToken is given.
        /// </summary>
        private static JsonNode SendAssetMessage(GemsRequest request)
        {
            var deviceID = Json.Text(Device(request)["DeviceID"]);
            var pairing = Held(request.Text("AssetID"));
            var clientToken = Json.Text(pairing["ClientToken"]);
            var serverTokens = ServerTokens(pairing).Select(t => t.Key).ToList();
            if (!string.IsNullOrEmpty(request.Text("ServerToken")))
            {
                serverTokens = Session(request) != null ? new List<string> { request.Text("ServerToken") }
                    : throw GemsException.NotFound("asset '" + request.Text("AssetID") + "' has no pairing with these tokens");
            }
            foreach (var serverToken in serverTokens)
            {
                Hubs.ToEdge(Json.Text(pairing["AssetID"]), "ReceiveDeviceMessage", deviceID, clientToken, serverToken,
                    request.Text("Verb"), request.Body["Parameters"]?.DeepClone());
            }
            return null;
        }
    }
}
