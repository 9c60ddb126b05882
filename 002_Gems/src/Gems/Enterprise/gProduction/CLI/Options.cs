/*
 * Declares the command-line surface of a program that talks to a Gems Enterprise server. There is
 * one options class per verb, each marked with the CommandLine library's Verb attribute, and the
 * parser fills its properties from switches through Option attributes. Within a class, Option
 * attributes that share a SetName form one group, and groups are mutually exclusive. Most groups
 * hold a single Required boolean, so one call picks exactly one action such as get, set or delete.
 * Options without a SetName, such as url and filename, go along with whichever group is chosen.
 * Many classes implement IOptionSets and declare Url and a row of object-type flags that carry no
 * Option attribute in the class itself. No member here contacts the server or touches files; the
 * classes only hold values.
 */
using CommandLine;
using Gems.Enterprise.gProduction.Client;
using NJsonSchema;
using NJsonSchema.CodeGeneration.TypeScript;
using Newtonsoft.Json;
using Newtonsoft.Json.Schema.Generation;
using ServiceStack;
using ServiceStack.Text;
using System;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Threading.Tasks;

namespace Gems.Enterprise.gProduction.CLI
{
    // ------------------------------- Get Graph Object Tools -------------------------------
 
    [Verb("graph", HelpText = "Fetch an object graph for job, workpiece, feature and process objects with or without nominal object references.")]
    class GraphOptions
    {
        /// <summary>
        /// Job, Workpiece, Feature and Process each sit in their own SetName and are all Required,
        /// so the parser accepts exactly one of the four per call. Mixing two, for example --job
        /// --feature, is a set conflict and fails. Giving none leaves every set's required switch
        /// missing, which also fails.
        /// </summary>
        [Option("job", Required = true, HelpText = "Get the object graph for a job.", 
            SetName = "GetJobGraph")]
        public bool Job { get; set; }
        [Option("workpiece", Required = true, HelpText = "Get the object graph for a workpiece.", 
            SetName = "GetWorkpieceGraph")]
        public bool Workpiece { get; set; }
        [Option("feature", Required = true, HelpText = "Get the object graph for a feature.",
            SetName = "GetFeatureGraph")]
        public bool Feature { get; set; }
        [Option("process", Required = true, HelpText = "Get the object graph for a process.",
            SetName = "GetProcessGraph")]
        public bool Process { get; set; }

        /// <summary>
        /// Has no SetName, so it belongs to every set and is Required whichever root type is
        /// chosen. The same holds for filename and url below, so a graph call always names an id,
        /// an output path and a server.
        /// </summary>
        [Option("id", Required = true, HelpText = "Identifier of job, workpiece, feature, or process root object")]
        public string ID { get; set; }

        /// <summary>
        /// A bool switch, so its presence alone sets it to true and its absence leaves it false; it
        /// is optional in every set.
        /// </summary>
        [Option("nominals", Required = false, HelpText = "set to true to include nominal object references.")]
        public bool IncludeNominals { get; set; }

        [Option('f', "filename", Required = true, HelpText = "Full path where file will be saved.")]
        public string filename { get; set; }

        [Option("url", Required = true, HelpText = "Url of Gems Enterprise Server")]
        public string Url { get; set; }
    }

    // ------------------------------- User Task Tools -------------------------------

    [Verb("usertask", HelpText = "Manage user tasks.")]
    class UserTaskOptions
    {
        /// <summary>
        /// Add, Delete and Get each occupy their own SetName and are Required, so a usertask call
        /// names exactly one of them. The options outside any set (update, id, context, filename,
        /// url) may accompany any of the three, so the parser does not tie update to --add or id to
        /// --delete.
        /// </summary>
        [Option("add", Required = true, HelpText = "Add or update a user task.",
        SetName = "AddUserTask")]
        public bool Add { get; set; }

        [Option('u', "update", Required = false, HelpText = "Comma delimited list of predefined object fields to update. Unspecify parameter to update none, or * to update all")]
        public string update { get; set; }

        [Option("delete", Required = true, HelpText = "Delete a user task.",
        SetName = "DeleteUserTask")]
        public bool Delete { get; set; }

