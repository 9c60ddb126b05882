/*
 * Describes one media item tied to a registry class, group, type and subtype: its name, MIME type,
 * theme, timestamps and size; nothing is set, so strings start null and dates at
 * DateTime.MinValue.
 */
namespace Gems.Client {
    using System;
    
    public class RegistryMediaReference {
        public RegistryMediaReference() {
        }
        
        public string ClassName { get; set; }
        
        public string GroupID { get; set; }
        
        public string Type { get; set; }
        
        public string SubType { get; set; }
        
        public string MediaName { get; set; }
        
        public string MimeType { get; set; }
        
        public string ThemeID { get; set; }
        
        public DateTime Created { get; set; }
        
        public DateTime LastModified { get; set; }
        
        public long Size { get; set; }
    }
}
