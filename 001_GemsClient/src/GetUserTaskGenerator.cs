/*
 * Internal holder with context, type, subtype and class name, the same four fields
 * UserTaskGenerator carries.
 */
namespace Gems.Client {
    
    using System;
    
    internal class GetUserTaskGenerator {
        public string Context { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string ClassName { get; set; }
    }
}
