/*
 * Code-behind for the main window that routes closing, exit codes and command-binding changes
 * through the MVVM Light messenger. The constructor hooks Closing and builds the window, and
 * Initialize must follow. Initialize sets the view model as DataContext before registering
 * handlers, because the close-request registration uses the DataContext as its token. A user close
 * is cancelled and turned into a CloseApplicationMessage. A CloseRequestMessage sent with the view
 * model as token closes the window for real and shuts down the application.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Components.ApplicationTemplate;
using Components.Globalization;
using Components.ViewModel.Messages;
using GalaSoft.MvvmLight.Messaging;
using RelayCommand = GalaSoft.MvvmLight.Command.RelayCommand;

namespace MainProgram.MainWindow
{
    public partial class ApplicationWindow : System.Windows.Window
    {
        /// <summary>
        /// True only during RequestClose, which lets the Closing handler pass that one close
        /// instead of cancelling it.
        /// </summary>
        private bool _closedByWindow = false;
        private ApplicationWindowMessageHandler _messageHandler;
        private Common.Messages.CloseApplicationExitCode _ExitCode;

        public ApplicationWindow()
        {
            base.Closing += this.ApplicationWindow_Closing;
            this.InitializeComponent();
            this.Icon = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(ApplicationNameSettings.ApplicationIconUri));
            this._messageHandler = new ApplicationWindowMessageHandler(this);
        }

        public void Initialize(ApplicationViewModel vm)
        {
            this.DataContext = vm;
            this.InitializeCloseMessages();
            this.InitializeCommandBindingMessages();
            Height = vm.WindowHeight;
        }

        private void InitializeCloseMessages()
        {
            Messenger.Default.Register<Common.Messages.CloseApplicationRequestMessage>(this, new Action<Common.Messages.CloseApplicationRequestMessage>(this.OnCloseApplicationRequestMessage));
            Messenger.Default.Register<Common.Messages.CloseApplicationConfirmRequestMessage>(this, new Action<Common.Messages.CloseApplicationConfirmRequestMessage>(this.OnCloseApplicationConfirmRequest));
            // Registered with the view model as token, so only CloseRequestMessage sends that use
            // that same token reach RequestClose.
            Messenger.Default.Register<CloseRequestMessage>(this, this.DataContext, new Action<CloseRequestMessage>(this.RequestClose));
        }

        private void InitializeCommandBindingMessages()
        {
            ApplicationKeyboardCommands.AddApplicationKeyBindings(this);
            Messenger.Default.Register<Common.Messages.RemoveCommandBindingMessage>(this, new Action<Common.Messages.RemoveCommandBindingMessage>(this.OnRemoveCommandBinding));
            Messenger.Default.Register<Common.Messages.AddCommandBindingMessage>(this, new Action<Common.Messages.AddCommandBindingMessage>(this.OnAddCommandBinding));
        }

        private void OnAddCommandBinding(Common.Messages.AddCommandBindingMessage message)
        {
            {
                // Queued on the dispatcher at Background priority, so the binding is added later
                // on the UI thread rather than during Send.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => {this.CommandBindings.Add(message.Binding);}));
            }
        }

        private void OnRemoveCommandBinding(Common.Messages.RemoveCommandBindingMessage message)
        {
            {
                // Removal is queued the same way, so it runs after any earlier add queued at the
                // same priority.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => {this.CommandBindings.Remove(message.Binding);}));
            }
        }

        private void RequestClose(CloseRequestMessage message)
        {
            this._closedByWindow = true;
            // Close raises Closing, which sees the flag and lets the window close. The flag is
            // then reset and the whole application shut down.
            this.Close();
            message.Result = true;
            this._closedByWindow = false;
            Application.Current.Shutdown();
        }

        private void ApplicationWindow_Closing(object sender, CancelEventArgs e)
        {
            var arg = new Common.Messages.CloseApplicationMessage();
            if (this._closedByWindow == false)
            {
                // Any other close, such as one from the title-bar button, is cancelled here and
                // left to receivers of CloseApplicationMessage.
                e.Cancel = true;
                Messenger.Default.Send(arg);
            }
        }

        private void OnCloseApplicationRequestMessage(Common.Messages.CloseApplicationRequestMessage message)
        {
            // Only the exit code is stored from the request.
            this.ExitCode = message.ExitCode;
        }

        public Common.Messages.CloseApplicationExitCode ExitCode
        {
            get
            {
                return this._ExitCode;
            }
            set
            {
                this._ExitCode = value;
            }
        }

        private void OnCloseApplicationConfirmRequest(Common.Messages.CloseApplicationConfirmRequestMessage message)
        {
            // Yes is the default button. Answering No sets Cancel to true, and any other result
            // sets it to false.
            MessageBoxResult result = MessageBox.Show(ComponentLanguageResources.CloseRequestDescription + "\r\n\r\n" + message.Warning, ComponentLanguageResources.CloseRequestHeader, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes);
            if (result == MessageBoxResult.No)
            {
                message.Cancel = true;
                return;
            }
            message.Cancel = false;
        }

        public void ShowApplicationWindow()
        {
            this.Show();
        }
    }
}
