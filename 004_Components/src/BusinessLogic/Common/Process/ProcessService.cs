/*
 * Starts external programs and opens documents through System.Diagnostics.Process. It disposes the
 * returned Process handle right away, so the started program is neither tracked nor waited for.
 */
namespace BusinessLogic.Common.Process
{
    public class ProcessService : Components.ViewModel.Common.Services.IProcessService
    {
        public ProcessService() { }

        public void StartProcess(string target, string arguments)
        {
            System.Diagnostics.Process.Start(target, arguments)?.Dispose();
        }

        public void StartProcess(string target)
        {
            System.Diagnostics.Process.Start(target)?.Dispose();
        }

        public void OpenDocument(string targetFileName)
        {
            System.Threading.Thread.Sleep(50);
            // UseShellExecute set to true lets the operating system pick the application
            // associated with the file type.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(targetFileName) { UseShellExecute = true })?.Dispose();
            System.Threading.Thread.Sleep(10);
        }
    }
}
