/*
 * Turns an item's switch setting into display text from the MainWindow.m_CommonData tables. Kinds
 * 13 and 15 read SwitchOnOff from the barcode data, and kind 12 uses a boxed int directly; both go
 * through selItemOnSwitch1_Match. Kind 4 uses a boxed int through selItemOnSwitch1. Any other kind
 * or data type gives an empty string.
 */
using System;
using System.Windows.Data;

namespace WelvaVia
{
    public class Sel01_6_04_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            SelectedItem selectedItem = (SelectedItem)value;

            string Value = "";

            if (selectedItem.nType == 15 || selectedItem.nType == 13)
            {
                // ValueData derives from BarcodeData, so the cast takes both.
                if (selectedItem.nData.GetType().Name == "BarcodeData" || selectedItem.nData.GetType().Name == "ValueData")
                {
                    BarcodeData data = (BarcodeData)selectedItem.nData;
                    Value = MainWindow.m_CommonData.selItemOnSwitch1_Match[data.SwitchOnOff].strName[0];
                }
            }
            else if (selectedItem.nType == 12)
            {
                // Only a boxed int passes this check. For example, an int value of 2 reads
                // selItemOnSwitch1_Match[2].strName[0].
                if (selectedItem.nData.GetType().Name == "Int32")
                {
                    Value = MainWindow.m_CommonData.selItemOnSwitch1_Match[(int)selectedItem.nData].strName[0];
                }
            }
            else if (selectedItem.nType == 4)
            {
                // Kind 4 uses the same int check but reads selItemOnSwitch1 rather than the _Match
                // table.
                if (selectedItem.nData.GetType().Name == "Int32")
                {
                    Value = MainWindow.m_CommonData.selItemOnSwitch1[(int)selectedItem.nData].strName[0];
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
