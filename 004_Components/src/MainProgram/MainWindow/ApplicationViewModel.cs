/*
 * Builds the state of the main window. The constructor runs its steps in a fixed order: register
 * messenger handlers, initialize the project and create the editor, then set the title, the debug
 * suffix and the window height from the current project. Restart and close arrive as messenger
 * messages. Close sends a request that other receivers can cancel or attach wait tokens to. It
 * then polls those tokens on a background task and sends the final close message from the UI
 * thread. ProgramTitle is derived from DocumentTitle, so the title setter raises change
 * notifications for both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Components.ApplicationTemplate;
using Components.ViewModel.Common;
using Components.ViewModel.Messages;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using BusinessLogic.Common.Application;
using BusinessLogic.Project.Gear;
using BusinessLogic.Project.Shaft;
using MainProgram.Common.Messages;

namespace MainProgram.MainWindow
{
    public class ApplicationViewModel : ViewModelBase
    {

        private readonly IApplicationContext _appContext;
        private readonly BaseItemAsyncProvider _asyncProvider;
        private ViewModelBase _mainEditor;
        private bool _busy;
        private object _syncRoot;
        private double _WindowHeight;
        private string _documentTitle;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApplicationViewModel(IApplicationContext appContext)
        {

            // The field is set directly rather than through IsBusy, so no PropertyChanged is
            // raised before construction finishes.
            _busy = true;



            _syncRoot = new object();
            WindowHeight = 590;

            _appContext = appContext;

            // The provider uses the UI dispatcher, which lets CloseWithWait get back onto the UI
            // thread after its background wait.
            _asyncProvider = new BaseItemAsyncProvider(null, _syncRoot, "Application", _appContext.UiDispatcher);

            DebugProviderSettings.Print("", "\r\n\r\n------------ Starting MainProgram ------------");



            // The title and height steps read CurrentProject, so they must run after
            // InitializeContent has called InitializeProject. InitializeDebugData must follow
            // InitializeHeader because it appends to the title that InitializeHeader sets.
            InitializeInfrastructure();
            InitializeContent();
            InitializeHeader();
            InitializeDebugData();
            InitializeHeight();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeInfrastructure()
        {
            // The handlers are registered with no token, so they receive messages of these types
            // sent without a token.
            Messenger.Default.Register<RestartApplicationMessage>(this, OnRestartApplicationMessage);
            Messenger.Default.Register<CloseApplicationMessage>(this, OnCloseApplicationMessage);




            Messenger.Default.Register<UpdateApplicationHeaderMessage>(this, OnUpdateApplicationHeaderMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeContent()
        {
            IsBusy = true;

            // In design mode no project or editor is created, and MainEditor stays null.
            if (!IsInDesignMode)
            {
                InitializeMainView();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeMainView()
        {


            _appContext.ApplicationServices.ProjectService.InitializeProject();




            var projectContextCreator = new ProjectContextCreator(_appContext);

            // Setting MainEditor raises PropertyChanged only when the editor instance actually
            // changes.
            MainEditor = projectContextCreator.GetProjectEditor();


            IsBusy = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeHeader()
        {
            var currentProject = _appContext.ApplicationServices.ProjectService.CurrentProject;
            if (currentProject is GearProjectItem)
            {
                DocumentTitle = "Gear-Creator";
            }
            else if (currentProject is ShaftProjectItem)
            {
                DocumentTitle = "Shaft-Creator";
            }
            else
            {
                // Any other project type, or no project at all, gets an empty title, so
                // ProgramTitle falls back to the bare application name.
                DocumentTitle = "";
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeDebugData()
        {
            // Any exception in the debug setup is swallowed. The title gets the " (Debug)" suffix
            // only if every earlier step succeeded, because it is appended last.
            try
            {
                if (_appContext.CommonServices.CommandLineService.GetCommandLineArgs().Contains("-debug"))
                {
                    string file = _appContext.ApplicationServices.DaoFactory.DataDirectoryDao.GetLocalSettingsDirectory();
                    if (!Directory.Exists(file))
                    {
                        Directory.CreateDirectory(file);
                    }

                    _appContext.CommonServices.LoggingService.WriteLogEntry("Debug mode: " + DateTime.Now);

                    string commandLine = "";
                    foreach (string argument in _appContext.CommonServices.CommandLineService.GetCommandLineArgs())
                    {
                        // Each argument is followed by a space. For example, arguments "a.exe" and
                        // "-debug" produce "a.exe -debug ".
                        commandLine = commandLine + argument + " ";
                    }


                    _appContext.CommonServices.LoggingService.WriteLogEntry("Debug mode: Application command line " + commandLine);
                    DocumentTitle = DocumentTitle + " (Debug)";

                }
            }
            catch (Exception)
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeHeight()
        {
            if (_appContext.ApplicationServices.ProjectService.CurrentProject is ShaftProjectItem)
            {
                // Shaft projects use a 390-unit window, and every other case keeps the default of
                // 590.
                WindowHeight = 390;
            }
            else
            {
                WindowHeight = 590;
            }
        }



        public double WindowHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _WindowHeight;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _WindowHeight = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRestartApplicationMessage(RestartApplicationMessage message)
        {
            ((Messenger)Messenger.Default).Cleanup();
            // The old editor is cleaned up and released before InitializeContent builds a new one.
            // The header and height are not recomputed, so they keep their previous values unless
            // an UpdateApplicationHeaderMessage arrives.
            MainEditor.Cleanup();
            MainEditor = null;

            GC.Collect();

            InitializeContent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCloseApplicationMessage(CloseApplicationMessage message)
        {
            // MvvmLight's Send runs the receivers synchronously, so Cancel and
            // WaitBeforeCloseTokens hold their answers by the time the next line reads them.
            var msg = new CloseApplicationRequestMessage(message.ExitCode);
            Messenger.Default.Send(msg);

            if (msg.Cancel == false)
            {
                CloseWithWait(msg.WaitBeforeCloseTokens);
            }
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseWithWait(IReadOnlyList<WaitForThreadBeforeCloseToken> pendingTokens)
        {
            IsBusy = true;

            // The wait runs off the UI thread so the UI can keep showing the busy state. Only the
            // final close message is marshalled back onto the UI thread.
            Task.Factory.StartNew(() =>
            {
                WaitForPendingThreads(360 * 100, pendingTokens);

                _asyncProvider.DoOnUiThread(() =>
                {
                    // This sleep blocks the UI thread for 150 ms before the close message goes
                    // out.
                    Thread.Sleep(150);
                    // The message is sent with this instance as the token, so only recipients
                    // registered with that same token receive it.
                    Messenger.Default.Send(new CloseRequestMessage(true), this);
                }
                );
            });
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WaitForPendingThreads(int maxTime, IReadOnlyList<WaitForThreadBeforeCloseToken> pendingTokens)
        {
            Thread.Sleep(50);
            // The loop counts down from maxTime to 0 inclusive. With maxTime 36000 that allows
            // 36001 checks 100 ms apart, which is about one hour in total. An empty token list
            // ends the wait on the first check.
            for (var i = maxTime; i >= 0; i += -1)
            {
                if (!pendingTokens.Any(x => x.IsBusy))
                {
                    break;
                }

                Thread.Sleep(100);
            }
        }


        public ViewModelBase MainEditor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _mainEditor;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The Equals guard suppresses redundant notifications when the same editor is
                // assigned again.
                if (!Equals(_mainEditor, value))
                {
                    _mainEditor = value;
                    RaisePropertyChanged(() => MainEditor);
                }
            }
        }

        public bool IsBusy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _busy;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _busy = value;
                // PropertyChanged is raised on every assignment, even when the value has not
                // changed.
                RaisePropertyChanged(() => IsBusy);
            }
        }

        public string DocumentTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _documentTitle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _documentTitle = value;
                RaisePropertyChanged(() => DocumentTitle);
                // ProgramTitle has no backing field, so its notification has to be raised here,
                // whenever DocumentTitle changes.
                RaisePropertyChanged(() => ProgramTitle);
            }
        }
        public string ProgramTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                string title;
                if (String.IsNullOrWhiteSpace(DocumentTitle))
                {
                    title = ApplicationNameSettings.ApplicationFullName;
                }
                else
                {
                    // For example, with DocumentTitle "Gear-Creator" the result is the full
                    // application name, a backslash, then "Gear-Creator". A null, empty or
                    // whitespace title yields only the full name.
                    title = ApplicationNameSettings.ApplicationFullName + @"\" + DocumentTitle;
                }
                return title;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnUpdateApplicationHeaderMessage(UpdateApplicationHeaderMessage msg)
        {
            // The title is replaced outright, so a " (Debug)" suffix added at startup is lost.
            DocumentTitle = msg.CurrentDocumentName;
        }
    }
}
