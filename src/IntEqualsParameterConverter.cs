using System;
using System.Globalization;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// int の値が ConverterParameter と等しいとき true (RadioButton.IsChecked 用)。
    /// ConvertBack: true gives the parameter as an int; false gives UncheckedValue, or leaves the
    /// source as it is when UncheckedValue is not set.
    /// </summary>
    public class IntEqualsParameterConverter : IValueConverter
    {
        /// <summary>
        /// Value written back when unchecked, for a CheckBox or toggle on a 0/1 setting. Not set
        /// for radio buttons: unchecking one of them changes nothing.
        /// </summary>
        public string UncheckedValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null && parameter != null && value.ToString() == parameter.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && int.TryParse((bool)value ? parameter?.ToString() : UncheckedValue, out int num))
            {
                // A long setting (INorDEC) takes a long.
                return targetType == typeof(long) ? (object)(long)num : num;
            }
            return Binding.DoNothing;
        }
    }
}
