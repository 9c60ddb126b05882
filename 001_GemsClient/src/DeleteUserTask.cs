/*
 * Internal holder naming a user task by context and ID.
 */
namespace Gems.Client {
    internal class DeleteUserTask {
        public string Context {get; set;}
        public string ID {get; set;}
    }
}
