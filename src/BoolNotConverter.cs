using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// bool を反転する。A non-bool value gives false.
    /// </summary>
    public class BoolNotConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                return !(bool)value;
            }
            return false;
        }

        /// <summary>
        /// Display only: ConvertBack returns the converter parameter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool)
            {
                return !(bool)value;
            }
            return false;
        }
    }
}
