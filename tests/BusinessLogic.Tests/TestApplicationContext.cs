using BusinessLogic.Common.Application;
using BusinessLogic.Common.Globalization;
using BusinessLogic.Project;
using BusinessLogic.Settings;
using Components.SystemExt.ThreadingExt;
using Components.ViewModel.Common.Services;
using DataAccess.Factory;
using Xunit;

// The CAD stand-in is registered process-wide (CatiaV5.RunningObjects), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BusinessLogic.Tests
{
    /// <summary>
    /// The services as the program's start joins them, with given command-line arguments and no UI
    /// dispatcher (ApplicationContext needs a WPF application).
    /// </summary>
    public class TestApplicationContext : IApplicationContext, ICommandLineService
    {
        private readonly string[] _args;

        public TestApplicationContext(params string[] args)
        {
            _args = args;
            CommonServices = new CommonServices { CommandLineService = this };
            ApplicationServices = new ApplicationServices { DaoFactory = new DaoFactory() };
            ApplicationServices.Language = new LanguageResources(this);
            ApplicationServices.UserSettingsService = new UserSettingService(this);
            ApplicationServices.ProjectService = new ProjectService(this);
        }

        public ApplicationServices ApplicationServices { get; }
        public CommonServices CommonServices { get; }
        public IDispatcher UiDispatcher => null;

        public string[] GetCommandLineArgs() => _args;
    }
}
