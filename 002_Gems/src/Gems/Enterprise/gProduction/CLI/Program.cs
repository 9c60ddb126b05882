/*
 * Runs a command-line front end over gProductionClient. Main parses a verb with CommandLineParser,
 * and MapResult hands the matching options object to one RunXAndReturnExitCode handler. Most
 * handlers build a client from an optional URL, pick a branch from the first true object-type
 * flag, and move JSON between local files and client calls: input is read with ServiceStack.Text
 * and output is written with Newtonsoft.Json. The compare handler diffs two objects loaded from
 * files or IDs, the graph handler prunes object trees through private node classes, and dump
 * writes JSON schemas or filled-in samples. Separate static methods turn the parser's generated
 * help text into Markdown tables.
 */
using CommandLine;
using CommandLine.Text;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Gems.Enterprise.gProduction.Client;
using Newtonsoft.Json;
using Gems.Client;
using NJsonSchema;
using Newtonsoft.Json.Schema;
using Newtonsoft.Json.Schema.Generation;
using Newtonsoft.Json.Linq;
using ServiceStack.Text;
using JsonSerializer = ServiceStack.Text.JsonSerializer;

namespace Gems.Enterprise.gProduction.CLI
{
    /// <summary>
    /// All members are static and no fields exist, so handlers share no state between calls. Each
    /// call creates its own client, serializer settings and option lists.
    /// </summary>
    class MainClass
    {
        /// <summary>
        /// Turns the help screen that CommandLineParser builds for one verb into a Markdown table
        /// with Name, Required and Description columns. The help text is split into lines. Each
        /// line is split on runs of two spaces into an option name and a description, and
        /// continuation lines are joined onto the previous option. Rows are then written in the
        /// dictionary's enumeration order.
        /// </summary>
        private static string CreateCommandMarkdown<T>(string name, string text, ParserResult<T> result)
        {
            // The 80 passed to AutoBuild is the maximum display width, so long descriptions wrap
            // onto extra lines that the loop below has to rejoin. Splitting on both CRLF and LF
            // handles either newline style, and removing empty entries drops blank lines before
            // parsing.
            string[] lines =
            HelpText.AutoBuild<T>(result, 
                                  (h) => 
                                  {
                                      // With no blank line after each option, every remaining line
                                      // is either an option line or a wrapped continuation of one,
                                      // which is the only shape the parsing loop handles.
                                      h.AdditionalNewLineAfterOption = false;
                                      h.Heading = string.Empty;
                                      h.Copyright = string.Empty;
                                      // The configuring lambda must return a HelpText.
                                      // DefaultParsingErrorsHandler adds the result's error text
                                      // to it before it is returned.
                                      return HelpText.DefaultParsingErrorsHandler(result, h); 
                                  }, 80).ToString()
            .Split(new string[]{"\r\n", "\n"}, StringSplitOptions.RemoveEmptyEntries);


            // Maps each option's name column, for example "-f, --file", to its full description
            // text. Keys are kept exactly as the parser printed them, with short and long forms
            // together.
            Dictionary<string,string> parms = new Dictionary<string, string>();

            // Holds the last option name seen. It stays empty until the first option line, so a
            // single-column line that comes before any option is never treated as a continuation.
            string parm = string.Empty;

            // Lines are processed strictly in order, because a continuation only makes sense
            // relative to the option line just before it.
            for (int i = 0; i < lines.Length; i++)
            {
                
                // Splitting on double spaces separates the name column from the description
                // column. For example, "  -f, --file    Required. Output file." gives ["-f,
                // --file", "Required. Output file."], while an indented wrapped line "      more
                // text" gives a single piece.
                string[] split = lines[i].Split(new string[] { "  " }, StringSplitOptions.RemoveEmptyEntries);

                // A one-piece line that follows an option is a wrapped continuation. It is trimmed
                // and appended after one space, so "Output" followed by a line "file." becomes
                // "Output file." under the same key.
                if (split.Count() == 1 && parm != string.Empty)
                {
                    parms[parm] = parms[parm] + " " + split[0].Trim();
                }
                else
                {
                    // Any other line starts a new option. Add throws on a repeated name, and
                    // split[1] must exist, so every non-continuation line has to carry both a name
                    // column and a description column.
                    parm = split[0].Trim();
                    parms.Add(parm, split[1].Trim());
                }
            }


            StringBuilder builder = new StringBuilder();

            // The header and separator rows are fixed text, and their three columns match the
            // three cells written for each option below.
            builder.AppendLine("# Parameters");
            builder.AppendLine("| Name | Required | Description |");
            builder.AppendLine("| --- | --- | --- |");

            // Each dictionary entry becomes one table row. The key goes into the Name cell and the
            // processed description into the last cell.
            foreach (KeyValuePair<string, string> pair in parms)
            {
                // Rows default to not required. CommandLineParser puts "Required. " in front of
                // the help text of options marked as required, and that marker is what flips the
                // flag.
                string required = "No";
                string description = pair.Value;

                // The test looks for the marker with its trailing space, but Replace removes
                // "Required." without the space. A description "Required. Output file." therefore
                // becomes " Output file." with a leading space, and Required is set to Yes.
                if (pair.Value.IndexOf("Required. ") >= 0)
                {
                    description = pair.Value.Replace("Required.", "");
                    required = "Yes";
                }

                // Cells are joined by plain concatenation with " | " separators, so the row text
                // is exactly the key, the Yes/No flag and the processed description.
                builder.AppendLine("| " + pair.Key + " | " + required + " | " + description + " |");
            }
            
            
            return builder.ToString();
        }

        /// <summary>
        /// Returns a fixed Markdown page listing command names and one-line descriptions. Nothing
        /// here reads the parser or the option classes, so the table changes only when these
        /// strings are edited.
        /// </summary>
        public static string CreateCLIMarkdown()
        {
             StringBuilder builder = new StringBuilder();

            // The page starts with a title, a blank line and a Commands section, followed by a
            // two-column table of name and description.
            builder.AppendLine("# Gems.Enterprise.gProduction.CLI Commands");
            builder.AppendLine();
            builder.AppendLine("## Commands");
            builder.AppendLine("| Name | Description |");
            builder.AppendLine("| --- | --- |");

            // Only the add row carries a target path after its name. Every other row has a bare
            // command name.
            builder.AppendLine("| [add] (/Gems-Data-Hub/gProduction/CLI/Enterprise/Gems.Enterprise.gProduction.CLI/add-Command) | Add/Update object in Gems Data Hub. |");
            builder.AppendLine("| delete | Dump an object schema or sample for development. |");
            builder.AppendLine("| query | Queries a set of objects from the Gems Data Hub. |");
            builder.AppendLine("| upload | Upload a file to the Gems Data Hub and associate to the specified object. |");
            builder.AppendLine("| remove | Remove the file from the Gems Data Hub associated to the specified object. No exception is thrown if file does not exist. |");
            builder.AppendLine("| download | Download a file from the Gems Data Hub associated with the specified object. |");
            builder.AppendLine("| dump | Dump an object schema or sample for development. |");
            builder.AppendLine("| appmetadata | Manage validation metadata for an app data section. |");

            return builder.ToString();
        }

        /// <summary>
        /// Writes one command.&lt;verb&gt;.md file per listed verb into path, creating the folder
        /// first. Each verb is parsed as "&lt;verb&gt; --help", so the parser returns a not-parsed
        /// result carrying the help request, which CreateCommandMarkdown turns into a table.
        /// Existing files with the same names are overwritten by WriteAllText.
        /// </summary>
        public static void GenerateMarkdownFiles(string path)
        {
            // CreateDirectory also creates any missing parent folders, so a nested output path
            // works on the first run.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            
            // Setting HelpWriter to null stops the parser from printing help to the console. The
            // requested help then exists only in the returned result that is handed to
            // CreateCommandMarkdown.
            Parser parser = new Parser((with) =>
                {
                    with.HelpWriter = null;
                });

            // The parser can only build help for a verb whose options class is in this type list.
            // The list has eight types, so verbs that Main accepts but that are not listed here
            // get no Markdown file from this method.
            ParserResult<object> result = parser.ParseArguments<AddOptions, DeleteOptions, QueryOptions, DumpOptions, UploadOptions, RemoveOptions, DownloadOptions, AppMetadataOptions>(new string[] { "dump", "--help" });

            // The verb in the argument array and the one in the output file name are separate
            // literals, so both must be changed together when a verb is renamed or added.
            string text = CreateCommandMarkdown("dump", "Dump an object schema or sample for development.", result);
            File.WriteAllText(Path.Combine(path, "command.dump.md"), text);



            result = parser.ParseArguments<AddOptions, DeleteOptions, QueryOptions, DumpOptions, UploadOptions, RemoveOptions, DownloadOptions, AppMetadataOptions>(new string[] { "upload", "--help" });

            text = CreateCommandMarkdown("upload", "Upload a file to the Gems Data Hub and associate to the specified object.", result);
            File.WriteAllText(Path.Combine(path, "command.upload.md"), text);

            result = parser.ParseArguments<AddOptions, DeleteOptions, QueryOptions, DumpOptions, UploadOptions, RemoveOptions, DownloadOptions, AppMetadataOptions>(new string[] { "remove", "--help" });

            text = CreateCommandMarkdown("remove", "Remove the file from the Gems Data Hub associated to the specified object. No exception is thrown if file does not exist.", result);
            File.WriteAllText(Path.Combine(path, "command.remove.md"), text);

            result = parser.ParseArguments<AddOptions, DeleteOptions, QueryOptions, DumpOptions, UploadOptions, RemoveOptions, DownloadOptions, AppMetadataOptions>(new string[] { "download", "--help" });

            text = CreateCommandMarkdown("download", "Download a file from the Gems Data Hub associated with the specified object.", result);
            File.WriteAllText(Path.Combine(path, "command.download.md"), text);


            result = parser.ParseArguments<AddOptions, DeleteOptions, QueryOptions, DumpOptions, UploadOptions, RemoveOptions, DownloadOptions, AppMetadataOptions>(new string[] { "delete", "--help" });

            // The same parser instance is reused for every verb. Each ParseArguments call stands
            // alone, and the previous result is simply replaced before the next file is written.
            text = CreateCommandMarkdown("delete", "Delete object from Gems Data Hub.", result);
            File.WriteAllText(Path.Combine(path, "command.delete.md"), text);

            result = parser.ParseArguments<AddOptions, DeleteOptions, QueryOptions, DumpOptions, UploadOptions, RemoveOptions, DownloadOptions, AppMetadataOptions>(new string[] { "query", "--help" });

            text = CreateCommandMarkdown("query", "Queries a set of objects from the Gems Data Hub.", result);
            File.WriteAllText(Path.Combine(path, "command.query.md"), text);

            result = parser.ParseArguments<AddOptions, DeleteOptions, QueryOptions, DumpOptions, UploadOptions, RemoveOptions, DownloadOptions, AppMetadataOptions>(new string[] { "add", "--help" });

            text = CreateCommandMarkdown("add", "Add/Update object in Gems Data Hub.", result);
            File.WriteAllText(Path.Combine(path, "command.add.md"), text);

            result = parser.ParseArguments<AddOptions, DeleteOptions, QueryOptions, DumpOptions, UploadOptions, RemoveOptions, DownloadOptions, AppMetadataOptions>(new string[] { "appmetadata", "--help" });

            text = CreateCommandMarkdown("appmetadata", "Manage validation metadata for an app data section.", result);
            File.WriteAllText(Path.Combine(path, "command.appmetadata.md"), text);
        }
        
        
        /// <summary>
        /// Entry point. With no arguments the general help is shown by parsing "--help" instead.
        /// Parser.Default writes help and error text to the console. MapResult then calls the one
        /// lambda whose options type matches the parsed verb, and every parse failure, including a
        /// help request, goes to the errs branch.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                args = new string[] {"--help"};
            }
            
