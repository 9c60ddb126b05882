/*
 * WPF user control with a bindable Command dependency property of type RelayInfoCommand, which is
 * null by default.
 */
using System.Windows;
using System.Windows.Controls;

namespace Components.ViewModel.Commands
{
    public partial class CanExecuteInformationView : UserControl
    {
        public static readonly DependencyProperty CommandProperty;

		static CanExecuteInformationView()
		{
			CommandProperty = DependencyProperty.Register("Command", typeof(RelayInfoCommand), typeof(CanExecuteInformationView), new PropertyMetadata(null));
		}

		public CanExecuteInformationView() : base()
		{
			InitializeComponent();
		}

		public RelayInfoCommand Command
		{
			get
			{
				// The CLR property only wraps GetValue and SetValue, so values set through
				// bindings do not pass through it.
				return (RelayInfoCommand)GetValue(CommandProperty);
			}

			set
			{
				SetValue(CommandProperty, value);
			}
		}
   }
}
