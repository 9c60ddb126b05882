/*
 * Holds a fixed can-execute answer with a reason text, and Combine merges several answers into
 * one.
 */
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;

namespace Components.ViewModel.Commands
{

    public class BasicCanExecuteParameter : ICanExecuteParameter
    {
        private readonly bool _canExecute;
        private readonly string _canNotExecuteReason;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BasicCanExecuteParameter(bool canExecute, string canNotExecuteReason)
        {
            _canExecute = canExecute;
            _canNotExecuteReason = canNotExecuteReason;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCanNotExecuteReason()
        {
            return _canNotExecuteReason;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetResult()
        {
            return _canExecute;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ICanExecuteParameter Combine(List<ICanExecuteParameter> childResults)
        {
            bool result = true;
            StringBuilder tSb = new StringBuilder();

            foreach (ICanExecuteParameter canExecuteResult in childResults)
            {
                // The combined answer is true only when every child is true; an empty list gives
                // true with an empty reason.
                if (!canExecuteResult.GetResult())
                {
                    result = false;
                    // Each failing child's reason is followed by CRLF, so two failures with
                    // reasons A and B give "A\r\nB\r\n".
                    tSb.Append(canExecuteResult.GetCanNotExecuteReason()).Append("\r\n");
                }
            }

            return new BasicCanExecuteParameter(result, tSb.ToString());
        }
    }
}
