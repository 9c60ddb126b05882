/*
 * Sets up the main program and then builds, shows and shuts down its main window. The constructor
 * runs debug, style and view-registration setup in a fixed order. A static first-run flag limits
 * the one-time WPF metadata overrides and view registrations to the first instance in the process.
 * Callers must call InitializeMainWindow before ShowMainWindow or any access to the window. The
 * unhandled-exception handler logs the failure, shows it in a dialog and shuts the application
 * down.
 */
using System;
using System.Diagnostics;
using BusinessLogic.Common.Application;
using BusinessLogic.Common.Logging;
using Components.SystemExt;
using Components.ViewModel.Common;
using Components.ViewModel.Messages;
using Components.ViewModel.ViewLocator;
using MainProgram.Common.ExceptionHandler;

namespace MainProgram
{
    public sealed class MainProgramModule
    {
        // *******************************************
        // *******************************************
        // private attributes
        // *******************************************
        // *******************************************
        readonly IApplicationContext _appContext;

        // *******************************************
        // Declaration
        // *******************************************
        private MainProgram.MainWindow.ApplicationViewModel _MainVm = null;
        /// <summary>
        /// Both this field and the view model above stay null until InitializeMainWindow runs, so
        /// MainWindow, MainVm and GetMainWindow return null before then.
        /// </summary>
        private MainProgram.MainWindow.ApplicationWindow _MainWindow = null;

        // *******************************************
        // *******************************************
        // new
        // *******************************************
        // *******************************************
        public MainProgramModule(IApplicationContext appContext)
        {
            this._appContext = appContext;
            this.Initialize();
        }

        // *******************************************
        // *******************************************
        // private methods
        // *******************************************
        // *******************************************
        private void Initialize()
        {
            this.InitializeDebugSettings();
            this.InitializeSettings();
            this.InitializeStyles();
            this.InitializeViewLocator();
            // Cleared only after every step has run, so each step sees true on the first pass.
            _firstRun = false;
        }

        /// <summary>
        /// Static and shared by every instance, so only the first module created in the process
        /// overrides tooltip metadata and registers views.
        /// </summary>
        private static bool _firstRun = true;

        private void InitializeDebugSettings()
        {
            // Reassigned on every construction to match the build configuration.
            if (BuildConfigurationService.IsDebug())
            {
                DebugProviderSettings.IsReportingActive = true;
            }
            else
            {
                DebugProviderSettings.IsReportingActive = false;
            }
        }

        private void InitializeSettings()
        {
        }

        private void InitializeStyles()
        {
            // WPF allows OverrideMetadata only once per type and property and throws on a second
            // call, hence the first-run guard.
            if (_firstRun == true)
            {
                // The duration is in milliseconds: 120000 keeps tooltips open for two minutes.
                System.Int32 value = 120000;
                System.Windows.Controls.ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(System.Windows.Controls.Control), new System.Windows.FrameworkPropertyMetadata(value));
                System.Windows.Controls.ToolTipService.ShowOnDisabledProperty.OverrideMetadata(typeof(System.Windows.Controls.Control), new System.Windows.FrameworkPropertyMetadata(true));
            }

            // Without a running Application there is no resource table, so style loading is
            // skipped.
            if (System.Windows.Application.Current != null)
            {
                //Replace all resources with those of the application styles
                System.Windows.Application.Current.Resources.MergedDictionaries.Clear();
                // Runs on every construction; clearing first means the style dictionary is never
                // merged in twice.
                System.Windows.Application.Current.Resources.MergedDictionaries.Add(new System.Windows.ResourceDictionary()
                {
                    Source = new Uri("/ZalviZa;component/Styles/Styles.xaml", UriKind.RelativeOrAbsolute)
                });
            }
        }

        private void InitializeViewLocator()
        {
            if (_firstRun == true)
            {
                this.RegisterViews();
            }
        }

