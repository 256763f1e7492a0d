using System;
using System.Globalization;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// int の値が ConverterParameter と等しいとき true (RadioButton.IsChecked 用)。
    /// ConvertBack: true gives the parameter as an int; false leaves the source as it is.
    /// </summary>
    public class IntEqualsParameterConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && parameter != null && value.ToString() == parameter.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && (bool)value && int.TryParse(parameter?.ToString(), out int num))
            {
                return num;
            }
            return Binding.DoNothing;
        }
    }
}
