/*
 * A plain data holder adding three string links to EnterpriseObject, none of them checked or set
 * here.
 */
using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class ComponentObject : EnterpriseObject
    {
        #region Public properties

        public string OEM { get; set; }

        public string ParentID { get; set; }

        public string AssetID { get; set; }

        #endregion Public properties
    }
}
