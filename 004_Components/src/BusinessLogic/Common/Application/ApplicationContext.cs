using BusinessLogic.Common.Application;
using Components.SystemExt.ThreadingExt;
using Components.ViewModel.Common.Services;

namespace BusinessLogic.Common.Application
{
    /// <summary>
    /// Holds the business and UI service containers together with a dispatcher for the UI thread;
    /// all three are fixed once the constructor has run.
    /// </summary>
    public class ApplicationContext : IApplicationContext
    {
        private ApplicationServices _ApplicationServices;
        private CommonServices _CommonServices;
        private IDispatcher _UiDispatcher;

        public ApplicationContext(ApplicationServices servicesValue, CommonServices commonServicesValue)
        {
            _ApplicationServices = servicesValue;
            _CommonServices = commonServicesValue;

            // Without a running WPF application, as in tests or hosted use, no dispatcher exists,
            // so the wrapper is built with null rather than dereferencing Current.
            if (System.Windows.Application.Current == null)
            {
                _UiDispatcher = new DispatcherWrapper(null);
            }
            else
            {
                // The dispatcher is captured once here, so an application started after this
                // context is built is never picked up.
                _UiDispatcher = new DispatcherWrapper(System.Windows.Application.Current.Dispatcher);
            }
        }

        /// <summary>
        /// Gets the <see cref="BusinessLogic.Common.Application.ApplicationServices"/> that handles the
        /// business logic of this application. 
        /// </summary>
        public ApplicationServices ApplicationServices
        {
            get
            {
                return _ApplicationServices;
            }
        }

        /// <summary>
        /// Gets the <see cref="Components.ViewModel.Common.Services.CommonServices"/> tha handles drawing and
        /// user interaction.
        /// </summary>
        public CommonServices CommonServices
        {
            get
            {
                return _CommonServices;
            }
        }


        /// <summary>
        /// Gets the <see cref="Components.SystemExt.ThreadingExt.IDispatcher"/>, that allows exucuting code on the UI thread.
        /// </summary>
        public IDispatcher UiDispatcher
        {
            get
            {
                return _UiDispatcher;
            }
        }

    }
}
