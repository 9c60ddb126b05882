using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class CockpitItemDefinition
    {
        /// <summary>
        /// Translation and IconResourceKey start non-null, so a freshly built definition can be
        /// displayed before anything else is assigned.
        /// </summary>
        public CockpitItemDefinition()
        {
            // Always start with a translation object. It can be assigned externally later if needed.
            Translation = new RegistryItemTranslation();

            // Set the display type to counter by default.
            DisplayType = CockpitItemDisplayType.Counter;

            // Set these to an empty strings by default.
            IconResourceKey = string.Empty;
        }

        // Properties
        public string ID { get; set; }
        public RegistryItemTranslation Translation { get; set; }
        /// <summary>
        /// Counter unless set otherwise by the caller.
        /// </summary>
        public CockpitItemDisplayType DisplayType { get; set; }
        public bool ShowTrendArrow { get; set; }
        public string IconResourceKey { get; set; }
    }
}
