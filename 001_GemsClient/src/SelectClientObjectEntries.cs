/*
 * Internal holder with class name, group, a scope flag and a ChildSelect flag.
 */
namespace Gems.Client {
    internal class SelectClientObjectEntries {

        public string ClassName {get; set;}
        public string GroupID {get; set;}
        public bool EnterpriseServerScope {get; set;}
        public bool ChildSelect {get; set;}
    }
}
