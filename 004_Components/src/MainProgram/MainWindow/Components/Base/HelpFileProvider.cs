/*
 * Opens the help PDF through the shell. It looks in the folder of the configured help file for one
 * of two fixed file names: LanguageSelection 0 picks the first, any other value the second. If
 * that file doesn't exist, it falls back to the configured file itself.
 */
using DataAccess.Entity.Configuration;
using MainProgram.Common.Application;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace MainProgram.MainWindow.Components.Base
{
    public class HelpFileProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public HelpFileProvider()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OpenHelp(KissIniEntity kissIni)
        {
            string helpFile = "";

            // For a bare file name the folder is empty, and Path.Combine then yields just the
            // fixed name, resolved against the current directory.
            string helpPath = Path.GetDirectoryName(kissIni.HelpFullFileName);

            if (kissIni.LanguageSelection == 0)
            {
                helpFile = Path.Combine(helpPath,"hilfe.pdf");//helpFile from standard location
            }
            else
            {
                helpFile = Path.Combine(helpPath, "help.pdf");//helpFile from standard location
            }

        
            if (!File.Exists(helpFile))
            {
                helpFile = kissIni.HelpFullFileName;//helpFile from KissIni Location
            }

            Process.Start(new ProcessStartInfo(helpFile) { UseShellExecute = true });
        }
    }
}
