/*
 * Returns selectedItem.Tima.Main_str as the unit text for the first operand slot, but only when a
 * ValueData condition is two-sided (Symbol1 2 or 3 with a nonzero Symbol2). Every other case
 * yields an empty string.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace WelvaVia
{
    public class Sel01_2_03_Value_t_Unit1_Converter : IValueConverter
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
                    // When Symbol2 is 0, the single operand sits after the symbol, so this slot
                    // shows no unit and the Unit2 converter supplies it instead.
                    if (((ValueData)selectedItem.nData).Symbol2 != 0)
                        {
                            Value_t = selectedItem.Tima.Main_str;
                        }
                        else if (((ValueData)selectedItem.nData).Symbol1 == 3)
                        {
                        Value_t = "";
                        }
                        else
                        {
                        Value_t = "";
                        }
                    
                }
                else 
                {
                    Value_t = "";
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
