/*
 * A Label subclass whose only code points its default style key at its own type. WPF therefore
 * takes its look from the theme style defined for CtrlFlatButton rather than Label's.
 */
using System.Windows;
using System.Windows.Controls;

namespace WelvaVia
{
    public class CtrlFlatButton : Label
    {
        // このコントロールのデザインは、Generic.xaml に定義されている 
        // 現在のコントロール スタイルによって異なります。
        static CtrlFlatButton() // 静的コンストラクタは他のいずれのインスタンスより先に呼び出される
        {
            // だから、DefaultStyleKeyPropertyが上書きされる
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(CtrlFlatButton),
                new FrameworkPropertyMetadata(typeof(CtrlFlatButton)));
        }
    }
}
