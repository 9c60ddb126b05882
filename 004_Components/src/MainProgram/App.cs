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
            var app = new App();
            var appContext = ApplicationContextFactory.CreateInstanceForUi();
            var module = new MainProgramModule(appContext);
            app.DispatcherUnhandledException += module.Application_DispatcherUnhandledException;
            module.InitializeMainWindow();
            module.ShowMainWindow();
            app.Run();
        }
    }
}
