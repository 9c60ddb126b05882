// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// The status moves of add-user-task, as IUserTaskClient describes them: a task is Started from New,
// Completed or Cancelled from Started, and each of the three may also be reached back from Closed.
// A move to another status, or a status that stays, is not checked; a move of a task that is not
// stored is an error.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Gems.Client;

namespace Gems.Server
{
    public static class UserTaskTransitions
    {
        private static readonly Dictionary<UserTaskStatus, UserTaskStatus[]> AllowedFrom = new Dictionary<UserTaskStatus, UserTaskStatus[]>
        {
            [UserTaskStatus.Started] = new[] { UserTaskStatus.New, UserTaskStatus.Closed },
            [UserTaskStatus.Completed] = new[] { UserTaskStatus.Started, UserTaskStatus.Closed },
            [UserTaskStatus.Cancelled] = new[] { UserTaskStatus.Started, UserTaskStatus.Closed }
        };

        /// <summary>
        /// Throws when an update of the stored task (the fields propertyNames names) moves its Status
        /// in a way the rules do not allow.
        /// </summary>
        public static void Check(JsonObject stored, JsonObject sent, List<string> propertyNames)
        {
            if (propertyNames == null || !propertyNames.Any(n => n == "*" || n == nameof(UserTask.Status)))
            {
                return;
            }
            var to = Status(sent["Status"]);
            if (to == null || !AllowedFrom.TryGetValue(to.Value, out var from))
            {
                return;
            }
            if (stored == null)
            {
                if (propertyNames.Contains("*"))
                {
                    return;
                }
                throw GemsException.NotFound("no user task with Context '" + Json.Text(sent["Context"]) + "', ID '" + Json.Text(sent["ID"]) + "' to move to " + to);
            }
            var now = Status(stored["Status"]) ?? UserTaskStatus.New;
            if (now != to && !from.Contains(now))
            {
                throw new GemsException(409, "user task '" + Json.Text(sent["ID"]) + "' can't move from " + now + " to " + to);
            }
        }

        private static UserTaskStatus? Status(JsonNode node) => (UserTaskStatus?)QueryFilter.EnumNumber(node, typeof(UserTaskStatus));
    }
}
