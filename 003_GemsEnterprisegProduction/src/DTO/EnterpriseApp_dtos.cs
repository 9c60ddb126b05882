/*
 * App metadata requests under /enterprise/gproduction. Each class adds no members and only gives a
 * shared Gems.Client base request a route, a verb and, for reads, a response type: get returns one
 * AppMetadata, select returns a list.
 */
using System.Collections.Generic;
using Gems.Client;
using ServiceStack;

namespace Gems.Enterprise.gProduction.DTO
{
    [Route("/enterprise/gproduction/delete-app-metadata", "DELETE")]
    class gProductionDeleteEnterpriseAppMetadata : DeleteAppMetadata
    {

    }

    [Route("/enterprise/gproduction/get-app-metadata", "GET")]
    class gProductionGetEnterpriseAppMetadata : GetAppMetadata, IReturn<AppMetadata>
    {
     
    }

    [Route("/enterprise/gproduction/set-app-metadata", "POST")]
    class gProductionSetEnterpriseAppMetadata : SetAppMetadata
    {

    }


    [Route("/enterprise/gproduction/select-app-metadatas", "GET")]
    class gProductionSelectEnterpriseAppMetadatas : SelectAppMetadatas, IReturn<List<AppMetadata>>
    {

    }
}
