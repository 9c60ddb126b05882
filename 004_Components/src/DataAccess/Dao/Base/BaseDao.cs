/*
 * Holds the factory that subclasses use to reach other data-access objects; the constructor copies
 * it once from the parameter object passed in.
 */
using System.Runtime.CompilerServices;

#region

using DataAccess.Factory;

#endregion

namespace DataAccess.Dao.Base {
    /// <summary>
    ///   Base-class for Dao-Classes
    /// </summary>
    public class BaseDao {
        #region Properties

        protected IDaoFactory DaoFactory { get; set; }

        #endregion

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseDao(BaseDaoParameter parameter) {
            DaoFactory = parameter.DaoFactory;
        }

        #endregion
    }
}
