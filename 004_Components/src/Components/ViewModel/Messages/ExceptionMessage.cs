/*
 * Holds an exception report that cannot change: the user-facing message, a TraceEventType severity
 * and the exception's text. It has the same members and the same two constructors as ErrorMessage.
 * The first constructor derives the text from an Exception through ExceptionTextBuilder. The
 * second takes a ready-made string and leaves Exception null. Every field is readonly and set only
 * in a constructor.
 */
namespace Components.ViewModel.Messages
{
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Components.SystemExt;

    public class ExceptionMessage
    {
        #region private fields

        private readonly Exception _exception;
        private readonly string _exceptionText;
        private readonly string _message;
        private readonly TraceEventType _severity;

        #endregion

        #region constructors and destructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExceptionMessage(Exception ex, string userMessage, TraceEventType severity)
        {
            this._exception = ex;
            this._severity = severity;
            // ExceptionTextBuilder turns the exception into text at construction, and
            // ExceptionText later returns this stored string.
            this._exceptionText = ExceptionTextBuilder.GetFullExceptionText(ex);
            this._message = userMessage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExceptionMessage(string ex, string userMessage, TraceEventType severity)
        {
            // Only the text form is kept here, so a reader that needs the Exception object has to
            // check it for null first.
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