            // The parser chooses among these fifteen options types by verb name. Adding a command
            // means adding its options class here and a matching lambda in MapResult below.
            var result = Parser.Default.ParseArguments<AddOptions, DeleteOptions, QueryOptions, DumpOptions, UploadOptions, RemoveOptions, DownloadOptions, AppMetadataOptions, ValidateOptions, UserTaskGenOptions, DataTransferOptions, ClientObjectRegistryOptions, UserTaskOptions, GraphOptions, CompareOptions>(args);

                // Each handler returns 1 when it finishes, and parse failures also give 1. A
                // failing handler throws instead, so its error leaves Main as an unhandled
                // exception rather than as an exit code.
                return result.MapResult(
                    (AddOptions opts) => RunAddAndReturnExitCode(opts),
                    (DeleteOptions opts) => RunDeleteAndReturnExitCode(opts),
                    (QueryOptions opts) => RunQueryAndReturnExitCode(opts),
                    (UploadOptions opts) => RunUploadAndReturnExitCode(opts),
                    (RemoveOptions opts) => RunRemoveAndReturnExitCode(opts),
                    (DownloadOptions opts) => RunDownloadAndReturnExitCode(opts),
                    (DumpOptions opts) => RunDumpAndReturnExitCode(opts),
                    (AppMetadataOptions opts) => RunAppMetadataAndReturnExitCode(opts),
                    (ValidateOptions opts) => RunValidateAndReturnExitCode(opts),
                    (UserTaskGenOptions opts) => RunUserTaskGenAndReturnExitCode(opts),
                    (DataTransferOptions opts) => RunDataTransferAndReturnExitCode(opts),
                    (ClientObjectRegistryOptions opts) => RunClientObjectRegistryAndReturnExitCode(opts),
                    (UserTaskOptions opts) => RunUserTaskAndReturnExitCode(opts),
                    (GraphOptions opts) => RunGraphAndReturnExitCode(opts),
                    (CompareOptions opts) => RunCompareAndReturnExitCode(opts),
                    errs => 1);
        }

        /// <summary>
        /// Local tree shapes used only by the graph handler. The client's DTO tree is serialized
        /// and read back into these classes, and Json.NET ignores JSON members that a class does
        /// not declare, so only the node object, its children and its nominals reach the written
        /// file.
        /// </summary>
        private class ProcessObjectTreeNode
        {
            public ProcessObjectTreeNode()
            {
                // The list starts empty, so a node whose JSON has no Nominals member still
                // serializes as an empty array rather than null.
                Nominals = new List<NominalObject>();
            }
            public ProcessObject Process { get; set; }
            public List<NominalObject> Nominals { get; set; }
        }

        /// <summary>
        /// A feature level node holds process nodes plus nominals attached at the feature level.
        /// </summary>
        private class FeatureObjectTreeNode
        {
            public FeatureObjectTreeNode()
            {
                // Both lists start empty for the same reason as in the process node: a missing
                // JSON member then becomes an empty array in the output.
                Children = new List<ProcessObjectTreeNode>();
                Nominals = new List<NominalObject>();
            }
            public FeatureObject Feature { get; set; }
            public List<ProcessObjectTreeNode> Children { get; set; }

            public List<NominalObject> Nominals { get; set; }
        }

        /// <summary>
        /// A workpiece level node holds feature nodes plus nominals attached at the workpiece
        /// level.
        /// </summary>
        private class WorkpieceObjectTreeNode
        {
            public WorkpieceObjectTreeNode()
            {
                Children = new List<FeatureObjectTreeNode>();
                Nominals = new List<NominalObject>();
            }
            public WorkpieceObject Workpiece { get; set; }
            public List<FeatureObjectTreeNode> Children { get; set; }

            public List<NominalObject> Nominals { get; set; }
        }

        /// <summary>
        /// The root of the job graph keeps workpiece children but has no nominals list, so no
        /// nominals can be kept at the job level after the round trip.
        /// </summary>
        private class JobObjectTreeNode
        {
            public JobObjectTreeNode()
            {
                Children = new List<WorkpieceObjectTreeNode>();
            }
            public JobObject Job { get; set; }
            public List<WorkpieceObjectTreeNode> Children { get; set; }
        }

        /// <summary>
        /// Loads one object for compare. Input is treated as a file path when that file exists and
        /// as an object ID otherwise. IDs go through queryMethod with a filter string and the
        /// include list. Files are read with Json.NET, and their AppData sections are pruned here
        /// to match the include list. The caller always gets a non-null object or an exception.
        /// </summary>
        private static T GetObjectToCompare<T>(string input, string includes, Func<string, List<string>, IEnumerable<T>> queryMethod) where T : ClientObject
        {
            // An existing file always wins. An ID that happens to match a file name in the working
            // directory is read as a file.
            bool isID = !File.Exists(input);
            // read in object from input string or file
            T loaded;
            
            // The includes option is split on commas and each name is trimmed, so "mydata,
            // yourdata" becomes ["mydata", "yourdata"]. A null option gives a null list, which the
            // file branch treats as keeping no AppData.
            List<string> stringIncludes = includes != null ? includes.Split(new char[] {','}, StringSplitOptions.RemoveEmptyEntries).ToList() : null;

            if (stringIncludes != null)
            {
                for (int i = 0; i < stringIncludes.Count; i++)
                {
                    stringIncludes[i] = stringIncludes[i].Trim();
                }
            }


            if (isID)
            {
                // The ID is placed in single quotes inside the filter text, so input abc gives ID
                // = 'abc'. Only the first match is used.
                loaded = queryMethod("ID = '" + input + "'", stringIncludes).FirstOrDefault();

                // An unmatched ID and a mistyped file path look the same at this point, so the
                // error message names both possibilities.
                if (loaded == null)
                {
                    throw new Exception("input ID is not a valid object reference or file name");
                }
            }
            else
            {
                try
                {
                    // Deserialization and the pruning below share one try block. Any failure in
                    // either step is reported as an invalid JSON file, with the inner message
                    // appended.
                    loaded = JsonConvert.DeserializeObject<T>(File.ReadAllText(input));

                    if (stringIncludes == null)
                    {
                        // With no include list, every AppData section is removed before
                        // comparison.
                        loaded.AppData.Clear();
                    }
                    else if (!stringIncludes.Contains("*"))
                    {
                        // A "*" in the list keeps every section. Otherwise the keys are copied
                        // with ToList first, because removing entries from AppData while
                        // enumerating its live key collection would throw.
                        foreach (string key in loaded.AppData.Keys.ToList())
                        {
                            if (!stringIncludes.Contains(key))
                            {
                                loaded.AppData.Remove(key);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("input file not a valid json file - exception" + "\r\n " + e.Message);
                }
            }
            return loaded;
        }

        /// <summary>
        /// Diffs two arbitrary JSON files without any object typing. Each file must exist and parse
        /// as JSON, and each failure names the offending file. The differentiator receives jsonb
        /// first and jsona second, and the diff is returned as text, or null when the
        /// differentiator returns null.
        /// </summary>
        private static string DoJsonCompare(string inputa, string inputb)
        {
            if (!File.Exists(inputa))
            {
                throw new Exception("input file " + inputa + " was not found");
            }
            JToken jsona;
            try
            {
                // JToken.Parse accepts any JSON root, so objects, arrays and scalars can all be
                // compared.
                jsona = JToken.Parse(File.ReadAllText(inputa));
            }
            catch (Exception e)
            {
                throw new Exception("input file " + inputa + " not a valid json file - exception" + "\r\n " + e.Message);
            }

            if (!File.Exists(inputb))
            {
                throw new Exception("input file " + inputb + " was not found");
            }
            JToken jsonb;
            try
            {
                jsonb = JToken.Parse(File.ReadAllText(inputb));
            }
            catch (Exception e)
            {
                throw new Exception("input file " + inputb + " not a valid json file - exception" + "\r\n " + e.Message);
            }

            // The detailed output mode and true are passed here and in every other Differentiate
            // call in this file, so all compare output shares one format.
            JToken diff = JsonCompare.JsonDifferentiator.Differentiate(jsonb, jsona, JsonCompare.OutputMode.Detailed, true);

            // A null diff becomes a null return. The caller passes it to AppendLine, which then
            // writes only a line break.
            return diff?.ToString();
        }

        /// <summary>
        /// Builds the text report for the compare command. For typed objects it loads both sides
        /// and pulls AppData strings that parse as JSON out into side tables. It diffs the rest of
        /// each object as whole JSON, then diffs each extracted JSON string against the same
        /// section and key from -b. The -a side drives the per-string pass, so a JSON string found
        /// only in -b is removed from the object diff and never listed.
        /// </summary>
        private static string DoCompare<T>(string name, string inputa, string inputb, string includes, string strings, Func<string, List<string>, IEnumerable<T>> queryMethod) where T : ClientObject
        {
            StringBuilder builder = new StringBuilder();

            // The first report line echoes the call. Null includes or strings concatenate as empty
            // text, giving for example "compare --json -a a.json -b b.json -i  -s ".
            builder.AppendLine("compare --" + name + " -a " + inputa + " -b " + inputb + " -i " + includes + " -s " + strings);

            if (name == "json")
            {
                builder.AppendLine();
                // The inputs are swapped here, and DoJsonCompare swaps them again when it calls
                // the differentiator, so the -a file is passed first and the -b file second, the
                // same order used for typed objects below.
                builder.AppendLine(DoJsonCompare(inputb, inputa));
            }
            else
            {
                // read in object from input string or file
                T objectA = GetObjectToCompare<T>(inputa, includes, queryMethod);
                // Both sides use the same include list, so one rule decides which AppData sections
                // are loaded for -a and for -b.
                T objectB = GetObjectToCompare<T>(inputb, includes, queryMethod);
                // A blank strings option makes every string key a candidate for JSON extraction.
                // Otherwise only the listed keys, after trimming, are candidates, and unlisted
                // keys stay in the object and take part in the plain diff.
                List<string> stringKeys = string.IsNullOrWhiteSpace(strings) ? null : strings.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();

                if (stringKeys != null)
                {
                    for (int i = 0; i < stringKeys.Count; i++)
                    {
                        stringKeys[i] = stringKeys[i].Trim();
                    }
                }

                // For each AppData section, holds the string keys whose values parsed as JSON,
                // mapped to the parsed token. Every section of -a gets an entry, even an empty
                // one.
                Dictionary<string, Dictionary<string, JToken>> jsonStringsA = new Dictionary<string, Dictionary<string, JToken>>();

                foreach (string key in objectA.AppData.Keys)
                {
                    Dictionary<string, JToken> jsonStrings = new Dictionary<string, JToken>();

                    foreach (string stringKey in objectA.AppData[key].Strings.Keys)
                    {
                        // With a strings filter present, unlisted keys are skipped before any
                        // parsing, so they never leave the object.
                        if (stringKeys != null && !stringKeys.Contains(stringKey))
                        {
                            continue;
                        }

                        try
                        {
                            // Any text that JToken.Parse accepts counts as JSON, including bare
                            // numbers and literals. "12" parses to an integer token and moves
                            // here, while "v2" fails, is skipped by the empty catch, and stays as
                            // a plain string.
                            JToken token = JToken.Parse(objectA.AppData[key].Strings[stringKey]);

                            jsonStrings.Add(stringKey, token);
                        }
                        catch
                        {
                        }
                    }

                    // Removal happens after the scan because the Strings dictionary cannot change
                    // while it is being enumerated. This mutates objectA, so the JSON-valued
                    // strings appear only in the per-string diffs below.
                    foreach (KeyValuePair<string, JToken> pair in jsonStrings)
                    {
                        objectA.AppData[key].Strings.Remove(pair.Key);
                    }

                    jsonStringsA.Add(key, jsonStrings);
                }

                // The -b side is prepared the same way, so its JSON-valued strings are also kept
                // out of the object diff below.
                Dictionary<string, Dictionary<string, JToken>> jsonStringsB = new Dictionary<string, Dictionary<string, JToken>>();

                foreach (string key in objectB.AppData.Keys)
                {
                    Dictionary<string, JToken> jsonStrings = new Dictionary<string, JToken>();

                    foreach (string stringKey in objectB.AppData[key].Strings.Keys)
                    {
                        if (stringKeys != null && !stringKeys.Contains(stringKey))
                        {
                            continue;
                        }

                        try
                        {
                            // Parsing uses the same rule as for -a. A value that is JSON on one
                            // side and plain text on the other therefore ends up in different
                            // parts of the report.
                            JToken token = JToken.Parse(objectB.AppData[key].Strings[stringKey]);

                            jsonStrings.Add(stringKey, token);
                        }
                        catch
                        {
                        }
                    }

                    foreach (KeyValuePair<string, JToken> pair in jsonStrings)
                    {
                        objectB.AppData[key].Strings.Remove(pair.Key);
                    }

                    jsonStringsB.Add(key, jsonStrings);
                }

                // Serializing each object with Json.NET and parsing the result gives JTokens of
                // their data, now without the extracted JSON strings. The first diff therefore
                // covers built-in properties and non-JSON AppData values only.
                JToken ja = JToken.Parse(JsonConvert.SerializeObject(objectA));
                JToken jb = JToken.Parse(JsonConvert.SerializeObject(objectB));

                builder.AppendLine();
                builder.AppendLine("Information: comparing " + name + " predefined properties and non-json appdata values");
                // The -a object is passed first and the -b object second. A null result from the
                // differentiator becomes a null string through the conditional call.
                string res = JsonCompare.JsonDifferentiator.Differentiate(ja, jb, JsonCompare.OutputMode.Detailed, true)?.ToString();

                // Only a null result is reported as no differences. Any non-null diff text is
                // written unchanged after a blank line.
                if (res != null)
                {
                    builder.AppendLine();
                    builder.AppendLine(res ?? "");
                }
                else
                {
                    builder.AppendLine();
                    builder.AppendLine("Information: no differences found in specified " + name + " objects");
                }

                // Walks the sections of -a only. Each extracted key is diffed against the same key
                // in the same -b section, and a missing key or a missing section produces a
                // warning line instead.
                foreach (KeyValuePair<string, Dictionary<string, JToken>> pair in jsonStringsA)
                {
                    builder.AppendLine();
                    builder.AppendLine("Information: comparing appdata " + pair.Key);

                    if (jsonStringsB.ContainsKey(pair.Key))
                    {
                        foreach (string key in jsonStringsA[pair.Key].Keys)
                        {
                            if (jsonStringsB[pair.Key].ContainsKey(key))
                            {
                                // Two JSON strings are compared as parsed tokens, so differences
                                // in whitespace or formatting inside the stored string do not
                                // show.
                                var compareDiff = JsonCompare.JsonDifferentiator.Differentiate(jsonStringsA[pair.Key][key], jsonStringsB[pair.Key][key], JsonCompare.OutputMode.Detailed, true);

                                builder.AppendLine();
                                // A null diff for a key writes an empty line, so a key with no
                                // differences appears only as blank lines under its section
                                // header.
                                builder.AppendLine(compareDiff?.ToString() ?? "");
                            }
                            else
                            {
                                builder.AppendLine();
                                builder.AppendLine("Warning: -b does not contain appdata " + pair.Key + " string " + key);
                            }
                        }
                    }
                    else
                    {
                        builder.AppendLine();
                        builder.AppendLine("Warning: -b does not contain appdata " + pair.Key);
                    }
                }

            }
            return builder.ToString();
        }

        /// <summary>
        /// Picks the object type from the first true flag, in the order below, passes the matching
        /// client query method so IDs can be resolved, and writes the report to opts.filename. The
        /// client is built even for --json, which reads only local files.
        /// </summary>
        private static int RunCompareAndReturnExitCode(CompareOptions opts)
        {
            try
            {
                string result = string.Empty;

                // Without a URL, the client comes from the thirteen-argument constructor with
                // every argument null. With a URL, it comes from the URL constructor with true as
                // the second argument. Every handler below builds its client this same way.
                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);

                if (opts.Asset)
                {
                    result = DoCompare<AssetObject>("asset", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryAssetObjects);
                }
                else if (opts.Batch)
                {
                    result = DoCompare<BatchObject>("batch", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryBatchObjects);
                }
                else if (opts.Component)
                {
                    result = DoCompare<ComponentObject>("component", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryComponentObjects);
                }
                else if (opts.Correction)
                {
                    result = DoCompare<CorrectionObject>("correction", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryCorrectionObjects);
                }
                else if (opts.Feature)
                {
                    result = DoCompare<FeatureObject>("feature", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryFeatureObjects);
                }
                else if (opts.Job)
                {
                    result = DoCompare<JobObject>("job", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryJobObjects);
                }
                else if (opts.Measurement)
                {
                    result = DoCompare<MeasurementObject>("measurement", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryMeasurementObjects);
                }
                else if (opts.Nominal)
                {
                    result = DoCompare<NominalObject>("nominal", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryNominalObjects);
                }
                else if (opts.Operation)
                {
                    result = DoCompare<OperationObject>("operation", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryOperationObjects);
                }
                else if (opts.Order)
                {
                    result = DoCompare<OrderObject>("order", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryOrderObjects);
                }
                else if (opts.Part)
                {
                    result = DoCompare<PartObject>("part", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryPartObjects);
                }
                else if (opts.Process)
                {
                    result = DoCompare<ProcessObject>("process", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryProcessObjects);
                }
                else if (opts.Workpiece)
                {
                    result = DoCompare<WorkpieceObject>("workpiece", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryWorkpieceObjects);
                }
                else if (opts.Custom)
                {
                    // Custom objects use EnterpriseObject as the type for both the file load and
                    // the generic query.
                    result = DoCompare<EnterpriseObject>("custom", opts.input1, opts.input2, opts.includes, opts.strings, client.QueryCustomObjects<EnterpriseObject>);
                }
                else if (opts.JSON)
                {
                    // The json branch passes null includes and strings, and DoCompare sends it
                    // straight to DoJsonCompare, so the query method is never called.
                    result = DoCompare<EnterpriseObject>("json", opts.input1, opts.input2, null, null, client.QueryCustomObjects<EnterpriseObject>);
                }
                else
                    throw new Exception("Invalid command line - no object type specified --asset, --feature, etc.");


                // The report is written only after the whole comparison has succeeded, so an
                // exception leaves any existing output file untouched.
                File.WriteAllText(opts.filename, result);

                return 1;
            }
            catch (Exception e)
            {
                // Every failure is rethrown with a compare prefix and the original as the inner
                // exception. This also wraps the missing-flag error thrown just above.
                throw new Exception("Unable to compare objects because " + e.Message, e);
            }
        }

        /// <summary>
        /// Fetches one object tree from the client for a job, workpiece, feature or process ID and
        /// writes it as indented JSON. The DTO tree is serialized, read back into the matching
        /// private node class and serialized again, which strips every member those classes do not
        /// declare. With no flag set, or a null tree, no file is written.
        /// </summary>
        private static int RunGraphAndReturnExitCode(GraphOptions opts)
        {
            try
            {
                // Uses ISO dates, indented output and no $type members. The same settings serve
                // both serializations, so the pruned file keeps the same layout as the first pass.
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.DateFormatHandling = DateFormatHandling.IsoDateFormat;
                settings.Formatting = Formatting.Indented;
                settings.TypeNameHandling = TypeNameHandling.None;

                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);

                if (opts.Job)
                {
                    // An ID is required for every tree type. A blank one stops the handler before
                    // any client call.
                    if (string.IsNullOrWhiteSpace(opts.ID))
                    {
                        throw new Exception("Must specify an object id");
                    }

                    // The arguments after the ID are fixed: false, the include-nominals option,
                    // "EN_en", false and "gems-dark". Their meaning is defined by the client
                    // method.
                    Gems.Enterprise.gProduction.DTO.JobObjectTreeNode graph = client.GetJobObjectTree(opts.ID, false, opts.IncludeNominals, "EN_en", false, "gems-dark");

                    if (graph != null)
                    {
                        string text = JsonConvert.SerializeObject(graph, settings);
                        // The unqualified JobObjectTreeNode here resolves to the private nested
                        // class, not the DTO type. Reading into it is what drops the extra members
                        // before the second SerializeObject.
                        text = JsonConvert.SerializeObject(JsonConvert.DeserializeObject<JobObjectTreeNode>(text), settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Workpiece)
                {
                    if (string.IsNullOrWhiteSpace(opts.ID))
                    {
                        throw new Exception("Must specify an object id");
                    }

                    Gems.Enterprise.gProduction.DTO.WorkpieceObjectTreeNode graph = client.GetWorkpieceObjectTree(opts.ID, false, opts.IncludeNominals, "EN_en", false, "gems-dark");

                    if (graph != null)
                    {
                        string text = JsonConvert.SerializeObject(graph, settings);
                        // Same round trip as the job branch, here with the workpiece node shape,
                        // so features, processes and workpiece nominals are kept.
                        text = JsonConvert.SerializeObject(JsonConvert.DeserializeObject<WorkpieceObjectTreeNode>(text), settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Feature)
                {
                    if (string.IsNullOrWhiteSpace(opts.ID))
                    {
                        throw new Exception("Must specify an object id");
                    }

                    Gems.Enterprise.gProduction.DTO.FeatureObjectTreeNode graph = client.GetFeatureObjectTree(opts.ID, false, opts.IncludeNominals, "EN_en", false, "gems-dark");

                    if (graph != null)
                    {
                        string text = JsonConvert.SerializeObject(graph, settings);
                        // The feature round trip keeps process children and feature-level nominals
                        // only.
                        text = JsonConvert.SerializeObject(JsonConvert.DeserializeObject<FeatureObjectTreeNode>(text), settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Process)
                {
                    if (string.IsNullOrWhiteSpace(opts.ID))
                    {
                        throw new Exception("Must specify an object id");
                    }

                    Gems.Enterprise.gProduction.DTO.ProcessObjectTreeNode graph = client.GetProcessObjectTree(opts.ID, false, opts.IncludeNominals, "EN_en", false, "gems-dark");

                    if (graph != null)
                    {
                        string text = JsonConvert.SerializeObject(graph, settings);
                        // The process node is the leaf shape, so only the process object and its
                        // nominals survive.
                        text = JsonConvert.SerializeObject(JsonConvert.DeserializeObject<ProcessObjectTreeNode>(text), settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }

                // Returns 1 whether or not a tree was written, so an unmatched flag or a null tree
                // only shows as a missing output file.
                return 1;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to get object graph because " + e.Message, e);
            }
        }

        /// <summary>
        /// Adds, deletes or lists user tasks, and the first true flag among Add, Delete and Get
        /// decides which. Add reads a task from a file with ServiceStack.Text and passes an
        /// optional update list. Get writes every task the client returns, using Json.NET.
        /// </summary>
        private static int RunUserTaskAndReturnExitCode(UserTaskOptions opts)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.DateFormatHandling = DateFormatHandling.IsoDateFormat;
                settings.Formatting = Formatting.Indented;
                settings.TypeNameHandling = TypeNameHandling.None;

                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);

                if (opts.Add)
                {
                    if (!File.Exists(opts.filename))
                    {
                        // The file is checked before it is read, so a bad path is reported as
                        // FileNotFoundException with the path attached, inside the wrapped
                        // message.
                        throw new FileNotFoundException("file name invalid", opts.filename);
                    }
                    List<string> update = null;
                    if (!string.IsNullOrWhiteSpace(opts.update))
                    {
                        try
                        {
                            // Update names are split on commas and spaces alike, so "Status,
                            // Priority" and "Status Priority" both give ["Status", "Priority"].
                            // The empty catch leaves update null on any failure.
                            update = opts.update.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        }
                        catch
                        {
                        }
                    }

                    // The task is read with ServiceStack.Text through the alias imported at the
                    // top, so input files follow that library's rules, while output files in this
                    // handler are written by Json.NET.
                    UserTask task = JsonSerializer.DeserializeFromString<UserTask>(File.ReadAllText(opts.filename));

                    client.AddUserTask(task, update);

                }
                else if (opts.Delete)
                {
                    // Delete needs both an ID and a context. If either is blank, the handler stops
                    // before any client call.
                    if (string.IsNullOrWhiteSpace(opts.ID) || string.IsNullOrWhiteSpace(opts.Context))
                    {
                        throw new Exception("Must specify an object id and context");
                    }
                    client.DeleteUserTask(opts.ID, opts.Context);
                }
                else if (opts.Get)
                {
                    // Get checks only that a file name was given. A null task list writes no file.
                    if (string.IsNullOrWhiteSpace(opts.filename))
                    {
                        throw new Exception("Must specify a file to receive user tasks");
                    }
                    var tasks = client.GetUserTasks();
                    if (tasks != null)
                    {
                        string text = JsonConvert.SerializeObject(tasks, settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                return 1;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to manage user tasks because " + e.Message, e);
            }
        }

        /// <summary>
        /// Manages client object registry entries. Get, Select, Delete and Tree all require a class
        /// name and a group ID, while Set takes everything from the input file. Results are written
        /// as indented JSON, and a null result writes no file.
        /// </summary>
        private static int RunClientObjectRegistryAndReturnExitCode(ClientObjectRegistryOptions opts)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.DateFormatHandling = DateFormatHandling.IsoDateFormat;
                settings.Formatting = Formatting.Indented;
                settings.TypeNameHandling = TypeNameHandling.None;

                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);
                
                if (opts.Get)
                {
                    if (string.IsNullOrWhiteSpace(opts.ClassName) || string.IsNullOrWhiteSpace(opts.GroupID))
                    {
                        throw new Exception("Must specify both classname and groupid parameters");
                    }

                    var entry = client.GetClientObjectRegistryEntry(opts.ClassName, opts.GroupID);
                    if (entry != null)
                    {
                        string text = JsonConvert.SerializeObject(entry, settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Select)
                {
                    if (string.IsNullOrWhiteSpace(opts.ClassName) || string.IsNullOrWhiteSpace(opts.GroupID))
                    {
                        throw new Exception("Must specify both classname and groupid parameters");
                    }

                    // Select passes true as its last argument and writes whatever collection comes
                    // back as a single JSON document.
                    var entry = client.SelectClientObjectRegistryEntries(opts.ClassName, opts.GroupID, true);
                    if (entry != null)
                    {
                        string text = JsonConvert.SerializeObject(entry, settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Set)
                {

                    // Set does not check the file first, so a missing file fails inside
                    // ReadAllText and is reported through the wrapped exception.
                    ClientObjectRegistryEntry entry = JsonSerializer.DeserializeFromString<ClientObjectRegistryEntry>(File.ReadAllText(opts.filename));
                    // Every entry sent by Set is forced to enterprise server scope, whatever the
                    // file says.
                    entry.EnterpriseServerScope = true;
                    client.SetClientObjectRegistryEntry(entry);

                }
                else if (opts.Delete)
                {
                    if (string.IsNullOrWhiteSpace(opts.ClassName) || string.IsNullOrWhiteSpace(opts.GroupID))
                    {
                        throw new Exception("Must specify both classname and groupid parameters");
                    }
                    client.DeleteClientObjectRegistryEntry(opts.ClassName, opts.GroupID);
                }
                else if (opts.Tree)
                {
                    if (string.IsNullOrWhiteSpace(opts.ClassName) || string.IsNullOrWhiteSpace(opts.GroupID))
                    {
                        throw new Exception("Must specify both classname and groupid parameters");
                    }
                    // The tree call passes "*" and 0 as fixed third and fourth arguments. Their
                    // meaning is defined by the client.
                    var tree = client.GetClientObjectRegistryTree(opts.ClassName, opts.GroupID, "*",0);
                    if (tree != null)
                    {
                        string text = JsonConvert.SerializeObject(tree, settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                return 1;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to manage appmetadata because " + e.Message, e);
            }
        }
        /// <summary>
        /// Checks a JSON file against a schema. The schema is generated from the chosen client type
        /// with JSchemaGenerator or, for --custom, read from the file named by the Schema option.
        /// Messages go to errors.txt beside the input, which is deleted first, so after a run that
        /// file exists only when validation failed with messages.
        /// </summary>
        private static int RunValidateAndReturnExitCode(ValidateOptions opts)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.DateFormatHandling = DateFormatHandling.IsoDateFormat;
                settings.Formatting = Formatting.Indented;
                settings.TypeNameHandling = TypeNameHandling.None;

                JSchemaGenerator generator = new JSchemaGenerator();

                // The input is read before errors.txt is touched, so a missing input file fails
                // without deleting an earlier error file.
                var file = File.ReadAllText(opts.filename);
                
                // get path for file
                string path = Path.GetDirectoryName(opts.filename);
                // An input of "C:\data\x.json" gives "C:\data\errors.txt". A bare "x.json" gives
                // "errors.txt" in the working directory.
                path = path == null || path == string.Empty ? string.Empty : path + Path.DirectorySeparatorChar;
                string errors = path + "errors.txt";
                // File.Delete does not throw when errors.txt is absent, so the first run in a
                // folder goes through.
                File.Delete(errors);

                JSchema schema = null;

                if (opts.Asset)
                {
                    // Each generated schema reflects the public members of the .NET type, so the
                    // validated file must match the shape of that client class.
                    schema = generator.Generate(typeof(AssetObject));
                }
                else if (opts.Batch)
                {
                    schema = generator.Generate(typeof(BatchObject));
                }
                else if (opts.AppMetadata)
                {
                    schema = generator.Generate(typeof(Gems.Client.AppMetadata));
                }
                else if (opts.DataTransfer)
                {
                    schema = generator.Generate(typeof(Gems.Client.DataTransferScheme));
                }
                else if (opts.UserTaskGen)
                {
                    schema = generator.Generate(typeof(UserTaskGenerator));
                }
                else if (opts.ClientObjectRegistry)
                {
                    schema = generator.Generate(typeof(ClientObjectRegistryEntry));
                }
                else if (opts.Component)
                {
                    schema = generator.Generate(typeof(ComponentObject));
                }
                else if (opts.Correction)
                {
                    schema = generator.Generate(typeof(CorrectionObject));
                }
                else if (opts.Feature)
                {
                    schema = generator.Generate(typeof(FeatureObject));
                }
                else if (opts.Job)
                {
                    schema = generator.Generate(typeof(JobObject));
                }
                else if (opts.Measurement)
                {
                    schema = generator.Generate(typeof(MeasurementObject));
                }
                else if (opts.Nominal)
                {
                    schema = generator.Generate(typeof(NominalObject));
                }
                else if (opts.Operation)
                {
                    schema = generator.Generate(typeof(OperationObject));
                }
                else if (opts.Order)
                {
                    schema = generator.Generate(typeof(OrderObject));
                }
                else if (opts.Part)
                {
                    schema = generator.Generate(typeof(PartObject));
                }
                else if (opts.Process)
                {
                    schema = generator.Generate(typeof(ProcessObject));
                }
                else if (opts.Workpiece)
                {
                    schema = generator.Generate(typeof(WorkpieceObject));
                }
                else if (opts.Custom)
                {
                    // Custom validation parses a schema from the file at opts.Schema. No .NET type
                    // is involved in this branch.
                    schema = JSchema.Parse(File.ReadAllText(opts.Schema));
                }
                else
                    throw new Exception("Invalid command line - no object type specified --asset, --feature, etc.");

                IList<string> messages;
                // validate json against schema
                bool valid = JObject.Parse(file).IsValid(schema, out messages);

                // Errors are written only when the file is invalid and at least one message
                // exists. The return value is 1 either way, so the presence of errors.txt is the
                // only sign of the outcome.
                if (!valid && messages != null && messages.Count > 0)
                {
                    File.WriteAllLines(errors, messages);
                }

                return 1;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to validate object because " + e.Message, e);
            }
        }


        /// <summary>
        /// Gets, selects, sets or deletes app metadata by type and subtype. Get and Delete require
        /// both and also pass the optional id. Select passes type and subtype unchecked, so blank
        /// values reach the client. Set reads the whole record from the input file.
        /// </summary>
        private static int RunAppMetadataAndReturnExitCode(AppMetadataOptions opts)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.DateFormatHandling = DateFormatHandling.IsoDateFormat;
                settings.Formatting = Formatting.Indented;
                settings.TypeNameHandling = TypeNameHandling.None;

                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);

                if (opts.Get)
                {
                    if (string.IsNullOrWhiteSpace(opts.Type) || string.IsNullOrWhiteSpace(opts.SubType))
                    {
                        throw new Exception("Must specify both type and subtype parameters");
                    }

                    // A null result writes no file. Otherwise the metadata is serialized with the
                    // indented ISO settings above.
                    var metadata = client.GetAppMetadata(opts.Type, opts.SubType, opts.id);
                    if (metadata != null)
                    {
                        string text = JsonConvert.SerializeObject(metadata, settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Select)
                {
                    var metadatas = client.SelectAppMetadatas(opts.Type, opts.SubType, true);
                    if (metadatas != null)
                    {
                        string text = JsonConvert.SerializeObject(metadatas, settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Set)
                {
                    AppMetadata metadata = JsonSerializer.DeserializeFromString<AppMetadata>(File.ReadAllText(opts.filename));
                    // Set always forces enterprise server scope on the record before sending it.
                    metadata.EnterpriseServerScope = true;
                    
                    client.SetAppMetadata(metadata);

                }
                else if (opts.Delete)
                {
                    if (string.IsNullOrWhiteSpace(opts.Type) || string.IsNullOrWhiteSpace(opts.SubType))
                    {
                        throw new Exception("Must specify both type and subtype parameters");
                    }
                    client.DeleteAppMetadata(opts.Type, opts.SubType, opts.id);
                }
                return 1;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to manage appmetadata because " + e.Message, e);
            }
        }

        
        /// <summary>
        /// Manages user task generators keyed by context, type, subtype and class name. Get,
        /// Delete, Enable and Disable require context and class name but pass type and subtype
        /// through even when blank. Select checks nothing. Set reads a generator from a file and
        /// forces enterprise scope.
        /// </summary>
        private static int RunUserTaskGenAndReturnExitCode(UserTaskGenOptions opts)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.DateFormatHandling = DateFormatHandling.IsoDateFormat;
                settings.Formatting = Formatting.Indented;
                settings.TypeNameHandling = TypeNameHandling.None;

                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);

                if (opts.Get)
                {
                    if (string.IsNullOrWhiteSpace(opts.Context) || string.IsNullOrWhiteSpace(opts.ClassName))
                    {
                        throw new Exception("Must specify classname and context parameters");
                    }

                    // Type and subtype may be null here. They are forwarded as given, and only
                    // context and class name were checked.
                    UserTaskGenerator gen = client.GetUserTaskGenerator(opts.Context,opts.Type,opts.SubType,opts.ClassName);
                    if (gen != null)
                    {
                        string text = JsonConvert.SerializeObject(gen, settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Select)
                {
                    var gens = client.SelectUserTaskGenerator(opts.Context, opts.Type, opts.SubType, opts.ClassName, true);
                    if (gens != null)
                    {
                        string text = JsonConvert.SerializeObject(gens, settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Set)
                {
                    UserTaskGenerator gen = JsonSerializer.DeserializeFromString<UserTaskGenerator>(File.ReadAllText(opts.filename));
                    // The scope flag is overwritten after reading, so a generator file cannot opt
                    // out of enterprise scope.
                    gen.EnterpriseServerScope = true;
                    client.SetUserTaskGenerator(gen);
                }
                else if (opts.Delete)
                {
                    if (string.IsNullOrWhiteSpace(opts.Context) || string.IsNullOrWhiteSpace(opts.ClassName))
                    {
                        throw new Exception("Must specify classname, context parameters");
                    }
                    client.DeleteUserTaskGenerator(opts.Context,opts.Type, opts.SubType, opts.ClassName);
                }
                else if (opts.Enable)
                {
                    if (string.IsNullOrWhiteSpace(opts.Context) || string.IsNullOrWhiteSpace(opts.ClassName))
                    {
                        throw new Exception("Must specify classname, context parameters");
                    }
                    // Enable and Disable share one client call and differ only in the final true
                    // or false argument.
                    client.SetUserTaskGeneratorEnablement(opts.Context, opts.Type, opts.SubType, opts.ClassName, true);
                }
                else if (opts.Disable)
                {
                    if (string.IsNullOrWhiteSpace(opts.Context) || string.IsNullOrWhiteSpace(opts.ClassName))
                    {
                        throw new Exception("Must specify classname, context parameters");
                    }
                    client.SetUserTaskGeneratorEnablement(opts.Context, opts.Type, opts.SubType, opts.ClassName, false);
                }
                return 1;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to manage user task generator because " + e.Message, e);
            }
        }

        
        /// <summary>
        /// Same shape as the user task generator handler, applied to data transfer schemes, with
        /// stricter checks. Get, Delete, Enable and Disable need all four of context, type, subtype
        /// and class name, while Select needs only context and class name, so type and subtype may
        /// be left blank there.
        /// </summary>
        private static int RunDataTransferAndReturnExitCode(DataTransferOptions opts)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.DateFormatHandling = DateFormatHandling.IsoDateFormat;
                settings.Formatting = Formatting.Indented;
                settings.TypeNameHandling = TypeNameHandling.None;

                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);

                if (opts.Get)
                {
                    if (string.IsNullOrWhiteSpace(opts.Type) || string.IsNullOrWhiteSpace(opts.SubType) || string.IsNullOrWhiteSpace(opts.Context) || string.IsNullOrWhiteSpace(opts.ClassName))
                    {
                        throw new Exception("Must specify classname, context, type and subtype parameters");
                    }

                    DataTransferScheme scheme = client.GetTransferScheme(opts.Context,opts.Type,opts.SubType,opts.ClassName);
                    if (scheme != null)
                    {
                        string text = JsonConvert.SerializeObject(scheme, settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Select)
                {
                    if (string.IsNullOrWhiteSpace(opts.Context) || string.IsNullOrWhiteSpace(opts.ClassName))
                    {
                        throw new Exception("Must specify classname, context parameters");
                    }
                    // The selected schemes are written as one JSON array. A null list leaves the
                    // output file untouched.
                    List<DataTransferScheme> schemes = client.SelectTransferSchemes(opts.Context,opts.Type,opts.SubType,opts.ClassName,true);
                    if (schemes != null)
                    {
                        string text = JsonConvert.SerializeObject(schemes, settings);
                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Set)
                {
                    DataTransferScheme scheme = JsonSerializer.DeserializeFromString<DataTransferScheme>(File.ReadAllText(opts.filename));
                    // ServiceStack.Text reads the scheme, and enterprise scope is forced to true
                    // before the client stores it.
                    scheme.EnterpriseServerScope = true;

                    client.SetTransferScheme(scheme);
                    
                }
                else if (opts.Delete)
                {
                    if (string.IsNullOrWhiteSpace(opts.Type) || string.IsNullOrWhiteSpace(opts.SubType) || string.IsNullOrWhiteSpace(opts.Context) || string.IsNullOrWhiteSpace(opts.ClassName))
                    {
                        throw new Exception("Must specify classname, context, type and subtype parameters");
                    }
                    client.DeleteTransferScheme(opts.Context, opts.Type, opts.SubType, opts.ClassName);
                }
                else if (opts.Enable)
                {
                    if (string.IsNullOrWhiteSpace(opts.Type) || string.IsNullOrWhiteSpace(opts.SubType) || string.IsNullOrWhiteSpace(opts.Context) || string.IsNullOrWhiteSpace(opts.ClassName))
                    {
                        throw new Exception("Must specify classname, context, type and subtype parameters");
                    }
                    client.SetTransferSchemeEnablement(opts.Context, opts.Type, opts.SubType, opts.ClassName, true);
                }
                else if (opts.Disable)
                {
                    if (string.IsNullOrWhiteSpace(opts.Type) || string.IsNullOrWhiteSpace(opts.SubType) || string.IsNullOrWhiteSpace(opts.Context) || string.IsNullOrWhiteSpace(opts.ClassName))
                    {
                        throw new Exception("Must specify classname, context, type and subtype parameters");
                    }
                    client.SetTransferSchemeEnablement(opts.Context, opts.Type, opts.SubType, opts.ClassName, false);
                }
                return 1;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to manage data transfer scheme because " + e.Message, e);
            }
        }


        /// <summary>
        /// Downloads the file stored under an AppData name and resource key of one object into
        /// opts.filename, passing the overwrite option on to the client. The first true type flag
        /// picks the client method. If none is set, nothing is called and 1 is still returned. The
        /// arguments are not checked here.
        /// </summary>
        private static int RunDownloadAndReturnExitCode(DownloadOptions opts)
        {
            try
            {
                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);

                if (opts.Asset)
                {
                    client.DownloadAssetObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }
                else if (opts.Batch)
                {
                    client.DownloadBatchObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }
                else if (opts.Component)
                {
                    client.DownloadComponentObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }
                else if (opts.Correction)
                {
                    client.DownloadCorrectionObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }
                else if (opts.Feature)
                {
                    client.DownloadFeatureObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }
                else if (opts.Job)
                {
                    client.DownloadJobObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }
                else if (opts.Measurement)
                {
                    client.DownloadMeasurementObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }
                else if (opts.Nominal)
                {
                    client.DownloadNominalObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }
                else if (opts.Operation)
                {
                    client.DownloadOperationObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }
                else if (opts.Order)
                {
                    client.DownloadOrderObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }
                else if (opts.Part)
                {
                    client.DownloadPartObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }
                else if (opts.Process)
                {
                    client.DownloadProcessObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }
                else if (opts.Workpiece)
                {
                    client.DownloadWorkpieceObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, opts.overwrite);
                }


                return 1;
            }
            catch (Exception e)
            {
                // Wrapping keeps the client's message after a fixed prefix and the original
                // exception as the inner one.
                throw new Exception("Unable to download file from  Gems Data Hub because " + e.Message, e);
            }
        }


        /// <summary>
        /// Removes the file stored under an AppData name and resource key of one object. The first
        /// true type flag selects the client method, no flag means no call, and ID, AppData name
        /// and key go to the client unchecked.
        /// </summary>
        private static int RunRemoveAndReturnExitCode(RemoveOptions opts)
        {
            try
            {
                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);

                if (opts.Asset)
                {
                    client.RemoveAssetObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }
                else if (opts.Batch)
                {
                    client.RemoveBatchObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }
                else if (opts.Component)
                {
                    client.RemoveComponentObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }
                else if (opts.Correction)
                {
                    client.RemoveCorrectionObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }
                else if (opts.Feature)
                {
                    client.RemoveFeatureObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }
                else if (opts.Job)
                {
                    client.RemoveJobObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }
                else if (opts.Measurement)
                {
                    client.RemoveMeasurementObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }
                else if (opts.Nominal)
                {
                    client.RemoveNominalObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }
                else if (opts.Operation)
                {
                    client.RemoveOperationObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }
                else if (opts.Order)
                {
                    client.RemoveOrderObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }
                else if (opts.Part)
                {
                    client.RemovePartObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }
                else if (opts.Process)
                {
                    client.RemoveProcessObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }
                else if (opts.Workpiece)
                {
                    client.RemoveWorkpieceObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey);
                }


                return 1;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to remove file from  Gems Data Hub because " + e.Message, e);
            }
        }

        /// <summary>
        /// Uploads a local file into an AppData name and resource key of one object, with optional
        /// key=value metadata parsed from the properties option and an overwrite flag. The type
        /// flag order matches the download and remove handlers.
        /// </summary>
        private static int RunUploadAndReturnExitCode(UploadOptions opts)
        {
            try
            {
                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);

                Dictionary<string, string> metadata = null;

                // Properties are comma-separated pairs. A blank option sends no metadata at all.
                if (!string.IsNullOrWhiteSpace(opts.properties))
                {
                    metadata = new Dictionary<string, string>();
                    try
                    {
                        foreach (string pair in opts.properties.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList())
                        {
                            try
                            {
                                // A limit of 2 splits at the first equals sign only, so values may
                                // contain '='. For example, "a=1, b = x=y, c" gives a→"1" and
                                // b→"x=y", while "c" has no value and is skipped.
                                string[] keyAndValue = pair.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);

                                if (keyAndValue.Count() == 2)
                                {
                                    // A repeated key makes Add throw, and the inner catch swallows
                                    // that, so the first value for a key is kept.
                                    metadata.Add(keyAndValue[0].Trim(), keyAndValue[1].Trim());
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }

                    // If no pair survived, null is passed instead of an empty dictionary, matching
                    // the case where no properties were given.
                    if (metadata.Count == 0)
                    {
                        metadata = null;
                    }
                }

                if (opts.Asset)
                {
                    client.UploadAssetObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }
                else if (opts.Batch)
                {
                    client.UploadBatchObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }
                else if (opts.Component)
                {
                    client.UploadComponentObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }
                else if (opts.Correction)
                {
                    client.UploadCorrectionObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }
                else if (opts.Feature)
                {
                    client.UploadFeatureObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }
                else if (opts.Job)
                {
                    client.UploadJobObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }
                else if (opts.Measurement)
                {
                    client.UploadMeasurementObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }
                else if (opts.Nominal)
                {
                    client.UploadNominalObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }
                else if (opts.Operation)
                {
                    client.UploadOperationObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }
                else if (opts.Order)
                {
                    client.UploadOrderObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }
                else if (opts.Part)
                {
                    client.UploadPartObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }
                else if (opts.Process)
                {
                    client.UploadProcessObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }
                else if (opts.Workpiece)
                {
                    client.UploadWorkpieceObjectFile(opts.ID, opts.AppDataName, opts.ResourceKey, opts.filename, metadata, opts.overwrite);
                }


                return 1;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to upload file to  Gems Data Hub because " + e.Message, e);
            }
        }


        /// <summary>
        /// Runs a query string against one object type and writes the returned objects as an
        /// indented JSON array. The query text is passed to the client unchanged, together with an
        /// include list split on commas or spaces. A null result writes no file, and with no type
        /// flag nothing is queried.
        /// </summary>
        private static int RunQueryAndReturnExitCode(QueryOptions opts)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.DateFormatHandling = DateFormatHandling.IsoDateFormat;
                settings.Formatting = Formatting.Indented;
                settings.TypeNameHandling = TypeNameHandling.None;
                settings.TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple;

                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);

                List<string> include = null;

                if (!string.IsNullOrWhiteSpace(opts.include))
                {
                    try
                    {
                        // "mydata, yourdata" and "mydata yourdata" both give ["mydata",
                        // "yourdata"]. The empty catch leaves the list null if splitting fails.
                        include = opts.include.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    catch
                    {
                    }
                }

                if (opts.Asset)
                {
                    IEnumerable<AssetObject> data = client.QueryAssetObjects(opts.query, include);

                    if (data != null)
                    {
                        // The whole result sequence is serialized in one call, so the output file
                        // holds a single JSON array rather than one document per object.
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Batch)
                {
                    IEnumerable<BatchObject> data = client.QueryBatchObjects(opts.query, include);

                    if (data != null)
                    {
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Component)
                {
                    IEnumerable<ComponentObject> data = client.QueryComponentObjects(opts.query, include);

                    if (data != null)
                    {
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Correction)
                {
                    IEnumerable<CorrectionObject> data = client.QueryCorrectionObjects(opts.query, include);

                    if (data != null)
                    {
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Job)
                {
                    IEnumerable<JobObject> data = client.QueryJobObjects(opts.query, include);

                    if (data != null)
                    {
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Measurement)
                {
                    IEnumerable<MeasurementObject> data = client.QueryMeasurementObjects(opts.query, include);

                    if (data != null)
                    {
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Nominal)
                {
                    IEnumerable<NominalObject> data = client.QueryNominalObjects(opts.query, include);

                    if (data != null)
                    {
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Order)
                {
                    IEnumerable<OrderObject> data = client.QueryOrderObjects(opts.query, include);

                    if (data != null)
                    {
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Feature)
                {
                    IEnumerable<FeatureObject> data = client.QueryFeatureObjects(opts.query, include);

                    if (data != null)
                    {
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Workpiece)
                {
                    IEnumerable<WorkpieceObject> data = client.QueryWorkpieceObjects(opts.query, include);

                    if (data != null)
                    {
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Part)
                {
                    IEnumerable<PartObject> data = client.QueryPartObjects(opts.query, include);

                    if (data != null)
                    {
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Process)
                {
                    IEnumerable<ProcessObject> data = client.QueryProcessObjects(opts.query, include);

                    if (data != null)
                    {
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }
                else if (opts.Operation)
                {
                    IEnumerable<OperationObject> data = client.QueryOperationObjects(opts.query, include);

                    if (data != null)
                    {
                        string text = JsonConvert.SerializeObject(data, settings);

                        File.WriteAllText(opts.filename, text);
                    }
                }

                return 1;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to query objects from Gems Data Hub because " + e.Message, e);
            }
        }

        /// <summary>
        /// Deletes one object by ID for the first true type flag, passing an include list in the
        /// same comma-or-space form the query handler uses. With no type flag, no call is made.
        /// </summary>
        private static int RunDeleteAndReturnExitCode(DeleteOptions opts)
        {
            try
            {
                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);

                List<string> include = null;

                if (!string.IsNullOrWhiteSpace(opts.include))
                {
                    try
                    {
                        include = opts.include.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    catch
                    {
                    }
                }

                if (opts.Asset)
                {
                    client.DeleteAssetObject(opts.ID, include);
                }
                else if (opts.Batch)
                {
                    client.DeleteBatchObject(opts.ID, include);
                }
                else if (opts.Component)
                {
                    client.DeleteComponentObject(opts.ID, include);
                }
                else if (opts.Correction)
                {
                    client.DeleteCorrectionObject(opts.ID, include);
                }
                else if (opts.Job)
                {
                    client.DeleteJobObject(opts.ID, include);
                }
                else if (opts.Measurement)
                {
                    client.DeleteMeasurementObject(opts.ID, include);
                }
                else if (opts.Nominal)
                {
                    client.DeleteNominalObject(opts.ID, include);
                }
                else if (opts.Order)
                {
                    client.DeleteOrderObject(opts.ID, include);
                }
                else if (opts.Feature)
                {
                    client.DeleteFeatureObject(opts.ID, include);
                }
                else if (opts.Workpiece)
                {
                    client.DeleteWorkpieceObject(opts.ID, include);
                }
                else if (opts.Part)
                {
                    client.DeletePartObject(opts.ID, include);
                }
                else if (opts.Process)
                {
                    client.DeleteProcessObject(opts.ID, include);
                }
                else if (opts.Operation)
                {
                    client.DeleteOperationObject(opts.ID, include);
                }

                return 1;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to delete object from Gems Data Hub because " + e.Message, e);
            }
        }

        /// <summary>
        /// Adds or updates one object read from a JSON file. The file must exist before the client
        /// is even built. The object is read with ServiceStack.Text as the type chosen by the first
        /// true flag and sent with an optional list of update names.
        /// </summary>
        private static int RunAddAndReturnExitCode(AddOptions opts)
        {
            try
            {
                if (!File.Exists(opts.filename))
                {
                    throw new FileNotFoundException("file name invalid", opts.filename);
                }

                gProductionClient client = opts.Url == null ? new gProductionClient(null, null, null, null, null, null, null, null, null, null, null, null, null) : new gProductionClient(opts.Url, true);

                List<string> update = null;

                if (!string.IsNullOrWhiteSpace(opts.update))
                {
                    try
                    {
                        // Update names are split on commas and spaces. A null list is passed when
                        // the option is blank, and the meaning of null is left to the client.
                        update = opts.update.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    }
                    catch
                    {
                    }
                }

                if (opts.Asset)
                {
                    // Each branch reads the file as its own concrete type, so the same JSON file
                    // sent with a different flag is read as a different object type.
                    AssetObject fileObject = JsonSerializer.DeserializeFromString<AssetObject>(File.ReadAllText(opts.filename));
                    
                    client.AddAssetObject(fileObject, update);

                }
                else if (opts.Batch)
                {
                    BatchObject fileObject = JsonSerializer.DeserializeFromString<BatchObject>(File.ReadAllText(opts.filename));
                    
                    client.AddBatchObject(fileObject, update);

                }
                else if (opts.Component)
                {
                    ComponentObject fileObject = JsonSerializer.DeserializeFromString<ComponentObject>(File.ReadAllText(opts.filename));
                    
                    client.AddComponentObject(fileObject, update);

                }
                else if (opts.Correction)
                {
                    CorrectionObject fileObject = JsonSerializer.DeserializeFromString<CorrectionObject>(File.ReadAllText(opts.filename));
                    
                    client.AddCorrectionObject(fileObject, update);

                }
                else if (opts.Job)
                {
                    JobObject fileObject = JsonSerializer.DeserializeFromString<JobObject>(File.ReadAllText(opts.filename));
                    
                    client.AddJobObject(fileObject, update);

                }
                else if (opts.Measurement)
                {
                    MeasurementObject fileObject = JsonSerializer.DeserializeFromString<MeasurementObject>(File.ReadAllText(opts.filename));
                    
                    client.AddMeasurementObject(fileObject, update);

                }
                else if (opts.Nominal)
                {
                    NominalObject fileObject = JsonSerializer.DeserializeFromString<NominalObject>(File.ReadAllText(opts.filename));
                    
                    client.AddNominalObject(fileObject, update);

                }
                else if (opts.Order)
                {
                    OrderObject fileObject = JsonSerializer.DeserializeFromString<OrderObject>(File.ReadAllText(opts.filename));
                    
                    client.AddOrderObject(fileObject, update);

                }
                else if (opts.Feature)
                {
                    FeatureObject fileObject = JsonSerializer.DeserializeFromString<FeatureObject>(File.ReadAllText(opts.filename));
                    
                    client.AddFeatureObject(fileObject, update);

                }
                else if (opts.Workpiece)
                {
                    WorkpieceObject fileObject = JsonSerializer.DeserializeFromString<WorkpieceObject>(File.ReadAllText(opts.filename));
                    
                    client.AddWorkpieceObject(fileObject, update);

                }
                else if (opts.Part)
                {
                    PartObject fileObject = JsonSerializer.DeserializeFromString<PartObject>(File.ReadAllText(opts.filename));
                    
                    client.AddPartObject(fileObject, update);

                }
                else if (opts.Process)
                {
                    ProcessObject fileObject = JsonSerializer.DeserializeFromString<ProcessObject>(File.ReadAllText(opts.filename));
                    
                    client.AddProcessObject(fileObject, update);

                }
                else if (opts.Operation)
                {
                    OperationObject fileObject = JsonSerializer.DeserializeFromString<OperationObject>(File.ReadAllText(opts.filename));
                    
                    client.AddOperationObject(fileObject, update);

                }
                return 1;
            }
            catch (Exception e)
            {
                throw new Exception("Unable to add object to Gems Data Hub because " + e.Message, e);
            }
        }

        /// <summary>
        /// Writes either a JSON schema for a client type, generated by JSchemaGenerator, or a
        /// hand-filled sample object serialized by Json.NET, depending on the Sample option. The
        /// custom flag instead infers a schema from a sample JSON file with NJsonSchema and can
        /// also emit TypeScript classes. Type flags are tested in the order below, and the first
        /// true one wins.
        /// </summary>
        private static int RunDumpAndReturnExitCode(DumpOptions opts)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DateFormatHandling = DateFormatHandling.IsoDateFormat;
            settings.Formatting = Formatting.Indented;

            if (opts.Sample)
            {
                // Sample files are written without $type members, so they hold plain JSON.
                settings.TypeNameHandling = TypeNameHandling.None;
            }
            else
            {
                settings.TypeNameHandling = TypeNameHandling.All;
            }
            
            settings.TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple;

            // A given ID is copied into the samples of the data-hub object types. Without one, a
            // fresh GUID is used, so two runs give different IDs. The user task and app metadata
            // samples use fixed IDs instead.
            string ID = opts.ID == null ? Guid.NewGuid().ToString() : opts.ID;

            try
            {
                if (opts.Asset)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        // Schema mode calls JSchema.ToString, which does not go through the
                        // serializer settings built above.
                        text = generator.Generate(typeof(AssetObject)).ToString();
                    }
                    else
                    {
                        AssetObject sample = new AssetObject();

                        sample.Type = "Cylindrical Machine";
                        sample.SubType = "Hobbing";
                        sample.OEM = "The Selderio Works";
                        sample.ID = ID;
                        sample.CustomerAssetID = "XCD-1908";
                        sample.CustomerDescription = "EV Drive Development Hobber";
                        sample.ProductionState = "Idle";
                        sample.LocationType = "Runoff";
                        sample.LocationSubType = "The Selderio Works";
                        sample.LocationValue = "Bay 12";
                        // Each current-object reference gets its own new GUID, so every reference
                        // differs from the others and from run to run.
                        sample.CurrentJobID = Guid.NewGuid().ToString();
                        sample.CurrentWorkpieceID = Guid.NewGuid().ToString();
                        sample.CurrentFeatureID = Guid.NewGuid().ToString();
                        sample.CurrentProcessID = Guid.NewGuid().ToString();
                        sample.CurrentPartID = Guid.NewGuid().ToString();

                        // Three AppData sections are added with string values. The key x2 appears
                        // in both yourdata and otherdata with different values, and none of the
                        // values parse as JSON, so the compare command treats them all as plain
                        // strings.
                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        // The sample is serialized with the indented, ISO-date settings, so it has
                        // the same layout as files written by the query and graph handlers.
                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.DataTransfer)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(DataTransferScheme)).ToString();
                    }
                    else
                    {
                        DataTransferScheme sample = new DataTransferScheme();

                        sample.Type = "MyType";
                        sample.SubType = "MySubType";
                        sample.Context = "MyContext";
                        sample.ClassName = "MyClassName";

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.UserTaskGen)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(UserTaskGenerator)).ToString();
                    }
                    else
                    {
                        UserTaskGenerator sample = new UserTaskGenerator();

                        sample.Type = "MyType";
                        sample.SubType = "MySubType";
                        sample.Context = "MyContext";
                        sample.ClassName = "MyClassName";

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.UserTask)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(Gems.Client.UserTask)).ToString();
                    }
                    else
                    {
                        UserTask sample = new UserTask();

                        sample.Type = "MyType";
                        sample.SubType = "MySubType";
                        sample.Context = "MyContext";
                        sample.ClassName = "MyClassName";
                        sample.ID = "MyID";
                        // Priority and status are set to explicit enum values so the sample shows
                        // how those fields appear in JSON.
                        sample.Priority = UserTaskPriority.Informational;
                        sample.Status = UserTaskStatus.Pending;

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.AppMetadata)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(Gems.Client.AppMetadata)).ToString();
                    }
                    else
                    {
                        AppMetadata sample = new AppMetadata();

                        sample.Type = "MyType";
                        sample.SubType = "MySubType";
                        sample.ID = "MyData_V1";
                        sample.RequiredStrings.Add("f2");
                        // The validator maps the string key myjson to a validator of type JSchema
                        // named myschema, and f2 is listed as a required string.
                        sample.StringFieldValidators.Add("myjson", new StringFieldValidator() { Type = StringValidatorType.JSchema, Validator = "myschema" });

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.ClientObjectRegistry)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(Gems.Client.ClientObjectRegistryEntry)).ToString();
                    }
                    else
                    {
                        ClientObjectRegistryEntry sample = new ClientObjectRegistryEntry();

                        sample.ClassName = "AClassName";
                        sample.GroupID = "AGroupID";
                        // One type maps to a list of two subtypes, and one custom property holds a
                        // single string value.
                        sample.TypeSubTypeHeirarchy.Add("MyType", new List<string>() { "MySubTypeA", "MySubTypeB" });
                        sample.CustomProperties.Add("ACustomProperty", "ACustomerPropertyValue");

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Batch)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(BatchObject)).ToString();
                    }
                    else
                    {
                        BatchObject sample = new BatchObject();
                        
                        // Among the data-hub object samples, only the asset and feature samples
                        // fill Type and SubType. This one sets just the ID plus the shared three
                        // AppData sections.
                        sample.ID = ID;

                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Component)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(ComponentObject)).ToString();
                    }
                    else
                    {
                        ComponentObject sample = new ComponentObject();

                        sample.ID = ID;

                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Correction)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(CorrectionObject)).ToString();
                    }
                    else
                    {
                        CorrectionObject sample = new CorrectionObject();

                        sample.ID = ID;

                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Job)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(JobObject)).ToString();
                    }
                    else
                    {
                        JobObject sample = new JobObject();

                        sample.ID = ID;

                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Measurement)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(MeasurementObject)).ToString();
                    }
                    else
                    {
                        MeasurementObject sample = new MeasurementObject();

                        sample.ID = ID;

                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Nominal)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(NominalObject)).ToString();
                    }
                    else
                    {
                        NominalObject sample = new NominalObject();

                        sample.ID = ID;

                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Order)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(OrderObject)).ToString();
                    }
                    else
                    {
                        OrderObject sample = new OrderObject();

                        sample.ID = ID;

                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Feature)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(FeatureObject)).ToString();
                    }
                    else
                    {
                        FeatureObject sample = new FeatureObject();

                        sample.Type = "Cylindrical Gear";
                        sample.SubType = "Helical";
                        sample.ID = ID;

                        // Tools is a name-to-value map. Here it is filled with two fixture entries
                        // alongside the usual AppData sections.
                        sample.Tools.Add("Fixture A", "abc123");
                        sample.Tools.Add("Fixture B", "pdq987");

                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Workpiece)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(WorkpieceObject)).ToString();
                    }
                    else
                    {
                        WorkpieceObject sample = new WorkpieceObject();

                        sample.ID = ID;

                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Part)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(PartObject)).ToString();
                    }
                    else
                    {
                        PartObject sample = new PartObject();

                        sample.ID = ID;

                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Process)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(ProcessObject)).ToString();
                    }
                    else
                    {
                        ProcessObject sample = new ProcessObject();

                        sample.ID = ID;

                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Operation)
                {
                    string text;

                    if (!opts.Sample)
                    {
                        JSchemaGenerator generator = new JSchemaGenerator();

                        text = generator.Generate(typeof(OperationObject)).ToString();
                    }
                    else
                    {
                        OperationObject sample = new OperationObject();

                        sample.ID = ID;

                        CustomFields myData = new CustomFields();
                        myData.Strings.Add("f1", "v1.1");
                        myData.Strings.Add("f2", "v2");

                        sample.AppData.Add("mydata", myData);

                        CustomFields yourData = new CustomFields();
                        yourData.Strings.Add("x1", "y1");
                        yourData.Strings.Add("x2", "y2");

                        sample.AppData.Add("yourdata", yourData);

                        CustomFields otherData = new CustomFields();
                        otherData.Strings.Add("y1", "y1");
                        otherData.Strings.Add("x2", "z2");

                        sample.AppData.Add("otherdata", otherData);

                        text = JsonConvert.SerializeObject(sample, settings);
                    }
                    File.WriteAllText(opts.filename, text);
                }
                else if (opts.Custom)
                {
                    // FromSampleJson infers a schema from the shape of the sample instead of from
                    // a .NET type. The schema is written to opts.filename before any TypeScript
                    // step, so a later TypeScript failure still leaves the schema file in place.
                    NJsonSchema.JsonSchema schema = NJsonSchema.JsonSchema.FromSampleJson(File.ReadAllText(opts.Json));

                    string text = schema.ToJson();

                    File.WriteAllText(opts.filename,text);
                    
                    if (!string.IsNullOrEmpty(opts.TypeScript))
                    {
                        // The TypeScript file name without its extension becomes the schema title
                        // before generation, so "Widget.ts" gives the title Widget.
                        schema.Title = Path.GetFileNameWithoutExtension(opts.TypeScript);

                        NJsonSchema.CodeGeneration.TypeScript.TypeScriptGenerator generator = new NJsonSchema.CodeGeneration.TypeScript.TypeScriptGenerator(schema);

                        // Classes rather than interfaces are generated, with the TypeScript
                        // version set to 2.
                        generator.Settings.TypeStyle = NJsonSchema.CodeGeneration.TypeScript.TypeScriptTypeStyle.Class;
                        generator.Settings.TypeScriptVersion = 2m;

                        string code = generator.GenerateFile();

                        // The generated file is cut at each dashed marker line, and only
                        // pieces[2], the text after the second marker, is written. The generated
                        // code therefore must contain at least two markers, or the index throws
                        // and the error is wrapped below.
                        string[] pieces = code.Split(new string[] { "//----------------------" }, StringSplitOptions.None);

                        File.WriteAllText(opts.TypeScript, pieces[2]);
                    }
                }
                else
                    throw new Exception("invalid object type");

                return 1;
            }
            catch (Exception e)
            {
                // Every dump failure, including the unknown-type error above, is rethrown with a
                // dump prefix and the original as the inner exception.
                throw new Exception("Unable to dump sample object because " + e.Message, e);
            }
        }
    }
}
