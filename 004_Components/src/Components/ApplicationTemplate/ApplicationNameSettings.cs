using System;
using System.IO;

namespace Components.ApplicationTemplate
{
    /// <summary>
    /// Name, icon and data folder of the program.
    /// </summary>
    public static class ApplicationNameSettings
    {
        public static string ApplicationFullName
        {
            get { return "ZalviZa"; }
        }

        public static string ApplicationIconUri
        {
            get { return "pack://application:,,,/ZalviZa;component/Resources/ZalviZa.ico"; }
        }

        /// <summary>
        /// The program's folder under the user's application data.
        /// </summary>
        public static string ApplicationDataDirectoryFullName
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationFullName); }
        }
    }
}