        /// <summary>
        /// Optional for every action, so an absent --id leaves this null even when --delete is
        /// chosen.
        /// </summary>
        [Option("id", Required = false, HelpText = "Identifier of task object")]
        public string ID { get; set; }

        [Option("context", Required = false, HelpText = "Context of task object")]
        public string Context { get; set; }

        [Option("get", Required = true, HelpText = "Get all current user tasks.",
        SetName = "GetUserTasks")]
        public bool Get { get; set; }

        /// <summary>
        /// Null when -f is omitted. Because it sits outside any set, the parser requires it for
        /// neither --add nor --get.
        /// </summary>
        [Option('f', "filename", Required = false, HelpText = "File containing json serialized user task to --add or receive --get.")]
        public string filename { get; set; }

        [Option("url", Required = true, HelpText = "Url of Gems Enterprise Server")]
        public string Url { get; set; }
    }

    /// <summary>
    /// Five Required switches in five distinct sets (set, delete, get, select, tree) allow one
    /// registry action per call. The filename, classname and groupid options are outside every set
    /// and optional, so each stays null unless given.
    /// </summary>
    [Verb("clientobjectregistry", HelpText = "Manage client object registry.")]
    class ClientObjectRegistryOptions
    {
        [Option("set", Required = true, HelpText = "Set a client object registry entry.",
        SetName = "SetClientObjectRegistryEntry")]
        public bool Set { get; set; }

        [Option("delete", Required = true, HelpText = "Delete a client object registry entry.",
        SetName = "DeleteClientObjectRegistryEntry")]
        public bool Delete { get; set; }

        [Option("get", Required = true, HelpText = "Get a client object registry entry.",
        SetName = "GetClientObjectRegistryEntry")]
        public bool Get { get; set; }

        [Option("select", Required = true, HelpText = "Selects a set of client object registry entries.",
        SetName = "SelectClientObjectRegistryEntry")]
        public bool Select { get; set; }

        [Option('f', "filename", Required = false, HelpText = "File containing json serialized client object registry entry to --set, or file receiving --get, --select, or --tree result.")]
        public string filename { get; set; }

        [Option("classname", Required = false, HelpText = "Well known ClassName associated with client object registry entry when --get, --select, --tree or --delete specified.")]
        public string ClassName { get; set; }

        [Option("groupid", Required = false, HelpText = "Well known GroupID associated with client object registry entry when --get, --select, --tree or --delete specified.")]
        public string GroupID { get; set; }

        /// <summary>
        /// Declared after the shared options but still its own set. Grouping depends only on
        /// SetName, not on where the property appears in the class.
        /// </summary>
        [Option("tree", Required = true, HelpText = "Get a client object registry entry tree.",
        SetName = "GetClientObjectRegistryEntryTree")]
        public bool Tree { get; set; }

        [Option("url", Required = true, HelpText = "Url of Gems Enterprise Server")]
        public string Url { get; set; }
    }

    /// <summary>
    /// Four actions (set, delete, get, select) in four sets, one per call. The type, subtype and id
    /// options are optional and outside every set, so the parser accepts, for example, --get with
    /// none of them.
    /// </summary>
    [Verb("appmetadata", HelpText = "Manage validation metadata for an appdata section.")]
    class AppMetadataOptions
    {
        [Option("set", Required = true, HelpText = "Set the metadata for the specified appdata section ID.",
        SetName = "SetMetadata")]
        public bool Set { get; set; }

        [Option("delete", Required = true, HelpText = "Delete the metadata associated with appdata section ID.",
        SetName = "DeleteMetadata")]
        public bool Delete { get; set; }

        [Option("get", Required = true, HelpText = "Get the metadata for the specified appdata section ID.",
        SetName = "GetMetadata")]
        public bool Get { get; set; }

        [Option("select", Required = true, HelpText = "Selects a set of app metadata objects.",
        SetName = "SelectMetadata")]
        public bool Select { get; set; }

        /// <summary>
        /// Outside every set and optional, so it is null unless -f is given, whether the chosen
        /// action reads the file or writes it.
        /// </summary>
        [Option('f', "filename", Required = false, HelpText = "File containing json serialized metadata object to --set, or file receiving --get result.")]
            public string filename { get; set; }

