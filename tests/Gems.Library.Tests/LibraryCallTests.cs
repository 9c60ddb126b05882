/*
 * Calls the gProduction client library against a live server, one feature per test. The features
 * are server logs, protected web-app query strings, upload buckets and queue entries with packing,
 * JSON selects, translations, registry entries and sweeps, custom and workpiece objects with
 * files, and user tasks. Each test gets a fresh client, and its IDs carry a random suffix so data
 * from other runs does not interfere. Most checks read back through the same client what was just
 * written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Gems.Client;
using Gems.Enterprise.gProduction.Client;
using Xunit;

namespace Gems.Library.Tests
{
    /// <summary>
    /// A custom object type with one extra property; registry schemes refer to it by its class name
    /// ToolObject.
    /// </summary>
    public class ToolObject : EnterpriseObject
    {
        public string Holder { get; set; }
    }

    /// <summary>
    /// Calls the gProduction client library as a caller does, against the replacement server and
    /// moto_server that tests/run.sh starts (GEMS_SERVER_URL); each test works on IDs of its own.
    /// </summary>
    public class LibraryCallTests
    {
        /// <summary>
        /// xUnit creates an instance per test, so every test has its own client.
        /// </summary>
        private readonly gProductionClient _client = new gProductionClient(Environment.GetEnvironmentVariable("GEMS_SERVER_URL")
            ?? throw new InvalidOperationException("GEMS_SERVER_URL is not set: run the tests with bash tests/run.sh, which starts moto_server and the replacement server"), false);

        private readonly string _run = Guid.NewGuid().ToString("N").Substring(0, 8);

        private string Id(string name) => name + "-" + _run;

        /// <summary>
        /// A stream of the UTF-8 bytes of the text, positioned at its start, for uploads.
        /// </summary>
        private static MemoryStream Text(string text) => new MemoryStream(Encoding.UTF8.GetBytes(text));

        [Fact]
        public void ServerLogsListTheRequestsOfTheDayAndHideVerboseReadsUnlessAsked()
        {
            _client.AddUserTask(new UserTask { ID = Id("logged"), Context = "log" });
            _client.GetUserTask(Id("logged"), "log");

            // A window of five minutes on either side of now gives exactly one log, whose ID is
            // the current UTC day as yyyy-MM-dd.
            var log = _client.GetServerLogs(DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow.AddMinutes(5)).Single();
            Assert.Equal(DateTime.UtcNow.ToString("yyyy-MM-dd"), log.ID);
            var entries = _client.GetServerLogEntries(log.ID);
            Assert.Contains(entries, e => e.Text.Contains("add-user-task"));
            // The read query-user-tasks is verbose, so it shows only when the second argument is
            // true.
            Assert.DoesNotContain(entries, e => e.Verbose);
            Assert.Contains(_client.GetServerLogEntries(log.ID, true), e => e.Verbose && e.Text.Contains("query-user-tasks"));
            // A window wholly in the future returns no logs.
            Assert.Empty(_client.GetServerLogs(DateTime.UtcNow.AddDays(2), DateTime.UtcNow.AddDays(3)));
        }

        [Fact]
        public void AWebAppSessionSurvivesTheProtectedQueryString()
        {
            // The session is carried in a Session parameter that does not show the user name, and
            // parsing restores every field.
            var query = _client.CreateQueryString(new WebAppSession { UserName = "ann", ClassName = "Shaft", IDs = { "w1", "w2" }, Roles = { "qa" } });
            Assert.StartsWith("?Session=", query);
            Assert.DoesNotContain("ann", query);

            var session = _client.ParseQueryString(query);
            Assert.Equal(("ann", "Shaft"), (session.UserName, session.ClassName));
            Assert.Equal(new[] { "w1", "w2" }, session.IDs);
            Assert.Equal(new[] { "qa" }, session.Roles);
            Assert.Empty(session.CustomProperties);
        }

        [Fact]
        public void AWebAppSessionMadeOneDayParsesTheNextDay()
        {
            var zone = Environment.GetEnvironmentVariable("TZ");
            try
            {
                // Twelve hours behind UTC and twelve ahead: the same moment falls a day later.
                SetTimeZone("Etc/GMT+12");
                var query = _client.CreateQueryString(new WebAppSession { UserName = "ann" });
                SetTimeZone("Etc/GMT-12");
                Assert.Equal("ann", _client.ParseQueryString(query).UserName);
            }
            finally
            {
                // The previous TZ is restored even on failure; a null value removes the variable.
                SetTimeZone(zone);
            }
        }

        private static void SetTimeZone(string zone)
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            // Clearing cached zone data makes the runtime read TZ again; without it the local zone
            // would stay unchanged.
            TimeZoneInfo.ClearCachedData();
        }

        [Fact]
        public void UploadBucketsAndQueueEntriesKeepFilesAndEntriesUntilDeleted()
        {
            var bucket = _client.CreateUploadBucket();
            _client.UploadFile(bucket, "a.txt", Text("A"));
            _client.UploadFile(bucket, "b.txt", Text("B"));
            _client.DeleteUploadedFile(bucket, "a.txt");
            Assert.Equal(new[] { "b.txt" }, _client.GetUploadedFileNames(bucket));

            var id = _client.CreateUploadQueueEntry(new QueueEntry { System = "gProduction", Name = Id("entry"), PayloadBucketName = bucket });
            Assert.Equal(Id("entry"), _client.GetUploadQueueEntry(id).Name);
            Assert.Contains(_client.GetUploadQueueEntries(), e => e.ID == id);
            // Creating with an existing ID and false as the second argument fails with an exists
            // message.
            Assert.Contains("exists", Assert.ThrowsAny<Exception>(() => _client.CreateUploadQueueEntry(new QueueEntry { ID = id }, false)).Message);

            // Deleting with true also removes the payload bucket, so both reads afterwards fail.
            _client.DeleteUploadQueueEntry(id, true);
            Assert.Throws<ServiceStack.WebServiceException>(() => _client.GetUploadQueueEntry(id));
            Assert.Contains("bucket does not exist", Assert.ThrowsAny<Exception>(() => _client.GetUploadedFileNames(bucket)).Message);
        }

        [Fact]
        public void APackedQueueEntryHoldsItsHeaderAndFilesAndUnpacksIntoANewBucket()
        {
            var bucket = _client.CreateUploadBucket();
            _client.UploadFile(bucket, "report.txt", Text("measured"));
            _client.UploadFile(bucket, "data.csv", Text("1;2"));
            var id = _client.CreateUploadQueueEntry(new QueueEntry { System = "gProduction", Name = Id("pack"), PayloadBucketName = bucket });

            // Packing with true returns a zip stream and removes the entry and its bucket from the
            // server.
            using var package = _client.PackUploadQueueEntry(id, true);
            // leaveOpen is true so the package stream stays usable for the header read and the
            // unpacking below.
            using (var zip = new ZipArchive(package, ZipArchiveMode.Read, true))
            {
                Assert.Equal(new[] { "data.csv", "package-header", "report.txt" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
                Assert.Equal("measured", new StreamReader(zip.GetEntry("report.txt").Open()).ReadToEnd());
            }
            Assert.Throws<ServiceStack.WebServiceException>(() => _client.GetUploadQueueEntry(id));
            Assert.ThrowsAny<Exception>(() => _client.GetUploadedFileNames(bucket));
            // The package alone still gives the entry's name, though the entry no longer exists on
            // the server.
            Assert.Equal(Id("pack"), _client.GetCloudDownloadPackageInformation(package).Name);

            // Unpacking restores the entry under its old ID, but in a new bucket holding the two
            // files.
            _client.UnpackCloudDownloadPackage(package);
            var unpacked = _client.GetUploadQueueEntry(id);
            Assert.NotEqual(bucket, unpacked.PayloadBucketName);
            Assert.Equal(new[] { "data.csv", "report.txt" }, _client.GetUploadedFileNames(unpacked.PayloadBucketName).OrderBy(n => n));
            _client.DeleteUploadQueueEntry(id, true);
        }

        [Fact]
        public void ASelectOnAJsonObjectHasWrittenItsResultWhenItReturns()
        {
            var files = new GemsFileManager(_client.GetFileManagerURL(string.Empty, string.Empty));
            files.CreateBucket(Id("select"));
            files.Upload(Text("{\"ID\":\"t1\",\"Holder\":\"SK40\"}"), Id("select"), "tools.json");
            var target = Path.GetTempFileName();
            // Filling the target with 100 characters first shows the select replaces the old
            // content, and its result must be complete when the call returns.
            File.WriteAllText(target, new string('x', 100));

            files.SelectJsonObjects(Id("select"), "*", null, "tools.json", target);
            Assert.Equal("{\"ID\":\"t1\",\"Holder\":\"SK40\"},", File.ReadAllText(target));
            File.Delete(target);
        }

        [Fact]
        public void TranslationsMergeByLanguageReplaceWithoutMergeAndDeleteByLanguage()
        {
            var ids = new List<string> { Id("Shaft") };
            _client.SetTranslations(new Dictionary<string, RegistryItemTranslation> { [ids[0]] = new RegistryItemTranslation { Name = { ["en"] = "Shaft", ["de"] = "Welle" } } }, TranslationIDType.Type);
            // The second set merges by language: de is replaced, fr is added, en is kept, and a
            // Description is added.
            _client.SetTranslations(new Dictionary<string, RegistryItemTranslation> { [ids[0]] = new RegistryItemTranslation { Name = { ["de"] = "Achse", ["fr"] = "Arbre" }, Description = { ["en"] = "turning part" } } }, TranslationIDType.Type);
            var merged = _client.GetTranslationsByPattern(Id("Sh*"), TranslationIDType.Type)[ids[0]];
            Assert.Equal(new Dictionary<string, string> { ["en"] = "Shaft", ["de"] = "Achse", ["fr"] = "Arbre" }, merged.Name);
            Assert.Equal("turning part", merged.Description["en"]);
            // Translations are kept apart by ID type, so the same ID has none as SubType.
            Assert.Empty(_client.GetTranslationsByPattern(Id("Sh*"), TranslationIDType.SubType));

            _client.DeleteTranslations(ids, TranslationIDType.Type, "fr");
            // Deleting fr leaves en and de, and asking for de returns only that language.
            Assert.Equal(new Dictionary<string, string> { ["de"] = "Achse" }, _client.GetTranslationsByPattern(ids[0], TranslationIDType.Type, "de")[ids[0]].Name);

            // With false the set replaces the whole entry instead of merging, leaving only the key
            // it.
            _client.SetTranslations(new Dictionary<string, RegistryItemTranslation> { [ids[0]] = new RegistryItemTranslation { Name = { ["it"] = "Albero" } } }, TranslationIDType.Type, false);
            Assert.Equal(new[] { "it" }, _client.GetTranslationsByPattern(ids[0], TranslationIDType.Type)[ids[0]].Name.Keys);
            // With no language given, the delete removes the whole entry.
            _client.DeleteTranslations(ids, TranslationIDType.Type);
            Assert.Empty(_client.GetTranslationsByPattern(ids[0], TranslationIDType.Type));
        }

        [Fact]
        public void TranslationsAnswerByClassAndInTheTrees()
        {
            string type = Id("Gear"), sub = Id("Spur"), group = Id("group");
            _client.SetTranslations(new Dictionary<string, RegistryItemTranslation> { [type] = new RegistryItemTranslation { Name = { ["de"] = "Zahnrad" } } }, TranslationIDType.Type);
            _client.SetTranslations(new Dictionary<string, RegistryItemTranslation> { [sub] = new RegistryItemTranslation { Name = { ["de"] = "Stirnrad", ["en"] = "Spur gear" } } }, TranslationIDType.SubType);
            _client.SetTranslations(new Dictionary<string, RegistryItemTranslation> { [group] = new RegistryItemTranslation { Name = { ["de"] = "Getriebe" } } }, TranslationIDType.Group);
            // The entry links class Part and the group to the type and its subtype, which the
            // by-class query uses to gather the three translations.
            _client.SetClientObjectRegistryEntry(new ClientObjectRegistryEntry { ClassName = "Part", GroupID = group, TypeSubTypeHeirarchy = { [type] = new List<string> { sub } } });

            var byClass = _client.GetTranslationsByClass("Part", group, "de");
            Assert.Equal(("Zahnrad", "Stirnrad", "Getriebe"), (byClass.Types[type].Name["de"], byClass.SubTypes[sub].Name.Single().Value, byClass.Group.Name["de"]));
            Assert.Equal("Getriebe", _client.GetClientObjectRegistryTree("Part", group).ObjectTranslations.Group.Name["de"]);

            _client.AddWorkpieceObject(new WorkpieceObject { ID = Id("wp") });
            _client.AddFeatureObject(new FeatureObject { ID = Id("f"), WorkpieceID = Id("wp"), Type = type, SubType = sub });
            // Asked in en, the feature gets no type name, since the type has only de, and only the
            // en subtype name.
            var feature = _client.GetWorkpieceObjectTree(Id("wp"), languageID: "en").Children.Single();
            Assert.Empty(feature.TypeTranslations.Name);
            Assert.Equal("Spur gear", feature.SubTypeTranslations.Name.Single().Value);
        }

        [Fact]
        public void ChildEntriesFollowTheParentGroupAndASweepTakesTheSchemesObjects()
        {
            _client.SetClientObjectRegistryEntry(new ClientObjectRegistryEntry { ClassName = "Cell", GroupID = Id("cell") });
            _client.SetClientObjectRegistryEntry(new ClientObjectRegistryEntry { ClassName = "Machine", GroupID = Id("m1"), ParentGroupID = Id("cell") });
            Assert.Equal(new[] { Id("m1") }, _client.GetClientObjectRegistryChildEntries("Cell", Id("cell")).Select(e => e.GroupID));

            _client.AddCustomObject(new ToolObject { ID = Id("t1"), Type = Id("drill") }, null);
            _client.AddCustomObject(new ToolObject { ID = Id("t2"), Type = "mill" }, null);
            _client.SetTransferScheme(new DataTransferScheme { Context = "sweep", ClassName = "ToolObject", Type = Id("drill") });
            // A scheme that has not been enabled cannot be swept.
            Assert.ThrowsAny<Exception>(() => _client.Sweep("sweep", Id("drill"), null, "ToolObject", true));
            _client.SetTransferSchemeEnablement("sweep", Id("drill"), null, "ToolObject", true);

            _client.Sweep("sweep", Id("drill"), null, "ToolObject", true);
            // A sweep with true leaves LastSweep at its minimum value; one with false sets it to a
            // recent time.
            Assert.Equal(DateTime.MinValue, _client.GetTransferScheme("sweep", Id("drill"), null, "ToolObject").LastSweep);
            _client.Sweep("sweep", Id("drill"), null, "ToolObject", false);
            Assert.True(_client.GetTransferScheme("sweep", Id("drill"), null, "ToolObject").LastSweep > DateTime.UtcNow.AddMinutes(-5));
        }

        [Fact]
        public void CustomObjectsAreStoredQueriedGivenFilesAndDeleted()
        {
            var tool = new ToolObject { ID = Id("tool"), Holder = "HSK63" };
            tool.AppData["geo"] = new CustomFields { Strings = { ["d"] = "12" } };
            tool.AppData["qa"] = new CustomFields();
            _client.AddCustomObject(tool, null);
            // The property list limits this update to Holder, so the stored Type stays null.
            _client.AddCustomObject(new ToolObject { ID = tool.ID, Holder = "SK40", Type = "drill" }, new List<string> { "Holder" });
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "drawing");
            // The file is attached under geo with the key drawing, and the stored resource keeps
            // its original file name.
            _client.UploadCustomObjectFile(tool, "geo", "drawing", file, null, true);

            var stored = _client.QueryCustomObjects<ToolObject>($"ID = '{tool.ID}'", new List<string> { "geo" }).Single();
            Assert.Equal(("SK40", (string)null, "12"), (stored.Holder, stored.Type, stored.AppData["geo"].Strings["d"]));
            Assert.Equal(Path.GetFileName(file), stored.AppData["geo"].Resources["drawing"].OriginalFileName);
            Assert.Equal(new[] { "geo" }, stored.AppData.Keys);
            File.Delete(file);
            _client.DownloadCustomObjectFile(tool, "geo", "drawing", file, false);
            Assert.Equal("drawing", File.ReadAllText(file));

            _client.RemoveCustomObjectFile(tool, "geo", "drawing");
            Assert.Contains("does not exist", Assert.ThrowsAny<Exception>(() => _client.DownloadCustomObjectFile(tool, "geo", "drawing", file, true)).Message);
            // A section list deletes only qa; the later call without one deletes the object.
            _client.DeleteCustomObject(tool, new List<string> { "qa" });
            Assert.Equal(new[] { "geo" }, _client.QueryCustomObjects<ToolObject>($"ID = '{tool.ID}'", new List<string> { "*" }).Single().AppData.Keys);
            _client.DeleteCustomObject(tool);
            Assert.Empty(_client.QueryCustomObjects<ToolObject>($"ID = '{tool.ID}'", null));
            File.Delete(file);
        }

        [Fact]
        public void AProductionFileDownloadsIntoAMemoryStream()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "gear data");
            _client.AddWorkpieceObject(new WorkpieceObject { ID = Id("wp") });
            _client.UploadWorkpieceObjectFile(Id("wp"), "geo", "data", file);
            File.Delete(file);

            var stream = new MemoryStream();
            _client.DownloadWorkpieceObjectFile(Id("wp"), "geo", "data", stream);
            Assert.Equal("gear data", Encoding.UTF8.GetString(stream.ToArray()));
        }

        [Fact]
        public void UserTasksAreFoundByWebAppUserAndIDAndAssignedWithoutAStatusMove()
        {
            // The web-app ID contains an apostrophe, which the filter must match literally.
            var webApp = Id("o'brien");
            _client.AddUserTask(new UserTask { ID = Id("t1"), Context = "c", WebAppID = webApp });
            _client.AddUserTask(new UserTask { ID = Id("t2"), Context = "c", WebAppID = webApp, Status = UserTaskStatus.Completed });
            _client.AddUserTask(new UserTask { ID = Id("t3"), Context = "c", WebAppID = "other" });
            // Only the open task of that web app is listed, and GetUserTask returns nothing for
            // the completed one.
            Assert.Equal(new[] { Id("t1") }, _client.GetUserTasks(webApp).Select(t => t.ID));
            Assert.Null(_client.GetUserTask(Id("t2"), "c"));

            // Assigning sets the comment and the assignee but leaves the status New; the list
            // without a user still includes the task.
            _client.AssignUserTask(Id("t1"), "c", "yours", Id("bob"));
            var task = _client.GetUserTasksFor(Id("bob")).Single();
            Assert.Equal((UserTaskStatus.New, "yours"), (task.Status, task.Comments));
            Assert.Contains(_client.GetUserTasksFor(), t => t.ID == Id("t1"));
        }

        [Fact]
        public void AStartedUserTaskIsOpenAndACompletedOneIsNot()
        {
            string id = Id("task"), context = "rules";
            _client.AddUserTask(new UserTask { ID = id, Context = context });
            _client.StartUserTask(id, context);
            Assert.Equal(UserTaskStatus.Started, _client.GetUserTask(id, context).Status);
            _client.CompleteUserTask(id, context, "done");
            // Once completed, the task is no longer returned by GetUserTask.
            Assert.Null(_client.GetUserTask(id, context));
        }
    }
}
