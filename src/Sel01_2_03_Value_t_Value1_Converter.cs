/*
 * Returns the first operand's text for the left slot of a two-sided ValueData condition (Symbol1 2
 * or 3 with a nonzero Symbol2). All other conditions and data types give an empty string, because
 * single-sided conditions place their value in the right slot, which the Value2 converter fills.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace WelvaVia
{
    public class Sel01_2_03_Value_t_Value1_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            SelectedItem selectedItem = (SelectedItem)value;
            int nval = 0;

            int.TryParse(selectedItem.nData.ToString(), out nval);

            string Value = "";

            // 値
            if (selectedItem.nData.GetType().ToString().Contains("ValueData") == true)
            {
                if (((ValueData)selectedItem.nData).Symbol1 == 3 || ((ValueData)selectedItem.nData).Symbol1 == 2)
                {
                    if (((ValueData)selectedItem.nData).Symbol2 != 0)
                    {
                        // Literal operands are fixed to one decimal regardless of Digit, so 3
                        // gives "3.0" and 2.46 gives "2.5". Types 1 or 2 and 3 or 4 name entry Id
                        // in signalTPSHOSU or signalEtherSHOSU. Any other type code leaves the
                        // text empty.
                        if (((ValueData)selectedItem.nData).Value1.Type == 0)
                        {
                            Value = ((ValueData)selectedItem.nData).Value1.Value.ToString("F1");
                        }
                        else if (((ValueData)selectedItem.nData).Value1.Type == 1 || ((ValueData)selectedItem.nData).Value1.Type == 2)
                        {
                            Value = MainWindow.m_CommonData.signalTPSHOSU[((ValueData)selectedItem.nData).Value1.Id].strName;
                        }
                        else if (((ValueData)selectedItem.nData).Value1.Type == 3 || ((ValueData)selectedItem.nData).Value1.Type == 4)
                        {
                            Value = MainWindow.m_CommonData.signalEtherSHOSU[((ValueData)selectedItem.nData).Value1.Id].strName;
                        }
                    }
                    else
                    {
                        Value = "";
                    }
                }
                else
                {
                    Value = "";
                }
            }
            return Value;
        }
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return parameter;
        }
    }
}
