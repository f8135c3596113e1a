/*
 * Inverts a boolean for one-way XAML bindings, and any input that is not a bool, including null,
 * yields false.
 */
using System;
using Xamarin.Forms;

namespace FleetManagerApp.Converter
{
    /// <summary>
    /// Class to inverse a Boolean in Xaml
    /// </summary>
    public class BooleanInverseConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // For example, true gives false, false gives true, and null gives false.
            return value is bool ? !(bool)value : false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
