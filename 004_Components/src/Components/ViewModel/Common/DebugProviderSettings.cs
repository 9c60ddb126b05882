/*
 * Holds process-wide debug switches in static fields, and routes trace messages to a daily log
 * file, to an optional callback, and to a check for warning or error markers. The static
 * constructor picks the defaults once, from whether the build is Debug or Release. Either Print
 * overload gates on IsReportingActive, indents by TreeLevel when tree printing is on, and sends
 * the finished text to each enabled output. Callers move TreeLevel up and down to show nesting.
 * Every switch can be changed at run time through its property.
 */
using System;
using System.Reflection;
using Components.SystemExt;

namespace Components.ViewModel.Common
{
    public sealed class DebugProviderSettings
    {
        public DebugProviderSettings()
        {
        }

        static DebugProviderSettings()
        {
            // default debug settings for all other projects - DO NOT CHANGE settings for debugging for a single project here!!!
            _LoggingToFile = false;
            // Set to true here but always overwritten by the build check below, so only the build
            // configuration decides this default.
            _IsReportingActive = true;
            _IsSilentReportingActive = false;
            _IsReportingDebugStatusForViewModel = false;
            _IsReportingDebugStatusForDao = false;
            _IsReportingOfSqlCommandsActive = false;
            _IsTreeDebugPrintActive = true;
            // A Debug build keeps reporting on and also turns on SQL command reporting. A Release
            // build turns reporting off, so Print does nothing unless a caller sets
            // IsReportingActive again.
            if (BuildConfigurationService.IsDebug())
            {
                _IsReportingActive = true;
                _IsReportingOfSqlCommandsActive = true;
            }
            else
            {
                _IsReportingActive = false; // disable report for release mode
            }
        }

        private static bool _LoggingToFile;

        public static bool LoggingToFile
        {
            get { return _LoggingToFile; }
            set { _LoggingToFile = value; }
        }

        private static bool _IsReportingActive;

        public static bool IsReportingActive
        {
            get { return _IsReportingActive; }
            set { _IsReportingActive = value; }
        }

        private static bool _IsSilentReportingActive;

        public static bool IsSilentReportingActive
        {
            get { return _IsSilentReportingActive; }
            set { _IsSilentReportingActive = value; }
        }

        private static bool _IsReportingDebugStatusForViewModel;

        public static bool IsReportingDebugStatusForViewModel
        {
            get { return _IsReportingDebugStatusForViewModel; }
            set { _IsReportingDebugStatusForViewModel = value; }
        }

        private static bool _IsReportingDebugStatusForDao;

        public static bool IsReportingDebugStatusForDao
        {
            get { return _IsReportingDebugStatusForDao; }
            set { _IsReportingDebugStatusForDao = value; }
        }

        private static bool _IsReportingOfSqlCommandsActive;

        public static bool IsReportingOfSqlCommandsActive
        {
            get { return _IsReportingOfSqlCommandsActive; }
            set { _IsReportingOfSqlCommandsActive = value; }
        }

        /// <summary>
        /// Optional extra sink that receives every printed line without the trailing line break. It
        /// stays null until a caller assigns it.
        /// </summary>
        private static Action<string> _AdditionalOutput;

        public static Action<string> AdditionalOutput
        {
            get { return _AdditionalOutput; }
            set { _AdditionalOutput = value; }
        }

        /// <summary>
        /// Builds "header: " plus indentation plus message. For example, TreeLevel 3, header "Dao"
        /// and message "x" give "Dao:    x", one space after the colon and three for the level.
        /// </summary>
        public static void Print(string header, string message)
        {
            if (_IsReportingActive)
            {
                string msg;
                string indentation = "";
                if (_IsTreeDebugPrintActive)
                {
                    // PadLeft throws on a negative width, so a negative level is reset to 0 and
                    // saved back into the field.
                    if (_TreeLevel < 0) { _TreeLevel = 0; }
                    indentation = "".PadLeft(_TreeLevel, ' ');
                }
                msg = header + ": " + indentation + message;

                if (_LoggingToFile)
                {
                    // The caller appends the line break, so the log file gets one line per message
                    // while AdditionalOutput gets the bare text.
                    WriteLogFile(msg + "\r\n", "Debug");
                }

                if (_AdditionalOutput != null)
                {
                    _AdditionalOutput.Invoke(msg);
                }

                BreakPoint(msg);
            }
        }

        /// <summary>
        /// Same pipeline as the overload above, without the header prefix.
        /// </summary>
        public static void Print(string message)
        {
            if (_IsReportingActive)
            {
                string msg;
                string indentation = "";
                if (_IsTreeDebugPrintActive)
                {
                    if (_TreeLevel < 0) { _TreeLevel = 0; }
                    indentation = "".PadLeft(_TreeLevel, ' ');
                }
                msg = indentation + message;

                if (_LoggingToFile)
                {
                    WriteLogFile(msg + "\r\n", "Debug");
                }

                if (_AdditionalOutput != null)
                {
                    _AdditionalOutput.Invoke(msg);
                }

                BreakPoint(msg);
            }
        }

        private static void BreakPoint(string message)
        {
            // Both Contains checks run, because the single | does not short-circuit. The check is
            // skipped while silent reporting is on.
            if ((message.Contains("Custom Warning") | message.Contains("Custom Error")) && !_IsSilentReportingActive)
            {
                IsInUnitTest();
            }
        }

        private static bool _IsTreeDebugPrintActive;

        public static bool IsTreeDebugPrintActive
        {
            get { return _IsTreeDebugPrintActive; }
            set { _IsTreeDebugPrintActive = value; }
        }

        /// <summary>
        /// Nesting depth used as the number of leading spaces. A negative value is clamped to 0 on
        /// the next Print.
        /// </summary>
        private static int _TreeLevel;

        public static int TreeLevel
        {
            get { return _TreeLevel; }
            set { _TreeLevel = value; }
        }

        /// <summary>
        /// Appends text to a "Debug_Trace_&lt;name&gt;.txt" file in a per-day folder under the temp
        /// path, creating the folder and the file as needed. Any I/O failure is caught and written
        /// to the console together with the text, so logging never throws to the caller.
        /// </summary>
        private static void WriteLogFile(string text, string name)
        {
            try
            {
                string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SWMS", DateTime.Now.ToString("yyyy_MM_dd"));

                if (!System.IO.Directory.Exists(folder))
                {
                    System.IO.Directory.CreateDirectory(folder);
                }

                string file = System.IO.Path.Combine(folder, "Debug_Trace_" + name + ".txt");

                if (!System.IO.File.Exists(file))
                {
                    // A new file starts with a timestamp line on the 24-hour clock.
                    System.IO.File.WriteAllText(
                        file,
                        DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + "\r\n" + text);
                }
                else
                {
                    System.IO.File.AppendAllText(file, text);
                }
            }
            catch (Exception ex)
            {
                Console.Write(ex.ToString());
                Console.Write(text);
            }
        }

        private static bool IsInUnitTest()
        {
            // True only in a Debug build when the process has no managed entry assembly, which
            // GetEntryAssembly reports as null.
            if (BuildConfigurationService.IsDebug() && Assembly.GetEntryAssembly() == null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
