/*
 * Does the opposite of BooleanToVisibilityConverter: true gives Collapsed, while false and null
 * give Visible. ConvertBack returns true for every Visibility other than Visible.
 */
namespace Components.WindowsExt.Controls.Converter
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Runtime.CompilerServices;

    [ValueConversion(typeof(bool), typeof(bool))]
    public class BooleanToVisibilityInverseConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BooleanToVisibilityInverseConverter()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                return ((bool)value) ? Visibility.Collapsed : Visibility.Visible;
            }

            if (value == null)
            {
                // Null counts as false here, so an unset source shows the element.
                return Visibility.Visible;
            }

            // Values that are neither bool nor null pass through unchanged.
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Visibility)
            {
                // Hidden and Collapsed both map back to true, so Hidden gives true here where the
                // plain converter gives false.
                return ((Visibility)value) != Visibility.Visible;
            }

            return value;
        }
    }
}
