/*
 * Node used as a child of FeatureObjectTreeNode: one ProcessObject with its web apps, type and
 * subtype translations and nominals.
 */
using System.Collections.Generic;
using Gems.Client;
using Gems.Enterprise.gProduction.Client;

namespace Gems.Enterprise.gProduction.DTO
{
    public class ProcessObjectTreeNode
    {
        public ProcessObjectTreeNode() 
        {
            // These are created here so a new node never holds null for them; Process itself
            // starts null.
            WebApps = new List<WebApp>();
            TypeTranslations = new RegistryItemTranslation();
            SubTypeTranslations = new RegistryItemTranslation();
            Nominals = new List<NominalObject>(); 
        }

        public ProcessObject Process { get; set; }

        public List<WebApp> WebApps { get; set; }

        public RegistryItemTranslation TypeTranslations { get; set; }

        public RegistryItemTranslation SubTypeTranslations { get; set; }

        public List<NominalObject> Nominals { get; set; }
    }
}
