/*
 * Internal holder with the context, type, subtype and class name of a transfer scheme.
 */
namespace Gems.Client {
    
    using System;
    
    internal class GetTransferScheme {
        public string Context {get; set;}

        public string Type {get; set;}
        public string SubType {get; set;}
        public string ClassName {get; set;}
    }
}
