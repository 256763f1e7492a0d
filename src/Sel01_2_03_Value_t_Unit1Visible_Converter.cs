using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// タイマ値の第１単位（Sel01_2_03_Time_Unit1）の表示。
    /// The first value and its unit are shown only in the two-sided form (symbol 2 or 3 with a
    /// second symbol), the same test Sel01_2_03_Value_t_Value1_Converter uses for the value.
    /// </summary>
    public class Sel01_2_03_Value_t_Unit1Visible_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            if (selItem == null || !(selItem.nData is ValueData))
            {
                return Visibility.Collapsed;
            }
            if ((((ValueData)selItem.nData).Symbol1 == 3 || ((ValueData)selItem.nData).Symbol1 == 2) && ((ValueData)selItem.nData).Symbol2 != 0)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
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
