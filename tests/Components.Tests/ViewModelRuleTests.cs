/*
 * Drives BaseItemAsyncProvider.DoAsync with a dispatcher that runs UI callbacks inline and counts
 * them. It checks which thread runs each stage, and that success and failure each pass exactly one
 * callback through the dispatcher.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Components.SystemExt.ThreadingExt;
using Components.ViewModel.Common;
using Xunit;

namespace Components.Tests
{
    public class ViewModelRuleTests
    {
        /// <summary>
        /// Runs UI work at once and counts it.
        /// </summary>
        private class ImmediateDispatcher : IDispatcher
        {
            /// <summary>
            /// Each DoAsync call should add one here, whether it ends in the after callback or the
            /// error callback.
            /// </summary>
            public int InvokeCount;
            public void Invoke(Action item) { InvokeCount++; item(); }
        }

        [Fact]
        public async Task AsyncProviderRunsWorkInBackgroundThenAfterOrOnErrorOnUi()
        {
            var ui = new ImmediateDispatcher();
            var provider = new BaseItemAsyncProvider(null, new object(), "Test", ui);
            int callerThread = Environment.CurrentManagedThreadId;
            int beforeThread = 0;
            bool workWaitedForCaller = false;
            string result = "";
            var gate = new ManualResetEventSlim();

            // The work waits for the caller, so it finishes only if it runs on another thread.
            Task first = provider.DoAsync(() => beforeThread = Environment.CurrentManagedThreadId, () => workWaitedForCaller = gate.Wait(5000),
                () => result += "after", ex => result += "error");
            gate.Set();
            await first;
            // This call has no before action and its work throws, so the error callback appends
            // the message x and the result becomes afterx.
            await provider.DoAsync(null, () => throw new InvalidOperationException("x"), () => result += "after", ex => result += ex.Message);

            Assert.Equal(callerThread, beforeThread);
            Assert.True(workWaitedForCaller);
            Assert.Equal("afterx", result);
            // Two calls give two dispatcher invocations: after for the first and error for the
            // second.
            Assert.Equal(2, ui.InvokeCount);
        }
    }
}
