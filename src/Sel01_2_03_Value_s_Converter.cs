/*
 * Produces the display text of a value condition for a WPF binding. Operands come from the decimal
 * signal tables signalTPSHOSU and signalEtherSHOSU, and literal numbers are shown with Digit
 * decimal places. Before any text is built, the method returns empty in three cases: BarcodeData
 * items, items whose numbered serial function has RecBaseData 3, and nData that is not a
 * ValueData. The two operands are built first and then joined with ValueItemSymbol symbols for
 * nType 10, 11, 13 or 15. Other kinds give an empty string.
 */
using System;
using System.Linq;
using System.Windows.Data;

namespace WelvaVia
{
    public class Sel01_2_03_Value_s_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            SelectedItem selectedItem = (SelectedItem)value;
            int nval = 0;

            int.TryParse(selectedItem.nData.ToString(), out nval);

            string Value_v = "";
            string Value = "";

            // The test matches the runtime type's full name, so an item whose data is a
            // BarcodeData gets no text here.
            if(selectedItem.nData.GetType().ToString().Contains("BarcodeData") == true)
            {
                return Value_v;
            }
            // ID0006 未使用の場合は何も表示しない
            if (selectedItem.signalitem.strNo != "")
            {
                if (selectedItem.nData.GetType().ToString().Contains("ValueData") == true)
                {
                    int no = int.Parse(selectedItem.signalitem.strNo);
                    if (no <= Common.Serial_NUM)
                    {
                        if (Common.g_Func_Serial[no - 1].RecBaseData == 3)
                        {
                            return Value_v;
                        }
                    }
                }
            }

            // １値設定
            string Plus = "";
            if (selectedItem.nData.GetType().ToString().Contains("ValueData") == true || selectedItem.nData.GetType().ToString().Contains("BarcodeData") == true)
            {
                // Only a ValueData or a type derived from it goes on, and this is test guards the
                // casts below.
                if (!(selectedItem.nData is ValueData))
                {
                    return Value_v;
                }

                Plus = ((ValueData)selectedItem.nData).Value1.Plus == 2 ? "" : "";
                // Literal operands are formatted with Digit decimals in the current culture. For
                // example, Value 12.345 with Digit 2 gives "12.35" (rounded). Type 1 or 2 names
                // entry Id of signalTPSHOSU, and 3 or 4 names entry Id of signalEtherSHOSU. Other
                // codes leave Value empty.
                if (((ValueData)selectedItem.nData).Value1.Type == 0)
                {
                    Value += ((ValueData)selectedItem.nData).Value1.Value.ToString("F" + ((ValueData)selectedItem.nData).Value1.Digit);
                }
                else if (((ValueData)selectedItem.nData).Value1.Type == 1 || ((ValueData)selectedItem.nData).Value1.Type == 2)
                {
                    Value += MainWindow.m_CommonData.signalTPSHOSU[((ValueData)selectedItem.nData).Value1.Id].strName;
                }
                else if (((ValueData)selectedItem.nData).Value1.Type == 3 || ((ValueData)selectedItem.nData).Value1.Type == 4)
                {
                    Value += MainWindow.m_CommonData.signalEtherSHOSU[((ValueData)selectedItem.nData).Value1.Id].strName;
                }
            }
            // ２値設定
            string Plus2 = "";
            string Value2 = "";
            // Value2 is built the same way from the second operand and is used only in the
            // two-sided form.
            if (selectedItem.nData.GetType().ToString().Contains("ValueData") == true || selectedItem.nData.GetType().ToString().Contains("BarcodeData") == true)
            {
                if (!(selectedItem.nData is ValueData))
                {
                    return Value_v;
                }
                Plus2 = ((ValueData)selectedItem.nData).Value2.Plus == 2 ? "" : "";
                if (((ValueData)selectedItem.nData).Value2.Type == 0)
                {
                    Value2 += ((ValueData)selectedItem.nData).Value2.Value.ToString("F" + ((ValueData)selectedItem.nData).Value2.Digit);
                }
                else if (((ValueData)selectedItem.nData).Value2.Type == 1 || ((ValueData)selectedItem.nData).Value2.Type == 2)
                {
                    Value2 += MainWindow.m_CommonData.signalTPSHOSU[((ValueData)selectedItem.nData).Value2.Id].strName;
                }
                else if (((ValueData)selectedItem.nData).Value2.Type == 3 || ((ValueData)selectedItem.nData).Value2.Type == 4)
                {
                    Value2 += MainWindow.m_CommonData.signalEtherSHOSU[((ValueData)selectedItem.nData).Value2.Id].strName;
                }
            }

            // 値
            if (selectedItem.nType == 11 || selectedItem.nType == 10 ||
                selectedItem.nType == 13 || selectedItem.nType == 15)
            {
                if (!(selectedItem.nData is ValueData))
                {
                    return Value_v;
                }

                // When Symbol1 is 2 or 3 and Symbol2 is nonzero, the text is Value, symbol of
                // Symbol1, 値 text, symbol of Symbol2, Value2. When Symbol2 is 0, Symbol1 3 uses
                // entry 5 and Symbol1 2 uses entry 4. For example, Symbol1 3, Symbol2 1 and
                // operands 1.5 and 2.5 at one digit give "1.5", entry 3's symbol, 値, entry 1's
                // symbol, then "2.5".
                if (((ValueData)selectedItem.nData).Symbol1 == 3 || ((ValueData)selectedItem.nData).Symbol1 == 2)
                {
                    if (((ValueData)selectedItem.nData).Symbol2 != 0)
                    {
                        Value_v = Value + " " + MainWindow.m_CommonData.ValueItemSymbol[((ValueData)selectedItem.nData).Symbol1].strName[0] + " " + Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[((ValueData)selectedItem.nData).Symbol2].strName[0] + " " + Value2 + Plus2;
                    }
                    else if (((ValueData)selectedItem.nData).Symbol1 == 3)
                    {
                        Value_v = Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[5].strName[0] + " " + Value + Plus;
                    }
                    else
                    {
                        Value_v = Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[4].strName[0] + " " + Value + Plus;
                    }
                }
                else if (((ValueData)selectedItem.nData).Symbol1 == 1 || ((ValueData)selectedItem.nData).Symbol1 == 6)
                {
                    Value_v = " " + Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[((ValueData)selectedItem.nData).Symbol1].strName[0] + " " + Value + Plus;
                }
                else
                {
                    if (((ValueData)selectedItem.nData).Symbol1 == 5)
                    {
                        Value_v = " " + Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[3].strName[0] + " " + Value + Plus;
                    }
                    else
                    {
                        if (((ValueData)selectedItem.nData).Symbol1 == 4)
                        {
                            Value_v = " " + Common.main.MessageMake("値") + " " + MainWindow.m_CommonData.ValueItemSymbol[2].strName[0] + " " + Value + Plus;

                        }
                    }
                }
            }
            return Value_v;
        }
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return parameter;
        }
    }
}
