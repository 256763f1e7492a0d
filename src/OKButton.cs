/*
 * A button that takes its look from its own default style and carries a public brush.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WelvaVia
{
    public class OKButton : Button
    {
        public SolidColorBrush SolidColorBrush = new SolidColorBrush();

        static OKButton()//コンストラクタ　Controlはビルドしたときにstatic変数から呼ばれる
        {
            // The style is looked up under the OKButton type, in the generic theme dictionary this
            // assembly declares.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(OKButton), new FrameworkPropertyMetadata(typeof(OKButton)));
        }
    }
}
