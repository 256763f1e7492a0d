/*
 * Builds and runs a simulator control window whose rows read and drive state held in
 * `MainWindow.m_CommonData` and `SimulationWindow.m_SimulationData`. The constructor fills each
 * list box with a row control per input, Ethernet and TP signal, timer, counter, barcode, serial
 * line, clock and error flag, and binds every row to the matching shared object. It also resets
 * the simulated text and values for those rows. Later handlers check typed text, copy the two
 * barcode scan boxes into buffers on `SimWin` and light the scan LED for about a second. They also
 * step the simulated hour and minute, and clear the shared "open" flags when the window closes.
 */
using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using System.ComponentModel;
using System.Windows.Media;
using WelvaVia.UserControls;
using System.Runtime.InteropServices;

namespace WelvaVia
{
    public partial class SimOperation : Window
    {
        #region 表、最大化、最小化ﾎﾞﾀﾝ非表示
        /// <summary>
        /// Index passed to `GetWindowLong`/`SetWindowLong` to read or write the window's style
        /// bits.
        /// </summary>
        const int GWL_STYLE = -16;
        /// <summary>
        /// Style bit for the title-bar system menu; when it is cleared, Windows also drops the
        /// close, minimize and maximize buttons that depend on it.
        /// </summary>
        const int WS_SYSMENU = 0x80000;

        /// <summary>
        /// Win32 calls that read and write one long value of a window, used here only for the style
        /// word.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Runs once the native window exists, which is the earliest point where
        /// `WindowInteropHelper.Handle` returns a real handle instead of zero.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // Read-modify-write of the style: reading first keeps every other style bit unchanged,
            // so only the system-menu bit is removed.
            var hwnd = new WindowInteropHelper(this).Handle;
            var value = GetWindowLong(hwnd, GWL_STYLE);
            value = value & ~WS_SYSMENU; // システムメニュー非表示
            SetWindowLong(hwnd, GWL_STYLE, value);
        }
        #endregion

        /// <summary>
        /// Static, so every `SimOperation` instance binds to this one object and sees the same
        /// panel sizes.
        /// </summary>
        public static SimOpe simOpe = new SimOpe();
        /// <summary>
        /// Change-notifying holder for four integer panel sizes; each setter stores the value and
        /// raises `PropertyChanged` with its own property name, so bindings refresh even when the
        /// new value equals the old.
        /// </summary>
        public class SimOpe : INotifyPropertyChanged
        {
            private int _Sim_tab_pnl3_width_t;
            public int Sim_tab_pnl3_width_t
            {
                get { return _Sim_tab_pnl3_width_t; }
                set
                {
                    _Sim_tab_pnl3_width_t = value;
                    OnPropertyChanged("Sim_tab_pnl3_width_t");
                }
            }

            private int _Sim_tab_pnl3_width_f;
            public int Sim_tab_pnl3_width_f
            {
                get { return _Sim_tab_pnl3_width_f; }
                set
                {
                    _Sim_tab_pnl3_width_f = value;
                    OnPropertyChanged("Sim_tab_pnl3_width_f");
                }
            }

            private int _Sim_tab_pnl3_height_t;
            public int Sim_tab_pnl3_height_t
            {
                get { return _Sim_tab_pnl3_height_t; }
                set
                {
                    _Sim_tab_pnl3_height_t = value;
                    OnPropertyChanged("Sim_tab_pnl3_height_t");
                }
            }

            private int _Sim_tab_pnl3_height_f;
            public int Sim_tab_pnl3_height_f
            {
                get { return _Sim_tab_pnl3_height_f; }
                set
                {
                    _Sim_tab_pnl3_height_f = value;
                    OnPropertyChanged("Sim_tab_pnl3_height_f");
                }
            }

            /// <summary>
            /// Raises the event only when something has subscribed; with no subscriber a property
            /// set just stores the value.
            /// </summary>
            private void OnPropertyChanged(string name)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

        }//public class SimOpe : INotifyPropertyChanged

        /// <summary>
        /// Simulation window that opened this one; the scan handler writes its barcode buffers,
        /// lengths and flags through this reference.
        /// </summary>
        private SimulationWindow _SimWin;
        public SimulationWindow SimWin
        {
            get { return this._SimWin; }
            set { this._SimWin = value; }
        }

