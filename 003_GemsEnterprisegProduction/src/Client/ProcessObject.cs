/*
 * Process record extending EnterpriseObject that links to a feature and a default nominal by ID
 * and carries a string-to-string Tools map created empty.
 */
using System.Collections.Generic;
using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class ProcessObject : EnterpriseObject
    {
        public ProcessObject() 
        {
            Tools = new Dictionary<string, string>();
        }

        public string FeatureID { get; set; }

        public string DefaultNominalID { get; set; }

        public Dictionary<string,string> Tools { get; set; }
        

    }
}
