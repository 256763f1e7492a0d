/*
 * Gives only the comparison part of a value condition, without operands. Text is produced for
 * items of nType 10 whose nData is a ValueData, and every other item yields an empty string.
 * Symbols come from MainWindow.m_CommonData.ValueItemSymbol, mixed with the text MessageMake gives
 * for 値, and each result ends in a space so an operand can follow it.
 */
using System;
using System.Windows.Data;

namespace WelvaVia
{
    public class Sel01_2_03_Value_t_Symbol_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            SelectedItem selectedItem = (SelectedItem)value;
            int nval = 0;

            int.TryParse(selectedItem.nData.ToString(), out nval);

            string Value = "";

            // Only nType 10 is handled, and the is test returns empty for non-ValueData data
            // before any cast.
            if (selectedItem.nType == 10)
            {
                if (!(selectedItem.nData is ValueData))
                {
                    return Value;
                }

                // When Symbol2 is nonzero, the text is a space, the symbol of Symbol1, 値, the
                // symbol of Symbol2 and a space, so it fits between two operands. When Symbol2 is
                // 0, Symbol1 3 uses entry 5 and Symbol1 2 uses entry 4.
                if (((ValueData)selectedItem.nData).Symbol1 == 3 || ((ValueData)selectedItem.nData).Symbol1 == 2)
                {
                    if (((ValueData)selectedItem.nData).Symbol2 != 0)
                    {
                        Value = " " + MainWindow.m_CommonData.ValueItemSymbol[((ValueData)selectedItem.nData).Symbol1].strName[0] + " " + Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[((ValueData)selectedItem.nData).Symbol2].strName[0] + " ";
                    }
                    else if (((ValueData)selectedItem.nData).Symbol1 == 3)
                    {
                        Value = Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[5].strName[0] + " ";
                    }
                    else if (((ValueData)selectedItem.nData).Symbol1 == 2)
                    {
                        Value = Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[4].strName[0] + " ";
                    }
                }
                else if (((ValueData)selectedItem.nData).Symbol1 == 1 || ((ValueData)selectedItem.nData).Symbol1 == 6)
                {
                    Value = Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[((ValueData)selectedItem.nData).Symbol1].strName[0] + " ";
                }
                else if (((ValueData)selectedItem.nData).Symbol1 == 5)
                {
                    Value = Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[3].strName[0] + " ";
                }
                else if (((ValueData)selectedItem.nData).Symbol1 == 4)
                {
                    Value = Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[2].strName[0] + " ";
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
