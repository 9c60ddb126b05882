/*
 * Describes one action inside a DataTransferScheme's Actions list: its action type, which
 * properties, app data and named resources to include, dynamic app data section definitions, and
 * related schemes.
 */
namespace Gems.Client {
    using System;
    using System.Collections.Generic;
    
    public class DataTransferAction {
        public DataTransferAction() {
            ActionType = DataTransferActionType.None;
            AppDataInclusions = new DataTransferInclusion();
            ResourceInclusions = new Dictionary<string, DataTransferInclusion>(); // e.g. License, DNAHash, GeoComplyScripts
            // PropertyInclusions alone starts null instead of an empty list, so code reading it
            // has to handle null; ActionType starts at None.
            PropertyInclusions = null;
            RelatedTransfers = new List<DataTransferScheme>();
            DynamicAppDataInclusions = new List<DynamicSectionDefinition>();
        }
        public List<DataTransferScheme> RelatedTransfers {get; set;}
        public DataTransferActionType ActionType {get; set;}
        public List<String> PropertyInclusions {get; set; }
        public DataTransferInclusion AppDataInclusions {get; set;}
        public Dictionary<string, DataTransferInclusion> ResourceInclusions {get; set;}
        public List<DynamicSectionDefinition> DynamicAppDataInclusions {get; set;}
    }
}
