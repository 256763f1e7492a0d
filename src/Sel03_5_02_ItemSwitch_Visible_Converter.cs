using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// オフ条件２の ON/OFF（Sel03_5_02）の表示。
    /// Shown when the item keeps an ON/OFF code and is not one of the items with their own panel.
    /// </summary>
    public class Sel03_5_02_ItemSwitch_Visible_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            if (selItem == null || selItem.nData == null)
            {
                return Visibility.Collapsed;
            }
            // Only items that keep an ON/OFF code in nData (1 = ON, 2 = OFF) show the switch. Value items
            // hold a ValueData, BarcodeData or ValueData_DirectOrHensu instead, and "none" holds 0.
            if (selItem.nData is int && ((int)selItem.nData == 1 || (int)selItem.nData == 2) &&
                !(selItem.nType == 6 || selItem.nType == 9 || selItem.nType == 10 || selItem.nType == 11 ||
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
