using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// オフ条件１の信号名称パネル（Sel03_1_00）の表示。
    /// Shown for a plain signal or a fixed-name item (none, ON condition, IN, OUT, FLAG, TP, RUN,
    /// Ether, next barcode, next serial); hidden for the items with panels of their own: Multi 6,
    /// time 9, T1 10, T2 11, free 13, clock 14 and TP clock 15.
    /// </summary>
    public class Sel03_2_02_i_Visible_Converter : IValueConverter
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
