using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// 時刻的条件の時間値（Sel02_1_03 / Sel02_2_03 / Sel02_3_03）の表示。
    /// The time value is entered only for the direct choice (selItemOnTime.nType 0); T1 and T2 take
    /// their time from elsewhere, so the value is hidden for them.
    /// </summary>
    public class Sel02_1_02_d_Visible_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            if (selItem != null && selItem.nType == 0)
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