        private void RegisterViews()
        {
            ViewLocator.RegisterView<MainProgram.MainWindow.Components.Gear.GearDataContext, MainProgram.MainWindow.Components.Gear.GearView>();
            ViewLocator.RegisterView<MainProgram.MainWindow.Components.Shaft.ShaftDataContext, MainProgram.MainWindow.Components.Shaft.ShaftView>();
            ViewLocator.RegisterView<MainProgram.MainWindow.Components.Empty.EmptyProjectDataContext, MainProgram.MainWindow.Components.Empty.EmptyProjectView>();
        }

        /// <summary>
        /// Has the shape of WPF's DispatcherUnhandledException handler. A failure in the fallback
        /// file write, the dialog or the shutdown ends in the plain message box of the outer catch.
        /// </summary>
        public void Application_DispatcherUnhandledException(
            object sender,
            System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                // save info about application unhandled exception
                ApplicationExceptionStatus.HasUnexpectedNotCaughtErrorOccurred = true;

                // Starts from the raw exception text, which is the fallback if the logging service
                // fails.
                ExceptionMessage message = new ExceptionMessage(e.Exception, "We're sorry something went wrong here", TraceEventType.Error);

                string unhandledExceptionText = message.ExceptionText;

                // If enriching or writing throws, the text gathered so far goes straight to a
                // file. That is the raw text if enrichment failed, or the enriched text if only
                // the write failed.
                try
                {
                    unhandledExceptionText = this._appContext.CommonServices.LoggingService.CreateLoggingTextWithStatusMessages(unhandledExceptionText);

                    // Rebuilt from the enriched text so that the dialog shows the same text that
                    // is logged.
                    message = new ExceptionMessage(unhandledExceptionText,
                      "We're sorry something went wrong here", TraceEventType.Error);

                    // log message to file
                    this._appContext.CommonServices.LoggingService.WriteLogEntry(message.ExceptionText);
                }
                catch (Exception)
                {
                    // write unhandled exception into file
                    // do not use log service to avoid more exceptions
                    LoggingHelper.WriteLogFile(unhandledExceptionText);
                }

                // show exception in dialog
                ExceptionDialogViewModel vm = new ExceptionDialogViewModel(message);
                // ShowDialog blocks, so shutdown starts only after the user closes the dialog.
                new ExceptionDialog { ViewModel = vm }.ShowDialog();

                // haven't to handle exception -> close application
                System.Windows.Application.Current.Shutdown();
            }
            catch (Exception exception)
            {
                System.Windows.MessageBox.Show(
                  "We're sorry something went wrong here: \r\n" + exception.Message + "\r\n\r\n" + exception.ToString(),
                  "Unexpected critical error",
                  System.Windows.MessageBoxButton.OK,
                  System.Windows.MessageBoxImage.Error);
            }
        }

        #region Properties and methods

        #region Properties

        public MainProgram.MainWindow.ApplicationViewModel MainVm
        {
            get
            {
                return this._MainVm;
            }
        }

        public MainProgram.MainWindow.ApplicationWindow MainWindow
        {
            get
            {
                return this._MainWindow;
            }
        }
        #endregion

        #region Methods
        #region init

        /// <summary>
        /// Must run before ShowMainWindow. The window's Initialize sets the new view model as its
        /// DataContext and registers its message handlers.
        /// </summary>
        public void InitializeMainWindow()
        {
            // initialize view model and window
            this._MainVm = new MainProgram.MainWindow.ApplicationViewModel(this._appContext);
            this._MainWindow = new MainProgram.MainWindow.ApplicationWindow();
            this._MainWindow.Initialize(this._MainVm);
        }

        public void ShowMainWindow()
        {
            // Throws a NullReferenceException if InitializeMainWindow has not run.
            this._MainWindow.ShowApplicationWindow();
        }
        #endregion

        #region control

        public void Shutdown()
        {
            System.Windows.Application.Current.Shutdown();
        }
        #endregion

        #region access

        public MainProgram.MainWindow.ApplicationWindow GetMainWindow()
        {
            return this._MainWindow;
        }
        #endregion

        #endregion

        #endregion
    }
}
