using System;
using System.Globalization;
using System.Windows.Data;

namespace MainProgram.Styles
{
    /// <summary>
    /// Binds a radio button to an enum property: checked when the value's name equals the
    /// converter parameter; checking it sets the property to that member.
    /// </summary>
    public class EnumToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && string.Equals(value.ToString(), parameter as string, StringComparison.Ordinal);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && (bool)value)
            {
                return Enum.Parse(targetType, (string)parameter);
            }
            return Binding.DoNothing;
        }
    }
}
