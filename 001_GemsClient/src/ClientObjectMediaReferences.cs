/*
 * Groups RegistryMediaReference lists by type, by subtype, by type and then subtype, and for the
 * group as a whole; the constructor creates all four collections empty.
 */
namespace Gems.Client {
    using System.Collections.Generic;
    
    public class ClientObjectMediaReferences {
        public ClientObjectMediaReferences() {
            Types = new Dictionary<string, List<RegistryMediaReference>>();
            SubTypes = new Dictionary<string, List<RegistryMediaReference>>();
            Group = new List<RegistryMediaReference>();
            TypeSubTypes = new Dictionary<string, Dictionary<string, List<RegistryMediaReference>>>();
        }
        public Dictionary<string, List<RegistryMediaReference>> Types { get; set; }
        public Dictionary<string, List<RegistryMediaReference>> SubTypes { get; set; }
        /// <summary>
        /// Two levels of keys, e.g. TypeSubTypes["A"]["B"] is the list for the type key "A" and the
        /// inner key "B".
        /// </summary>
        public Dictionary<string, Dictionary<string, List<RegistryMediaReference>>> TypeSubTypes { get; set; }
        public List<RegistryMediaReference> Group { get; set; }
    }
}
