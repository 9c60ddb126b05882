/*
 * Backs a gear creation window as an MVVM Light view model. It collects a construction mode, a
 * part description, four geometry picks made in an external application, and optional calculation
 * and manufacturing export paths, then hands them to a GearCreator that builds the gear. Each pick
 * and the create action run as RelayInfoCommand handlers that first confirm a connection through
 * the creator and report problems through dialog request messages whose Result is read back right
 * after sending. Geometry texts and tooltips are recomputed from the creator's current and needed
 * values whenever a pick, the construction mode or the connection state changes. Creation runs
 * through a BaseItemAsyncProvider unless the static single-thread switch is set, and the creator's
 * progress callbacks reach the status properties through the provider's DoOnUiThread.
 */
using MainProgram.Common.Messages;
using MainProgram.MainWindow.Components.Base;
using Components.ViewModel.Commands;
using Components.ViewModel.Common;
using Components.ViewModel.Messages;
using Components.SystemExt;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime;
using Microsoft.VisualBasic;
using System.Windows;
using System.Diagnostics;
using System.IO;
using Components;
using Components.ApplicationTemplate;
using BusinessLogic.Common.Application;
using DataAccess.Entity.Project.Gear;
using BusinessLogic.Project.Gear;
using BusinessLogic.Common.Globalization;
using Microsoft.Win32.SafeHandles;

namespace MainProgram.MainWindow.Components.Gear
{
    /// <summary>
    /// Derives from MVVM Light's ViewModelBase, which supplies RaisePropertyChanged and
    /// MessengerInstance used throughout; all state lives in the instance except the static
    /// IsSingleThreadMode.
    /// </summary>
    public class GearDataContext : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Service root for language resources, the current project, logging, file access,
        /// messaging and the UI dispatcher; it is also passed as the token on most messenger sends,
        /// so those messages reach only recipients registered with this same context.
        /// </summary>
        private readonly IApplicationContext _appContext;

        #region " Member Variables "
        /// <summary>
        /// Assigned by InitializeAsyncProvider after the gear creator exists; used both to run
        /// creation through DoAsync and to route status updates through DoOnUiThread.
        /// </summary>
        BaseItemAsyncProvider _asyncProvider = null;
        /// <summary>
        /// Lock object handed to the async provider; this class never locks on it itself.
        /// </summary>
        object _syncRoot = new object();
        /// <summary>
        /// Built once in InitializeGearCreator; every connection check, geometry pick, geometry
        /// value and the final creation go through this one instance.
        /// </summary>
        GearCreator _gearCreator;
        /// <summary>
        /// Starts at the enum's default value until the view sets it; GetGeometryValueText, the
        /// tooltips and IsGeometrySelectionNeeded all branch on whether it equals AppendOnShaft.
        /// </summary>
        ConstructionModeEnum _selectedConstructionMode;
        /// <summary>
        /// Becomes the creator's PartName; seeded from the language resources and afterwards only
        /// changed through the GearDescription setter, which filters the input.
        /// </summary>
        string _gearDescription;
        #endregion

        #region " Constructors "
        /// <summary>
        /// Process-wide switch: when true, CreateGearExecute runs the before, create and after
        /// steps inline on the calling thread instead of through the async provider, for every
        /// instance.
        /// </summary>
        public static bool IsSingleThreadMode = false;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GearDataContext(IApplicationContext appContext) : base()
        {
            // Must be stored before Initialize, because every initialization step reads Language,
            // Gear or a service through it.
            _appContext = appContext;
            Initialize();
        }

