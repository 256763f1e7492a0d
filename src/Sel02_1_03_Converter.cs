using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// 時間値（dTime1 / dTime2 / dTime3）の表示。
    /// Times carry one decimal place, the resolution the device uses (TimeCommand sends tenths).
    /// </summary>
    public class Sel02_1_03_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ValueData_DirectOrHensu data = value as ValueData_DirectOrHensu;
            string setItemValue = "";
            if (data == null)
            {
                return setItemValue;
            }
            // Type 0 is a literal value. Types 1 and 2 take a name from the TP decimal list,
            // and types 3 and 4 from the Ether decimal list, as in the Sel01_2_03 value converters.
            if (data.Type == 0)
            {
                setItemValue = data.Value.ToString("F1");
            }
            else if (data.Type == 1 || data.Type == 2)
            {
                setItemValue = MainWindow.m_CommonData.signalTPSHOSU[data.Id].strName;
            }
            else if (data.Type == 3 || data.Type == 4)
            {
                setItemValue = MainWindow.m_CommonData.signalEtherSHOSU[data.Id].strName;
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
