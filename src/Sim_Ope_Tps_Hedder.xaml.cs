using System.Windows.Controls;

namespace WelvaVia
{
    /// <summary>
    /// Sim_Ope_Tps_Hedder.xaml の相互作用ロジック
    /// シミュレーション操作画面の TP/Ether タイマ・カウンタ・バーコード・マスターテキスト一覧の見出し行
    /// </summary>
    public partial class Sim_Ope_Tps_Hedder : UserControl
    {
        public Sim_Ope_Tps_Hedder()
        {
            InitializeComponent();
        }
    }
}
