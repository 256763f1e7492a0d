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
    /// 非同期・フリー・時刻・タイマ・カウンタ・シリアルのランプはクリックで詳細ウィンドウを開く。
    /// </summary>
    public partial class UC_Debug : UserControl
    {
        /// <summary>
        /// 条件の種類（クリック時にどのウィンドウを開くか）
        /// </summary>
        public enum IO_Type
        {
            /// <summary>
            /// Non, Else, TPJikoku and Barcode have no case in OpenDetail, so clicking a lamp of
            /// those types opens nothing.
            /// </summary>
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
            // Starts hidden because ON1_Type starts as Non and its setter has not run yet.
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
        /// タイマ・カウンタは DebugTimerWin、シリアルは DebugSerialWin に機能画面と同じ設定を出す。
        /// </summary>
        private void OpenDetail(IO_Type type, int index)
        {
            // MonitorWin wins when both are set. If neither is set, the owner is null and the
            // window opens without one.
            Window owner = (MonitorWin != null) ? (Window)MonitorWin : (Window)SimWin;
            switch (type)
            {
                case IO_Type.Multi:
                case IO_Type.Free:
                case IO_Type.Jikoku:
                    // This instance is never added to the visual tree. It is built only to reuse
                    // its lamp-click logic with the same type, index and parent windows.
                    UC_MonitorLump lump = new UC_MonitorLump();
                    lump.Type = (type == IO_Type.Multi) ? UC_MonitorLump.IO_Type.Multi
                              : (type == IO_Type.Free) ? UC_MonitorLump.IO_Type.Free
                              : UC_MonitorLump.IO_Type.Jikoku;
                    lump.IO_index = index;
                    lump.MonitorWin = MonitorWin;
                    lump.MonitorPaletteWin = MonitorPaletteWin;
                    // UC_MonitorLump のランプ押下と同じ処理でウィンドウを開く（sender・e は使われない）
                    lump.ForcedOutput_Lump_PreviewMouseDown(lump.OutLump, null);
                    break;

                case IO_Type.Timer:
                case IO_Type.Counter:
                    // There is one flag per timer or counter number, which allows a single window
                    // per number. Out-of-range indexes and numbers that are already open open
                    // nothing.
                    bool[] open = (type == IO_Type.Timer) ? Common.TimOpen : Common.CountOpen;
                    if (index < 0 || index >= open.Length || open[index])
                    {
                        break;
                    }
                    // Set before Show and cleared in Closed below. The lambda captures this same
                    // array and index.
                    open[index] = true;
                    DebugTimerWin timerWin = new DebugTimerWin();
                    if (Common.main != null)
                    {
                        // Shares the main window's resources so lookups inside the window find the
                        // same localized strings.
                        timerWin.Resources = Common.main.Resources;
                    }
                    string timerMemo;
                    if (type == IO_Type.Timer)
                    {
                        Common.G_Func_Tima tima = Common.g_Func_Tima[index];
                        timerWin.TimerNo_Label.Content = "TMR" + (index + 1).ToString();
                        timerMemo = MainWindow.m_CommonData.signalTIMER[index].strMemo;
                        // 機能画面と同じ：countUPDOWN 1 がアップ、Unit 0 秒・1 分・それ以外は時
                        timerWin.UpOrDown_TextBlock.Text = (tima.countUPDOWN == 1) ? Common.chenge.Func_tima_Rbtn3_Text : Common.chenge.Func_tima_Rbtn4_Text;
                        string unit = (tima.Unit == 0) ? Common.chenge.Func_tima_Rbtn5_Text : (tima.Unit == 1) ? Common.chenge.Func_tima_Rbtn6_Text : Common.chenge.Func_tima_Rbtn7_Text;
                        timerWin.TimerUnit_TextBlock.Text = Common.chenge.Func_tima_grpBox1_Text + " : " + unit;
                        // Only the first count condition and the first reset condition are shown.
                        timerWin.CountConditions_TextBlock.Text = Common.chenge.Func_tima_grpBox2_Text + " : " + tima.Count_Data[0].Signal;
                        timerWin.CountConditions_OnOff_TextBlock.Text = " " + tima.Count_Data[0].ONOFF;
                        timerWin.ResetConditions_TextBlock.Text = Common.chenge.Func_tima_grpBox3_Text + " : " + tima.Reset_Data[0].Signal;
                        timerWin.ResetConditions_OnOff_TextBlock.Text = " " + tima.Reset_Data[0].ONOFF;
                        // F1 keeps one decimal, so 2.5 minutes appears as "2.5" followed by the
                        // unit text.
                        timerWin.InitialValue_TextBlock.Text = Common.chenge.Func_tima_lbl4_Text + " : " + tima.Reset_Data[0].Chenge_Num.ToString("F1") + " " + unit;
                    }
                    else
                    {
                        Common.G_Func_Counta counta = Common.g_Func_Counta[index];
                        timerWin.TimerNo_Label.Content = "CNT" + (index + 1).ToString();
                        timerMemo = MainWindow.m_CommonData.signalCOUNTER[index].strMemo;
                        // カウンタに向き・単位は無い。入力は 1 行ずつ（INorDEC 1 加算・2 減算、信号、ON/OFF、増減値）
                        timerWin.UpOrDown_TextBlock.Visibility = Visibility.Collapsed;
                        timerWin.TimerUnit_TextBlock.Visibility = Visibility.Collapsed;
                        string conditions = "";
                        string onOffs = "";
                        // Each INDEC_Data entry adds one line to both columns, joined by "\n", so
                        // the lines stay aligned. Two entries give two lines on each side. An
                        // INorDEC other than 1 or 2 leaves the label part empty.
                        for (int i = 0; i < counta.INDEC_Data.Count; i++)
                        {
                            string sep = (i == 0) ? "" : "\n";
                            conditions += sep + ((counta.INDEC_Data[i].INorDEC == 1) ? Common.chenge.Func_counta_lbl4_Text : (counta.INDEC_Data[i].INorDEC == 2) ? Common.chenge.Func_counta_lbl8_Text : "") + " : " + counta.INDEC_Data[i].Signal;
                            onOffs += sep + " " + counta.INDEC_Data[i].ONOFF + " " + counta.INDEC_Data[i].Chenge_Num.ToString();
                        }
                        timerWin.CountConditions_TextBlock.Text = conditions;
                        timerWin.CountConditions_OnOff_TextBlock.Text = onOffs;
                        timerWin.ResetConditions_TextBlock.Text = Common.chenge.Func_counta_grpBox3_Text + " : " + counta.RES_Data[0].Signal;
                        timerWin.ResetConditions_OnOff_TextBlock.Text = " " + counta.RES_Data[0].ONOFF;
                        timerWin.InitialValue_TextBlock.Text = Common.chenge.Func_counta_lbl12_Text + " : " + counta.RES_Data[0].Chenge_Num.ToString();
                    }
                    if (!string.IsNullOrEmpty(timerMemo))
                    {
                        timerWin.Memo_Label.Content = "(" + timerMemo + ")";
                    }
                    // 閉じたら同じランプからまた開けるようにする
                    timerWin.Closed += (s, e) => open[index] = false;
                    timerWin.Owner = owner;
                    timerWin.Show();
                    break;

                case IO_Type.Serial:
                    if (index < 0 || index >= Common.seriOpen.Length || Common.seriOpen[index])
                    {
                        break;
                    }
                    // Marked open before the window is built. This handler never clears the flag.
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
                    // 機能画面（Func_Serial_Pro）と同じ設定を出す
                    Common.G_Func_Serial seri = Common.g_Func_Serial[index];
                    win.Timing_TextBlock.Text = Common.chenge.Func_serial_lbl2_Text + " : " + seri.Send_Signal + " " + Common.chenge.Func_serial_lbl4_Text;
                    win.Command_TextBlock.Text = Common.chenge.Func_serial_lbl5_Text + " : " + seri.Send_Command_Disp;
                    win.Func_serial_RecCount.Content = Common.chenge.Func_serial_lbl8_Text;
                    win.lbl_RecCount.Content = seri.RecNum;
                    win.Func_serial_lbl7.Content = Common.chenge.Func_serial_lbl7_Text;
                    win.Func_serial_Rbtn5.Content = Common.chenge.Func_serial_Rbtn5_Text;
                    win.Func_serial_Rbtn6.Content = Common.chenge.Func_serial_Rbtn6_Text;
                    // A Clip_Ene of 1 selects Rbtn5, and any other value selects Rbtn6.
                    win.Func_serial_Rbtn5.IsChecked = (seri.Clip_Ene == 1);
                    win.Func_serial_Rbtn6.IsChecked = (seri.Clip_Ene != 1);
                    win.grp_killset.Header = Common.chenge.Func_serial_grpBox1_Text;
                    // Cut_Start_How is 1 or 2. Any other value leaves both start options
                    // unchecked, and Cut_End_How works the same way.
                    win.cmb_Cut_Start_How1.IsChecked = (seri.Cut_Start_How == 1);
                    win.txtReadPosi.Content = seri.Clip_Start;
                    win.cmb_Cut_Start_How3.IsChecked = (seri.Cut_Start_How == 2);
                    win.lbl_CountText.Content = seri.CountText;
                    win.lbl_CountIndex.Content = seri.CountIndex;
                    win.Check_Count.IsChecked = (seri.Count_After == 1);
                    win.cmb_Cut_End_How1.IsChecked = (seri.Cut_End_How == 1);
                    win.txtReadLength.Content = seri.Clip_End;
                    win.cmb_Cut_End_How2.IsChecked = (seri.Cut_End_How == 2);
                    win.lbl_EndChar.Content = seri.EndChar;
                    // 受信値の形式（port_base の順、MonitorSerialWin と同じ文言）
                    win.cmb1_1.Content = win.FindResource("十進数");
                    win.cmb1_2.Content = win.FindResource("十六進数符号有");
                    win.cmb1_3.Content = win.FindResource("十六進数符号無");
                    win.cmb1_4.Content = win.FindResource("文字列");
                    // The index is RecBaseData itself, so the order of cmb1_1 to cmb1_4 must match
                    // its values.
                    win.cmb1.SelectedIndex = seri.RecBaseData;
                    win.Func_serial_LastClear.Text = win.FindResource("最終受信データクリア").ToString();
                    win.lbl_SigSelect_LastClear.Content = seri.ClearData_Data.Signal;
                    win.lbl_OnOff_LastClear.Content = seri.ClearData_Data.ONOFF;
                    win.Owner = owner;
                    win.Show();
                    break;
            }
        }
    }
}
