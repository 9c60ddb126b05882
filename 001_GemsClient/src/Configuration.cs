namespace Gems.Client {
	using System.Collections.Generic;

    /// <summary>
    /// Settings must be keyed by each setting's Key value.
    /// </summary>
    public class Configuration {
        public Configuration() {
			Settings = new Dictionary<string, ConfigurationSetting>();
        }
        public string ValidationScript {get; set;}
        public Dictionary<string, ConfigurationSetting> Settings {get; set; } // the key is the Key field on ConfigurationSetting
    }
}
