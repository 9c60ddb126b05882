/*
 * Creates one instance of each data access object when the factory is constructed and exposes them
 * as get-only properties. Every object except DataDirectoryDao gets its own BaseDaoParameter
 * pointing back at this factory, through which it reaches the others.
 */
using DataAccess.Dao.Base;
using DataAccess.Dao.Configuration;
using DataAccess.Dao.FileIo;
using DataAccess.Dao.Project.Gear;
using DataAccess.Dao.Project.Shaft;

namespace DataAccess.Factory
{
    /// <summary>
    /// Builds each data access object once and hands itself to them, so they reach each other.
    /// </summary>
    public class DaoFactory : IDaoFactory
    {
        public DaoFactory()
        {
            // The factory is handed out while its constructor is still running, so a DAO must not
            // reach another DAO in its own constructor. DAOs created later in this list are still
            // null at that point.
            UserSettingDao = new UserSettingDao(CreateParameter());
            DataDirectoryDao = new DataDirectoryDao();
            ToothDataDao = new ToothDataDao(CreateParameter());
            ShaftDataDao = new ShaftDataDao(CreateParameter());
            FileDao = new FileDao(CreateParameter());
            KissIniDao = new KissIniDao(CreateParameter());
            LanguageDao = new LanguageDao(CreateParameter());
        }

        public IUserSettingDao UserSettingDao { get; }
        public IDataDirectoryDao DataDirectoryDao { get; }
        public IToothDataDao ToothDataDao { get; }
        public IShaftDataDao ShaftDataDao { get; }
        public IFileDao FileDao { get; }
        public IKissIniDao KissIniDao { get; }
        public ILanguageDao LanguageDao { get; }

        /// <summary>
        /// Builds a new parameter object for each DAO, so no two DAOs share one.
        /// </summary>
        private BaseDaoParameter CreateParameter()
        {
            return new BaseDaoParameter { DaoFactory = this };
        }
    }
}
