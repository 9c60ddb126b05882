/*
 * View model for the unexpected-exception dialog. It holds an ExceptionMessage and fixed header
 * and description texts. DetailTemplateSelector reads Message.Exception from it to choose the
 * detail view. Its copy, open-log-folder and close commands work like those of
 * ErrorDialogViewModel, and ExceptionDialog listens for the close request using this instance as
 * the token. It raises no property change notifications, so all its values are fixed once
 * construction ends.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using Components.ViewModel.Messages;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

namespace MainProgram.Common.ExceptionHandler
{
    public class ExceptionDialogViewModel
    {
        #region fields

        private readonly Components.ViewModel.Messages.ExceptionMessage _message;

        #endregion

        #region Constructor

        public ExceptionDialogViewModel()
        {
            this.HeaderText = "We are sorry, an unexpected error occurred.";
            this.DescriptionText = "If this happens again, please send a bug report.";
            // Placeholder message with no exception object, so the template selector falls back to
            // the default template.
            _message = new Components.ViewModel.Messages.ExceptionMessage("No error message defined.", "No error message defined.", TraceEventType.Critical);

            this.InitializeHeader();
            this.InitializeCommands();
        }

        public ExceptionDialogViewModel(Components.ViewModel.Messages.ExceptionMessage message)
        {
            this.HeaderText = "We are sorry, an unexpected error occurred.";
            this.DescriptionText = "If this happens again, please send a bug report.";
            _message = message;

            InitializeHeader();
            InitializeCommands();
        }

        private void InitializeCommands()
        {
            CloseCommand = new RelayCommand(CloseExecute);
            CopyTextCommand = new RelayCommand(CopyTextExecute);
            OpenLogFileDirectoryCommand = new RelayCommand(OpenLogFileDirectoryExecute);
        }

        private void InitializeHeader()
        {
            // The header text does not depend on the message or its severity. Both constructors
            // end with these same fixed strings.
            HeaderText = "We are sorry, an unexpected error occurred.";
            DescriptionText = "If this happens again, please send a bug report.";
        }

        #endregion

        #region properties

        public string HeaderText { get; set; }

        public string DescriptionText { get; set; }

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
        /// The object DetailTemplateSelector inspects for an exception chain.
        /// </summary>
        public Components.ViewModel.Messages.ExceptionMessage Message
        {
            get
            {
                return this._message;
            }
        }

        #endregion

        #region Commands

        public ICommand CopyTextCommand { get; set; }

        private void CopyTextExecute()
        {
            // Copies the exception text, not MessageText.
            Clipboard.SetText(Message.ExceptionText);
        }

        public ICommand OpenLogFileDirectoryCommand { get; set; }

        private void OpenLogFileDirectoryExecute()
        {
            try
            {
                // Failures to open the folder are ignored, for example when no log has been
                // written today and the folder does not exist yet.
                Process.Start(new ProcessStartInfo(LoggingHelper.GetLogFileTodayDirectory()) { UseShellExecute = true });
            }
            catch (Exception)
            {
            }
        }

        public ICommand CloseCommand { get; set; }

        public void CloseExecute()
        {
            // ExceptionDialog registers with its DataContext as the token, so once this model is
            // assigned through ViewModel, the window sets DialogResult to true and closes.
            Messenger.Default.Send(new CloseRequestMessage(true), this);
        }

        #endregion
    }
}