        [Option("type", Required = false, HelpText = "Well known Type associated with metadata when --get, --select or --delete specified.")]
        public string Type { get; set; }

        [Option("subtype", Required = false, HelpText = "Well known SubType associated with metadata when --get, --select or --delete specified.")]
        public string SubType { get; set; }

        [Option("id", Required = false, HelpText = "Appdata section ID associated with metadata when --get or --delete specified.")]
        public string id { get; set; }

        [Option("url", Required = true, HelpText = "Url of Gems Enterprise Server")]
        public string Url { get; set; }
    }

    [Verb("usertaskgen", HelpText = "Manage user task generators.")]
    class UserTaskGenOptions
    {
        /// <summary>
        /// Starts Type and SubType as empty strings, so an instance built here reads String.Empty
        /// rather than null for them until they are assigned. Context and ClassName get no start
        /// value and begin as null.
        /// </summary>
        public UserTaskGenOptions()
        {
            this.Type = String.Empty;
            this.SubType = String.Empty;
        }

        /// <summary>
        /// Six mutually exclusive actions, set, delete, get, select, enable and disable, are each
        /// Required in their own set. The filename, type, subtype, context and classname options
        /// are optional and shared by all six.
        /// </summary>
        [Option("set", Required = true, HelpText = "Set the user task generator for the specified object context.",
        SetName = "SetUserTaskGen")]
        public bool Set { get; set; }


        [Option("delete", Required = true, HelpText = "Delete the user task generator associated with specified object context.",
        SetName = "DeleteUserTaskGen")]
        public bool Delete { get; set; }


        [Option("get", Required = true, HelpText = "Get the user task generator for the specified object context.",
        SetName = "GetUserTaskGen")]
        public bool Get { get; set; }

        [Option("select", Required = true, HelpText = "Selects a set of user task generators.",
        SetName = "SelectUserTaskGen")]
        public bool Select { get; set; }

        /// <summary>
        /// Enable and Disable are separate sets, so passing both in one call is a set conflict the
        /// parser rejects rather than a toggle.
        /// </summary>
        [Option("enable", Required = true, HelpText = "Enable the specified user task generator.",
        SetName = "EnableUserTaskGen")]
        public bool Enable { get; set; }

        [Option("disable", Required = true, HelpText = "Disable the specified user task generator.",
        SetName = "DisableUserTaskGen")]
        public bool Disable { get; set; }

        [Option('f', "filename", Required = false, HelpText = "File containing json serialized user task generator object to --set, or file receiving --get or --select result.")]
        public string filename { get; set; }


        [Option("type", Required = false, HelpText = "Well known Type associated with user task generator when --get, --select, --enable, --disable or --delete specified.")]
        public string Type { get; set; }

        [Option("subtype", Required = false, HelpText = "Well known SubType associated with user task generator when --get, --select, --enable, --disable or --delete specified.")]
        public string SubType { get; set; }

        [Option("context", Required = false, HelpText = "Well known context associated with user task generator when --get, --select, --enable, --disable or --delete specified.")]
        public string Context { get; set; }

        [Option("classname", Required = false, HelpText = "Well known class name associated with user task generator when --get, --select, --enable, --disable or --delete specified.")]
        public string ClassName { get; set; }

        [Option("url", Required = true, HelpText = "Url of Gems Enterprise Server")]
        public string Url { get; set; }
    }

    /// <summary>
    /// Same six-action layout as UserTaskGenOptions, one Required switch per set, but with no
    /// constructor. Type and SubType therefore start as null here rather than as empty strings.
    /// </summary>
    [Verb("datatransfer", HelpText = "Manage data transfer schemes.")]
    class DataTransferOptions
    {
        [Option("set", Required = true, HelpText = "Set the data transfer scheme for the specified object context.",
        SetName = "SetDataTransfer")]
        public bool Set { get; set; }


        [Option("delete", Required = true, HelpText = "Delete the data transfer scheme associated with specified object context.",
        SetName = "DeleteDataTransfer")]
        public bool Delete { get; set; }


        [Option("get", Required = true, HelpText = "Get the data transfer scheme for the specified object context.",
        SetName = "GetDataTransfer")]
        public bool Get { get; set; }

