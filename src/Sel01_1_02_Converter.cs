using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// 起動条件１の ON/OFF 表示（Sel01_1_02）。
    /// </summary>
    public class Sel01_1_02_Converter : IValueConverter
    {
        /// <summary>The ON/OFF list this part of the row picks from.</summary>
        protected virtual SelectItem[] Switches
        {
            get { return MainWindow.m_CommonData.selItemOnSwitch1; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            string setItemValue = "";
            if (selItem == null || selItem.nData == null)
            {
                return setItemValue;
            }
            // nData holds the index into the switch list (Switches): 1 = ON, 2 = OFF. Other data types show nothing.
            if (selItem.nData is int)
            {
                int n = (int)selItem.nData;
                if (n >= 0 && n < Switches.Length)
                {
                    setItemValue = Switches[n].strName[0];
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
