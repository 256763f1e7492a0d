using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// 出力 ON/OFF パターン表示（Sel04_0_01）。
    /// </summary>
    public class Sel04_0_01_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            string setItemValue = "";
            if (selItem == null)
            {
                return setItemValue;
            }
            // nType 0 = ON, 1 to 3 = ON/OFF repeat patterns 1 to 3.
            if (selItem.nType >= 0 && selItem.nType < MainWindow.m_CommonData.selItemOnOffPettern.Length)
            {
                setItemValue = MainWindow.m_CommonData.selItemOnOffPettern[selItem.nType].strName[0];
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
