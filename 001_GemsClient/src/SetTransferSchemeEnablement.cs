/*
 * Internal holder naming a transfer scheme by its four keys with an Enabled flag.
 */
namespace Gems.Client {
    
    using System;
    
    internal class SetTransferSchemeEnablement {
        public string Context {get; set;}
        public string Type {get; set;}
        public string SubType {get; set;}
        public string ClassName {get; set;}
        public bool Enabled {get; set;}
    }
}
