/*
 * Backs the shaft-creation window by exposing bindable text, status and progress values, four
 * commands, and a ShaftCreator built over the current project's shaft data. The constructor runs a
 * fixed initialization order and wires the creator's status, prompt and log callbacks back into
 * this class. A create request checks the connection, copies the user's settings onto the creator
 * and validates them with dialogs. It then runs before, work and after steps through
 * BaseItemAsyncProvider, or inline when IsSingleThreadMode is set. Dialogs are messages whose
 * Result is read right after Send, and IsCreatingShaft plus _shaftCreationErrorOccurred link the
 * steps.
 */
using BusinessLogic;
using BusinessLogic.Common.Application;
using BusinessLogic.Common.Globalization;
using BusinessLogic.Project.Shaft;
using Components.ViewModel.Commands;
using Components.ViewModel.Common;
using Components.ViewModel.Messages;
using GalaSoft.MvvmLight;
using MainProgram.Common.Messages;
using MainProgram.MainWindow.Components.Base;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Components.SystemExt;

namespace MainProgram.MainWindow.Components.Shaft
{
    public class ShaftDataContext : ViewModelBase
    {
        /// <summary>
        /// When true, CreateShaftExecute runs the before, work and after steps on the calling
        /// thread inside one try/catch that routes failures to OnCreateShaftError; being static,
        /// the setting applies to every instance at once.
        /// </summary>
        public static bool IsSingleThreadMode = false;

#region Members
        private readonly IApplicationContext _appContext;
        private BaseItemAsyncProvider _asyncProvider;
        /// <summary>
        /// Lock object handed to the async provider at creation; no other method here uses it.
        /// </summary>
        private object _syncRoot;
        /// <summary>
        /// Built once in InitializeShaftCreator; its part name and export settings are overwritten
        /// by ApplyCreatorSettings before every run, so values from an earlier run do not carry
        /// over.
        /// </summary>
        private ShaftCreator _ShaftCreator;

        private string _ShaftDescription;
        private bool _shouldExportCalculationData;
        private string _selectedCalculationExportFileName;
        /// <summary>
        /// Cleared by BeforeCreateShaft, set by OnCreateShaftError, and read by AfterCreateShaft to
        /// decide whether to show the completion dialog and close.
        /// </summary>
        private bool _shaftCreationErrorOccurred;

        private string _HeaderText = "Shaft Creator";
        private string _HeaderDescription = "";
        private string _HeaderToolTip = "";
        private string _statusText;
        private bool _isCreatingShaft;
        private int _progressValue;
        private string _catiaVersion;
        #endregion
        #region Lifecycle
        public ShaftDataContext(IApplicationContext appContext)
        {
            _syncRoot =  new object();
            _appContext = appContext;
            Initialize();
        }
        /// <summary>
        /// Order matters: InitializeLanguage sets HeaderText before InitializeAsyncProvider hands
        /// it to the provider, and UpdateStatus, given to the creator as its status callback, needs
        /// _asyncProvider, which only exists once InitializeAsyncProvider has run.
        /// </summary>
        private void Initialize()
        {
            InitializeLanguage();
            InitializeCommands();
            InitializeShaftCreator();
            InitializeGeometryText();
            InitializeAsyncProvider();

            InitializeDebugData();
        }
        private void InitializeLanguage()
        {
            // Assigned through the field rather than the property, so the default description
            // bypasses GetCorrectedShaftDescription and raises no change notification.
            _ShaftDescription = Language.BoxShaftDescription;

            HeaderToolTip = Language.HeaderPriritoShaftCreator;
            HeaderText = Language.HeaderShaftCreatorShort;

            // The window starts with the localized ready text and a progress value of 0, the same
            // state ResetCreatingShaftStatus restores after each run.
            ApplyStatusReady();
        }
        private void InitializeCommands()
        {
            // Each command pairs an execute method with a can-execute method returning a
            // CanExecuteParameter; only CreateShaftCanExecute adds a condition to it.
            SelectCalculationExportFileNameCommand = new RelayInfoCommand(SelectCalculationExportFileNameExecute, SelectCalculationExportFileNameCanExecute);
            CreateShaftCommand = new RelayInfoCommand(CreateShaftExecute, CreateShaftCanExecute);
            CancelCommand = new RelayInfoCommand(CancelExecute, CancelCanExecute);
            HelpCommand = new RelayInfoCommand(HelpExecute, HelpCanExecute);
        }
        private void InitializeShaftCreator()
        {
            // The creator reports back only through these delegates: progress goes to
            // UpdateStatus, prompts become OK dialogs via WaitForCatiaMessage, and failures go to
            // the log.
            ShaftCreatorParameter parameter = new ShaftCreatorParameter();
            parameter.Language = Language;
            parameter.StatusUpdate = UpdateStatus;
            parameter.UserMessage = WaitForCatiaMessage;
            parameter.LogEvent = LogShaftCreatorEvent;

            // Shaft casts the current project, so construction throws InvalidCastException if that
            // project is not a ShaftProjectItem and NullReferenceException if there is none.
            _ShaftCreator = new ShaftCreator(this.Shaft.ShaftData, parameter);
        }


