/*
 * Turns a bound SelectedItem into its signal's memo wrapped in parentheses, for display in WPF
 * bindings; nType picks one of the signal arrays in MainWindow.m_CommonData and nID indexes it.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// フリーMultiメモ解除、フリーMultiOFF確認表示
    /// </summary>
    public class Sel03_5_01_Memo_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the bound value is not a SelectedItem, and nID must be a valid
            // index into whichever array nType selects.
            SelectedItem selItem = (SelectedItem)value;
            String setItemValue;

            if (selItem.nType == 2)
            {
                setItemValue = "(" + MainWindow.m_CommonData.signalIN[selItem.nID].strMemo + ")";
            }
            else if (selItem.nType == 3)
            {
                // E.g. nType 3 with nID 0 yields "(" + signalOUT[0].strMemo + ")".
                setItemValue = "(" + MainWindow.m_CommonData.signalOUT[selItem.nID].strMemo + ")";
            }
            else if (selItem.nType == 4)
            {
                setItemValue = "(" + MainWindow.m_CommonData.signalFLAG[selItem.nID].strMemo + ")";
            }
            else if (selItem.nType == 6)
            {
                setItemValue = "(" + MainWindow.m_CommonData.signalMulti[selItem.nID].strMemo + ")";
            }
            else if (selItem.nType == 12)
            {
                setItemValue = "(" + MainWindow.m_CommonData.signalETHER[selItem.nID].strMemo + ")";
            }
            else if (selItem.nType == 13)
            {
                setItemValue = "(" + MainWindow.m_CommonData.signalFREE[selItem.nID].strMemo + ")";
            }
            else if (selItem.nType == 5)
            {
                setItemValue = "(" + MainWindow.m_CommonData.signalTP[selItem.nID].strMemo + ")";
            }
            else if (selItem.nType == 14)
            {
                setItemValue = "(" + MainWindow.m_CommonData.signalJIKOKU[selItem.nID].strMemo + ")";
            }
            else
            {
                // Types without a memo array, such as 1, give an empty string rather than empty
                // parentheses.
                setItemValue = "";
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
