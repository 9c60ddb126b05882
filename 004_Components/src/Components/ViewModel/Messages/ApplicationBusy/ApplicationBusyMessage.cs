/*
 * Carries a busy notice whose text is fixed at construction. Cancel clears only the busy flag on
 * that same instance, and the text stays.
 */
namespace Components.ViewModel.Messages.ApplicationBusy
{
    public class ApplicationBusyMessage
    {
        private object _token = null;
        private string _Message = null;
        public string Message { get => _Message; }
        private bool _IsBusy = false;
        public bool IsBusy { get => _IsBusy; }
        private bool _ShouldPreventShutdownApplication = false;
        /// <summary>
        /// Defaults to false and is the only value here that stays settable after construction.
        /// </summary>
        public bool ShouldPreventShutdownApplication { get => _ShouldPreventShutdownApplication; set => _ShouldPreventShutdownApplication = value; }


        public ApplicationBusyMessage(string messageValue)
        {
            _Message = messageValue;
            _IsBusy = true;
        }

        public void Cancel()
        {
            _IsBusy = false;
        }
    }
}
