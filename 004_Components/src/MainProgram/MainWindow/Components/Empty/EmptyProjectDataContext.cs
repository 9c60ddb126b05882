/*
 * View model that serves header and footer texts, a status line and a startup text built from the
 * command-line arguments, plus three commands. Cancel broadcasts a close-application message.
 * ConnectToCatia escalates from a plain connection attempt, to a user-confirmed retry, to running
 * the registration helper. CreateTestGears checks the connection first, then hands four callbacks
 * to the async provider. BeforeRunTest fills _sourceToothData and _sourceShaftData from embedded
 * XML resources. RunTestAsync builds one gear or shaft per entry. OnCreateGearError sets
 * _gearCreationErrorOccurred, and AfterRunTest reads that flag to decide whether to show the
 * completion dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Components.ViewModel.Commands;
using GalaSoft.MvvmLight.Messaging;
using Components.ViewModel.Common;
using Components.ViewModel.Messages;
using MainProgram.Common.Messages;
using MainProgram.MainWindow.Components.Base;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

// Using directives
using BusinessLogic;
using BusinessLogic.Common.Application;
using BusinessLogic.Common.Globalization;
using BusinessLogic.Project.Base;
using BusinessLogic.Project.Gear;
using BusinessLogic.Project.Shaft;
using DataAccess.Entity.Project.Gear.Tooth;
using DataAccess.Entity.Project.Shaft;

namespace MainProgram.MainWindow.Components.Empty
{
    public class EmptyProjectDataContext : GalaSoft.MvvmLight.ViewModelBase
    {
        #region "Fields"

        /// <summary>
        /// Supplies the language resources, the messaging token, the command-line, logging and DAO
        /// services, and the UI dispatcher.
        /// </summary>
        private readonly IApplicationContext _appContext;
        /// <summary>
        /// Runs the test-creation callbacks and carries status updates to the UI thread through
        /// DoOnUiThread.
        /// </summary>
        private BaseItemAsyncProvider _asyncProvider;
        /// <summary>
        /// Lock object handed to the async provider when it is built.
        /// </summary>
        private object _syncRoot = new object();
        /// <summary>
        /// Holds the creator of the current loop pass in RunGearTest and is replaced on every pass.
        /// CreateGearAsync acts on whatever instance it holds at that moment.
        /// </summary>
        private GearCreator _gearCreator;
        private ShaftCreator _shaftCreator;
        /// <summary>
        /// Reset at the start of RunGearTest and set by OnCreateGearError. When true, AfterRunTest
        /// skips the completion dialog.
        /// </summary>
        private bool _gearCreationErrorOccurred = false;
        /// <summary>
        /// Reset to false at the start of RunShaftTest.
        /// </summary>
        private bool _shaftCreationErrorOccurred = false;
        /// <summary>
        /// Null until BeforeRunTest first runs; after that RunGearTest and RunShaftTest iterate
        /// these lists.
        /// </summary>
        private List<ToothDataEntity> _sourceToothData;
        private List<ShaftDataEntity> _sourceShaftData;

        #endregion

        #region "Construction"

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmptyProjectDataContext(IApplicationContext appContext)
        {
            // HeaderText must be set before Initialize, because InitializeAsyncProvider passes it
            // to the provider.
            HeaderText = "ZalviZa Interface";
            HeaderDescription = "";
            HeaderToolTip = "";
            // Assigned before Initialize, because Language and InitializeAsyncProvider both read
            // it.
            _appContext = appContext;
            Initialize();
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// The async provider is built last. UpdateStatus and CreateTestGearsExecute need it only
        /// later, when a command runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize()
        {
            this.InitializeLanguage();
            this.InitializeCommands();
            this.InitializeAsyncProvider();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeLanguage()
        {
            // The setter raises PropertyChanged, so a bound status bar shows the ready text from
            // the start.
            this.StatusText = this.Language.StatusReady;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeCommands()
        {
            this.CreateTestGearsCommand = new RelayInfoCommand(this.CreateTestGearsExecute);
            this.ConnectToCatiaCommand = new RelayInfoCommand(this.ConnectToCatiaExecute);
            // Cancel is the only command here given a can-execute callback.
            this.CancelCommand = new RelayInfoCommand(this.CancelExecute, this.CancelCanExecute);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeAsyncProvider()
        {
            // A string is immutable, so the provider keeps the header text as it is now, even if
            // HeaderText is assigned again later.
            _asyncProvider = new BaseItemAsyncProvider(null, _syncRoot, this.HeaderText, _appContext.UiDispatcher);
        }

        #endregion

        #region "Public Properties"

        public string StartupInfoText
        {
            // Builds the localized label, a blank line, then every argument followed by one space,
            // inside parentheses. For arguments a and b the tail is "(a b )"; with no arguments it
            // is "()".
            get
            {
                var returnValue = "";
                returnValue += Conversions.ToString(this.Language.LabelNoStartParameterInfo);
                var commandLogText = "";
                var existingArgs = _appContext.CommonServices.CommandLineService.GetCommandLineArgs();
                foreach (string arg in existingArgs)
                {
                    commandLogText += arg + " ";
                }

                returnValue += "\r\n\r\n(" + commandLogText + ")";
                return returnValue;
            }
        }

        #endregion

        #region "Command: Cancel"

        public ICommand CancelCommand { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CanExecuteParameter CancelCanExecute()
        {
            return CanExecuteParameter.Create();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelExecute()
        {
            // Sent on the default messenger with no token, unlike the dialog requests below, which
            // use _appContext as their token.
            Messenger.Default.Send(new CloseApplicationMessage());
        }

        #endregion

        #region "Command: ConnectToCatia"

        public RelayInfoCommand ConnectToCatiaCommand { get; set; }

        /// <summary>
        /// Tries to connect up to three times. The second attempt needs the user's OK. The third
        /// needs a running CNEXT process, a second OK, and a completed registration run. Any Cancel
        /// or failed step falls through to the failure dialog. Exactly one result dialog ends every
        /// path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ConnectToCatiaExecute()
        {
            var documentManager = new CatiaV5TestDocumentManager();
            bool requestSuccessful = false;
            if (documentManager.TryConnectToCatia())
            {
                requestSuccessful = true;
            }
            else
            {
                var dialogMessage = new ConfirmDialogRequestMessage(Language.MessagePleaseStartCATIAV5First + "\r\n\r\n" + Language.MessageRetry, Language.MessageHeaderAdvice, MessageBoxButton.OKCancel, MessageBoxImage.Information);
                MessengerInstance.Send(dialogMessage, _appContext);
                // Result is read right after Send, so the dialog handler has to fill it in before
                // Send returns.
                if (dialogMessage.Result == MessageBoxResult.OK)
                {
                    //--2nd Try
                    if (documentManager.TryConnectToCatia())
                    {
                        requestSuccessful = true;
                    }
                    else
                    {
                        var catiaIsRunning = false;
                        try
                        {
                            // If enumerating processes throws, the code treats the application as
                            // not running and offers no registration.
                            catiaIsRunning = Process.GetProcessesByName("CNEXT").Any();
                        }
                        catch (Exception ex) { }

                        if (catiaIsRunning == true)
                        {
                            var registerDialogMessage = new ConfirmDialogRequestMessage(Language.MessageRunningCatiaInstanceFoundButNoConnection, Language.MessageHeaderAdvice, MessageBoxButton.OKCancel, MessageBoxImage.Information);
                            MessengerInstance.Send(registerDialogMessage, _appContext);
                            if (registerDialogMessage.Result == MessageBoxResult.OK)
                            {
                                var provider = new RegisterCatiaProvider();
                                // This call blocks until the helper exits, so the connection
                                // attempt below sees the finished registration.
                                provider.RegisterCatia();
                                if (documentManager.TryConnectToCatia())
                                {
                                    requestSuccessful = true;
                                }
                            }
                        }
                    }
                }
            }

            if (requestSuccessful)
            {
                var message = new ConfirmDialogRequestMessage(Language.MessageConnectionToCatiaSuccessful, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Information);
                MessengerInstance.Send(message, _appContext);
            }
            else
            {
                var message = new ConfirmDialogRequestMessage(Language.MessageConnectionToCatiaFailed, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Error);
                MessengerInstance.Send(message, _appContext);
            }
        }

        #endregion

        #region "Command: CreateTestGears"

        public RelayInfoCommand CreateTestGearsCommand { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateTestGearsExecute()
        {
            var documentManager = new CatiaV5TestDocumentManager();
            // This check runs before anything is queued. On failure the user sees a hint and no
            // background work starts.
            if (!documentManager.TryConnectToCatia())
            {
                var message = new ConfirmDialogRequestMessage(Language.MessagePleaseStartCATIAV5First, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Information);
                MessengerInstance.Send(message, _appContext);
                return;
            }

            // BeforeRunTest must complete before RunTestAsync, because RunGearTest and
            // RunShaftTest read the lists it fills.
            _asyncProvider.DoAsync(this.BeforeRunTest, this.RunTestAsync, this.AfterRunTest, this.OnCreateGearError);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeforeRunTest()
        {
            // Names must match the manifest resource names exactly. For an unknown name
            // GetManifestResourceStream returns null, and the StreamReader constructor then throws
            // ArgumentNullException.
            var xmlFileNames = new List<string>();
            xmlFileNames.Add("MainProgram.BevelGear 2 (Hypoid gear)_rad1.GearXml");
            xmlFileNames.Add("MainProgram.CrossedHelicalGear 1.GearXml");
            xmlFileNames.Add("MainProgram.CylGearPair 1 (spur gear)_approximation1.GearXml");
            xmlFileNames.Add("MainProgram.PlanetarySet 1 (ISO6336)_hohlrad.GearXml");
            xmlFileNames.Add("MainProgram.WormGear 2 (DIN3996, Example 2)_schnecke.GearXml");
            // A fresh list on each run keeps repeated commands from piling up entries.
            _sourceToothData = new List<ToothDataEntity>();
            foreach (string xmlFileName in xmlFileNames)
            {
                var thisAssembly = Assembly.GetExecutingAssembly();
                var resourceName = xmlFileName;
                using (var stream = thisAssembly.GetManifestResourceStream(resourceName))
                using (var reader = new StreamReader(stream))
                {
                    var data = reader.ReadToEnd();
                    // The list keeps the order of the names, so DemoGear_1 is built from the first
                    // resource, DemoGear_2 from the second, and so on.
                    _sourceToothData.Add(_appContext.ApplicationServices.DaoFactory.FileDao.GetEntityFromString<ToothDataEntity>(data));
                }
            }

            var xmlShaftFileNames = new List<string>();
            xmlShaftFileNames.Add("MainProgram.ShaftTest1.ShaftXml");
            // Shaft data is loaded the same way, into its own list.
            _sourceShaftData = new List<ShaftDataEntity>();
            foreach (string xmlFileName in xmlShaftFileNames)
            {
                var thisAssembly = Assembly.GetExecutingAssembly();
                var resourceName = xmlFileName;
                using (var stream = thisAssembly.GetManifestResourceStream(resourceName))
                using (var reader = new StreamReader(stream))
                {
                    var data = reader.ReadToEnd();
                    _sourceShaftData.Add(_appContext.ApplicationServices.DaoFactory.FileDao.GetEntityFromString<ShaftDataEntity>(data));
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunTestAsync()
        {
            // An exception thrown in RunGearTest leaves this method at once, so RunShaftTest does
            // not run.
            this.RunGearTest();
            this.RunShaftTest();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunGearTest()
        {
            _gearCreationErrorOccurred = false;
            int i;
            // The inclusive bound Count - 1 gives i = 0..4 for five entries. An empty list gives
            // -1, and the loop never runs.
            var loopTo = _sourceToothData.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                var creatorParameter = new GearCreatorParameter();
                creatorParameter.Language = this.Language;
                // The status and message callbacks are run by the creator; UpdateStatus moves its
                // status change onto the UI thread.
                creatorParameter.StatusUpdate = this.UpdateStatus;
                creatorParameter.UserMessage = this.WaitForCatiaMessage;
                creatorParameter.LogEvent = this.LogGearCreatorEvent;
                _gearCreator = new GearCreator(_sourceToothData[i], creatorParameter);
                // The suffix is i + 1, so the numbering starts at DemoGear_1.
                _gearCreator.PartName = "DemoGear_" + (i + 1);
                _gearCreator.ConstructionMode = DataAccess.Entity.Project.Gear.ConstructionModeEnum.NewPart;
                _gearCreator.ShouldExportCalculationData = false;
                _gearCreator.ShouldExportManufacturingData = false;
                // On failure the user is prompted and the connection is tried again. If that fails
                // they are prompted once more. A final attempt then decides, and a failed final
                // attempt stops the remaining gears. When the second attempt succeeds, the final
                // check still calls TryConnectToCatia a third time.
                if (!_gearCreator.TryConnectToCatia())
                {
                    this.WaitForCatiaMessage(this.Language.MessagePleaseStartCATIAV5First);
                    //--2nd Try
                    if (!_gearCreator.TryConnectToCatia())
                    {
                        this.WaitForCatiaMessage(this.Language.MessagePleaseStartCATIAV5First);
                    }
                    if (!_gearCreator.TryConnectToCatia())
                    {
                        // Leaving the loop sets no error flag, so AfterRunTest can still report
                        // completion. RunShaftTest still runs after this.
                        break;
                    }
                }

                _gearCreator.CreateGear();
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunShaftTest()
        {
            _shaftCreationErrorOccurred = false;
            int i;
            var loopTo = _sourceShaftData.Count - 1;
            for (i = 0; i <= loopTo; i++)
            {
                var creatorParameter = new ShaftCreatorParameter();
                creatorParameter.Language = Language;
                creatorParameter.StatusUpdate = UpdateStatus;
                creatorParameter.UserMessage = WaitForCatiaMessage;
                creatorParameter.LogEvent = LogGearCreatorEvent;
                _shaftCreator = new ShaftCreator(_sourceShaftData[i], creatorParameter);
                // Names run Demoshaft_1, Demoshaft_2 and so on.
                _shaftCreator.PartName = "Demoshaft_" + (i + 1);
                _shaftCreator.ShouldExportCalculationData = false;
                // Uses the same prompt-and-retry pattern as RunGearTest; a failed final attempt
                // stops the remaining shafts.
                if (!_shaftCreator.TryConnectToCatia())
                {
                    WaitForCatiaMessage(Language.MessagePleaseStartCATIAV5First);
                    //--2nd Try
                    if (!_shaftCreator.TryConnectToCatia())
                    {
                        WaitForCatiaMessage(Language.MessagePleaseStartCATIAV5First);
                    }
                    if (!_shaftCreator.TryConnectToCatia())
                    {
                        break;
                    }
                }

                _shaftCreator.CreateShaft();
            };
        }

        /// <summary>
        /// Builds a gear with the creator RunGearTest assigned last. Before any run, _gearCreator
        /// is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateGearAsync()
        {
            _gearCreator.CreateGear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AfterRunTest()
        {
            this.StatusText = Language.StatusReady;
            // The flag is cleared at the start of RunGearTest, so only an error during the current
            // run suppresses this dialog.
            if (!_gearCreationErrorOccurred)
            {
                var message = new ConfirmDialogRequestMessage(Language.MessageOperationCompleted, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Information);
                MessengerInstance.Send(message, _appContext);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCreateGearError(Exception ex)
        {
            // Handles any exception, including one from shaft creation, and always sets the gear
            // error flag. A GearCreatorException is reported with its own message and the
            // _appContext token. Any other exception goes out with the localized generic text and
            // no token.
            var typedErrorMessage = ex as GearCreatorException;
            _gearCreationErrorOccurred = true;
            this.StatusText = this.Language.StatusReady;
            if (typedErrorMessage != null)
            {
                MessengerInstance.Send(new ErrorMessage(typedErrorMessage, typedErrorMessage.Message, TraceEventType.Error), _appContext);
            }
            else
            {
                MessengerInstance.Send(new ExceptionMessage(ex, this.Language.GearCouldNotBeCreated, TraceEventType.Error));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LogGearCreatorEvent(string message, Exception ex)
        {
            // Writes "message - exception text". When ex is null, concatenating null adds nothing,
            // leaving "message - ". Both gear and shaft creators log through this method.
            _appContext.CommonServices.LoggingService.WriteLogEntry(message + " - " + (ex != null ? ex.ToString() : null));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WaitForCatiaMessage(string message)
        {
            var dialogMessage = new ConfirmDialogRequestMessage(message, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Information);
            MessengerInstance.Send(dialogMessage, _appContext);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateStatus(int percentage, string currentStatus)
        {
            // Clamping happens inside the UI-thread action. For example, 150 with "Loading" gives
            // "Loading...  (100%)", and -5 gives 0%.
            _asyncProvider.DoOnUiThread(() =>
            {
                if (percentage > 100)
                {
                    percentage = 100;
                }

                if (percentage < 0)
                {
                    percentage = 0;
                }

                this.StatusText = currentStatus + "...  (" + percentage + "%)";
            });
        }

        #endregion

        #region "Header Properties"

        private string _HeaderText;
        private string _HeaderDescription;
        private string _HeaderToolTip;

        /// <summary>
        /// The header setters raise no PropertyChanged, so a binding will not see changes made
        /// after it first reads the value.
        /// </summary>
        public string HeaderText
        {
            get
            {
                return _HeaderText;
            }
            set
            {
                _HeaderText = value;
            }
        }

        public string HeaderDescription
        {
            get
            {
                return _HeaderDescription;
            }
            set
            {
                _HeaderDescription = value;
            }
        }

        public string HeaderToolTip
        {
            get
            {
                return _HeaderToolTip;
            }
            set
            {
                _HeaderToolTip = value;
            }
        }

        #endregion

        #region "Footer Properties"

        private string _statusText;

        /// <summary>
        /// The only property here that raises PropertyChanged. Background code reaches it through
        /// UpdateStatus.
        /// </summary>
        public string StatusText
        {
            get
            {
                return _statusText;
            }
            set
            {
                _statusText = value;
                this.RaisePropertyChanged(() => StatusText);
            }
        }

        /// <summary>
        /// Fixed values with no setter, returned typed as object.
        /// </summary>
        public object LogoTargetUrl
        {
            get
            {
                return "https://www.interface-vendor.example?utm_source=zalvizainterface&utm_medium=zalvizainterface";
            }
        }

        public object LogoToolTip
        {
            get
            {
                return "https://www.interface-vendor.example";
            }
        }
        #endregion

        #region CustomProperties

        /// <summary>
        /// Read through the application context on every access and never cached here.
        /// </summary>
        public LanguageResources Language
        {
            get
            {
                return _appContext.ApplicationServices.Language;
            }
        }

        #endregion
    }
}