        #endregion
        #region " Methods "

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize()
        {
            // Order matters: the language step sets HeaderText that the async provider is created
            // with, the creator must exist before the geometry text asks it for values, and the
            // debug dump reads the current project through Gear.
            InitializeLanguage();
            InitializeCommands();
            // Needs Language for the parameter block and Gear.Tooth from the current project, so
            // it runs after the language step.
            InitializeGearCreator();
            // Besides formatting the values, this resets all four picks to their "none selected"
            // texts, so every selection flag starts false.
            InitializeGeometryText();
            InitializeAsyncProvider();
            InitializeDebugData();
            InitializeVersion();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeLanguage()
        {
            // Default description; GetCorrectedGearDescription falls back to this same resource
            // for blank input or a filtering error.
            _gearDescription = Language.BoxGearDescription;
            HeaderToolTip = Language.HeaderPriritoGearCreator;
            HeaderText = Language.HeaderGearCreatorShort;

            // Puts the ready text and zero progress in place before any command can run.
            ApplyStatusReady();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeCommands()
        {
            // Each command pairs an execute handler with a CanExecute builder; the selection
            // commands form a chain in which shell needs shaft, face needs shaft and shell, and
            // scale face needs all three.
            SelectShaftCommand = new RelayInfoCommand(SelectShaftExecute, SelectShaftCanExecute);
            SelectShellCommand = new RelayInfoCommand(SelectShellExecute, SelectShellCanExecute);
            SelectFaceCommand = new RelayInfoCommand(SelectFaceExecute, SelectFaceCanExecute);
            SelectScaleFaceCommand = new RelayInfoCommand(SelectScaleFaceExecute, SelectScaleFaceCanExecute);
            SelectCalculationExportFileNameCommand = new RelayInfoCommand(SelectCalculationExportFileNameExecute, SelectCalculationExportFileNameCanExecute);
            SelectManufacturingExportFileNameCommand = new RelayInfoCommand(SelectManufacturingExportFileNameExecute, SelectManufacturingExportFileNameCanExecute);
            CreateGearCommand = new RelayInfoCommand(CreateGearExecute, CreateGearCanExecute);
            CancelCommand = new RelayInfoCommand(CancelExecute, CancelCanExecute);
            HelpCommand = new RelayInfoCommand(HelpExecute, HelpCanExecute);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeGearCreator()
        {
            // The creator reports back only through these callbacks: UpdateStatus for progress,
            // WaitForCatiaMessage for notices to the user, LogGearCreatorEvent for log entries.
            var param = new GearCreatorParameter();
            param.Language = Language;
            param.StatusUpdate = UpdateStatus;
            param.UserMessage = WaitForCatiaMessage;
            param.LogEvent = LogGearCreatorEvent;

            // Gear.Tooth is read once here; the cast inside Gear throws if the current project is
            // not a GearProjectItem, and a null project makes the Tooth access throw.
            _gearCreator = new GearCreator(this.Gear.Tooth, param);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeDebugData()
        {
            try
            {
                // Contains here is the LINQ sequence check with default string equality, so only
                // an argument exactly equal to -debug, same case, turns on the dump.
                if (_appContext.CommonServices.CommandLineService.GetCommandLineArgs().Contains("-debug"))
                {
                    // The file name joins a fixed prefix with the current time in
                    // DateTimeFileNameFormat, placing a timestamped export in the local settings
                    // directory.
                    var path = Path.Combine(_appContext.ApplicationServices.DaoFactory.DataDirectoryDao.GetLocalSettingsDirectory(), "GearExport_" + DateTime.Now.ToString(ApplicationFormatSettings.DateTimeFileNameFormat) + ".GearXml");
                    // Any failure in this block, from finding the directory to writing the entity,
                    // is swallowed so the debug dump cannot stop the window from opening.
                    _appContext.ApplicationServices.DaoFactory.FileDao.WriteEntityIntoFile(path, this.Gear.Tooth);
                }
            }
            catch (Exception ex)
            {
                // skip debug info
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LogGearCreatorEvent(string message, Exception ex)
        {
            // ex?.ToString() yields null when no exception is given and string concatenation
            // treats null as empty, so a call with "Start" and null logs "Start - ".
            _appContext.CommonServices.LoggingService.WriteLogEntry(message + " - " + ex?.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeGeometryText()
        {
            // Reset runs first so the selection texts and flags hold defined values before the
            // geometry values are formatted.
            ResetGeometrySelections();
            RefreshGeometryText();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeAsyncProvider()
        {
            // No item is passed; HeaderText, already localized by InitializeLanguage, and the
            // app's UiDispatcher are handed over for the provider's async and UI-thread work.
            _asyncProvider = new global::Components.ViewModel.Common.BaseItemAsyncProvider(null, _syncRoot, HeaderText, _appContext.UiDispatcher);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeVersion()
        {
            try
            {
                // If reading the assembly version throws, the property shows "-" instead, so the
                // header still gets a value.
                ProgramVersion = "v" + ApplicationVersionProvider.AssemblyVersionText();
            }
            catch (Exception ex)
            {
                // skip
                ProgramVersion = "-";
            }
        }

        /// <summary>
        /// Connects for gear creation with growing effort: a plain attempt; on failure an OK/Cancel
        /// retry prompt; if the retry fails, a check for a running process followed by an offer to
        /// run RegisterCatiaProvider and one more attempt. Once the first attempt has failed, a
        /// final success or failure dialog is always sent, also when the user pressed Cancel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckCatiaConnection()
        {
            bool result;

            // Quiet path with no dialogs; this is the only place CatiaVersion gets refreshed.
            if (_gearCreator.TryConnectToCatia() == false)
            {
                var connected = false;

                // Result is read right after Send, so the dialog receiver registered for
                // _appContext has to fill it in before Send returns.
                var msg = new ConfirmDialogRequestMessage(Language.MessagePleaseStartCATIAV5First + "\r\n" + Language.MessageRetry, Language.MessageHeaderAdvice, MessageBoxButton.OKCancel, MessageBoxImage.Asterisk);
                MessengerInstance.Send(msg, _appContext);

                if (msg.Result == MessageBoxResult.OK)
                {
                    if (_gearCreator.TryConnectToCatia() == true)
                    {
                        connected = true;
                    }
                    else
                    {
                        var catiaIsRunning = false;

                        // maybe no COM access but VBA script, try to get COM access
                        try
                        {
                            // A process named CNEXT counts as running; any error while listing
                            // processes is treated as not running, which skips the registration
                            // offer.
                            catiaIsRunning = Process.GetProcessesByName("CNEXT").Any();
                        }
                        catch (Exception ex)
                        {
                            // ignore
                        }

                        if (catiaIsRunning == true)
                        {
                            var registerMessage = new ConfirmDialogRequestMessage(Language.MessageRunningCatiaInstanceFoundButNoConnection, Language.MessageHeaderAdvice, MessageBoxButton.OKCancel, MessageBoxImage.Asterisk);
                            MessengerInstance.Send(registerMessage, _appContext);

                            if (registerMessage.Result == MessageBoxResult.OK)
                            {
                                // Registration is offered only when such a process exists, and it
                                // gets exactly one further connection attempt.
                                var register = new MainProgram.MainWindow.Components.Base.RegisterCatiaProvider();
                                register.RegisterCatia();

                                if (_gearCreator.TryConnectToCatia() == true)
                                {
                                    connected = true;
                                }
                            }
                        }
                    }
                }

                if (connected == true)
                {
                    var resultMessage = new ConfirmDialogRequestMessage(Language.MessageConnectionToCatiaSuccessful, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    MessengerInstance.Send(resultMessage, _appContext);
                }
                else
                {
                    var resultMessage = new ConfirmDialogRequestMessage(Language.MessageConnectionToCatiaFailed, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Hand);
                    MessengerInstance.Send(resultMessage, _appContext);
                }

                // Example: first attempt fails, user presses OK, second attempt succeeds: success
                // dialog and true. User presses Cancel instead: failure dialog and false.
                result = connected;
            }
            else
            {
                CatiaVersion = _gearCreator.GetCatiaVersion();
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Gate for every geometry pick: checks four conditions in order and stops at the first
        /// failure with its own notice, namely the connection, any open document, an active part
        /// document, then attaching to that document. Unlike CheckCatiaConnection it offers no
        /// retry or registration.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckCatiaWithDocumentConnection()
        {
            bool result;

            if (_gearCreator.TryConnectToCatia() == false)
            {
                var msg = new ConfirmDialogRequestMessage(Language.MessagePleaseStartCATIAV5First, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                MessengerInstance.Send(msg, _appContext);
                result = false;

            }
            else if (_gearCreator.HasOpenDocuments() == false)
            {
                var msg = new ConfirmDialogRequestMessage(Language.MessagePleaseOpenFirstTheDocumentInWhichTheGearIsToBeAdded, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                MessengerInstance.Send(msg, _appContext);
                result = false;
            }
            else if (_gearCreator.HasActivePartDocument() == false)
            {
                var msg = new ConfirmDialogRequestMessage(Language.MessagePleaseOpenTheShaftInANewWindowUsingThe, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                MessengerInstance.Send(msg, _appContext);
                result = false;
            }
            else if (_gearCreator.TryConnectToDocument() == false)
            {
                // A failed attach reuses the "open the document first" text of the second check.
                var msg = new ConfirmDialogRequestMessage(Language.MessagePleaseOpenFirstTheDocumentInWhichTheGearIsToBeAdded, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                MessengerInstance.Send(msg, _appContext);
                result = false;
            }
            else
            {
                result = true;
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ActivateCatiaWindow()
        {
            try
            {
                // Brings the external window forward by the process name the creator reports so
                // the user can pick geometry there; a failure is only logged and the pick
                // continues.
                var user32 = new User32Wrapper();
                user32.TryBringWindowToForeground(_gearCreator.GetCatiaProcessName());
            }
            catch (Exception ex)
            {
                this._appContext.CommonServices.LoggingService.WriteLogEntry(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ActivateApplicationWindow()
        {
            // Counterpart of ActivateCatiaWindow: asks the receiver of ActivateMainWindowMessage
            // for this context to bring the main window back after a pick.
            MessengerInstance.Send(new ActivateMainWindowMessage(), _appContext);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WaitForCatiaMessage(string message)
        {
            // Given to the creator as UserMessage; shows the creator's text as an OK-only notice
            // and does not read the answer.
            var msg = new ConfirmDialogRequestMessage(message, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            MessengerInstance.Send(msg, _appContext);
        }

        #endregion


        #region " Data Context Properties ToothType "
        public ConstructionModeEnum SelectedConstructionMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _selectedConstructionMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field must be set before the refresh, since RefreshGeometryText branches on
                // SelectedConstructionMode; changing the mode keeps the current geometry picks.
                _selectedConstructionMode = value;
                AfterSelectedConstructionModeChanged();
                RaisePropertyChanged(() => SelectedConstructionMode);
                // IsGeometrySelectionNeeded is computed from the mode and has no setter, so its
                // change notice is raised here.
                RaisePropertyChanged(() => IsGeometrySelectionNeeded);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AfterSelectedConstructionModeChanged()
        {
            RefreshGeometryText();
        }

        public string GearDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _gearDescription;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Every assignment, including one from the view, passes through the filter, so the
                // stored and displayed value may differ from what was typed.
                _gearDescription = GetCorrectedGearDescription(value);
                RaisePropertyChanged(() => GearDescription);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetCorrectedGearDescription(string value)
        {
            string result;

            try
            {
                // Example: null, "" and "   " all become the default description resource; any
                // other text goes through RemoveInvalidFileNameChars, and an exception there also
                // yields the default.
                if (string.IsNullOrWhiteSpace(value) == true)
                {
                    result = Language.BoxGearDescription;
                }
                else
                {
                    result = TextConverter.RemoveInvalidFileNameChars(value, true);
                }
            }
            catch (Exception ex)
            {
                // no exception, use a default value
                result = Language.BoxGearDescription;
            }

            return result;
        }

        #endregion



        #region " Geometry Selection Shaft "
        RelayInfoCommand _SelectShaftCommand;
        public RelayInfoCommand SelectShaftCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _SelectShaftCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _SelectShaftCommand = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CanExecuteParameter SelectShaftCanExecute()
        {
            // Picking the shaft has no preconditions; it is the first step of the selection chain.
            return CanExecuteParameter.Create();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectShaftExecute()
        {
            try
            {
                // A pick starts only when the external application is reachable with an attached
                // part document; otherwise all four picks are reset, not just the shaft.
                if (CheckCatiaWithDocumentConnection())
                {
                    ActivateCatiaWindow();

                    var result = _gearCreator.SelectShaft();

                    // The creator's result sets both the displayed name and the flag; HasResult
                    // false leaves IsShaftSelected false, which makes the later commands'
                    // CanExecute conditions false.
                    SelectedShaft = result.SelectedItemName;
                    IsShaftSelected = result.HasResult;

                    // Only cancellations produce a notice; a successful pick shows nothing.
                    ShowGeometrySelectionMessage(result);

                    ActivateApplicationWindow();

                }
                else
                {
                    AfterCatiaConnectionLost();

                }

                // Runs on both branches so the current and needed values reflect the new pick or
                // the reset.
                RefreshGeometryText();
            }
            catch (GearCreatorException ex)
            {
                // Either exception type clears only the shaft pick; a GearCreatorException brings
                // its own message and is sent with the context token, any other exception goes out
                // with a generic text and no token.
                ResetShaftSelection();
                MessengerInstance.Send(new ErrorMessage(ex, ex.Message, TraceEventType.Error), _appContext);
            }
            catch (Exception ex)
            {
                ResetShaftSelection();
                MessengerInstance.Send(new ExceptionMessage(ex, Language.ErrorOccurredDuringTheGeometrySelection, TraceEventType.Error));
            }
        }

        public string SelectedShaft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _selectedShaft;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _selectedShaft = value;
                RaisePropertyChanged(() => SelectedShaft);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetShaftSelection()
        {
            // Writes the "no shaft selected" text and clears the flag; both are read by the later
            // commands' CanExecute and by the view.
            this.SelectedShaft = Language.BoxNoShaftSelected;
            this.IsShaftSelected = false;
        }

        string _selectedShaft;
        bool _isShaftSelected;
        public bool IsShaftSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isShaftSelected;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isShaftSelected = value;
                RaisePropertyChanged(() => IsShaftSelected);
            }
        }

        #endregion

        #region " Geometry Selection Shell "
        RelayInfoCommand _SelectShellCommand;
        public RelayInfoCommand SelectShellCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _SelectShellCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _SelectShellCommand = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CanExecuteParameter SelectShellCanExecute()
        {
            // The shell pick requires a shaft; the empty string is the reason given for the false
            // condition.
            return CanExecuteParameter.Create().AddCanExecute(IsShaftSelected, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectShellExecute()
        {
            try
            {
                // Same flow as the shaft pick, using SelectShell and the shell fields; only the
                // shell pick is cleared on an exception.
                if (CheckCatiaWithDocumentConnection())
                {
                    ActivateCatiaWindow();

                    var result = _gearCreator.SelectShell();

                    SelectedShell = result.SelectedItemName;
                    IsShellSelected = result.HasResult;

                    ShowGeometrySelectionMessage(result);

                    ActivateApplicationWindow();

                }
                else
                {
                    AfterCatiaConnectionLost();
                }

                RefreshGeometryText();
            }
            catch (GearCreatorException ex)
            {
                ResetShellSelection();
                MessengerInstance.Send(new ErrorMessage(ex, ex.Message, TraceEventType.Error), _appContext);
            }
            catch (Exception ex)
            {
                ResetShellSelection();
                MessengerInstance.Send(new ExceptionMessage(ex, Language.ErrorOccurredDuringTheGeometrySelection, TraceEventType.Error));
            }
        }

        public string SelectedShell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _selectedShell;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _selectedShell = value;
                RaisePropertyChanged(() => SelectedShell);
            }
        }

        string _selectedShell;
        bool _isShellSelected;
        public bool IsShellSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isShellSelected;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isShellSelected = value;
                RaisePropertyChanged(() => IsShellSelected);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetShellSelection()
        {
            this.SelectedShell = Language.BoxNoShellSelected;
            this.IsShellSelected = false;
        }
        #endregion

        #region " Geometry Selection Face "
        RelayInfoCommand _SelectFaceCommand;
        public RelayInfoCommand SelectFaceCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _SelectFaceCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _SelectFaceCommand = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CanExecuteParameter SelectFaceCanExecute()
        {
            // The face pick requires both earlier picks in the chain.
            return CanExecuteParameter.Create().AddCanExecute(IsShaftSelected, "").AddCanExecute(IsShellSelected, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectFaceExecute()
        {
            try
            {
                // Same flow as the shaft pick, using SelectFace and the face fields.
                if (CheckCatiaWithDocumentConnection())
                {
                    ActivateCatiaWindow();

                    var result = _gearCreator.SelectFace();

                    SelectedFace = result.SelectedItemName;
                    IsFaceSelected = result.HasResult;

                    ShowGeometrySelectionMessage(result);

                    ActivateApplicationWindow();

                }
                else
                {
                    AfterCatiaConnectionLost();
                }

                RefreshGeometryText();
            }
            catch (GearCreatorException ex)
            {
                ResetFaceSelection();
                MessengerInstance.Send(new ErrorMessage(ex, ex.Message, TraceEventType.Error), _appContext);
            }
            catch (Exception ex)
            {
                ResetFaceSelection();
                MessengerInstance.Send(new ExceptionMessage(ex, Language.ErrorOccurredDuringTheGeometrySelection, TraceEventType.Error));
            }
        }

        public string SelectedFace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _selectedFace;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _selectedFace = value;
                RaisePropertyChanged(() => SelectedFace);
            }
        }

        string _selectedFace;
        bool _IsFaceSelected;
        public bool IsFaceSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _IsFaceSelected;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _IsFaceSelected = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetFaceSelection()
        {
            this.SelectedFace = Language.BoxNoFaceSelected;
            this.IsFaceSelected = false;
        }
        #endregion

        #region " Geometry Selection Scale Face "
        RelayInfoCommand _SelectScaleFaceCommand;
        public RelayInfoCommand SelectScaleFaceCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _SelectScaleFaceCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _SelectScaleFaceCommand = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CanExecuteParameter SelectScaleFaceCanExecute()
        {
            // Scale face is last in the chain and requires shaft, shell and face to be selected.
            return CanExecuteParameter.Create().AddCanExecute(IsShaftSelected, "").AddCanExecute(IsShellSelected, "").AddCanExecute(IsFaceSelected, "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectScaleFaceExecute()
        {
            try
            {
                // Same flow as the shaft pick, using SelectScaleFace and the scale face fields.
                if (CheckCatiaWithDocumentConnection())
                {
                    ActivateCatiaWindow();

                    var result = _gearCreator.SelectScaleFace();

                    SelectedScaleFace = result.SelectedItemName;
                    IsScaleFaceSelected = result.HasResult;

                    ShowGeometrySelectionMessage(result);

                    ActivateApplicationWindow();

                }
                else
                {
                    AfterCatiaConnectionLost();
                }

                RefreshGeometryText();
            }
            catch (GearCreatorException ex)
            {
                ResetScaleFaceSelection();
                MessengerInstance.Send(new ErrorMessage(ex, ex.Message, TraceEventType.Error), _appContext);
            }
            catch (Exception ex)
            {
                ResetScaleFaceSelection();
                MessengerInstance.Send(new ExceptionMessage(ex, Language.ErrorOccurredDuringTheGeometrySelection, TraceEventType.Error));
            }
        }

        public string SelectedScaleFace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _selectedScaleFace;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _selectedScaleFace = value;
                RaisePropertyChanged(() => SelectedScaleFace);
            }
        }

        string _selectedScaleFace;
        bool _isScaleFaceSelected;
        public bool IsScaleFaceSelected
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isScaleFaceSelected;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isScaleFaceSelected = value;
                RaisePropertyChanged(() => IsScaleFaceSelected);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetScaleFaceSelection()
        {
            this.SelectedScaleFace = Language.BoxNoScaleFaceSelected;
            this.IsScaleFaceSelected = false;
        }
        #endregion

        #region " Selection "


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowGeometrySelectionMessage(GeometrySelectionResult result)
        {
            // CanceledByUser is checked first, so a result flagged both ways shows the plain text;
            // CanceledByProgram appends the creator's explanation on a new line.
            if (result.CanceledByUser)
            {
                var msg = new ConfirmDialogRequestMessage(Language.MessageSelectionCanceled, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                MessengerInstance.Send(msg, _appContext);
            }
            else if (result.CanceledByProgram)
            {
                var msg = new ConfirmDialogRequestMessage(Language.MessageSelectionCanceled + "\r\n" + result.Message, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                MessengerInstance.Send(msg, _appContext);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AfterCatiaConnectionLost()
        {
            // Clears all four picks, then recomputes the texts from the creator so no stale values
            // stay visible.
            ResetGeometrySelections();
            RefreshGeometryText();
        }


        /// <summary>
        /// Each reset writes a "none selected" text and clears the matching flag, putting the
        /// selection chain back at its start.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetGeometrySelections()
        {
            ResetShaftSelection();
            ResetShellSelection();
            ResetFaceSelection();
            ResetScaleFaceSelection();
        }



        #endregion

        #region " Manufacturing "

        ManufacturingInformationEnum _selectedManufacturingInformationTarget;
        public ManufacturingInformationEnum SelectedManufacturingInformationTarget
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _selectedManufacturingInformationTarget;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // IsManufacturingExportFileNeeded depends on this target, so both changes are
                // raised.
                _selectedManufacturingInformationTarget = value;
                RaisePropertyChanged(() => SelectedManufacturingInformationTarget);
                RaisePropertyChanged(() => IsManufacturingExportFileNeeded);
            }
        }

        string _selectedManufacturingExportFileName;
        public string SelectedManufacturingExportFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _selectedManufacturingExportFileName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _selectedManufacturingExportFileName = value;
                RaisePropertyChanged(() => SelectedManufacturingExportFileName);
            }
        }

        public bool IsManufacturingExportFileNeeded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // True only for the ExportFile target; ApplyCreatorSettings passes this value, not
                // a separate switch, as ShouldExportManufacturingData.
                return SelectedManufacturingInformationTarget == ManufacturingInformationEnum.ExportFile ? true : false;
            }
        }

        #endregion
        #region " Manufacturing File Path "
        RelayInfoCommand _SelectManufacturingExportFileNameCommand;
        public RelayInfoCommand SelectManufacturingExportFileNameCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _SelectManufacturingExportFileNameCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _SelectManufacturingExportFileNameCommand = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CanExecuteParameter SelectManufacturingExportFileNameCanExecute()
        {
            return CanExecuteParameter.Create();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectManufacturingExportFileNameExecute()
        {
            // Fixed text-file filter; the request goes out through CommonServices.Messenger rather
            // than MessengerInstance, with the context as token.
            var msg = new SaveAsRequestMessage("Text file (*.txt)|*.txt", Language.FileSelectSelectTargetForManufacturing);
            _appContext.CommonServices.Messenger.Send(msg, _appContext);
            // Only an explicit true result replaces the path; any other result keeps the previous
            // one.
            if (msg.Result == true)
            {
                SelectedManufacturingExportFileName = msg.SelectedFilePath;
            }
        }
        #endregion
        #region " Calculation "


        /// <summary>
        /// Copied into the creator by ApplyCreatorSettings together with
        /// SelectedCalculationExportFileName, which is passed whether this is true or false.
        /// </summary>
        public bool ShouldExportCalculationData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _shouldExportCalculationData;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _shouldExportCalculationData = value;
                RaisePropertyChanged(() => ShouldExportCalculationData);
            }
        }

        bool _shouldExportCalculationData;


        string _selectedCalculationExportFileName;
        public string SelectedCalculationExportFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _selectedCalculationExportFileName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _selectedCalculationExportFileName = value;
                RaisePropertyChanged(() => SelectedCalculationExportFileName);
            }
        }
        #endregion
        #region " Calculation File Path "
        RelayInfoCommand _SelectCalculationExportFileNameCommand;
        public RelayInfoCommand SelectCalculationExportFileNameCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _SelectCalculationExportFileNameCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _SelectCalculationExportFileNameCommand = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CanExecuteParameter SelectCalculationExportFileNameCanExecute()
        {
            return CanExecuteParameter.Create();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelectCalculationExportFileNameExecute()
        {
            // The filter extension comes from the project's calculation file name; either
            // null-conditional step yields null when Gear or Tooth is null.
            var ext = Gear?.Tooth?.CalculationFile;

            string filter;
            try
            {
                // Example: "calc.abc" gives ".abc", then "abc" and the filter "(*.abc)|*.abc". A
                // name without extension gives "", producing "(*.)|*."; a null name makes
                // GetExtension return null, Replace throws, and the catch sets the same empty
                // filter.
                filter = Path.GetExtension(ext);
                filter = filter.Replace(".", "");
            }
            catch (Exception ex)
            {
                filter = "";
                // ignore exception
            }
            var msg = new SaveAsRequestMessage($"(*.{filter})|*.{filter}", Language.FileSelectSelectTargetForCalculation);
            _appContext.CommonServices.Messenger.Send(msg, _appContext);
            if (msg.Result == true)
            {
                SelectedCalculationExportFileName = msg.SelectedFilePath;
            }
        }
        #endregion
        #region " Data Context Properties Geometry Info "

        /// <summary>
        /// Placeholders until the first refresh; RefreshGeometrySelectionText fills only the bevel
        /// texts or only the shaft texts, so the other group keeps "(0)".
        /// </summary>
        string _shaftLengthNeededText = "(0)";
        string _shaftDiameterNeededText = "(0)";
        string _bevelLength1NeededText = "(0)";
        string _bevelLength2NeededText = "(0)";
        string _bevelLength3NeededText = "(0)";
        /// <summary>
        /// All five tooltips are overwritten by every refresh, whatever the gear type.
        /// </summary>
        string _shaftLengthTooltip = "(0)";
        string _shaftDiameterTooltip = "(0)";
        string _bevelLength1Tooltip = "(0)";
        string _bevelLength2Tooltip = "(0)";
        string _bevelLength3Tooltip = "(0)";

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshGeometryText()
        {
            // Both parts read the creator and SelectedConstructionMode; called at construction, on
            // a mode change, after each pick and after a lost connection.
            RefreshGeometrySelectionText();
            RefreshGeometrySelectionTooltip();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshGeometrySelectionText()
        {
            // Bevel gears show three lengths (face section, section, scale section); other gears
            // show section length and diameter. The last value of each group is formatted without
            // the leading empty line.
            if (IsBevelGear == true)
            {
                BevelLength1NeededText = GetGeometryValueText(_gearCreator.GetCurrentSectionLengthFace(), _gearCreator.GetNeededSectionLengthFace());
                BevelLength2NeededText = GetGeometryValueText(_gearCreator.GetCurrentSectionLength(), _gearCreator.GetNeededSectionLength());
                BevelLength3NeededText = GetGeometryValueText(_gearCreator.GetCurrentSectionLengthScale(), _gearCreator.GetNeededSectionLengthScale(), false);
            }
            else
            {
                ShaftLengthNeededText = GetGeometryValueText(_gearCreator.GetCurrentSectionLength(), _gearCreator.GetNeededSectionLength());
                ShaftDiameterNeededText = GetGeometryValueText(_gearCreator.GetCurrentDiameter(), _gearCreator.GetNeededDiameter(), false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshGeometrySelectionTooltip()
        {
            // In append-on-shaft mode each tooltip has two lines, current pick and needed value,
            // built from the placeholder resources with string.Format; other modes show only the
            // needed value.
            if (SelectedConstructionMode == ConstructionModeEnum.AppendOnShaft)
            {
                BevelLength1Tooltip = $"{string.Format(Language.CurrentSelectionInCatiaPlaceholder, GetGeometryTextForValue(_gearCreator.GetCurrentSectionLengthFace()))}\r\n{string.Format(Language.NeededValueToAppendGearPlaceholder, GetGeometryTextForValue(_gearCreator.GetNeededSectionLengthFace()))}";
                BevelLength2Tooltip = $"{string.Format(Language.CurrentSelectionInCatiaPlaceholder, GetGeometryTextForValue(_gearCreator.GetCurrentSectionLength()))}\r\n{string.Format(Language.NeededValueToAppendGearPlaceholder, GetGeometryTextForValue(_gearCreator.GetNeededSectionLength()))}";
                BevelLength3Tooltip = $"{string.Format(Language.CurrentSelectionInCatiaPlaceholder, GetGeometryTextForValue(_gearCreator.GetCurrentSectionLengthScale()))}\r\n{string.Format(Language.NeededValueToAppendGearPlaceholder, GetGeometryTextForValue(_gearCreator.GetNeededSectionLengthScale()))}";

                ShaftLengthTooltip = $"{string.Format(Language.CurrentSelectionInCatiaPlaceholder, GetGeometryTextForValue(_gearCreator.GetCurrentSectionLength()))}\r\n{string.Format(Language.NeededValueToAppendGearPlaceholder, GetGeometryTextForValue(_gearCreator.GetNeededSectionLength()))}";
                ShaftDiameterTooltip = $"{string.Format(Language.CurrentSelectionInCatiaPlaceholder, GetGeometryTextForValue(_gearCreator.GetCurrentDiameter()))}\r\n{string.Format(Language.NeededValueToAppendGearPlaceholder, GetGeometryTextForValue(_gearCreator.GetNeededDiameter()))}";
            }
            else
            {
                BevelLength1Tooltip = $"{string.Format(Language.NeededValueToAppendGearPlaceholder, GetGeometryTextForValue(_gearCreator.GetNeededSectionLengthFace()))}";
                BevelLength2Tooltip = $"{string.Format(Language.NeededValueToAppendGearPlaceholder, GetGeometryTextForValue(_gearCreator.GetNeededSectionLength()))}";
                BevelLength3Tooltip = $"{string.Format(Language.NeededValueToAppendGearPlaceholder, GetGeometryTextForValue(_gearCreator.GetNeededSectionLengthScale()))}";

                ShaftLengthTooltip = $"{string.Format(Language.NeededValueToAppendGearPlaceholder, GetGeometryTextForValue(_gearCreator.GetNeededSectionLength()))}";
                ShaftDiameterTooltip = $"{string.Format(Language.NeededValueToAppendGearPlaceholder, GetGeometryTextForValue(_gearCreator.GetNeededDiameter()))}";
            }
        }

        /// <summary>
        /// Example in AppendOnShaft with current 12.5 and needed 20: "12.500 \r\n(20.000)". In any
        /// other mode the current value is dropped, giving "\r\n20.000", or "20.000" when
        /// withEmptyLine is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetGeometryValueText(double current, double needed, bool withEmptyLine = true)
        {
            string result;
            var neededText = GetGeometryTextForValue(needed);
            if (SelectedConstructionMode == ConstructionModeEnum.AppendOnShaft)
            {
                result = GetGeometryTextForValue(current) + " " + "\r\n" + $"({ neededText})";
            }
            else
            {
                if (withEmptyLine == true)
                {
                    result = "\r\n" + neededText;
                }
                else
                {
                    result = neededText;
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetGeometryTextForValue(double value)
        {
            // Three fixed decimals in the current culture, so the decimal separator follows
            // regional settings: 7 becomes "7.000" or "7,000".
            return value.ToString("F3");
        }


        public bool IsGeometrySelectionNeeded
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // True only for AppendOnShaft; the same condition switches texts and tooltips
                // between current-plus-needed and needed-only.
                return SelectedConstructionMode == ConstructionModeEnum.AppendOnShaft ? true : false;
            }
        }

        public string ShaftLengthNeededText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _shaftLengthNeededText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _shaftLengthNeededText = value;
                RaisePropertyChanged(() => ShaftLengthNeededText);
            }
        }

        public string ShaftDiameterNeededText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _shaftDiameterNeededText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _shaftDiameterNeededText = value;
                RaisePropertyChanged(() => ShaftDiameterNeededText);
            }
        }

        public string BevelLength1NeededText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _bevelLength1NeededText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bevelLength1NeededText = value;
                RaisePropertyChanged(() => BevelLength1NeededText);
            }
        }

        public string BevelLength2NeededText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _bevelLength2NeededText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bevelLength2NeededText = value;
                RaisePropertyChanged(() => BevelLength2NeededText);
            }
        }

        public string BevelLength3NeededText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _bevelLength3NeededText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bevelLength3NeededText = value;
                RaisePropertyChanged(() => BevelLength3NeededText);
            }
        }

        public string ShaftLengthTooltip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _shaftLengthTooltip;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _shaftLengthTooltip = value;
                RaisePropertyChanged(() => ShaftLengthTooltip);
            }
        }

        public string ShaftDiameterTooltip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _shaftDiameterTooltip;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _shaftDiameterTooltip = value;
                RaisePropertyChanged(() => ShaftDiameterTooltip);
            }
        }

        public string BevelLength1Tooltip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _bevelLength1Tooltip;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bevelLength1Tooltip = value;
                RaisePropertyChanged(() => BevelLength1Tooltip);
            }
        }

        public string BevelLength2Tooltip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _bevelLength2Tooltip;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bevelLength2Tooltip = value;
                RaisePropertyChanged(() => BevelLength2Tooltip);
            }
        }

        public string BevelLength3Tooltip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _bevelLength3Tooltip;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _bevelLength3Tooltip = value;
                RaisePropertyChanged(() => BevelLength3Tooltip);
            }
        }
        #endregion


        #region " Gear "
        /// <summary>
        /// Cleared by BeforeCreateGear and set by OnCreateGearError; AfterCreateGear checks it so a
        /// failed run neither shows the completion dialog nor requests the close.
        /// </summary>
        bool _gearCreationErrorOccurred;

        RelayInfoCommand _CreateGearCommand;
        public RelayInfoCommand CreateGearCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _CreateGearCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _CreateGearCommand = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CanExecuteParameter CreateGearCanExecute()
        {
            // Blocks a second start while IsCreatingGear is true; the flag is set in
            // BeforeCreateGear and cleared in the after, error and reset paths.
            return CanExecuteParameter.Create().AddCanExecute(!IsCreatingGear, "");
        }

        /// <summary>
        /// Sequence: ensure the connection with prompts, copy the form values into the creator,
        /// validate, then run before, create and after either through the async provider or inline.
        /// A failed connection resets all picks instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateGearExecute()
        {
            try
            {
                bool result = false;
                if (CheckCatiaConnection())
                {
                    // Settings must be applied before CanCreateGearStart, because Validate runs on
                    // the creator with these values.
                    ApplyCreatorSettings();
                    if (CanCreateGearStart() && result == false)
                    {
                        if (IsSingleThreadMode == false)
                        {
                            // The provider receives the four steps in order; status callbacks from
                            // the creator during the run arrive through UpdateStatus.
                            _asyncProvider.DoAsync(BeforeCreateGear, CreateGearAsync, AfterCreateGear, OnCreateGearError);
                        }
                        else
                        {
                            try
                            {
                                // Inline path: an exception from any of the three steps goes to
                                // OnCreateGearError, so AfterCreateGear is skipped on failure.
                                BeforeCreateGear();
                                CreateGearAsync();
                                AfterCreateGear();
                            }
                            catch (Exception ex)
                            {
                                OnCreateGearError(ex);
                            }
                        }
                    }
                }
                else
                {
                    AfterCatiaConnectionLost();
                }
            }
            catch (GearCreatorException ex)
            {
                // Reached for failures before creation starts or while starting the run; the busy
                // flag and the status go back to ready.
                ResetCreatingGearStatus();
                MessengerInstance.Send(new ErrorMessage(ex, ex.Message, TraceEventType.Error), _appContext);
            }
            catch (Exception ex)
            {
                ResetCreatingGearStatus();
                MessengerInstance.Send(new ExceptionMessage(ex, Language.GearCouldNotBeCreated, TraceEventType.Error));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BeforeCreateGear()
        {
            // Marks the run as busy, which makes CreateGearCommand's condition false, and clears
            // the error flag from any earlier attempt.
            this.IsCreatingGear = true;
            this._gearCreationErrorOccurred = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateGearAsync()
        {
            // Runs the build on the creator with the settings copied by ApplyCreatorSettings; its
            // exceptions are handled by OnCreateGearError.
            _gearCreator.CreateGear();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AfterCreateGear()
        {
            this.IsCreatingGear = false;
            // Puts the status back to ready with zero progress, replacing the last progress text
            // of the run.
            ResetCreatingGearStatus();

            if (!_gearCreationErrorOccurred)
            {
                // show message
                var msg = new ConfirmDialogRequestMessage(Language.MessageOperationCompleted, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // On success the user confirms the completion notice first, then CancelExecute
                // requests the application close.
                MessengerInstance.Send(msg, _appContext);

                // close
                CancelExecute();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCreateGearError(Exception ex)
        {
            this.IsCreatingGear = false;
            // The as cast yields null for other exception types, which selects between the
            // creator's own message and the generic "could not be created" text.
            var gearCreatorException = ex as GearCreatorException;
            this._gearCreationErrorOccurred = true;
            ResetCreatingGearStatus();
            if (gearCreatorException != null)
            {
                MessengerInstance.Send(new ErrorMessage(gearCreatorException, gearCreatorException.Message, TraceEventType.Error), _appContext);
            }
            else
            {
                MessengerInstance.Send(new ExceptionMessage(ex, Language.GearCouldNotBeCreated, TraceEventType.Error));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetCreatingGearStatus()
        {
            this.IsCreatingGear = false;
            ApplyStatusReady();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyCreatorSettings()
        {
            // Copies all form state into the creator in one place; both file names are passed as
            // they are and stay null if the user never picked one.
            _gearCreator.PartName = GearDescription;
            _gearCreator.ConstructionMode = SelectedConstructionMode;
            _gearCreator.ShouldExportCalculationData = ShouldExportCalculationData;
            _gearCreator.ExportCalculationFullFileName = SelectedCalculationExportFileName;
            _gearCreator.ShouldExportManufacturingData = IsManufacturingExportFileNeeded;
            _gearCreator.ExportManufacturingFullFileName = SelectedManufacturingExportFileName;
        }

        /// <summary>
        /// Validation gate: no messages passes. If any message cannot be ignored, only the first
        /// such one is shown and the start is blocked; if all are ignorable, every message is
        /// listed with a yes/no question and No blocks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CanCreateGearStart()
        {
            bool result;
            // validation
            var validationMessages = _gearCreator.Validate();
            if (validationMessages.Count > 0)
            {
                var nonIgnorableError = validationMessages.FirstOrDefault(x => x.CanUserIgnoreError == false);
                if (nonIgnorableError != null)
                {
                    var msg = new ConfirmDialogRequestMessage(nonIgnorableError.Message, Language.MessageHeaderAdvice, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    MessengerInstance.Send(msg, _appContext);
                    result = false;
                    return result;
                }
                else
                {
                    var warn = "";
                    foreach (var item in validationMessages)
                    {
                        // Example: ignorable messages "A" and "B" give "A\r\nB\r\n" followed by
                        // the continue question.
                        warn += item.Message + "\r\n";
                    }
                    warn += Language.MessageContinueOperation;
                    var msg = new ConfirmDialogRequestMessage(warn, Language.MessageHeaderAdvice, MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                    MessengerInstance.Send(msg, _appContext);

                    // Only an explicit No stops; any other Result falls through to the true
                    // return.
                    if (msg.Result == MessageBoxResult.No)
                    {
                        result = false;
                        return result;
                    }
                }
            }
            result = true;
            return result;
        }


        #endregion


        #region " Cancel "
        RelayInfoCommand _CancelCommand;
        public RelayInfoCommand CancelCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _CancelCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _CancelCommand = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CanExecuteParameter CancelCanExecute()
        {
            return CanExecuteParameter.Create();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CancelExecute()
        {
            // Sent on the default messenger without a token, so it reaches recipients registered
            // there for CloseApplicationMessage without a token; also called after a successful
            // creation.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new CloseApplicationMessage());
        }

        #endregion


        #region " Help "

        RelayInfoCommand _HelpCommand;
        public RelayInfoCommand HelpCommand
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _HelpCommand;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _HelpCommand = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private CanExecuteParameter HelpCanExecute()
        {
            return CanExecuteParameter.Create();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HelpExecute()
        {
            string path = "";

            try
            {
                var help = new HelpFileProvider();
                // Opens help from the KissIni user setting; any failure is reported as a
                // warning-level error message.
                help.OpenHelp(_appContext.ApplicationServices.UserSettingsService.KissIni);
            }
            catch (Exception ex)
            {
                MessengerInstance.Send(new ErrorMessage(ex, Language.HelpFileCouldNotBeOpened + "\r\n(" + path + ")", TraceEventType.Warning), _appContext);
            }
        }

        #endregion



        #region " Head "
        /// <summary>
        /// Seed value only; InitializeLanguage replaces it with the localized short header before
        /// the async provider is created with it. The setter raises no change notice.
        /// </summary>
        string _HeaderText = "Gear Creator";
        public string HeaderText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _HeaderText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _HeaderText = value;
            }
        }


        string _HeaderDescription = "";
        public string HeaderDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _HeaderDescription;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _HeaderDescription = value;
            }
        }

        string _HeaderToolTip = "";
        public string HeaderToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _HeaderToolTip;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _HeaderToolTip = value;
            }
        }

        /// <summary>
        /// Fixed address returned as object for the header logo link; LogoToolTip below returns a
        /// fixed text the same way.
        /// </summary>
        public object LogoTargetUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "https://www.vendor.example?utm_source=zalvizainterface&utm_medium=zalvizainterface";
            }
        }

        public object LogoToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "https://www.vendor.example";
            }
        }

        /// <summary>
        /// Set once by InitializeVersion to "v" plus the assembly version text, or to "-" when that
        /// fails.
        /// </summary>
        string _ProgramVersion;
        public string ProgramVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ProgramVersion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _ProgramVersion = value;
            }
        }


        #endregion


        #region " Status "
        string _statusText;
        public string StatusText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _statusText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _statusText = value;
                RaisePropertyChanged(() => StatusText);
            }
        }

        bool _isCreatingGear;
        /// <summary>
        /// Drives CreateGearCanExecute; written by the create steps, the error handler and
        /// ResetCreatingGearStatus.
        /// </summary>
        public bool IsCreatingGear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _isCreatingGear;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _isCreatingGear = value;
                RaisePropertyChanged(() => IsCreatingGear);
            }
        }

        /// <summary>
        /// Kept within 0 to 100 by UpdateStatus; ApplyStatusReady sets it back to 0.
        /// </summary>
        int _progressValue;
        public int ProgressValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _progressValue;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _progressValue = value;
                RaisePropertyChanged(() => ProgressValue);
            }
        }

