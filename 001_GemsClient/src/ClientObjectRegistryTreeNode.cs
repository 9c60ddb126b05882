/*
 * One node of a registry tree: it wraps a ClientObjectRegistryEntry and holds its child nodes, its
 * object translations and its matching web app associations.
 */
namespace Gems.Client {
    using System.Collections.Generic;
    
    public class ClientObjectRegistryTreeNode {
        
        public ClientObjectRegistryTreeNode() {
            Children = new List<ClientObjectRegistryTreeNode>();
            ObjectTranslations = new ClientObjectTranslations();
            WebAppAssociations = new List<MatchingWebAppAssociations>();
        }
        /// <summary>
        /// Entry is the only member the constructor leaves null.
        /// </summary>
        public ClientObjectRegistryEntry Entry {get; set;}
        public List<MatchingWebAppAssociations> WebAppAssociations {get;  set;}   
        public List<ClientObjectRegistryTreeNode> Children {get; set;}
        public ClientObjectTranslations ObjectTranslations {get; set;}
    }
}