        [Option("select", Required = true, HelpText = "Selects a set of data transfer schemes.",
        SetName = "SelectDataTransfer")]
        public bool Select { get; set; }

        /// <summary>
        /// As in UserTaskGenOptions, --enable and --disable are separate Required sets and cannot
        /// appear together.
        /// </summary>
        [Option("enable", Required = true, HelpText = "Enable the specified data transfer scheme.",
        SetName = "EnableDataTransfer")]
        public bool Enable { get; set; }

        [Option("disable", Required = true, HelpText = "Disable the specified data transfer scheme.",
        SetName = "DisableDataTransfer")]
        public bool Disable { get; set; }

        [Option('f', "filename", Required = false, HelpText = "File containing json serialized data transfer scheme object to --set, or file receiving --get or --select result.")]
        public string filename { get; set; }


        [Option("type", Required = false, HelpText = "Well known Type associated with data transfer scheme when --get, --select, --enable, --disable or --delete specified.")]
        public string Type { get; set; }

        [Option("subtype", Required = false, HelpText = "Well known SubType associated with data transfer scheme when --get, --select, --enable, --disable or --delete specified.")]
        public string SubType { get; set; }

        [Option("context", Required = false, HelpText = "Well known context associated with data transfer scheme when --get, --select, --enable, --disable or --delete specified.")]
        public string Context { get; set; }

        [Option("classname", Required = false, HelpText = "Well known class name associated with data transfer scheme when --get, --select, --enable, --disable or --delete specified.")]
        public string ClassName { get; set; }

        [Option("url", Required = true, HelpText = "Url of Gems Enterprise Server")]
        public string Url { get; set; }
    }

    /// <summary>
    /// Only id, appdata, key, filename, properties and overwrite carry Option attributes in this
    /// class, and none has a SetName, so all of them apply together in one call. The four Required
    /// ones must all be present.
    /// </summary>
    [Verb("upload", HelpText = "Upload a file to the Gems Data Hub and associate to the specified object.")]
    class UploadOptions : IOptionSets
    {
        [Option("id", Required = true, HelpText = "ID of associated production object")]
        public string ID { get; set; }

        [Option("appdata", Required = true, HelpText = "Name of AppData block associated with resource")]
        public string AppDataName { get; set; }

        [Option("key", Required = true, HelpText = "Key to use with AppData block's Resource dictionary")]
        public string ResourceKey { get; set; }

        /// <summary>
        /// Required and names the file that is read for upload. In DownloadOptions the same -f
        /// switch names the destination instead.
        /// </summary>
        [Option('f', "filename", Required = true, HelpText = "Full path of file to upload")]
        public string filename { get; set; }

        /// <summary>
        /// Kept as one raw string. Nothing in this class splits it into key=value pairs, so it
        /// holds the text exactly as typed, or null when -p is omitted.
        /// </summary>
        [Option('p', "properties", Required = false, HelpText = "Custom properties for the resource as a comma delimited list of key=value pairs. i.e. a=x, b=y, c=z")]
        public string properties { get; set; }

        /// <summary>
        /// This defaults to true, so the value is true when the option is omitted.
        /// </summary>
        [Option('o', "overwrite", Required = false, Default = true, HelpText = "Overwrites existing file when true")]
        public bool? overwriteValue { get; set; }

        /// <summary>
        /// Reads overwriteValue.Value, so it relies on overwriteValue being non-null. The parser's
        /// Default = true supplies true when -o is omitted, and -o false gives false. Assigning
        /// null to overwriteValue directly makes this getter throw InvalidOperationException.
        /// </summary>
        public bool overwrite { get { return overwriteValue.Value; } }


        /// <summary>
        /// Url and the flags below have no Option attribute in this class, unlike the switches
        /// above. They are plain settable properties, null or false until assigned.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// First of the thirteen object-type flags, Asset through Operation. The same thirteen
        /// recur in RemoveOptions, DownloadOptions, AddOptions, DeleteOptions, QueryOptions,
        /// ValidateOptions and CompareOptions, each starting as false.
        /// </summary>
        public bool Asset { get; set; }

        public bool Batch { get; set; }

        public bool Component { get; set; }

        public bool Correction { get; set; }

        public bool Job { get; set; }

        public bool Measurement { get; set; }

