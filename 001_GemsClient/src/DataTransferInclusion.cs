/*
 * Pairs an inclusion type with a list of exception names, which the constructor creates empty.
 */
namespace Gems.Client {
    using System.Collections.Generic;
    
    public class DataTransferInclusion {
        public DataTransferInclusion() {
            Exceptions = new List<string>();
        }
        public DataTransferInclusionType InclusionType {get; set;}
        public List<string> Exceptions {get; set;}
    }
}
