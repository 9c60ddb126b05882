/*
 * Carries the factory into BaseDao's constructor; DaoFactory starts null, so callers set it first,
 * or the data-access object built from it gets a null factory.
 */
using System.Runtime.CompilerServices;

#region

using DataAccess.Factory;

#endregion

namespace DataAccess.Dao.Base {
    /// <summary>
    ///   Base-Class for Dao-Parameter
    /// </summary>
    public class BaseDaoParameter {
        #region Properties

        public IDaoFactory DaoFactory { get; set; }

        #endregion

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseDaoParameter() {}

        #endregion
    }
}
