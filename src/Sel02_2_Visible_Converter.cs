using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// 時刻的条件「し続けると」のパネル（Sel02_2_00）の表示。
    /// selItemOnSituation.nType: 0 = then, 1 = continue, 2 = count.
    /// </summary>
    public class Sel02_2_Visible_Converter : IValueConverter
    {
        /// <summary>
        /// Shows the panel only for nType 1 (continue). A null value, a value of another type or
        /// any other nType collapses it, so an unset situation hides the panel.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            if (selItem != null && selItem.nType == 1)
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
