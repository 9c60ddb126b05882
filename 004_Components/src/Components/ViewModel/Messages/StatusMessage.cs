/*
 * Holds a status text, a flag that says whether it hides itself, and a disposed flag. The
 * constructors fix the message and the auto-hide flag, and neither has a setter. Dispose only sets
 * IsDisposed to true, which lets one holder mark the message finished while others read the flag.
 */
namespace Components.ViewModel.Messages
{
    using System.Runtime.CompilerServices;
    using Components.ViewModel.Common.Services;

    public class StatusMessage : IDisposableStatusMessage
    {
        #region private fields

        private string _Message;
        private bool _AutoHideMessage;

        private bool _IsDisposed;

        #endregion

        #region constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusMessage()
        {
            this._AutoHideMessage = true;
            // The parameterless form gives an empty string instead of null; the other constructors
            // store whatever message they are passed.
            this._Message = string.Empty;
            this._IsDisposed = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusMessage(string message)
        {
            this._AutoHideMessage = true;
            this._Message = message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusMessage(string message, bool autoHideMessage)
        {
            // The field is first set to true and then overwritten by the argument, so its final
            // value is just autoHideMessage.
            this._AutoHideMessage = true;
            this._Message = message;
            this._AutoHideMessage = autoHideMessage;
        }

        #endregion

        #region public properties

        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._Message; }
        }

        public bool AutoHideMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._AutoHideMessage; }
        }

        #endregion

        #region public methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // This releases nothing, and calling it again leaves the flag true.
            this._IsDisposed = true;
        }

        public bool IsDisposed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._IsDisposed; }
        }

        #endregion

    }
}
