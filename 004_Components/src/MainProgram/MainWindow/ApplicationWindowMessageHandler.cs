/*
 * Answers MVVM Light messenger messages with window-level UI: file dialogs, confirm boxes, error
 * and exception dialogs, starting processes, and activating or resizing the main window. The
 * constructor registers the exception handler, the standard handlers and a silent-mode switch.
 * Most registrations use the current UI application context as the token. A SilentModeMessage
 * swaps each of the seven standard handlers for a silent counterpart, or swaps them back. A silent
 * handler shows nothing and either does nothing or writes a fixed answer into the message. Modal
 * dialogs grey out the window through IsWindowDisabled while they run. Dispose cleans up the
 * window's data context and drops every registration of this instance.
 */
using BusinessLogic.Common.Application;
using Components.ViewModel.Messages;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using MainProgram.Common.ExceptionHandler;
using MainProgram.Common.Messages;
using MainProgram.Common.Application;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;

namespace MainProgram.MainWindow
{
    /// <summary>
    /// Handles the interaction messages for the main window of the application
    /// </summary>
    public class ApplicationWindowMessageHandler : IDisposable
    {
        /// <summary>
        /// Backing field for Window; the handlers use it to resize and activate the window, own
        /// dialogs and reach GreyOutElement.
        /// </summary>
        private ApplicationWindow _Window;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ApplicationWindowMessageHandler(ApplicationWindow parent)
        {
            // Assigned before any handler is registered, because handlers such as
            // OnApplyWindowSizeMessage and IsWindowDisabled dereference Window.
            Window = parent;

            // Exception handling is wired first, so later registration steps already have a place
            // to report failures.
            InitializeExceptionDialog();
            InitializeInteractionMessages();
        }


        public ApplicationWindow Window
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Window; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Window = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private IApplicationContext GetAppContext()
        {
            // Used as the messenger token on every register and unregister call. The token given
            // to Unregister has to equal the one used at Register for the registration to be
            // found. If a newer context has been created in between, an unregister call can miss
            // the old registration.
            return ApplicationContextFactory.GetLastCreatedInstanceForUi();
        }

