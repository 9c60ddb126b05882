/*
 * Holds the fixed names of folders and files that DataDirectoryDao combines with the application
 * data directory to build full paths.
 */
namespace DataAccess.Dao.FileIo
{
    public sealed class ApplicationDirectoryNames
    {
        /// <summary>
        /// The private constructor means the class is never instantiated and only serves as a
        /// holder for constants.
        /// </summary>
        private ApplicationDirectoryNames()
        {
        }
        //IMPORTANT: DO NOT CHANGE THESE FOLDER NAMES
        //WITHOUT UPDATING SETUP PROJECTS
        public const string WorkingDirectory = "WorkingDirectory";
        public const string Cache = "Cache";
        public const string LocalSettings = "LocalSettings";
        public const string DocumentTemplates ="DocumentTemplates";
        public const string BackgroundImages = "BackgroundImages";
        public const string Logging = "Logging";
        /// <summary>
        /// This and the next constant are file names with extensions, not folder names, and are
        /// joined straight onto the data directory root.
        /// </summary>
        public const string UserRightDataDb = "UserRightData.uDbc";
        public const string OfflineCopyUserRightDataDb = "LocalCopyUserRightData.uDbcOffline";
        public const string FolderWillBeDeletedRemarkFile = "FOLDER WILL BE DELETED BEFORE NEW CALCULATION.txt";

    }
}
