/*
 * Add and delete requests for job objects; add posts a JobObject with a property-name list and
 * returns no body.
 */
using System.Collections.Generic;
using Gems.Client;
using Gems.Client.Enterprise;
using Gems.Enterprise.gProduction.Client;
using ServiceStack;

namespace Gems.Enterprise.gProduction.DTO
{
    [Route("/enterprise/gproduction/add-job-object", "POST")]
    class AddJobObject : IReturnVoid
    {
        public JobObject JobObject { get; set; }
        public List<string> PropertyNames { get; set; }
    }

    [Route("/enterprise/gproduction/delete-job-object", "DELETE")]
    class DeleteJobObject : DeleteEnterpriseObject
    {

    }
}
