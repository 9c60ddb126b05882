/*
 * Internal holder keying a registry entry by class name and group ID.
 */
namespace Gems.Client {
    internal class DeleteClientObjectEntry {
        public string ClassName {get; set;}
        public string GroupID {get; set;}
    }
}
