/*
 * Carries the settings for a confirmation box, built from the WPF MessageBox enumerations, and
 * holds its answer. The creator passes the text, caption, button set and icon to the constructor.
 * Result is left for whoever handles the request to fill, and the creator reads it afterwards.
 * Every property has a public setter, so any value can still change after construction.
 */
namespace Components.ViewModel.Messages
{
    using System.Runtime.CompilerServices;
    using System.Windows;

    public class ConfirmDialogRequestMessage
    {
        #region private fields

        private string _Message;
        private string _Caption;
        private MessageBoxButton _Buttons;
        private MessageBoxImage _Symbol;
        /// <summary>
        /// The constructor never sets this field, so it holds MessageBoxResult.None, the
        /// enumeration's zero value, until a setter call stores the chosen button.
        /// </summary>
        private MessageBoxResult _Result;

        #endregion

        #region constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfirmDialogRequestMessage(string message, string caption, MessageBoxButton buttons, MessageBoxImage symbol)
        {
            // The four display values are stored as given with no checks, so a null message or
            // caption reaches whoever shows the box.
            this._Message = message;
            this._Caption = caption;
            this._Buttons = buttons;
            this._Symbol = symbol;
        }

        #endregion

        #region public properties

        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._Message; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._Message = value; }
        }

        public string Caption
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._Caption; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._Caption = value; }
        }

        public MessageBoxButton Buttons
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._Buttons; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._Buttons = value; }
        }

        public MessageBoxImage Symbol
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._Symbol; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._Symbol = value; }
        }

        public MessageBoxResult Result
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._Result; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._Result = value; }
        }

        #endregion
    }
}
