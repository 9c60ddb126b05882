/*
 * Asks Windows, through the user32 SetForegroundWindow call, to bring to the front the main window
 * of each running process with a given name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics;

namespace Components.SystemExt
{

    public class User32Wrapper
    {
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern long SetForegroundWindow(IntPtr hWnd);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public User32Wrapper()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TryBringWindowToForeground(string processName)
        {
            try
            {
                // The name is given without the ".exe" extension; if no process matches, the array
                // is empty and nothing happens.
                var searchProcesses = Process.GetProcessesByName(processName);

                for (int i = 0; i < searchProcesses.Length; i++)
                {
                    // A process with no main window has a zero handle. Each Process object is
                    // disposed after its window is handled.
                    SetForegroundWindow(searchProcesses[i].MainWindowHandle);
                    searchProcesses[i].Dispose();
                }
            }
            catch (Exception ex)
            {
                // Any exception is recorded and then cleared in the Visual Basic error state, and
                // otherwise ignored.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }
    }
}
