using System;
using MainProgram.Common.Application;

namespace MainProgram
{
    /// <summary>
    /// The program's start: builds the services, then the module shows the main window. The module
    /// sets the application's resources itself, so the App has no XAML.
    /// </summary>
    public class App : System.Windows.Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        /// <summary>
        /// Runs inside Run, so an exception while the window is built (e.g. a start file that
        /// doesn't exist) reaches the module's handler.
        /// </summary>
        protected override void OnStartup(System.Windows.StartupEventArgs e)
        {
            base.OnStartup(e);
            var appContext = ApplicationContextFactory.CreateInstanceForUi();
            var module = new MainProgramModule(appContext);
            DispatcherUnhandledException += module.Application_DispatcherUnhandledException;
            module.InitializeMainWindow();
            module.ShowMainWindow();
        }
    }
}