        public bool Nominal { get; set; }

        public bool Order { get; set; }

        public bool Workpiece { get; set; }

        public bool Feature { get; set; }

        public bool Part { get; set; }

        public bool Process { get; set; }

        public bool Operation { get; set; }
    }


    /// <summary>
    /// Takes the same Required trio as UploadOptions (id, appdata and key) but has no filename or
    /// overwrite switch, so a remove call binds only those three values.
    /// </summary>
    [Verb("remove", HelpText = "Remove the file from the Gems Data Hub associated to the specified object. No exception is thrown if file does not exist.")]
    class RemoveOptions : IOptionSets
    {
        [Option("id", Required = true, HelpText = "ID of associated production object")]
        public string ID { get; set; }

        [Option("appdata", Required = true, HelpText = "Name of AppData block associated with resource")]
        public string AppDataName { get; set; }

        [Option("key", Required = true, HelpText = "Key to use with AppData block's Resource dictionary")]
        public string ResourceKey { get; set; }

        public string Url { get; set; }

        public bool Asset { get; set; }

        public bool Batch { get; set; }

        public bool Component { get; set; }

        public bool Correction { get; set; }

        public bool Job { get; set; }

        public bool Measurement { get; set; }

        public bool Nominal { get; set; }

        public bool Order { get; set; }

        public bool Workpiece { get; set; }

        public bool Feature { get; set; }

        public bool Part { get; set; }

        public bool Process { get; set; }

        public bool Operation { get; set; }
    }


    /// <summary>
    /// Mirrors UploadOptions: id, appdata, key and filename are all Required and outside any set.
    /// Here -f is where the downloaded file is written.
    /// </summary>
    [Verb("download", HelpText = "Download a file from the Gems Data Hub associated with the specified object.")]
    class DownloadOptions : IOptionSets
    {
        [Option("id", Required = true, HelpText = "ID of associated production object")]
        public string ID { get; set; }

        [Option("appdata", Required = true, HelpText = "Name of AppData block associated with resource")]
        public string AppDataName { get; set; }

        [Option("key", Required = true, HelpText = "Key to use with AppData block's Resource dictionary")]
        public string ResourceKey { get; set; }

        [Option('f', "filename", Required = true, HelpText = "Full path where file will be saved")]
        public string filename { get; set; }

        /// <summary>
        /// This defaults to true, so an existing file at the target path is overwritten unless
        /// -o false is given.
        /// </summary>
        [Option('o', "overwrite", Required = false, Default = true, HelpText = "Overwrites existing file when true")]
        public bool? overwriteValue { get; set; }

        /// <summary>
        /// Same precondition as UploadOptions.overwrite: .Value throws when overwriteValue is null.
        /// The parser's Default = true keeps it non-null when -o is omitted.
        /// </summary>
        public bool overwrite { get { return overwriteValue.Value; } }
        
        public string Url { get; set; }

        public bool Asset { get; set; }

        public bool Batch { get; set; }

        public bool Component { get; set; }

        public bool Correction { get; set; }

        public bool Job { get; set; }

        public bool Measurement { get; set; }

        public bool Nominal { get; set; }

        public bool Order { get; set; }

        public bool Workpiece { get; set; }

        public bool Feature { get; set; }

        public bool Part { get; set; }

        public bool Process { get; set; }

        public bool Operation { get; set; }
    }

    /// <summary>
    /// Has no --id switch. The only values bound from the command line here are the required file
    /// path and the optional update list, which stays null when -u is omitted.
    /// </summary>
    [Verb("add", HelpText = "Add/Update object in Gems Data Hub.")]
    class AddOptions : IOptionSets
    {
        [Option('f', "filename", Required = true, HelpText = "File containing json serialized object.")]
        public string filename { get; set; }

        [Option('u', "update", Required = false, HelpText = "Comma delimited list of predefined object fields to update. Unspecify parameter to update none, or * to update all")]
        public string update { get; set; }

        public string Url { get; set; }

        public bool Asset { get; set; }

        public bool Batch { get; set; }

        public bool Component { get; set; }

        public bool Correction { get; set; }

        public bool Job { get; set; }

        public bool Measurement { get; set; }

        public bool Nominal { get; set; }

