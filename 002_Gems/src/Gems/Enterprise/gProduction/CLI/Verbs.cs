/*
 * Declares the command-line vocabulary for the Gems Data Hub client: an option interface whose
 * boolean switches pick the kind of object a command acts on, and a table of verb names, each
 * paired with its help text. Both rely on the CommandLineParser library. Its Option attribute
 * supplies each switch's long name, whether it is required, its help text and its set. The
 * interface is internal, so only types in this assembly can implement it to share these switches.
 */
namespace Gems.Enterprise.gProduction.CLI
{
    using CommandLine;

    /// <summary>
    /// Each object switch is marked required but sits in its own SetName. CommandLineParser does
    /// not allow options from different sets on one command line, so a command names one object
    /// kind, for example --job alone, while --job together with --part fails to parse.
    /// </summary>
    internal interface IOptionSets
    {
        /// <summary>
        /// Asset shows the shape every object switch follows: a required bool whose SetName matches
        /// its property name, so each object kind forms a set of its own.
        /// </summary>
        [Option("asset", Required = true, HelpText = "Indicates an asset object will be specified.",
            SetName = "Asset")]
        bool Asset { get; set; }

        [Option("batch", Required = true, HelpText = "Indicates a batch object will be specified.",
            SetName = "Batch")]
        bool Batch { get; set; }

        [Option("component", Required = true, HelpText = "Indicates a component object will be specified.",
            SetName = "Component")]
        bool Component { get; set; }

        [Option("correction", Required = true, HelpText = "Indicates a correction object will be specified.",
            SetName = "Correction")]
        bool Correction { get; set; }

        [Option("job", Required = true, HelpText = "Indicates a job object will be specified.", SetName = "Job")]
        bool Job { get; set; }

        [Option("measurement", Required = true, HelpText = "Indicates a measurement object will be specified.",
            SetName = "Measurement")]
        bool Measurement { get; set; }

        [Option("nominal", Required = true, HelpText = "Indicates a nominal object will be specified.",
            SetName = "Nominal")]
        bool Nominal { get; set; }

        [Option("order", Required = true, HelpText = "Indicates an order object will be specified.",
            SetName = "Order")]
        bool Order { get; set; }

        [Option("feature", Required = true, HelpText = "Indicates a feature object will be specified.",
            SetName = "Feature")]
        bool Feature { get; set; }

        [Option("workpiece", Required = true, HelpText = "Indicates a workpiece object will be specified.",
            SetName = "Workpiece")]
        bool Workpiece { get; set; }

        [Option("part", Required = true, HelpText = "Indicates a part object will be specified.", SetName = "Part")]
        bool Part { get; set; }

        [Option("process", Required = true, HelpText = "Indicates a process object will be specified.",
            SetName = "Process")]
        bool Process { get; set; }

        [Option("operation", Required = true, HelpText = "Indicates a operation object will be specified.",
            SetName = "Operation")]
        bool Operation { get; set; }

        /// <summary>
        /// Url has no SetName, so it belongs to every set and can go with whichever object switch
        /// is chosen; being optional, it may be left out.
        /// </summary>
        [Option("url", Required = false, HelpText = "Url of Gems Enterprise Server.")]
        string Url { get; set; }
    }

    /// <summary>
    /// Verb names and their help texts are kept as constants so they can serve as attribute
    /// arguments, which must be compile-time values.
    /// </summary>
    public static class Verbs
    {
        public const string Add = @"add";
        public const string AddHelpText = @"Add/Update object in Gems Data Hub.";
        public const string Delete = @"delete";
        public const string DeleteHelpText = @"Delete object from Gems Data Hub.";
        public const string Query = @"query";
        public const string QueryHelpText = @"Queries a set of objects from the Gems Data Hub.";
        public const string Dump = @"dump";
        public const string DumpHelpText = @"Dump an object schema or sample for development.";
        public const string Upload = @"upload";
        public const string UploadHelpText = @"Upload a file to the Gems Data Hub and associate to the specified object.";
        public const string Remove = @"remove";
        public const string RemoveHelpText = @"Remove the file from the Gems Data Hub associated to the specified object. No exception is thrown if file does not exist.";
        public const string Download = @"download";
        public const string DownloadHelpText = @"Download a file from the Gems Data Hub associated with the specified object.";
        public const string Validate = @"validate";
        public const string ValidateHelpText = @"Validate object against current schema.";
        public const string AppMetadata = @"appmetadata";
        public const string AppMetadataHelpText = @"Manage validation metadata for an app data section.";
        /// <summary>
        /// The help text constant for this verb is UserTaskGenText, not following the HelpText
        /// suffix the other pairs use.
        /// </summary>
        public const string UserTaskGen = @"usertaskgen";
        public const string UserTaskGenText = @"Manage user task generators.";
        public const string DataTransfer = @"datatransfer";
        public const string DataTransferHelpText = @"Manage data transfer schemes.";
        public const string ClientObjectRegistry = @"clientobjectregistry";
        public const string ClientObjectRegistryHelpText = @"Manage client object registry.";
        public const string UserTask = @"usertask";
        public const string UserTaskHelpText = @"Manage user tasks.";
        public const string Graph = @"graph";
        public const string GraphHelpText = @"Fetch an object graph for job, workpiece, feature and process objects with or with augmentation.";

    }
}
