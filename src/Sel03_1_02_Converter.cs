using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// オフ条件１の ON/OFF 表示（Sel03_1_02）。
    /// </summary>
    public class Sel03_1_02_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            string setItemValue = "";
            if (selItem == null || selItem.nData == null)
            {
                return setItemValue;
            }
            // nData holds the index into the selItemOffSwitch1 list: 1 = ON, 2 = OFF. Other data types show nothing.
            if (selItem.nData is int)
            {
                int n = (int)selItem.nData;
                if (n >= 0 && n < MainWindow.m_CommonData.selItemOffSwitch1.Length)
                {
                    setItemValue = MainWindow.m_CommonData.selItemOffSwitch1[n].strName[0];
                }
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
