/*
 * Enumerations shared by the client's archive, data-transfer and configuration APIs; the archive
 * reader and writer contracts take ArchiveType to pick a file format, while the others classify
 * transfer schemes and setting values.
 */
namespace Gems.Client
{
    using System;

    public enum ArchiveType
    {
        CSV,
        JSON,
        BLOB
    }

    public enum DataTransferActionType
    {
        None,
        HotToColdLocal,
        HotToColdRemote,
        HotToHotRemote,
        ColdToHotLocal,
        ColdToHotRemote
    }

    public enum DataTransferInclusionType
    {
        AllExcept,
        NoneExcept
    }

    public enum DynamicDataTransferInclusionType
    {
        MatchingOf,
        FirstEntryOf,
        LastEntryOf,
        FirstAscendingOf,
        FirstDecendingOf
    }

    public enum ConfigurationSettingType
    {
        Boolean,
        String,
        Integer,
        Double,
        SingleChoice,
        MultiChoice
    }
}
