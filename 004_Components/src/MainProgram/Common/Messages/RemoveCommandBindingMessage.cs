/*
 * Names one CommandBinding to take off the main window. ApplicationWindow handles this message by
 * removing the binding from its CommandBindings on the dispatcher.
 */
using System.Windows.Input;

namespace MainProgram.Common.Messages
{
    public class RemoveCommandBindingMessage
    {
        private CommandBinding _Binding;

        public RemoveCommandBindingMessage(CommandBinding binding)
        {
            this._Binding = binding;
        }

        internal CommandBinding Binding
        {
            get
            {
                return this._Binding;
            }
            set
            {
                this._Binding = value;
            }
        }
    }
}
