/*
 * Client object registry and translation requests under /enterprise/gproduction. Each class adds
 * no members and only binds a shared Gems.Client base request to a route, a verb and, for reads, a
 * response type. Entries can be selected, fetched, set and deleted; translations can be read by
 * class or by pattern, set and deleted; and the registry can be read as a tree.
 */
using System.Collections.Generic;
using Gems.Client;
using ServiceStack;

namespace Gems.Enterprise.gProduction.DTO
{
    [Route("/enterprise/gproduction/delete-clientobject-entry", "DELETE")]
    class gProductionDeleteClientObjectEntry : DeleteClientObjectEntry
    {

    }

    [Route("/enterprise/gproduction/select-clientobject-entries", "GET")]
    class gProductionSelectClientObjectEntries : SelectClientObjectEntries, IReturn<List<ClientObjectRegistryEntry>>
    {

    }

    [Route("/enterprise/gproduction/get-clientobject-entry", "GET")]
    class gProductionGetClientObjectEntry : GetClientObjectEntry, IReturn<ClientObjectRegistryEntry>
    {

    }

    [Route("/enterprise/gproduction/set-clientobject-entry", "POST")]
    class gProductionSetClientObjectEntry : SetClientObjectEntry
    {

    }

    [Route("/enterprise/gproduction/delete-translations", "DELETE")]
    class gProductionDeleteTranslations : DeleteTranslations
    {

    }

    [Route("/enterprise/gproduction/get-translations-byclass", "GET")]
    class gProductionGetTranslationsByClass : GetTranslationsByClass, IReturn<ClientObjectTranslations>
    {

    }

    /// <summary>
    /// Pattern lookups return a string-keyed dictionary of RegistryItemTranslation, while class
    /// lookups return one ClientObjectTranslations.
    /// </summary>
    [Route("/enterprise/gproduction/get-translations-bypattern", "GET")]
    class gProductionGetTranslationsByPattern : GetTranslationsByPattern, IReturn<Dictionary<string, RegistryItemTranslation>>
    {

    }

    [Route("/enterprise/gproduction/set-translations", "POST")]
    class gProductionSetTranslations : SetTranslations
    {
    }

    [Route("/enterprise/gproduction/get-clientobject-tree", "GET")]
    class gProductionGetClientObjectRegistryTree : GetClientObjectRegistryTree, IReturn<ClientObjectRegistryTreeNode>
    {

    }
}
