/*
 * Code-behind for a WPF user control; its constructor only loads the XAML-defined content.
 */
using System.Runtime.CompilerServices;
using System.Windows.Controls;

namespace MainProgram.MainWindow.Components.Empty
{
    public partial class EmptyProjectView : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EmptyProjectView()
        {
            this.InitializeComponent();
        }
    }
}
