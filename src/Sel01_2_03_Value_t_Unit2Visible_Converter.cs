using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// タイマ値の第２単位（Sel01_2_03_Time_Unit2）の表示。
    /// The second value text is always filled for a timer item (Sel01_2_03_Value_t_Value2_Converter),
    /// so its unit is shown whenever the item holds a ValueData.
    /// </summary>
    public class Sel01_2_03_Value_t_Unit2Visible_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            if (selItem == null || !(selItem.nData is ValueData))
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
            return parameter;
        }
    }
}
