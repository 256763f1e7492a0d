using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// プログラム行のドラッグ用つまみ（DragBord）の表示。
    /// Only flag rows (OUTorFLG = true) can be reordered by dragging, so only they show the grip.
    /// </summary>
    public class FLG_DragBord_Visible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && (bool)value)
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
