/*
 * Internal holder keying a registry entry by class name and group.
 */
namespace Gems.Client {
    internal class GetClientObjectEntry {
        public string ClassName {get; set;}
        public string GroupID {get; set;}
    }
}
