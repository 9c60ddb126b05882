/*
 * Holds a Name and a Description dictionary of string to string, both created empty by the
 * constructor.
 */
namespace Gems.Client {
    using System.Collections.Generic;
    
    public class RegistryItemTranslation {
        public RegistryItemTranslation() {
            Name = new Dictionary<string, string>();
            Description = new Dictionary<string, string>();
        }
        public Dictionary<string,string> Name {get; set;}
        public Dictionary<string,string> Description {get; set;}
    }
}
