/*
 * Exposes a WPF Dispatcher through IDispatcher, passing synchronous invocation and thread checks
 * on to it.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Threading;

namespace Components.SystemExt.ThreadingExt
{
    public class DispatcherWrapper : IDispatcher
    {
        private Dispatcher _dispatcher;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispatcherWrapper(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Invoke(Action item)
        {
            // Runs the action synchronously on the dispatcher's thread and blocks until it has
            // finished.
            _dispatcher.Invoke(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoEventsOnUi()
        {
            Action dummyHandler = delegate () { };
            // An empty delegate invoked at ContextIdle priority returns only after the dispatcher
            // has handled queued items of higher priority, such as input and rendering. This lets
            // pending UI work run first.
            _dispatcher.Invoke(dummyHandler, DispatcherPriority.ContextIdle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckAccess()
        {
            // True when the calling thread is the dispatcher's thread.
            return _dispatcher.CheckAccess();
        }

        public Dispatcher CurrentDispatcher
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _dispatcher;
            }
        }
    }
}
