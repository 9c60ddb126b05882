/*
 * Describes a dynamically selected app data section by name, key name and regular expression, with
 * its own resource inclusions created by the constructor.
 */
namespace Gems.Client {
    public class DynamicSectionDefinition {
        public DynamicSectionDefinition() {
            ResourceInclusions = new DataTransferInclusion();
        }
        public string AppDataName {get; set;}
        public string KeyName {get; set;}
        public string RegularExpression {get; set;}
        public DataTransferInclusion ResourceInclusions {get; set;}
        public DynamicDataTransferInclusionType DynamicInclusionType {get; set;}
    }
}
