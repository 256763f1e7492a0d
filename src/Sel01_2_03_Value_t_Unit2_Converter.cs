/*
 * Returns selectedItem.Tima.Main_str as the unit for the second operand slot of a ValueData
 * condition whenever Symbol1 is 1 to 6. Symbol1 0, any other value, or non-ValueData data gives an
 * empty string.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace WelvaVia
{
    public class Sel01_2_03_Value_t_Unit2_Converter : IValueConverter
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
                    // Both branches give the same text, because this right-hand slot carries the
                    // unit whether it holds the second bound or the single compared value.
                    if (((ValueData)selectedItem.nData).Symbol1 == 3 || ((ValueData)selectedItem.nData).Symbol1 == 2)
                    {
                        Value_t = selectedItem.Tima.Main_str;
                    }
                    else if (((ValueData)selectedItem.nData).Symbol1 == 5 || ((ValueData)selectedItem.nData).Symbol1 == 4 || ((ValueData)selectedItem.nData).Symbol1 == 1 || ((ValueData)selectedItem.nData).Symbol1 == 6)
                    {
                        Value_t = selectedItem.Tima.Main_str;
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
