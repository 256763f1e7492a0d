using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// 時刻的条件「し続けると」の状態表示（Sel02_2_01）。
    /// </summary>
    public class Sel02_2_01_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            string setItemValue = "";
            if (selItem == null)
            {
                return setItemValue;
            }
            // nType 0 = then, 1 = continue, 2 = count.
            if (selItem.nType >= 0 && selItem.nType < MainWindow.m_CommonData.selItemOnSituation.Length)
            {
                setItemValue = MainWindow.m_CommonData.selItemOnSituation[selItem.nType].strName[0];
            }
            return setItemValue;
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
