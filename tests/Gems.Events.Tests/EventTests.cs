/*
 * Tests gProductionClient hub events against a live server. Each test builds clients and device
 * hubs, then wires handlers that complete TaskCompletionSources filtered by the test's own IDs. It
 * triggers actions through the CLI, the client or raw device HTTP requests, then waits a bounded
 * time for the matching event. IDs carry a random suffix so objects from other runs on the same
 * server are not seen. Hubs opened by DeviceHub are disposed and the temporary folder is removed
 * when the test ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;
using Gems.Client;
using Gems.Enterprise.gProduction.CLI;
using Gems.Enterprise.gProduction.Client;
using Microsoft.AspNetCore.SignalR.Client;
using Xunit;

namespace Gems.Events.Tests
{
    /// <summary>
    /// The hub events, web apps and asset/device pairing of gProductionClient against the replacement
    /// server that tests/run.sh starts. A device is played here: it sends the device-side requests of
    /// Gems.Client to the server and listens on the edge hub with its own ID as token. Every wait is
    /// bounded, so a broken hub fails instead of hanging.
    /// </summary>
    public class EventTests : IDisposable
    {
        /// <summary>
        /// One bound for every wait: events, connection polling, hub start and hub disposal.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);
        private static readonly HttpClient Http = new HttpClient();

        /// <summary>
        /// Eight hex characters of a new GUID. Id appends them, so feature becomes feature, a dash
        /// and the suffix.
        /// </summary>
        private readonly string _run = Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string _dir = Directory.CreateTempSubdirectory("gems-events-").FullName;
        private readonly List<HubConnection> _hubs = new List<HubConnection>();

        public void Dispose()
        {
            // Each hub is disposed with a bounded wait, so teardown cannot hang on a stuck
            // connection.
            _hubs.ForEach(h => h.DisposeAsync().AsTask().Wait(Wait));
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// The variable is read on every access, so a missing value fails the first test that needs
        /// it with this message.
        /// </summary>
        private static string Url => Environment.GetEnvironmentVariable("GEMS_SERVER_URL")
            ?? throw new InvalidOperationException("GEMS_SERVER_URL is not set: run the tests with bash tests/run.sh, which starts the replacement server");

        private string Id(string name) => name + "-" + _run;

        private static T Awaited<T>(TaskCompletionSource<T> source)
        {
            // A missing event fails with a timeout message instead of blocking; Result is read
            // only after the task has completed.
            Assert.True(source.Task.Wait(Wait), "no event within " + Wait.TotalSeconds + " s");
            return source.Task.Result;
        }

        /// <summary>
        /// The client once its hub connection (the one the constructor dials, or the edge one that
        /// TryPair opens) is up, so that no event is sent before it listens.
        /// </summary>
        private static gProductionClient Connected(gProductionClient client, string field = "connection")
        {
            // Reads the private HubConnection field through reflection and polls it every 50 ms
            // until it is Connected, failing after Wait; a null field counts as not connected.
            var connection = typeof(gProductionClient).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
            var deadline = DateTime.UtcNow + Wait;
            while ((connection.GetValue(client) as HubConnection)?.State != HubConnectionState.Connected)
            {
                Assert.True(DateTime.UtcNow < deadline, field + " did not connect");
                Thread.Sleep(50);
            }
            return client;
        }

        private gProductionClient PairedAsset(string assetID, string clientToken)
        {
            var asset = new gProductionClient(Url, false);
            // Pairing must succeed before the edge connection it opens is awaited, so device
            // messages are not sent before the client listens.
            Assert.True(asset.TryPair(assetID, "ann", "inspection", clientToken));
            return Connected(asset, "edgeConnection");
        }

        /// <summary>
        /// The device's edge hub connection (token = its ID).
        /// </summary>
        private HubConnection DeviceHub(string deviceID)
        {
            var hub = new HubConnectionBuilder().WithUrl(Url + "/gems-edge-gproduction?token=" + deviceID).Build();
            // The hub is recorded before it starts, so Dispose closes it even if the start
            // assertion fails.
            _hubs.Add(hub);
            Assert.True(hub.StartAsync().Wait(Wait), "the edge hub did not connect");
            return hub;
        }

        /// <summary>
        /// A device-side request (a Gems.Client type without a route) as a ServiceStack client sends
        /// it; the answer, or null for none.
        /// </summary>
        private static JsonNode Device(string request, object body)
        {
            // Posts the body as JSON to the ServiceStack /json/reply route named after the request
            // type, and blocks for the answer.
            using var response = Http.PostAsJsonAsync(Url + "/json/reply/" + request, body).Result;
            var text = response.Content.ReadAsStringAsync().Result;
            Assert.True(response.IsSuccessStatusCode, request + ": " + text);
            // An empty body counts as no answer and gives null, which the test of an unheld asset
            // relies on.
            return text.Length == 0 ? null : JsonNode.Parse(text);
        }

        private static void Cli(params string[] args)
        {
            // MainClass is found by name in the assembly that holds Verbs and called through
            // reflection; --url is appended so the CLI uses the same server.
            var main = typeof(Verbs).Assembly.GetType("Gems.Enterprise.gProduction.CLI.MainClass").GetMethod("Main");
            try
            {
                Assert.Equal(1, (int)main.Invoke(null, new object[] { args.Concat(new[] { "--url", Url }).ToArray() }));
            }
            catch (TargetInvocationException e)
            {
                // Rethrows the exception raised inside Main with its own stack trace, instead of
                // the reflection wrapper.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        [Fact]
        public void ObjectsAddedAndDeletedThroughTheCliRaiseTheEventsInAListeningClient()
        {
            var id = Id("feature");
            // The listener is connected before the CLI runs, so the add event cannot arrive before
            // anyone is listening.
            var listener = Connected(new gProductionClient(Url));
            var added = new TaskCompletionSource<gProductionClient.AddProductionObjectOperation>();
            var deleted = new TaskCompletionSource<string>();
            // Handlers filter by this test's ID and use TrySetResult, so unrelated or repeated
            // events are ignored.
            listener.OnFeatureObjectAdded += operation => { if (operation.ID == id) added.TrySetResult(operation); };
            listener.OnFeatureObjectDeleted += deletedID => { if (deletedID == id) deleted.TrySetResult(deletedID); };
            var file = Path.Combine(_dir, "feature.json");

            // The $$ raw string keeps the JSON's single braces literal while {{id}} inserts the
            // ID.
            File.WriteAllText(file, $$"""{"ID":"{{id}}","Name":"bore","AppData":{"geo":{} } }""");
            Cli("add", "--feature", "-f", file);
            var first = Awaited(added);
            // The first add creates the object, so Update is false and the event names the AppData
            // section geo.
            Assert.False(first.Update);
            Assert.Equal(new[] { "geo" }, first.AppDataNames);

            // A completed source cannot be set again, so a new one is needed for the update event.
            added = new TaskCompletionSource<gProductionClient.AddProductionObjectOperation>();
            // -u Name makes this an update of Name only, which the event reports in PropertyNames.
            Cli("add", "--feature", "-u", "Name", "-f", file);
            var second = Awaited(added);
            Assert.True(second.Update);
            Assert.Equal(new[] { "Name" }, second.PropertyNames);

            Cli("delete", "--feature", "--id", id);
            Assert.Equal(id, Awaited(deleted));
        }

        [Fact]
        public void AWebAppRegisteredByOneClientIsSeenByAnother()
        {
            var appID = Id("gauge");
            var assetID = Id("lathe");
            var admin = new gProductionClient(Url, false);
            // Only the receiving client has to be connected before the registration, since it is
            // the one that must hear the events.
            var other = Connected(new gProductionClient(Url));
            var registered = new TaskCompletionSource<WebApp>();
            var changed = new TaskCompletionSource<WebAppDisplaySettings>();
            var unregistered = new TaskCompletionSource<string>();
            other.OnWebAppRegistered += app => { if (app.ID == appID) registered.TrySetResult(app); };
            other.OnWebAppDisplaySettingsChanged += settings => { if (settings.ID == assetID) changed.TrySetResult(settings); };
            other.OnWebAppUnregistered += id => { if (id == appID) unregistered.TrySetResult(id); };

            admin.RegisterWebApp(new WebApp { ID = appID, Name = "Gauge", URL = "https://apps.invalid/gauge", Description = { ["en"] = "Bore gauge" } });
            Assert.Equal("Bore gauge", Awaited(registered).Description["en"]);
            Assert.Equal("Gauge", other.GetWebApps().Single(a => a.ID == appID).Name);

            admin.SetWebAppDisplaySettings(new WebAppDisplaySettings { ID = assetID, Theme = "dark", Settings = { ["font"] = "12" } });
            Assert.Equal("dark", Awaited(changed).Theme);
            Assert.Equal("12", other.GetWebAppDisplaySettings(assetID).Settings["font"]);

            admin.UnRegisterWebApp(appID);
            Awaited(unregistered);
            Assert.DoesNotContain(other.GetWebApps(), a => a.ID == appID);
        }

        [Fact]
        public void AnAssetAndADevicePairAndPassMessagesAndFilesEachWay()
        {
            var assetID = Id("mill");
            var deviceID = Id("caliper");
            var asset = PairedAsset(assetID, "token-a");
            var device = DeviceHub(deviceID);
            // Pairing events carry the device and a flag, true when it pairs and false when it
            // unpairs.
            var pairing = new TaskCompletionSource<(PairedDevice, bool)>();
            var fromDevice = new TaskCompletionSource<(string, string, Dictionary<string, string>)>();
            var fromAsset = new TaskCompletionSource<(string, string, Dictionary<string, string>)>();
            asset.OnDevicePairingChange += (paired, isPairing) => pairing.TrySetResult((paired, isPairing));
            asset.OnReceiveDeviceMessage += (id, verb, parameters) => fromDevice.TrySetResult((id, verb, parameters));
            // The device receives the client token, a server token, the verb and the parameters;
            // the server token is not kept in the captured tuple.
            device.On<string, string, string, Dictionary<string, string>>("ReceiveAssetMessage", (clientToken, serverToken, verb, parameters) => fromAsset.TrySetResult((clientToken, verb, parameters)));

            // The answer names the asset, the asset's client hears the pairing, and the device's
            // supported verbs appear in the asset's paired list.
            var result = Device("TryPairDevice", new { Device = new { DeviceID = deviceID, AssetID = assetID, UserName = "ann", SupportedVerbs = new[] { "measure" } } });
            Assert.Equal(assetID, (string)result["AssetID"]);
            Assert.Equal((deviceID, true), (Awaited(pairing).Item1.DeviceID, Awaited(pairing).Item2));
            Assert.Equal(new[] { "measure" }, asset.GetPairedDevices().Single().SupportedVerbs);

            Device("SendAssetMessage", new { AssetID = assetID, DeviceID = deviceID, Verb = "reading", Parameters = new Dictionary<string, string> { ["mm"] = "12.01" } });
            Assert.Equal((deviceID, "reading", "12.01"), (Awaited(fromDevice).Item1, Awaited(fromDevice).Item2, Awaited(fromDevice).Item3["mm"]));

            asset.SendDeviceMessage(deviceID, "measure", new Dictionary<string, string> { ["feature"] = "bore" });
            // The device sees the asset's client token token-a together with the verb and
            // parameters.
            Assert.Equal(("token-a", "measure", "bore"), (Awaited(fromAsset).Item1, Awaited(fromAsset).Item2, Awaited(fromAsset).Item3["feature"]));

            // Three bytes are stored in the device cache under a folder and a name, found there,
            // and downloaded unchanged.
            asset.UploadFileToDeviceCache(deviceID, "programs", "bore.nc", new MemoryStream(new byte[] { 7, 8, 9 }));
            Assert.True(asset.FileExistsInDeviceCache(deviceID, "programs", "bore.nc"));
            var copy = new MemoryStream();
            asset.DownloadFileFromDeviceCache(deviceID, "programs", "bore.nc", copy);
            Assert.Equal(new byte[] { 7, 8, 9 }, copy.ToArray());

            pairing = new TaskCompletionSource<(PairedDevice, bool)>();
            // Unpairing from the device side raises the pairing event with false and empties the
            // asset's list.
            Device("UnPairDevice", new { AssetID = assetID, DeviceID = deviceID });
            Assert.False(Awaited(pairing).Item2);
            Assert.Empty(asset.GetPairedDevices());
        }

        [Fact]
        public void AdministrationListsThePairingsAndItsForcedUnpairingsReachAssetAndDevice()
        {
            var assetID = Id("grinder");
            var deviceID = Id("probe");
            var admin = new gProductionClient(Url, false);
            var asset = PairedAsset(assetID, "token-a");
            var device = DeviceHub(deviceID);
            var deviceDropped = new TaskCompletionSource<string>();
            var assetDropped = new TaskCompletionSource<string>();
            device.On<string>("UnPairedFromAssetByServer", id => deviceDropped.TrySetResult(id));
            asset.OnUnPairedFromAssetByServer += id => assetDropped.TrySetResult(id);
            Device("TryPairDevice", new { Device = new { DeviceID = deviceID, AssetID = assetID } });

            var held = admin.GetAssetSessionPairings().Single(p => p.AssetID == assetID);
            // The session pairing records client token, user, app and one server token for the
            // single paired client.
            Assert.Equal(("token-a", "ann", "inspection", 1), (held.ClientToken, held.UserName, held.AppID, held.ServerTokens.Count));
            Assert.Equal(deviceID, admin.GetDevicePairings(assetID).Single().DeviceID);

            // A forced device unpairing tells the device hub the asset ID; a forced session
            // unpairing then tells the asset client, after which its pairing calls fail.
            admin.ForceDeviceUnpairing(assetID, deviceID);
            Assert.Equal(assetID, Awaited(deviceDropped));
            Assert.Empty(admin.GetDevicePairings(assetID));

            admin.ForceAssetSessionUnpairing(assetID);
            Assert.Equal(assetID, Awaited(assetDropped));
            Assert.DoesNotContain(admin.GetAssetSessionPairings(), p => p.AssetID == assetID);
            Assert.Contains("Not currently paired", Assert.ThrowsAny<Exception>(() => asset.GetPairedDevices()).Message);
        }

        [Fact]
        public void AHeldAssetRefusesAnotherClientTokenAndPulsesAndMessagesNeedTheSessionTokens()
        {
            var assetID = Id("press");
            var admin = new gProductionClient(Url, false);
            // No client holds the asset yet, so a device pairing gets an empty answer and Device
            // returns null.
            Assert.Null(Device("TryPairDevice", new { Device = new { DeviceID = Id("gauge"), AssetID = assetID } }));
            var asset = PairedAsset(assetID, "token-a");

            // While the asset is held under token-a, another token is refused, but the same token
            // opens a second session, which makes two server tokens.
            Assert.False(new gProductionClient(Url, false).TryPair(assetID, "bob", "inspection", "token-b"));
            Assert.True(new gProductionClient(Url, false).TryPair(assetID, "ann", "inspection", "token-a"));
            var serverTokens = admin.GetAssetSessionPairings().Single(p => p.AssetID == assetID).ServerTokens.Keys;
            Assert.Equal(2, serverTokens.Count);

            // This device never paired, so a message to it is refused.
            Assert.Contains("is not paired to asset", Assert.ThrowsAny<Exception>(() => asset.SendDeviceMessage(Id("gauge"), "measure", null)).Message);

            // Sessions that the server no longer holds: the client's next pulse (every ScanInterval) drops its pairing.
            foreach (var serverToken in serverTokens.ToList())
            {
                // Each session is ended through the edge HTTP route with its client token and
                // server token.
                Http.PostAsJsonAsync(Url + "/edge/gproduction/unpair-asset", new { AssetID = assetID, ClientToken = "token-a", ServerToken = serverToken }).Result.EnsureSuccessStatusCode();
            }
            // Eight seconds leaves room for at least one pulse, checked every 200 ms until
            // GetPairedDevices throws.
            var deadline = DateTime.UtcNow.AddSeconds(8);
            while (Record.Exception(() => asset.GetPairedDevices()) == null)
            {
                Assert.True(DateTime.UtcNow < deadline, "no pulse dropped the pairing");
                Thread.Sleep(200);
            }
        }

        [Fact]
        public void AnAssetPairingEndsWithItsLastSessionAndTakesItsDevicesAlong()
        {
            var assetID = Id("saw");
            var deviceID = Id("scale");
            var admin = new gProductionClient(Url, false);
            var first = PairedAsset(assetID, "token-a");
            // Both clients pair with the same token, so the asset holds two sessions while the
            // device pairs once.
            var second = PairedAsset(assetID, "token-a");
            var device = DeviceHub(deviceID);
            var dropped = new TaskCompletionSource<string>();
            device.On<string>("UnPairedFromAssetByServer", id => dropped.TrySetResult(id));
            Device("TryPairDevice", new { Device = new { DeviceID = deviceID, AssetID = assetID } });

            first.UnPair();
            Assert.Single(admin.GetAssetSessionPairings().Single(p => p.AssetID == assetID).ServerTokens);

            second.UnPair();
            // Ending the last session removes the asset pairing and unpairs the device, and a
            // later forced unpairing finds nothing to remove.
            Assert.Equal(assetID, Awaited(dropped));
            Assert.DoesNotContain(admin.GetAssetSessionPairings(), p => p.AssetID == assetID);
            Assert.Contains("is not paired", Assert.ThrowsAny<Exception>(() => admin.ForceAssetSessionUnpairing(assetID)).Message);

            // The edge connection that UnPair closed stays closed (the client's retry waits up to 4 s):
            // paired again, the client hears a device message once.
            Thread.Sleep(Wait);
            // Counted with Interlocked because the event may fire on another thread; after a
            // second exactly one message must have arrived.
            var again = 0;
            Assert.True(second.TryPair(assetID, "ann", "inspection", "token-a"));
            Connected(second, "edgeConnection").OnReceiveDeviceMessage += (id, verb, parameters) => Interlocked.Increment(ref again);
            // The device pairs again because the last unpairing dropped it.
            Device("TryPairDevice", new { Device = new { DeviceID = deviceID, AssetID = assetID } });
            Device("SendAssetMessage", new { AssetID = assetID, DeviceID = deviceID, Verb = "reading" });
            Thread.Sleep(1000);
            Assert.Equal(1, again);
        }
    }
}
