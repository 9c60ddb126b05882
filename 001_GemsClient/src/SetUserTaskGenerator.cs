/*
 * Internal wrapper carrying one whole UserTaskGenerator instance.
 */
namespace Gems.Client {
    internal class SetUserTaskGenerator {
        public UserTaskGenerator UserTaskGenerator {get; set;}
    }
}
