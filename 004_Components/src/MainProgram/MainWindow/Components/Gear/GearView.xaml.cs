/*
 * Code-behind of the gear view; it only loads the XAML layout.
 */
using System.Windows.Controls;

namespace MainProgram.MainWindow.Components.Gear
{
    public partial class GearView : UserControl
    {
        public GearView()
        {
            InitializeComponent();
        }
    }
}
