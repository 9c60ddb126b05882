/*
 * Data holders for app metadata records keyed by Type, SubType and ID, plus internal shapes that
 * carry those keys or a whole AppMetadata. AppMetadata lists required field names for each value
 * kind and maps string field names to StringFieldValidator entries. Its constructor creates every
 * collection empty and sets EnterpriseServerScope to true, so a freshly built instance has no null
 * collections until a setter replaces one.
 */
namespace Gems.Client {

	using System;
	using System.Collections.Generic;
    public class StringFieldValidator {
        public StringValidatorType Type {get; set;}
        public bool Dynamic {get; set;}
        // this can be a regular expression, a Dynamic Script name, a resource key, a legacy java validator etc.
        public string Validator {get; set;}
    }
    public class AppMetadata {
        public AppMetadata() {
            RequiredStrings = new List<string>();
            RequiredBooleans = new List<string>();
            RequiredIntegers = new List<string>();
            RequiredDoubles = new List<string>();
            StringFieldValidators = new Dictionary<string, StringFieldValidator>();
            ValidationParameters = new Dictionary<string, string>();
            // EnterpriseServerScope starts true here instead of the bool default of false;
            // SelectAppMetadatas has no constructor, so its own flag starts false.
            EnterpriseServerScope = true;
        }
        public bool EnterpriseServerScope {get; set;}
        public string    Type  { get; set; }
        public string    SubType { get; set; }
        public string    ID  { get; set; }
        public List<string> RequiredStrings  { get; set; }
        public List<string> RequiredBooleans  { get; set; }
        public List<string> RequiredIntegers  { get; set; }
        public List<string> RequiredDoubles  { get; set; }
        public Dictionary<string,string> ValidationParameters  { get; set; }
        public Dictionary<string, StringFieldValidator> StringFieldValidators { get; set;}
    }
    internal class DeleteAppMetadata {
        public string Type  { get; set; }
        public string SubType {get; set;}
        /// <summary>
        /// The same key that AppMetadata calls ID is named AppDataID here and in GetAppMetadata.
        /// </summary>
        public string AppDataID {get; set;}
    }
    internal class GetAppMetadata {
        public string Type  { get; set; }
        public string SubType {get; set;}
        public string AppDataID {get; set;}
    }
    internal class SelectAppMetadatas {
        public string Type  { get; set; }
        public string SubType {get; set;}
        public bool EnterpriseServerScope {get; set;}
    }
    internal class SetAppMetadata {
        public AppMetadata AppMetadata {get; set;}
    }
}
