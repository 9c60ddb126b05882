using System;
using System.Threading.Tasks;
using Components.SystemExt.ThreadingExt;

namespace Components.ViewModel.Common
{
    /// <summary>
    /// Runs an item's work on a background thread and hands the result back to the UI thread.
    /// </summary>
    public class BaseItemAsyncProvider
    {
        private readonly object _syncRoot;
        private readonly IDispatcher _ui;

        public BaseItemAsyncProvider(object parent, object syncRoot, string name, IDispatcher ui)
        {
            _syncRoot = syncRoot ?? new object();
            _ui = ui;
        }

        /// <summary>
        /// Runs before on the caller's thread, work on a background thread, then after on the UI
        /// thread, or onError there instead if work threw.
        /// </summary>
        public Task DoAsync(Action before, Action work, Action after, Action<Exception> onError)
        {
            before?.Invoke();

            return Task.Run(() =>
            {
                Exception error = null;
                try
                {
                    lock (_syncRoot)
                    {
                        work();
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }

                if (error == null)
                {
                    DoOnUiThread(() => after?.Invoke());
                }
                else
                {
                    DoOnUiThread(() => onError?.Invoke(error));
                }
            });
        }

        public void DoOnUiThread(Action action)
        {
            _ui.Invoke(action);
        }
    }
}
