using System.Windows.Controls;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Debug_Then.xaml の相互作用ロジック
    /// モニタ: ON 動作「～秒後」の経過時間 (NowTime = MonitorIO.ONTimer) と設定時間 (SecLater)。
    /// </summary>
    public partial class Debug_Then : UserControl
    {
        public Debug_Then()
        {
            InitializeComponent();
        }
    }
}
