using System.Linq;
using System.Windows;

namespace System.Windows.Interactivity
{
    /// <summary>
    /// Defines a attached object.
    /// </summary>
    public interface IAttachedObject
    {
        /// <summary>
        /// Gets the associated object.
        /// </summary>
        DependencyObject AssociatedObject { get; }

        /// <summary>
        /// Attaches the specified object.
        /// </summary>
        /// <param name="dependencyObject"></param>
        void Attach(DependencyObject dependencyObject);
        /// <summary>
        /// Detaches this instance from its associated object.
        /// </summary>
        void Detach();
    }
}
