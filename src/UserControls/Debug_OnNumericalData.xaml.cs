using System.Windows.Controls;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Debug_OnNumericalData.xaml の相互作用ロジック
    /// モニタ: 数値条件（タイマ・カウンタ・シリアル値など）。NowValue は呼び出し側が現在値にバインドする。Setting_Label は条件式で、DataContext の MonitorIO.IO_State が true（条件成立）の間は緑。
    /// </summary>
    public partial class Debug_OnNumericalData : UserControl
    {
        public Debug_OnNumericalData()
        {
            InitializeComponent();
        }
    }
}
