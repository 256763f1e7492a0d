using System.Windows.Controls;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Debug_Timer.xaml の相互作用ロジック
    /// モニタ: ON 動作「～秒間」の経過時間 (NowTime = MonitorIO.ONTimer) と設定時間 (SecLater)。
    /// </summary>
    public partial class Debug_Timer : UserControl
    {
        public Debug_Timer()
        {
            InitializeComponent();
        }
    }
}
