/*
 * Builds a compact condition text for items of nType 13 or 15. It starts with the first operand,
 * and when Symbol is nonzero it appends the symbol from BarcodeItemSymbol and then the second
 * operand, with no spaces between them. Operands are whole-number text from the integer signal
 * tables. Other kinds give an empty string.
 */
using System;
using System.Windows.Data;

namespace WelvaVia
{
    public class Sel01_6_03_Value_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            SelectedItem selectedItem = (SelectedItem)value;

            string Value = "";
            // For these kinds nData must be a BarcodeData or a derived type, because the cast
            // below throws InvalidCastException otherwise.
            if (selectedItem.nType == 15 || selectedItem.nType == 13)
            {
                // A ValueData (kind 13) is a BarcodeData too.
                BarcodeData data = (BarcodeData)selectedItem.nData;

                // Type 0 prints the literal with default formatting, and 1 or 2 and 3 or 4 name
                // entry Id in signalTPSEISU or signalEtherSEISU. Any other code leaves the text
                // empty.
                if (data.Value1.Type == 0)
                {
                    Value = data.Value1.Value.ToString();
                }
                else if (data.Value1.Type == 1 || data.Value1.Type == 2)
                {
                    Value = MainWindow.m_CommonData.signalTPSEISU[data.Value1.Id].strName;
                }
                else if (data.Value1.Type == 3 || data.Value1.Type == 4)
                {
                    Value = MainWindow.m_CommonData.signalEtherSEISU[data.Value1.Id].strName;
                }
                // Symbol 0 means there is no second part. For example, literal 10, Symbol 1 and
                // literal 20 give "10", then BarcodeItemSymbol[1].strName[0], then "20", with no
                // spaces.
                if (data.Symbol != 0)
                {
                    Value += MainWindow.m_CommonData.BarcodeItemSymbol[data.Symbol].strName[0];
                    if (((BarcodeData)selectedItem.nData).Value2.Type == 0)
                    {
                        Value += data.Value2.Value.ToString();
                    }
                    else if (((BarcodeData)selectedItem.nData).Value2.Type == 2 || ((BarcodeData)selectedItem.nData).Value2.Type == 1)
                    {
                        Value += MainWindow.m_CommonData.signalTPSEISU[data.Value2.Id].strName;
                    }
                    else if (((BarcodeData)selectedItem.nData).Value2.Type == 4 || ((BarcodeData)selectedItem.nData).Value2.Type == 3)
                    {
                        Value += MainWindow.m_CommonData.signalEtherSEISU[data.Value2.Id].strName;
                    }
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
