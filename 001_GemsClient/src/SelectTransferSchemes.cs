/*
 * Internal holder with a transfer scheme's four identifying fields plus a scope flag that, with no
 * constructor, starts false.
 */
namespace Gems.Client {
    
    using System;
    
    internal class SelectTransferSchemes {
        
        public string Context {get; set;}

        public string Type { get; set; }

        public string SubType { get; set; }

        public string ClassName { get; set; }

        public bool EnterpriseServerScope { get; set; }
    }
}
