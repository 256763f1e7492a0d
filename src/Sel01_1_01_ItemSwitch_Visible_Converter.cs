using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// 起動条件の ON/OFF（Sel01_1_02 / Sel01_8_02）の表示。
    /// Shown for a plain signal with an ON/OFF code; the function items (Multi, free, barcode and
    /// the others with their own panels) show their switch inside their panel.
    /// </summary>
    public class Sel01_1_01_ItemSwitch_Visible_Converter : IValueConverter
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
                !(selItem.nType == 4 || selItem.nType == 10 || selItem.nType == 11 || selItem.nType == 12 ||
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
