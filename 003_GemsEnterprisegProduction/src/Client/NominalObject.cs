/*
 * Nominal record extending EnterpriseObject with a name, a state string and a link to its parent,
 * given as a NominalObjectParentType plus an ID string.
 */
using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class NominalObject : EnterpriseObject
    {
        public NominalObject()
        {
        }


        public string Name { get; set; }

        public string State { get; set; }

        public NominalObjectParentType ParentType { get; set; }

        public string ParentID { get; set; }
    }
}
