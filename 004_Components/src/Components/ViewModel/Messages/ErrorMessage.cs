/*
 * Holds an error report that cannot change: a message for the user, a TraceEventType severity and
 * the technical text of the error. One constructor takes an Exception and builds the text from it
 * with ExceptionTextBuilder. The other takes text that is already prepared and keeps no Exception
 * object. All fields are readonly, so each value is fixed once a constructor returns.
 */
namespace Components.ViewModel.Messages
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Components.SystemExt;

    public class ErrorMessage
    {
        #region private fields

        private readonly Exception _exception;
        private readonly string _exceptionText;
        private readonly string _message;
        private readonly TraceEventType _severity;

        #endregion

        #region constructors and destructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrorMessage(Exception ex, string userMessage, TraceEventType severity)
    {
            this._exception = ex;
            this._severity = severity;
            // The text is built once, here, so ExceptionText keeps the exception's state from
            // construction time and is never rebuilt on read.
            this._exceptionText = ExceptionTextBuilder.GetFullExceptionText(ex);
            this._message = userMessage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ErrorMessage(string ex, string userMessage, TraceEventType severity)
    {
            // This path keeps no exception object, so code that reads Exception must allow for
            // null and fall back to ExceptionText.
            this._exception = null;
            this._exceptionText = ex;
            this._severity = severity;
            this._message = userMessage;
        }

        #endregion

        #region public properties

        public Exception Exception
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._exception; }
        }

        public string MessageText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._message; }
        }

        public string ExceptionText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._exceptionText; }
        }

        public TraceEventType Severity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._severity; }
        }

        #endregion
    }
}