        /// <summary>
        /// Requires a non-null `simulation`, since its `Resources` and `MainWin` are used right
        /// away; also expects the shared arrays in both data objects to hold at least as many
        /// entries as the `Common` and `CommonData` counts used below.
        /// </summary>
        public SimOperation(SimulationWindow simulation)
        {
            InitializeComponent();

            // Sharing the simulation window's resource dictionary lets the `FindResource` calls
            // below resolve keys such as "IN", "Ether" and "TP" the same way that window does; a
            // missing key throws.
            this.Resources = simulation.Resources;

            this.SimWin = simulation;

            // Window-level bindings go to the shared static `simOpe` object.
            this.DataContext = simOpe;


            // RUN switch shows and changes the shared RUN monitor state; `Button_PreviewMouseDown`
            // only scans while its `IO_State` is true.
            RUN_ToggleSwitch.DataContext = MainWindow.m_CommonData.RUNMonitorIO;



            // 入力
            for (int i = 0; i < Common.IN_NUM; i++)
            {
                // One row per input signal; `IO_Index` keeps the 0-based array position while the
                // label shows the 1-based number, e.g. index 0 is labelled with the "IN" text plus
                // "1".
                UC_Sim_IO box = new UC_Sim_IO();
                box.IO_Index = i;
                box.IO_Type = UC_Sim_IO.Type.In;
                box.IO_Label.Content = FindResource("IN").ToString() + (i + 1).ToString();
                // A null memo leaves the row's memo label at whatever the row control sets by
                // default.
                if (MainWindow.m_CommonData.signalIN[i].strMemo != null)
                {
                    box.IO_Memo_Label.Content = MainWindow.m_CommonData.signalIN[i].strMemo;
                }
                // Each toggle binds to its own element of `INMonitorIO`, so flipping it changes
                // that one shared input state.
                box.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.INMonitorIO[i];

                IN_ListBox.Items.Add(box);
            }
            // イーサネット
            for (int i = 0; i < Common.Ether_NUM; i++)
            {
                // Same row pattern as the inputs, typed `Ether` and bound to `signalETHER` memos
                // and `EtherMonitorIO` states.
                UC_Sim_IO box = new UC_Sim_IO();
                box.IO_Index = i;
                box.IO_Type = UC_Sim_IO.Type.Ether;
                box.IO_Label.Content = FindResource("Ether").ToString() + (i + 1).ToString();
                if (MainWindow.m_CommonData.signalETHER[i].strMemo != null)
                {
                    box.IO_Memo_Label.Content = MainWindow.m_CommonData.signalETHER[i].strMemo;
                }
                box.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.EtherMonitorIO[i];

                Ether_ListBox.Items.Add(box);
            }

            //イーサタイマー
            Ether_Timer_ListBox.Items.Add(new Sim_Ope_Tps_Hedder());
            // Each grid list starts with a header row, so data row n sits at list position n + 1.
            int n;
            for (n = 0; n < Common.Ether_Timer_NUM; n++)
            {
                // Timer rows get a back-reference to this window and an `ItemType` that tells the
                // shared row control which data set it edits: 0 TP timer, 1 TP counter, 2 Ethernet
                // timer, 3 Ethernet counter.
                Sim_Ope_TPs ti = new Sim_Ope_TPs();
                ti.simOperation = this;
                ti.Index = n;
                ti.ItemType = 2;//イーサタイマー設定値入力は2
                // Opening this window resets every Ethernet timer value to "0.0"; counters below
                // reset to "0" and text rows to "".
                SimulationWindow.m_SimulationData.Ether_TimerSimulationIO[n].TP_Ether_Value = "0.0";
                // Shared data keeps a 1-based `Index` for display, while the control's `Index`
                // stays 0-based for array access; e.g. n = 0 gives control Index 0 and data Index
                // 1.
                SimulationWindow.m_SimulationData.Ether_TimerSimulationIO[n].Index = n + 1;
                ti.DataContext = SimulationWindow.m_SimulationData.Ether_TimerSimulationIO[n];
                Ether_Timer_ListBox.Items.Add(ti);
            }
            //イーサカウンタ
            Ether_Counter_ListBox.Items.Add(new Sim_Ope_Tps_Hedder());
            // Ethernet counters follow the timer pattern with `ItemType` 3 and a whole-number
            // reset value of "0".
            int c;
            for (c = 0; c < Common.Ether_Counter_NUM; c++)
            {
                Sim_Ope_TPs ti1 = new Sim_Ope_TPs();
                ti1.simOperation = this;
                ti1.Index = c;
                ti1.ItemType = 3;//イーサカウンタ設定値入力は3
                SimulationWindow.m_SimulationData.Ether_CounterSimulationIO[c].TP_Ether_Value = "0";
                SimulationWindow.m_SimulationData.Ether_CounterSimulationIO[c].Index = c + 1;
                ti1.DataContext = SimulationWindow.m_SimulationData.Ether_CounterSimulationIO[c];
                Ether_Counter_ListBox.Items.Add(ti1);
            }
            //イーサバーコード
            Ether_Barcode_ListBox.Items.Add(new Sim_Ope_Tps_Hedder());
            // Barcode text rows use `Sim_Ope_Text`, whose `ItemType` space is separate from
            // `Sim_Ope_TPs`: 0 master text, 1 TP barcode, 2 Ethernet barcode.
            int iB;
            for (iB = 0; iB < Common.Ether_Barcode_NUM; iB++)
            {
                Sim_Ope_Text ti2 = new Sim_Ope_Text();
                ti2.simOperation = this;
                ti2.Index = iB;
                ti2.ItemType = 2;//イーサバーコード設定値入力は2
                SimulationWindow.m_SimulationData.Ether_BarcodeSimulationIO[iB].Text = "";
                SimulationWindow.m_SimulationData.Ether_BarcodeSimulationIO[iB].Index = iB + 1;
                ti2.DataContext = SimulationWindow.m_SimulationData.Ether_BarcodeSimulationIO[iB];
                Ether_Barcode_ListBox.Items.Add(ti2);
            }

            

            //TP IN
            for (int i = 0; i < Common.TP_NUM; i++)
            {
                // TP input rows follow the input pattern, bound to `signalTP` memos and
                // `TPMonitorIO` states.
                UC_Sim_IO box = new UC_Sim_IO();
                box.IO_Index = i;
                box.IO_Type = UC_Sim_IO.Type.TP;
                box.IO_Label.Content = FindResource("TP").ToString() + (i + 1).ToString();
                if (MainWindow.m_CommonData.signalTP[i].strMemo != null)
                {
                    box.IO_Memo_Label.Content = MainWindow.m_CommonData.signalTP[i].strMemo;
                }
                box.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.TPMonitorIO[i];

                TP_IN_ListBox.Items.Add(box);
            }

            //TPタイマー
            TP_Timer_ListBox.Items.Add(new Sim_Ope_Tps_Hedder());
            // TP timers use `ItemType` 0 and reset to "0.0", like the Ethernet timers.
            int f;
            for (f = 0; f < Common.TP_Timer_NUM; f++)
            {
                Sim_Ope_TPs ti0 = new Sim_Ope_TPs();
                ti0.simOperation = this;
                ti0.Index = f;
                ti0.ItemType = 0;//TPタイマー設定値入力は0
                SimulationWindow.m_SimulationData.TP_TimerSimulationIO[f].TP_Ether_Value = "0.0";
                SimulationWindow.m_SimulationData.TP_TimerSimulationIO[f].Index = f + 1;
                ti0.DataContext = SimulationWindow.m_SimulationData.TP_TimerSimulationIO[f];
                TP_Timer_ListBox.Items.Add(ti0);
            }
            //TPカウンタ
            TP_Counter_ListBox.Items.Add(new Sim_Ope_Tps_Hedder());
            // TP counters use `ItemType` 1 and reset to "0".
            int g;
            for (g = 0; g < Common.TP_Counter_NUM; g++)
            {
                Sim_Ope_TPs ti1 = new Sim_Ope_TPs();
                ti1.simOperation = this;
                ti1.Index = g;
                ti1.ItemType = 1;//TPカウンタ設定値入力は1
                SimulationWindow.m_SimulationData.TP_CounterSimulationIO[g].TP_Ether_Value = "0";
                SimulationWindow.m_SimulationData.TP_CounterSimulationIO[g].Index = g + 1;
                ti1.DataContext = SimulationWindow.m_SimulationData.TP_CounterSimulationIO[g];
                TP_Counter_ListBox.Items.Add(ti1);
            }
            //TPバーコード
            TP_Barcode_ListBox.Items.Add(new Sim_Ope_Tps_Hedder());
            // TP barcode text rows use `ItemType` 1 and start empty.
            int h;
            for (h = 0; h < Common.TP_Barcode_NUM; h++)
            {
                Sim_Ope_Text ti2 = new Sim_Ope_Text();
                ti2.simOperation = this;
                ti2.Index = h;
                ti2.ItemType = 1;//TPバーコード設定値入力は1
                SimulationWindow.m_SimulationData.TP_BarcodeSimulationIO[h].Text = "";
                SimulationWindow.m_SimulationData.TP_BarcodeSimulationIO[h].Index = h + 1;
                ti2.DataContext = SimulationWindow.m_SimulationData.TP_BarcodeSimulationIO[h];
                TP_Barcode_ListBox.Items.Add(ti2);
            }



            
            //バーコードLED　スキャン値テキストボックス
            txtBar1.DataContext = SimulationWindow.m_SimulationData.BarcodeSimulationIO;
            // Both scan text boxes share one `BarcodeSimulationIO` object; the scan handler reads
            // their `Text` directly rather than through it.
            txtBar2.DataContext = SimulationWindow.m_SimulationData.BarcodeSimulationIO;

            //バーコードLED　スキャン値テキストボックス　スキャン実行ボタン
            btnScan.DataContext = SimulationWindow.m_SimulationData.BarcodeSimulationIO;

            //バーコード設定値クリア要求
            UC_Sim_IO box_Bar_ScanCler = new UC_Sim_IO();
            // Single-flag rows take labels from `simulation.MainWin`'s resources instead of this
            // window's, and bind to one shared monitor object rather than an array element.
            box_Bar_ScanCler.Resources = simulation.Resources;
            box_Bar_ScanCler.IO_Type = UC_Sim_IO.Type.Bar_ScanCler;
            box_Bar_ScanCler.IO_Label.Content = simulation.MainWin.FindResource("最新スキャン値クリア").ToString() + " ： " + simulation.MainWin.FindResource("設定1").ToString();
            box_Bar_ScanCler.IO_Memo_Label.Content = "";
            box_Bar_ScanCler.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.BarcodeScanClearMonitorIO;
            // A zero-star second column collapses the memo area of these single-flag rows, since
            // their memo is always empty.
            box_Bar_ScanCler.grdName.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);

