using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// カウント値（nCountNum）の表示。
    /// Counts are whole numbers (ONCommand_Joutai sends (int)Value), so the integer lists are used.
    /// </summary>
    public class Sel02_1_03_Converter_c : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ValueData_DirectOrHensu data = value as ValueData_DirectOrHensu;
            string setItemValue = "";
            if (data == null)
            {
                return setItemValue;
            }
            // Type 0 is a literal value. Types 1 and 2 take a name from the TP integer list,
            // and types 3 and 4 from the Ether integer list, as in the Sel01_2_03 value converters.
            if (data.Type == 0)
            {
                setItemValue = ((int)data.Value).ToString();
            }
            else if (data.Type == 1 || data.Type == 2)
            {
                setItemValue = MainWindow.m_CommonData.signalTPSEISU[data.Id].strName;
            }
            else if (data.Type == 3 || data.Type == 4)
            {
                setItemValue = MainWindow.m_CommonData.signalEtherSEISU[data.Id].strName;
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
