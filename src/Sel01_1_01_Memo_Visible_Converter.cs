using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// 起動条件の信号コメント（括弧付き）の表示。
    /// Shown only when the chosen signal has a comment, so an empty comment leaves no "()".
    /// </summary>
    public class Sel01_1_01_Memo_Visible_Converter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            SelectedItem selItem = value as SelectedItem;
            if (selItem == null || selItem.signalitem == null || string.IsNullOrEmpty(selItem.signalitem.strMemo))
            {
                return Visibility.Collapsed;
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
