/*
 * Internal holder naming a user task generator by its four keys with an Enabled flag.
 */
namespace Gems.Client {
    
    using System;
    
    internal class SetUserTaskGeneratorEnablement {
        public string Context { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string ClassName { get; set; }
        public bool Enabled {get; set;}

    }
}
