/*
 * Task requests under /enterprise/gproduction in three groups: queue entries, user task generators
 * and user tasks. Each class only binds a shared base request to a route and verb, with an IReturn
 * marker where a response body comes back; the others are sent for their effect alone.
 */
using System.Collections.Generic;
using ServiceStack;
using Gems.Client.Enterprise;
using Gems.Client;

namespace Gems.Enterprise.gProduction.DTO
{
    /// <summary>
    /// Creating a queue entry returns a string, unlike the set, enable and add calls here, which
    /// declare no response type.
    /// </summary>
    [Route("/enterprise/gproduction/create-queue-entry", "POST")]
    class gProductionCreateQueueEntry : CreateQueueEntry, IReturn<string>
    {
     
    }

    [Route("/enterprise/gproduction/get-queue-entries", "GET")]
    class gProductionGetQueueEntries : GetQueueEntries, IReturn<List<QueueEntry>>
    {
     
    }

    [Route("/enterprise/gproduction/get-queue-entry", "GET")]
    class gProductionGetQueueEntry : GetQueueEntry, IReturn<QueueEntry>
    {
     
    }

    [Route("/enterprise/gproduction/delete-queue-entry", "DELETE")]
    class gProductionDeleteQueueEntry : DeleteQueueEntry
    {

    }

    [Route("/enterprise/gproduction/delete-task-generator", "DELETE")]
    class gProductionDeleteUserTaskGenerator : DeleteUserTaskGenerator
    {

    }

    [Route("/enterprise/gproduction/select-task-generators", "GET")]
    class gProductionSelectUserTaskGenerators : SelectUserTaskGenerators, IReturn<List<UserTaskGenerator>>
    {
     
    }

    [Route("/enterprise/gproduction/get-task-generator", "GET")]
    class gProductionGetUserTaskGenerator : GetUserTaskGenerator, IReturn<UserTaskGenerator>
    {

    }

    [Route("/enterprise/gproduction/set-task-generator", "POST")]
    class gProductionSetUserTaskGenerator : SetUserTaskGenerator
    {    
    }

    /// <summary>
    /// Enablement is a separate POST from set-task-generator, so toggling a generator goes through
    /// its own route.
    /// </summary>
    [Route("/enterprise/gproduction/enable-task-generator", "POST")]
    class gProductionSetUserTaskGeneratorEnablement : SetUserTaskGeneratorEnablement
    {
    }

    [Route("/enterprise/gproduction/add-user-task", "POST")]
    class gProductionAddUserTask : AddUserTask
    {
    }

    [Route("/enterprise/gproduction/delete-user-task", "DELETE")]
    class gProductionDeleteUserTask : DeleteUserTask
    {
    }

    /// <summary>
    /// Query returns a List&lt;UserTask&gt;; the request fields come from QueryUserTasks.
    /// </summary>
    [Route("/enterprise/gproduction/query-user-tasks", "GET")]
    class gProductionQueryUserTasks : QueryUserTasks, IReturn<List<UserTask>>
    {
    }
}
