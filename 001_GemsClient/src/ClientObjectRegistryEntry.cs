namespace Gems.Client {
    using System.Collections.Generic;
    
    /// <summary>
    /// One registry entry, identified by ClassName and GroupID. Collections start empty so they
    /// serialize as empty rather than null.
    /// </summary>
    public class ClientObjectRegistryEntry {
        public ClientObjectRegistryEntry() {
            Translation = new RegistryItemTranslation();
            TypeSubTypeHeirarchy = new Dictionary<string, List<string>>();
            CustomProperties = new Dictionary<string,string>();
        }
        public string ClassName {get; set;} // e.g. Gamer.Casino.Floor.Device
        public string GroupID {get; set;} // ties to a set of appdata AND web app associations
        public string ParentGroupID {get; set;} // Not real. Used only for client side computations
        public bool EnterpriseServerScope {get; set;} // true for Gems Cloud
        public RegistryItemTranslation Translation {get; set;} // e.g. "Gaming Device"
        public Dictionary<string, List<string>> TypeSubTypeHeirarchy { get; set; } // e.g. Type1 -> SubType1, SubType2 ...
        public Dictionary<string,string> CustomProperties {get; set;}
    }
}