        /// <summary>
        /// A message can be sent from any part of the model code which will cause the
        /// exception dialog to appear. Gain access to the message altogether from anywhere!
        /// e.g. Messenger.Default.Send(new ExceptionMessage(ex, Environment.StackTrace.ToString));
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeExceptionDialog()
        {
            // DispatcherHelper captures the dispatcher of the thread it is initialised on, so this
            // constructor is expected to run on the UI thread.
            DispatcherHelper.Initialize();

            // Register for the exception message
            Messenger.Default.Register<ExceptionMessage>(this, ShowExceptionDialog);
            // Registered twice on purpose: the untokened registration above receives messages sent
            // without a token, such as the one OnStartProcessMessage sends, and this one receives
            // messages sent with the application context token.
            Messenger.Default.Register<ExceptionMessage>(this, GetAppContext(), ShowExceptionDialog);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowExceptionDialog(ExceptionMessage message)
        {
            // Any failure while building or showing the dialog falls back to a plain MessageBox
            // that carries the failure text.
            try
            {
                // DO ON UI-THREAD! ##########################################
                DoOnUiThread(() =>
                    { 
                        // add unexpected error to list
                        AddExceptionToUnexpectedErrorsList(message.Exception);

                        // Build the full exception text
                        string fullExceptionText = global::Components.SystemExt.ExceptionTextBuilder.GetFullExceptionText(message.Exception);

                        // If the logging service fails, the full text still reaches a log file
                        // through LoggingHelper. If the failure happens before the reassignment
                        // below, the dialog receives the original message.
                        try
                        {
                            // write log entry
                            fullExceptionText = GetAppContext().CommonServices.LoggingService.CreateLoggingTextWithStatusMessages(fullExceptionText);
                            // The parameter captured by the lambda is replaced, so the dialog
                            // shows the text enriched with status messages under a fixed caption
                            // instead of the raw exception.
                            message = new ExceptionMessage(fullExceptionText, "We're sorry something went wrong here", TraceEventType.Error);
                            GetAppContext().CommonServices.LoggingService.WriteLogEntry(fullExceptionText);
                        }
                        catch (Exception ex)
                        {
                            // write to error file
                            LoggingHelper.WriteLogFile(fullExceptionText);
                        }

                        // Create the exception dialog context
                        var exceptionDialogContext = new ExceptionDialogViewModel(message);

                        // Create the dialog ...
                        var dialog = new ExceptionDialog
                        {
                            // ... and set the dialog context
                            ViewModel = exceptionDialogContext
                        };

                        // Greys out the main window for as long as the modal dialog is open;
                        // ShowDialog blocks until the user closes it.
                        IsWindowDisabled = true;

                        dialog.ShowDialog();

                        IsWindowDisabled = false;
                    });
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "Application Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddExceptionToUnexpectedErrorsList(Exception ex)
        {

            // The list is held by the shared logging service, so every exception or error dialog
            // shown here leaves an entry in it.
            GetAppContext().CommonServices.LoggingService.UnexpectedErrors.Add(ex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeInteractionMessages()
        {
            RegisterStandardInteractionMessages();

            // Registered once and never swapped, so the mode can still be switched in both
            // directions while silent handlers are active.
            Messenger.Default.Register<SilentModeMessage>(this, GetAppContext(), OnSilentModeMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ActivateSilentMode()
        {
            // Unregister both before registering so each message type has exactly one handler;
            // otherwise both the dialog and the silent answer, or one of them twice, would run.
            this.UnregisterStandardInteractionMessages();
            this.UnregisterSilentInteractionMessages();
            this.RegisterSilentInteractionMessages();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeactivateSilentMode()
        {
            // Same order in reverse, so calling this twice still leaves one standard handler each.
            this.UnregisterSilentInteractionMessages();
            this.UnregisterStandardInteractionMessages();
            this.RegisterStandardInteractionMessages();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterStandardInteractionMessages()
        {
            // Standard handlers that show real dialogs; each has a silent counterpart for the same
            // message type below.
            Messenger.Default.Register<SaveAsRequestMessage>(this, GetAppContext(), ShowSaveAsRequestMessage);
            Messenger.Default.Register<OpenFileRequestMessage>(this, GetAppContext(), ShowOpenFileRequestMessage);
            Messenger.Default.Register<ConfirmDialogRequestMessage>(this, GetAppContext(), ShowConfirmDialogRequestMessage);
            Messenger.Default.Register<StartProcessMessage>(this, GetAppContext(), OnStartProcessMessage);
            Messenger.Default.Register<ErrorMessage>(this, GetAppContext(), this.ShowErrorDialog);
            Messenger.Default.Register<ActivateMainWindowMessage>(this, GetAppContext(), this.OnActivateMainWindowMessageReceived);
            Messenger.Default.Register<ApplyWindowSizeMessage>(this, GetAppContext(), this.OnApplyWindowSizeMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterStandardInteractionMessages()
        {
            Messenger.Default.Unregister<SaveAsRequestMessage>(this, GetAppContext(), ShowSaveAsRequestMessage);
            Messenger.Default.Unregister<OpenFileRequestMessage>(this, GetAppContext(), ShowOpenFileRequestMessage);
            Messenger.Default.Unregister<ConfirmDialogRequestMessage>(this, GetAppContext(), ShowConfirmDialogRequestMessage);
            Messenger.Default.Unregister<StartProcessMessage>(this, GetAppContext(), OnStartProcessMessage);
            Messenger.Default.Unregister<ErrorMessage>(this, GetAppContext(), this.ShowErrorDialog);
            Messenger.Default.Unregister<ActivateMainWindowMessage>(this, GetAppContext(), this.OnActivateMainWindowMessageReceived);
            Messenger.Default.Unregister<ApplyWindowSizeMessage>(this, GetAppContext(), this.OnApplyWindowSizeMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterSilentInteractionMessages()
        {
            // Silent counterparts, registered only by ActivateSilentMode, under the same token as
            // the standard handlers.
            Messenger.Default.Register<SaveAsRequestMessage>(this, GetAppContext(), ShowSaveAsRequestMessageSilent);
            Messenger.Default.Register<OpenFileRequestMessage>(this, GetAppContext(), ShowOpenFileRequestMessageSilent);
            Messenger.Default.Register<ConfirmDialogRequestMessage>(this, GetAppContext(), ShowConfirmDialogRequestMessageSilent);
            Messenger.Default.Register<StartProcessMessage>(this, GetAppContext(), OnStartProcessMessageSilent);
            Messenger.Default.Register<ErrorMessage>(this, GetAppContext(), ShowErrorDialogSilent);
            Messenger.Default.Register<ActivateMainWindowMessage>(this, GetAppContext(), this.OnActivateMainWindowMessageSilentReceived);
            Messenger.Default.Register<ApplyWindowSizeMessage>(this, GetAppContext(), this.OnApplyWindowSizeMessageSilent);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterSilentInteractionMessages()
        {
            Messenger.Default.Unregister<SaveAsRequestMessage>(this, GetAppContext(), ShowSaveAsRequestMessageSilent);
            Messenger.Default.Unregister<OpenFileRequestMessage>(this, GetAppContext(), ShowOpenFileRequestMessageSilent);
            Messenger.Default.Unregister<ConfirmDialogRequestMessage>(this, GetAppContext(), ShowConfirmDialogRequestMessageSilent);
            Messenger.Default.Unregister<StartProcessMessage>(this, GetAppContext(), OnStartProcessMessageSilent);
            Messenger.Default.Unregister<ErrorMessage>(this, GetAppContext(), ShowErrorDialogSilent);
            Messenger.Default.Unregister<ActivateMainWindowMessage>(this, GetAppContext(), this.OnActivateMainWindowMessageSilentReceived);
            Messenger.Default.Unregister<ApplyWindowSizeMessage>(this, GetAppContext(), this.OnApplyWindowSizeMessageSilent);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSilentModeMessage(SilentModeMessage msg)
        {
            // True switches to the silent handlers and false restores the standard ones; both
            // paths unregister first, so repeating the same message is harmless.
            if (msg.SilentModeActivated)
            {
                this.ActivateSilentMode();
            }
            else
            {
                this.DeactivateSilentMode();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnApplyWindowSizeMessage(ApplyWindowSizeMessage message)
        {
            // Values are applied exactly as sent, with no clamping; the window's own size limits
            // still apply.
            this.Window.Height = message.Height;
            this.Window.Width = message.Width;
        }

        /// <summary>
        /// In silent mode a resize request is ignored and the window keeps its current size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnApplyWindowSizeMessageSilent(ApplyWindowSizeMessage message) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowSaveAsRequestMessage(SaveAsRequestMessage message)
        {
            var dlg = new SaveFileDialog();
            // CheckFileExists is false so that a new file name can be typed. CheckPathExists still
            // requires an existing folder, and AddExtension appends the filter's extension when
            // the user leaves it out.
            dlg.ValidateNames = true;
            dlg.CheckFileExists = false;
            dlg.CheckPathExists = true;
            dlg.AddExtension = true;
            dlg.Filter = message.Filter;
            dlg.Title = message.Title;
            dlg.FileName = message.DefaultFileName;

            IsWindowDisabled = true;
            // ShowDialog returns a nullable bool; only an explicit true counts as confirmation.
            bool? result = dlg.ShowDialog();
            IsWindowDisabled = false;

            // Process Save File dialog result
            message.SelectedFilePath = dlg.FileName;
            // SelectedFilePath is written even on cancel, when it holds the preset name or is
            // empty. Result is set only on confirmation, so after a cancel it keeps the value the
            // sender gave it, for example false.
            if (result == true)
            {
                message.Result = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowOpenFileRequestMessage(OpenFileRequestMessage message)
        {
            var dlg = new OpenFileDialog();
            dlg.ValidateNames = true;
            // A path to a file that doesn't exist is accepted here too, so the receiver of
            // SelectedFilePath must cope with a missing file.
            dlg.CheckFileExists = false;
            dlg.CheckPathExists = true;
            dlg.AddExtension = true;
            dlg.Filter = message.Filter;
            dlg.Title = message.Title;

            IsWindowDisabled = true;
            bool? result = dlg.ShowDialog();
            IsWindowDisabled = false;

            // Process Open File dialog result
            message.SelectedFilePath = dlg.FileName;
            // As with save-as, Result is only ever raised to true here, never reset.
            if (result == true)
            {
                message.Result = true;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowConfirmDialogRequestMessage(ConfirmDialogRequestMessage message)
        {
            // Dispatcher.Invoke runs synchronously, so message.Result is filled in by the time the
            // sender's Send call returns, even from a background thread.
            this.DoOnUiThread(() =>
                {
                    message.Result = MessageBox.Show(this.Window, message.Message, message.Caption, message.Buttons, message.Symbol);
                });

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStartProcessMessage(StartProcessMessage message)
        {
            try
            {
                // UseShellExecute lets FilePath be a document or link that the shell opens with
                // its associated program, not only an executable.
                Process.Start(new ProcessStartInfo(message.FilePath) { UseShellExecute = true });
                message.IsProcessStarted = true;
            }
            catch (Exception exception)
            {
                message.IsProcessStarted = false;
                // Sent without a token, so it reaches the untokened ExceptionMessage registration
                // and ShowExceptionDialog shows it.
                Messenger.Default.Send(new ExceptionMessage(exception, "An error occurred while starting process for " + message.FilePath + ".", TraceEventType.Error));
            }
        }

        /// <summary>
        /// Show the standard error dialog
        /// </summary>
        /// <param name="message"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowErrorDialog(ErrorMessage message)
        {
            try
            {
                // Runs on the UI thread; Dispatcher.Invoke passes exceptions from the lambda back
                // to this caller, so the catch below receives them.
                this.DoOnUiThread(() =>
                {
                    // add unexpected error to list
                    this.AddExceptionToUnexpectedErrorsList(message.Exception);

                    // Create the exception dialog context
                    var errorDialogContext = new ErrorDialogViewModel(GetAppContext(), message);

                    // Create the dialog ...
                    var dialog = new ErrorDialog
                    {
                        // ... and link it to the context
                        ViewModel = errorDialogContext
                    };
                    this.IsWindowDisabled = true;

                    // Setting Owner ties the error dialog to the main window; the exception dialog
                    // above does not set an owner.
                    dialog.Owner = this.Window;

                    dialog.ShowDialog();

                    this.IsWindowDisabled = false;
                });
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "Application Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnActivateMainWindowMessageReceived(ActivateMainWindowMessage msg)
        {
            this.OnActivateMainWindowMessage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnActivateMainWindowMessageSilentReceived(ActivateMainWindowMessage msg)
        {
            this.OnActivateMainWindowMessageSilent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnActivateMainWindowMessage()
        {
            // Setting Topmost to true and straight back to false brings the window in front of
            // other windows without leaving it pinned on top.
            Window.Activate();
            Window.Topmost = true;
            Window.Topmost = false;
            Window.Focus();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnActivateMainWindowMessageSilent()
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowErrorDialogSilent(ErrorMessage message)
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowWarnUserMessageSilent(WarnUserMessage message)
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowDeleteItemRequestMessageSilent(DeleteItemRequestMessage message)
        { message.DeleteItemResult = true; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowConfirmCancelRequestMessageSilent(ConfirmCancelRequestMessage message)
        { message.ConfirmCancelResult = true; }


        /// <summary>
        /// In silent mode no file is chosen, so the sender always sees a declined request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowSaveAsRequestMessageSilent(SaveAsRequestMessage message)
        { message.Result = false; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowOpenFileRequestMessageSilent(OpenFileRequestMessage message)
        { message.Result = false; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowConfirmDialogRequestMessageSilent(ConfirmDialogRequestMessage message)
        {
            // Picks the affirmative button without asking. For example, YesNoCancel yields Yes and
            // OKCancel yields OK. Any other button set leaves Result as the sender set it.
            switch (message.Buttons)
            {
                case MessageBoxButton.OK:
                case MessageBoxButton.OKCancel:
                    message.Result = MessageBoxResult.OK;
                    break;
                case MessageBoxButton.YesNo:
                case MessageBoxButton.YesNoCancel:
                    message.Result = MessageBoxResult.Yes;
                    break;
                default:
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnStartProcessMessageSilent(StartProcessMessage message)
        { }

        /// <summary>
        /// The disabled state is nothing but the visibility of the window's GreyOutElement; no
        /// input is blocked here beyond what that element itself covers.
        /// </summary>
        public bool IsWindowDisabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool isDisabled;
                // Only Visible counts as disabled; both Hidden and Collapsed read as enabled.
                if (this.Window.GreyOutElement.Visibility == Visibility.Visible)
                    isDisabled = true;
                else
                    isDisabled = false;
                return isDisabled;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value)
                {
                    this.Window.GreyOutElement.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden rather than Collapsed, so the element keeps its layout space while
                    // invisible.
                    this.Window.GreyOutElement.Visibility = Visibility.Hidden;
                }
            }
        }

        #region Dispose methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Only a data context that implements ICleanup is cleaned up; any other context is
            // left as it is.
            if (this.Window.DataContext != null)
            {
                var asCleanup = this.Window.DataContext as GalaSoft.MvvmLight.ICleanup;
                if (asCleanup != null)
                {
                    asCleanup.Cleanup();
                }
            }
            // Unregister without type or token removes every registration of this instance,
            // including both exception handlers and the silent-mode switch.
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Unregister(this);
        }
        #endregion

        /// <summary>
        /// Runs the given code on the UI thread
        /// </summary>
        /// <param name="item">The code to run</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoOnUiThread(Action item)
        {
            // Invoke blocks until the action has finished and, when called on the UI thread
            // itself, runs the action directly.
            Application.Current.Dispatcher.Invoke(item);
        }
    }
}