        public bool Order { get; set; }

        public bool Workpiece { get; set; }

        public bool Feature { get; set; }

        public bool Part { get; set; }

        public bool Process { get; set; }

        public bool Operation { get; set; }
    }



    /// <summary>
    /// Pairs a Required --id with an optional include list. Short names such as -i only have to be
    /// unique within one verb, so QueryOptions and CompareOptions reuse -i for their own include
    /// options.
    /// </summary>
    [Verb("delete", HelpText = "Delete object from Gems Data Hub.")]
    class DeleteOptions : IOptionSets
    {
        [Option("id", Required = true, HelpText = "Identifier of object to delete")]
        public string ID { get; set; }

        [Option('i', "include", Required = false, HelpText = "Comma delimited list of app data sections to delete. Unspecify parameter to delete object, or * to delete all sections")]
        public string include { get; set; }

        public string Url { get; set; }

        public bool Asset { get; set; }

        public bool Batch { get; set; }

        public bool Component { get; set; }

        public bool Correction { get; set; }

        public bool Job { get; set; }

        public bool Measurement { get; set; }

        public bool Nominal { get; set; }

        public bool Order { get; set; }

        public bool Workpiece { get; set; }

        public bool Feature { get; set; }

        public bool Part { get; set; }

        public bool Process { get; set; }

        public bool Operation { get; set; }
    }



    /// <summary>
    /// The -w, -i and -f options are all outside any set. Because -w and -f are Required, every
    /// query call names both a WHERE clause and an output file.
    /// </summary>
    [Verb("query", HelpText = "Queries a set of objects from the Gems Data Hub.")]
    class QueryOptions : IOptionSets
    {
        /// <summary>
        /// Bound to a property named query while the switch is --where. The text is stored as
        /// typed; nothing in this class parses or checks it.
        /// </summary>
        [Option('w', "where", Required = true, HelpText = "Query string as an InfluxDB WHERE clause.")]
        public string query { get; set; }

        [Option('i', "include", Required = false, HelpText = "Comma delimited list of app data sections to return. Unspecify parameter to return none, or * to return all")]
        public string include { get; set; }


        [Option('f', "filename", Required = true, HelpText = "File that will contain serialized json object.")]
        public string filename { get; set; }


        public string Url { get; set; }

        public bool Asset { get; set; }

        public bool Batch { get; set; }

        public bool Component { get; set; }

        public bool Correction { get; set; }

        public bool Job { get; set; }

        public bool Measurement { get; set; }

        public bool Nominal { get; set; }

        public bool Order { get; set; }

        public bool Workpiece { get; set; }

        public bool Feature { get; set; }

        public bool Part { get; set; }

        public bool Process { get; set; }

        public bool Operation { get; set; }
    }


    /// <summary>
    /// Generates an object schema or sample for development.
    /// </summary>
    [Verb("dump", HelpText = "Dump an object schema or sample for development.")]
    class DumpOptions
    {
        /// <summary>
        /// Optional and outside every set, so it can accompany any object type, including --custom.
        /// It is null when omitted.
        /// </summary>
        [Option("id", Required = false, HelpText = "Identifier of object, generated if not specified")]
        public string ID { get; set; }

        /// <summary>
        /// A bool switch outside every set, so the parser accepts --sample alongside --custom as
        /// well as alongside any object type.
        /// </summary>
        [Option("sample", Required = false, HelpText = "Specify to dump sample json, default is a json schema dump")]
        public bool Sample { get; set; }

        [Option('f', "filename", Required = true, HelpText = "File that will contain serialized json object")]
        public string filename { get; set; }

        // -------------------- object type -------------------------

        [Option("asset", Required = true, HelpText = "Specify to dump asset object sample or schema", SetName = "Asset")]
        public bool Asset { get; set; }

        /// <summary>
        /// Like --asset, each of the eighteen type switches from asset through clientobjectregistry
        /// has its own SetName and is Required, so a dump call picks exactly one type or --custom.
        /// </summary>
        [Option("batch", Required = true, HelpText = "Specify to dump batch object sample or schema", SetName = "Batch")]
        public bool Batch { get; set; }

        [Option("component", Required = true, HelpText = "Specify to dump component object sample or schema", SetName = "Component")]
        public bool Component { get; set; }

