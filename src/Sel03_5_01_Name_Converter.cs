/*
 * Turns a bound SelectedItem into a display name for WPF bindings; for signal types, nType picks
 * an array in MainWindow.m_CommonData and nID indexes it, and other types read selItemOffItem2.
 */
using System.Windows.Data;
using System.Globalization;
using System;

namespace WelvaVia
{
    /// <summary>
    /// フリーMultiメモ解除、フリーMultiOFF確認表示
    /// </summary>
    public class Sel03_5_01_Name_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the bound value is not a SelectedItem, and nID must be a valid
            // index into whichever array nType selects.
            SelectedItem selItem = (SelectedItem)value;
            String setItemValue;

            if (selItem.nType == 2)
            {
                setItemValue = MainWindow.m_CommonData.signalIN[selItem.nID].strName;
            }
            else if (selItem.nType == 3)
            {
                setItemValue = MainWindow.m_CommonData.signalOUT[selItem.nID].strName;
            }

            else if (selItem.nType == 4)
            {
                setItemValue = MainWindow.m_CommonData.signalFLAG[selItem.nID].strName;
            }
            else if (selItem.nType == 6)
            {
                setItemValue = MainWindow.m_CommonData.signalMulti[selItem.nID].strName;
            }
            else if (selItem.nType == 12)
            {
                setItemValue = MainWindow.m_CommonData.signalETHER[selItem.nID].strName;
            }
            else if (selItem.nType == 1)
            {
                // Type 1 is indexed by nType rather than nID, so it always reads the first name of
                // selItemOffItem2[1].
                setItemValue = MainWindow.m_CommonData.selItemOffItem2[selItem.nType].strName[0];
            }
            else if (selItem.nType == 13)
            {
                setItemValue = MainWindow.m_CommonData.signalFREE[selItem.nID].strName;
            }
            else if (selItem.nType == 5)
            {
                setItemValue = MainWindow.m_CommonData.signalTP[selItem.nID].strName;
            }
            else if (selItem.nType == 14)
            {
                setItemValue = MainWindow.m_CommonData.signalJIKOKU[selItem.nID].strName;
            }
            else
            {
                // Every nType not listed also reads selItemOffItem2 at index nType; e.g. nType 7
                // gives selItemOffItem2[7].strName[0], so that array must cover each such type
                // number.
                setItemValue = MainWindow.m_CommonData.selItemOffItem2[selItem.nType].strName[0];
            }

            return setItemValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hands back the converter parameter, not the edited value.
            return parameter;
        }

    }
}
