using System.Windows.Controls;

namespace WelvaVia
{
    /// <summary>
    /// Sim_Ope_Serial_Hedder.xaml の相互作用ロジック
    /// シミュレーション操作画面のシリアル受信値一覧の見出し行。
    /// DataContext は SerialSimulationIO[0]（SerialMode を見てリンクモードの注記を出す）。
    /// </summary>
    public partial class Sim_Ope_Serial_Hedder : UserControl
    {
        public Sim_Ope_Serial_Hedder()
        {
            InitializeComponent();
        }
    }
}
