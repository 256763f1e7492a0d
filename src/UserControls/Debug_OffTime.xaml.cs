using System.Windows.Controls;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Debug_OffTime.xaml の相互作用ロジック
    /// モニタ: OFF 条件の時間。NowTime の Content は呼び出し側が OFFTimer1/OFFTimer2 にバインドする。SecElapsed は設定時間。
    /// </summary>
    public partial class Debug_OffTime : UserControl
    {
        public Debug_OffTime()
        {
            InitializeComponent();
        }
    }
}