            Barcode_ListBox.Items.Add(box_Bar_ScanCler);

            //バーコード設定値クリア2要求
            UC_Sim_IO box_Bar_ScanCler2 = new UC_Sim_IO();
            box_Bar_ScanCler2.Resources = simulation.Resources;
            box_Bar_ScanCler2.IO_Type = UC_Sim_IO.Type.Bar_ScanCler2;
            box_Bar_ScanCler2.IO_Label.Content = simulation.MainWin.FindResource("最新スキャン値クリア").ToString() + " ： " + simulation.MainWin.FindResource("設定2").ToString();
            box_Bar_ScanCler2.IO_Memo_Label.Content = "";
            box_Bar_ScanCler2.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.BarcodeScanClear2MonitorIO;
            box_Bar_ScanCler2.grdName.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);

            Barcode_ListBox.Items.Add(box_Bar_ScanCler2);

            //バーコード切り出し失敗
            UC_Sim_IO box_Bar_CutErr = new UC_Sim_IO();
            box_Bar_CutErr.Resources = simulation.Resources;
            box_Bar_CutErr.IO_Type = UC_Sim_IO.Type.Bar_CutErr_Miss;
            box_Bar_CutErr.IO_Label.Content = simulation.MainWin.FindResource("バーコード切り出し失敗").ToString();
            box_Bar_CutErr.IO_Memo_Label.Content = "";
            box_Bar_CutErr.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.BarcodeCutErrMonitorIO;
            box_Bar_CutErr.grdName.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);

            Barcode_ListBox.Items.Add(box_Bar_CutErr);

            //■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■

            //シリアル
            Sim_Ope_Serial_Hedder hed = new Sim_Ope_Serial_Hedder();
            // Header row binds to serial element 0, so the serial array must have at least one
            // element.
            hed.DataContext = SimulationWindow.m_SimulationData.SerialSimulationIO[0];
            Serial_ListBox.Items.Add(hed);

            int p;
            // Each serial row copies its memo from `signalSERIAL`, which may be null, clears its
            // value and gets a 1-based display index.
            for (p = 0; p < Common.Serial_NUM; p++)
            {
                Sim_Ope_Serial box = new Sim_Ope_Serial();

                box.simOperation = this;
                box.Index = p;
                SimulationWindow.m_SimulationData.SerialSimulationIO[p].Memo = MainWindow.m_CommonData.signalSERIAL[p].strMemo;
                SimulationWindow.m_SimulationData.SerialSimulationIO[p].Serial_Value = "";
                SimulationWindow.m_SimulationData.SerialSimulationIO[p].Index = p+1;
                box.DataContext = SimulationWindow.m_SimulationData.SerialSimulationIO[p];

                Serial_ListBox.Items.Add(box);
            }



            //シリアル切出しｴﾗｰ
            UC_Sim_IO box_Ser_CutErr = new UC_Sim_IO();
            // Serial error flags (cut-out, timeout, device alarm) are single rows in their own
            // list, each bound to its own monitor object.
            box_Ser_CutErr.Resources = simulation.Resources;
            box_Ser_CutErr.IO_Type = UC_Sim_IO.Type.Ser_CutErr;
            box_Ser_CutErr.IO_Label.Content = simulation.MainWin.FindResource("切出しｴﾗｰ").ToString();
            box_Ser_CutErr.IO_Memo_Label.Content = "";
            box_Ser_CutErr.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.SerialCutMonitorIO;
            box_Ser_CutErr.grdName.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);

            Serial_Err_ListBox.Items.Add(box_Ser_CutErr);

            //シリアルﾀｲﾑｱｳﾄｴﾗｰ
            UC_Sim_IO box_Ser_TimeOut = new UC_Sim_IO();
            // This row receives no copy of the simulation resources, unlike the cut-out and
            // device-alarm rows beside it.
            box_Ser_TimeOut.IO_Type = UC_Sim_IO.Type.Ser_TimeoutErr;
            box_Ser_TimeOut.IO_Label.Content = simulation.MainWin.FindResource("ﾀｲﾑｱｳﾄｴﾗｰ").ToString();
            box_Ser_TimeOut.IO_Memo_Label.Content = "";
            box_Ser_TimeOut.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.SerialTimeoutMonitorIO;
            box_Ser_TimeOut.grdName.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);

            Serial_Err_ListBox.Items.Add(box_Ser_TimeOut);

            //機器ｴﾗｰ
            UC_Sim_IO box_Ser_Mecha = new UC_Sim_IO();
            box_Ser_Mecha.Resources = simulation.Resources;
            box_Ser_Mecha.IO_Type = UC_Sim_IO.Type.Ser_MachaErr;
            box_Ser_Mecha.IO_Label.Content = simulation.MainWin.FindResource("機器ｱﾗｰﾑ").ToString();
            box_Ser_Mecha.IO_Memo_Label.Content = "";
            box_Ser_Mecha.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.SerialMechaMonitorIO;
            box_Ser_Mecha.grdName.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);

            Serial_Err_ListBox.Items.Add(box_Ser_Mecha);



            // 年月日時分時刻クロック
            for (int i = 0; i < Common.Clock_NUM; i++)
            {
                // Clock rows bind to `DateMonitorIO`; `Time_TextChenge` clears the edge flags of
                // these same elements after each time step.
                UC_Sim_IO box = new UC_Sim_IO();
                box.IO_Index = i;
                box.IO_Type = UC_Sim_IO.Type.Jikoku;
                box.IO_Label.Content = FindResource("CLK").ToString() + (i + 1).ToString();
                if (MainWindow.m_CommonData.signalJIKOKU[i].strMemo != null)
                {
                    box.IO_Memo_Label.Content = MainWindow.m_CommonData.signalJIKOKU[i].strMemo;
                }
                box.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.DateMonitorIO[i];

                Clock_ListBox.Items.Add(box);
            }

            // TP年月日時分時刻クロック
            for (int i = 0; i < Common.TPClock_NUM; i++)
            {
                // TP clock rows follow the same pattern with `signalTPJIKOKU` memos and
                // `TPJikokuMonitorIO` states.
                UC_Sim_IO box = new UC_Sim_IO();
                box.IO_Index = i;
                box.IO_Type = UC_Sim_IO.Type.TPJikoku;
                box.IO_Label.Content = FindResource("TPCLK").ToString() + (i + 1).ToString();
                if (MainWindow.m_CommonData.signalTPJIKOKU[i].strMemo != null)
                {
                    box.IO_Memo_Label.Content = MainWindow.m_CommonData.signalTPJIKOKU[i].strMemo;
                }
                box.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.TPJikokuMonitorIO[i];

                TP_Clock_ListBox.Items.Add(box);
            }



            //ログエラー
            UC_Sim_IO box_Log_Err = new UC_Sim_IO();
            // Log error is a single flag row in its own list.
            box_Log_Err.Resources = simulation.Resources;
            box_Log_Err.IO_Type = UC_Sim_IO.Type.Log_Err;
            box_Log_Err.IO_Label.Content = simulation.MainWin.FindResource("ログエラー").ToString();
            box_Log_Err.IO_Memo_Label.Content = "";
            box_Log_Err.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.LogErrMonitorIO;
            box_Log_Err.grdName.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);

            Log_ListBox.Items.Add(box_Log_Err);



            //■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■

            //バーコードテキストクリア要求
            UC_Sim_IO box_BarcodeTex = new UC_Sim_IO();
            // Text-clear and registration-clear requests are two single flag rows placed together
            // in `MatchText_ListBox`.
            box_BarcodeTex.Resources = simulation.Resources;
            box_BarcodeTex.IO_Type = UC_Sim_IO.Type.Bar_TxtClear;
            box_BarcodeTex.IO_Label.Content = simulation.MainWin.FindResource("バーコードテキストクリア").ToString();
            box_BarcodeTex.IO_Memo_Label.Content = "";
            box_BarcodeTex.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.BarcodeTextClearMonitorIO;
            box_BarcodeTex.grdName.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);

            MatchText_ListBox.Items.Add(box_BarcodeTex);

            //バーコード登録クリア要求
            UC_Sim_IO box_Bar_BarcodeWrite = new UC_Sim_IO();
            box_Bar_BarcodeWrite.Resources = simulation.Resources;
            box_Bar_BarcodeWrite.IO_Type = UC_Sim_IO.Type.Bar_WriteClear;
            box_Bar_BarcodeWrite.IO_Label.Content = simulation.MainWin.FindResource("バーコード登録クリア").ToString();
            box_Bar_BarcodeWrite.IO_Memo_Label.Content = "";
            box_Bar_BarcodeWrite.IO_ToggleSwich.DataContext = MainWindow.m_CommonData.BarcodeWriteClearMonitorIO;
            box_Bar_BarcodeWrite.grdName.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Star);

            MatchText_ListBox.Items.Add(box_Bar_BarcodeWrite);



            //■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■■

            //マスターテキストのﾕﾆｯﾄ見出し
            MasterText_ListBox.Items.Add(new Sim_Ope_Tps_Hedder());

            //マスターテキスト
            for (int l = 0; l < CommonData.BARCODE_WRITE_NUM; l++)
            {
                // Master text rows run to `CommonData.BARCODE_WRITE_NUM`, not a `Common` count,
                // and all start empty with `ItemType` 0.
                Sim_Ope_Text ti2 = new Sim_Ope_Text();
                ti2.simOperation = this;
                ti2.Index = l;
                ti2.ItemType = 0;//マスターテキスト入力は0
                SimulationWindow.m_SimulationData.Text_MasterSimulationIO[l].Text = "";
                SimulationWindow.m_SimulationData.Text_MasterSimulationIO[l].Index = l + 1;
                ti2.DataContext = SimulationWindow.m_SimulationData.Text_MasterSimulationIO[l];
                MasterText_ListBox.Items.Add(ti2);
            }

        
            // Free text box binds to one shared object, so whatever it held from earlier stays
            // when the window reopens.
            txtFreeText.DataContext = SimulationWindow.m_SimulationData.FreeTextSimulationIO;

            //クロック設定値
            DateTime dtime = DateTime.Now;

            // Clock setting starts at "00":"00" on the current date; values use "D2" so
            // `Time_TextChenge` can compare them against two-digit strings such as "23" and "00".
            SimulationWindow.m_SimulationData.ClockValueIO.Hour = 0.ToString("D2");
            SimulationWindow.m_SimulationData.ClockValueIO.Min = 0.ToString("D2");
            SimulationWindow.m_SimulationData.ClockValueIO.SelectedDate = dtime;
            ClockValue.DataContext = SimulationWindow.m_SimulationData.ClockValueIO;

            // Back-reference that lets the clock control reach this window, which exposes
            // `Time_TextChenge`; the lines after size the window to its content width.
            ClockValue.SimOpe = this;

            //ウィンドウサイズ自動調整
            SizeToContent = SizeToContent.Width;
        }

        private void UC_ToggleSwitch_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
        }

        private void UC_EMGToggleSwitch_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Emergency state is set to the opposite of the RUN switch's current `IsOn`.
            MainWindow.m_CommonData.EMERGENCYMonitorIO.IO_State = !RUN_ToggleSwitch.IsOn;
        }

        private void textBoxPrice_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled blocks the typed text, so only input made entirely of
            // ASCII letters, digits, space and the listed symbols reaches the box; e.g. typing "a"
            // passes, while a full-width character is dropped.
            e.Handled = !new Regex("^[0-9a-zA-Z%#&'()=~|@`\\{}:;.\\\\,\\][>< _^!-/+$*?]+$").IsMatch(e.Text);
        }

        private void Text_LostFocus(object sender, RoutedEventArgs e)
        {
            // Checks the box's whole text when focus leaves it, which also covers pasted text that
            // never passed through `PreviewTextInput`.
            TextBox box = (TextBox)sender;

            // Empty text is always accepted and skips both checks.
            if (box.Text != "")
            {
                // A bad character clears the box after the message; the cleared text then has
                // length 0, so the length check below cannot show a second message for the same
                // entry.
                if (!new Regex("^[0-9a-zA-Z%#&'()=~|@`\\{}:;.\\\\,\\][ ><_^!-/+$*?]+$").IsMatch(box.Text))
                {
                    Common.main.MessageBox_Ex_Window(0, 0,FindResource("範囲外の文字が入力されています。").ToString());
                    box.Text = "";
                }

                // Text longer than 50 characters is cleared whole rather than cut, e.g. 51 valid
                // characters leave an empty box.
                if (box.Text.Length > 50)
                {
                    Common.main.MessageBox_Ex_Window(0, 0,FindResource("文字数が多いです。").ToString());
                    box.Text = "";
                }
            }
        }
        private void txtBar_MouseLeave(object sender, MouseEventArgs e)
        {
            // Runs the same two checks as `Text_LostFocus` when the mouse leaves a scan box, so
            // its text is checked before a click on the scan button.
            TextBox box = (TextBox)sender;

            if (box.Text != "")
            {
                if (!new Regex("^[0-9a-zA-Z%#&'()=~|@`\\{}:;.\\\\,\\][ ><_^!-/+$*?]+$").IsMatch(box.Text))
                {
                    Common.main.MessageBox_Ex_Window(0, 0,FindResource("範囲外の文字が入力されています。").ToString());
                    box.Text = "";
                }

                if (box.Text.Length > 50)
                {
                    Common.main.MessageBox_Ex_Window(0, 0,FindResource("文字数が多いです。").ToString());
                    box.Text = "";
                }
            }
        }



        /// <summary>
        /// Simulates a barcode scan: copies `txtBar1` and `txtBar2` into `SimWin.Data_memo` and
        /// their lengths into `SimWin.Get_Data_Len`, then flags the scan and starts the LED timer;
        /// `txtBar_KeyDown` also calls it with null arguments, which are never read.
        /// </summary>
        private void Button_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {

            // Nothing happens unless RUN is on; the text boxes are left as they are either way.
            if (MainWindow.m_CommonData.RUNMonitorIO.IO_State)
            {

                // Clears every cell of each row to '\0' first, so a shorter new scan leaves no
                // characters from a longer earlier one.
                for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
                {
                    // Row length comes from total cells divided by row count; e.g. a 2 × 100
                    // buffer with `BARCODE_SET_NUM` 2 gives 200 / 2 = 100 cells per row.
                    for (int u = 0; u < SimWin.Data_memo.Length / CommonData.BARCODE_SET_NUM; u++)
                    {
                        SimWin.Data_memo[i, u] = '\0';
                    }
                }

                for (int j = 0; j < CommonData.BARCODE_SET_NUM; j++)
                {
                    // Row 0 takes `txtBar1` and every later row takes `txtBar2`.
                    TextBox box = new TextBox();
                    if (j == 0)
                    {
                        box = txtBar1;
                    }
                    else
                    {
                        box = txtBar2;
                    }

                    // An empty box gives a zero-length array, so the row stays all '\0' and its
                    // length is stored as 0.
                    char[] data_Str = box.Text.ToCharArray(0, box.Text.Length);

                    // The 100-cell staging array is zero-filled, so every cell past the scanned
                    // text is '\0' when it is copied into `Data_memo`.
                    char[] sendByte = new char[100];

                    // Copies the text into the start of the staging array; e.g. "AB12" fills cells
                    // 0–3 and leaves cells 4–99 as '\0'.
                    Array.Copy(data_Str, sendByte, data_Str.Length);
                    for (int i = 0; i < SimWin.Data_memo.Length / CommonData.BARCODE_SET_NUM; i++)
                    {
                        SimWin.Data_memo[j, i] = sendByte[i];
                    }

                    // Stores the real text length, so the buffer's '\0' padding is not counted as
                    // data.
                    SimWin.Get_Data_Len[j] = data_Str.Length;

                }

                //バーコード読んだらスキャンLED点灯
                SimWin.BarScanFlg = true;
                SimWin.Data_end = 255;

                // Restarting the shared stopwatch before starting the task means the one-second
                // LED window counts from this scan; a second scan within that second restarts it,
                // so every running LED task keeps the LED on until a full second passes after the
                // latest scan.
                btnTime.Restart();

                // Runs the LED wait on a thread-pool task so the UI thread is not held up for the
                // second.
                Task task = new Task(LED_ON_Stopwatch);
                task.Start();
            }
        }

        /// <summary>
        /// Shared between the scan handler, which restarts it, and `LED_ON_Stopwatch`, which reads
        /// it from a background task.
        /// </summary>
        private Stopwatch btnTime = new Stopwatch();

        /// <summary>
        /// Keeps setting `ScanLED` true until the stopwatch passes 1000 ms, then sets it false
        /// once; e.g. a restart at 600 ms keeps the LED on until 1000 ms after that restart.
        /// </summary>
        private void LED_ON_Stopwatch()
        {
            while (btnTime.ElapsedMilliseconds < 1000)
            {
                SimulationWindow.m_SimulationData.BarcodeSimulationIO.ScanLED = true;
            }
            SimulationWindow.m_SimulationData.BarcodeSimulationIO.ScanLED = false;
        }

        private void txtBar_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter or Tab in a scan box moves focus to the scan button and runs the same scan
            // logic as a click.
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                btnScan.Focus();
                Button_PreviewMouseDown(null, null);
            }
        }

        /// <summary>
        /// Sets every entry of the `Common` open-flag arrays and `Common.BarOpen` to false when
        /// this window closes; each loop runs to its own `CommonData` count.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            for (int i = 0; i < CommonData.SERIAL_NUM; i++)
            {
                Common.seriOpen[i] = false;
            }
            for (int i = 0; i < CommonData.TIMER_NUM; i++)
            {
                Common.TimOpen[i] = false;
            }
            for (int i = 0; i < CommonData.COUNTER_NUM; i++)
            {
                Common.CountOpen[i] = false;
            }
            for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
            {
                Common.MultiOpen[i] = false;
            }
            for (int i = 0; i < CommonData.FREE_NUM; i++)
            {
                Common.FreeOpen[i] = false;
            }
            for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
            {
                Common.JikokuOpen[i] = false;
            }
            Common.BarOpen = false;

        }

        private void UC_RESETToggleSwitch_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Reset state is set to the opposite of the RUN switch's current `IsOn`, the same rule
            // as the emergency switch.
            MainWindow.m_CommonData.RESETMonitorIO.IO_State = !RUN_ToggleSwitch.IsOn;
        }

        private void btnScan_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // Runs after the first render, when `SizeToContent.Width` has set the width to fit the
            // content, and adds 30 to that fitted width.
            this.Width += 30;
        }

        /// <summary>
        /// Steps the simulated clock by one: tag 1 changes the hour, tag 2 the minute, `up` picks
        /// the direction, and any other tag changes nothing; returns true when the step wraps past
        /// midnight in either direction, so the date should move.
        /// </summary>
        public bool Time_TextChenge(bool up, int tag)
        {
            int hour;
            int min;
            bool date_change = false;

            // Both branches expect `Hour` and `Min` to hold numeric text; `Convert.ToInt32` throws
            // on anything else.
            switch (tag)
            {
                case 1:
                    hour = Convert.ToInt32(SimulationWindow.m_SimulationData.ClockValueIO.Hour);
                    if (up)
                    {
                        // Wrap is found by comparing strings, which works because values are
                        // always written back with "D2"; e.g. "23" up gives "00" and returns true,
                        // "07" up gives "08".
                        if (SimulationWindow.m_SimulationData.ClockValueIO.Hour == "23")
                        {
                            hour = 0;
                            date_change = true;
                        }
                        else
                        {
                            hour++;
                        }
                    }
                    else
                    {
                        if (SimulationWindow.m_SimulationData.ClockValueIO.Hour == "00")
                        {
                            hour = 23;
                            date_change = true;
                        }
                        else
                        {
                            hour--;
                        }
                    }
                    // Writes back zero-padded, e.g. 5 becomes "05", which keeps the string checks
                    // above working.
                    SimulationWindow.m_SimulationData.ClockValueIO.Hour = hour.ToString("D2");
                    break;
                case 2:
                    int idou_hour;

                    // The minute branch also reads the hour, because a minute wrap carries into
                    // the hour.
                    min = Convert.ToInt32(SimulationWindow.m_SimulationData.ClockValueIO.Min);
                    idou_hour = Convert.ToInt32(SimulationWindow.m_SimulationData.ClockValueIO.Hour);
                    if (up)
                    {
                        // At "59" going up the minute becomes 0 and the hour goes up one; e.g.
                        // 10:59 becomes 11:00, and 23:59 becomes 00:00 with true returned.
                        if (SimulationWindow.m_SimulationData.ClockValueIO.Min == "59")
                        {
                            if (idou_hour < 23)
                            {   // 時間繰り上げ
                                idou_hour++;
                                SimulationWindow.m_SimulationData.ClockValueIO.Hour = idou_hour.ToString("D2");
                                min = 0;
                            }
                            else
                            {
                                idou_hour = 0;
                                SimulationWindow.m_SimulationData.ClockValueIO.Hour = idou_hour.ToString("D2");
                                min = 0;
                                date_change = true;
                            }
                        }
                        else
                        {
                            min++;
                        }
                    }
                    else
                    {
                        // At "00" going down the minute becomes 59 and the hour goes down one;
                        // e.g. 10:00 becomes 09:59, and 00:00 becomes 23:59 with true returned.
                        if (SimulationWindow.m_SimulationData.ClockValueIO.Min == "00")
                        {
                            if (idou_hour > 0)
                            {
                                idou_hour--;
                                SimulationWindow.m_SimulationData.ClockValueIO.Hour = idou_hour.ToString("D2");
                                min = 59;
                            }
                            else
                            {
                                idou_hour = 23;
                                SimulationWindow.m_SimulationData.ClockValueIO.Hour = idou_hour.ToString("D2");
                                min = 59;
                                date_change = true;
                            }
                        }
                        else
                        {
                            min--;
                        }
                    }
                    // The minute is written last in every minute path, after any carried hour has
                    // already been stored.
                    SimulationWindow.m_SimulationData.ClockValueIO.Min = min.ToString("D2");
                    break;
                default:
                    break;
            }

            // After any call, including one with an unknown tag, the edge flags of every clock
            // monitor are cleared.
            for (int i = 0; i < Common.Clock_NUM; i++)
            {
                MainWindow.m_CommonData.DateMonitorIO[i].IO_Edge = false;
                MainWindow.m_CommonData.DateMonitorIO[i].IO_Edge_OFF = false;
            }

            return date_change;
        }

        private void Checker_Expanded(object sender, RoutedEventArgs e)
        {
            // Runs on expand and on collapse and sizes the enclosing grid row to match the
            // expander's new state.
            Expander expander = (Expander)sender;

            // Row number is read from the expander's own `Grid.Row` value and used against the
            // nearest `Grid` above it in the visual tree.
            int myRow = Grid.GetRow(expander);

            RowDefinition row = FindParentGrid(expander).RowDefinitions[myRow];

            // Collapsed gives an Auto row that fits the header; expanded gives a fixed 250-unit
            // row.
            if (!expander.IsExpanded)
            {
                row.Height = GridLength.Auto;
            }
            else
            {
                row.Height = new GridLength(250);
            }
        }

        /// <summary>
        /// Walks up the visual tree from `element` itself, so a `Grid` passed in is returned as-is;
        /// returns null if no `Grid` is found before the root.
        /// </summary>
        private Grid FindParentGrid(UIElement element)
        {
            DependencyObject parent = element;

            while (parent != null && !(parent is Grid))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as Grid;
        }
    }
}
