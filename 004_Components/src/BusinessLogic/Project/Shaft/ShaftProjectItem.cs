using BusinessLogic.Project.Base;
using DataAccess.Dao.Project.Shaft;
using DataAccess.Entity.Project.Shaft;

namespace BusinessLogic.Project.Shaft
{
    /// <summary>
    /// Project item for a shaft; the shaft data is loaded from the data file during construction,
    /// so load failures surface from the constructor.
    /// </summary>
    public class ShaftProjectItem : BaseProjectEntityWrapper, IProjectItem
    {
        private ShaftDataEntity _ShaftData;

        public ShaftProjectItem(BaseProjectParameter baseParameter, string dataFullFileName) : base(baseParameter)
        {
            _ShaftData = ShaftDao.Load(dataFullFileName);
        }

        public ShaftDataEntity ShaftData
        {
            get
            {
                return _ShaftData;
            }
        }

        private IShaftDataDao ShaftDao
        {
            get
            {
                return AppContext.ApplicationServices.DaoFactory.ShaftDataDao;
            }
        }
    }
}
