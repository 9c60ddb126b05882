/*
 * Gets the active or an empty UserSettingEntity and saves one back.
 */
using DataAccess.Entity.Configuration;

namespace DataAccess.Dao.Configuration
{
	public interface IUserSettingDao
	{
		UserSettingEntity GetActiveUserSettings();
		UserSettingEntity GetEmptyUserSettings();

		void Save(UserSettingEntity settingEntity);
	}
}
