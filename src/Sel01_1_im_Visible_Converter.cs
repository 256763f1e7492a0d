using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// 起動条件１の行（Sel01_1_00: 名称、ON/OFF、繋、条件２）の表示。
    /// Only a plain signal (see Sel01_1_i_Visible_Converter) or a Multi item (4) can be joined to
    /// a second condition, so the panel is shown for those and hidden for the other function items.
    /// </summary>
    public class Sel01_1_im_Visible_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            // A missing item shows nothing.
            if (selItem == null)
            {
                return Visibility.Collapsed;
            }
            if (!(selItem.nType == 10 || selItem.nType == 11 || selItem.nType == 12 ||
                  selItem.nType == 13 || selItem.nType == 14 || selItem.nType == 15 || selItem.nType == 22))
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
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
