/*
 * Maps a bool to Visibility for WPF bindings: true gives Visible, while false and null give
 * Collapsed. ConvertBack turns Visible into true and Hidden or Collapsed into false.
 */
namespace Components.WindowsExt.Controls.Converter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows;
    using System.Runtime.CompilerServices;

    [ValueConversion(typeof(bool), typeof(bool))]
    public class BooleanToVisibilityConverter : IValueConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BooleanToVisibilityConverter()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                return ((bool)value) ? Visibility.Visible : Visibility.Collapsed;
            }

            if (value == null)
            {
                return Visibility.Collapsed;
            }

            // Values that are neither bool nor null pass through unchanged.
            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Visibility)
            {
                // Example: false goes out as Collapsed and comes back as false, and a Hidden value
                // from the target also reads as false.
                return ((Visibility)value) == Visibility.Visible;
            }
            
            return value;
        }
    }
}
