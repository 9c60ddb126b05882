/*
 * Internal holder identifying a user task generator by context, type, subtype and class.
 */
namespace Gems.Client {
    
    using System;
    
    internal class DeleteUserTaskGenerator {
        public string Context {get; set;}
        public string Type {get; set;}
        public string SubType {get; set;}
        public string ClassName {get; set;}
    }

}
