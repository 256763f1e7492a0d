using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// オフ条件２の信号名称パネル（Sel03_5_00）の表示。Same test as Sel03_2_02_i_Visible_Converter.
    /// </summary>
    public class Sel03_5_02_i_Visible_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            // A missing item shows nothing.
            if (selItem == null)
            {
                return Visibility.Collapsed;
            }
            if (!(selItem.nType == 6 || selItem.nType == 9 || selItem.nType == 10 || selItem.nType == 11 ||
                  selItem.nType == 13 || selItem.nType == 14 || selItem.nType == 15))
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
