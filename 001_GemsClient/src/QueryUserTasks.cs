/*
 * Internal holder for a single query string over user tasks.
 */
namespace Gems.Client {
    internal class QueryUserTasks {
        public string Query {get; set;}
    }
}
