using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// 起動条件の信号名称ラベル（Sel01_1_01 / Sel01_8_01）の表示。
    /// Shown for items that are a plain signal or a fixed-name item (none, IN, OUT, FLAG, RUN,
    /// INIT, Ether, TP, cycle, signal change and the status items); hidden for the function
    /// items, which have panels of their own: Multi 4, timer 10, counter 11, free 12, serial 13,
    /// clock 14, barcode 15 and TP clock 22.
    /// </summary>
    public class Sel01_1_i_Visible_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            // A missing item shows nothing.
            if (selItem == null)
            {
                return Visibility.Collapsed;
            }
            if (!(selItem.nType == 4 || selItem.nType == 10 || selItem.nType == 11 || selItem.nType == 12 ||
                  selItem.nType == 13 || selItem.nType == 14 || selItem.nType == 15 || selItem.nType == 22))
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