        private void InitializeDebugData()
        {
            try
            {
                // Only when started with the "-debug" argument, the current shaft data is
                // written to a file in the local settings folder, named with a timestamp. Any
                // failure here is swallowed so that startup continues.
                if (_appContext.CommonServices.CommandLineService.GetCommandLineArgs().Contains("-debug"))
                {
                    var directoryPath = _appContext.ApplicationServices.DaoFactory.DataDirectoryDao.GetLocalSettingsDirectory();
                    string filePath = Path.Combine(directoryPath, "ShaftExport_" + DateTime.Now.ToString(global::Components.ApplicationTemplate.ApplicationFormatSettings.DateTimeFileNameFormat) + ".ShaftXml");
                    _appContext.ApplicationServices.DaoFactory.FileDao.WriteEntityIntoFile(filePath, Shaft.ShaftData);
                }
            }
            catch (Exception ex)
            {
            }
        }
        private void LogShaftCreatorEvent(string message, Exception ex)
        {
            // String concatenation turns a null exception into an empty string, so the entry is
            // then just the message followed by " - ".
            _appContext.CommonServices.LoggingService.WriteLogEntry(message + " - " + ex);
        }

        #endregion

        #region Public Properties


        public string ShaftDescription
        {
            get { return _ShaftDescription; }
            set
            {
                // Every assigned value passes through correction, so blank input falls back to the
                // localized default before it is stored and announced.
                _ShaftDescription = GetCorrectedShaftDescription(value);
                RaisePropertyChanged(() => ShaftDescription);
            }
        }

