/*
 * Builds a text report with one "Label: value" line each for the time, machine, user, operating
 * system, process, runtime and program version. ToString reads every value again on each call, so
 * two calls can differ.
 */
using System;
using System.Text;

namespace Components.SystemExt
{
    /// <summary>
    /// Describes the machine and the program for error reports.
    /// </summary>
    public class SystemInfoProvider
    {
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            // Uses local time, not UTC.
            text.AppendLine("Date: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            text.AppendLine("Machine: " + Environment.MachineName);
            text.AppendLine("User: " + Environment.UserName);
            text.AppendLine("Operating system: " + Environment.OSVersion);
            text.AppendLine("64-bit process: " + Environment.Is64BitProcess);
            text.AppendLine("Processors: " + Environment.ProcessorCount);
            text.AppendLine(".NET: " + Environment.Version);
            // The process's physical memory in bytes, as Environment.WorkingSet gives it.
            text.AppendLine("Working set: " + Environment.WorkingSet);
            text.AppendLine("Program version: " + ApplicationVersionProvider.GetVersionWithShortBuildConfigurationPostfix());
            text.AppendLine("Command line: " + Environment.CommandLine);
            return text.ToString();
        }
    }
}
