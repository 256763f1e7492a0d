using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// コメント括弧「()」の表示。A comment text that is empty hides the comment.
    /// </summary>
    public class ChkKakkoConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;
            if (string.IsNullOrEmpty(text))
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
