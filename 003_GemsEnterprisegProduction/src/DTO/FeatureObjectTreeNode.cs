/*
 * Tree node pairing one FeatureObject with its process child nodes, web apps, type and subtype
 * translations and nominals. ProcessObjectTreeNode has no child list, so the tree is two levels
 * deep.
 */
using System.Collections.Generic;
using Gems.Client;
using Gems.Enterprise.gProduction.Client;

namespace Gems.Enterprise.gProduction.DTO
{
    public class FeatureObjectTreeNode
    {
        public FeatureObjectTreeNode()
        {
            // Each list and translation is created here, so a new node never holds null for them;
            // only Feature starts null.
            Children = new List<ProcessObjectTreeNode>(); 
            WebApps = new List<WebApp>();
            TypeTranslations = new RegistryItemTranslation();
            SubTypeTranslations = new RegistryItemTranslation();
            Nominals = new List<NominalObject>();
        }

        public FeatureObject Feature { get; set; }

        public List<WebApp> WebApps { get; set; }

        public List<ProcessObjectTreeNode> Children { get; set; }

        public RegistryItemTranslation TypeTranslations { get; set; }

        public RegistryItemTranslation SubTypeTranslations { get; set; }

        public List<NominalObject> Nominals { get; set; }
    }
}
