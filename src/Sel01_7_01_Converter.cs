using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// 起動条件の繋（AND / OR）表示（Sel01_7_01）。
    /// </summary>
    public class Sel01_7_01_Converter : IValueConverter
    {
        /// <summary>
        /// Returns an empty string, so the field shows blank instead of throwing, when value is
        /// null or not a SelectedItem, or when nType is outside the common connect list.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            string setItemValue = "";
            if (selItem == null)
            {
                return setItemValue;
            }
            // nType 0 = none (-), 1 = AND, 2 = OR.
            if (selItem.nType >= 0 && selItem.nType < MainWindow.m_CommonData.selItemOnConnect.Length)
            {
                // Only the first name of the entry is shown.
                setItemValue = MainWindow.m_CommonData.selItemOnConnect[selItem.nType].strName[0];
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
