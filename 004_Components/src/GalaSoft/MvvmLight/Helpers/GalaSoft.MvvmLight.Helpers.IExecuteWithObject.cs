using System;

#if !NETFX_CORE
using GalaSoft.MvvmLight.Command;
#endif

namespace GalaSoft.MvvmLight.Helpers
{
    /// <summary>
    /// Defines the contract for generic actions.
    /// <para>Note that 'EventArgs converter' can also be used with these actions.</para>
    /// </summary>
    public interface IExecuteWithObject
    {
#if !NETFX_CORE
        /// <summary>
        /// Gets the target instance.
        /// <para>Will always hold a valid value for 'standard' methods, but its value will be</para>
        /// <para>null for static methods and delegates.</para>
        /// </summary>
        object Target
        {
            get;
        }
#endif

        /// <summary>
        /// Invokes the referenced generic Action object with the given optional balue.
        /// </summary>
        /// <param name="parameter">This method's parameter will be cast or converted to the actual 'T' type of the targeted Action.</param>
        void ExecuteWithObject(object parameter);
        void MarkForDeletion();
    }
}
