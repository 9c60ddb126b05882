using System;
using GalaSoft.MvvmLight.Command;

namespace GalaSoft.MvvmLight.Helpers
{
    /// <summary>
    /// Defines the contract for generic functions.
    /// <para>Note that 'EventArgs converter' can also be used with these functions.</para>
    /// </summary>
    public interface IExecuteWithObjectAndResult
    {
        /// <summary>
        /// Invokes the referenced generic Func object with the given optional balue.
        /// </summary>
        /// <param name="parameter">This method's parameter will be cast or converted to the actual 'T' type of the targeted Func.</param>
        /// <returns>Results form invoketion referneced Func.</returns>
        object ExecuteWithObject(object parameter);
    }
}