        /// <summary>
        /// StatusUpdate callback of the creator; the property changes are routed through
        /// DoOnUiThread because the creator may report while DoAsync runs. The text uses the value
        /// as received while ProgressValue is clamped: 120 shows "(120%)" in the text but sets 100,
        /// and -5 sets 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateStatus(int percentage, string currentStatus)
        {
            _asyncProvider.DoOnUiThread(() =>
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyStatusReady()
        {
            // Target state at startup, at the end of a run and on every creation error path.
            StatusText = Language.StatusReady;
            ProgressValue = 0;
        }
        #endregion

        #region " CATIA "
        string _catiaVersion;
        public string CatiaVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _catiaVersion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Set only by CheckCatiaConnection when the first connection attempt succeeds.
                _catiaVersion = value;
                RaisePropertyChanged(() => CatiaVersion);
            }
        }
        #endregion



        /// <summary>
        /// Read through the app context on every access, so each text uses the resources in effect
        /// when it is built.
        /// </summary>
        public LanguageResources Language
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _appContext.ApplicationServices.Language;
            }
        }
        public GearProjectItem Gear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Explicit cast: throws InvalidCastException if the current project is another
                // type; a null project passes through, and InitializeGearCreator and IsBevelGear
                // then dereference it while the calculation file dialog guards with ?.
                return (GearProjectItem)_appContext.ApplicationServices.ProjectService.CurrentProject;
            }
        }

        public bool IsBevelGear
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Evaluated on every access; decides which text group RefreshGeometrySelectionText
                // fills.
                return Gear.IsBevelGear();
            }
        }
    }
}
