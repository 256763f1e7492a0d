/*
 * Subclasses Button and, in its static constructor, points the default style key at ValueButton
 * itself, so WPF looks up a theme style for this type rather than Button's.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace WelvaVia
{
    // ボタン Windows風 カスタムコントロール化
    public class ValueButton : Button
    {
        public SolidColorBrush SolidColorBrush = new SolidColorBrush();

        static ValueButton()
        {
            // コントロールを開いた時のデフォルトコントロールスタイルを指定
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ValueButton), new FrameworkPropertyMetadata(typeof(ValueButton)));
        }

    } // public class ValueButton : Button
} // namespace WelvaVia
