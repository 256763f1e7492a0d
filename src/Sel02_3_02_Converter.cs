using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// 時刻的条件「カウントすると」の時間種別表示（Sel02_3_02）。
    /// </summary>
    public class Sel02_3_02_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            string setItemValue = "";
            if (selItem == null)
            {
                return setItemValue;
            }
            // nType 0 = direct value, 1 = T1, 2 = T2.
            if (selItem.nType >= 0 && selItem.nType < MainWindow.m_CommonData.selItemOnTime.Length)
            {
                setItemValue = MainWindow.m_CommonData.selItemOnTime[selItem.nType].strName[0];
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