        /// <summary>
        /// Returns the default description for null, empty or whitespace text, otherwise the text
        /// with characters invalid in file names removed; an exception from the converter also
        /// yields the default. For example, "   " becomes Language.BoxShaftDescription, which
        /// ApplyCreatorSettings later passes on as the creator's PartName.
        /// </summary>
        private string GetCorrectedShaftDescription(string value)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    return Language.BoxShaftDescription;
                }
                return TextConverter.RemoveInvalidFileNameChars(value, true);
            }
            catch (Exception ex)
            {
                return Language.BoxShaftDescription;
            }
        }

        public bool ShouldExportCalculationData
        {
            get { return _shouldExportCalculationData; }

            set
            {
                _shouldExportCalculationData = value;
                RaisePropertyChanged(() => ShouldExportCalculationData);
            }
        }
        public string SelectedCalculationExportFileName
        {
            get { return _selectedCalculationExportFileName; }

            set
            {
                _selectedCalculationExportFileName = value;
                RaisePropertyChanged(() => SelectedCalculationExportFileName);
            }
        }
        public RelayInfoCommand SelectCalculationExportFileNameCommand { get; set; }
        private CanExecuteParameter SelectCalculationExportFileNameCanExecute()
        {
            return CanExecuteParameter.Create();
        }
        private void SelectCalculationExportFileNameExecute()
        {
            // The dialog request offers only .txt files; Result is read immediately after Send, so
            // a path is kept only when Result is true by then, and a cancel or unset result leaves
            // the previous file name in place.
            var message = new SaveAsRequestMessage("Text file (*.txt)|*.txt", Language.FileSelectSelectTargetForManufacturing);
            _appContext.CommonServices.Messenger.Send(message, _appContext);
            if (message.Result == true)
            {
                SelectedCalculationExportFileName = message.SelectedFilePath;
            }
        }




        public RelayInfoCommand CreateShaftCommand { get; set; }
        private CanExecuteParameter CreateShaftCanExecute()
        {
            // Disables creation while a run is in progress, so a second start is blocked until
            // ResetCreatingShaftStatus clears the flag.
            return CanExecuteParameter.Create()
                .AddCanExecute(IsCreatingShaft == false, "");
        }

        private void CreateShaftExecute()
        {
            try
            {
                var skipExecution = false;
                if (CheckCatiaConnection())
                {
                    // Set before validation so the command stays disabled while validation dialogs
                    // are open; every path that does not start the work calls
                    // ResetCreatingShaftStatus to clear it again.
                    IsCreatingShaft = true;
                    // Settings are copied before Validate so validation checks the current
                    // description and export choices.
                    ApplyCreatorSettings();

                    if (CanCreateShaftStart() && (skipExecution == false))
                    {
                        if (!IsSingleThreadMode)
                        {
                            // OnCreateShaftError is passed as the error step, the same handler the
                            // inline branch below uses, so both modes report failures the same
                            // way.
                            _asyncProvider.DoAsync(BeforeCreateShaft, CreateShaftAsync, AfterCreateShaft, OnCreateShaftError);
                        }
                        else
                        {
                            try
                            {
                                BeforeCreateShaft();

                                // An exception here skips AfterCreateShaft, so in single-thread
                                // mode the completion dialog and close happen only after a
                                // successful run.
                                CreateShaftAsync();

                                AfterCreateShaft();
                            }
                            catch (Exception ex)
                            {
                                OnCreateShaftError(ex);
                            }
                        }
                    }
                    else
                    {
                        ResetCreatingShaftStatus();
                    }
                }
                else
                {
                    AfterCatiaConnectionLost();
                }
            }
            catch (ShaftCreatorException shaftException)
            {
                // A ShaftCreatorException carries a user-facing message that is shown as it is;
                // any other exception is reported with the generic localized text instead,
                // matching OnCreateShaftError.
                ResetCreatingShaftStatus();
                MessengerInstance.Send(new ErrorMessage(shaftException, shaftException.Message, TraceEventType.Error), _appContext);
            }
            catch (Exception ex)
            {
                ResetCreatingShaftStatus();
                MessengerInstance.Send(new ExceptionMessage(ex, Language.ShaftCouldNotBeCreated, TraceEventType.Error));
            }
        }
        private void AfterCatiaConnectionLost()
        {
        }


        private void BeforeCreateShaft()
        {
            _shaftCreationErrorOccurred = false;
        }

        private void CreateShaftAsync()
        {
            _ShaftCreator.CreateShaft();
        }

        private void AfterCreateShaft()
        {
            // Resets before the flag is checked, so the window returns to its ready state whether
            // or not an error occurred.
            ResetCreatingShaftStatus();

            if (_shaftCreationErrorOccurred == false)
            {
                ConfirmDialogRequestMessage innerMessage;
                innerMessage = new ConfirmDialogRequestMessage(Language.MessageOperationCompleted, Language.MessageHeaderAdvice, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                MessengerInstance.Send(innerMessage, _appContext);

                // Runs only after the completion dialog's Send has returned, and sends a
                // CloseApplicationMessage.
                CancelExecute();
            }
        }
        private void OnCreateShaftError(Exception ex)
        {
            // The flag is set before anything else, so an AfterCreateShaft that runs after this
            // sees the error and skips the completion dialog and close.
            ShaftCreatorException shaftCreationException = ex as ShaftCreatorException;
            _shaftCreationErrorOccurred = true;

            ResetCreatingShaftStatus();

            if (shaftCreationException != null)
            {
                MessengerInstance.Send(new ErrorMessage(shaftCreationException, shaftCreationException.Message, TraceEventType.Error), _appContext);
            }
            else
            {
                MessengerInstance.Send(new ExceptionMessage(ex, Language.ShaftCouldNotBeCreated, TraceEventType.Error));
            }
        }
        private void ResetCreatingShaftStatus()
        {
            IsCreatingShaft = false;

            ApplyStatusReady();
        }

        private void ApplyCreatorSettings()
        {
            _ShaftCreator.PartName = ShaftDescription;

            _ShaftCreator.ShouldExportCalculationData = ShouldExportCalculationData;
            _ShaftCreator.ExportCalculationFullFileName = SelectedCalculationExportFileName;
        }
        /// <summary>
        /// Returns true when Validate reports nothing. If any warning cannot be ignored, only the
        /// first such message is shown with an OK button and creation stops. Otherwise all messages
        /// are joined, each followed by CRLF, and the continue question is appended; for example,
        /// ignorable warnings "A" and "B" give "A\r\nB\r\n" plus MessageContinueOperation in a
        /// Yes/No dialog.
        /// </summary>
        private bool CanCreateShaftStart()
        {
            var warnings = _ShaftCreator.Validate();
            if (warnings.Count > 0)
            {
                var firstNotSkippableError = warnings.FirstOrDefault(x => x.CanUserIgnoreError == false);
                if (firstNotSkippableError != null)
                {
                    ConfirmDialogRequestMessage innerMessage;
                    innerMessage = new ConfirmDialogRequestMessage(firstNotSkippableError.Message, Language.MessageHeaderAdvice, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    MessengerInstance.Send(innerMessage, _appContext);

                    return false;
                }

                else
                {
                    var innerMessageString = "";
                    foreach (var item in warnings)
                    {
                        innerMessageString = innerMessageString + item.Message + "\r\n";
                    }
                    innerMessageString += Language.MessageContinueOperation;

                    var innerDecisionMessage = new ConfirmDialogRequestMessage(innerMessageString, Language.MessageHeaderAdvice, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Information);
                    MessengerInstance.Send(innerDecisionMessage, _appContext);
                    // Only an explicit No stops creation; any other Result lets it go ahead.
                    if (innerDecisionMessage.Result == System.Windows.MessageBoxResult.No)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public RelayInfoCommand CancelCommand { get; set; }
        private CanExecuteParameter CancelCanExecute()
        {
            return CanExecuteParameter.Create();
        }
        private void CancelExecute()
        {
            // Sent on the default messenger directly rather than through MessengerInstance and
            // without the application-context token that the other messages carry.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new CloseApplicationMessage());
        }


        public RelayInfoCommand HelpCommand { get; set; }
        private CanExecuteParameter HelpCanExecute()
        {
            return CanExecuteParameter.Create();
        }
        private void HelpExecute()
        {
            var filePath = "";
            try
            {
                HelpFileProvider helpFileProvider = new HelpFileProvider();
                // The help location comes from the KissIni user setting; a failure to open it is
                // reported as a warning, not as an error.
                helpFileProvider.OpenHelp(_appContext.ApplicationServices.UserSettingsService.KissIni);
            }
            catch (Exception ex)
            {
                MessengerInstance.Send(new ErrorMessage(ex, Language.HelpFileCouldNotBeOpened + "\r\n(" + filePath + ")", TraceEventType.Warning), _appContext);
            }
        }


        public string HeaderText
        {
            get { return _HeaderText; }
            set { _HeaderText = value; }
        }

        public string HeaderDescription
        {
            get { return _HeaderDescription; }
            set { _HeaderDescription = value; }
        }

        public string HeaderToolTip
        {
            get { return _HeaderToolTip; }
            set { _HeaderToolTip = value; }
        }

        public object LogoTargetUrl
        {
            get { return @"https://www.www.vendor.example" + "?utm_source=fentania" + "catiainterface" + "&utm_medium=" + "fentania" + "catiainterface"; }
        }

        public object LogoToolTip
        {
            get { return @"https://www.vendor.example"; }
        }

        public string StatusText
        {
            get { return _statusText; }
            set
            {
                _statusText = value;
                RaisePropertyChanged(() => StatusText);
            }
        }
        public bool IsCreatingShaft
        {
            get { return _isCreatingShaft; }
            set
            {
                _isCreatingShaft = value;
                RaisePropertyChanged(() => IsCreatingShaft);
            }
        }
        public int ProgressValue
        {
            get { return _progressValue; }
            set
            {
                _progressValue = value;
                RaisePropertyChanged(() => ProgressValue);
            }
        }

        /// <summary>
        /// Called by the creator with a percentage and a step text; ProgressValue is kept within 0
        /// to 100, so 130 becomes 100 and -5 becomes 0.
        /// </summary>
        private void UpdateStatus(int percentage, string currentStatus)
        {
            // Marshalled through the provider onto the UI dispatcher, since with DoAsync the
            // creator's callbacks can arrive from a thread other than the UI thread.
            _asyncProvider.DoOnUiThread(delegate
            {
                StatusText = currentStatus + "...  (" + percentage + "%)";
                if (percentage > 100)
                {
                    percentage = 100;
                }

                if (percentage < 0)
                {
                    percentage = 0;
                }
                ProgressValue = percentage;
            });
        }

        private void ApplyStatusReady()
        {
            StatusText = Language.StatusReady;
            ProgressValue = 0;
        }


        public string CatiaVersion
        {
            get { return _catiaVersion; }
            set
            {
                _catiaVersion = value;
                RaisePropertyChanged(() => CatiaVersion);
            }
        }


        #endregion

        #region Private Methods

        private void InitializeGeometryText() { }

        private void InitializeAsyncProvider()
        {
            // Receives the lock object, the header text set during InitializeLanguage and the
            // application's UI dispatcher.
            _asyncProvider = new BaseItemAsyncProvider(null, _syncRoot, HeaderText, _appContext.UiDispatcher);
        }
        /// <summary>
        /// Returns true at once when the first connect attempt succeeds, reading CatiaVersion only
        /// on that branch. Otherwise the user can retry; if that fails and a matching process is
        /// running, the user can register it and a final connect is tried. Every path after a
        /// failed first attempt ends with a success or failure dialog.
        /// </summary>
        private bool CheckCatiaConnection()
        {
            bool isConnected;
            var isConnectionEstablished = _ShaftCreator.TryConnectToCatia();

            if (!isConnectionEstablished)
            {
                // Stays false unless one of the later connect attempts succeeds, so choosing
                // Cancel in any dialog yields false.
                var decision = false;
                var retryMessage = new ConfirmDialogRequestMessage(Language.MessagePleaseStartCATIAV5First + "\r\n" + Language.MessageRetry, Language.MessageHeaderAdvice, System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Information);
                MessengerInstance.Send(retryMessage, _appContext);
                if (retryMessage.Result == System.Windows.MessageBoxResult.OK)
                {
                    // Try to connect to a current catia
                    isConnectionEstablished = _ShaftCreator.TryConnectToCatia();
                    if (isConnectionEstablished)
                    {
                        decision = true;
                    }
                    else
                    {
                        // Try to register a running catia instance
                        bool foundCatiaProcess = false;
                        try
                        {
                            // An exception while listing processes counts as no process found.
                            foundCatiaProcess = Process.GetProcessesByName("CNEXT").Any();
                        }
                        catch (Exception ex)
                        {
                        }
                        if (foundCatiaProcess == true)
                        {
                            var registerMessage = new ConfirmDialogRequestMessage(Language.MessageRunningCatiaInstanceFoundButNoConnection, Language.MessageHeaderAdvice, System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Information);
                            MessengerInstance.Send(registerMessage, _appContext);
                            if (registerMessage.Result == System.Windows.MessageBoxResult.OK)
                            {
                                // First try to register it and connect afterwards
                                var registerCatiaProvider = new RegisterCatiaProvider();
                                // Registration is followed by exactly one more connect attempt;
                                // its result alone decides the outcome.
                                registerCatiaProvider.RegisterCatia();
                                isConnectionEstablished = _ShaftCreator.TryConnectToCatia();
                                if (isConnectionEstablished)
                                {
                                    decision = true;
                                }
                            }
                        }
                    }
                }
                // Shown after every path that did not connect on the first attempt, including when
                // the user cancelled.
                if (decision == true)
                {
                    var msg = new ConfirmDialogRequestMessage(Language.MessageConnectionToCatiaSuccessful, Language.MessageHeaderAdvice, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    MessengerInstance.Send(msg, _appContext);
                }
                else
                {
                    var msg = new ConfirmDialogRequestMessage(Language.MessageConnectionToCatiaFailed, Language.MessageHeaderAdvice, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    MessengerInstance.Send(msg, _appContext);
                }
                isConnected = decision;
            }
            else
            {
                CatiaVersion = _ShaftCreator.GetCatiaVersion();
                isConnected = true;
            }

            return isConnected;
        }
        private void ActivateApplicationWindow()
        {
            MessengerInstance.Send(new ActivateMainWindowMessage(), _appContext);
        }

        private void WaitForCatiaMessage(string message)
        {
            var innerMessage = new ConfirmDialogRequestMessage(message, Language.MessageHeaderAdvice, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
            MessengerInstance.Send(innerMessage, _appContext);
        }

        #endregion

        #region Applications Services
        /// <summary>
        /// Read through the application context on each access and not cached.
        /// </summary>
        public LanguageResources Language
        {
            get
            {
                return _appContext.ApplicationServices.Language;
            }
        }
        public ShaftProjectItem Shaft
        {
            get
            {
                // A direct cast, so any other project type throws InvalidCastException, while a
                // null project gives null and fails at the first member access.
                return (ShaftProjectItem)_appContext.ApplicationServices.ProjectService.CurrentProject;
            }
        }
        #endregion
    }
}
