/*
 * Runs the CLI end to end through MainClass.Main on files in a temporary folder of each test. The
 * tests cover help output and the dump, validate and compare verbs, and read back the files each
 * verb writes. Help text is caught by redirecting Console.Error once when the module loads, and
 * tests run one at a time because that writer is shared. DumpSample writes a sample asset
 * document, which other tests edit to build invalid or differing inputs.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Gems.Enterprise.gProduction.CLI;
using Newtonsoft.Json.Linq;
using Xunit;

// Main writes help to the shared Console.Error, so these tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gems.Cli.Tests
{
    /// <summary>
    /// The parser keeps the Console.Error it finds at its first use, so the capture is set before
    /// any test runs.
    /// </summary>
    internal static class HelpCapture
    {
        internal static readonly StringWriter Writer = new StringWriter();

        [ModuleInitializer]
        internal static void Start() => Console.SetError(Writer);
    }

    /// <summary>
    /// Runs the program as a user does, through MainClass.Main, on files made in a fresh folder.
    /// </summary>
    public class CliJobTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance per test, so each test gets its own folder, and Dispose
        /// deletes it with everything written into it.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory("gems-cli-").FullName;

        public void Dispose() => Directory.Delete(_dir, true);

        private string PathOf(string name) => Path.Combine(_dir, name);

        private static int Run(params string[] args) => MainClass.Main(args);

        private static string HelpOf(params string[] args)
        {
            // Clearing the shared builder first means the returned text holds only the help
            // printed by this one run.
            HelpCapture.Writer.GetStringBuilder().Clear();
            Run(args);
            return HelpCapture.Writer.ToString();
        }

        private JObject DumpSample(string name)
        {
            // Main must return 1 for the sample dump before the file is parsed.
            Assert.Equal(1, Run("dump", "--asset", "--sample", "-f", PathOf(name)));
            return JObject.Parse(File.ReadAllText(PathOf(name)));
        }

        [Fact]
        public void HelpListsTheVerbsAndEachVerbsOptions()
        {
            Assert.Contains("compare", HelpOf());
            var validate = HelpOf("validate", "--help");
            Assert.Contains("--schema", validate);
            Assert.Contains("--url", validate);
        }

        [Fact]
        public void DumpWritesTheSchemaAndASampleOfAType()
        {
            Run("dump", "--asset", "-f", PathOf("schema.json"));
            var schema = JObject.Parse(File.ReadAllText(PathOf("schema.json")));
            Assert.NotNull(schema["properties"]["OEM"]);
            Assert.NotNull(schema["properties"]["AppData"]);

            // The sample carries a concrete Type value, which shows that --sample writes an
            // instance rather than a schema.
            Assert.Equal("Cylindrical Machine", (string)DumpSample("sample.json")["Type"]);
        }

        [Fact]
        public void DumpOfTheClientObjectRegistryReachesItsOwnBranch()
        {
            Run("dump", "--clientobjectregistry", "-f", PathOf("registry.json"));
            Assert.Equal("ClientObjectRegistryEntry", (string)JObject.Parse(File.ReadAllText(PathOf("registry.json")))["title"]);
        }

        [Fact]
        public void DumpCustomInfersASchemaAndTypeScriptFromASample()
        {
            File.WriteAllText(PathOf("sample.json"), "{\"name\":\"gear\",\"teeth\":32}");
            Run("dump", "--custom", "--json", PathOf("sample.json"), "-f", PathOf("schema.json"), "--ts", PathOf("Gear.ts"));

            // The sample gives 32, a whole number, so teeth is typed integer in the inferred
            // schema, and the TypeScript output declares a class Gear.
            Assert.Equal("integer", (string)JObject.Parse(File.ReadAllText(PathOf("schema.json")))["properties"]["teeth"]["type"]);
            Assert.Contains("export class Gear", File.ReadAllText(PathOf("Gear.ts")));
        }

        [Fact]
        public void ValidateWritesTheErrorsOfAnInvalidDocumentOnly()
        {
            var sample = DumpSample("asset.json");
            Run("validate", "--asset", "-f", PathOf("asset.json"));
            // A valid document leaves no errors.txt, so the file appears only when validation
            // finds errors; it is looked for in the folder of the input.
            Assert.False(File.Exists(PathOf("errors.txt")));

            // Two faults are added: TimeStamp becomes a number and an integer field becomes a
            // string. Each is reported by its JSON path, with nested AppData keys joined by dots.
            sample["TimeStamp"] = 5;
            sample["AppData"]["mydata"]["Integers"]["count"] = "many";
            File.WriteAllText(PathOf("asset.json"), sample.ToString());
            Run("validate", "--asset", "-f", PathOf("asset.json"));
            var errors = File.ReadAllText(PathOf("errors.txt"));
            Assert.Contains("#/TimeStamp", errors);
            Assert.Contains("#/AppData.mydata.Integers.count", errors);
        }

        [Fact]
        public void ValidateCustomUsesTheGivenSchema()
        {
            // The schema requires an integer teeth and the document gives a string, so the error
            // comes from the given schema alone.
            File.WriteAllText(PathOf("schema.json"), "{\"type\":\"object\",\"properties\":{\"teeth\":{\"type\":\"integer\"}},\"required\":[\"teeth\"]}");
            File.WriteAllText(PathOf("doc.json"), "{\"teeth\":\"many\"}");
            Run("validate", "--custom", "--schema", PathOf("schema.json"), "-f", PathOf("doc.json"));
            Assert.Contains("#/teeth", File.ReadAllText(PathOf("errors.txt")));
        }

        [Fact]
        public void ValidateAppMetadataIsAccepted()
        {
            // A numeric Type is rejected, so --appmetadata picks a schema that constrains Type.
            File.WriteAllText(PathOf("meta.json"), "{\"Type\":5}");
            Run("validate", "--appmetadata", "-f", PathOf("meta.json"));
            Assert.Contains("#/Type", File.ReadAllText(PathOf("errors.txt")));
        }

        [Fact]
        public void CompareReportsObjectChangesAndFiltersAppData()
        {
            // Both files start from the same sample. b changes OEM, two mydata strings that hold
            // JSON text, and one plain string under yourdata.
            var a = DumpSample("a.json");
            a["AppData"]["mydata"]["Strings"]["cfg"] = "{\"speed\":1}";
            a["AppData"]["mydata"]["Strings"]["note"] = "{\"text\":1}";
            File.WriteAllText(PathOf("a.json"), a.ToString());
            var b = (JObject)a.DeepClone();
            b["OEM"] = "Other Works";
            b["AppData"]["mydata"]["Strings"]["cfg"] = "{\"speed\":2}";
            b["AppData"]["mydata"]["Strings"]["note"] = "{\"text\":2}";
            b["AppData"]["yourdata"]["Strings"]["x1"] = "changed";
            File.WriteAllText(PathOf("b.json"), b.ToString());

            Run("compare", "--asset", "-a", PathOf("a.json"), "-b", PathOf("b.json"), "-f", PathOf("all.txt"));
            var all = File.ReadAllText(PathOf("all.txt"));
            Assert.Contains("\"OriginalValue\": \"The Selderio Works\"", all);
            // Without -i no AppData section is compared, so no mydata line appears, while the OEM
            // change shows its original value.
            Assert.DoesNotContain("appdata mydata", all);

            // -i selects the mydata section and -s selects the cfg key, so only the speed change
            // is diffed and note and yourdata stay out.
            Run("compare", "--asset", "-a", PathOf("a.json"), "-b", PathOf("b.json"), "-i", "mydata", "-s", "cfg", "-f", PathOf("some.txt"));
            var some = File.ReadAllText(PathOf("some.txt"));
            Assert.Contains("Information: comparing appdata mydata", some);
            Assert.Contains("\"speed\"", some);
            Assert.DoesNotContain("\"text\"", some);
            Assert.DoesNotContain("yourdata", some);
        }

        [Fact]
        public void CompareJsonDiffsTwoPlainFilesFromAToB()
        {
            File.WriteAllText(PathOf("a.json"), "{\"x\":1,\"gone\":true}");
            File.WriteAllText(PathOf("b.json"), "{\"x\":2,\"new\":\"n\"}");
            Run("compare", "--json", "-a", PathOf("a.json"), "-b", PathOf("b.json"), "-f", PathOf("out.txt"));

            var text = File.ReadAllText(PathOf("out.txt"));
            // Text comes before the JSON diff in the output, so parsing starts at the first brace.
            var diff = JObject.Parse(text.Substring(text.IndexOf('{')));
            Assert.Equal(2, (int)diff["Changed"]["x"]["Value"]);
            Assert.Equal(1, (int)diff["Changed"]["x"]["OriginalValue"]);
            Assert.True((bool)diff["Removed"]["gone"]);
            Assert.Equal("n", (string)diff["Added"]["new"]);
        }

        [Fact]
        public void CompareCustomIsAccepted()
        {
            DumpSample("a.json");
            Run("compare", "--custom", "-a", PathOf("a.json"), "-b", PathOf("a.json"), "-f", PathOf("out.txt"));
            Assert.Contains("no differences found in specified custom objects", File.ReadAllText(PathOf("out.txt")));
        }
    }
}
