/*
 * Holds a warning text for the user and a WarnUserMessageType. The constructor sets both through
 * the property setters, and both stay writable afterwards.
 */
namespace Components.ViewModel.Messages
{
    using System.Runtime.CompilerServices;

    public class WarnUserMessage
    {
        #region private fields

        private string _Message;
        private WarnUserMessageType _Type;

        #endregion

        #region public properties

        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._Message; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._Message = value; }
        }

        public WarnUserMessageType Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._Type; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._Type = value; }
        }

        #endregion

        #region constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WarnUserMessage(string message, WarnUserMessageType type = WarnUserMessageType.WarningMessage)
        {
            this.Message = message;
            this.Type = type;
        }

        #endregion
    }
}
