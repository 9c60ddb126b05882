/*
 * Starts the RegisterCatiaApi.exe helper from the application assembly's directory and blocks the
 * caller until that process exits.
 */
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace MainProgram.MainWindow.Components.Base
{
    public class RegisterCatiaProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegisterCatiaProvider()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterCatia()
        {
            var executablePath = Path.Combine(global::Components.ApplicationAssemblyInfo.AssemblyDirectory, "RegisterCatiaApi.exe");
            using var p = new Process() {StartInfo = new ProcessStartInfo(executablePath)};
            p.Start();
            // The blocking wait lets a caller retry its connection only after the helper has
            // finished.
            p.WaitForExit();
        }
    }
}
