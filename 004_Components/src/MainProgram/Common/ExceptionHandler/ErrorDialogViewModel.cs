/*
 * Shows one error message in a dialog, choosing the window title and one of three severity flags
 * from the message's TraceEventType. Both constructors follow the same order: set defaults, store
 * the message and application context, run InitializeHeader, then create the commands.
 * InitializeHeader reads localized headers through Language, which goes through _appContext, so
 * the context has to be assigned before it runs. The commands copy the exception text, open
 * today's log folder from LoggingHelper, and ask for the dialog to close through the default
 * Messenger, using this instance as the token.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

namespace MainProgram.Common.ExceptionHandler
{
    public class ErrorDialogViewModel : ViewModelBase
    {
        #region fields

        private readonly global::Components.ViewModel.Messages.ErrorMessage _message;
        private readonly BusinessLogic.Common.Application.IApplicationContext _appContext;
        /// <summary>
        /// Exactly one of the three flags becomes true in InitializeHeader, because its branches
        /// are mutually exclusive.
        /// </summary>
        private bool _IsWarning;
        private bool _IsError;
        private bool _IsInformation;

        #endregion

        #region Constructor

        /// <summary>
        /// Takes the application context last created for the UI, whose Language gives the header.
        /// </summary>
        public ErrorDialogViewModel()
        {
            // A placeholder only: InitializeHeader sets WindowTitle in every branch, so this value
            // is always replaced.
            WindowTitle = "Error";
            _IsWarning = false;
            _IsError = false;
            _IsInformation = false;
            // The placeholder has Critical severity, so a dialog built this way always takes the
            // error branch of InitializeHeader.
            _message = new global::Components.ViewModel.Messages.ErrorMessage("No error message defined.", "No error message defined.", TraceEventType.Critical);
            _appContext = Application.ApplicationContextFactory.GetLastCreatedInstanceForUi();

            InitializeHeader();
            InitializeCommands();
        }

        public ErrorDialogViewModel(BusinessLogic.Common.Application.IApplicationContext appContext, global::Components.ViewModel.Messages.ErrorMessage message)
        {
            WindowTitle = "Error";
            _IsWarning = false;
            _IsError = false;
            _IsInformation = false;

            _message = message;
            _appContext = appContext;

            InitializeHeader();
            InitializeCommands();

            // An empty property name tells bound views that every property may have changed, so
            // they re-read all values after construction.
            RaisePropertyChanged(string.Empty);
        }

        private void InitializeCommands()
        {
            CloseCommand = new RelayCommand(CloseExecute);
            CopyTextCommand = new RelayCommand(CopyTextExecute);
            OpenLogFileDirectoryCommand = new RelayCommand(OpenLogFileDirectoryExecute);
        }

        private void InitializeHeader()
        {
            // TraceEventType numbers rise as severity falls: Critical is 1, Error 2, Warning 4,
            // Information 8. Critical and Error take this branch, Warning the next, and
            // Information, Verbose and the activity types such as Start fall through to the
            // information header.
            if (_message.Severity <= TraceEventType.Error)
            {
                WindowTitle = this.Language.HeaderError;
                _IsError = true;
            }
            else if (_message.Severity == TraceEventType.Warning)
            {
                WindowTitle = this.Language.HeaderWarning;
                _IsWarning = true;
            }
            else
            {
                WindowTitle = this.Language.HeaderInformation;
                _IsInformation = true;
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Set only during construction, and the setter raises no change notification.
        /// </summary>
        public string WindowTitle { get; set; }

        public string MessageText
        {
            get
            {
                return _message.MessageText;
            }
        }

        public string ExceptionText
        {
            get
            {
                return _message.ExceptionText;
            }
        }

        /// <summary>
        /// False when the exception text is null, empty or only whitespace, so even a blank text
        /// with spaces counts as no details.
        /// </summary>
        public bool HasDetails
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_message.ExceptionText))
                {
                    return false;
                }
                return true;
            }
        }

        public bool IsWarning
        {
            get { return _IsWarning; }
        }

        public bool IsError
        {
            get { return _IsError; }
        }

        public bool IsInformation
        {
            get { return _IsInformation; }
        }

        #endregion

        #region Commands

        public ICommand CopyTextCommand { get; set; }

        private void CopyTextExecute()
        {
            // Copies the exception text, not MessageText.
            Clipboard.SetText(_message.ExceptionText);
        }

        public ICommand OpenLogFileDirectoryCommand { get; set; }

        private void OpenLogFileDirectoryExecute()
        {
            try
            {
                // UseShellExecute lets the shell open the folder path. Any failure is ignored, for
                // example when WriteLogFile has not yet created today's folder.
                Process.Start(new ProcessStartInfo(LoggingHelper.GetLogFileTodayDirectory()) { UseShellExecute = true });
            }
            catch (Exception)
            {
            }
        }

        public ICommand CloseCommand { get; set; }

        public void CloseExecute()
        {
            // Only recipients registered with this view model as their token receive it. True is
            // the dialog result they are asked to set.
            Messenger.Default.Send(new global::Components.ViewModel.Messages.CloseRequestMessage(true), this);
        }

        #endregion

        /// <summary>
        /// Looked up through the application context on every read, not cached.
        /// </summary>
        public BusinessLogic.Common.Globalization.LanguageResources Language
        {
            get
            {
                return this._appContext.ApplicationServices.Language;
            }
        }
    }
}
