using System.Windows;
using Components.ViewModel.Messages;
using GalaSoft.MvvmLight.Messaging;

namespace MainProgram.Common.ExceptionHandler
{
    /// <summary>
    /// Shows an error message from the model code; closes as ExceptionDialog does, when its view
    /// model sends the close request with itself as token.
    /// </summary>
    public partial class ErrorDialog : Window
    {
        public ErrorDialog()
        {
            InitializeComponent();
        }

        public ErrorDialogViewModel ViewModel
        {
            set
            {
                Messenger.Default.Unregister<CloseRequestMessage>(this, this.DataContext);
                this.DataContext = value;
                Messenger.Default.Register<CloseRequestMessage>(this, this.DataContext, message =>
                {
                    RequestClose(message.Result);
                });
            }
        }

        private void RequestClose(bool dialogResult)
        {
            this.DialogResult = dialogResult;
            this.Close();
        }
    }
}
