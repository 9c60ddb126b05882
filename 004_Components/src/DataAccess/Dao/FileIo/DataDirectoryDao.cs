/*
 * Builds paths under the application data directory given by ApplicationNameSettings and creates
 * folders on demand. It also seeds that directory's template folder from the program's Resources
 * folder. Each directory getter goes through GetDefaultProgramDataDirectory, so the root exists
 * before any subfolder is created beneath it. The database getters only combine paths and never
 * create the files. InitializeProgramDataDirectory copies template files that are not yet present
 * and leaves files already in the target untouched.
 */
using System;
using DataAccess.Dao.Base;
using DataAccess.Entity;
using Components.ApplicationTemplate;
using System.IO;
using System.Xml.Serialization;


namespace DataAccess.Dao.FileIo
{
    public class DataDirectoryDao : IDataDirectoryDao
    {
        public DataDirectoryDao()
        {


        }

        /// <summary>
        /// Calling this is enough to guarantee the root folder exists, and every other getter here
        /// relies on that.
        /// </summary>
        public string GetDefaultProgramDataDirectory()
        {
           var data = Components.ApplicationTemplate.ApplicationNameSettings.ApplicationDataDirectoryFullName;
            EnsureDirectoryExists(data);
            return data;
        }


        /// <summary>
        /// Only the path is returned; the file itself may not exist yet.
        /// </summary>
        public string GetLocalOfflineCopyUserRightDatabaseDbFullName()
        {
            return Path.Combine(GetDefaultProgramDataDirectory(), ApplicationDirectoryNames.OfflineCopyUserRightDataDb);

        }

        public string GetDefaultUserRightDatabaseDbFullName()
        {
            return Path.Combine(this.GetDefaultProgramDataDirectory(), ApplicationDirectoryNames.UserRightDataDb);
        }

        public string GetLogfilesDirectoryFullName()
        {
            string result = Path.Combine(GetDefaultProgramDataDirectory(), ApplicationDirectoryNames.Logging);
            EnsureDirectoryExists(result);
            return result;
        }

        public string GetApplicationDirectory()
        {

            // The base directory is the folder the running program was loaded from, and the
            // template source is looked up under its Resources folder.
            return AppDomain.CurrentDomain.BaseDirectory;

        }


        public string GetLocalSettingsDirectory()
        {
            string result = Path.Combine(GetDefaultProgramDataDirectory(), ApplicationDirectoryNames.LocalSettings);
            EnsureDirectoryExists(result);
            return result;



        }

        public string GetDefaultTemplateFileDirectory()
        {
            var result = Path.Combine(GetDefaultProgramDataDirectory(), ApplicationDirectoryNames.DocumentTemplates);
            EnsureDirectoryExists(result);
            return result;
        }

        public string GetBackgroundImagesDirectory()
        {
            var result = Path.Combine(GetDefaultProgramDataDirectory(), ApplicationDirectoryNames.BackgroundImages);
            EnsureDirectoryExists(result);
            return result;
        }

        /// <summary>
        /// CreateDirectory also creates any missing parent folders, so a nested path works even
        /// when the root is absent.
        /// </summary>
        private void EnsureDirectoryExists(string directory)
        {
           

            if (Directory.Exists(directory) == false)
            {
               Directory.CreateDirectory(directory);
            }

           
        }

    
        /// <summary>
        /// when the first time using the program, the Application data folder will be initialized
        /// </summary>
        public void InitializeProgramDataDirectory()
        {
            CopyApplicationTemplateFilesIfNeeded();
           
            
        }

     
        private void CopyApplicationTemplateFilesIfNeeded()
        {
            // The source is <base>\Resources\DocumentTemplates. Directory.GetDirectories below
            // throws DirectoryNotFoundException if that folder is not shipped.
            var sourceApplicationTemplateDirectory = Path.Combine(GetApplicationDirectory(), "Resources", ApplicationDirectoryNames.DocumentTemplates);
            var targetApplicationTemplateDirectory = GetDefaultTemplateFileDirectory();
            //crea folder structure 
            var directories = Directory.GetDirectories(sourceApplicationTemplateDirectory, "*", SearchOption.AllDirectories);
            // Folders are created before any files are copied, because File.Copy fails when the
            // target folder does not exist.
            for (int i = 0; i < directories.Length; i++)
            {
                var sourceDirectory = directories[i];
                // The source prefix is swapped for the target root. For example,
                // <base>\Resources\DocumentTemplates\Letters becomes
                // <data>\DocumentTemplates\Letters. The swap is a case-sensitive text replacement
                // on the full path.
                var targetDirectory = sourceDirectory.Replace(sourceApplicationTemplateDirectory, targetApplicationTemplateDirectory);
                if (Directory.Exists(targetDirectory) == false)
                {
                    Directory.CreateDirectory(targetDirectory);

                }
            }
           // crea all files
            var sourceDocuments = Directory.GetFiles(sourceApplicationTemplateDirectory, "*.*", SearchOption.AllDirectories);
            for (int i = 0; i < sourceDocuments.Length; i++)
            {
                var source = sourceDocuments[i];
                var target = source.Replace(sourceApplicationTemplateDirectory, targetApplicationTemplateDirectory);
                // Files that already exist in the target are skipped, so user-edited templates are
                // never overwritten. This also keeps File.Copy with overwrite false from throwing.
                if (File.Exists(target) == false)
                {
                    File.Copy(source, target, false);
                }


            }
           




        }
      
    }
}
