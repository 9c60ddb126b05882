/*
 * Holds a RegistryItemTranslation per type name and per subtype name, plus one for the group; the
 * constructor fills all three with empty instances.
 */
namespace Gems.Client {
    using System.Collections.Generic;

    public class ClientObjectTranslations {
        public ClientObjectTranslations() {
            Types = new Dictionary<string, RegistryItemTranslation>();
            SubTypes = new Dictionary<string,RegistryItemTranslation>();
            Group = new RegistryItemTranslation();
        }
        public Dictionary<string, RegistryItemTranslation> Types {get; set; }
        public Dictionary<string, RegistryItemTranslation> SubTypes {get; set;}
        public RegistryItemTranslation Group {get; set; }
    }    
}
