/*
 * Defines a data transfer scheme identified by Context, Type, SubType and ClassName, with its
 * translation, configuration, action list and three script strings. DeleteTransferScheme carries
 * just those four identifying fields.
 */
namespace Gems.Client {
    
    using System;
    using System.Collections.Generic;
    
    public class DataTransferScheme {
        public DataTransferScheme() {
            Translation = new RegistryItemTranslation();
            Actions = new List<DataTransferAction>();
            // EnterpriseServerScope starts true while Enabled is left false, so a newly built
            // scheme is not enabled until set.
            EnterpriseServerScope = true;
            Configuration = new Configuration();
		}
        public string Context {get; set;}
        public RegistryItemTranslation Translation {get; set;}
        public bool EnterpriseServerScope {get; set;}
        public bool Enabled {get; set;}
        /// <summary>
        /// LastSweep stays at DateTime.MinValue until assigned.
        /// </summary>
        public DateTime LastSweep {get; set;}
        public string Type {get; set;}
        public string SubType {get; set;}
        public string ClassName {get; set;}
        public Configuration Configuration {get; set;}
        public List<DataTransferAction> Actions {get; set;}
        public string FilterScript {get; set;}
        public string DeleteAfterTransferScript {get; set;}
        public string ModificationScript {get; set;}
    }

    internal class DeleteTransferScheme {
        public string Context {get; set;}
        public string Type {get; set;}
        public string SubType {get; set;}
        public string ClassName {get; set;}
    }
}
