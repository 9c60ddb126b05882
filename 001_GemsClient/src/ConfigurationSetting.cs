namespace Gems.Client {
	using System.Collections.Generic;

    /// <summary>
    /// One typed setting. Value and DefaultValue are strings whatever the DataType is.
    /// </summary>
    public class ConfigurationSetting {
        public ConfigurationSetting() {
            // Choices and the display maps start empty; each display map goes from a language code
            // to text.
            Choices = new List<string>();
            DisplayName = new Dictionary<string, string>();
            DisplayHint = new Dictionary<string, string>();
            DisplayGroup = new Dictionary<string, string>();
        }
        public ConfigurationSettingType DataType {get; set;}
        public string Key {get; set; }
        public bool Required {get; set; }
        public Dictionary<string , string> DisplayName {get; set; } // maps language codes to strings. Note that a blank can mean the frontend can render or it would use a resource
        public Dictionary<string , string> DisplayGroup {get; set; } // maps language codes to strings. Note that a blank can mean the frontend can render or it would use a resource
        public Dictionary<string , string> DisplayHint {get; set; } // maps language codes to strings. 
        public string Value {get;set;}
        public string DefaultValue {get;set;} // this is used by the Frontend to determine if the suggested value should be set or not by the user
        public List<string> Choices {get; set;} // derived from some registry
    }
}
