/*
 * Pairs an item name with a confirm result, and a receiver can overwrite either one.
 */
namespace Components.ViewModel.Messages
{
    public class ConfirmCancelRequestMessage
    {
        private bool _ConfirmCancelResult;
        public bool ConfirmCancelResult 
        { 
            get => _ConfirmCancelResult; 
            set => _ConfirmCancelResult = value; 
        }

        private string _ItemName;
        public string ItemName { get => _ItemName; set => _ItemName = value; }

        public ConfirmCancelRequestMessage(string itemName)
        {
            // Starts as true, so the result stays true unless a receiver sets it to false.
            ConfirmCancelResult = true;
            ItemName = itemName;
        }
    }
}
