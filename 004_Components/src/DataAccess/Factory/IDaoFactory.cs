/*
 * Exposes one getter-only property per data access interface, so callers reach settings,
 * directories, tooth and shaft data, files, KissIni content and language through a single object.
 */
using DataAccess.Dao.Configuration;
using DataAccess.Dao.FileIo;
using DataAccess.Dao.Project.Gear;
using DataAccess.Dao.Project.Shaft;

namespace DataAccess.Factory
{
	public interface IDaoFactory
	{
		IUserSettingDao UserSettingDao { get; }
		IDataDirectoryDao DataDirectoryDao { get; }
		IToothDataDao ToothDataDao { get; }
		IShaftDataDao ShaftDataDao { get; }
		IFileDao FileDao { get; }
		IKissIniDao KissIniDao { get; }
		ILanguageDao LanguageDao { get; }
	}
}
