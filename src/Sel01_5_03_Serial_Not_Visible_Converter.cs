using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// シリアル値（Sel01_5_03_Serial_Not）の表示。
    /// A serial channel that receives text (RecBaseData 3) has no value comparison, so the value part
    /// is hidden; Sel01_2_03_Value_s_Converter leaves its text empty in the same case.
    /// </summary>
    public class Sel01_5_03_Serial_Not_Visible_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            if (selItem == null || selItem.nType != 13)
            {
                return Visibility.Collapsed;
            }
            int no = 0;
            if (selItem.signalitem != null && int.TryParse(selItem.signalitem.strNo, out no))
            {
                // strNo is one-based; numbers outside the serial table are not checked.
                if (no >= 1 && no <= Common.Serial_NUM && Common.g_Func_Serial[no - 1].RecBaseData == 3)
                {
                    return Visibility.Collapsed;
                }
            }
            return Visibility.Visible;
        }

        /// <summary>
        /// Display only: ConvertBack returns the converter parameter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return parameter;
        }
    }
}
