using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// ドラッグ用つまみ（DragBord）の色: enabled rows get the selection blue, disabled rows grey.
    /// </summary>
    public class FLG_DragBord_Color : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool && (bool)value)
            {
                return CustomInputBox._borderColorDuringSelectItem;
            }
            return CustomInputBox._borderColorGenerally;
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
