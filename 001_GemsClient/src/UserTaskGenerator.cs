/*
 * Holds settings whose field names match UserTask's, keyed by context, type, subtype and class,
 * with priority, web app ID, assignment group, translation, a generator script string and custom
 * properties.
 */
namespace Gems.Client {
    
    using System;
    using System.Collections.Generic;
    
    public class UserTaskGenerator {
        public UserTaskGenerator() {
            // Defaults are server scope true, Normal priority and CloseOnCompletion true, while
            // Enabled stays false until set.
            EnterpriseServerScope = true;
            Translation = new RegistryItemTranslation();
            Priority = UserTaskPriority.Normal;
            CloseOnCompletion = true;
            CustomProperties = new Dictionary<string, string>();
        }
        public bool EnterpriseServerScope {get; set;}
        public bool Enabled {get; set;}
        public string ClassName { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string Context { get; set; }
        public UserTaskPriority Priority { get; set; }
        public string WebAppID { get; set; }
        public RegistryItemTranslation Translation {get; set;}
        public string GeneratorScript {get; set;}
        public string AssignmentGroup { get; set; }
        public bool CloseOnCompletion {get; set;}
        public Dictionary<string,string> CustomProperties {get; set;}
    }
}
