/*
 * Exposes a get callback and a set callback as an integer indexer, so indexed binding can read and
 * write values stored elsewhere.
 */
using System;
using System.Runtime.CompilerServices;

namespace Components.ViewModel.Common
{
    public class DefaultPropertyArrayAdapter<T>
    {
        private readonly Func<int, T> _getItemFunc;
        private readonly Action<int, T> _setItemFunc;

        public DefaultPropertyArrayAdapter(Func<int, T> getItemFunc, Action<int, T> setItemFunc)
        {
            _getItemFunc = getItemFunc;
            _setItemFunc = setItemFunc;
        }

        /// <summary>
        /// Changes the indexer's compiled name from the default "Item" to "ValueProperty".
        /// </summary>
        [IndexerName("ValueProperty")]
        public T this[int index]
        {
            get { return _getItemFunc(index); }
            set
            {
                // With no set callback the indexer is read-only in effect, and assignments are
                // silently ignored.
                if (_setItemFunc != null)
                {
                    _setItemFunc(index, value);
                }
            }
        }
    }
}
