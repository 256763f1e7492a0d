using System.Windows.Controls;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Err_Message.xaml の相互作用ロジック
    /// エラーメッセージ表示ラベル。DataContext に Common.Err_Message_class を設定すると、
    /// Err_Message_Ene が true の間 Err_Message_Text を赤字で表示する。
    /// </summary>
    public partial class Func_Err_Message : UserControl
    {
        public Func_Err_Message()
        {
            InitializeComponent();
        }
    }
}
