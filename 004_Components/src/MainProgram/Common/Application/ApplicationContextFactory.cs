using BusinessLogic.Common.Application;
using BusinessLogic.Common.CommandLine;
using BusinessLogic.Common.Globalization;
using BusinessLogic.Common.Logging;
using BusinessLogic.Common.Process;
using BusinessLogic.Common.Status;
using BusinessLogic.Common.WindowsClipboard;
using BusinessLogic.Project;
using BusinessLogic.Settings;
using Components.ViewModel.Common.Services;
using DataAccess.Factory;
using GalaSoft.MvvmLight.Messaging;

namespace MainProgram.Common.Application
{
    /// <summary>
    /// Builds the application context with its services. The UI keeps the last context built, as
    /// the view models send their messages with it as token.
    /// </summary>
    public static class ApplicationContextFactory
    {
        private static IApplicationContext _lastCreatedInstanceForUi;

        /// <summary>
        /// Must run after the WPF Application exists, as the context takes its dispatcher.
        /// </summary>
        public static IApplicationContext CreateInstanceForUi()
        {
            var commonServices = new CommonServices();
            commonServices.LoggingService = new LoggingService();
            commonServices.CommandLineService = new CommandLineService();
            commonServices.ProcessService = new ProcessService();
            commonServices.WindowsClipboard = new WindowsClipboard();
            // The message handlers of the window register on the default messenger.
            commonServices.Messenger = Messenger.Default;

            var applicationServices = new ApplicationServices();
            var appContext = new ApplicationContext(applicationServices, commonServices);

            commonServices.StatusService = new StatusService(appContext);
            applicationServices.DaoFactory = new DaoFactory();
            applicationServices.Language = new LanguageResources(appContext);
            applicationServices.UserSettingsService = new UserSettingService(appContext);
            applicationServices.ProjectService = new ProjectService(appContext);

            _lastCreatedInstanceForUi = appContext;
            return appContext;
        }

        public static IApplicationContext GetLastCreatedInstanceForUi()
        {
            return _lastCreatedInstanceForUi;
        }
    }
}
