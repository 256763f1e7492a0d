using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WelvaVia.Forms;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// UC_Debug.xaml の相互作用ロジック
    /// モニタ／シミュレーションの 1 行（OUT または FLAG 1 つ分）：
    /// ON 条件1・2、動作状態、出力パターンと出力、OFF 条件1・2 をランプで表示する。
    /// 中身は MonitorWindow / SimulationWindow が名前付き部品に直接書き込む。
    /// 非同期・フリー・時刻・シリアルのランプはクリックで詳細ウィンドウを開く。
    /// </summary>
    public partial class UC_Debug : UserControl
    {
        /// <summary>
        /// 条件の種類（クリック時にどのウィンドウを開くか）
        /// </summary>
        public enum IO_Type
        {
            Non,
            Else,
            Multi,
            Free,
            Jikoku,
            TPJikoku,
            Timer,
            Counter,
            Serial,
            Barcode
        }

        private IO_Type _ON1_Type = IO_Type.Non;
        public IO_Type ON1_Type
        {
            get { return _ON1_Type; }
            set
            {
                _ON1_Type = value;
                // 時刻の時だけ時計ボタンを出す
                clk.Visibility = (value == IO_Type.Jikoku || value == IO_Type.TPJikoku) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public IO_Type ON2_Type { get; set; } = IO_Type.Non;
        public IO_Type OFF1_Type { get; set; } = IO_Type.Non;
        public IO_Type OFF2_Type { get; set; } = IO_Type.Non;

        /// <summary>
        /// 各条件の信号番号（0 始まり。nID）
        /// </summary>
        public int ON1_Lump_Index { get; set; }
        public int ON2_Lump_Index { get; set; }
        public int OFF1_Lump_Index { get; set; }
        public int OFF2_Lump_Index { get; set; }

        /// <summary>
        /// モニタ時の親（詳細ウィンドウの Owner）
        /// </summary>
        public MonitorWindow MonitorWin { get; set; }
        public MonitorPaletteWindow MonitorPaletteWin { get; set; }
        /// <summary>
        /// シミュレーション時の親（詳細ウィンドウの Owner）
        /// </summary>
        public SimulationWindow SimWin { get; set; }

        public UC_Debug()
        {
            InitializeComponent();
            clk.Visibility = Visibility.Collapsed;
        }

        private void ON1_Lump_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // TP時刻は設定画面が無い
            if (sender == clk && ON1_Type == IO_Type.TPJikoku)
            {
                return;
            }
            OpenDetail(ON1_Type, ON1_Lump_Index);
        }

        private void ON2_Lump_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OpenDetail(ON2_Type, ON2_Lump_Index);
        }

        private void OFF1_Lump_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OpenDetail(OFF1_Type, OFF1_Lump_Index);
        }

        private void OFF2_Lump_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            OpenDetail(OFF2_Type, OFF2_Lump_Index);
        }

        /// <summary>
        /// 詳細ウィンドウを開く。
        /// 非同期・フリー・時刻は UC_MonitorLump と同じウィンドウ（同じ開き方）を使う。
        /// シリアルは DebugSerialWin。タイマ・カウンタ・バーコード等は行の中に値が出ているので開かない。
        /// </summary>
        private void OpenDetail(IO_Type type, int index)
        {
            Window owner = (MonitorWin != null) ? (Window)MonitorWin : (Window)SimWin;
            switch (type)
            {
                case IO_Type.Multi:
                case IO_Type.Free:
                case IO_Type.Jikoku:
                    UC_MonitorLump lump = new UC_MonitorLump();
                    lump.Type = (type == IO_Type.Multi) ? UC_MonitorLump.IO_Type.Multi
                              : (type == IO_Type.Free) ? UC_MonitorLump.IO_Type.Free
                              : UC_MonitorLump.IO_Type.Jikoku;
                    lump.IO_index = index;
                    lump.MonitorWin = MonitorWin;
                    lump.MonitorPaletteWin = MonitorPaletteWin;
                    // UC_MonitorLump は押下 (PreviewMouseDown) でウィンドウを開く
                    MouseButtonEventArgs args = new MouseButtonEventArgs(Mouse.PrimaryDevice, 0, MouseButton.Left);
                    args.RoutedEvent = UIElement.PreviewMouseDownEvent;
                    lump.OutLump.RaiseEvent(args);
                    break;

                case IO_Type.Serial:
                    if (index < 0 || index >= Common.seriOpen.Length || Common.seriOpen[index])
                    {
                        break;
                    }
                    Common.seriOpen[index] = true;
                    DebugSerialWin win = new DebugSerialWin();
                    win.Index = index;
                    if (Common.main != null)
                    {
                        win.Resources = Common.main.Resources;
                    }
                    win.SerialNo_Label.Content = "SER" + (index + 1).ToString();
                    string memo = MainWindow.m_CommonData.signalSERIAL[index].strMemo;
                    if (!string.IsNullOrEmpty(memo))
                    {
                        win.Memo_Label.Content = "(" + memo + ")";
                    }
                    win.Owner = owner;
                    win.Show();
                    break;
            }
        }
    }
}
