using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// bool を反転して Visibility にする（true = Collapsed, false = Visible）。
    /// Used for the panel that greys out a program row that is not enabled.
    /// </summary>
    public class BoolToVisibility_Not_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && (bool)value)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        /// <summary>
        /// Display only: ConvertBack returns the converter parameter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Visible means false, anything else true.
            return !(value is Visibility && (Visibility)value == Visibility.Visible);
        }
    }
}
