/*
 * Internal holder with a task ID, a UserTaskStatus and comments.
 */
namespace Gems.Client {
    internal class UpdateUserTaskStatus {
        public string ID {get; set;}
        public UserTaskStatus Status {get; set;}
        public string Comments {get; set;}
    }
}