        [Option("correction", Required = true, HelpText = "Specify to dump correction object sample or schema", SetName = "Correction")]
        public bool Correction { get; set; }

        [Option("job", Required = true, HelpText = "Specify to dump job object sample or schema", SetName = "Job")]
        public bool Job { get; set; }

        [Option("measurement", Required = true, HelpText = "Specify to dump measurement object sample or schema", SetName = "Measurement")]
        public bool Measurement { get; set; }

        [Option("nominal", Required = true, HelpText = "Specify to dump nominal object sample or schema", SetName = "Nominal")]
        public bool Nominal { get; set; }

        [Option("order", Required = true, HelpText = "Specify to dump order object sample or schema", SetName = "Order")]
        public bool Order { get; set; }

        [Option("workpiece", Required = true, HelpText = "Specify to dump workpiece object sample or schema", SetName = "Workpiece")]
        public bool Workpiece { get; set; }

        [Option("feature", Required = true, HelpText = "Specify to dump feature object sample or schema", SetName = "Feature")]
        public bool Feature { get; set; }

        [Option("part", Required = true, HelpText = "Specify to dump part object sample or schema", SetName = "Part")]
        public bool Part { get; set; }

        [Option("process", Required = true, HelpText = "Specify to dump process object sample or schema", SetName = "Process")]
        public bool Process { get; set; }

        [Option("operation", Required = true, HelpText = "Specify to dump operation object sample or schema", SetName = "Operation")]
        public bool Operation { get; set; }

        [Option("appmetadata", Required = true, HelpText = "Specify to dump app metadata object sample or schema", SetName = "AppMetadata")]
        public bool AppMetadata { get; set; }

        [Option("usertaskgen", Required = true, HelpText = "Specify to dump user task generator object sample or schema", SetName = "UserTaskGen")]
        public bool UserTaskGen { get; set; }

        [Option("usertask", Required = true, HelpText = "Specify to dump user task object sample or schema", SetName = "UserTask")]
        public bool UserTask { get; set; }

        [Option("datatransfer", Required = true, HelpText = "Specify to dump data transfer scheme object sample or schema", SetName = "DataTransfer")]
        public bool DataTransfer { get; set; }

        /// <summary>
        /// The SetName here is ClientObject rather than the switch name. Set names only group
        /// switches within this class, so the mismatch does not change parsing.
        /// </summary>
        [Option("clientobjectregistry", Required = true, HelpText = "Indicates a client object registry will be specified", SetName = "ClientObject")]
        public bool ClientObjectRegistry { get; set; }


        /// <summary>
        /// Custom is the one set here with more than one member. The --custom and --json switches
        /// are both Required in it, so --custom without --json fails, and --ts is an optional third
        /// member. Because --json and --ts belong only to this set, giving either one with an
        /// object-type switch is a set conflict.
        /// </summary>
        [Option("custom", Required = true, HelpText = "Generate json schema from a sample json supplied by the --json parameter.", SetName = "Custom")]
        public bool Custom { get; set; }

        [Option("json", Required = true, HelpText = "File that contains serialized json sample to use for schema generation.", SetName = "Custom")]
        public string Json { get; set; }

        /// <summary>
        /// Null when --ts is omitted, so only a custom dump can name a TypeScript output file.
        /// </summary>
        [Option("ts", Required = false, HelpText = "File that will contain generated typescript .ts file", SetName = "Custom")]
        public string TypeScript { get; set; }
    }

    /// <summary>
    /// Mixes two styles. The thirteen object-type flags carry no Option attribute in this class,
    /// while appmetadata, usertaskgen, datatransfer, clientobjectregistry and custom are Required
    /// switches, each in its own set. The -f option is outside every set and always Required.
    /// </summary>
    [Verb("validate", HelpText = "Validate an object against the current schema.")]
    class ValidateOptions : IOptionSets
    {
        [Option('f', "filename", Required = true, HelpText = "File that contains serialized json object to validate.")]
        public string filename { get; set; }

        public string Url { get; set; }

        public bool Asset { get; set; }

        public bool Batch { get; set; }

        public bool Component { get; set; }

        public bool Correction { get; set; }

