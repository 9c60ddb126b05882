using System;
using BusinessLogic.Common.Application;
using BusinessLogic.Common.Globalization;
using BusinessLogic.Common.Logging;
using BusinessLogic.Common.Process;
using BusinessLogic.Common.Status;
using BusinessLogic.Common.WindowsClipboard;
using BusinessLogic.Project;
using BusinessLogic.Settings;
using Components.SystemExt.ThreadingExt;
using Components.ViewModel.Common.Services;
using DataAccess.Factory;
using GalaSoft.MvvmLight.Messaging;
using Xunit;

// The CAD stand-in is registered process-wide (CatiaV5.RunningObjects), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BusinessLogic.Tests
{
    /// <summary>
    /// The services as ApplicationContextFactory.CreateInstanceForUi joins them, with given
    /// command-line arguments and a UI dispatcher that runs the work at once. It stands in for
    /// ApplicationContext, whose constructor reads System.Windows.Application: the test host lacks
    /// PresentationFramework. Shared by the BusinessLogic and MainProgram tests.
    /// </summary>
    public class TestApplicationContext : IApplicationContext, ICommandLineService, IDispatcher
    {
        private readonly string[] _args;

        public TestApplicationContext(params string[] args)
        {
            _args = args;
            CommonServices = new CommonServices { LoggingService = new LoggingService(), CommandLineService = this, ProcessService = new ProcessService(), WindowsClipboard = new WindowsClipboard(), Messenger = Messenger.Default };
            CommonServices.StatusService = new StatusService(this);
            ApplicationServices = new ApplicationServices { DaoFactory = new DaoFactory() };
            ApplicationServices.Language = new LanguageResources(this);
            ApplicationServices.UserSettingsService = new UserSettingService(this);
            ApplicationServices.ProjectService = new ProjectService(this);
        }

        public ApplicationServices ApplicationServices { get; }
        public CommonServices CommonServices { get; }
        public IDispatcher UiDispatcher => this;

        public string[] GetCommandLineArgs() => _args;
        public void Invoke(Action item) => item();
    }
}
