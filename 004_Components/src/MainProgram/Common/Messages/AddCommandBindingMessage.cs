/*
 * Carries one WPF CommandBinding to a receiver, which can read it only inside this assembly.
 */
namespace MainProgram.Common.Messages
{
    public class AddCommandBindingMessage
    {
        #region Constructors

        public AddCommandBindingMessage(System.Windows.Input.CommandBinding binding)
        {
            Binding = binding;
        }

        #endregion

        #region Properties

        internal System.Windows.Input.CommandBinding Binding { get; set; }

        #endregion
    }
}
