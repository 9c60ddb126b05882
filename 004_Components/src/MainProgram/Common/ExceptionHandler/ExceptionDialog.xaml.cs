/*
 * A dialog window that closes itself when its view model asks. Setting ViewModel replaces the
 * DataContext and subscribes to CloseRequestMessage with the new view model as the token, so that
 * model's CloseCommand sets DialogResult and closes the window. Dispose removes every Messenger
 * registration of this window.
 */
using System;
using System.Windows;
using Components.ViewModel.Messages;
using GalaSoft.MvvmLight.Messaging;

namespace MainProgram.Common.ExceptionHandler
{
    public partial class ExceptionDialog : Window, IDisposable
    {
        public ExceptionDialog()
        {
            InitializeComponent();
        }

        #region Properties

        public ExceptionDialogViewModel ViewModel
        {
            set
            {
                // Drops the subscription keyed by the previous view model, so it can no longer
                // close this window once it is replaced.
                Messenger.Default.Unregister<CloseRequestMessage>(this, this.DataContext);
                this.DataContext = value;
                Messenger.Default.Register<CloseRequestMessage>(this, this.DataContext, message =>
                {
                    RequestClose(message.Result);
                });
            }
        }

        #endregion

        private void RequestClose(bool dialogResult)
        {
            this.DialogResult = dialogResult;
            this.Close();
        }

        public void Dispose()
        {
            Messenger.Default.Unregister(this);
        }
    }
}
