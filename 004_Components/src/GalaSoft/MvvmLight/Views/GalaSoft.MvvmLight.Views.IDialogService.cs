using System;
using System.Threading.Tasks;

namespace GalaSoft.MvvmLight.Views
{
    /// <summary>
    /// This interface is used to show interaction messages
    /// that are originating from a ViewModel. View model should
    /// not have a reference to view, but it sometimes needs to show
    /// to the user a message that highlights an error or displays
    /// information. The IDialogService interface abstracts this process
    /// and allows ViewModels to show message boxes without having a direct
    /// reference to the view.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Both an awaitable result and a callback receive the confirm or cancel choice, so callers
        /// can use either style.
        /// </summary>
        Task<bool> ShowMessage(
            string message,
            string title,
            string buttonConfirmText,
            string buttonCancelText,
            Action<bool> afterHideCallback
            );
    }
}
