using System.Windows.Controls;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Err_Message2.xaml の相互作用ロジック
    /// DataContext の Common.Err_Message_class を枠付きで表示するエラー表示（Func_Multi 用）。
    /// </summary>
    public partial class Func_Err_Message2 : UserControl
    {
        public Func_Err_Message2()
        {
            InitializeComponent();
        }
    }
}
