/*
 * Builds one line of text for a WPF binding that describes a value condition held in a
 * SelectedItem. The first and second operands are turned into text, then joined with symbols from
 * MainWindow.m_CommonData.ValueItemSymbol and with the texts MessageMake gives for 値 and 回.
 * Operands come from the integer signal tables signalTPSEISU and signalEtherSEISU, and literal
 * numbers use default formatting. Text is produced only for nType 10, 11 and 13 whose nData type
 * name contains ValueData. Every other item yields an empty string.
 */
using System;
using System.Linq;
using System.Windows.Data;


namespace WelvaVia
{
    public class Sel01_2_03_Value_c_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The binding must pass a SelectedItem; the cast throws InvalidCastException for any
            // other object.
            SelectedItem selectedItem = (SelectedItem)value;
            int nval = 0;

            int.TryParse(selectedItem.nData.ToString(), out nval);

            string Value_c = "";
            string Value = "";
            // １値設定
            if (selectedItem.nData.GetType().ToString().Contains("ValueData"))
            {
                if (((ValueData)selectedItem.nData).Value1.Type == 0)
                {
                    Value = ((ValueData)selectedItem.nData).Value1.Value.ToString();
                }
                else if (((ValueData)selectedItem.nData).Value1.Type == 1 || ((ValueData)selectedItem.nData).Value1.Type == 2)
                {
                    Value = MainWindow.m_CommonData.signalTPSEISU[((ValueData)selectedItem.nData).Value1.Id].strName;
                }
                else if (((ValueData)selectedItem.nData).Value1.Type == 3 || ((ValueData)selectedItem.nData).Value1.Type == 4)
                {
                    Value = MainWindow.m_CommonData.signalEtherSEISU[((ValueData)selectedItem.nData).Value1.Id].strName;
                }
            }
            // ２値設定
            string Value2 = "";
            // Value2 is filled the same way from the second operand, and it appears only in the
            // two-sided form below.
            if (selectedItem.nData.GetType().ToString().Contains("ValueData"))
            {
                if (((ValueData)selectedItem.nData).Value2.Type == 0)
                {
                    Value2 = ((ValueData)selectedItem.nData).Value2.Value.ToString();
                }
                else if (((ValueData)selectedItem.nData).Value2.Type == 2 || ((ValueData)selectedItem.nData).Value2.Type == 1)
                {
                    Value2 = MainWindow.m_CommonData.signalTPSEISU[((ValueData)selectedItem.nData).Value2.Id].strName;
                }
                else if (((ValueData)selectedItem.nData).Value2.Type == 4 || ((ValueData)selectedItem.nData).Value2.Type == 3)
                {
                    Value2 = MainWindow.m_CommonData.signalEtherSEISU[((ValueData)selectedItem.nData).Value2.Id].strName;
                }
            }

            // 値
            if (selectedItem.nData.GetType().ToString().Contains("ValueData"))
            {
                if (selectedItem.nType == 11 || selectedItem.nType == 10 || selectedItem.nType == 13)
                {
                    // When Symbol1 is 2 or 3 and Symbol2 is nonzero, the text has the two-sided
                    // form: Value, 回, symbol of Symbol1, 値, symbol of Symbol2, Value2, 回. When
                    // Symbol2 is 0, Symbol1 3 is shown with symbol entry 5 and Symbol1 2 with
                    // entry 4, with the value after the symbol. For example, Symbol1 2, Symbol2 0
                    // and literal 5 give the 値 text, entry 4's symbol, then "5" and the 回 text.
                    if (((ValueData)selectedItem.nData).Symbol1 == 3 || ((ValueData)selectedItem.nData).Symbol1 == 2)
                    {
                        if (((ValueData)selectedItem.nData).Symbol2 != 0)
                        {
                            Value_c = Value + Common.main.MessageMake("回") + " " + MainWindow.m_CommonData.ValueItemSymbol[((ValueData)selectedItem.nData).Symbol1].strName[0] + " " + Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[((ValueData)selectedItem.nData).Symbol2].strName[0] + " " + Value2 + Common.main.MessageMake("回");
                        }
                        else if (((ValueData)selectedItem.nData).Symbol1 == 3)
                        {
                            Value_c = Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[5].strName[0] + " " + Value + Common.main.MessageMake("回");
                        }
                        else
                        {
                            Value_c = Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[4].strName[0] + " " + Value + Common.main.MessageMake("回");
                        }
                    }
                    else if (((ValueData)selectedItem.nData).Symbol1 == 1 || ((ValueData)selectedItem.nData).Symbol1 == 6)
                    {
                        Value_c = " " + Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[((ValueData)selectedItem.nData).Symbol1].strName[0] + " " + Value + Common.main.MessageMake("回");
                    }
                    else
                    {
                        // Symbol1 5 is shown with entry 3 and Symbol1 4 with entry 2. Any other
                        // Symbol1, such as 0, leaves Value_c empty.
                        if (((ValueData)selectedItem.nData).Symbol1 == 5)
                        {
                            Value_c = " " + Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[3].strName[0] + " " + Value + Common.main.MessageMake("回");
                        }
                        else
                        {
                            if (((ValueData)selectedItem.nData).Symbol1 == 4)
                            {
                                Value_c = Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[2].strName[0] + " " + Value + Common.main.MessageMake("回");

                            }
                        }
                    }
                }
            }
            return Value_c;
        }
        /// <summary>
        /// Returns the ConverterParameter unchanged, so the shown text is never parsed back into a
        /// SelectedItem.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return parameter;
        }
    }
}
