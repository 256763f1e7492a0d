using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// オフ条件の Multi / 自由入力パネル（Sel03_10_00 / Sel03_11_00）の表示: types 6 (Multi) and
    /// 13 (free), the items whose ON/OFF is chosen through the match screen.
    /// </summary>
    public class Sel03_2_02_m_Visible_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            // A missing item shows nothing.
            if (selItem == null)
            {
                return Visibility.Collapsed;
            }
            if (selItem.nType == 6 || selItem.nType == 13)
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
