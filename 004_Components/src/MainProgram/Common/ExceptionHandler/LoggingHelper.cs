/*
 * Writes error text to files in a per-day folder named Logging under the application data
 * directory. Each WriteLogFile call creates that folder if needed and writes a file named Error_
 * plus a timestamp. The first call in the process also tries to add SystemInfo.txt to the same
 * folder. The private constructor means it is only used through its static members.
 */
using System;
using Components.ApplicationTemplate;

namespace MainProgram.Common.ExceptionHandler
{
    public sealed class LoggingHelper
    {
        /// <summary>
        /// Static, so it spans the whole process: only the first WriteLogFile call tries to write
        /// the system info file.
        /// </summary>
        private static bool _firstRun = true;

        private LoggingHelper()
        {
        }

        public static string GetLogFileTodayDirectory()
        {
            // The folder name is year, month and day separated by underscores, taken from local
            // time at each call. Calls on either side of midnight therefore give different
            // folders.
            return System.IO.Path.Combine(global::Components.ApplicationTemplate.ApplicationNameSettings.ApplicationDataDirectoryFullName, "Logging", DateTime.Now.ToString("yyyy_MM_dd"));
        }

        public static void WriteLogFile(string text)
        {
            var logDir = GetLogFileTodayDirectory();
            global::Components.SystemExt.IOExt.DirectoryOperations.EnsureExists(logDir);

            // Uniqueness depends on DateTimeFileNameFormat. WriteAllText replaces any existing
            // file with the same name.
            var fileName = "Error_" + DateTime.Now.ToString(ApplicationFormatSettings.DateTimeFileNameFormat) + ".txt";
            var filePath = System.IO.Path.Combine(logDir, fileName);
            System.IO.File.WriteAllText(filePath, text);
            // Reached only if the error file was written, because an exception above skips this
            // call.
            WriteLogFileGeneralInfo();
        }

        private static void WriteLogFileGeneralInfo()
        {
            if (_firstRun)
            {
                // Cleared before the attempt, so a failed write of the system info is not retried
                // on later calls.
                _firstRun = false;
                try
                {
                    var filePath = System.IO.Path.Combine(GetLogFileTodayDirectory(), "SystemInfo.txt");
                    // Keeps an existing file, so a later run on the same day does not overwrite
                    // it.
                    if (!System.IO.File.Exists(filePath))
                    {
                        System.IO.File.WriteAllText(filePath, new global::Components.SystemExt.SystemInfoProvider().ToString());
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
