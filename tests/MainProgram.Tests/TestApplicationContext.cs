using System;
using BusinessLogic.Common.Application;
using BusinessLogic.Common.Globalization;
using BusinessLogic.Common.Logging;
using BusinessLogic.Project;
using BusinessLogic.Settings;
using Components.SystemExt.ThreadingExt;
using Components.ViewModel.Common.Services;
using DataAccess.Factory;
using GalaSoft.MvvmLight.Messaging;

namespace MainProgram.Tests
{
    /// <summary>
    /// The services as ApplicationContextFactory joins them, with given command-line arguments and
    /// a UI dispatcher that runs the work at once (ApplicationContext needs a WPF application).
    /// </summary>
    public class TestApplicationContext : IApplicationContext, ICommandLineService, IDispatcher
    {
        private readonly string[] _args;

        public TestApplicationContext(params string[] args)
        {
            _args = args;
            CommonServices = new CommonServices { CommandLineService = this, LoggingService = new LoggingService(), Messenger = Messenger.Default };
            ApplicationServices = new ApplicationServices { DaoFactory = new DaoFactory() };
            ApplicationServices.Language = new LanguageResources(this);
            ApplicationServices.UserSettingsService = new UserSettingService(this);
            ApplicationServices.ProjectService = new ProjectService(this);
            ApplicationServices.ProjectService.InitializeProject();
        }

        public ApplicationServices ApplicationServices { get; }
        public CommonServices CommonServices { get; }
        public IDispatcher UiDispatcher => this;

        public string[] GetCommandLineArgs() => _args;
        public void Invoke(Action item) => item();
        public void DoEventsOnUi() { }
        public bool CheckAccess() => true;
    }
}
