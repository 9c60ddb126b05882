/*
 * Describes a change to a collection as two lists, one of added items and one of removed items.
 * The constructor copies each input sequence into a new list, so later changes to the caller's
 * collections do not show up here. A null argument becomes an empty list, so neither property ever
 * returns null.
 */
namespace Components.ViewModel.Messages
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    public class ModelCollectionChangedNotification
    {
        #region private fields

        private IList<object> _AddedItems;
        private IList<object> _RemovedItems;

        #endregion

        #region constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModelCollectionChangedNotification(IEnumerable<object> addedItemsValue, IEnumerable<object> removedItemsValue)
        {
            // Example: (new[] { a }, null) gives AddedItems with one item and RemovedItems with
            // Count 0. ToList runs a lazy query once, here.
            if (addedItemsValue != null)
            {
                this._AddedItems = addedItemsValue.ToList();
            }
            else
            {
                this._AddedItems = new List<object>();
            }
            if (removedItemsValue != null)
            {
                this._RemovedItems = removedItemsValue.ToList();
            }
            else
            {
                this._RemovedItems = new List<object>();
            }
        }

        #endregion

        #region public properties

        public IList<object> AddedItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._AddedItems; }
        }

        public IList<object> RemovedItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._RemovedItems; }
        }

        #endregion
    }
}
