/*
 * Asks whether one named item may be deleted and carries the decision back. The constructor
 * presets DeleteItemResult to true, so the deletion counts as approved unless a handler sets it to
 * false. RemarksText stays null unless someone assigns it.
 */
namespace Components.ViewModel.Messages
{
    using System.Runtime.CompilerServices;

    public class DeleteItemRequestMessage
    {
        #region private fields

        private bool _DeleteItemResult;
        private string _ItemName;
        private string _RemarksText;

        #endregion

        #region constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DeleteItemRequestMessage(string itemName)
        {
            // The default answer is yes, so a request that no one answers still reads as approved.
            this.DeleteItemResult = true;
            this.ItemName = itemName;
        }

        #endregion

        #region public properties

        public bool DeleteItemResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._DeleteItemResult; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._DeleteItemResult = value; }
        }

        public string ItemName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._ItemName; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._ItemName = value; }
        }

        public string RemarksText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._RemarksText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._RemarksText = value; }
        }

        #endregion
    }
}