        public bool Job { get; set; }

        public bool Measurement { get; set; }

        public bool Nominal { get; set; }

        public bool Order { get; set; }

        public bool Workpiece { get; set; }

        public bool Feature { get; set; }

        public bool Part { get; set; }

        public bool Process { get; set; }

        public bool Operation { get; set; }


        [Option("appmetadata", Required = true, HelpText = "Indicates an appmetadata object will be specified.", SetName = "AppMetadata")]
        public bool AppMetadata { get; set; }

        [Option("usertaskgen", Required = true, HelpText = "Indicates a user task generator object will be specified", SetName = "UserTaskGen")]
        public bool UserTaskGen { get; set; }

        [Option("datatransfer", Required = true, HelpText = "Indicates a data transfer scheme object will be specified", SetName = "DataTransfer")]
        public bool DataTransfer { get; set; }

        [Option("clientobjectregistry", Required = true, HelpText = "Indicates a client object registry will be specified", SetName = "ClientObject")]
        public bool ClientObjectRegistry { get; set; }


        /// <summary>
        /// The --custom and --schema switches share the Custom set and are both Required there, so
        /// a custom validation must name a schema file. --schema cannot be combined with another
        /// set's switch such as --appmetadata.
        /// </summary>
        [Option("custom", Required = true, HelpText = "Indicates a schema will be supplied by the --schema parameter.", SetName = "Custom")]
        public bool Custom { get; set; }

        [Option("schema", Required = true, HelpText = "File that contains serialized json schema to use for validation.", SetName = "Custom")]
        public string Schema { get; set; }
    }


    /// <summary>
    /// Provides for the comparison of two objects.
    /// </summary>
    [Verb("compare", HelpText = "Compare two objects.")]
    class CompareOptions : IOptionSets
    {
        /// <summary>
        /// Optional, so null when -a is omitted. The value may be either an object ID or a file
        /// path, and nothing in this class records which.
        /// </summary>
        [Option('a', "inputa", Required = false, HelpText = "Object ID or File that contains serialized json object for first file.")]
        public string input1 { get; set; }

        [Option('b', "inputb", Required = false, HelpText = "Object ID or File that contains serialized json object for second file.")]
        public string input2 { get; set; }

        [Option('i', "include", Required = false, HelpText = "Comma delimited list of app data sections to compare. Unspecify parameter to compare none, or * to compare all")]
        public string includes { get; set; }


        /// <summary>
        /// Held as raw comma-delimited text and null when -s is omitted; nothing here splits it.
        /// </summary>
        [Option('s', "strings", Required = false, HelpText = "Comma delimited list of strings within included app data sections to compare. Unspecify parameter to compare all")]
        public string strings { get; set; }


        /// <summary>
        /// The one Required option outside both sets, so every comparison names a result file
        /// whichever of --custom and --json is chosen.
        /// </summary>
        [Option('f', "filename", Required = true, HelpText = "File that will contain the comparison results.")]
        public string filename { get; set; }

        /// <summary>
        /// Url and the object-type flags below have no Option attribute in this class. They stay
        /// null or false unless assigned.
        /// </summary>
        public string Url { get; set; }


        // -------------------- object type -------------------------

        public bool Asset { get; set; }

        public bool Batch { get; set; }

        public bool Component { get; set; }

        public bool Correction { get; set; }

        public bool Job { get; set; }

        public bool Measurement { get; set; }

        public bool Nominal { get; set; }

        public bool Order { get; set; }

        public bool Workpiece { get; set; }

        public bool Feature { get; set; }

        public bool Part { get; set; }

        public bool Process { get; set; }

        public bool Operation { get; set; }

        /// <summary>
        /// This is in its own set, so it cannot be combined with json.
        /// </summary>
        [Option("custom", Required = true, HelpText = "Indicates an custom enterprise objects will be specified.", SetName = "Custom")]
        public bool Custom { get; set; }

        /// <summary>
        /// JSON is alone in its set and Required there, just as Custom is in its set, so a compare
        /// call must choose between --json and --custom.
        /// </summary>
        [Option("json", Required = true, HelpText = "Indicates a plain json objects will be specified", SetName = "JSON")]
        public bool JSON { get; set; }
    }
}
