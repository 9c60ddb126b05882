using System;
using System.IO;
using System.Runtime.CompilerServices;
using DataAccess.Dao.Base;
using DataAccess.Entity.Configuration;
using DataAccess.My;

namespace DataAccess.Dao.Configuration {
    /// <summary>
    /// Persists the user's settings as XML in the local settings directory.
    /// </summary>
    public class UserSettingDao : BaseDao, IUserSettingDao {
        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSettingDao(BaseDaoParameter parameter) : base(parameter) {}

        #endregion

        #region Methods

        /// <summary>
        ///   Die Methode GetEmptyUserSettings liefert ein leeres UserSettingEntity. 
        /// </summary>
        /// <returns> UserSettingEntity. </returns>
        /// <remarks> </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSettingEntity GetEmptyUserSettings() {
            // A new entity with only its default values; nothing is read from disk.
            return new UserSettingEntity();
        }

        /// <summary>
        ///   Die Methode GetActiveUserSettings liefert die aktiven Einstellungen des Anwenders.
        /// </summary>
        /// <returns> UserSettingEntity. </returns>
        /// <remarks> </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserSettingEntity GetActiveUserSettings() {
            var userSetting = new UserSettingEntity();

            // The same file name is used in Save. Both must change together, or saved settings
            // will not be found.
            String settingFileFullName = Path.Combine(DaoFactory.DataDirectoryDao.GetLocalSettingsDirectory(),
                                                          "LocalSetting.xml");
            // If no file exists yet, for example on the first run, the defaults from the new
            // entity are returned instead of an error.
            if (File.Exists(settingFileFullName)) {
                // A file that exists but is corrupt is not caught here. Whatever FileDao does on
                // bad content reaches the caller.
                userSetting = DaoFactory.FileDao.GetEntityFromFile<UserSettingEntity>(settingFileFullName);
            }
            return userSetting;
        }

        /// <summary>
        ///   Die Methode Save speichert die aktiven Einstellungen des Anwenders.
        /// </summary>
        /// <param name="settingEntityItem"> UserSettingEntity. </param>
        /// <remarks> </remarks>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(UserSettingEntity settingEntityItem) {
            // This must point to the same file that GetActiveUserSettings reads.
            String settingFileFullName = Path.Combine(DaoFactory.DataDirectoryDao.GetLocalSettingsDirectory(),
                                                          "LocalSetting.xml");
            DaoFactory.FileDao.WriteEntityIntoFile(settingFileFullName, settingEntityItem);
            // This runs after the XML write, so it is skipped if the write throws.
            MySettingsProperty.Settings.Save();
        }

        #endregion
    }
}
