using Components.SystemExt.ThreadingExt;
using Components.ViewModel.Common.Services;

namespace BusinessLogic.Common.Application
{
    /// <summary>
    /// The services of the business layer and of the user interface, and the dispatcher of the UI
    /// thread, as ApplicationContext holds them.
    /// </summary>
    public interface IApplicationContext
    {
        ApplicationServices ApplicationServices { get; }
        CommonServices CommonServices { get; }
        IDispatcher UiDispatcher { get; }
    }
}
