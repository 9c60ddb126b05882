/*
 * Returns full paths for program data, database files, log files, the application, background
 * images, local settings and templates, and initializes the program data directory.
 */
namespace DataAccess.Dao.FileIo
{
	public interface IDataDirectoryDao
	{
		string GetDefaultProgramDataDirectory();
		string GetDefaultUserRightDatabaseDbFullName();
		string GetLocalOfflineCopyUserRightDatabaseDbFullName();
		string GetLogfilesDirectoryFullName();
		string GetApplicationDirectory();
		string GetBackgroundImagesDirectory();

		void InitializeProgramDataDirectory();
		string GetLocalSettingsDirectory();
		string GetDefaultTemplateFileDirectory();
	}
}
