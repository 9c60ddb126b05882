/*
 * Drives the command-line program in-process against a live server. Each test builds an argument
 * list, and Run appends --url with the server address, calls MainClass.Main by reflection and
 * expects exit code 1. The test then reads back the JSON files the verbs wrote into a temporary
 * directory of its own. Id gives every object ID, metadata type, context and group an
 * eight-character random suffix, so tests sharing one server never meet each other's data.
 * Expected failures go through Fails, which returns the message of the exception the verb raised.
 * Every verb that stores data is followed by a query, get, select or graph call that checks what
 * the server kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Gems.Enterprise.gProduction.CLI;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Gems.Server.Tests
{
    /// <summary>
    /// Runs the command-line verbs as a user does (MainClass.Main with --url) against the replacement
    /// server and moto_server that tests/run.sh starts; each test works on IDs of its own.
    /// </summary>
    public class ServerJobTests : IDisposable
    {
        /// <summary>
        /// MainClass is looked up by its full name in the assembly that holds Verbs and resolved
        /// once for the class. Main is then invoked as a static method with a null target.
        /// </summary>
        private static readonly MethodInfo Main = typeof(Verbs).Assembly.GetType("Gems.Enterprise.gProduction.CLI.MainClass").GetMethod("Main");

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own directory, and
        /// Dispose deletes it recursively.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory("gems-server-").FullName;
        /// <summary>
        /// The first eight characters of a hyphen-less GUID, such as "3f2a9c1e", make Id("wp")
        /// return "wp-3f2a9c1e" for the whole test.
        /// </summary>
        private readonly string _run = Guid.NewGuid().ToString("N").Substring(0, 8);

        public void Dispose() => Directory.Delete(_dir, true);

        /// <summary>
        /// Read on every Run, so a run without the variable fails at the first verb with a message
        /// naming the script to use.
        /// </summary>
        private static string ServerUrl => Environment.GetEnvironmentVariable("GEMS_SERVER_URL")
            ?? throw new InvalidOperationException("GEMS_SERVER_URL is not set: run the tests with bash tests/run.sh, which starts moto_server and the replacement server");

        private string Id(string name) => name + "-" + _run;

        private string PathOf(string name) => Path.Combine(_dir, name);

        /// <summary>
        /// Writes the text and returns the full path, so one expression both creates an input and
        /// supplies it as the -f argument. An existing file of that name is overwritten, which the
        /// upload test uses to reset copy.txt to "old copy".
        /// </summary>
        private string Json(string name, string text)
        {
            File.WriteAllText(PathOf(name), text);
            return PathOf(name);
        }

        /// <summary>
        /// Parses whatever JSON shape the verb wrote, whether object or array.
        /// </summary>
        private JToken Read(string name) => JToken.Parse(File.ReadAllText(PathOf(name)));

        private static void Run(params string[] args)
        {
            try
            {
                // Every verb that succeeds must return 1, and the --url pair always comes after
                // the verb's own arguments.
                Assert.Equal(1, (int)Main.Invoke(null, new object[] { args.Concat(new[] { "--url", ServerUrl }).ToArray() }));
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps anything thrown inside Main in a TargetInvocationException.
                // Rethrowing the inner exception with its original stack lets Fails read the
                // program's own message.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// If the verb succeeds instead of throwing, ThrowsAny fails the test.
        /// </summary>
        private static string Fails(params string[] args) => Assert.ThrowsAny<Exception>(() => Run(args)).Message;

        private JArray Query(string type, string where, string include = null)
        {
            // Every query writes to the same query.json, so each call overwrites the previous
            // result.
            var args = new List<string> { "query", type, "-w", where, "-f", PathOf("query.json") };
            // Without an include, the objects come back with an empty AppData, as the query test
            // checks for workpiece d.
            if (include != null)
            {
                args.AddRange(new[] { "-i", include });
            }
            Run(args.ToArray());
            // The cast relies on the verb writing a JSON array even for zero or one match.
            return (JArray)Read("query.json");
        }

        /// <summary>
        /// The names keep the order the server returned, and the tests compare them as ordered
        /// arrays, so "geo" must come before "qa".
        /// </summary>
        private static string[] Sections(JToken obj) => ((JObject)obj["AppData"]).Properties().Select(p => p.Name).ToArray();

        [Fact]
        public void AddStoresAnObjectAndUpdatesOnlyTheNamedFields()
        {
            var wp = Id("wp");
            Run("add", "--workpiece", "-f", Json("a.json", $$"""{"ID":"{{wp}}","Name":"Shaft","Description":"first","AppData":{"geo":{"Strings":{"d":"12"} } } }"""));
            // With -u Description, only Description is taken from b.json, so Name stays "Shaft".
            // The "qa" section is added beside the stored "geo" rather than replacing AppData.
            Run("add", "--workpiece", "-u", "Description", "-f", Json("b.json", $$"""{"ID":"{{wp}}","Name":"other","Description":"second","AppData":{"qa":{"Booleans":{"ok":true} } } }"""));

            var stored = Query("--workpiece", $"ID = '{wp}'", "*").Single();
            Assert.Equal("Shaft", (string)stored["Name"]);
            Assert.Equal("second", (string)stored["Description"]);
            Assert.Equal(new[] { "geo", "qa" }, Sections(stored));
        }

        [Fact]
        public void QueryFiltersByTheWhereClauseAndReturnsTheIncludedSections()
        {
            var job = Id("job");
            // Workpieces a, b and d share one job, while c belongs to another job but is also
            // named "A". Workpiece c therefore tests the JobID term, d tests the name terms and
            // "B's" tests quoting.
            foreach (var (id, jobID, name) in new[] { ("a", job, "A"), ("b", job, "B's"), ("c", Id("other"), "A"), ("d", job, "D") })
            {
                Run("add", "--workpiece", "-f", Json(id + ".json", $$"""{"ID":"{{Id(id)}}","JobID":"{{jobID}}","Name":"{{name}}","AppData":{"geo":{},"qa":{} } }"""));
            }

            // The apostrophe is doubled as in an SQL string literal. Only a and b match, and only
            // their geo section is returned.
            var found = Query("--workpiece", $"JobID = '{job}' AND (Name = 'A' OR Name = 'B''s')", "geo");
            Assert.Equal(new[] { Id("a"), Id("b") }, found.Select(o => (string)o["ID"]).OrderBy(i => i));
            Assert.All(found, o => Assert.Equal(new[] { "geo" }, Sections(o)));
            // Workpiece d was stored with geo and qa, yet a query without -i returns no sections.
            Assert.Empty(Sections(Query("--workpiece", $"ID = '{Id("d")}'").Single()));
        }

        [Fact]
        public void DeleteRemovesTheNamedSectionsThenAllSectionsThenTheObject()
        {
            var wp = Id("wp");
            Run("add", "--workpiece", "-f", Json("a.json", $$"""{"ID":"{{wp}}","AppData":{"geo":{},"qa":{},"x":{} } }"""));
            var where = $"ID = '{wp}'";

            // Deletion narrows in three steps: -i qa drops one section, -i * drops every section
            // but keeps the object, and no -i removes the object, so the last query returns an
            // empty array.
            Run("delete", "--workpiece", "--id", wp, "-i", "qa");
            Assert.Equal(new[] { "geo", "x" }, Sections(Query("--workpiece", where, "*").Single()));
            Run("delete", "--workpiece", "--id", wp, "-i", "*");
            Assert.Empty(Sections(Query("--workpiece", where, "*").Single()));
            Run("delete", "--workpiece", "--id", wp);
            Assert.Empty(Query("--workpiece", where, "*"));
        }

        [Fact]
        public void UploadDownloadAndRemoveAFileThroughTheS3Store()
        {
            var wp = Id("wp");
            Run("add", "--workpiece", "-f", Json("a.json", $$"""{"ID":"{{wp}}"}"""));
            // The address of one resource (workpiece, geo section, key "drawing"), spread into
            // each file verb by a collection expression.
            string[] file = { "--workpiece", "--id", wp, "--appdata", "geo", "--key", "drawing" };

            // The -p rev=2 pair is stored as a string property of the resource, next to the
            // original file name.
            Run(["upload", .. file, "-f", Json("drawing.txt", "gear drawing"), "-p", "rev=2"]);
            var resource = Query("--workpiece", $"ID = '{wp}'", "geo").Single()["AppData"]["geo"]["Resources"]["drawing"];
            Assert.Equal("drawing.txt", (string)resource["OriginalFileName"]);
            Assert.Equal("2", (string)resource["Properties"]["rev"]);

            // copy.txt already exists with "old copy", and a download without -o overwrites it, as
            // the next assertion shows.
            Run(["download", .. file, "-f", Json("copy.txt", "old copy")]);
            Assert.Equal("gear drawing", File.ReadAllText(PathOf("copy.txt")));

            // Both the -o false form and the --overwrite=false form are refused with their own
            // messages. The second call first rewrites copy.txt to "old copy", so the following
            // check proves the refused download left the file untouched.
            Assert.Contains("file already exists and overwrite set to false", Fails(["upload", .. file, "-f", Json("new.txt", "new drawing"), "-o", "false"]));
            Assert.Contains("target file already exists and overwrite set to false", Fails(["download", .. file, "-f", Json("copy.txt", "old copy"), "--overwrite=false"]));
            Assert.Equal("old copy", File.ReadAllText(PathOf("copy.txt")));
            Run(["download", .. file, "-f", PathOf("copy.txt"), "-o", "true"]);
            Assert.Equal("gear drawing", File.ReadAllText(PathOf("copy.txt")));

            // Removal empties the section's Resources object but keeps it present.
            Run(["remove", .. file]);
            Assert.Empty((JObject)Query("--workpiece", $"ID = '{wp}'", "geo").Single()["AppData"]["geo"]["Resources"]);
        }

        [Fact]
        public void MissingFilesAndUnknownIDsAreReportedAsSuch()
        {
            var wp = Id("wp");
            Run("add", "--workpiece", "-f", Json("a.json", $$"""{"ID":"{{wp}}"}"""));
            string[] file = { "--workpiece", "--id", wp, "--appdata", "geo", "--key", "never" };

            // Each case fails with a distinct message: a missing input file for add, a missing
            // local file for upload, a key never uploaded for download, and an ID the server does
            // not know for compare's -a.
            Assert.Contains("file name invalid", Fails("add", "--workpiece", "-f", PathOf("missing.json")));
            Assert.Contains("specified file does not exist", Fails(["upload", .. file, "-f", PathOf("missing.txt")]));
            Assert.Contains("requested file does not exist", Fails(["download", .. file, "-f", PathOf("copy.txt")]));
            Assert.Contains("input ID is not a valid object reference", Fails("compare", "--workpiece", "-a", Id("unknown"), "-b", PathOf("a.json"), "-f", PathOf("diff.txt")));
        }

        [Fact]
        public void CompareReadsTheFirstObjectFromTheServerByItsID()
        {
            var wp = Id("wp");
            Run("add", "--workpiece", "-f", Json("a.json", $$"""{"ID":"{{wp}}","Description":"stored"}"""));

            // The -a argument is a stored ID and -b a local file, so "stored" appears as the
            // original value and "edited" as the new one.
            Run("compare", "--workpiece", "-a", wp, "-b", Json("b.json", $$"""{"ID":"{{wp}}","Description":"edited"}"""), "-f", PathOf("diff.txt"));
            var text = File.ReadAllText(PathOf("diff.txt"));
            // The diff file holds the JSON amid other text, so the part from the first '{' through
            // the last '}' is cut out before parsing.
            var diff = JObject.Parse(text.Substring(text.IndexOf('{'), text.LastIndexOf('}') - text.IndexOf('{') + 1));
            Assert.Equal("stored", (string)diff["Changed"]["Description"]["OriginalValue"]);
            Assert.Equal("edited", (string)diff["Changed"]["Description"]["Value"]);
        }

        [Fact]
        public void GraphBuildsTheTreesFromTheObjectLinks()
        {
            // The links form a chain: the workpiece's JobID, the feature's WorkpieceID and the
            // process's FeatureID. The two nominals attach by ParentType and ParentID, one to the
            // feature and one to the process.
            string job = Id("job"), wp = Id("wp"), f = Id("f"), p = Id("p");
            Run("add", "--job", "-f", Json("j.json", $$"""{"ID":"{{job}}"}"""));
            Run("add", "--workpiece", "-f", Json("w.json", $$"""{"ID":"{{wp}}","JobID":"{{job}}"}"""));
            Run("add", "--feature", "-f", Json("f.json", $$"""{"ID":"{{f}}","WorkpieceID":"{{wp}}"}"""));
            Run("add", "--process", "-f", Json("p.json", $$"""{"ID":"{{p}}","FeatureID":"{{f}}"}"""));
            Run("add", "--nominal", "-f", Json("n.json", $$"""{"ID":"{{Id("nf")}}","ParentType":"Feature","ParentID":"{{f}}"}"""));
            Run("add", "--nominal", "-f", Json("m.json", $$"""{"ID":"{{Id("np")}}","ParentType":"Process","ParentID":"{{p}}"}"""));

            JToken Graph(params string[] args)
            {
                Run(["graph", .. args, "-f", PathOf("graph.json")]);
                return Read("graph.json");
            }
            // The path runs job, then its single workpiece, then its single feature. With
            // --nominals the feature carries its own nominal and its process child carries the
            // other.
            var feature = Graph("--job", "--id", job, "--nominals")["Children"].Single()["Children"].Single();
            Assert.Equal(f, (string)feature["Feature"]["ID"]);
            Assert.Equal(Id("nf"), (string)feature["Nominals"].Single()["ID"]);
            Assert.Equal(Id("np"), (string)feature["Children"].Single()["Nominals"].Single()["ID"]);
            // Without --nominals the Nominals array is still present but empty.
            Assert.Empty(Graph("--job", "--id", job)["Children"][0]["Children"][0]["Nominals"]);
            // Rooted at the workpiece, the process sits two levels down, under the feature.
            Assert.Equal(p, (string)Graph("--workpiece", "--id", wp)["Children"][0]["Children"][0]["Process"]["ID"]);
            Assert.Equal(Id("nf"), (string)Graph("--feature", "--id", f, "--nominals")["Nominals"].Single()["ID"]);
            Assert.Equal(Id("np"), (string)Graph("--process", "--id", p, "--nominals")["Nominals"].Single()["ID"]);
        }

        [Fact]
        public void AppMetadataIsSetReadSelectedAndDeleted()
        {
            var type = Id("Gear");
            // Both entries share Type and ID but differ in SubType. Get with Spur therefore
            // returns only the first, while select by type alone returns both.
            Run("appmetadata", "--set", "-f", Json("a.json", $$"""{"Type":"{{type}}","SubType":"Spur","ID":"geo","RequiredStrings":["d"]}"""));
            Run("appmetadata", "--set", "-f", Json("b.json", $$"""{"Type":"{{type}}","SubType":"Helical","ID":"geo"}"""));
            string[] key = { "--type", type, "--subtype", "Spur", "--id", "geo" };

            Run(["appmetadata", "--get", .. key, "-f", PathOf("get.json")]);
            Assert.Equal("d", (string)Read("get.json")["RequiredStrings"].Single());
            Run("appmetadata", "--select", "--type", type, "-f", PathOf("select.json"));
            Assert.Equal(2, Read("select.json").Count());
            Run(["appmetadata", "--delete", .. key]);
            Assert.Contains("no app metadata", Fails(["appmetadata", "--get", .. key, "-f", PathOf("get.json")]));
        }

        [Theory]
        [InlineData("usertaskgen")]
        [InlineData("datatransfer")]
        public void SchemesAreSetEnabledDisabledSelectedAndDeleted(string verb)
        {
            var context = Id("shop");
            string[] key = { "--context", context, "--type", "Gear", "--subtype", "Spur", "--classname", "Inspect" };
            // Select filters only by context and class name. The run-unique context keeps other
            // runs' schemes out of the result.
            string[] select = { verb, "--select", "--context", context, "--classname", "Inspect", "-f", PathOf("select.json") };
            Run(verb, "--set", "-f", Json("a.json", $$"""{"Context":"{{context}}","Type":"Gear","SubType":"Spur","ClassName":"Inspect"}"""));

            // Enable is checked through get, disable through select, and after delete, select
            // returns an empty array.
            Run([verb, "--enable", .. key]);
            Run([verb, "--get", .. key, "-f", PathOf("get.json")]);
            Assert.True((bool)Read("get.json")["Enabled"]);
            Run([verb, "--disable", .. key]);
            Run(select);
            Assert.False((bool)Read("select.json").Single()["Enabled"]);
            Run([verb, "--delete", .. key]);
            Run(select);
            Assert.Empty(Read("select.json"));
        }

        [Fact]
        public void ClientObjectRegistryEntriesFormATreeByTheirParentGroup()
        {
            string root = Id("plant"), line = Id("line"), cell = Id("cell");
            // Plant is the root with no ParentGroupID. Line and Cell each point at the group
            // above, and each level has its own class name.
            Run("clientobjectregistry", "--set", "-f", Json("a.json", $$"""{"ClassName":"Plant","GroupID":"{{root}}"}"""));
            Run("clientobjectregistry", "--set", "-f", Json("b.json", $$"""{"ClassName":"Plant.Line","GroupID":"{{line}}","ParentGroupID":"{{root}}"}"""));
            Run("clientobjectregistry", "--set", "-f", Json("c.json", $$"""{"ClassName":"Plant.Cell","GroupID":"{{cell}}","ParentGroupID":"{{line}}"}"""));

            // The tree from the root has exactly one child, line, whose only child is cell. Select
            // with the root's class and group returns only the root entry.
            Run("clientobjectregistry", "--tree", "--classname", "Plant", "--groupid", root, "-f", PathOf("tree.json"));
            var lineNode = Read("tree.json")["Children"].Single();
            Assert.Equal(line, (string)lineNode["Entry"]["GroupID"]);
            Assert.Equal(cell, (string)lineNode["Children"].Single()["Entry"]["GroupID"]);
            Run("clientobjectregistry", "--select", "--classname", "Plant", "--groupid", root, "-f", PathOf("select.json"));
            Assert.Equal(root, (string)Read("select.json").Single()["GroupID"]);

            // Get and delete address the Line entry by its own class name and group.
            string[] key = { "--classname", "Plant.Line", "--groupid", line };
            Run(["clientobjectregistry", "--get", .. key, "-f", PathOf("get.json")]);
            Assert.Equal(root, (string)Read("get.json")["ParentGroupID"]);
            Run(["clientobjectregistry", "--delete", .. key]);
            Assert.Contains("no client object registry entry", Fails(["clientobjectregistry", "--get", .. key, "-f", PathOf("get.json")]));
        }

        [Fact]
        public void UserTasksAreAddedListedWhileOpenAndDeleted()
        {
            string started = Id("started"), done = Id("done");
            // Context "shop" is not run-unique, so the checks test containment rather than exact
            // lists.
            Run("usertask", "--add", "-f", Json("a.json", $$"""{"ID":"{{started}}","Context":"shop","Status":"Started"}"""));
            Run("usertask", "--add", "-f", Json("b.json", $$"""{"ID":"{{done}}","Context":"shop","Status":"Completed"}"""));
            // Get with no filter lists only open tasks, so the Completed task is left out.
            string[] Open()
            {
                Run("usertask", "--get", "-f", PathOf("tasks.json"));
                return Read("tasks.json").Select(t => (string)t["ID"]).ToArray();
            }

            Assert.Contains(started, Open());
            Assert.DoesNotContain(done, Open());
            // The -u Status form changes only Status, moving the done task back to New, after
            // which it is listed again.
            Run("usertask", "--add", "-u", "Status", "-f", Json("c.json", $$"""{"ID":"{{done}}","Context":"shop","Status":"New"}"""));
            Assert.Contains(done, Open());
            // Delete needs both the ID and the context.
            Run("usertask", "--delete", "--id", started, "--context", "shop");
            Assert.DoesNotContain(started, Open());
        }
    }
}
