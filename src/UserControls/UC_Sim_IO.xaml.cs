using System.Windows.Controls;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// UC_Sim_IO.xaml の相互作用ロジック
    /// シミュレーション操作画面の入力 1 つ（名称・メモ・ON/OFF スイッチ）。
    /// IO_ToggleSwich の DataContext に MonitorIO を入れると、スイッチで IO_State が切り替わる。
    /// </summary>
    public partial class UC_Sim_IO : UserControl
    {
        /// <summary>
        /// 入力の種類（MonitorIO.Type にも入る）
        /// </summary>
        public enum Type
        {
            In,
            Ether,
            TP,
            Jikoku,
            TPJikoku,
            Ser_CutErr,
            Ser_CutErr_Miss,
            Ser_MachaErr,
            Ser_TimeoutErr,
            Bar_CutErr_Miss,
            Bar_ScanCler,
            Bar_ScanCler2,
            Bar_TxtClear,
            Bar_WriteClear,
            Log_Err
        }

        private Type _IO_Type;
        public Type IO_Type
        {
            get { return _IO_Type; }
            set { _IO_Type = value; }
        }

        /// <summary>
        /// 信号番号（0 始まり）
        /// </summary>
        private int _IO_Index;
        public int IO_Index
        {
            get { return _IO_Index; }
            set { _IO_Index = value; }
        }

        public UC_Sim_IO()
        {
            InitializeComponent();
        }
    }
}
