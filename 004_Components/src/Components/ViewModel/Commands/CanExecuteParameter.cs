using System.Text;

namespace Components.ViewModel.Commands
{
    /// <summary>
    /// Can-execute result built by chaining conditions: the result is the AND of all conditions,
    /// the reason collects the reasons of the false ones, each followed by CRLF.
    /// </summary>
    public class CanExecuteParameter : ICanExecuteParameter
    {
        private bool _canExecute = true;
        private readonly StringBuilder _canNotExecuteReason = new StringBuilder();

        private CanExecuteParameter()
        {
        }

        /// <summary>
        /// A result that can execute, with no reason.
        /// </summary>
        public static CanExecuteParameter Create()
        {
            return new CanExecuteParameter();
        }

        public CanExecuteParameter AddCanExecute(bool condition, string reason)
        {
            if (!condition)
            {
                _canExecute = false;
                _canNotExecuteReason.Append(reason).Append("\r\n");
            }

            return this;
        }

        public string GetCanNotExecuteReason()
        {
            return _canNotExecuteReason.ToString();
        }

        public bool GetResult()
        {
            return _canExecute;
        }
    }
}
