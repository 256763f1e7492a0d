using System.Windows.Controls;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Debug_Count.xaml の相互作用ロジック
    /// モニタ: ON 動作「～回」の現在回数 (NowCount = MonitorIO.Count) と設定回数 (CountNum)、時間 (NowTime / SecLater)。
    /// </summary>
    public partial class Debug_Count : UserControl
    {
        public Debug_Count()
        {
            InitializeComponent();
        }
    }
}
