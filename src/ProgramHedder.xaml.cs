using System.Windows.Controls;

namespace WelvaVia
{
    /// <summary>
    /// ProgramHedder.xaml の相互作用ロジック
    /// 印刷ページのプログラム一覧の見出し（program_bin: 使用欄、program_out: 条件欄）。
    /// </summary>
    public partial class ProgramHedder : UserControl
    {
        public ProgramHedder()
        {
            InitializeComponent();
        }
    }
}
