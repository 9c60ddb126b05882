/*
 * Code-behind for a WPF user control whose constructor only builds the layout declared in its
 * XAML.
 */
using System.Runtime.CompilerServices;

namespace MainProgram.MainWindow.Components.Shaft
{
    public partial class ShaftView : System.Windows.Controls.UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShaftView()
        {
            InitializeComponent();
        }
    }
}
