using System;

namespace Components.SystemExt.ThreadingExt
{
    /// <summary>
    /// Runs code on the UI thread; DispatcherWrapper adapts the WPF Dispatcher to it.
    /// </summary>
    public interface IDispatcher
    {
        void Invoke(Action item);
    }
}
