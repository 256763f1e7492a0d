using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// TP時刻（TP clock, type 22）のパネル（Sel01_10_00）の表示。
    /// </summary>
    public class Sel01_1_ttp_Visible_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            // A missing item shows nothing.
            if (selItem == null)
            {
                return Visibility.Collapsed;
            }
            if (selItem.nType == 22)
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
