/*
 * Bundles six service references (logging, status, messenger, clipboard, process and command line)
 * into one object that can be passed around as a single dependency. Each property is a plain get
 * and set over its backing field with no checks, so any service not assigned after construction
 * reads back as null.
 */
using GalaSoft.MvvmLight.Messaging;

namespace Components.ViewModel.Common.Services
{
    public class CommonServices
    {
        /// <summary>
        /// The constructor assigns nothing, so callers fill in only the services they need.
        /// </summary>
        public CommonServices() { }
        private ILoggingService _LoggingService;
        public ILoggingService LoggingService 
        {
            get => _LoggingService;
            set => _LoggingService = value;
        }
        private IStatusService _StatusService;
        public IStatusService StatusService 
        {
            get => _StatusService;
            set => _StatusService = value;
        }
        private IMessenger _Messenger;
        public IMessenger Messenger 
        {
            get => _Messenger;
            set => _Messenger = value;
        }
        private IWindowsClipboard _WindowsClipboard;
        public IWindowsClipboard WindowsClipboard 
        {
            get => _WindowsClipboard;
            set => _WindowsClipboard = value;
        }
        private IProcessService _ProcessService;
        public IProcessService ProcessService 
        {
            get => _ProcessService;
            set => _ProcessService = value;
        }
        private ICommandLineService _CommandLineService;
        public ICommandLineService CommandLineService
        {
            get => _CommandLineService;
            set => _CommandLineService = value;
        }
    }
}
