/*
 * A WPF user control whose constructor only loads its XAML-defined content, with no logic of its
 * own.
 */
#pragma warning disable
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Xml.Schema;
namespace MainProgram
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class GearDrawing2 : System.Windows.Controls.UserControl
	{

		public GearDrawing2()
		{
			// Builds the elements declared in the paired XAML, so named children are null until
			// this runs.
			InitializeComponent();
		}
	}
}
