/*
 * An empty class whose only member is a parameterless constructor that does nothing.
 */
using System.Runtime.CompilerServices;

namespace MainProgram.MainWindow.Components.Shaft
{
    public class SahftView
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SahftView()
        {
        }
    }
}
