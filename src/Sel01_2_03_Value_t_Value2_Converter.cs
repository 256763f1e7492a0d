/*
 * Returns the operand text for the right slot of a ValueData condition. A two-sided condition
 * (Symbol1 2 or 3 with a nonzero Symbol2) shows its second operand. Every other condition shows
 * its first operand, including Symbol1 values that have no symbol. Both operands are rendered the
 * same way: literals with one decimal, and signal operands by name from the decimal signal tables.
 * Non-ValueData data gives an empty string.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace WelvaVia
{
    public class Sel01_2_03_Value_t_Value2_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            SelectedItem selectedItem = (SelectedItem)value;
            int nval = 0;

            int.TryParse(selectedItem.nData.ToString(), out nval);

            string Value_t = "";

            // 値
            if (selectedItem.nData.GetType().ToString().Contains("ValueData") == true)
            {
                if (((ValueData)selectedItem.nData).Symbol1 == 3 || ((ValueData)selectedItem.nData).Symbol1 == 2)
                {
                    if (((ValueData)selectedItem.nData).Symbol2 != 0)
                    {
                        // A literal gets one fixed decimal, so 7 shows as "7.0". Types 1 or 2 read
                        // signalTPSHOSU[Id], and 3 or 4 read signalEtherSHOSU[Id]. Unknown codes
                        // give empty text.
                        if (((ValueData)selectedItem.nData).Value2.Type == 0)
                        {
                            Value_t = ((ValueData)selectedItem.nData).Value2.Value.ToString("F1");
                        }
                        else if (((ValueData)selectedItem.nData).Value2.Type == 1 || ((ValueData)selectedItem.nData).Value2.Type == 2)
                        {
                            Value_t = MainWindow.m_CommonData.signalTPSHOSU[((ValueData)selectedItem.nData).Value2.Id].strName;
                        }
                        else if (((ValueData)selectedItem.nData).Value2.Type == 3 || ((ValueData)selectedItem.nData).Value2.Type == 4)
                        {
                            Value_t = MainWindow.m_CommonData.signalEtherSHOSU[((ValueData)selectedItem.nData).Value2.Id].strName;
                        }
                    }
                    else if (((ValueData)selectedItem.nData).Value1.Type == 0)
                    {
                        Value_t = ((ValueData)selectedItem.nData).Value1.Value.ToString("F1");
                    }
                    else if (((ValueData)selectedItem.nData).Value1.Type == 2 || ((ValueData)selectedItem.nData).Value1.Type == 1)
                    {
                        Value_t = MainWindow.m_CommonData.signalTPSHOSU[((ValueData)selectedItem.nData).Value1.Id].strName;
                    }
                    else if (((ValueData)selectedItem.nData).Value1.Type == 4 || ((ValueData)selectedItem.nData).Value1.Type == 3)
                    {
                        Value_t = MainWindow.m_CommonData.signalEtherSHOSU[((ValueData)selectedItem.nData).Value1.Id].strName;
                    }
                }
                else
                {
                    // Any Symbol1 other than 2 or 3, including 0, still shows the first operand
                    // here, even though the symbol converter gives no symbol for 0.
                    if (((ValueData)selectedItem.nData).Value1.Type == 0)
                    {
                        Value_t = ((ValueData)selectedItem.nData).Value1.Value.ToString("F1");
                    }
                    else if (((ValueData)selectedItem.nData).Value1.Type == 1 || ((ValueData)selectedItem.nData).Value1.Type == 2)
                    {
                        Value_t = MainWindow.m_CommonData.signalTPSHOSU[((ValueData)selectedItem.nData).Value1.Id].strName;
                    }
                    else if (((ValueData)selectedItem.nData).Value1.Type == 3 || ((ValueData)selectedItem.nData).Value1.Type == 4)
                    {
                        Value_t = MainWindow.m_CommonData.signalEtherSHOSU[((ValueData)selectedItem.nData).Value1.Id].strName;
                    }
                }
            }
            return Value_t;
        }
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return parameter;
        }
    }
}
