/*
 * Wraps a gProduction server behind one client object. Most methods fill a request DTO, send it
 * with a new ServiceStack JsonServiceClient aimed at the trimmed service URL and return the reply.
 * File and package methods first ask the server for storage connection details and then work on
 * buckets through GemsFileManager. Two SignalR hubs push changes back: the enterprise hub, opened
 * by the first constructor, relays object added/deleted and web app messages to public events, and
 * an edge hub, opened only after a successful TryPair, relays device messages for the paired
 * asset. Pairing state lives in the asset ID and token fields; a timer that pulses the server
 * keeps it alive and UnPair clears it. The second constructor turns on test mode, where production
 * objects live in in-memory dictionaries and most other calls return early with null, empty or
 * default values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ServiceStack;
using ServiceStack.Text;
using System.IO;
using Gems.Client;
using Gems.Enterprise.gProduction.DTO;
using System.IO.Compression;
using Microsoft.AspNetCore.SignalR.Client;

namespace Gems.Enterprise.gProduction.Client
{

    /// <summary>
    /// One class serves all eight client interfaces, so a single instance carries the REST calls,
    /// the pairing state and the hub subscriptions. Which constructor ran decides whether it talks
    /// to a server or to in-memory dictionaries, and nearly every method checks _testMode before
    /// doing anything else.
    /// </summary>
    public class gProductionClient : IEnterpriseClient, IWebAppClient, IAdminClient, IAssetDeviceAdminClient, IQueryStringParameters, IUserTaskAdminClient, IUserTaskClient, IAssetPairing
    {
        /// <summary>
        /// Networked constructor. serviceUrl must not be null, because TrimEnd is called on it
        /// directly. The test dictionaries stay null here; they are read only when _testMode is
        /// true, which this constructor never sets. Passing configureEvents as false gives a client
        /// that makes REST calls only and never opens the enterprise hub, so none of the object or
        /// web app events will fire.
        /// </summary>
        public gProductionClient(string serviceUrl, bool configureEvents = true)
        {
            _testMode = false;

            // Empty strings, not null, mean "not paired". IsPaired tests the server token with
            // IsNullOrWhiteSpace and the edge handlers compare tokens with ==, so both work before
            // the first TryPair.
            _assetID = _serverToken = _clientToken = string.Empty;

            // Trailing slashes are removed so the hub paths appended later join with exactly one
            // slash; a base ending in two slashes loses both.
            _serviceUrl = serviceUrl.TrimEnd('/');

            // The timer is created disarmed, with both due time and period infinite. Only a
            // successful TryPair arms it, and OnElapsedTime and UnPair disarm it again.
            _timer = new System.Threading.Timer(OnElapsedTime, null, Timeout.Infinite, Timeout.Infinite);

            if(configureEvents)
            {
                // Runs after _serviceUrl is set, because the hub URL is built from it.
                ConfigureEvents();
            }
        }
        #region Edge Device Pairing
        /// <summary>
        /// Opens the edge hub for the currently paired asset and routes its three server messages
        /// to the pairing events. TryPair calls it only after the asset ID and tokens are stored,
        /// because the hub URL carries the asset ID and every handler checks IsPaired or compares
        /// the stored tokens. The method returns before the connection is up; the connection starts
        /// in the background through ConnectWithRetryAsync.
        /// </summary>
        private void ConfigureEdgeEvents()
        {
            if (_configured)
            {
                // A previous edge connection is stopped before the field is replaced. StopAsync is
                // not awaited, so the old connection may still be closing while the new one
                // starts. UnPair sets _configured to false after stopping, so a pairing that
                // follows an UnPair skips this step.
                edgeConnection.StopAsync();
            }

            // The asset ID travels as the token query parameter of the edge hub URL, which tells
            // the server which asset this connection belongs to. Automatic reconnect handles short
            // drops by itself.
            edgeConnection = new HubConnectionBuilder()
        .WithUrl(_serviceUrl + "/gems-edge-gproduction?token=" + _assetID)
        .WithAutomaticReconnect()
        .Build();

            // Runs when the edge connection closes, including after automatic reconnect has given
            // up. A close that carries an error is retried with a single StartAsync after a short
            // random pause.
            edgeConnection.Closed += async (error) =>
            {
                // A stop by UnPair closes without an error: that connection stays closed.
                if (error == null) return;
                // Random.Next(0, 5) excludes 5, so the pause is 0, 1, 2, 3 or 4 seconds, which
                // spreads the restarts of many clients over time.
                await System.Threading.Tasks.Task.Delay(new Random().Next(0, 5) * 1000);
                await edgeConnection.StartAsync();
            };

            // The server has dropped this pairing. The IsPaired guard stops the client from acting
            // twice. UnPair runs before the event, so subscribers already see the client unpaired.
            // UnPair may also post an unpair request, and an exception from that post leaves this
            // handler.
            edgeConnection.On<string>("UnPairedFromAssetByServer", (assetID) =>
            {
                if (IsPaired())
                {
                    UnPair();
                    OnUnPairedFromAssetByServer?.Invoke(assetID);
                }
            });


            // Device pairing changes for this asset are forwarded only while a pairing is held;
            // messages that arrive after UnPair are ignored.
            edgeConnection.On<PairedDevice, bool>("DevicePairingChange", (device, isPairing) =>
            {
                if (IsPaired())
                {
                    OnDevicePairingChange?.Invoke(device, isPairing);
                }
            });


            // A device message is relayed only when both tokens in it match the ones stored by
            // TryPair, so a message for an earlier pairing of the same asset, carrying other
            // tokens, is dropped. Subscribers get the device ID, verb and parameters, but not the
            // tokens.
            edgeConnection.On<string, string, string, string, Dictionary<string, string>>("ReceiveDeviceMessage", (deviceID, clientToken, serverToken, verb, parameters) =>
            {
                if (IsPaired() && _clientToken == clientToken && _serverToken == serverToken)
                {
                    OnReceiveDeviceMessage?.Invoke(deviceID, verb, parameters);
                }
            });

      
             // The retry loop starts without being awaited, so this method returns at once.
             // Connection attempts then repeat every 5 seconds in the background until one
             // succeeds.
             ConnectWithRetryAsync(edgeConnection, CancellationToken.None);

            // Records that an edge connection exists, so the next call to this method stops it
            // first.
            _configured = true;


        }

        /// <summary>
        /// Builds the enterprise hub connection, maps every server-pushed message to the matching
        /// public event, and starts connecting in the background. Only the networked constructor
        /// calls it, so each instance owns one enterprise connection for its lifetime.
        /// </summary>
        private void ConfigureEvents()
        {
            connection = new HubConnectionBuilder()
                .WithUrl(_serviceUrl + "/gems-enterprise-gproduction")
                .WithAutomaticReconnect()
            .Build();

            // Unlike the edge handler, this one has no error check. Every close, with or without
            // an error, leads to a restart after a 0 to 4 second pause, so this client never
            // leaves the enterprise connection closed.
            connection.Closed += async (error) =>
            {
                await System.Threading.Tasks.Task.Delay(new Random().Next(0, 5) * 1000);
                await connection.StartAsync();
            };

            #region Object Refresh Events

            // Each object type has an added/deleted pair: added messages carry an
            // AddProductionObjectOperation, deleted messages carry only the object ID. The handler
            // only raises the event. The event is null-checked, so messages that arrive with no
            // subscriber attached are dropped.
            connection.On<AddProductionObjectOperation>("AssetObjectAdded", (operation) =>
            {
                this.OnAssetObjectAdded?.Invoke(operation);
            });

            // A deletion delivers only the string ID. Subscribers that need the deleted object
            // must already hold it, because the message does not carry it.
            connection.On<string>("AssetObjectDeleted", (ID) =>
            {
                this.OnAssetObjectDeleted?.Invoke(ID);
            });
            connection.On<AddProductionObjectOperation>("OrderObjectAdded", (operation) =>
            {
                this.OnOrderObjectAdded?.Invoke(operation);
            });

            connection.On<string>("OrderObjectDeleted", (ID) =>
            {
                this.OnOrderObjectDeleted?.Invoke(ID);
            });
            connection.On<AddProductionObjectOperation>("BatchObjectAdded", (operation) =>
            {
                this.OnBatchObjectAdded?.Invoke(operation);
            });

            connection.On<string>("BatchObjectDeleted", (ID) =>
            {
                this.OnBatchObjectDeleted?.Invoke(ID);
            });
            connection.On<AddProductionObjectOperation>("ComponentObjectAdded", (operation) =>
            {
                this.OnComponentObjectAdded?.Invoke(operation);
            });

            connection.On<string>("ComponentObjectDeleted", (ID) =>
            {
                this.OnComponentObjectDeleted?.Invoke(ID);
            });
            connection.On<AddProductionObjectOperation>("CorrectionObjectAdded", (operation) =>
            {
                this.OnCorrectionObjectAdded?.Invoke(operation);
            });

            connection.On<string>("CorrectionObjectDeleted", (ID) =>
            {
                this.OnCorrectionObjectDeleted?.Invoke(ID);
            });
            connection.On<AddProductionObjectOperation>("MeasurementObjectAdded", (operation) =>
            {
                this.OnMeasurementObjectAdded?.Invoke(operation);
            });

            connection.On<string>("MeasurementObjectDeleted", (ID) =>
            {
                this.OnMeasurementObjectDeleted?.Invoke(ID);
            });
            connection.On<AddProductionObjectOperation>("NominalObjectAdded", (operation) =>
            {
                this.OnNominalObjectAdded?.Invoke(operation);
            });

            connection.On<string>("NominalObjectDeleted", (ID) =>
            {
                this.OnNominalObjectDeleted?.Invoke(ID);
            });
            connection.On<AddProductionObjectOperation>("PartObjectAdded", (operation) =>
            {
                this.OnPartObjectAdded?.Invoke(operation);
            });

            connection.On<string>("PartObjectDeleted", (ID) =>
            {
                this.OnPartObjectDeleted?.Invoke(ID);
            });
            connection.On<AddProductionObjectOperation>("JobObjectAdded", (operation) =>
            {
                this.OnJobObjectAdded?.Invoke(operation);
            });

            connection.On<string>("JobObjectDeleted", (ID) =>
            {
                this.OnJobObjectDeleted?.Invoke(ID);
            });
            connection.On<AddProductionObjectOperation>("WorkpieceObjectAdded", (operation) =>
            {
                this.OnWorkpieceObjectAdded?.Invoke(operation);
            });

            connection.On<string>("WorkpieceObjectDeleted", (ID) =>
            {
                this.OnWorkpieceObjectDeleted?.Invoke(ID);
            });
            connection.On<AddProductionObjectOperation>("FeatureObjectAdded", (operation) =>
            {
                this.OnFeatureObjectAdded?.Invoke(operation);
            });

            connection.On<string>("FeatureObjectDeleted", (ID) =>
            {
                this.OnFeatureObjectDeleted?.Invoke(ID);
            });
            connection.On<AddProductionObjectOperation>("ProcessObjectAdded", (operation) =>
            {
                this.OnProcessObjectAdded?.Invoke(operation);
            });

            connection.On<string>("ProcessObjectDeleted", (ID) =>
            {
                this.OnProcessObjectDeleted?.Invoke(ID);
            });
            connection.On<AddProductionObjectOperation>("OperationObjectAdded", (operation) =>
            {
                this.OnOperationObjectAdded?.Invoke(operation);
            });

            connection.On<string>("OperationObjectDeleted", (ID) =>
            {
                this.OnOperationObjectDeleted?.Invoke(ID);
            });
            #endregion
            #region WebApp & Settings Events



            // Display settings, registration and unregistration messages go straight to the
            // IWebAppClient events declared below, with the settings, app or app ID the server
            // sent.
            connection.On<WebAppDisplaySettings>("WebAppDisplaySettingsChanged", (settings) =>
            {
                OnWebAppDisplaySettingsChanged?.Invoke(settings);
            });

            connection.On<WebApp>("WebAppRegistered", (webApp) =>
            {
                OnWebAppRegistered?.Invoke(webApp);
            });

            connection.On<string>("WebAppUnregistered", (appID) =>
            {
                OnWebAppUnregistered?.Invoke(appID);
            });
            #endregion


            // As with the edge hub, the enterprise connection starts without being awaited, so the
            // constructor returns before the connection is up.
            ConnectWithRetryAsync(connection, CancellationToken.None);

        }



        /// <summary>
        /// Keeps calling StartAsync until the connection reports Connected, and waits 5 seconds
        /// after each failure. It returns true on success and returns false only when an attempt
        /// fails while the token is cancelled. Both callers pass CancellationToken.None, so for
        /// them it loops until it connects. Task.Delay does not observe the token, so a
        /// cancellation is noticed on the next StartAsync attempt, not during the wait.
        /// </summary>
        private static async Task<bool> ConnectWithRetryAsync(HubConnection connection, CancellationToken token)
        {
            // Keep trying to until we can start or the token is canceled.
            while (true)
            {
                try
                {
                    await connection.StartAsync(token);

                    // A start that returns without leaving the connection Connected counts as a
                    // failure and goes through the retry path.
                    if (connection.State != HubConnectionState.Connected)
                    {
                        // This bare exception only routes control to the retry catch below and
                        // never leaves the method.
                        throw new Exception();
                    }

                    return true;
                }

                catch when (token.IsCancellationRequested)
                {
                    // Reached only when the token is cancelled; any other failure falls through to
                    // the catch that waits and retries.
                    return false;
                }
                catch
                {
                    // Failed to connect, trying again in 5000 ms.
                    await Task.Delay(5000);
                }
            }
        }

    #endregion
    #region IEnterpriseClient Implementation

    #region Machine Tree Methods
    /// <summary>
    /// The four tree getters differ only in the root ID they send. Each returns the root node of a
    /// tree built by the server. The web app, nominal and media reference flags, the language ID
    /// and the theme are passed through as given, and the theme defaults to "*".
    /// </summary>
    public Gems.Enterprise.gProduction.DTO.JobObjectTreeNode GetJobObjectTree(string jobID, bool includeWebApps = false, bool includeNominals = false, string languageID = null, bool includeMediaReferences = false, string theme = "*")
        {
            // Test mode has no tree data, so callers get null rather than an empty node and must
            // handle that.
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new GetJobObjectTree { JobID = jobID, IncludeWebApps = includeWebApps, IncludeNominals = includeNominals, LanguageID = languageID, IncludeMediaReferences = includeMediaReferences, Theme = theme};

            // ServiceStack deserialises the GET response into the node type the request DTO
            // declares. HTTP errors are thrown by the client to the caller without wrapping.
            return client.Get(request);
        }

        /// <summary>
        /// Same as GetJobObjectTree, rooted at a workpiece ID.
        /// </summary>
        public Gems.Enterprise.gProduction.DTO.WorkpieceObjectTreeNode GetWorkpieceObjectTree(string workpieceID, bool includeWebApps = false, bool includeNominals = false, string languageID = null, bool includeMediaReferences = false, string theme = "*")
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new GetWorkpieceObjectTree { WorkpieceID = workpieceID, IncludeWebApps = includeWebApps, IncludeNominals = includeNominals, LanguageID = languageID, IncludeMediaReferences = includeMediaReferences, Theme = theme };

            return client.Get(request);
        }

        /// <summary>
        /// Same as GetJobObjectTree, rooted at a feature ID.
        /// </summary>
        public Gems.Enterprise.gProduction.DTO.FeatureObjectTreeNode GetFeatureObjectTree(string featureID, bool includeWebApps = false, bool includeNominals = false, string languageID = null, bool includeMediaReferences = false, string theme = "*")
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new GetFeatureObjectTree { FeatureID = featureID, IncludeWebApps = includeWebApps, IncludeNominals = includeNominals, LanguageID = languageID, IncludeMediaReferences = includeMediaReferences, Theme = theme };

            return client.Get(request);
        }

        /// <summary>
        /// Same as GetJobObjectTree, rooted at a process ID.
        /// </summary>
        public Gems.Enterprise.gProduction.DTO.ProcessObjectTreeNode GetProcessObjectTree(string processID, bool includeWebApps = false, bool includeNominals = false, string languageID = null, bool includeMediaReferences = false, string theme = "*")
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new GetProcessObjectTree { ProcessID = processID, IncludeWebApps = includeWebApps, IncludeNominals = includeNominals,  LanguageID = languageID, IncludeMediaReferences = includeMediaReferences, Theme = theme };

            return client.Get(request);
        }


        #endregion
        #region Server Logging Methods
        /// <summary>
        /// Asks the server for logs between fromDate and toDate. Test mode gives an empty list, not
        /// null, so callers can enumerate the result without a check.
        /// </summary>
        public List<ServerLog> GetServerLogs(DateTime fromDate, DateTime toDate)
        {
            if (_testMode) return new List<ServerLog>();

            var client = new JsonServiceClient(_serviceUrl);
            var request = new gProductionGetServerLogs { FromDate = fromDate, ToDate = toDate };

            return client.Get(request);
        }

        /// <summary>
        /// Returns the entries of one log, with verbose passed through unchanged; test mode again
        /// yields an empty list.
        /// </summary>
        public List<ServerLogEntry> GetServerLogEntries(string logID, bool verbose = false)
        {
            if (_testMode) return new List<ServerLogEntry>();

            var client = new JsonServiceClient(_serviceUrl);
            var request = new gProductionGetServerLogEntries { LogID = logID, Verbose = verbose };

            return client.Get(request);
        }
        #endregion
        #region Query Parameters
        /// <summary>
        /// Delegates to QueryParameterProtector and uses no instance state, so it behaves the same
        /// in test mode and needs no server.
        /// </summary>
        public string CreateQueryString(WebAppSession webAppSession)
        {
            return QueryParameterProtector.CreateQueryString(webAppSession);
        }


        /// <summary>
        /// Parses the query string with the same QueryParameterProtector that CreateQueryString
        /// uses.
        /// </summary>
        public WebAppSession ParseQueryString(string queryString)
        {
            return QueryParameterProtector.ParseQueryString(queryString);
        }

        #endregion
        #region Device Pairing
        /// <summary>
        /// Admin view of every asset session pairing the server holds. The IAssetPairing methods
        /// further down deal only with this instance's own pairing. Test mode returns null.
        /// </summary>
        public List<AssetSessionPairing> GetAssetSessionPairings()
        {
            if (_testMode)  return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionGetAssetPairings();

            return client.Get(request);
        }

        /// <summary>
        /// Lists the devices paired with any named asset and needs no pairing of its own.
        /// GetPairedDevices further down does the same for the paired asset only.
        /// </summary>
        public List<PairedDevice> GetDevicePairings(string assetID)
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionGetPairedDevices { AssetID = assetID };

            return client.Get(request);
        }


        /// <summary>
        /// Admin call that asks the server to drop one device from an asset. No local pairing field
        /// changes here.
        /// </summary>
        public void ForceDeviceUnpairing(string assetID, string deviceID)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionForceDeviceUnPairing { AssetID = assetID, DeviceID = deviceID };
            client.Post(request);

        }

        /// <summary>
        /// Admin call that ends the session pairing of a named asset on the server. The local
        /// pairing fields are not touched.
        /// </summary>
        public void ForceAssetSessionUnpairing(string assetID)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionForceAssetUnPairing { AssetID = assetID };
            client.Post(request);
        }


        #endregion
        #region  Cloud Package Methods


        #region Cloud Upload Methods

        /// <summary>
        /// Creates a bucket with a fresh GUID name and returns that name, which callers keep to
        /// upload into and later to pack or delete. There is no test-mode check; GetFileManagerURL
        /// supplies the storage details in both modes.
        /// </summary>
        public string CreateUploadBucket()
        {
            try
            {
                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, string.Empty));
                // A GUID name makes a collision with an existing bucket practically impossible,
                // and the existence check below still guards against one.
                var bucketName = System.Guid.NewGuid().ToString();

                if (!fileClient.BucketExists(bucketName))
                {
                    fileClient.CreateBucket(bucketName);
                    return bucketName;
                }
                else
                {
                    // This exception is thrown inside the try, so the caller receives "Unable to
                    // create an upload bucket because Could not generate a unique bucket name".
                    throw new Exception("Could not generate a unique bucket name");
                }
            }
            catch (Exception e)
            {
                // Only the message of the original exception is kept. Its type and stack trace are
                // not attached as an inner exception, so the caller always sees a plain Exception.
                throw new Exception($"Unable to create an upload bucket because " + e.Message);
            }
        }

        /// <summary>
        /// Deletes a bucket together with its contents. A bucket that does not exist is skipped
        /// without error, so calling this twice does no harm.
        /// </summary>
        public void DeleteUploadBucket(string bucketName)
        {
            try
            {
                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, string.Empty));

                if (fileClient.BucketExists(bucketName))
                {
                    // Every object is removed one by one before RemoveBucket runs, so the bucket
                    // is empty when it is removed.
                    var fileNames = fileClient.ListObjectNames(bucketName);

                    foreach(var file in fileNames)
                    {
                        fileClient.Remove(bucketName, file);    
                    }

                    fileClient.RemoveBucket(bucketName);
                }
            }
            catch(Exception e)
            {
                throw new Exception($"Unable to delete upload bucket because " + e.Message);
            }
        }

        /// <summary>
        /// Uploads the stream under fileName into an existing bucket. A missing bucket is reported
        /// as an error rather than created, unlike the custom-object and device-cache uploads,
        /// which create their buckets on first use.
        /// </summary>
        public void UploadFile(string bucketName, string fileName, MemoryStream stream)
        {
            try
            {
                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, string.Empty));

                if(fileClient.BucketExists(bucketName))
                {
                    fileClient.Upload(stream, bucketName, fileName);
                } 
                else { throw new Exception("specified bucket does not exist"); }
            }
            catch (Exception e)
            {
                throw new Exception($"Unable to upload file because " + e.Message);
            }
        }

        /// <summary>
        /// Removes a file only when both the bucket and the object exist, so deleting something
        /// already gone is a no-op rather than an error.
        /// </summary>
        public void DeleteUploadedFile(string bucketName, string fileName)
        {
            try
            {
                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, string.Empty));

                if (fileClient.BucketExists(bucketName) && fileClient.ObjectExists(bucketName, fileName))
                {
                    fileClient.Remove(bucketName, fileName);
                } 
            }
            catch (Exception e)
            {
                throw new Exception($"Unable to delete file because " + e.Message);
            }
        }

        /// <summary>
        /// Lists the object names in a bucket. A missing bucket throws instead of returning an
        /// empty list, so callers can tell an empty bucket from an absent one.
        /// </summary>
        public List<string> GetUploadedFileNames(string bucketName)
        {
            try
            {
                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, string.Empty));

                if (fileClient.BucketExists(bucketName))
                {
                   return fileClient.ListObjectNames(bucketName);
                }
                else { throw new Exception("specified bucket does not exist");  }
            }
            catch (Exception e)
            {
                throw new Exception($"Unable to get uploaded file names because " + e.Message);
            }
        }



        /// <summary>
        /// Posts a queue entry and returns the server's string reply. overwrite defaults to true
        /// and is sent unchanged. Test mode returns an empty string.
        /// </summary>
        public string CreateUploadQueueEntry(QueueEntry queueEntry, bool overwrite = true)
        {
            if (_testMode) return string.Empty;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionCreateQueueEntry { QueueEntry = queueEntry, Overwrite = overwrite };

            return client.Post(request);
        }

        /// <summary>
        /// Returns null in test mode. PackUploadQueueEntry uses this call to find the payload
        /// bucket.
        /// </summary>
        public QueueEntry GetUploadQueueEntry(string entryID)
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionGetQueueEntry { EntryID = entryID };

            return client.Get(request);
        }


        /// <summary>
        /// Returns every queue entry the server knows; test mode gives an empty list.
        /// </summary>
        public List<QueueEntry> GetUploadQueueEntries()
        {
            if (_testMode) return new List<QueueEntry>();

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionGetQueueEntries { };

            return client.Get(request);
        }


        /// <summary>
        /// Removes the queue entry on the server, with deletePayloadBucket sent along. This is
        /// separate from the client-side DeleteUploadBucket call made by PackUploadQueueEntry.
        /// </summary>
        public void DeleteUploadQueueEntry(string entryID, bool deletePayloadBucket = false)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionDeleteQueueEntry { EntryID = entryID, DeletePayloadBucket = deletePayloadBucket };

            client.Delete(request);
        }


        private string CreateKey(string customerNumber)
        {
            return string.Empty;
        }

        private MemoryStream EncryptStream(MemoryStream stream, string key)
        {
            var outStream = new MemoryStream();

            stream.CopyTo(outStream);

            outStream.Position = 0;

            return outStream;
        }

        private MemoryStream DecryptStream(MemoryStream stream, string key)
        {
            var outStream = new MemoryStream();

            stream.CopyTo(outStream);

            outStream.Position = 0;

            return outStream;
        }


        /// <summary>
        /// Turns a queued upload into one zip stream. The stream holds a "package-header" entry
        /// with the queue entry as JSON, then one entry per object in the payload bucket, and is
        /// then passed through EncryptStream with a key from CreateKey. The payload bucket (when
        /// asked) and the queue entry are deleted only after the stream is built, so a failure part
        /// way leaves both in place. The caller owns the returned stream, which is positioned at 0.
        /// Test mode returns null.
        /// </summary>
        public MemoryStream PackUploadQueueEntry(string entryID, bool deletePayloadBucket = false)
        {
            if (_testMode) return null;

            try
            {
                // An unknown entry ID, or a null reply, leads to a NullReferenceException on the
                // next lines, which the outer catch wraps like every other failure.
                var entry = this.GetUploadQueueEntry(entryID);

                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, string.Empty));

                if (fileClient.BucketExists(entry.PayloadBucketName))
                {
                    var encryptedStream = default(MemoryStream);

                    using (var memStream = new MemoryStream())
                    {
                        // The third argument leaves memStream open when the archive is disposed.
                        // That disposal writes the zip's central directory, so memStream holds a
                        // complete zip only after this using block ends.
                        using (var archive = new ZipArchive(memStream, ZipArchiveMode.Create, true))
                        {
                            // ProcessCloudDownloadPackage looks the header up by this exact name,
                            // so the two methods must use the same string.
                            using (var stream = archive.CreateEntry("package-header").Open())
                            {
                                // The StreamWriter is never disposed, so Flush is what pushes the
                                // JSON into the entry stream before that stream closes; without it
                                // the header entry could stay empty.
                                var writer = new StreamWriter(stream);

                                writer.Write(JsonSerializer.SerializeToString(entry));

                                writer.Flush();
                            }

                            // Object names become archive entry names unchanged, so unpacking
                            // recreates the same names in a new bucket.
                            var fileNames = fileClient.ListObjectNames(entry.PayloadBucketName);

                            foreach (var fileName in fileNames)
                            {
                                var archiveItem = archive.CreateEntry(fileName);

                                using (var currentFileStream = new MemoryStream())
                                {
                                    // Each object is downloaded into its own MemoryStream and then
                                    // copied into the archive. Besides the growing archive, only
                                    // one file is held in memory at a time.
                                    fileClient.Download(entry.PayloadBucketName, fileName, currentFileStream);

                                    // Writing moves the stream position to the end, so the stream
                                    // is rewound; without that, CopyTo would copy nothing.
                                    currentFileStream.Position = 0;

                                    using (var stream = archiveItem.Open())
                                    {
                                        currentFileStream.CopyTo(stream);
                                    }
                                }
                            }
                        }

                        // The archive has been disposed by this point, so memStream holds the
                        // complete zip; it is rewound so EncryptStream reads it from the start.
                        memStream.Position = 0;

                        // The customer number is fetched from the server on every pack and passed
                        // to CreateKey.
                        var customerNumber = GetCustomerNumber();

                        // EncryptStream returns a separate stream. That matters because memStream
                        // is disposed at the end of this using block, while the returned stream
                        // must outlive it.
                        encryptedStream = EncryptStream(memStream, CreateKey(customerNumber));

                        encryptedStream.Position = 0;
                    }

                    // The payload bucket is removed only on request and only after the package
                    // exists in memory.
                    if (deletePayloadBucket)
                    {
                        this.DeleteUploadBucket(entry.PayloadBucketName);
                    }

                    // After a successful pack the queue entry is always deleted, whether or not
                    // its bucket is kept.
                    this.DeleteUploadQueueEntry(entryID);

                    return encryptedStream;
                }
                else
                {
                    throw new Exception("entry payload bucket does not exist");
                }
            }
            catch (Exception e)
            {
                // Every failure, including the missing-bucket case below, reaches the caller as
                // "Unable to pack upload query entry because" followed by the original message.
                throw new Exception($"Unable to pack upload query entry because " + e.Message);
            }
        }

        #endregion
        #region Cloud Download Methods


        /// <summary>
        /// Reads a package built by PackUploadQueueEntry: passes it through DecryptStream, opens it
        /// as a zip and deserialises the "package-header" entry into a QueueEntry. With
        /// queueEntryOnly true, that is all it does. With false, it also checks that the package is
        /// for gProduction, uploads every other entry into a new upload bucket, and registers the
        /// header as a queue entry pointing at that bucket. The input stream is not disposed, but
        /// it is left repositioned.
        /// </summary>
        private QueueEntry ProcessCloudDownloadPackage(MemoryStream encryptedStream, bool queueEntryOnly = true)
        {
            // An empty stream is rejected before any server call, including the customer number
            // lookup below.
            if (encryptedStream.Length == 0) throw new Exception("specified package file is empty or invalid");

            encryptedStream.Position = 0;

            var queueEntry = default(QueueEntry);

            var customerNumber = GetCustomerNumber();

            using (var decryptedStream = DecryptStream(encryptedStream, CreateKey(customerNumber)))
            {
                decryptedStream.Position = 0;

                // The archive is opened read-only and does not own the decrypted stream; the outer
                // using disposes that stream.
                using (var archive = new ZipArchive(decryptedStream, ZipArchiveMode.Read, true))
                {

                    // GetEntry returns null when the header is missing, so a package without one
                    // ends in a NullReferenceException, which both public callers wrap.
                    using (var stream = archive.GetEntry("package-header").Open())
                    {
                        var reader = new StreamReader(stream);

                        queueEntry = JsonSerializer.DeserializeFromString<QueueEntry>(reader.ReadToEnd());

                        // Information-only calls stop here, so GetCloudDownloadPackageInformation
                        // never creates buckets or queue entries.
                        if (!queueEntryOnly)
                        {
                            // The header's System field must equal "gProduction" exactly, in a
                            // case-sensitive compare, before anything is written to storage.
                            if (queueEntry.System != "gProduction") throw new Exception("Package is not for gProduction system");

                            // Each unpack creates a fresh GUID bucket, so unpacking the same
                            // package twice yields two buckets holding the same files.
                            var bucketName = this.CreateUploadBucket();

                            foreach (var entry in archive.Entries)
                            {
                                {
                                    // ZipArchiveEntry.Name is only the last path segment. Both the
                                    // header check and the uploaded object name use that segment,
                                    // so an entry stored under a folder is uploaded by its bare
                                    // file name.
                                    if (entry.Name != "package-header")
                                    {
                                        using (var currentFileStream = entry.Open())
                                        {
                                            // Each entry is copied into a MemoryStream because
                                            // UploadFile accepts only that type. The copy is
                                            // rewound so the upload starts at the first byte.
                                            using (var fileStream = new MemoryStream())
                                            {
                                                currentFileStream.CopyTo(fileStream);
                                                fileStream.Position = 0;
                                                // A failing upload aborts the loop. The new bucket
                                                // then keeps the files uploaded so far, and no queue
                                                // entry is registered.
                                                this.UploadFile(bucketName, entry.Name, fileStream);
                                            }
                                        }
                                    }

                                }
                            }

                            // The header's own PayloadBucketName is replaced, so the registered
                            // entry points at the bucket just filled, not at the bucket the
                            // package was built from.
                            queueEntry.PayloadBucketName = bucketName;

                            // The entry is registered with the default overwrite of true.
                            this.CreateUploadQueueEntry(queueEntry);
                        }

                    }
                }
            }

            return queueEntry;
        }

        /// <summary>
        /// Reads and returns only the package header; nothing is uploaded or registered. Errors
        /// carry a "get cloud download package information" prefix.
        /// </summary>
        public QueueEntry GetCloudDownloadPackageInformation(MemoryStream stream)
        {
            try
            {
                return ProcessCloudDownloadPackage(stream);
            }
            catch (Exception e)
            {
                throw new Exception($"Unable to get cloud download package information because " + e.Message);
            }
        }

        /// <summary>
        /// Full unpack: the payload lands in a new upload bucket and a queue entry is registered
        /// for it. The resulting entry is discarded rather than returned.
        /// </summary>
        public void UnpackCloudDownloadPackage(MemoryStream stream)
        {
            try
            {
                ProcessCloudDownloadPackage(stream, false);
            }
            catch (Exception e)
            {
                throw new Exception($"Unable to unpack cloud download package because " + e.Message);
            }
        }

        #endregion
        #endregion
        #region Media References and Files

        public void DeleteMediaReferences(List<RegistryMediaReference> mediaReferences)
        {
        }


        public ClientObjectMediaReferences GetMediaReferencesByClass(string className, string groupID, string themeID = "*")
        {
            throw new NotSupportedException();
        }

        public List<RegistryMediaReference> GetMediaReferencesByPattern(RegistryMediaReference pattern, string themeID = "*")
        {
            throw new NotSupportedException();
        }

        public void DownloadMedia(RegistryMediaReference mediaReference, string targetFileName)
        {
        }

        public void DownloadMedia(RegistryMediaReference mediaReference, Stream targetStream)
        {

        }


        public void UploadMedia(RegistryMediaReference mediaReference, string sourceFileName)
        {
        }

        public void UploadMedia(RegistryMediaReference mediaReference, Stream sourceStream)
        {
        }

        #endregion
        #region Translations

        /// <summary>
        /// Posts the translations keyed as given, with the ID type. merge defaults to true and is
        /// sent unchanged. Test mode ignores the call.
        /// </summary>
        public void SetTranslations(Dictionary<string, RegistryItemTranslation> translations, TranslationIDType translationIDType, bool merge = true)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSetTranslations { Translations = translations, TranslationIDType = translationIDType, Merge = merge };
            client.Post(request);
        }

        /// <summary>
        /// Deletes the given IDs. languageID defaults to "*" and is sent as is. Test mode ignores
        /// the call.
        /// </summary>
        public void DeleteTranslations(List<string> IDs, TranslationIDType translationIDType, string languageID = "*")
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionDeleteTranslations { IDs = IDs, TranslationIDType = translationIDType, LanguageID = languageID };
            client.Delete(request);
        }

        /// <summary>
        /// Returns the translations for one class and group; test mode returns null.
        /// </summary>
        public ClientObjectTranslations GetTranslationsByClass(string className, string groupID, string languageID = "*")
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionGetTranslationsByClass { ClassName = className, GroupID = groupID, LanguageID = languageID };

            return client.Get(request);
        }


        /// <summary>
        /// The pattern is sent unchanged; test mode returns null.
        /// </summary>
        public Dictionary<string, RegistryItemTranslation> GetTranslationsByPattern(string pattern, TranslationIDType translationIDType, string languageID = "*")
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionGetTranslationsByPattern { Pattern = pattern, TranslationIDType = translationIDType, LanguageID = languageID };

            return client.Get(request);
        }
        #region Client Object Registry

        /// <summary>
        /// Posts a registry entry; test mode ignores it.
        /// </summary>
        public void SetClientObjectRegistryEntry(ClientObjectRegistryEntry clientObjectRegistryEntry)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSetClientObjectEntry { ClientObjectRegistryEntry = clientObjectRegistryEntry };
            client.Post(request);

        }

        /// <summary>
        /// Deletes the entry identified by class name and group ID together.
        /// </summary>
        public void DeleteClientObjectRegistryEntry(string className, string groupID)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionDeleteClientObjectEntry { ClassName = className, GroupID = groupID };
            client.Delete(request);

        }

        /// <summary>
        /// Looks up one entry by class name and group ID; test mode returns null.
        /// </summary>
        public ClientObjectRegistryEntry GetClientObjectRegistryEntry(string className, string groupID)
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionGetClientObjectEntry { ClassName = className, GroupID = groupID };

            return client.Get(request);
        }

        /// <summary>
        /// Uses the same request DTO as GetClientObjectRegistryChildEntries. Only ChildSelect
        /// differs: false here, true there.
        /// </summary>
        public List<ClientObjectRegistryEntry> SelectClientObjectRegistryEntries(string className, string groupID, bool enterpriseServerScope = true)
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSelectClientObjectEntries { ClassName = className, GroupID = groupID, EnterpriseServerScope = true, ChildSelect = false };

            return client.Get(request);
        }


        /// <summary>
        /// ChildSelect set to true is the only difference from SelectClientObjectRegistryEntries;
        /// test mode returns null.
        /// </summary>
        public List<ClientObjectRegistryEntry> GetClientObjectRegistryChildEntries(string className, string groupID)
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSelectClientObjectEntries { ClassName = className, GroupID = groupID, EnterpriseServerScope = true, ChildSelect = true };

            return client.Get(request);
        }


        /// <summary>
        /// maxLevels (default 0) and languageID (default "*") are passed through unchanged, and the
        /// server builds the tree.
        /// </summary>
        public ClientObjectRegistryTreeNode GetClientObjectRegistryTree(string className, string groupID, string languageID = "*", int maxLevels = 0)
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionGetClientObjectRegistryTree { ClassName = className, GroupID = groupID, LanguageID = languageID, MaxLevels = maxLevels };

            return client.Get(request);
        }
        #endregion

        #endregion
        #region Data Transfer Schemes

        /// <summary>
        /// Throughout this region, a transfer scheme is addressed by four strings: context, type,
        /// subType and className. Set posts the whole scheme object; the other methods send only
        /// those keys.
        /// </summary>
        public void SetTransferScheme(DataTransferScheme dataTransferScheme)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSetEnterpriseTransferScheme { 
                DataTransferScheme = dataTransferScheme
            };

            client.Post(request);

        }

        /// <summary>
        /// Deletes the scheme that matches all four keys.
        /// </summary>
        public void DeleteTransferScheme(string context, string type, string subType, string className)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionDeleteEnterpriseTransferScheme
            {
                Context = context,
                Type = type,
                SubType = subType,
                ClassName = className
            };

           client.Delete(request);
        }

        /// <summary>
        /// Returns null in test mode rather than an empty list.
        /// </summary>
        public List<DataTransferScheme> SelectTransferSchemes(string context, string type, string subType, string className, bool enterpriseServerScope = true)
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSelectEnterpriseTransferSchemes
            {
                Context = context,
                Type = type,
                SubType = subType,
                ClassName = className,
                EnterpriseServerScope = true
            };

            return client.Get(request);

        }

        /// <summary>
        /// Uses the same four keys as the delete; test mode returns null.
        /// </summary>
        public DataTransferScheme GetTransferScheme(string context, string type, string subType, string className)
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionGetEnterpriseTransferScheme
            {
                Context = context,
                Type = type,
                SubType = subType,
                ClassName = className
            };

            return client.Get(request);
        }

        /// <summary>
        /// Changes only the enabled flag of the scheme that matches the four keys; the scheme
        /// itself is not resent.
        /// </summary>
        public void SetTransferSchemeEnablement(string context, string type, string subType, string className, bool enabled)
        {
            if (_testMode) return;


            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSetEnterpriseTransferSchemeEnablement
            {
                Context = context,
                Type = type,
                SubType = subType,
                ClassName = className,
                Enabled = enabled
            };

            client.Post(request);
        }

        /// <summary>
        /// Returns the server's string reply, with dryRun sent unchanged; test mode returns null.
        /// </summary>
        public string Sweep(string context, string type, string subType, string className, bool dryRun)
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSweepEnterpriseTransferScheme
            {
                Context = context,
                Type = type,
                SubType = subType,
                ClassName = className,
                DryRun = dryRun
            };

            return client.Get(request);
        }
        #endregion
        #region Application Metadata

        /// <summary>
        /// App metadata is addressed by type, subType and appDataID. Set posts the whole object.
        /// </summary>
        public void SetAppMetadata(AppMetadata appMetadata)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSetEnterpriseAppMetadata
            {
                AppMetadata = appMetadata
            };

            client.Post(request);

        }

        /// <summary>
        /// Deletes the metadata that matches all three keys.
        /// </summary>
        public void DeleteAppMetadata(string type, string subType, string appDataID)
        {

            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionDeleteEnterpriseAppMetadata
            {
                Type = type,
                SubType = subType,
                AppDataID = appDataID
            };

            client.Delete(request);
        }


        /// <summary>
        /// Looks up one metadata record by its three keys; test mode returns null.
        /// </summary>
        public AppMetadata GetAppMetadata(string type, string subType, string appDataID)
        {

            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionGetEnterpriseAppMetadata
            {
                Type = type,
                SubType = subType,
                AppDataID = appDataID
            };

           return client.Get(request);
        }


        /// <summary>
        /// Selects metadata by type and subType; test mode returns null.
        /// </summary>
        public List<AppMetadata> SelectAppMetadatas(string type, string subType,  bool enterpriseServerScope = true)
        {

            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSelectEnterpriseAppMetadatas
            {
                Type = type,
                SubType = subType,
                EnterpriseServerScope = true
            };

            return client.Get(request);
        }

        #endregion

        #region Custom Database Methods

        /// <summary>
        /// The class name sent is the runtime type's Name, not typeof(T). An instance of a subclass
        /// passed as its base type is therefore sent under the subclass name. propertyNames goes to
        /// the server unchanged.
        /// </summary>
        public void AddCustomObject<T>(T customObject, List<string> propertyNames) where T : EnterpriseObject
        {
            if (_testMode) return;


            var client = new JsonServiceClient(_serviceUrl);

            var className = customObject.GetType().Name;

            var request = new gProductionAddEnterpriseObject
                {
                    ClassName = className,
                    EnterpriseObject = customObject,
                    PropertyNames = propertyNames
                };


            client.Post(request);
        }


        /// <summary>
        /// The query string is sent unchanged, and the rows come back deserialised as T; test mode
        /// returns null.
        /// </summary>
        public IEnumerable<T> QueryCustomObjects<T>(string query, List<string> requestedAppData) where T : EnterpriseObject, new()
        {

            if (_testMode) return null;

            // A throw-away instance, possible because of the new() constraint, supplies the class
            // name. new T() is always exactly T, so the name equals typeof(T).Name.
            var instance = new T();

            var client = new JsonServiceClient(_serviceUrl);

            var className = instance.GetType().Name;

            var request = new gProductionQueryEnterpriseObjects<T>
            {
                ClassName = className,
                Query = query,
                RequestedAppData = requestedAppData
            };

            return client.Get(request);
        }

        /// <summary>
        /// The object is identified by its runtime class name and its ID; appDataToDelete defaults
        /// to null and is sent as is.
        /// </summary>
        public void DeleteCustomObject<T>(T customObject, List<string> appDataToDelete = null) where T : EnterpriseObject
        {
            if (_testMode) return;


            var client = new JsonServiceClient(_serviceUrl);

            var className = customObject.GetType().Name;

            var request = new gProductionDeleteEnterpriseObject
                {
                    ClassName = className,
                    ID = customObject.ID,
                    AppDataToDelete = appDataToDelete
                };

            client.Delete(request);
        }


        /// <summary>
        /// These explicit interface events throw on both subscribe and unsubscribe, so code holding
        /// the client as IEnterpriseClient cannot attach handlers to them. The per-type events
        /// below are the ones the hub feeds.
        /// </summary>
        event EnterpriseObjectChanged IEnterpriseClient.OnEnterpriseObjectChanged
        {
            add
            {
                throw new NotSupportedException();
            }

            remove
            {
                throw new NotSupportedException();
            }
        }

        event EnterpriseObjectDeleted IEnterpriseClient.OnEnterpriseObjectDeleted
        {
            add
            {
                throw new NotSupportedException();
            }

            remove
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Uploads a local file to storage for one custom object, then records it on the server
        /// with metadata taken from the file system. The order is: type check, test-mode exit,
        /// existence check, metadata, bucket creation if needed, overwrite check, upload, server
        /// post. If the post fails after the upload, the stored file remains and the error is
        /// wrapped.
        /// </summary>
        public void UploadCustomObjectFile<T>(T customObject, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties, bool overwrite) where T : EnterpriseObject
        {
            // IsSubclassOf is false for the type itself, so T equal to EnterpriseObject throws
            // here even though the constraint allows it; only strict subclasses pass.
            if (!typeof(T).IsSubclassOf(typeof(EnterpriseObject)))
            {
                throw new Exception("customObject must be derived from EnterpriseObject");
            }


            // This exit comes after the type check, so the type rule applies in test mode as well.
            if (_testMode) return;


            try
            {
                if (!File.Exists(filePath))
                {
                    throw new Exception("specified file does not exist or is not accessible");
                }
                // The dates come from the file system in UTC, and Size is the file length in
                // bytes.
                var fileInfo = new FileInfo(filePath);

                var info = new GemsFileInfo();

                info.Created = fileInfo.CreationTimeUtc;
                info.OriginalFileName = Path.GetFileName(filePath);
                info.Size = fileInfo.Length;
                info.LastModified = fileInfo.LastWriteTimeUtc;

                // Null properties keep whatever default GemsFileInfo starts with; a given
                // dictionary is assigned by reference.
                info.Properties = properties != null ? properties : info.Properties;


                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, string.Empty));


                // There is one bucket per class: a class named Fixture gives
                // "gproduction-fixture-files", because the name is lowercased with
                // ToLowerInvariant.
                var type = customObject.GetType().Name.ToLowerInvariant();

                var bucketName = $"gproduction-{type}-files";

                // The object name is a leading slash followed by the ID, app data name and
                // resource key joined with underscores: ID "42", app data "docs" and key "manual"
                // give "/42_docs_manual". RemoveCustomObjectFile and DownloadCustomObjectFile
                // build the same name, so the three methods must stay in step.
                var objectName = $"/{customObject.ID}_{appDataName}_{resourceKey}";

                // The first file stored for a class also creates that class's bucket.
                if (!fileClient.BucketExists(bucketName))
                {
                    fileClient.CreateBucket(bucketName);
                }

                // With overwrite false, an existing object stops the call before anything is
                // uploaded or posted.
                if (fileClient.ObjectExists(bucketName, objectName) && !overwrite)
                {
                    throw new Exception("file already exists and overwrite set to false");
                }

                // The file goes to storage before the server is told, so a failed upload is never
                // recorded on the server.
                fileClient.Upload(filePath, bucketName, objectName);

                var client = new JsonServiceClient(_serviceUrl);

                var className = customObject.GetType().Name;

                var request = new gProductionUploadEnterpriseObjectFile
                {
                    ClassName = className,
                    ID = customObject.ID,
                    AppDataName = appDataName,
                    ResourceKeyName = resourceKey,
                    FileInfo = info
                };

                client.Post(request);
            }
            catch (Exception e)
            {
                // Failures carry the prefix "Unable to upload file because"; the type check above
                // sits outside the try and is not wrapped.
                throw new Exception($"Unable to upload file because " + e.Message);
            }
        }

        /// <summary>
        /// Removes the stored file, then the server's record of it. A missing bucket ends the call
        /// without contacting the server about the record.
        /// </summary>
        public void RemoveCustomObjectFile<T>(T customObject, string appDataName, string resourceKey) where T : EnterpriseObject
        {
            // Same type rule as the upload: T must be a strict subclass of EnterpriseObject.
            if (!typeof(T).IsSubclassOf(typeof(EnterpriseObject)))
            {
                throw new Exception("customObject must be derived from EnterpriseObject");
            }

            if (_testMode) return;

            try
            {
                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, string.Empty));
 
                var type = customObject.GetType().Name.ToLowerInvariant();

                var bucketName = $"gproduction-{type}-files";

                var objectName = $"/{customObject.ID}_{appDataName}_{resourceKey}";

                if (!fileClient.BucketExists(bucketName))
                {
                    return;
                }

                // No existence check comes before Remove; the server record is deleted only if
                // Remove returns normally.
                fileClient.Remove(bucketName, objectName);


                var client = new JsonServiceClient(_serviceUrl);

                var className = customObject.GetType().Name;

                var request = new gProductionRemoveEnterpriseObjectFile
                {
                    ClassName = className,
                    ID = customObject.ID,
                    AppDataName = appDataName,
                    ResourceKeyName = resourceKey
                };

                client.Delete(request);
            }

            catch (Exception e)
            {
                throw new Exception($"Unable to remove file because " + e.Message);
            }
        }


        /// <summary>
        /// Downloads one custom object file to a local path, using the same bucket and object
        /// naming as the upload.
        /// </summary>
        public void DownloadCustomObjectFile<T>(T customObject, string appDataName, string resourceKey, string filePath, bool overwrite) where T : EnterpriseObject
        {

            if (!typeof(T).IsSubclassOf(typeof(EnterpriseObject)))
            {
                throw new Exception("customObject must be derived from EnterpriseObject");
            }


            if (_testMode) return;


            try
            {

                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, string.Empty));

                var type = customObject.GetType().Name.ToLowerInvariant();

                var bucketName = $"gproduction-{type}-files";

                var objectName = $"/{customObject.ID}_{appDataName}_{resourceKey}";

                // Every character that is invalid in a file name on this platform goes into one
                // regex character class. Regex.Escape keeps characters that have regex meaning,
                // such as the backslash, literal.
                var invalidFileNameChars = new string(Path.GetInvalidFileNameChars());

                var containsABadCharacter = new System.Text.RegularExpressions.Regex("[" + System.Text.RegularExpressions.Regex.Escape(invalidFileNameChars) + "]");

                // Only the final segment of filePath is checked, because directory separators are
                // themselves invalid file-name characters and would match in the directory part.
                if(containsABadCharacter.IsMatch(Path.GetFileName(filePath)))
                {
                    throw new Exception("invalid target file path specfied");
                }

                // An existing target file is kept, and the call fails, unless overwrite is true.
                if (File.Exists(filePath) && !overwrite)
                {
                    throw new Exception("target file already exists and overwrite set to false");
                }

                // This is checked before the local file is touched, so a missing remote object
                // leaves any existing target file in place.
                if (!fileClient.ObjectExists(bucketName, objectName))
                {
                    throw new Exception("requested file does not exist");
                }

                // File.Delete does nothing when the file is absent. Deleting before the download
                // means that a failed download leaves no target file at all, not the old one.
                File.Delete(filePath);

                fileClient.Download(bucketName, objectName, filePath);
            }
            catch (Exception e)
            {
                throw new Exception($"Unable to download file because " + e.Message);
            }
        }
    #endregion
    #region internal cloud storage methods

        /// <summary>
        /// Asks the server for the four values handed straight to the GemsFileManager constructor,
        /// passing customerNumber and ID through. Most callers send two empty strings; the
        /// production-object helpers pass the object ID. Every file operation makes its own round
        /// trip here.
        /// </summary>
        internal Tuple<string, string, string, string> GetFileManagerURL(string customerNumber, string ID)
        {
            // In test mode a fixed tuple is returned without contacting the server.
            if (_testMode) return new Tuple<string, string, string, string>("http://storage.example:9000/", "<access-key>", "<secret-key>", "selderio");

            var client = new JsonServiceClient(_serviceUrl);

            var request = new Gems.Enterprise.gProduction.DTO.GetFileManagerURL { CustomerNumber = customerNumber, ID = ID};

            return client.Get(request);
        }

        /// <summary>
        /// The package methods use this to derive their key; test mode yields an empty string.
        /// </summary>
        internal string GetCustomerNumber()
        {
            if (_testMode) return string.Empty;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new Gems.Enterprise.gProduction.DTO.GetCustomerNumber();

            return client.Get(request);
        }

        /// <summary>
        /// Test mode yields an empty string; otherwise the server's reply is returned unchanged.
        /// </summary>
        internal string GetCustomerName()
        {
            if (_testMode) return string.Empty;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new Gems.Enterprise.gProduction.DTO.GetCustomerName();

            return client.Get(request);
        }

        /// <summary>
        /// Records file metadata on the server for one production object after its file has been
        /// stored. It has no test-mode check, because its only caller, UploadProductionObjectFile,
        /// returns before reaching it in test mode.
        /// </summary>
        internal void UpdateProductionObjectResource(ProductionObjectType type, string ID, string appDataName, string resourceKey, GemsFileInfo info)
        {
            var client = new JsonServiceClient(_serviceUrl);

            var request = new Gems.Enterprise.gProduction.DTO.UploadProductionObjectFile()
            {
                Type = type,
                ID = ID,
                AppDataName = appDataName,
                ResourceKeyName = resourceKey,
                FileInfo = info
            };

            client.Post(request);
        }

        /// <summary>
        /// Server-side counterpart of a removal. RemoveProductionObjectFile calls it only after the
        /// stored object has been removed.
        /// </summary>
        internal void RemoveProductionObjectResource(ProductionObjectType type, string ID, string appDataName, string resourceKey)
        {
            var client = new JsonServiceClient(_serviceUrl);

            var request = new Gems.Enterprise.gProduction.DTO.RemoveProductionObjectFile()
            {
                Type = type,
                ID = ID,
                AppDataName = appDataName,
                ResourceKeyName = resourceKey
            };

            client.Delete(request);
        }

        /// <summary>
        /// Shared by every Upload…ObjectFile wrapper. It checks the file and gathers its metadata;
        /// outside test mode it then stores the file in the per-type bucket and records the
        /// metadata through UpdateProductionObjectResource. overwrite defaults to true here, while
        /// the custom-object upload requires it.
        /// </summary>
        internal void UploadProductionObjectFile(ProductionObjectType type, string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            // The enum value's name forms the bucket name: ProductionObjectType.jobobject gives
            // "gproduction-jobobject-files". Both names are built before the try so the catch can
            // quote objectName.
            var bucketName = $"gproduction-{type}-files";
            var objectName = $"/{ID}_{appDataName}_{resourceKey}";

            try
            {
                if (!File.Exists(filePath))
                {
                    throw new Exception("specified file does not exist or is not accessible");
                }
                var fileInfo = new FileInfo(filePath);

                var info = new GemsFileInfo();

                info.Created = fileInfo.CreationTimeUtc;
                info.OriginalFileName = Path.GetFileName(filePath);
                info.Size = fileInfo.Length;
                info.LastModified = fileInfo.LastWriteTimeUtc;

                info.Properties = properties == null ? info.Properties : properties;

                // The existence check and metadata gathering still run in test mode, so a missing
                // file throws there too; only the storage and server work is skipped.
                if (_testMode) return;

                // The object ID goes to GetFileManagerURL together with an empty customer number.
                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, ID));

                if (!fileClient.BucketExists(bucketName))
                {
                    fileClient.CreateBucket(bucketName);
                }

                if (fileClient.ObjectExists(bucketName, objectName) && !overwrite)
                {
                    throw new Exception("file already exists and overwrite set to false");
                }

                fileClient.Upload(filePath, bucketName, objectName);

                // The server record is written only after the upload returns normally.
                UpdateProductionObjectResource(type, ID, appDataName, resourceKey, info);

            }
            catch (Exception e)
            {
                // The wrapped message names the object, for example "Unable to upload file
                // /42_docs_manual because ...".
                throw new Exception($"Unable to upload file {objectName} because " + e.Message);
            }
        }

        /// <summary>
        /// Returns without contacting the server when the object is absent; otherwise removes the
        /// object and then the server record.
        /// </summary>
        internal void RemoveProductionObjectFile(ProductionObjectType type, string ID, string appDataName, string resourceKey)
        {
            if (_testMode) return;

            var bucketName = $"gproduction-{type}-files";
            var objectName = $"/{ID}_{appDataName}_{resourceKey}";

            try
            {
                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, ID));

                if (!fileClient.ObjectExists(bucketName, objectName))
                {
                    return;
                }

                fileClient.Remove(bucketName, objectName);

                RemoveProductionObjectResource(type, ID, appDataName, resourceKey);
            }
            catch (Exception e)
            {
                throw new Exception($"Unable to remove file {objectName} because " + e.Message);
            }
        }

        /// <summary>
        /// Same checks and order as DownloadCustomObjectFile, but the bucket is chosen by type and
        /// storage details are fetched for the ID; overwrite defaults to true.
        /// </summary>
        internal void DownloadProductionObjectFile(ProductionObjectType type, string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            if (_testMode) return;

            var bucketName = $"gproduction-{type}-files";
            var objectName = $"/{ID}_{appDataName}_{resourceKey}";

            try
            {

                var invalidFileNameChars = new string(Path.GetInvalidFileNameChars());

                var containsABadCharacter = new System.Text.RegularExpressions.Regex("[" + System.Text.RegularExpressions.Regex.Escape(invalidFileNameChars) + "]");

                if(containsABadCharacter.IsMatch(Path.GetFileName(filePath)))
                {
                    throw new Exception("invalid target file path specfied");
                }

                if (File.Exists(filePath) && !overwrite)
                {
                    throw new Exception("target file already exists and overwrite set to false");
                }

                // Storage details are fetched only after the local checks pass, so an invalid name
                // or a kept target never causes a server call.
                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, ID));

                if (!fileClient.ObjectExists(bucketName, objectName))
                {
                    throw new Exception("requested file does not exist");
                }

                File.Delete(filePath);

                fileClient.Download(bucketName, objectName, filePath);
            }
            catch (Exception e)
            {
                throw new Exception($"Unable to download file {objectName} because " + e.Message);
            }

        }

        /// <summary>
        /// Writes the object into the caller's stream and does not rewind it afterwards; the caller
        /// must set the position before reading.
        /// </summary>
        internal void DownloadProductionObjectFile(ProductionObjectType type, string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            if (_testMode) return;

            var bucketName = $"gproduction-{type}-files";
            var objectName = $"/{ID}_{appDataName}_{resourceKey}";

            try
            {

                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, ID));

                if (!fileClient.ObjectExists(bucketName, objectName))
                {
                    throw new Exception("requested file does not exist");
                }

                fileClient.Download(bucketName, objectName, stream);
            }
            catch (Exception e)
            {
                throw new Exception($"Unable to download file {objectName} because " + e.Message);
            }

        }
        #endregion
        #region Operation Object Methods
        #region Operation File Methods
        /// <summary>
        /// The four file methods of every object type are thin wrappers over the shared helpers and
        /// differ only in the ProductionObjectType they pass; this group passes operationobject.
        /// </summary>
        public void UploadOperationObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.operationobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemoveOperationObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.operationobject, ID, appDataName, resourceKey);
        }
        public void DownloadOperationObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.operationobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadOperationObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.operationobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// In test mode the object is upserted into the dictionary by ID, replacing any earlier
        /// object with the same ID, and propertyNames is ignored. Otherwise the whole object and
        /// the property list go to the server in one POST.
        /// </summary>
        public void AddOperationObject(OperationObject operationObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = operationObject.ID;

                if (!this._operationObjects.ContainsKey(key))
                {
                    this._operationObjects.Add(key, operationObject);
                }
                else
                {
                    this._operationObjects[key] = operationObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddOperationObject { OperationObject = operationObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// In test mode an unknown ID is a no-op and appDataToDelete is ignored.
        /// </summary>
        public void DeleteOperationObject(string ID, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = ID;

                if (this._operationObjects.ContainsKey(key))
                {
                    this._operationObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeleteOperationObject { ID = ID, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode the query is ignored and every stored object is returned. ToList makes a
        /// snapshot, so later adds or deletes do not change a list already handed out.
        /// </summary>
        public IEnumerable<OperationObject> QueryOperationObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._operationObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryOperationObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion
        #region Process Object Methods
        #region Process File Methods
        /// <summary>
        /// Process object file wrappers, which use the bucket "gproduction-processobject-files".
        /// </summary>
        public void UploadProcessObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.processobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemoveProcessObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.processobject, ID, appDataName, resourceKey);
        }
        public void DownloadProcessObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.processobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadProcessObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.processobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// Same upsert-by-ID in test mode as AddOperationObject, against the process dictionary.
        /// </summary>
        public void AddProcessObject(ProcessObject processObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = processObject.ID;

                if (!this._processObjects.ContainsKey(key))
                {
                    this._processObjects.Add(key, processObject);
                }
                else
                {
                    this._processObjects[key] = processObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddProcessObject { ProcessObject = processObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// In test mode, removing an unknown process ID does nothing.
        /// </summary>
        public void DeleteProcessObject(string ID, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = ID;

                if (this._processObjects.ContainsKey(key))
                {
                    this._processObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeleteProcessObject { ID = ID, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode, returns a snapshot of all stored process objects whatever the query says.
        /// </summary>
        public IEnumerable<ProcessObject> QueryProcessObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._processObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryProcessObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion
        #region Component Object Methods
        #region Component File Methods
        /// <summary>
        /// Component object file wrappers, which use the bucket
        /// "gproduction-componentobject-files".
        /// </summary>
        public void UploadComponentObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.componentobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemoveComponentObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.componentobject, ID, appDataName, resourceKey);
        }
        public void DownloadComponentObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.componentobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadComponentObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.componentobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// In test mode, a component with an ID already present replaces the stored one.
        /// </summary>
        public void AddComponentObject(ComponentObject componentObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = componentObject.ID;

                if (!this._componentObjects.ContainsKey(key))
                {
                    this._componentObjects.Add(key, componentObject);
                }
                else
                {
                    this._componentObjects[key] = componentObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddComponentObject { ComponentObject = componentObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// In test mode, the entry is removed by ID if present; appDataToDelete is used only on the
        /// server path.
        /// </summary>
        public void DeleteComponentObject(string ID, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = ID;

                if (this._componentObjects.ContainsKey(key))
                {
                    this._componentObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeleteComponentObject { ID = ID, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode the query text is not evaluated; all components come back.
        /// </summary>
        public IEnumerable<ComponentObject> QueryComponentObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._componentObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryComponentObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion
        #region Asset Object - Methods
        #region Asset File - Methods
        /// <summary>
        /// Asset object file wrappers, which use the bucket "gproduction-assetobject-files".
        /// </summary>
        public void UploadAssetObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.assetobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemoveAssetObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.assetobject, ID, appDataName, resourceKey);
        }
        public void DownloadAssetObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.assetobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadAssetObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.assetobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// Upsert by ID in test mode; otherwise one POST with the object and property names.
        /// </summary>
        public void AddAssetObject(AssetObject assetObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = assetObject.ID;

                if (!this._assetObjects.ContainsKey(key))
                {
                    this._assetObjects.Add(key, assetObject);
                }
                else
                {
                    this._assetObjects[key] = assetObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddAssetObject { AssetObject = assetObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// In test mode, deleting an unknown asset ID is a no-op.
        /// </summary>
        public void DeleteAssetObject(string ID, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = ID;

                if (this._assetObjects.ContainsKey(key))
                {
                    this._assetObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeleteAssetObject { ID = ID, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode, returns a snapshot list of every stored asset.
        /// </summary>
        public IEnumerable<AssetObject> QueryAssetObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._assetObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryAssetObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion
        #region Job Object - Methods
        #region Job File Methods
        /// <summary>
        /// Job object file wrappers, which use the bucket "gproduction-jobobject-files".
        /// </summary>
        public void UploadJobObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.jobobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemoveJobObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.jobobject, ID, appDataName, resourceKey);
        }
        public void DownloadJobObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.jobobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadJobObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.jobobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// Same test-mode upsert as the other Add methods, against the job dictionary.
        /// </summary>
        public void AddJobObject(JobObject jobObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = jobObject.ID;

                if (!this._jobObjects.ContainsKey(key))
                {
                    this._jobObjects.Add(key, jobObject);
                }
                else
                {
                    this._jobObjects[key] = jobObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddJobObject { JobObject = jobObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// The parameter is named id here but fills the same ID field as the other delete requests.
        /// </summary>
        public void DeleteJobObject(string id, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = id;

                if (this._jobObjects.ContainsKey(key))
                {
                    this._jobObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeleteJobObject { ID = id, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode, returns a snapshot list of every stored job regardless of the query.
        /// </summary>
        public IEnumerable<JobObject> QueryJobObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._jobObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryJobObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion
        #region Measurement Object - Methods
        #region Measurement File - Methods
        /// <summary>
        /// Measurement object file wrappers, which use the bucket
        /// "gproduction-measurementobject-files".
        /// </summary>
        public void UploadMeasurementObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.measurementobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemoveMeasurementObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.measurementobject, ID, appDataName, resourceKey);
        }
        public void DownloadMeasurementObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.measurementobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadMeasurementObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.measurementobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// In test mode, an existing measurement with the same ID is overwritten.
        /// </summary>
        public void AddMeasurementObject(MeasurementObject measurementObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = measurementObject.ID;

                if (!this._measurementObjects.ContainsKey(key))
                {
                    this._measurementObjects.Add(key, measurementObject);
                }
                else
                {
                    this._measurementObjects[key] = measurementObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddMeasurementObject { MeasurementObject = measurementObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// In test mode, an unknown measurement ID is a no-op.
        /// </summary>
        public void DeleteMeasurementObject(string id, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = id;

                if (this._measurementObjects.ContainsKey(key))
                {
                    this._measurementObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeleteMeasurementObject { ID = id, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode, the query is ignored and all measurements are returned.
        /// </summary>
        public IEnumerable<MeasurementObject> QueryMeasurementObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._measurementObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryMeasurementObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion
        #region Correction Object - Methods
        #region Correction File - Methods
        /// <summary>
        /// Correction object file wrappers, which use the bucket
        /// "gproduction-correctionobject-files".
        /// </summary>
        public void UploadCorrectionObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.correctionobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemoveCorrectionObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.correctionobject, ID, appDataName, resourceKey);
        }
        public void DownloadCorrectionObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.correctionobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadCorrectionObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.correctionobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// Upsert by ID in test mode against the correction dictionary.
        /// </summary>
        public void AddCorrectionObject(CorrectionObject correctionObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = correctionObject.ID;

                if (!this._correctionObjects.ContainsKey(key))
                {
                    this._correctionObjects.Add(key, correctionObject);
                }
                else
                {
                    this._correctionObjects[key] = correctionObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddCorrectionObject { CorrectionObject = correctionObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// In test mode, a correction is removed by ID if present.
        /// </summary>
        public void DeleteCorrectionObject(string id, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = id;

                if (this._correctionObjects.ContainsKey(key))
                {
                    this._correctionObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeleteCorrectionObject { ID = id, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode, returns a snapshot list of all stored corrections.
        /// </summary>
        public IEnumerable<CorrectionObject> QueryCorrectionObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._correctionObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryCorrectionObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion
        #region Nominal Object - Methods
        #region Nominal File - Methods
        /// <summary>
        /// Nominal object file wrappers, which use the bucket "gproduction-nominalobject-files".
        /// </summary>
        public void UploadNominalObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.nominalobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemoveNominalObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.nominalobject, ID, appDataName, resourceKey);
        }
        public void DownloadNominalObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.nominalobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadNominalObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.nominalobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// Upsert by ID in test mode against the nominal dictionary.
        /// </summary>
        public void AddNominalObject(NominalObject nominalObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = nominalObject.ID;

                if (!this._nominalObjects.ContainsKey(key))
                {
                    this._nominalObjects.Add(key, nominalObject);
                }
                else
                {
                    this._nominalObjects[key] = nominalObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddNominalObject { NominalObject = nominalObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// In test mode, an unknown nominal ID is a no-op.
        /// </summary>
        public void DeleteNominalObject(string id, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = id;

                if (this._nominalObjects.ContainsKey(key))
                {
                    this._nominalObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeleteNominalObject { ID = id, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode, returns all stored nominals; the query text is not evaluated.
        /// </summary>
        public IEnumerable<NominalObject> QueryNominalObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._nominalObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryNominalObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion
        #region Part Object - Methods
        #region Part File - Methods
        /// <summary>
        /// Part object file wrappers, which use the bucket "gproduction-partobject-files".
        /// </summary>
        public void UploadPartObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.partobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemovePartObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.partobject, ID, appDataName, resourceKey);
        }
        public void DownloadPartObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.partobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadPartObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.partobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// Upsert by ID in test mode against the part dictionary.
        /// </summary>
        public void AddPartObject(PartObject partObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = partObject.ID;

                if (!this._partObjects.ContainsKey(key))
                {
                    this._partObjects.Add(key, partObject);
                }
                else
                {
                    this._partObjects[key] = partObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddPartObject { PartObject = partObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// In test mode, a part is removed by ID if present.
        /// </summary>
        public void DeletePartObject(string id, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = id;

                if (this._partObjects.ContainsKey(key))
                {
                    this._partObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeletePartObject { ID = id, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode, returns a snapshot list of all stored parts.
        /// </summary>
        public IEnumerable<PartObject> QueryPartObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._partObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryPartObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion
        #region WorkpieceObject - Methods
        #region WorkpieceObject File - Methods
        /// <summary>
        /// Workpiece object file wrappers, which use the bucket
        /// "gproduction-workpieceobject-files".
        /// </summary>
        public void UploadWorkpieceObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.workpieceobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemoveWorkpieceObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.workpieceobject, ID, appDataName, resourceKey);
        }
        public void DownloadWorkpieceObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.workpieceobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadWorkpieceObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.workpieceobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// Upsert by ID in test mode against the workpiece dictionary.
        /// </summary>
        public void AddWorkpieceObject(WorkpieceObject workpieceObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = workpieceObject.ID;

                if (!this._workpieceObjects.ContainsKey(key))
                {
                    this._workpieceObjects.Add(key, workpieceObject);
                }
                else
                {
                    this._workpieceObjects[key] = workpieceObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddWorkpieceObject { WorkpieceObject = workpieceObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// In test mode, an unknown workpiece ID is a no-op.
        /// </summary>
        public void DeleteWorkpieceObject(string id, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = id;

                if (this._workpieceObjects.ContainsKey(key))
                {
                    this._workpieceObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeleteWorkpieceObject { ID = id, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode, returns a snapshot list of all stored workpieces.
        /// </summary>
        public IEnumerable<WorkpieceObject> QueryWorkpieceObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._workpieceObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryWorkpieceObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion
        #region FeatureObject - Methods
        #region FeatureObject File - Methods
        /// <summary>
        /// Feature object file wrappers, which use the bucket "gproduction-featureobject-files".
        /// </summary>
        public void UploadFeatureObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.featureobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemoveFeatureObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.featureobject, ID, appDataName, resourceKey);
        }
        public void DownloadFeatureObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.featureobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadFeatureObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.featureobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// Upsert by ID in test mode against the feature dictionary.
        /// </summary>
        public void AddFeatureObject(FeatureObject featureObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = featureObject.ID;

                if (!this._featureObjects.ContainsKey(key))
                {
                    this._featureObjects.Add(key, featureObject);
                }
                else
                {
                    this._featureObjects[key] = featureObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddFeatureObject { FeatureObject = featureObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// In test mode, a feature is removed by ID if present.
        /// </summary>
        public void DeleteFeatureObject(string id, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = id;

                if (this._featureObjects.ContainsKey(key))
                {
                    this._featureObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeleteFeatureObject { ID = id, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode, returns a snapshot list of all stored features.
        /// </summary>
        public IEnumerable<FeatureObject> QueryFeatureObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._featureObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryFeatureObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion
        #region Batch Object Methods
        #region Batch File Methods
        /// <summary>
        /// Batch object file wrappers, which use the bucket "gproduction-batchobject-files".
        /// </summary>
        public void UploadBatchObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.batchobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemoveBatchObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.batchobject, ID, appDataName, resourceKey);
        }
        public void DownloadBatchObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.batchobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadBatchObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.batchobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// Upsert by ID in test mode against the batch dictionary.
        /// </summary>
        public void AddBatchObject(BatchObject batchObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = batchObject.ID;

                if (!this._batchObjects.ContainsKey(key))
                {
                    this._batchObjects.Add(key, batchObject);
                }
                else
                {
                    this._batchObjects[key] = batchObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddBatchObject { BatchObject = batchObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// In test mode, an unknown batch ID is a no-op.
        /// </summary>
        public void DeleteBatchObject(string id, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = id;

                if (this._batchObjects.ContainsKey(key))
                {
                    this._batchObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeleteBatchObject { ID = id, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode, returns a snapshot list of all stored batches.
        /// </summary>
        public IEnumerable<BatchObject> QueryBatchObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._batchObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryBatchObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion
        #region Order Object Methods
        #region Order File Methods
        /// <summary>
        /// Order object file wrappers, which use the bucket "gproduction-orderobject-files".
        /// </summary>
        public void UploadOrderObjectFile(string ID, string appDataName, string resourceKey, string filePath, Dictionary<string, string> properties = null, bool overwrite = true)
        {
            this.UploadProductionObjectFile(ProductionObjectType.orderobject, ID, appDataName, resourceKey, filePath, properties, overwrite);
        }
        public void RemoveOrderObjectFile(string ID, string appDataName, string resourceKey)
        {
            this.RemoveProductionObjectFile(ProductionObjectType.orderobject, ID, appDataName, resourceKey);
        }
        public void DownloadOrderObjectFile(string ID, string appDataName, string resourceKey, string filePath, bool overwrite = true)
        {
            DownloadProductionObjectFile(ProductionObjectType.orderobject, ID, appDataName, resourceKey, filePath, overwrite);
        }
        public void DownloadOrderObjectFile(string ID, string appDataName, string resourceKey, MemoryStream stream)
        {
            DownloadProductionObjectFile(ProductionObjectType.orderobject, ID, appDataName, resourceKey, stream);
        }
        #endregion
        /// <summary>
        /// Upsert by ID in test mode against the order dictionary.
        /// </summary>
        public void AddOrderObject(OrderObject orderObject, List<string> propertyNames = null)
        {
            if (this._testMode)
            {
                var key = orderObject.ID;

                if (!this._orderObjects.ContainsKey(key))
                {
                    this._orderObjects.Add(key, orderObject);
                }
                else
                {
                    this._orderObjects[key] = orderObject;
                }

                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new AddOrderObject { OrderObject = orderObject, PropertyNames = propertyNames };
            client.Post(request);
        }

        /// <summary>
        /// In test mode, an order is removed by ID if present.
        /// </summary>
        public void DeleteOrderObject(string id, List<string> appDataToDelete = null)
        {
            if (this._testMode)
            {
                var key = id;

                if (this._orderObjects.ContainsKey(key))
                {
                    this._orderObjects.Remove(key);
                }
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new DeleteOrderObject { ID = id, AppDataToDelete = appDataToDelete };
            client.Delete(request);
        }

        /// <summary>
        /// In test mode, returns a snapshot list of all stored orders.
        /// </summary>
        public IEnumerable<OrderObject> QueryOrderObjects(string query, List<string> requestedAppData = null)
        {
            if (this._testMode)
            {
                return this._orderObjects.Values.ToList();
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new QueryOrderObjects { Query = query, RequestedAppData = requestedAppData };

            return client.Get(request);
        }
        #endregion

        #endregion
        #region IWebAppClient Implementation

        #region Refresh Event
        public delegate void RequestMachineShowWebApp();
        public event RequestMachineShowWebApp OnRequestMachineShowWebApp;
        #endregion

        #region App Registration


        /// <summary>
        /// Posts the app registration; test mode ignores it.
        /// </summary>
        public void RegisterWebApp(WebApp app)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            client.Post(new RegisterWebApp { App = app });
        }

        /// <summary>
        /// Posts a refresh request naming the asset, app, verb and parameters; test mode ignores
        /// it.
        /// </summary>
        internal void RefreshWebApp(string assetID, string appID, string verb, Dictionary<string, string> parameters)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            client.Post(new Gems.Enterprise.gProduction.DTO.RefreshWebApp { AssetID = assetID, AppID = appID, Verb = verb, Parameters = parameters });
        }

        /// <summary>
        /// Unregistration is sent as a POST, not a DELETE; test mode ignores it.
        /// </summary>
        public void UnRegisterWebApp(string appID)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            client.Post(new UnRegisterWebApp { AppID = appID });
        }

        /// <summary>
        /// Returns an empty list in test mode.
        /// </summary>
        public IEnumerable<WebApp> GetWebApps()
        {
            if (_testMode) return new List<WebApp>();

            var client = new JsonServiceClient(_serviceUrl);

            var request = new GetWebApps();

            return client.Get(request);
        }
        #endregion
        #region Display Settings


        /// <summary>
        /// In test mode, returns the stored settings object itself, so changes a caller makes to it
        /// are seen by later calls. Otherwise assetID, null by default, is sent to the server.
        /// </summary>
        public WebAppDisplaySettings GetWebAppDisplaySettings(string assetID= null)
        {
            if (_testMode) return _displaySettings;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new GetWebAppDisplaySettings { AssetID = assetID };

            return client.Get(request);
        }

        /// <summary>
        /// In test mode, the given object replaces the stored one by reference, and no
        /// WebAppDisplaySettingsChanged event is raised locally.
        /// </summary>
        public void SetWebAppDisplaySettings(WebAppDisplaySettings settings)
        {
            if (_testMode)
            {
                _displaySettings = settings;
                return;
            }

            var client = new JsonServiceClient(_serviceUrl);

            var request = new SetWebAppDisplaySettings { Settings = settings };

            client.Post(request);
        }


        /// <summary>
        /// Read and written only in test mode; the test constructor replaces this default with
        /// fixed theme, language and units.
        /// </summary>
        private WebAppDisplaySettings _displaySettings = new WebAppDisplaySettings();


        /// <summary>
        /// These three events are raised only from the enterprise hub handlers in ConfigureEvents.
        /// </summary>
        public event WebAppDisplaySettingsChanged OnWebAppDisplaySettingsChanged;
        public event WebAppRegistered OnWebAppRegistered;
        public event WebAppUnregistered OnWebAppUnregistered;
        #endregion

        #endregion
        #region IUserTaskAdminClient Implementation
        /// <summary>
        /// User task generators use the same four-key addressing (context, type, subType,
        /// className) as transfer schemes; test mode ignores writes.
        /// </summary>
        public void SetUserTaskGenerator(UserTaskGenerator generator)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSetUserTaskGenerator { UserTaskGenerator = generator };

            client.Post(request);
        }

        /// <summary>
        /// Changes only the enabled flag of the generator that matches the four keys.
        /// </summary>
        public void SetUserTaskGeneratorEnablement(string context, string type, string subType, string className, bool enabled)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSetUserTaskGeneratorEnablement { Context = context, Type = type, SubType = subType, ClassName = className, Enabled = enabled };
            client.Post(request);
        }

        /// <summary>
        /// Deletes the generator that matches the four keys.
        /// </summary>
        public void DeleteUserTaskGenerator(string context, string type, string subType, string className)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionDeleteUserTaskGenerator { Context = context, Type = type, SubType = subType, ClassName = className };

            client.Delete(request);
        }

        /// <summary>
        /// Looks up one generator by the four keys; test mode returns null.
        /// </summary>
        public UserTaskGenerator GetUserTaskGenerator(string context, string type, string subType, string className)
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionGetUserTaskGenerator { Context = context, Type = type, SubType = subType, ClassName = className };

            return client.Get(request);
        }
        /// <summary>
        /// Selects generators by the four keys; test mode returns null.
        /// </summary>
        public List<UserTaskGenerator> SelectUserTaskGenerator(string context, string type, string subType, string className, bool enterpriseServerScope)
        {
            if (_testMode) return null;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSelectUserTaskGenerators { Context = context, ClassName = className, Type = type, SubType = subType, EnterpriseServerScope = true };

            return client.Get(request);
        }
        #endregion
        #region IUserTaskClient Implementation
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted literal of the query text:
        /// a'b becomes a''b. Null stays null and interpolates as an empty string, so a null
        /// argument becomes ''.
        /// </summary>
        private static string EscapeQueryValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Returns the tasks with Status 0 or 1 across all web apps and users; test mode returns
        /// null.
        /// </summary>
        public List<UserTask> GetUserTasks()
        {
            if (_testMode) return null;

            // Status values appear as numbers in the query text the server evaluates.
            var query = "Status = 0 OR Status = 1";

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionQueryUserTasks { Query = query };

            return client.Get(request);
        }

        /// <summary>
        /// Posts a whole task. StartUserTask, CompleteUserTask, CancelUserTask and AssignUserTask
        /// reuse this request with a PropertyNames list naming the fields they set.
        /// </summary>
        public void AddUserTask(UserTask task, List<string> propertyNames = null)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionAddUserTask { UserTask = task, PropertyNames = propertyNames };

            client.Post(request);
        }


        /// <summary>
        /// The task is identified by ID and context together; test mode ignores the call.
        /// </summary>
        public void DeleteUserTask(string ID, string context)
        {
            if (_testMode) return;

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionDeleteUserTask { ID = ID, Context = context };

            client.Delete(request);
        }



        /// <summary>
        /// Like the other task methods below, this one has no test-mode branch and always queries
        /// the server.
        /// </summary>
        public List<UserTask> GetUserTasks(string webAppID)
        {
            var client = new JsonServiceClient(_serviceUrl);

            // With webAppID "app'1", the query becomes WebAppID = 'app''1' AND (Status = 0 OR
            // Status = 1).
            var query = $"WebAppID = '{EscapeQueryValue(webAppID)}' AND (Status = 0 OR Status = 1)";

            var request = new gProductionQueryUserTasks { Query = query };

            return client.Get(request);
        }

        /// <summary>
        /// Returns the first task with Status 0 or 1 that matches both ID and context, or null when
        /// none does.
        /// </summary>
        public UserTask GetUserTask(string ID, string context)
        {
            var client = new JsonServiceClient(_serviceUrl);

            var query = $"ID = '{EscapeQueryValue(ID)}' AND Context = '{EscapeQueryValue(context)}' AND (Status = 0 OR Status = 1)";

            var request = new gProductionQueryUserTasks { Query = query };

            return client.Get(request).FirstOrDefault();
        }

        /// <summary>
        /// Marks a task started by sending a sparse UserTask that carries the key fields and the
        /// changed fields only; StartDate is taken from this machine's clock in UTC.
        /// </summary>
        public void StartUserTask(string ID, string context)
        {
            var client = new JsonServiceClient(_serviceUrl);

            // nameof keeps the property list in step if UserTask members are renamed.
            var propertyNames = new List<string> { nameof(UserTask.Status), nameof(UserTask.StartDate) };

            var request = new gProductionAddUserTask {  UserTask = new UserTask { ID = ID, Context = context, Status = UserTaskStatus.Started, StartDate = DateTime.UtcNow },
                PropertyNames = propertyNames };

            client.Post(request);
        }


        /// <summary>
        /// Status, CompleteDate and Comments are all listed, so a null comments value is sent too.
        /// </summary>
        public void CompleteUserTask(string ID, string context, string comments)
        {
            var client = new JsonServiceClient(_serviceUrl);

            var propertyNames = new List<string> { nameof(UserTask.Status), nameof(UserTask.CompleteDate), nameof(UserTask.Comments) };

            var request = new gProductionAddUserTask {  UserTask = new UserTask { ID = ID, Context = context, Status = UserTaskStatus.Completed, CompleteDate = DateTime.UtcNow, Comments = comments },
                PropertyNames = propertyNames };

            client.Post(request);
        }

        /// <summary>
        /// Same as CompleteUserTask except for the Cancelled status; CompleteDate is set on cancel
        /// as well.
        /// </summary>
        public void CancelUserTask(string ID, string context, string comments)
        {
            var client = new JsonServiceClient(_serviceUrl);

            var propertyNames = new List<string> { nameof(UserTask.Status), nameof(UserTask.CompleteDate), nameof(UserTask.Comments) };

            var request = new gProductionAddUserTask { UserTask = new UserTask { ID = ID, Context = context, Status = UserTaskStatus.Cancelled, CompleteDate = DateTime.UtcNow, Comments = comments },
                PropertyNames = propertyNames };

            client.Post(request);
        }

        /// <summary>
        /// Read-modify-write: fetches the open task that matches ID and context, sets its UserName,
        /// and posts the whole task back with only the changed names listed. Nothing happens when
        /// no open task matches. The fetch and the post are separate requests, so a change made by
        /// someone else in between is not detected.
        /// </summary>
        public void AssignUserTask(string taskID, string context, string comments = null, string userName = null)
        {
            var client = new JsonServiceClient(_serviceUrl);

            var query = $"ID = '{EscapeQueryValue(taskID)}' AND Context = '{EscapeQueryValue(context)}' AND (Status = 0 OR Status = 1)";

            var getRequest = new gProductionQueryUserTasks { Query = query };

            var tasks = client.Get(getRequest);


            // A null reply and an empty list both mean there is nothing to assign.
            if (tasks != null && tasks.Count > 0)
            {
                var task = tasks.First();

                // UserName is always in the list, so a null userName is written too.
                task.UserName = userName;

                var names = new List<string> { nameof(UserTask.UserName) };

                // Comments are changed only when the new value is non-blank, so assigning without
                // comments keeps the existing ones.
                if (!string.IsNullOrWhiteSpace(comments))
                {
                    names.Add(nameof(UserTask.Comments));
                    task.Comments = comments;
                }

                var postRequest = new gProductionAddUserTask { UserTask = task, PropertyNames = names };

                client.Post(postRequest);
            }
        }
        /// <summary>
        /// With no user name, returns only tasks with Status 0; with a user name, returns that
        /// user's tasks with Status 0 or 1.
        /// </summary>
        public List<UserTask> GetUserTasksFor(string userName = null)
        {
            var client = new JsonServiceClient(_serviceUrl);

            if (string.IsNullOrWhiteSpace(userName))
            {
                var newTasksQuery = $"Status = 0";

                var newTasksRequest = new gProductionQueryUserTasks { Query = newTasksQuery };

                return client.Get(newTasksRequest);
            }

            var userTasksQuery = $"UserName = '{EscapeQueryValue(userName)}' AND (Status = 0 OR Status = 1)";

            var userTasksRequest = new gProductionQueryUserTasks { Query = userTasksQuery };

            return client.Get(userTasksRequest);
        }
        #endregion
        #region IAssetPairing Implementation
        /// <summary>
        /// The server token alone decides the pairing state. It is set only by a successful TryPair
        /// and cleared by UnPair or by a pulse the server refuses.
        /// </summary>
        private bool IsPaired()
        {
            return !string.IsNullOrWhiteSpace(_serverToken);
        }

        /// <summary>
        /// Guard for the operations that act on the paired asset. It runs outside their try blocks,
        /// so its message reaches the caller unwrapped.
        /// </summary>
        private void CheckPairing()
        {
            if (!this.IsPaired()) throw new Exception("Not currently paired with any asset");
        }


        /// <summary>
        /// Timer callback that keeps the pairing alive. It disarms the timer, posts a pulse with
        /// the stored asset ID and tokens, and rearms the timer in finally only if the client is
        /// still paired. A false reply ends the pairing locally. An exception from the pulse raises
        /// OnUnPairedFromAssetByServer but keeps the pairing, so the next tick tries again.
        /// </summary>
        private void OnElapsedTime(object state)
        {
            // System.Threading.Timer runs callbacks on thread-pool threads, so they can overlap;
            // disarming first keeps a second tick from starting while this pulse is in flight.
            _timer.Change(Timeout.Infinite, Timeout.Infinite);

            try
            {

                // A tick after the pairing was lost only resets local state: UnPair skips the
                // server call because IsPaired is false, and finally leaves the timer off.
                if (!this.IsPaired())
                {
                    this.UnPair();
                    return;
                }


                var client = new JsonServiceClient(_serviceUrl);

                // Local copy of the asset ID, used by the event raised in the catch below.
                var assetID = _assetID;
                try
                {
                    var request = new gProductionPulseAssetPairing
                    {
                        AssetID = _assetID,
                        ClientToken = _clientToken,
                        ServerToken = _serverToken
                    };

                    var success = client.Post(request);

                    if (!success)
                    {
                        // Clearing the server token first makes IsPaired false. UnPair then only
                        // resets local state and stops the edge hub, instead of asking the server
                        // to end a pairing it has already refused.
                        this._serverToken = string.Empty;
                        this.UnPair();
                    }
                }
                catch
                {
                    // The pulse request failed, but the tokens are kept. Subscribers are told,
                    // finally rearms the timer, and the event fires again on every failing tick.
                    this.OnUnPairedFromAssetByServer?.Invoke(assetID);
                }

            }
            catch
            {
                // Any other failure is swallowed, because an exception escaping a thread-pool
                // timer callback would end the process.
                return;
            }
            finally
            {
                if (this.IsPaired())
                {
                    // _scanInterval is in milliseconds, which is what Timer.Change takes: 30000
                    // pulses every 30 seconds.
                    _timer.Change(_scanInterval, _scanInterval);
                }
            }
        }

        /// <summary>
        /// Establishes a pairing with one asset; assetID and clientToken must both be non-blank.
        /// Any existing pairing is ended first. On a non-null reply, the asset ID, client token,
        /// server token, scan interval and timeout are stored, the edge hub is opened and the pulse
        /// timer started. On a null reply, everything is reset and false is returned. An exception
        /// from the server call propagates unwrapped after the earlier pairing has already ended.
        /// </summary>
        public bool TryPair(string assetID, string userName, string appID, string clientToken)
        {
            if (string.IsNullOrWhiteSpace(assetID))
            {
                throw new Exception("Asset ID cannot be null or empty string");
            }

            if (string.IsNullOrWhiteSpace(clientToken))
            {
                throw new Exception("Client Token cannot be null or empty string");
            }

            // Re-pairing always ends the old pairing, on the server and locally, even when the new
            // pairing is with the same asset.
            if (this.IsPaired())
            {
                this.UnPair();
            }


            var client = new JsonServiceClient(_serviceUrl);

            // A new GUID is offered as the server token, but the token stored afterwards is the
            // one in the reply.
            var request = new gProductionTryPairToAsset
            {
                AssetID = assetID,
                UserName = userName,
                AppID = appID,
                ClientToken = clientToken,
                ServerToken = System.Guid.NewGuid().ToString()
            };

            // userName and appID are sent but not kept locally; only the reply's values are
            // stored.
            var result = client.Post(request);

            var success = result != null;

            if (result != null)
            {
                _assetID = assetID;
                _clientToken = clientToken;
                _serverToken = result.ServerToken;
                _scanInterval = result.ScanInterval;
                _autoTimeOut = result.AutoTimeOut;

                // Called after the fields are set, because the edge hub URL and the message
                // filters read them.
                this.ConfigureEdgeEvents();

                // The first pulse comes after one scan interval, then one every interval.
                _timer.Change(_scanInterval, _scanInterval);
            }
            else
            {
                // Stopping the timer and clearing the state leaves a refused pairing exactly as
                // UnPair would.
                _timer.Change(Timeout.Infinite, Timeout.Infinite);

                _assetID = _clientToken = _serverToken = string.Empty;

                _scanInterval = _autoTimeOut = 0;
            }

            return success;
        }

        /// <summary>
        /// Sends a message for one device through the server, identified by the stored asset ID and
        /// both tokens. In test mode it returns before the pairing check, so it never throws there.
        /// </summary>
        public void SendDeviceMessage(string deviceID, string verb, Dictionary<string, string> parameters)
        {
            if (_testMode) return;

            this.CheckPairing();

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionSendDeviceMessage { AssetID = _assetID, ClientToken = _clientToken, ServerToken = _serverToken, 
                DeviceID = deviceID, Verb = verb, Parameters = parameters };

            client.Post(request);
        }

        /// <summary>
        /// Ends the pairing. The server is told only while a server token is held. The finally
        /// block then always stops the timer and the edge hub and clears every pairing field. Even
        /// when the server call fails, the client ends up unpaired, and the exception still reaches
        /// the caller.
        /// </summary>
        public void UnPair()
        {
            try
            {
                if (IsPaired())
                {
                    var client = new JsonServiceClient(_serviceUrl);

                    var request = new gProductionUnPairFromAsset
                    {
                        AssetID = _assetID,
                        ClientToken = _clientToken,
                        ServerToken = this._serverToken
                    };

                    client.Post(request);
                }
            }
              
            finally
            {
                // Disarming the timer here stops OnElapsedTime from pulsing a pairing that no
                // longer exists.
                _timer.Change(Timeout.Infinite, Timeout.Infinite);

                // The null check covers a client that never paired and so never created an edge
                // connection; StopAsync is not awaited.
                edgeConnection?.StopAsync();

                // Tells ConfigureEdgeEvents that no connection needs stopping on the next pairing.
                this._configured = false;

                // Resets to empty strings, which is the state IsPaired reads as unpaired.
                _assetID = _clientToken = _serverToken = string.Empty;

                _scanInterval = _autoTimeOut = 0;

        }
        }

        /// <summary>
        /// Lists the devices paired with this client's asset. It needs an active pairing and,
        /// having no test-mode branch, always asks the server.
        /// </summary>
        public List<PairedDevice> GetPairedDevices()
        {

            this.CheckPairing();

            var client = new JsonServiceClient(_serviceUrl);

            var request = new gProductionGetPairedDevices { AssetID = _assetID };

            return client.Get(request);
        }

        /// <summary>
        /// One bucket per device, named "gproduction-" followed by FolderEncoder.GetStableHashCode
        /// of the device ID, so a given device always maps to the same bucket.
        /// </summary>
        private string GetDeviceCacheName(string deviceID)
        {
            return $"gproduction-" + FolderEncoder.GetStableHashCode(deviceID);
        }

        /// <summary>
        /// Reports whether a cached file exists for a device. Folder and file name must be
        /// non-blank. A device that has no bucket yet gives false rather than an error. The object
        /// name comes from FolderEncoder.GetFileName(folder, fileName), the same call the upload
        /// and download use.
        /// </summary>
        public bool FileExistsInDeviceCache(string deviceID, string folder, string fileName)
        {
            this.CheckPairing();

            var exists = false;

            try
            {
                if (string.IsNullOrWhiteSpace(folder))
                {
                    throw new Exception("specified folder was invalid");
                }

                if (string.IsNullOrWhiteSpace(fileName))
                {
                    throw new Exception("specified file name was invalid");
                }

                var bucketName = GetDeviceCacheName(deviceID);

                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, string.Empty));

                // A missing bucket leaves exists false without an object lookup.
                if (fileClient.BucketExists(bucketName))
                {
                    exists = fileClient.ObjectExists(bucketName, FolderEncoder.GetFileName(folder, fileName));
                }
              

            }
            catch (Exception e)
            {
                throw new Exception($"Unable to check if device file exists because " + e.Message);
            }

            return exists;
        }


        /// <summary>
        /// Stores a stream in a device's cache bucket under the encoded folder and file name; both
        /// must be non-blank, and the pairing check runs first.
        /// </summary>
        public void UploadFileToDeviceCache(string deviceID, string folder, string fileName, MemoryStream stream)
        {
            this.CheckPairing();

            try
            {
                if (string.IsNullOrWhiteSpace(folder))
                {
                    throw new Exception("specified folder was invalid");
                }

                if (string.IsNullOrWhiteSpace(fileName))
                {
                    throw new Exception("specified file name was invalid");
                }

                var bucketName = GetDeviceCacheName(deviceID);

                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, string.Empty));

                // The device's bucket is created on its first upload.
                if (!fileClient.BucketExists(bucketName))
                {
                    fileClient.CreateBucket(bucketName);
                }

                fileClient.Upload(stream, bucketName, FolderEncoder.GetFileName(folder, fileName));
            }
            catch (Exception e)
            {
                throw new Exception($"Unable to upload file to device file cache because " + e.Message);
            }
        }

        /// <summary>
        /// Reads a cached file into the caller's stream. Only the folder is checked for blanks. A
        /// missing bucket and a missing object both report "specified file does not exist", wrapped
        /// with the device cache prefix.
        /// </summary>
        public void DownloadFileFromDeviceCache(string deviceID, string folder, string fileName, MemoryStream stream)
        {
            this.CheckPairing();

            try
            {
                if (string.IsNullOrWhiteSpace(folder))
                {
                    throw new Exception("specified folder was invalid");
                }

                var bucketName = GetDeviceCacheName(deviceID);

                var fileClient = new GemsFileManager(GetFileManagerURL(string.Empty, string.Empty));

                // The parameter is reused to hold the encoded object name, so the lines below see
                // the combined name, not the caller's.
                fileName = FolderEncoder.GetFileName(folder, fileName);

                if (fileClient.BucketExists(bucketName))
                {
                    if (fileClient.ObjectExists(bucketName, fileName))
                    {
                        fileClient.Download(bucketName, fileName, stream);
                    } else { throw new Exception("specified file does not exist"); }
                } else { throw new Exception("specified file does not exist"); }
            }
            catch (Exception e)
            {
                throw new Exception($"Unable to download file from device file cache because " + e.Message);
            }
        }

        #region Internal Properties & Members
        /// <summary>
        /// Asset ID of the current pairing, empty when unpaired; it also serves as the token in the
        /// edge hub URL.
        /// </summary>
        private string _assetID;
        /// <summary>
        /// Token given by the caller of TryPair; it is sent with every pairing request and compared
        /// on incoming device messages.
        /// </summary>
        private string _clientToken;
        /// <summary>
        /// Token from the pairing reply; it is non-blank exactly while the client is paired.
        /// </summary>
        private string _serverToken;

        /// <summary>
        /// Pulse period in milliseconds, taken from the pairing reply; 0 when unpaired.
        /// </summary>
        private int _scanInterval;
        /// <summary>
        /// Stored from the pairing reply next to the scan interval and cleared with it.
        /// </summary>
        private int _autoTimeOut;

        /// <summary>
        /// Pulse timer, created only by the networked constructor, so it is null in test mode.
        /// </summary>
        private System.Threading.Timer _timer;

        /// <summary>
        /// Edge hub connection, null until the first successful TryPair and replaced on each later
        /// one.
        /// </summary>
        private HubConnection edgeConnection;
        #endregion
        #region IAssetPairing Events
        /// <summary>
        /// Raised only for device messages whose tokens match the current pairing.
        /// </summary>
        public event ReceiveDeviceMessage OnReceiveDeviceMessage;
        /// <summary>
        /// Raised only while paired, with the device and a flag from the edge hub message.
        /// </summary>
        public event DevicePairingChange OnDevicePairingChange;
        /// <summary>
        /// Raised by the edge hub handler after UnPair and by OnElapsedTime when a pulse throws;
        /// the argument is the asset ID.
        /// </summary>
        public event UnPairedFromAssetByServer OnUnPairedFromAssetByServer;

        #endregion


        #endregion



        #region Internal Objects

        /// <summary>
        /// Base URL with trailing slashes removed; null in test mode.
        /// </summary>
        private readonly string _serviceUrl;

        /// <summary>
        /// Readonly, so it is fixed for the instance's lifetime; only the test constructor sets it
        /// to true.
        /// </summary>
        private readonly bool _testMode;

        /// <summary>
        /// Enterprise hub connection; null in test mode or when configureEvents was false.
        /// </summary>
        private HubConnection connection;

            #region Object Refresh Events

            /// <summary>
            /// Signature of every …ObjectAdded event, which receives the operation exactly as the
            /// hub delivered it.
            /// </summary>
            public delegate void ProductionObjectAdded(AddProductionObjectOperation operation);
            /// <summary>
            /// Signature of every …ObjectDeleted event, which receives only the object ID.
            /// </summary>
            public delegate void ProductionObjectDeleted(string ID);

            /// <summary>
            /// Payload of the added messages as the hub delivers it: the object ID, the Update
            /// flag, and the lists of property and app data names. Subscribers receive it
            /// unchanged.
            /// </summary>
            public class AddProductionObjectOperation
            {
                public string ID { get; set; }
                public bool Update { get; set; }
                public List<string> PropertyNames { get; set; }
                public List<string> AppDataNames { get; set; }
            }

        #region AssetObject Events

        /// <summary>
        /// Fed by the AssetObjectAdded hub message. Each added/deleted pair below follows the same
        /// pattern with its own message names.
        /// </summary>
        public event ProductionObjectAdded OnAssetObjectAdded;

        public event ProductionObjectDeleted OnAssetObjectDeleted;
        #endregion
        #region OrderObject Events

        public event ProductionObjectAdded OnOrderObjectAdded;

        public event ProductionObjectDeleted OnOrderObjectDeleted;
        #endregion
        #region BatchObject Events

        public event ProductionObjectAdded OnBatchObjectAdded;

        public event ProductionObjectDeleted OnBatchObjectDeleted;
        #endregion
        #region ComponentObject Events

        public event ProductionObjectAdded OnComponentObjectAdded;

        public event ProductionObjectDeleted OnComponentObjectDeleted;
        #endregion
        #region CorrectionObject Events

        public event ProductionObjectAdded OnCorrectionObjectAdded;

        public event ProductionObjectDeleted OnCorrectionObjectDeleted;
        #endregion
        #region MeasurementObject Events

        public event ProductionObjectAdded OnMeasurementObjectAdded;

        public event ProductionObjectDeleted OnMeasurementObjectDeleted;
        #endregion
        #region NominalObject Events

        public event ProductionObjectAdded OnNominalObjectAdded;

        public event ProductionObjectDeleted OnNominalObjectDeleted;
        #endregion
        #region PartObject Events

        public event ProductionObjectAdded OnPartObjectAdded;

        public event ProductionObjectDeleted OnPartObjectDeleted;
        #endregion
        #region JobObject Events

        public event ProductionObjectAdded OnJobObjectAdded;

        public event ProductionObjectDeleted OnJobObjectDeleted;
        #endregion
        #region WorkpieceObject Events

        public event ProductionObjectAdded OnWorkpieceObjectAdded;

        public event ProductionObjectDeleted OnWorkpieceObjectDeleted;
        #endregion
        #region FeatureObject Events

        public event ProductionObjectAdded OnFeatureObjectAdded;

        public event ProductionObjectDeleted OnFeatureObjectDeleted;
        #endregion
        #region ProcessObject Events

        public event ProductionObjectAdded OnProcessObjectAdded;

        public event ProductionObjectDeleted OnProcessObjectDeleted;
        #endregion
        #region OperationObject Events

        public event ProductionObjectAdded OnOperationObjectAdded;

        public event ProductionObjectDeleted OnOperationObjectDeleted;
        #endregion

            #endregion

        #region testing

        /// <summary>
        /// Test constructor: puts the instance into in-memory mode. Each dictionary passed in is
        /// held by reference, so the test can inspect changes made by the Add and Delete calls;
        /// null ones become empty dictionaries. No URL, timer or hub connection is created.
        /// </summary>
        public gProductionClient(Dictionary<string, ComponentObject> componentObjects = null, Dictionary<string, AssetObject> assetObjects = null,
            Dictionary<string, WorkpieceObject> workpieceObjects = null, Dictionary<string, FeatureObject> featureObjects = null,
            Dictionary<string, JobObject> jobObjects = null, Dictionary<string, NominalObject> nominalObjects = null,
            Dictionary<string, MeasurementObject> measurementObjects = null, Dictionary<string, CorrectionObject> correctionObjects = null,
            Dictionary<string, BatchObject> batchObjects = null, Dictionary<string, OrderObject> orderObjects = null,
            Dictionary<string, PartObject> partObjects = null, Dictionary<string, OperationObject> operationObjects = null,
            Dictionary<string, ProcessObject> processObjects = null
            )
        {
            this._componentObjects = componentObjects ?? new Dictionary<string, ComponentObject>();
            this._assetObjects = assetObjects ?? new Dictionary<string, AssetObject>();
            this._jobObjects = jobObjects ?? new Dictionary<string, JobObject>();
            this._workpieceObjects = workpieceObjects ?? new Dictionary<string, WorkpieceObject>();
            this._featureObjects = featureObjects ?? new Dictionary<string, FeatureObject>();
            this._nominalObjects = nominalObjects ?? new Dictionary<string, NominalObject>();
            this._measurementObjects = measurementObjects ?? new Dictionary<string, MeasurementObject>();
            this._correctionObjects = correctionObjects ?? new Dictionary<string, CorrectionObject>();
            this._batchObjects = batchObjects ?? new Dictionary<string, BatchObject>();
            this._orderObjects = orderObjects ?? new Dictionary<string, OrderObject>();
            this._partObjects = partObjects ?? new Dictionary<string, PartObject>();
            this._operationObjects = operationObjects ?? new Dictionary<string, OperationObject>();
            this._processObjects = processObjects ?? new Dictionary<string, ProcessObject>();

            // Fixed display settings, returned by GetWebAppDisplaySettings until
            // SetWebAppDisplaySettings replaces them.
            this._displaySettings = new WebAppDisplaySettings { 
                Theme = "cameleon", Language = "EN-en", Units = "metric" 
            };

            // A readonly field can be assigned only in a constructor, and this is the only place
            // _testMode becomes true.
            this._testMode = true;
        }

        /// <summary>
        /// Keyed by object ID and used only by the test-mode branches of the Add, Delete and Query
        /// methods.
        /// </summary>
        private Dictionary<string, AssetObject> _assetObjects;
        private Dictionary<string, ComponentObject> _componentObjects;
        private Dictionary<string, WorkpieceObject> _workpieceObjects;
        private Dictionary<string, FeatureObject> _featureObjects;
        private Dictionary<string, JobObject> _jobObjects;
        private Dictionary<string, MeasurementObject> _measurementObjects;
        private Dictionary<string, NominalObject> _nominalObjects;
        private Dictionary<string, CorrectionObject> _correctionObjects;
        private Dictionary<string, BatchObject> _batchObjects;
        private Dictionary<string, OrderObject> _orderObjects;
        private Dictionary<string, PartObject> _partObjects;
        private Dictionary<string, OperationObject> _operationObjects;
        private Dictionary<string, ProcessObject> _processObjects;

        /// <summary>
        /// True while an edge connection has been configured and not yet stopped by UnPair.
        /// </summary>
        private bool _configured;
        #endregion

        #endregion
    }
}
