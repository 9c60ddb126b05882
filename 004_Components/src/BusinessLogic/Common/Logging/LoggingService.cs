/*
 * Writes log entries to files under a "Logging" folder in the application data directory, with one
 * subfolder per calendar day. It also keeps in-memory lists of status messages, system information
 * and unexpected errors. WriteLogEntry(Exception) formats the exception through
 * ExceptionStringBuilder, falls back to ex.ToString() if that fails, and hands the text to
 * WriteLogEntry(string). That method creates the day folder, appends the text to a file stamped
 * with the current time, and, on this instance's first write, also writes SystemInfo.txt.
 * HasUnexpectedNotCaughtErrorOccurred forwards to the static flag in ApplicationExceptionStatus,
 * so its value is shared across instances.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace BusinessLogic.Common.Logging
{
    public class LoggingService : Components.ViewModel.Common.Services.ILoggingService
    {
        /// <summary>
        /// Set to true until the first log write, so that this instance attempts to write the
        /// system information file only once.
        /// </summary>
        private bool _firstRun;
        private IList<Exception> _UnexpectedErrors;
        private List<string> _StatusMessages;
        private List<string> _SystemInformation;

        public LoggingService()
        {
            _firstRun = true;
            StatusMessages = new List<string>();
            SystemInformation = new List<string>();
            _UnexpectedErrors = new List<Exception>();
        }

        private string LogFileDirectory
        {
            get
            {
                return System.IO.Path.Combine(Components.ApplicationTemplate.ApplicationNameSettings.ApplicationDataDirectoryFullName, "Logging");
            }
        }

        private string LogFileTodayDirectory
        {
            get
            {
                // The folder name holds the year, month and day separated by underscores, so all
                // entries from one calendar day share a folder.
                return System.IO.Path.Combine(LogFileDirectory, "Log_" + DateTime.Now.ToString("yyyy_MM_dd"));
            }
        }

        public bool HasUnexpectedNotCaughtErrorOccurred
        {
            get
            {
                return ApplicationExceptionStatus.HasUnexpectedNotCaughtErrorOccurred;
            }
            set
            {
                ApplicationExceptionStatus.HasUnexpectedNotCaughtErrorOccurred = value;
            }
        }

        /// <summary>
        /// True as soon as any exception is in UnexpectedErrors. Callers fill that list through the
        /// property below.
        /// </summary>
        public bool HasUnexpectedErrorOccurred
        {
            get
            {
                return UnexpectedErrors.Count > 0;
            }
        }

        public IList<Exception> UnexpectedErrors
        {
            get
            {
                // Returns the live list rather than a copy, so callers can add to it or clear it
                // directly.
                return _UnexpectedErrors;
            }
        }

        public List<string> StatusMessages
        {
            get
            {
                return _StatusMessages;
            }
            set
            {
                _StatusMessages = value;
            }
        }

        public List<string> SystemInformation
        {
            get
            {
                return _SystemInformation;
            }
            set
            {
                _SystemInformation = value;
            }
        }

        /// <summary>
        /// If formatting or writing fails, the write is retried with ex.ToString(). A failure of
        /// that retry is swallowed, so logging an exception does not throw back to the caller. The
        /// ProjectData calls only set and clear the Visual Basic error state.
        /// </summary>
        public void WriteLogEntry(Exception ex)
        {
            try
            {
                string textToWrite = ExceptionStringBuilder.GetFullExceptionText(ex);
                WriteLogEntry(textToWrite);
            }
            catch (Exception exLogging)
            {
                ProjectData.SetProjectError(exLogging);
                try
                {
                    WriteLogEntry(ex.ToString());
                }
                catch (Exception loggingError)
                {
                    ProjectData.SetProjectError(loggingError);
                    ProjectData.ClearProjectError();
                }
                finally
                {
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Each call writes to a file whose name carries the current time; entries in the same time
        /// unit of that format are appended to the same file.
        /// </summary>
        public void WriteLogEntry(string text)
        {
            // The day folder is read once, so the folder that is created and the file path built
            // from it match.
            string logDirectory = LogFileTodayDirectory;
            CreateLogDirectory(logDirectory);
            System.IO.File.AppendAllText(GetDumpPath(logDirectory), text);
            // The general information is written after the entry itself, so an entry is already
            // saved even if this step fails.
            WriteLogFileGeneralInfo();
        }

        private void CreateLogDirectory(string logDirectory)
        {
            if ((System.IO.Directory.Exists(logDirectory) == false))
            {
                System.IO.Directory.CreateDirectory(logDirectory);
            }
        }

        private string GetDumpPath(string logDirectory)
        {
            return System.IO.Path.Combine(logDirectory, "Error_" + DateTime.Now.ToString(Components.ApplicationTemplate.ApplicationFormatSettings.DateTimeFileNameFormat) + ".txt");
        }

        private void WriteLogFileGeneralInfo()
        {
            if (_firstRun)
            {
                // The flag is cleared before the attempt, so a failure is not retried on later
                // writes.
                _firstRun = false;

                try
                {
                    string filePath = System.IO.Path.Combine(LogFileTodayDirectory, "SystemInfo.txt");
                    // A SystemInfo.txt left by an earlier run on the same day is kept and not
                    // overwritten.
                    if ((System.IO.File.Exists(filePath) == false))
                    {
                        System.IO.File.WriteAllText(filePath, new Components.SystemExt.SystemInfoProvider().ToString());
                    }
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }
        }

        public void AddApplicationStatusText(string message)
        {
            StatusMessages.Add(message);
            // Trims the oldest entries once the list passes 5000. The loop runs for ctr 0 through
            // 100, which removes 101 entries: for example, 5001 entries shrink to 4900.
            if (StatusMessages.Count > 5000)
            {
                var ctr = 0;
                do
                {
                    StatusMessages.RemoveAt(0);
                    ctr += 1;
                }
                while ((ctr <= 100));
            }
        }

        public void AddSystemInformationText(string message)
        {
            SystemInformation.Add(message);
        }

        public string CreateLoggingTextWithStatusMessages(string exText)
        {
            StringBuilder output = new StringBuilder();
            output.AppendLine("Exception");
            output.AppendLine("-------------------");
            output.AppendLine(exText);
            output.AppendLine("System Info");
            output.AppendLine("-------------------");
            // Both lists are joined with CR-LF, one entry per line, under their own headings after
            // the exception text.
            output.AppendLine(Components.SystemExt.TextConverter.ItemsToList(SystemInformation, Constants.vbCrLf));
            output.AppendLine("Status");
            output.AppendLine("-------------------");
            output.AppendLine(Components.SystemExt.TextConverter.ItemsToList(StatusMessages, Constants.vbCrLf));
            return output.ToString();
        }
    }
}
