/*
 * A Label subclass that only overrides its default style key. Its appearance therefore comes from
 * the theme style registered for CtrlSelectLabel instead of the one for Label.
 */
using System.Windows;
using System.Windows.Controls;

namespace WelvaVia {
    public class CtrlSelectLabel : Label  {
        // このコントロールのデザインは、Generic.xaml に定義されている 
        // 現在のコントロール スタイルによって異なります。
        static CtrlSelectLabel() // 静的コンストラクタは他のいずれのインスタンスより先に呼び出される
        {
            // だから、DefaultStyleKeyPropertyが上書きされる
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(CtrlSelectLabel),
                new FrameworkPropertyMetadata(typeof(CtrlSelectLabel)));
        }
    }
}
