using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// オフ条件の Multi / 自由入力の ON/OFF 表示（Sel03_10_02 / Sel03_11_02）。
    /// A free item (13) uses the match captions (一致 / 不一致), as the OffSelSwitch match screen
    /// does; a Multi item uses the plain ON/OFF captions.
    /// </summary>
    public class Sel03_10_02_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            string setItemValue = "";
            if (selItem == null || !(selItem.nData is int))
            {
                return setItemValue;
            }
            int n = (int)selItem.nData;
            if (selItem.nType == 13)
            {
                if (n >= 0 && n < MainWindow.m_CommonData.selItemOnSwitch1_Match.Length)
                {
                    setItemValue = MainWindow.m_CommonData.selItemOnSwitch1_Match[n].strName[0];
                }
            }
            else if (n >= 0 && n < MainWindow.m_CommonData.selItemOffSwitch1.Length)
            {
                setItemValue = MainWindow.m_CommonData.selItemOffSwitch1[n].strName[0];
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
