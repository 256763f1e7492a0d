// SiOXプログラマー　モニタIO画面クラス
#region using
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Interop;
using System.Collections;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Data;
using System.Windows.Media;
using WelvaVia.UserControls;
using WelvaVia.Forms;
using WelvaVia.Class;
using WControl = System.Windows.Controls.Control;
using static WelvaVia.CommonData;
using System.Windows.Input;

#endregion

namespace WelvaVia
{
    /// <summary>
    /// モニタIO画面クラス
    /// </summary>
    public partial class MonitorWindow : Window
    {
        #region 変数

        // モニタスレッド
        Thread Monitor_Send0MA_thr = null;

        // 着信パケットの入力状態表記部要素数
        static int IO_Lump_TypeNum = 8;

        // モニタIO入力項目の折りたたみ状態を保持する配列の作成
        static private bool[] _ExpanderBforeState = new bool[IO_Lump_TypeNum];

        // スレッドに動作中断や再開の命令を送る際に使用するフラグ
        static volatile bool monitorThr_Flg = false;
        static bool monitorPause = false;

        // ロック用オブジェクト
        private static object lockTest = new object();

        // 強制出力停止で画面を閉じる
        bool AllOutDown = false;

        // USB使用可能フラグ
        static bool usbAble = false;

        // MonitorPaletteWindowのインスタンス
        private MonitorPaletteWindow _MonitorPaletteWin = null;
        public MonitorPaletteWindow MonitorPaletteWin { get => _MonitorPaletteWin; set => _MonitorPaletteWin = value; }

        // MonitorBarcodeWindowのインスタンス
        private WelvaVia.Forms.MonitorBarcodeWin _MonitorBarcodeWin = null;
        public WelvaVia.Forms.MonitorBarcodeWin MonitorBarcodeWin { get => _MonitorBarcodeWin; set => _MonitorBarcodeWin = value; }

        // MonitorSerialWindowのインスタンス
        private WelvaVia.Forms.MonitorSerialWin _MonitorSerialWin = null;
        public WelvaVia.Forms.MonitorSerialWin MonitorSerialWin { get => _MonitorSerialWin; set => _MonitorSerialWin = value; }
        /// <summary>
        /// Force-output requests are queued here and drained by the polling thread, oldest first. If
        /// the same IO is queued twice before a drain, the newer request is sent last and is the one
        /// the device ends up with.
        /// MonitorWindow_Closing sets this field to null.
        /// </summary>
        private Queue<ForceOutputData> forceOutputDatas_Temp = new Queue<ForceOutputData>();

        // USBデバイス
        private WinUsbDevice myWinUsbDevice = new WinUsbDevice();
        private DeviceManagement myDeviceManagement = new DeviceManagement();

        // ロック用オブジェクト取得プロパティ
        public object LockTest { get => lockTest; }

        // 自ウィンドウのハンドル
        public IntPtr Handle
        {
            get
            {
                WindowInteropHelper helper = new WindowInteropHelper(this);
                return helper.Handle;
            }
        }
        private delegate bool FocusDelegate();

        #endregion

        #region 処理

        // コンストラクタ
        public MonitorWindow()
        {
            // Windw生成
            InitializeComponent();

            // Every shared MonitorIO in MainWindow.m_CommonData is cleared before any panel binds
            // to it. These objects live in static shared data and outlive a closed MonitorWindow.
            // Without this reset, a reopened monitor would first draw the states left from the
            // previous session, because the panels built below bind straight to these same
            // instances.
            MainWindow.m_CommonData.RUNMonitorIO.IO_State = false;
            MainWindow.m_CommonData.INITMonitorIO.IO_State = false;
            MainWindow.m_CommonData.EMERGENCYMonitorIO.IO_State = false;
            MainWindow.m_CommonData.RESETMonitorIO.IO_State = false;
            // Each reset loop runs up to its CommonData count constant (IN_NUM, OUT_NUM, FLAG_NUM
            // and so on). Each array must therefore hold at least that many entries, or the
            // constructor throws before any panel is built.
            for (int i = 0; i < IN_NUM; i++)
            {
                MainWindow.m_CommonData.INMonitorIO[i].IO_State = false;
            }
            for (int i = 0; i < OUT_NUM; i++)
            {
                MainWindow.m_CommonData.OUTMonitorIO[i].IO_State = false;
                // OUT and FLAG keep two objects per index. The plain state drives the panel header
                // and the state widgets. The ON-condition state is bound only to the numeric
                // setting labels through _nowIODataONCond. Both objects are cleared so neither
                // side starts in a stale state.
                MainWindow.m_CommonData.OUTONConditionMonitorIO[i].IO_State = false;
            }
            for (int i = 0; i < FLAG_NUM; i++)
            {
                MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State = false;
                MainWindow.m_CommonData.FLAGONConditionMonitorIO[i].IO_State = false;
            }
            for (int i = 0; i < TP_NUM; i++)
            {
                MainWindow.m_CommonData.TPMonitorIO[i].IO_State = false;
            }
            for (int i = 0; i < ETHER_NUM; i++)
            {
                MainWindow.m_CommonData.EtherMonitorIO[i].IO_State = false;
            }
            for (int i = 0; i < MULTI_BIT_NUM; i++)
            {
                MainWindow.m_CommonData.MultiMonitorIO[i].IO_State = false;
            }
            for (int i = 0; i < FREE_NUM; i++)
            {
                MainWindow.m_CommonData.FreeMonitorIO[i].IO_State = false;
            }
            for (int i = 0; i < JIKOKU_NUM; i++)
            {
                MainWindow.m_CommonData.DateMonitorIO[i].IO_State = false;
            }
            for (int i = 0; i < IN_NUM; i++)
            {
                MainWindow.m_CommonData.INMonitorIO[i].IO_State = false;
            }
            for (int i = 0; i < TIMER_NUM; i++)
            {
                // Timers get their Timer value zeroed as well as IO_State. The timer condition
                // panel binds its NowValue label to the Timer property of these same objects, so
                // each timer starts the session at 0.
                MainWindow.m_CommonData.TimerMonitor[i].IO_State = false;
                MainWindow.m_CommonData.TimerMonitor[i].Timer = 0;
            }
            for (int i = 0; i < COUNTER_NUM; i++)
            {
                // Counters reset only IO_State here. The counter condition panel later binds
                // NowValue to the Count property of these same CountMonitor entries.
                MainWindow.m_CommonData.CountMonitor[i].IO_State = false;
            }
            for (int i = 0; i < TPJIKOKU_NUM; i++)
            {
                MainWindow.m_CommonData.TPJikokuMonitorIO[i].IO_State = false;
            }
            for (int i = 0; i < SERIAL_NUM; i++)
            {
                // Serial monitors have no IO_State reset; only Value is set to 0. The serial
                // condition panel binds NowValue to the DisValue property of these same
                // SerialMonitor entries.
                MainWindow.m_CommonData.SerialMonitor[i].Value = 0;
            }

            // スタイルをバインド
            Resources = MainWindow.m_CommonData.main.Resources;

            // MonitorPaletteインスタンスの生成（※コンストラクタでMainWindow.m_CommonData.monitorDataインスタンスを参照する）
            MonitorPaletteWin = new MonitorPaletteWindow(this);
            // The barcode and serial monitor windows are built once and stay hidden. They appear
            // only through their Show buttons, which reuse these same instances on every click.
            // MonitorWindow_Closing closes them.
            MonitorBarcodeWin = new WelvaVia.Forms.MonitorBarcodeWin();
            MonitorSerialWin = new WelvaVia.Forms.MonitorSerialWin();

            // The three child windows get the main window's resource dictionary, the same one this
            // window received above. Styles and the FindResource texts then resolve the same way
            // in all of them.
            MonitorPaletteWin.Resources = MainWindow.m_CommonData.main.Resources;
            MonitorBarcodeWin.Resources = MainWindow.m_CommonData.main.Resources;
            MonitorSerialWin.Resources = MainWindow.m_CommonData.main.Resources;
            // monitorData becomes the binding root of this window. The polling thread also reads
            // its Monitor_RunState before it sends any queued force output.
            DataContext = MainWindow.m_CommonData.monitorData;

            // Common.ctrlUsbDevice is handed the same barcode and serial window instances. Code in
            // the USB layer then works with the windows that this class shows and later closes,
            // not with copies of its own.
            Common.ctrlUsbDevice.MonitorBarcodeWin = MonitorBarcodeWin;
            Common.ctrlUsbDevice.MonitorSerialWin = MonitorSerialWin;

            // ローカル変数の初期化
            bool Func_flg = false;
            // Timer_flg marks an ON1 source drawn as a function panel (timer, counter, serial,
            // clock, TP clock, serial-time) instead of a lamp. Func_flg does the same for OFF
            // sources. Both flags are cleared at the top of every loop pass so one item's choice
            // does not leak into the next.
            bool Timer_flg = false;
            // Common.MonitorCancel and monitorPause are static and outlive any earlier
            // MonitorWindow. They are cleared here so that a cancel or pause left by a previous
            // window does not steer the new polling thread.
            Common.MonitorCancel = false;
            monitorPause = false;
            // ユーザーコントロール用（RUN、INIT、EMERGENCYの3項目及び動作IO一覧表示に追加する項目）のインスタンス
            UC_MonitorLump UC_Monitor_Lump = new UC_MonitorLump();

            // RUN
            IO_RUN_State.DataContext = MainWindow.m_CommonData.RUNMonitorIO;
            // INIT
            string StrName = "INIT";
            // The UC_MonitorLump created with the declaration above is replaced here before it is
            // used. INIT, Emergency and Reset each get their own new instance, and each instance
            // is added to a different container.
            UC_Monitor_Lump = new UC_MonitorLump();
            // The button is given zero height and IO_Lump is disabled. As a result the INIT,
            // Emergency and Reset lumps only display the bound state and take no input. They still
            // keep references to this window and to the shared palette window.
            UC_Monitor_Lump.IO_Button.Height = 0;
            UC_Monitor_Lump.MinWidth = 30;
            UC_Monitor_Lump.MonitorWin = this;
            UC_Monitor_Lump.MonitorPaletteWin = MonitorPaletteWin;
            UC_Monitor_Lump.DataContext = MainWindow.m_CommonData.INITMonitorIO;
            UC_Monitor_Lump.Name = StrName;
            UC_Monitor_Lump.IO_Lump.IsEnabled = false;
            IO_INIT.Children.Add(UC_Monitor_Lump);
            // EMERGENCY
            StrName = "Emergency";
            UC_Monitor_Lump = new UC_MonitorLump();
            UC_Monitor_Lump.IO_Button.Height = 0;
            UC_Monitor_Lump.MinWidth = 30;
            // Canvas.SetLeft and SetTop take effect only when the parent is a Canvas. Emergency
            // sits at x 329 and Reset at x 462, both at y 11, while INIT is given no coordinates.
            Canvas.SetLeft(UC_Monitor_Lump, 329);
            Canvas.SetTop(UC_Monitor_Lump, 11);
            UC_Monitor_Lump.MonitorWin = this;
            UC_Monitor_Lump.MonitorPaletteWin = MonitorPaletteWin;
            UC_Monitor_Lump.DataContext = MainWindow.m_CommonData.EMERGENCYMonitorIO;
            UC_Monitor_Lump.Name = StrName;
            UC_Monitor_Lump.IO_Lump.IsEnabled = false;
            IO_EMG.Children.Add(UC_Monitor_Lump);
            // RESET
            StrName = "Reset";
            UC_Monitor_Lump = new UC_MonitorLump();
            UC_Monitor_Lump.IO_Button.Height = 0;
            UC_Monitor_Lump.MinWidth = 30;
            Canvas.SetLeft(UC_Monitor_Lump, 462);
            Canvas.SetTop(UC_Monitor_Lump, 11);
            UC_Monitor_Lump.MonitorWin = this;
            UC_Monitor_Lump.MonitorPaletteWin = MonitorPaletteWin;
            UC_Monitor_Lump.DataContext = MainWindow.m_CommonData.RESETMonitorIO;
            UC_Monitor_Lump.Name = StrName;
            UC_Monitor_Lump.IO_Lump.IsEnabled = false;
            IO_RST.Children.Add(UC_Monitor_Lump);

            // ユーザー時刻の表示用
            lblCtTime.DataContext = MainWindow.m_CommonData.CtTimeMonitorIO;
            // Both user-time labels share the single CtTimeMonitorIO object, so one change to it
            // updates both labels at once.
            lblCtTime_PC.DataContext = MainWindow.m_CommonData.CtTimeMonitorIO;
            // The try wraps the entire panel loop. An exception on any item stops the loop and
            // shows its message, and every later item is skipped. An example is an nID outside a
            // signal array, or an nData that does not cast to the expected type. The constructor
            // still goes on to start the polling thread.
            try
            {
                // debug用のGrid生成
                for (int i = 0; i < OUT_NUM + FLAG_NUM; i++)
                {
                    // 機能・時間表示用フラグの初期化
                    Func_flg = false;
                    // The loop index i covers OUT first and then FLAG. Below OUT_NUM, i is an OUT
                    // index; from OUT_NUM on, i - OUT_NUM is the FLAG index. For example, if
                    // OUT_NUM were 16, i = 17 would be FLAG2.
                    Timer_flg = false;

                    // 使用設定フラグの初期値
                    bool output = false;
                    // IOが使用設定になっていたらoutputをtrueにする
                    // MainWindow.m_CommonData.programOutData(0 ～ OUT_NUM - 1)が OUT
                    // MainWindow.m_CommonData.programFlgData(OUT_NUM ～ OUT_NUM + FLAG_NUM - 1)が FLAG
                    if (i < OUT_NUM)
                    {
                        // Only entries with Enable set get a panel. A disabled OUT or FLAG entry
                        // produces no panel but still uses up its value of i, which matters for
                        // the striping below.
                        if (MainWindow.m_CommonData.programOutData[i].Enable)
                        {
                            output = true;
                        }
                    }
                    else
                    {
                        if (MainWindow.m_CommonData.programFlgData[i - OUT_NUM].Enable)
                        {
                            output = true;
                        }
                    }
                    // 使用設定になっている場合、outputの値がtrueになっているため、デバッグパネルを表示する
                    if (output)
                    {
                        // A new UC_Debug is built for each enabled item. It gets this window and
                        // the shared palette window so that its own handlers can reach them.
                        UserControls.UC_Debug _debugPanel = new UserControls.UC_Debug();
                        _debugPanel.MonitorWin = this;
                        _debugPanel.MonitorPaletteWin = MonitorPaletteWin;
                        // 表示データを初期化する
                        _debugPanel.ON1_Lump_Func.DataContext = new MonitorIO();
                        _debugPanel.ON1_Lump.DataContext = new MonitorIO();
                        _debugPanel.ON2_Lump.DataContext = new MonitorIO();
                        _debugPanel.OFF2_Lump.DataContext = new MonitorIO();

                        // 偶数番号の背景は白色（デフォルト）
                        // 奇数番号の背景は薄い灰色
                        if ((i % 2) > 0)
                        {
                            // Striping follows the parity of i, which runs on from OUT into FLAG
                            // and counts disabled entries too. For example, i = 3 gives 3 % 2 = 1
                            // and the light gray background, while i = 4 keeps the default. Two
                            // visible neighbours can share a colour when a disabled entry lies
                            // between them.
                            _debugPanel.Background = CustomInputBox.ColorChange_Html("#f5f5f5");
                        }

                        // These three placeholders are always overwritten by the OUT or FLAG
                        // branch that follows, because i is either below OUT_NUM or not, and each
                        // branch assigns all three.
                        ProgramData _programUnitData = new ProgramData();
                        MonitorIO _nowIOData = new MonitorIO();
                        MonitorIO _nowIODataONCond = new MonitorIO();
                        if (i < OUT_NUM)
                        {
                            // programOutData[OUT(0 ～ OUT_NUM - 1)]で表示データとして保存している情報を使ってデバッグ表示を作成する
                            _programUnitData = MainWindow.m_CommonData.programOutData[i];
                            // _nowIOData is the item's own state. It drives the header lump, the
                            // Then, Timer and Count widgets, and the ONCond OFF source.
                            // _nowIODataONCond holds the state of the item's ON condition and is
                            // bound only to the setting labels of the numeric panels.
                            _nowIOData = MainWindow.m_CommonData.OUTMonitorIO[i];
                            _nowIODataONCond = MainWindow.m_CommonData.OUTONConditionMonitorIO[i];
                            // The header text is the OUT resource text plus the 1-based number, so
                            // i = 0 reads as the OUT text followed by 1. A non-empty memo adds a
                            // second line in parentheses under it.
                            _debugPanel.Output_Lump_txt.Text = FindResource("OUT").ToString() + (i + 1);
                            // OUTメモがあった時は、OUT(index値)\nOUTメモで表示
                            if (MainWindow.m_CommonData.signalOUT[i].strMemo.Length != 0)
                            {
                                _debugPanel.Output_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalOUT[i].strMemo + ")";
                            }
                            // The header lump binds to the shared OUTMonitorIO entry. Any change
                            // to that object's state is reflected in this panel's header.
                            _debugPanel.Output_Lump.DataContext = _nowIOData;

                        }
                        else
                        {
                            // programFlgData[FLAG(0 ～ FLAG_NUM - 1)]で表示データとして保存している情報を使ってデバッグ表示を作成する
                            _programUnitData = MainWindow.m_CommonData.programFlgData[i - OUT_NUM];
                            // FLAG lookups all use i - OUT_NUM, so FLAG numbering in the label
                            // restarts at 1. The first FLAG entry shows the FLAG text followed by
                            // 1, whatever OUT_NUM is.
                            _nowIOData = MainWindow.m_CommonData.FLAGMonitorIO[i - OUT_NUM];
                            _nowIODataONCond = MainWindow.m_CommonData.FLAGONConditionMonitorIO[i - OUT_NUM];
                            _debugPanel.Output_Lump_txt.Text = FindResource("FLAG").ToString() + (i - OUT_NUM + 1);
                            // FLAGメモがあった時は、FLAG(index値)\nFLAGメモで表示
                            if (MainWindow.m_CommonData.signalFLAG[i - OUT_NUM].strMemo.Length != 0)
                            {
                                _debugPanel.Output_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalFLAG[i - OUT_NUM].strMemo + ")";
                            }
                            _debugPanel.Output_Lump.DataContext = _nowIOData;
                        }

                        // ON1_Lump_Index is set from nID before the source type is known. The
                        // Multi, Free, timer-like and barcode branches assign the same value
                        // again.
                        _debugPanel.ON1_Lump_Index = _programUnitData.selItemOnItem1.nID;

                        // The first ON source is chosen by selItemOnItem1.nType. On the ON side, 1
                        // is IN, 2 OUT, 3 FLAG, 8 Ether and 9 TP; the OFF chain further down uses
                        // a different numbering. An nType not listed leaves the defaults and
                        // placeholders set above.
                        if (_programUnitData.selItemOnItem1.nType == 1)
                        {
                            //IN型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // The label is the resource text plus nID + 1, so nID 0 shows the IN
                            // text followed by 1. nID itself is 0-based and is used directly as
                            // the array index.
                            _debugPanel.ON1_Lump_txt.Text = FindResource("IN").ToString() + (_programUnitData.selItemOnItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalIN[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.ON1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalIN[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                            }
                            // IN sources bind to the shared INMonitorIO entry at nID, so this lamp
                            // and the IN entries elsewhere in the window share one state object.
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.INMonitorIO[_programUnitData.selItemOnItem1.nID];
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 2)
                        {
                            //OUT型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // OUT as an ON source binds to OUTMonitorIO. An output can therefore
                            // show another output's live state as its condition.
                            _debugPanel.ON1_Lump_txt.Text = FindResource("OUT").ToString() + (_programUnitData.selItemOnItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalOUT[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.ON1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalOUT[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                            }
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.OUTMonitorIO[_programUnitData.selItemOnItem1.nID];
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 3)
                        {
                            //FLAG型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // FLAG as an ON source follows the same pattern, with its label, memo
                            // and lamp taken from the FLAG arrays at nID.
                            _debugPanel.ON1_Lump_txt.Text = FindResource("FLAG").ToString() + (_programUnitData.selItemOnItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalFLAG[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.ON1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalFLAG[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                            }
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.FLAGMonitorIO[_programUnitData.selItemOnItem1.nID];
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 8)
                        {
                            //Ether型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // Ether sources use signalETHER for the memo and EtherMonitorIO for
                            // the lamp, both indexed by nID.
                            _debugPanel.ON1_Lump_txt.Text = FindResource("Ether").ToString() + (_programUnitData.selItemOnItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalETHER[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.ON1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalETHER[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                            }
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.EtherMonitorIO[_programUnitData.selItemOnItem1.nID];
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 9)
                        {
                            //TP型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // TP sources use signalTP for the memo and TPMonitorIO for the lamp,
                            // both indexed by nID.
                            _debugPanel.ON1_Lump_txt.Text = FindResource("TP").ToString() + (_programUnitData.selItemOnItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalTP[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.ON1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalTP[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                            }
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.TPMonitorIO[_programUnitData.selItemOnItem1.nID];
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 4)
                        {
                            //Multi型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Multi;
                            // Multi sets ON1_Type to Multi. It is one of the lamp branches that
                            // also enables ON1_Lump and shows lblON1; the IN, OUT, FLAG, Ether and
                            // TP branches leave those untouched.
                            _debugPanel.ON1_Lump_txt.Text = FindResource("Multi").ToString() + (_programUnitData.selItemOnItem1.nID + 1);
                            // Multiメッセージがあった時は、Multi(index値)\nMultiメッセージで表示
                            if (MainWindow.m_CommonData.signalMulti[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.ON1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalMulti[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                            }
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.MultiMonitorIO[_programUnitData.selItemOnItem1.nID];
                            // ON1_Lump is enabled together with the Multi type, and ON1_Lump_Index
                            // is set again, so the panel knows which MultiMonitorIO entry the lump
                            // stands for.
                            _debugPanel.ON1_Lump.IsEnabled = true;
                            _debugPanel.ON1_Lump_Index = _programUnitData.selItemOnItem1.nID;
                            _debugPanel.lblON1.Visibility = Visibility.Visible;
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 12)
                        {
                            //Free型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Free;
                            // Free uses IO_Type.Free. Further down, its On and Off values are
                            // worded with the 一致 and 不一致 texts instead of ON and OFF.
                            _debugPanel.ON1_Lump_txt.Text = FindResource("Free").ToString() + (_programUnitData.selItemOnItem1.nID + 1);
                            // Freeメッセージがあった時は、Free(index値)\nFreeメッセージで表示
                            if (MainWindow.m_CommonData.signalFREE[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.ON1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalFREE[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                            }
                            // The Free lamp binds to FreeMonitorIO[nID] and, like Multi, is
                            // enabled with lblON1 made visible.
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.FreeMonitorIO[_programUnitData.selItemOnItem1.nID];
                            _debugPanel.ON1_Lump.IsEnabled = true;
                            _debugPanel.ON1_Lump_Index = _programUnitData.selItemOnItem1.nID;
                            _debugPanel.lblON1.Visibility = Visibility.Visible;
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 6)
                        {
                            //RUN型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // RUN and INIT have no index and no memo. They bind to the single
                            // shared RUNMonitorIO and INITMonitorIO that the fixed header lumps
                            // also use.
                            _debugPanel.ON1_Lump_txt.Text = FindResource("RUN").ToString();
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.RUNMonitorIO;
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 7)
                        {
                            //INIT型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.ON1_Lump_txt.Text = FindResource("INIT").ToString();
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.INITMonitorIO;
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 10)
                        {
                            //Timer型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Timer;
                            // A timer is labelled TMR plus nID + 1, so nID 2 shows TMR3. Like the
                            // other function-style sources, it collapses the lamp panel ON1_Panel,
                            // shows ON1_panel_Func and sets Timer_flg. Setting Timer_flg
                            // suppresses the ON/OFF text and builds the value panel further down.
                            _debugPanel.ON1_Lump_Func_txt.Text = "TMR" + (_programUnitData.selItemOnItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalTIMER[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.ON1_Lump_Func_txt.Text += "\n(" + MainWindow.m_CommonData.signalTIMER[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                            }
                            // Timer_flg is what later zeroes the ON1_ONOFF width and selects the
                            // numeric condition block for this panel.
                            Timer_flg = true;
                            _debugPanel.ON1_Lump_Func.IsEnabled = true;
                            _debugPanel.ON1_Lump_Index = _programUnitData.selItemOnItem1.nID;
                            _debugPanel.ON1_panel_Func.Visibility = Visibility.Visible;
                            _debugPanel.ON1_Panel.Visibility = Visibility.Collapsed;
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 11)
                        {
                            //Counter型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Counter;
                            // Counters are labelled CNT plus nID + 1 and take the same
                            // function-panel route as timers. The counter's own value text is
                            // built later in the Timer_flg block.
                            _debugPanel.ON1_Lump_Func_txt.Text = "CNT" + (_programUnitData.selItemOnItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalCOUNTER[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.ON1_Lump_Func_txt.Text += "\n(" + MainWindow.m_CommonData.signalCOUNTER[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                            }
                            Timer_flg = true;
                            _debugPanel.ON1_Lump_Func.IsEnabled = true;
                            _debugPanel.ON1_Lump_Index = _programUnitData.selItemOnItem1.nID;
                            _debugPanel.ON1_panel_Func.Visibility = Visibility.Visible;
                            _debugPanel.ON1_Panel.Visibility = Visibility.Collapsed;
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 13)
                        {
                            //Serial型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Serial;
                            // Serial sources are labelled SER plus nID + 1, so nID 0 shows SER1.
                            // They are also drawn as a function panel.
                            _debugPanel.ON1_Lump_Func_txt.Text = "SER" + (_programUnitData.selItemOnItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalSERIAL[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.ON1_Lump_Func_txt.Text += "\n(" + MainWindow.m_CommonData.signalSERIAL[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                            }
                            Timer_flg = true;
                            _debugPanel.ON1_Lump_Func.IsEnabled = true;
                            _debugPanel.ON1_Lump_Index = _programUnitData.selItemOnItem1.nID;
                            // This cast requires nData to hold a ValueData for serial sources; any
                            // other object throws InvalidCastException, which ends the loop
                            // through the outer catch. When its Not field equals 2, the
                            // ON2_panel_Func_Not element is made visible.
                            if (((ValueData)_programUnitData.selItemOnItem1.nData).Not == 2)
                            {
                                _debugPanel.ON2_panel_Func_Not.Visibility = Visibility.Visible;
                            }
                            _debugPanel.ON1_panel_Func.Visibility = Visibility.Visible;
                            _debugPanel.ON1_Panel.Visibility = Visibility.Collapsed;
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 18)
                        {
                            //SerialCut型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // This and the following event and error sources (types 18 to 35) each
                            // bind to one shared MonitorIO. They show a fixed resource text with
                            // no number and no memo.
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.SerialCutMonitorIO;
                            _debugPanel.ON1_Lump_txt.Text = FindResource("CutErr").ToString();
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 20)
                        {
                            //SerialMecha型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // The mecha error source follows the same pattern, bound to
                            // SerialMechaMonitorIO.
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.SerialMechaMonitorIO;
                            _debugPanel.ON1_Lump_txt.Text = FindResource("MechaErr").ToString();
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 19)
                        {
                            //SerialTimeout型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.SerialTimeoutMonitorIO;
                            _debugPanel.ON1_Lump_txt.Text = FindResource("TimeoutErr").ToString();
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 34)
                        {
                            //SerialCutErr型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // The resource key here is the Japanese text itself. FindResource
                            // throws if the key is missing from the dictionary, and the outer
                            // catch then ends the loop.
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.SerialCutErrMonitorIO;
                            _debugPanel.ON1_Lump_txt.Text = FindResource("シリアル切り出し失敗").ToString();
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 32)
                        {
                            //LogErr型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.LogErrMonitorIO;
                            _debugPanel.ON1_Lump_txt.Text = FindResource("ログエラー").ToString();
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 33)
                        {
                            //BarcodeCutErr型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // The barcode cut failure source binds to BarcodeCutErrMonitorIO with
                            // a fixed resource text.
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.BarcodeCutErrMonitorIO;
                            _debugPanel.ON1_Lump_txt.Text = FindResource("バーコード切り出し失敗").ToString();
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 31)
                        {
                            //SerialScan型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.SerialScanMonitorIO;
                            _debugPanel.ON1_Lump_txt.Text = FindResource("シリアル受信").ToString();
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 28)
                        {
                            //BarcodeScanClear型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.BarcodeScanClearMonitorIO;
                            // Type 28 takes its name and memo from signalBarcodeClear[0], and type
                            // 35 below uses signalBarcodeClear[1]. Both write the memo line in
                            // parentheses under the name.
                            _debugPanel.ON1_Lump_txt.Text = MainWindow.m_CommonData.signalBarcodeClear[0].strName + "\n(" + MainWindow.m_CommonData.signalBarcodeClear[0].strMemo + ")";
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 35)
                        {
                            //BarcodeScanClear2型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.BarcodeScanClear2MonitorIO;
                            _debugPanel.ON1_Lump_txt.Text = MainWindow.m_CommonData.signalBarcodeClear[1].strName + "\n(" + MainWindow.m_CommonData.signalBarcodeClear[1].strMemo + ")";
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 29)
                        {
                            //BarcodeTextClear型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.BarcodeTextClearMonitorIO;
                            // The barcode text clear and barcode register clear sources bind to
                            // their own shared MonitorIO and show only a fixed text.
                            _debugPanel.ON1_Lump_txt.Text = FindResource("バーコードテキストクリア").ToString();
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 30)
                        {
                            //BarcodeWriteClear型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.ON1_Lump.DataContext = MainWindow.m_CommonData.BarcodeWriteClearMonitorIO;
                            _debugPanel.ON1_Lump_txt.Text = FindResource("バーコード登録クリア").ToString();
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 14)
                        {
                            //Jikoku型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Jikoku;
                            // Clock sources are labelled with the CLK text plus nID + 1 and drawn
                            // as a function panel.
                            _debugPanel.ON1_Lump_Func_txt.Text = FindResource("CLK")?.ToString() + (_programUnitData.selItemOnItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalJIKOKU[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.ON1_Lump_Func_txt.Text += "\n(" + MainWindow.m_CommonData.signalJIKOKU[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                            }
                            Timer_flg = true;
                            _debugPanel.ON1_Lump_Func.IsEnabled = true;
                            _debugPanel.ON1_Lump_Index = _programUnitData.selItemOnItem1.nID;
                            // ON1_Lump_Func, not ON1_Lump, is bound to DateMonitorIO[nID], so the
                            // function lump carries the clock's state. The IsEnabled and index
                            // assignments repeat the ones just above.
                            _debugPanel.ON1_Lump_Func.DataContext = MainWindow.m_CommonData.DateMonitorIO[_programUnitData.selItemOnItem1.nID];
                            _debugPanel.ON1_Lump_Func.IsEnabled = true;
                            _debugPanel.ON1_Lump_Index = _programUnitData.selItemOnItem1.nID;
                            _debugPanel.ON1_panel_Func.Visibility = Visibility.Visible;
                            _debugPanel.ON1_Panel.Visibility = Visibility.Collapsed;
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 22)
                        {
                            //TPJikoku型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.TPJikoku;
                            _debugPanel.ON1_Lump_Func_txt.Text = FindResource("TPCLK").ToString() + (_programUnitData.selItemOnItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalTPJIKOKU[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.ON1_Lump_Func_txt.Text += "\n(" + MainWindow.m_CommonData.signalTPJIKOKU[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                            }
                            Timer_flg = true;
                            _debugPanel.ON1_Lump_Func.IsEnabled = true;
                            _debugPanel.ON1_Lump_Index = _programUnitData.selItemOnItem1.nID;
                            // TP clock sources bind ON1_Lump_Func to TPJikokuMonitorIO[nID]. This
                            // is the same binding pattern as the plain clock, but with a different
                            // shared array.
                            _debugPanel.ON1_Lump_Func.DataContext = MainWindow.m_CommonData.TPJikokuMonitorIO[_programUnitData.selItemOnItem1.nID];
                            _debugPanel.ON1_Lump_Func.IsEnabled = true;
                            _debugPanel.ON1_Lump_Index = _programUnitData.selItemOnItem1.nID;
                            _debugPanel.ON1_panel_Func.Visibility = Visibility.Visible;
                            _debugPanel.ON1_Panel.Visibility = Visibility.Collapsed;
                            // Both ON1_Lump_Func and clk are given the plain arrow cursor,
                            // replacing whatever cursor the UC_Debug control assigns to them.
                            _debugPanel.ON1_Lump_Func.Cursor = Cursors.Arrow;
                            _debugPanel.clk.Cursor = Cursors.Arrow;
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 15)
                        {
                            //SerialTime型
                            if (_programUnitData.selItemOnItem1.signalitem.strName.Contains("SER"))
                            {
                                // Type 15 is split by the signal name. If strName contains SER, as
                                // in SER1, the source is handled as serial; otherwise it is
                                // handled as barcode. Both paths set Timer_flg, so type 15 never
                                // reaches the ON/OFF text step below.
                                _debugPanel.ON1_Type = UC_Debug.IO_Type.Serial;
                                _debugPanel.ON1_Lump_Func_txt.Text = "SER" + (_programUnitData.selItemOnItem1.nID + 1);
                                if (MainWindow.m_CommonData.signalSERIAL[_programUnitData.selItemOnItem1.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.ON1_Lump_Func_txt.Text += "\n(" + MainWindow.m_CommonData.signalSERIAL[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                                }
                                Timer_flg = true;
                                _debugPanel.ON1_Lump_Func.IsEnabled = true;
                                _debugPanel.ON1_Lump_Index = _programUnitData.selItemOnItem1.nID;
                                _debugPanel.ON1_panel_Func.Visibility = Visibility.Visible;
                                _debugPanel.ON1_Panel.Visibility = Visibility.Collapsed;
                            }
                            else
                            {
                                _debugPanel.ON1_Type = UC_Debug.IO_Type.Barcode;
                                // The barcode path labels the panel with the Barcode text and the
                                // memo from signalBarcodeClear[nID]. It also enables ON1_Lump,
                                // which the serial path leaves alone.
                                _debugPanel.ON1_Lump_Func_txt.Text = FindResource("Barcode").ToString()
                                    + "\n(" + MainWindow.m_CommonData.signalBarcodeClear[_programUnitData.selItemOnItem1.nID].strMemo + ")";
                                Timer_flg = true;
                                _debugPanel.ON1_Lump.IsEnabled = true;
                                _debugPanel.ON1_Lump_Func.IsEnabled = true;
                                _debugPanel.ON1_Lump_Index = _programUnitData.selItemOnItem1.nID;
                                _debugPanel.ON1_panel_Func.Visibility = Visibility.Visible;
                                _debugPanel.ON1_Panel.Visibility = Visibility.Collapsed;
                            }
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 16)
                        {
                            //周期型 
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // The periodic, signal-change and barcode-scan sources set only a
                            // text. Their lump stays on the placeholder MonitorIO created at the
                            // top of the loop pass, not on any shared monitor object.
                            _debugPanel.ON1_Lump_txt.Text = FindResource("周期").ToString();
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 17)
                        {
                            //信号変化型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // The signal-change source likewise sets only ON1_Type and a fixed
                            // text.
                            _debugPanel.ON1_Lump_txt.Text = FindResource("信号変化").ToString();
                        }
                        else if (_programUnitData.selItemOnItem1.nType == 21)
                        {
                            //ﾊﾞｰｺｰﾄﾞｽｷｬﾝ型
                            _debugPanel.ON1_Type = UC_Debug.IO_Type.Else;
                            // The barcode-scan text uses a resource key written in half-width
                            // katakana. The key must match the dictionary exactly, or FindResource
                            // throws.
                            _debugPanel.ON1_Lump_txt.Text = FindResource("ﾊﾞｰｺｰﾄﾞｽｷｬﾝ").ToString();
                        }

                        if (Timer_flg == true)
                        {
                            // Function-style sources shrink the ON/OFF label to zero width. Their
                            // condition is described by the value panel added to ON2_panel_Func
                            // below, not by an ON or OFF word.
                            _debugPanel.ON1_ONOFF.Width = 0;
                        }
                        else
                        {
                            // 入力ソースの各状態を表示
                            if ((SelectedItem.OnSelSwitchType1)_programUnitData.selItemOnItem1.nData == SelectedItem.OnSelSwitchType1.On)
                            {
                                if (_programUnitData.selItemOnItem1.nType == 12 || _programUnitData.selItemOnItem1.nType == 15)
                                {
                                    // For lamp sources, nData holds an OnSelSwitchType1 value. For
                                    // a Free source, On is shown as 一致 and Off as 不一致; other types
                                    // show ON and OFF. Values other than On and Off leave the
                                    // label unchanged.
                                    _debugPanel.ON1_ONOFF.Content = FindResource("一致").ToString();
                                }
                                else
                                {
                                    _debugPanel.ON1_ONOFF.Content = FindResource("ON").ToString();
                                }
                            }
                            else if ((SelectedItem.OnSelSwitchType1)_programUnitData.selItemOnItem1.nData == SelectedItem.OnSelSwitchType1.Off)
                            {
                                if (_programUnitData.selItemOnItem1.nType == 12 || _programUnitData.selItemOnItem1.nType == 15)
                                {
                                    _debugPanel.ON1_ONOFF.Content = FindResource("不一致").ToString();
                                }
                                else
                                {
                                    _debugPanel.ON1_ONOFF.Content = FindResource("OFF").ToString();
                                }
                            }
                        }

                        if (Timer_flg)
                        {
                            // strAns collects the finished condition text. strSituation first
                            // holds the timer unit text and, for type 15, later holds the whole
                            // condition text.
                            string strAns = "";
                            string strSituation = "";
                            // OnConditionの項目（Timer,Counter）
                            if (_programUnitData.selItemOnItem1.nType == 10)
                            {
                                // The second ON lamp and its ON/OFF label are zero width, so a
                                // function source fills the ON row. The AND/OR lines right after
                                // this block form an else-if chain and are skipped here. The
                                // separate ON2 setup further down still runs when a connector is
                                // set.
                                _debugPanel.ON2_Lump.Width = 0;
                                _debugPanel.ON2_ONOFF.Width = 0;
                                // OnConditionにあるタイマーの単位表記
                                strSituation = _programUnitData.selItemOnItem1.Tima.Main_str;
                                // 演算値設定オブジェクト取得
                                ValueData calculation_type_ValueDa = (ValueData)_programUnitData.selItemOnItem1.nData;
                                // 設定値を格納する変数
                                string calculation_type_Num1, calculation_type_Num2;
                                // 計算結果格納
                                StringBuilder strBuilder = new StringBuilder();
                                // Each side of the timer condition is turned into text from its
                                // Type. Type 0 prints the direct number, 1 or 2 the name of a
                                // signalTPSHOSU entry, and 3 or 4 the name of a signalEtherSHOSU
                                // entry. Any other type leaves the text empty.
                                calculation_type_Num1 = "";
                                calculation_type_Num2 = "";
                                // 計算値設定_1項目目が直値の場合
                                if (calculation_type_ValueDa.Value1.Type == 0)
                                {
                                    // double.ToString uses the current culture, so a value of 1.5
                                    // prints as 1,5 where the comma is the decimal separator.
                                    double num1_value = calculation_type_ValueDa.Value1.Value;
                                    calculation_type_Num1 = num1_value.ToString();
                                }
                                // 計算値設定_1項目目がTP小数の場合
                                else if (calculation_type_ValueDa.Value1.Type == 1 || calculation_type_ValueDa.Value1.Type == 2)
                                {
                                    calculation_type_Num1 = MainWindow.m_CommonData.signalTPSHOSU[calculation_type_ValueDa.Value1.Id].strName;
                                }
                                // 計算値設定_1項目目がEther小数の場合
                                else if (calculation_type_ValueDa.Value1.Type == 3 || calculation_type_ValueDa.Value1.Type == 4)
                                {
                                    calculation_type_Num1 = MainWindow.m_CommonData.signalEtherSHOSU[calculation_type_ValueDa.Value1.Id].strName;
                                }
                                // 計算値設定_2項目目が直値の場合
                                calculation_type_Num2 = "";
                                if (calculation_type_ValueDa.Value2.Type == 0)
                                {
                                    double num2_value = calculation_type_ValueDa.Value2.Value;
                                    calculation_type_Num2 = num2_value.ToString();
                                }
                                // 計算値設定_2項目目がTP小数の場合
                                else if (calculation_type_ValueDa.Value2.Type == 2 || calculation_type_ValueDa.Value2.Type == 1)
                                {
                                    calculation_type_Num2 = MainWindow.m_CommonData.signalTPSHOSU[calculation_type_ValueDa.Value2.Id].strName;
                                }
                                // 計算値設定_2項目目がEther小数の場合
                                else if (calculation_type_ValueDa.Value2.Type == 4 || calculation_type_ValueDa.Value2.Type == 3)
                                {
                                    calculation_type_Num2 = MainWindow.m_CommonData.signalEtherSHOSU[calculation_type_ValueDa.Value2.Id].strName;
                                }
                                // Symbol1 chooses the text shape. With Symbol1 2 or 3 plus a
                                // Symbol2, the text reads Num1 unit, symbol, the 値 text, symbol,
                                // Num2 unit; with 1 and 5 and unit s that gives 1s, the symbols,
                                // and 5s. Without Symbol2, 3 uses ValueItemSymbol[5] and 2 uses
                                // [4]. Symbol1 1 or 6 uses its own entry, 5 uses [3] and 4 uses
                                // [2], and any other value leaves the text empty.
                                if (calculation_type_ValueDa.Symbol1 == 3 || calculation_type_ValueDa.Symbol1 == 2)
                                {
                                    // 記号2が指定されているとき
                                    if (calculation_type_ValueDa.Symbol2 != 0)
                                    {
                                        // 計算値設定_1項目目 記号1 値 記号2 計算値設定_2項目目
                                        strBuilder.Append(calculation_type_Num1 + strSituation + " " + MainWindow.m_CommonData.ValueItemSymbol[calculation_type_ValueDa.Symbol1].strName[0] + " "
                    + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[calculation_type_ValueDa.Symbol2].strName[0] + " " + calculation_type_Num2 + strSituation);
                                    }
                                    // 記号2が指定されていないとき
                                    else
                                    {
                                        if (calculation_type_ValueDa.Symbol1 == 3)
                                        {
                                            strBuilder.Append(FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[5].strName[0] + " " + calculation_type_Num1 + strSituation);
                                        }
                                        else
                                        {
                                            strBuilder.Append(FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[4].strName[0] + " " + calculation_type_Num1 + strSituation);
                                        }
                                    }
                                }
                                else if (calculation_type_ValueDa.Symbol1 == 1 || calculation_type_ValueDa.Symbol1 == 6)
                                {
                                    strBuilder.Append(" " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[calculation_type_ValueDa.Symbol1].strName[0] + " " + calculation_type_Num1 + strSituation);
                                }
                                else if (calculation_type_ValueDa.Symbol1 == 5)
                                {
                                    strBuilder.Append(" " + FindResource("値").ToString() + "" + MainWindow.m_CommonData.ValueItemSymbol[3].strName[0] + " " + calculation_type_Num1 + strSituation);
                                }
                                else if (calculation_type_ValueDa.Symbol1 == 4)
                                {
                                    strBuilder.Append(FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[2].strName[0] + " " + calculation_type_Num1 + strSituation);
                                }
                                // The finished text is shown in Setting_Label, whose DataContext
                                // is the ON-condition state. NowValue shows the current Timer of
                                // TimerMonitor[nID].
                                strAns = strBuilder.ToString();
                                // 設定値表示用コントロール
                                Debug_OnNumericalData _debug_OnNumericalData = new Debug_OnNumericalData();
                                _debug_OnNumericalData.Setting_Label.Content = strAns;
                                _debug_OnNumericalData.NowValue.DataContext = MainWindow.m_CommonData.TimerMonitor[_programUnitData.selItemOnItem1.nID];
                                _debug_OnNumericalData.Setting_Label.DataContext = _nowIODataONCond;
                                // ValueDataの場合
                                if (_programUnitData.selItemOnItem1.nData.GetType().Name == "ValueData")
                                {
                                    // When either side names a signal instead of a number, the
                                    // check border and short label are hidden and the same text
                                    // goes to Setting_Label_l. That is the case when Value1.Type
                                    // is not 0, or Symbol2 is set and Value2.Type is not 0. With
                                    // direct numbers only, the short label stays.
                                    ValueData nData = (ValueData)_programUnitData.selItemOnItem1.nData;
                                    // 計算値設定が直値以外の場合
                                    if (nData.Value1.Type != 0 ||
                                        (nData.Symbol2 != 0 && (nData.Value2.Type != 0)))
                                    {
                                        _debug_OnNumericalData.CheckBorder.Visibility = Visibility.Collapsed;
                                        _debug_OnNumericalData.Setting_Label.Visibility = Visibility.Collapsed;
                                        _debug_OnNumericalData.Setting_Label_l.Content = strAns;
                                        _debug_OnNumericalData.Setting_Label_l.Visibility = Visibility.Visible;
                                    }

                                }
                                // A Binding with only a path resolves against the element's
                                // DataContext, here TimerMonitor[nID]. The path Timer therefore
                                // reads that timer's value.
                                _debug_OnNumericalData.NowValue.SetBinding(ContentProperty, new Binding("Timer"));
                                _debugPanel.ON2_panel_Func.Children.Add(_debug_OnNumericalData);
                                // The value widget goes into ON2_panel_Func and the lamp-style
                                // ON2_panel is collapsed, so the condition takes the second ON
                                // slot.
                                _debugPanel.ON2_panel.Visibility = Visibility.Collapsed;
                            }
                            else if (_programUnitData.selItemOnItem1.nType == 11)
                            {
                                // Counters follow the timer text rules, but with integer signal
                                // names from signalTPSEISU and signalEtherSEISU, and with the 回
                                // text after each number instead of a time unit.
                                _debugPanel.ON2_Lump.Width = 0;
                                _debugPanel.ON2_ONOFF.Width = 0;
                                // OnConditionにある回数
                                ValueData nData = (ValueData)_programUnitData.selItemOnItem1.nData;
                                string ans = "";
                                string strNum1 = "";
                                string strNum2 = "";
                                // For example, direct values 3 and 10 with a Symbol2 produce 3回,
                                // symbol, 値, symbol, 10回, where 回 is the resource text.
                                if (nData.Value1.Type == 0)
                                {
                                    double num1_value = nData.Value1.Value;
                                    strNum1 = num1_value.ToString();
                                }
                                else if (nData.Value1.Type == 1 || nData.Value1.Type == 2)
                                {
                                    strNum1 = MainWindow.m_CommonData.signalTPSEISU[nData.Value1.Id].strName;
                                }
                                else if (nData.Value1.Type == 3 || nData.Value1.Type == 4)
                                {
                                    strNum1 = MainWindow.m_CommonData.signalEtherSEISU[nData.Value1.Id].strName;
                                }

                                if (nData.Value2.Type == 0)
                                {
                                    double num1_value = nData.Value2.Value;
                                    strNum2 = num1_value.ToString();
                                }
                                else if (nData.Value2.Type == 1 || nData.Value2.Type == 2)
                                {
                                    strNum2 = MainWindow.m_CommonData.signalTPSEISU[nData.Value2.Id].strName;
                                }
                                else if (nData.Value2.Type == 3 || nData.Value2.Type == 4)
                                {
                                    strNum2 = MainWindow.m_CommonData.signalEtherSEISU[nData.Value2.Id].strName;
                                }
                                if (nData.Symbol1 == 3 || nData.Symbol1 == 2)
                                {
                                    if (nData.Symbol2 != 0)
                                    {
                                        // 計算値設定_1項目 記号1 値 記号2 計算値設定_2項目
                                        ans = strNum1 + FindResource("回").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[nData.Symbol1].strName[0] + " " + FindResource("値").ToString()
                                            + " " + MainWindow.m_CommonData.ValueItemSymbol[nData.Symbol2].strName[0] + " " + strNum2 + FindResource("回").ToString();
                                    }
                                    else
                                    {
                                        if (nData.Symbol1 == 3)
                                        {
                                            ans = FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[5].strName[0] + " " + strNum1 + FindResource("回").ToString();
                                        }
                                        else
                                        {
                                            ans = FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[4].strName[0] + " " + strNum1 + FindResource("回").ToString();
                                        }
                                    }
                                }
                                else if (nData.Symbol1 == 1 || nData.Symbol1 == 6)
                                {
                                    ans = " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[nData.Symbol1].strName[0] + " " + strNum1 + FindResource("回").ToString();
                                }
                                else if (nData.Symbol1 == 5)
                                {
                                    ans = " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[3].strName[0] + " " + strNum1 + FindResource("回").ToString();
                                }
                                else if (nData.Symbol1 == 4)
                                {
                                    ans = FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[2].strName[0] + " " + strNum1 + FindResource("回")?.ToString();
                                }
                                strAns = ans;
                                Debug_OnNumericalData _debug_OnNumericalData = new Debug_OnNumericalData();
                                _debug_OnNumericalData.Setting_Label.Content = strAns;
                                // NowValue binds to the Count property of CountMonitor[nID].
                                // Whether the path binding is set before or after DataContext, it
                                // resolves against that object.
                                _debug_OnNumericalData.NowValue.DataContext = MainWindow.m_CommonData.CountMonitor[_programUnitData.selItemOnItem1.nID];
                                _debug_OnNumericalData.NowValue.SetBinding(ContentProperty, new Binding("Count"));
                                _debug_OnNumericalData.Setting_Label.DataContext = _nowIODataONCond;
                                // ValueDataの場合
                                if (_programUnitData.selItemOnItem1.nData.GetType().Name == "ValueData")
                                {
                                    ValueData nData2 = (ValueData)_programUnitData.selItemOnItem1.nData;
                                    // 計算値設定が直値以外の場合
                                    if (nData2.Value1.Type != 0 ||
                                        (nData2.Symbol2 != 0 && (nData2.Value2.Type != 0)))
                                    {
                                        _debug_OnNumericalData.CheckBorder.Visibility = Visibility.Collapsed;
                                        _debug_OnNumericalData.Setting_Label.Visibility = Visibility.Collapsed;
                                        _debug_OnNumericalData.Setting_Label_l.Content = strAns;
                                        _debug_OnNumericalData.Setting_Label_l.Visibility = Visibility.Visible;
                                    }

                                }
                                _debugPanel.ON2_panel_Func.Children.Add(_debug_OnNumericalData);
                                _debugPanel.ON2_panel.Visibility = Visibility.Collapsed;
                            }
                            else if (_programUnitData.selItemOnItem1.nType == 13)
                            {
                                // Serial conditions use the same Symbol rules but without a unit.
                                // The signal names come from the decimal arrays signalTPSHOSU and
                                // signalEtherSHOSU.
                                _debugPanel.ON2_Lump.Width = 0;
                                _debugPanel.ON2_ONOFF.Width = 0;
                                // OnConditionにあるSerial
                                ValueData nData = (ValueData)_programUnitData.selItemOnItem1.nData;
                                string ans = "";
                                string strNum1 = "";
                                string strNum2 = "";
                                if (nData.Value1.Type == 0)
                                {
                                    // Direct serial values are printed with a fixed number of
                                    // decimals from Digit, so a Value of 2.5 with Digit 2 gives
                                    // 2.50, and with Digit 1 gives 2.5.
                                    strNum1 += nData.Value1.Value.ToString("F" + nData.Value1.Digit.ToString());
                                }
                                else if (nData.Value1.Type == 1 || nData.Value1.Type == 2)
                                {
                                    strNum1 += MainWindow.m_CommonData.signalTPSHOSU[nData.Value1.Id].strName;
                                }
                                else if (nData.Value1.Type == 3 || nData.Value1.Type == 4)
                                {
                                    strNum1 += MainWindow.m_CommonData.signalEtherSHOSU[nData.Value1.Id].strName;
                                }

                                if (nData.Value2.Type == 0)
                                {
                                    strNum2 += nData.Value2.Value.ToString("F" + nData.Value2.Digit.ToString());
                                }
                                else if (nData.Value2.Type == 1 || nData.Value2.Type == 2)
                                {
                                    strNum2 += MainWindow.m_CommonData.signalTPSHOSU[nData.Value2.Id].strName;
                                }
                                else if (nData.Value2.Type == 3 || nData.Value2.Type == 4)
                                {
                                    strNum2 += MainWindow.m_CommonData.signalEtherSHOSU[nData.Value2.Id].strName;
                                }
                                if (nData.Symbol1 == 3 || nData.Symbol1 == 2)
                                {
                                    if (nData.Symbol2 != 0)
                                    {
                                        // 計算値設定_1項目 記号1 値 記号2 計算値設定_2項目
                                        ans = strNum1 + " " + MainWindow.m_CommonData.ValueItemSymbol[nData.Symbol1].strName[0] + " " + FindResource("値").ToString()
                                            + " " + MainWindow.m_CommonData.ValueItemSymbol[nData.Symbol2].strName[0] + " " + strNum2;
                                    }
                                    else
                                    {
                                        if (nData.Symbol1 == 3)
                                        {
                                            ans = "値 " + MainWindow.m_CommonData.ValueItemSymbol[5].strName[0] + " " + strNum1;
                                        }
                                        else
                                        {
                                            ans = FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[4].strName[0] + " " + strNum1;
                                        }
                                    }
                                }
                                else if (nData.Symbol1 == 1 || nData.Symbol1 == 6)
                                {
                                    ans = " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[nData.Symbol1].strName[0] + " " + strNum1;
                                }
                                else if (nData.Symbol1 == 5)
                                {
                                    ans = " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[3].strName[0] + " " + strNum1;
                                }
                                else if (nData.Symbol1 == 4)
                                {
                                    ans = " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[2].strName[0] + " " + strNum1;
                                }
                                strAns = ans;
                                Debug_OnNumericalData _debug_OnNumericalData = new Debug_OnNumericalData();
                                _debug_OnNumericalData.Setting_Label.Content = strAns;
                                _debug_OnNumericalData.NowValue.DataContext = MainWindow.m_CommonData.SerialMonitor[_programUnitData.selItemOnItem1.nID];
                                // {0:F5} makes the current value show five decimals whatever Digit
                                // says, so a DisValue of 1.2 appears as 1.20000.
                                _debug_OnNumericalData.NowValue.ContentStringFormat = "{0:F5}";
                                _debug_OnNumericalData.NowValue.SetBinding(ContentProperty, new Binding("DisValue"));
                                _debug_OnNumericalData.Setting_Label.DataContext = _nowIODataONCond;
                                // ValueDataの場合
                                if (_programUnitData.selItemOnItem1.nData.GetType().Name == "ValueData")
                                {
                                    ValueData nData2 = (ValueData)_programUnitData.selItemOnItem1.nData;
                                    // 計算値設定が直値以外の場合
                                    if (nData2.Value1.Type != 0 ||
                                        (nData2.Symbol2 != 0 && (nData2.Value2.Type != 0)))
                                    {
                                        _debug_OnNumericalData.CheckBorder.Visibility = Visibility.Collapsed;
                                        _debug_OnNumericalData.Setting_Label.Visibility = Visibility.Collapsed;
                                        _debug_OnNumericalData.Setting_Label_l.Content = strAns;
                                        _debug_OnNumericalData.Setting_Label_l.Visibility = Visibility.Visible;
                                    }

                                }
                                _debugPanel.ON2_panel_Func.Children.Add(_debug_OnNumericalData);
                                _debugPanel.ON2_panel.Visibility = Visibility.Collapsed;
                            }
                            else if (_programUnitData.selItemOnItem1.nType == 14)
                            {
                                // Clock conditions add only a TextBlock with the set time from
                                // Common.g_Func_Clock[nID].Set_Text. The ON1, ON2 and OFF2 lumps
                                // are pointed at fresh placeholders, while ON1_Lump_Func keeps its
                                // DateMonitorIO binding.
                                _debugPanel.ON2_Lump.Width = 0;
                                _debugPanel.ON2_ONOFF.Width = 0;
                                _debugPanel.ON1_Lump.DataContext = new MonitorIO();
                                _debugPanel.ON2_Lump.DataContext = new MonitorIO();
                                _debugPanel.OFF2_Lump.DataContext = new MonitorIO();
                                // 時刻の値の表記
                                TextBlock txt = new TextBlock();
                                txt.Name = "txt";
                                txt.Text = Common.g_Func_Clock[_programUnitData.selItemOnItem1.nID].Set_Text.Main_str;
                                txt.HorizontalAlignment = HorizontalAlignment.Center;
                                txt.VerticalAlignment = VerticalAlignment.Center;
                                _debugPanel.ON2_panel_Func.Children.Add(txt);
                                _debugPanel.ON2_panel.Visibility = Visibility.Collapsed;
                            }
                            else if (_programUnitData.selItemOnItem1.nType == 22)
                            {
                                // TP clock conditions add no value widget. Only the lumps are
                                // moved to placeholders and ON2_panel is collapsed.
                                _debugPanel.ON2_Lump.Width = 0;
                                _debugPanel.ON2_ONOFF.Width = 0;
                                _debugPanel.ON1_Lump.DataContext = new MonitorIO();
                                _debugPanel.ON2_Lump.DataContext = new MonitorIO();
                                _debugPanel.OFF2_Lump.DataContext = new MonitorIO();
                                _debugPanel.ON2_panel.Visibility = Visibility.Collapsed;
                            }
                            else if (_programUnitData.selItemOnItem1.nType == 15)
                            {
                                // OnConditionにあるSerialTimeの値
                                _debugPanel.ON2_Lump.Width = 0;
                                _debugPanel.ON2_ONOFF.Width = 0;
                                // Type 15 keeps its condition in a BarcodeData, not a ValueData.
                                // Symbol 0 means a single value and Symbol 1 a range written with
                                // ～. For example, Value1 direct 10 and Value2 a TP integer with Id
                                // 0 give 10 ～ followed by the TP整数 text and 1.
                                BarcodeData nData = (BarcodeData)_programUnitData.selItemOnItem1.nData;
                                if (nData.Value1.Type == 0)
                                {
                                    // 値
                                    if (nData.Symbol == 0)
                                    {
                                        double num1_value = nData.Value1.Value;
                                        strSituation = num1_value.ToString();
                                    }
                                    // 範囲
                                    else if (nData.Symbol == 1)
                                    {
                                        double num1_value = nData.Value1.Value;
                                        strSituation = num1_value.ToString() + " ～ ";
                                        if (nData.Value2.Type == 0)
                                        {
                                            double num2_value = nData.Value2.Value;
                                            strSituation += num2_value.ToString();
                                        }
                                        // TP整数
                                        else if (nData.Value2.Type == 1)
                                        {
                                            strSituation += FindResource("TP整数").ToString() + (nData.Value2.Id + 1);
                                        }
                                        // Ether整数
                                        else if (nData.Value2.Type == 3)
                                        {
                                            strSituation += FindResource("Ether整数").ToString() + (nData.Value2.Id + 1);
                                        }
                                    }
                                }
                                // TP整数
                                else if (nData.Value1.Type == 1)
                                {
                                    // 値
                                    if (nData.Symbol == 0)
                                    {
                                        // TP and Ether integer references print their resource
                                        // text plus Id + 1. In a range, a Value2 type other than
                                        // 0, 1 or 3 leaves the text ending at ～.
                                        strSituation = FindResource("TP整数").ToString() + (nData.Value1.Id + 1);
                                    }
                                    // 範囲
                                    else if (nData.Symbol == 1)
                                    {
                                        strSituation = FindResource("TP整数").ToString() + (nData.Value1.Id + 1) + " ～ ";
                                        if (nData.Value2.Type == 0)
                                        {
                                            double num2_value = nData.Value2.Value;
                                            strSituation += num2_value.ToString();
                                        }
                                        // TP整数
                                        else if (nData.Value2.Type == 1)
                                        {
                                            strSituation += FindResource("TP整数").ToString() + (nData.Value2.Id + 1);
                                        }
                                        // Ether整数
                                        else if (nData.Value2.Type == 3)
                                        {
                                            strSituation += FindResource("Ether整数").ToString() + (nData.Value2.Id + 1);
                                        }
                                    }
                                }
                                // Ether整数
                                else if (nData.Value1.Type == 3)
                                {
                                    // 値
                                    if (nData.Symbol == 0)
                                    {
                                        strSituation = FindResource("Ether整数").ToString() + (nData.Value1.Id + 1);
                                    }
                                    // 範囲
                                    else if (nData.Symbol == 1)
                                    {
                                        strSituation = FindResource("Ether整数").ToString() + (nData.Value1.Id + 1) + " ～ ";
                                        if (nData.Value2.Type == 0)
                                        {
                                            double num2_value = nData.Value2.Value;
                                            strSituation += num2_value.ToString();
                                        }
                                        // TP整数
                                        else if (nData.Value2.Type == 1)
                                        {
                                            strSituation += FindResource("TP整数").ToString() + (nData.Value2.Id + 1);
                                        }
                                        // Ether整数
                                        else if (nData.Value2.Type == 3)
                                        {
                                            strSituation += FindResource("Ether整数").ToString() + (nData.Value2.Id + 1);
                                        }
                                    }
                                }
                                // 設定値表示用コントロール
                                Debug_OnNumericalData _debug_OnNumericalData = new Debug_OnNumericalData();
                                // Row 0 gets zero star height and NowValue is collapsed, because a
                                // barcode or serial-time condition has no running value here. Only
                                // the setting text and the match label remain.
                                _debug_OnNumericalData.gridRow.RowDefinitions[0].Height = new System.Windows.GridLength(0, System.Windows.GridUnitType.Star);
                                _debug_OnNumericalData.NowValue.Visibility = Visibility.Collapsed;
                                _debug_OnNumericalData.NowValue.DataContext = new MonitorIO();
                                _debug_OnNumericalData.Setting_Label.Content = strSituation;
                                _debug_OnNumericalData.Setting_Label.DataContext = _nowIODataONCond;
                                // The same signal-versus-number rule as the ValueData panels
                                // applies, with Symbol taking the place of Symbol2.
                                if (_programUnitData.selItemOnItem1.nData.GetType().Name == "BarcodeData")
                                {
                                    BarcodeData nData2 = (BarcodeData)_programUnitData.selItemOnItem1.nData;
                                    // 計算値設定が直値以外の場合
                                    if (nData2.Value1.Type != 0 ||
                                        (nData2.Symbol != 0 && (nData2.Value2.Type != 0)))
                                    {
                                        _debug_OnNumericalData.CheckBorder.Visibility = Visibility.Collapsed;
                                        _debug_OnNumericalData.Setting_Label.Visibility = Visibility.Collapsed;
                                        _debug_OnNumericalData.Setting_Label_l.Content = strSituation;
                                        _debug_OnNumericalData.Setting_Label_l.Visibility = Visibility.Visible;
                                    }

                                }
                                // SwitchOnOff 1 shows 一致 and 2 shows 不一致. Any other value leaves
                                // Match_Label as the control defines it.
                                if (nData.SwitchOnOff == 1)
                                {
                                    _debug_OnNumericalData.Match_Label.Content = FindResource("一致").ToString();
                                }
                                else if (nData.SwitchOnOff == 2)
                                {
                                    _debug_OnNumericalData.Match_Label.Content = FindResource("不一致").ToString();
                                }
                                _debugPanel.ON2_panel_Func.Children.Add(_debug_OnNumericalData);
                                _debugPanel.ON2_panel.Visibility = Visibility.Collapsed;
                            }
                        }
                        // 接続条件表示
                        else if (_programUnitData.selItemOnConnect.nType == 0)
                        {
                            // With no connector, the AND/OR label, the second lamp and its ON/OFF
                            // text are set to Hidden, not Collapsed. WPF keeps layout space for
                            // Hidden elements, so the row keeps its width.
                            _debugPanel.ON_AndOr.Visibility = Visibility.Hidden;
                            _debugPanel.ON2_Lump.Visibility = Visibility.Hidden;
                            _debugPanel.ON2_ONOFF.Visibility = Visibility.Hidden;
                        }
                        else if (_programUnitData.selItemOnConnect.nType == 1)
                        {
                            _debugPanel.ON_AndOr.Content = FindResource("AND").ToString();
                        }
                        else if (_programUnitData.selItemOnConnect.nType == 2)
                        {
                            _debugPanel.ON_AndOr.Content = FindResource("OR").ToString();
                        }

                        // The second ON source is filled whenever a connector is set, even for
                        // function sources whose ON2 lamp was zeroed above. Its lamp numbering
                        // matches ON1: 1 IN, 2 OUT, 3 FLAG, 8 Ether, 9 TP.
                        if (_programUnitData.selItemOnConnect.nType != 0)
                        {
                            _debugPanel.ON2_Lump_Index = _programUnitData.selItemOnItem2.nID;

                            if (_programUnitData.selItemOnItem2.nType == 1)
                            {
                                //IN型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("IN").ToString() + (_programUnitData.selItemOnItem2.nID + 1);
                                if (MainWindow.m_CommonData.signalIN[_programUnitData.selItemOnItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.ON2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalIN[_programUnitData.selItemOnItem2.nID].strMemo + ")";
                                }
                                // As on the ON1 side, the ON2 lamp binds to the shared monitor
                                // array entry at the second source's nID.
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.INMonitorIO[_programUnitData.selItemOnItem2.nID];
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 2)
                            {
                                //OUT型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("OUT").ToString() + (_programUnitData.selItemOnItem2.nID + 1);
                                if (MainWindow.m_CommonData.signalOUT[_programUnitData.selItemOnItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.ON2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalOUT[_programUnitData.selItemOnItem2.nID].strMemo + ")";
                                }
                                // OUT and FLAG second sources bind to OUTMonitorIO and
                                // FLAGMonitorIO at nID.
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.OUTMonitorIO[_programUnitData.selItemOnItem2.nID];
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 3)
                            {
                                //FLAG型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("FLAG").ToString() + (_programUnitData.selItemOnItem2.nID + 1);
                                if (MainWindow.m_CommonData.signalFLAG[_programUnitData.selItemOnItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.ON2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalFLAG[_programUnitData.selItemOnItem2.nID].strMemo + ")";
                                }
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.FLAGMonitorIO[_programUnitData.selItemOnItem2.nID];
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 8)
                            {
                                //Ether型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("Ether").ToString() + (_programUnitData.selItemOnItem2.nID + 1);
                                if (MainWindow.m_CommonData.signalETHER[_programUnitData.selItemOnItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.ON2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalETHER[_programUnitData.selItemOnItem2.nID].strMemo + ")";
                                }
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.EtherMonitorIO[_programUnitData.selItemOnItem2.nID];
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 9)
                            {
                                //TP型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("TP").ToString() + (_programUnitData.selItemOnItem2.nID + 1);
                                if (MainWindow.m_CommonData.signalTP[_programUnitData.selItemOnItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.ON2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalTP[_programUnitData.selItemOnItem2.nID].strMemo + ")";
                                }
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.TPMonitorIO[_programUnitData.selItemOnItem2.nID];
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 4)
                            {
                                //Multi型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Multi;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("Multi").ToString() + (_programUnitData.selItemOnItem2.nID + 1);
                                // Multiメッセージがあった時は、Multi(index値)\nMultiメッセージで表示
                                if (MainWindow.m_CommonData.signalMulti[_programUnitData.selItemOnItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.ON2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalMulti[_programUnitData.selItemOnItem2.nID].strMemo + ")";
                                }
                                // Multi and Free second sources enable ON2_Lump and show lblON2,
                                // mirroring their ON1 handling.
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.MultiMonitorIO[_programUnitData.selItemOnItem2.nID];
                                _debugPanel.ON2_Lump.IsEnabled = true;
                                _debugPanel.ON2_Lump_Index = _programUnitData.selItemOnItem2.nID;
                                _debugPanel.lblON2.Visibility = Visibility.Visible;
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 12)
                            {
                                //Free型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Free;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("Free").ToString() + (_programUnitData.selItemOnItem2.nID + 1);
                                // Freeメッセージがあった時は、Free(index値)\nFreeメッセージで表示
                                if (MainWindow.m_CommonData.signalFREE[_programUnitData.selItemOnItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.ON2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalFREE[_programUnitData.selItemOnItem2.nID].strMemo + ")";
                                }
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.FreeMonitorIO[_programUnitData.selItemOnItem2.nID];
                                _debugPanel.ON2_Lump.IsEnabled = true;
                                _debugPanel.ON2_Lump_Index = _programUnitData.selItemOnItem2.nID;
                                _debugPanel.lblON2.Visibility = Visibility.Visible;
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 18)
                            {
                                //SerialCut型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                // The serial error and scan second sources bind to the same shared
                                // objects as their ON1 counterparts.
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.SerialCutMonitorIO;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("CutErr").ToString();
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 20)
                            {
                                //SerialMecha型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.SerialMechaMonitorIO;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("MechaErr").ToString();
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 19)
                            {
                                //SerialTimeout型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.SerialTimeoutMonitorIO;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("TimeoutErr").ToString();
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 31)
                            {
                                //SerialScan型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.SerialScanMonitorIO;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("シリアル受信").ToString();
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 6)
                            {
                                //RUN型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("RUN").ToString();
                                // RUN and INIT second sources bind to the same single shared
                                // objects as the header lumps.
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.RUNMonitorIO;
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 7)
                            {
                                //INIT型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("INIT").ToString();
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.INITMonitorIO;
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 10)
                            {
                                //Timer型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Timer;
                                // Timer, counter and serial second sources show no value panel,
                                // only text. For example, a timer whose strCommand is 5 reads 値 =
                                // 5 followed by the sec resource text.
                                _debugPanel.ON2_Lump_txt.Text = FindResource("値").ToString() + " = "
                                    + MainWindow.m_CommonData.signalTIMER[_programUnitData.selItemOnItem2.nID].strCommand + FindResource("sec").ToString();
                                _debugPanel.ON2_Lump.IsEnabled = true;
                                _debugPanel.ON2_Lump_Index = _programUnitData.selItemOnItem2.nID;
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 11)
                            {
                                //Counter型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Counter;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("値").ToString() + " = "
                                    + MainWindow.m_CommonData.signalCOUNTER[_programUnitData.selItemOnItem2.nID].strCommand + "回";
                                _debugPanel.ON2_Lump.IsEnabled = true;
                                _debugPanel.ON2_Lump_Index = _programUnitData.selItemOnItem2.nID;
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 13)
                            {
                                //Serial型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Serial;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("値").ToString() + " = "
                                    + MainWindow.m_CommonData.signalSERIAL[_programUnitData.selItemOnItem2.nID].strCommand;
                                _debugPanel.ON2_Lump.IsEnabled = true;
                                _debugPanel.ON2_Lump_Index = _programUnitData.selItemOnItem2.nID;
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 14)
                            {
                                //Jikoku型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                // A clock second source shows the clock's strCommand as its label
                                // and binds ON2_Lump to DateMonitorIO[nID].
                                _debugPanel.ON2_Lump_txt.Text = MainWindow.m_CommonData.signalJIKOKU[_programUnitData.selItemOnItem2.nID].strCommand;
                                _debugPanel.ON2_Lump.IsEnabled = true;
                                _debugPanel.ON2_Lump_Index = _programUnitData.selItemOnItem2.nID;
                                _debugPanel.ON2_Lump.DataContext = MainWindow.m_CommonData.DateMonitorIO[_programUnitData.selItemOnItem2.nID];
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 15)
                            {
                                //SerialTime型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 16)
                            {
                                //周期型 
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                // The periodic and signal-change second sources show only their
                                // fixed text.
                                _debugPanel.ON2_Lump_txt.Text = FindResource("周期").ToString();
                            }
                            else if (_programUnitData.selItemOnItem2.nType == 17)
                            {
                                //信号変化型
                                _debugPanel.ON2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.ON2_Lump_txt.Text = FindResource("信号変化").ToString();
                            }

                            // 入力ソースの各状態を表示
                            if ((SelectedItem.OnSelSwitchType1)_programUnitData.selItemOnItem2.nData == SelectedItem.OnSelSwitchType1.On)
                            {
                                // Unlike ON1, this ON/OFF step runs for every second-source type
                                // with no Timer_flg check. Free and type 15 use the match wording,
                                // and everything else uses ON and OFF.
                                if (_programUnitData.selItemOnItem2.nType == 12 || _programUnitData.selItemOnItem2.nType == 15)
                                {
                                    _debugPanel.ON2_ONOFF.Content = FindResource("一致").ToString();
                                }
                                else
                                {
                                    _debugPanel.ON2_ONOFF.Content = FindResource("ON").ToString();
                                }
                            }
                            else if ((SelectedItem.OnSelSwitchType1)_programUnitData.selItemOnItem2.nData == SelectedItem.OnSelSwitchType1.Off)
                            {
                                if (_programUnitData.selItemOnItem2.nType == 12 || _programUnitData.selItemOnItem2.nType == 15)
                                {
                                    _debugPanel.ON2_ONOFF.Content = FindResource("不一致").ToString();
                                }
                                else
                                {
                                    _debugPanel.ON2_ONOFF.Content = FindResource("OFF").ToString();
                                }
                            }
                        }
                        else
                        {
                            // Non tells the panel that there is no second ON source.
                            _debugPanel.ON2_Type = UC_Debug.IO_Type.Non;
                        }
                        // 動作状態表記
                        if (_programUnitData.selItemOnSituation.nType == 0)
                        {
                            // selItemOnSituation picks the state widget: 0 builds Debug_Then, 1
                            // Debug_Timer and 2 Debug_Count, each bound to the item's own state.
                            // The delay comes from dTime1 when selItemOnTime.nType is 0, or from
                            // the T1 or T2 text when it is 1 or 2.
                            Debug_Then _State = new Debug_Then();
                            _State.NowTime.DataContext = _nowIOData;
                            if (_programUnitData.selItemOnTime.nType == 0)
                            {
                                if (_programUnitData.dTime1.Type == 0)
                                {
                                    // For dTime1 Type 0 the raw number is shown. Types 2 and 4
                                    // show the name of a TP or Ether decimal signal, and other
                                    // types leave the delay blank.
                                    _State.SecLater.Content = _programUnitData.dTime1.Value;
                                }
                                else if (_programUnitData.dTime1.Type == 2)
                                {
                                    _State.SecLater.Content = MainWindow.m_CommonData.signalTPSHOSU[_programUnitData.dTime1.Id].strName;
                                }
                                else if (_programUnitData.dTime1.Type == 4)
                                {
                                    _State.SecLater.Content = MainWindow.m_CommonData.signalEtherSHOSU[_programUnitData.dTime1.Id].strName;
                                }
                            }
                            else if (_programUnitData.selItemOnTime.nType == 1)
                            {
                                _State.SecLater.Content = FindResource("T1").ToString();
                            }
                            else if (_programUnitData.selItemOnTime.nType == 2)
                            {
                                _State.SecLater.Content = FindResource("T2").ToString();
                            }
                            _debugPanel.State_panel.Children.Add(_State);
                        }
                        else if (_programUnitData.selItemOnSituation.nType == 1)
                        {
                            // Debug_Timer uses the same delay rules as Debug_Then; only the widget
                            // differs.
                            Debug_Timer _Timer = new Debug_Timer();
                            _Timer.NowTime.DataContext = _nowIOData;
                            if (_programUnitData.selItemOnTime.nType == 0)
                            {
                                if (_programUnitData.dTime1.Type == 0)
                                {
                                    _Timer.SecLater.Content = _programUnitData.dTime1.Value;
                                }
                                else if (_programUnitData.dTime1.Type == 2)
                                {
                                    _Timer.SecLater.Content = MainWindow.m_CommonData.signalTPSHOSU[_programUnitData.dTime1.Id].strName;
                                }
                                else if (_programUnitData.dTime1.Type == 4)
                                {
                                    _Timer.SecLater.Content = MainWindow.m_CommonData.signalEtherSHOSU[_programUnitData.dTime1.Id].strName;
                                }
                            }
                            else if (_programUnitData.selItemOnTime.nType == 1)
                            {
                                _Timer.SecLater.Content = FindResource("T1").ToString();
                            }
                            else if (_programUnitData.selItemOnTime.nType == 2)
                            {
                                _Timer.SecLater.Content = FindResource("T2").ToString();
                            }
                            _debugPanel.State_panel.Children.Add(_Timer);
                        }
                        else if (_programUnitData.selItemOnSituation.nType == 2)
                        {
                            Debug_Count _Count = new Debug_Count();
                            _Count.NowTime.DataContext = _nowIOData;
                            // Debug_Count binds both its time and count labels to the item's
                            // state. The target count comes from nCountNum: type 0 is a direct
                            // number, 1 a signalTPSEISU name and 3 a signalEtherSEISU name.
                            _Count.NowCount.DataContext = _nowIOData;
                            if (_programUnitData.nCountNum.Type == 0)
                            {
                                _Count.CountNum.Content = _programUnitData.nCountNum.Value;
                            }
                            else if ((_programUnitData.nCountNum.Type == 1))
                            {
                                _Count.CountNum.Content = MainWindow.m_CommonData.signalTPSEISU[_programUnitData.nCountNum.Id].strName;
                            }
                            else if ((_programUnitData.nCountNum.Type == 3))
                            {
                                _Count.CountNum.Content = MainWindow.m_CommonData.signalEtherSEISU[_programUnitData.nCountNum.Id].strName;
                            }
                            if (_programUnitData.selItemOnTime.nType == 0)
                            {
                                if (_programUnitData.dTime1.Type == 0)
                                {
                                    _Count.SecLater.Content = _programUnitData.dTime1.Value;
                                }
                                else if (_programUnitData.dTime1.Type == 2)
                                {
                                    _Count.SecLater.Content = MainWindow.m_CommonData.signalTPSHOSU[_programUnitData.dTime1.Id].strName;
                                }
                                else if (_programUnitData.dTime1.Type == 4)
                                {
                                    _Count.SecLater.Content = MainWindow.m_CommonData.signalEtherSHOSU[_programUnitData.dTime1.Id].strName;
                                }
                            }
                            else if (_programUnitData.selItemOnTime.nType == 1)
                            {
                                _Count.SecLater.Content = FindResource("T1").ToString();
                            }
                            else if (_programUnitData.selItemOnTime.nType == 2)
                            {
                                _Count.SecLater.Content = FindResource("T2").ToString();
                            }
                            _debugPanel.State_panel.Children.Add(_Count);
                        }

                        // The OFF chain has its own nType numbering: 1 ONCond, 2 IN, 3 OUT, 4
                        // FLAG, 5 TP, 6 Multi, 8 RUN, 9 timer, 10 T1, 11 T2, 12 Ether, 13 Free, 14
                        // clock, 15 TP clock, 16 next barcode, 17 next serial. Any other value
                        // leaves OFF1 on its placeholder.
                        _debugPanel.OFF1_Lump_Index = _programUnitData.selItemOffItem1.nID;

                        if (_programUnitData.selItemOffItem1.nType == 1)
                        {
                            //セット
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("ONCond").ToString();
                            // ONCond binds the OFF lamp to the item's own state, so it shows the
                            // same object as the header lump.
                            _debugPanel.OFF1_Lump.DataContext = _nowIOData;
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 2)
                        {
                            //IN型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Else;
                            // IN as an OFF source is nType 2 here, not 1 as on the ON side. Its
                            // label, memo and lamp still come from the IN arrays at nID.
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("IN").ToString() + (_programUnitData.selItemOffItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalIN[_programUnitData.selItemOffItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.OFF1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalIN[_programUnitData.selItemOffItem1.nID].strMemo + ")";
                            }
                            _debugPanel.OFF1_Lump.DataContext = MainWindow.m_CommonData.INMonitorIO[_programUnitData.selItemOffItem1.nID];
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 3)
                        {
                            //OUT型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("OUT").ToString() + (_programUnitData.selItemOffItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalOUT[_programUnitData.selItemOffItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.OFF1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalOUT[_programUnitData.selItemOffItem1.nID].strMemo + ")";
                            }
                            // OUT and FLAG OFF sources bind to the shared OUT and FLAG monitor
                            // entries at nID.
                            _debugPanel.OFF1_Lump.DataContext = MainWindow.m_CommonData.OUTMonitorIO[_programUnitData.selItemOffItem1.nID];
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 4)
                        {
                            //FLAG型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("FLAG").ToString() + (_programUnitData.selItemOffItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalFLAG[_programUnitData.selItemOffItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.OFF1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalFLAG[_programUnitData.selItemOffItem1.nID].strMemo + ")";
                            }
                            _debugPanel.OFF1_Lump.DataContext = MainWindow.m_CommonData.FLAGMonitorIO[_programUnitData.selItemOffItem1.nID];
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 12)
                        {
                            //Ether型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("Ether").ToString() + (_programUnitData.selItemOffItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalETHER[_programUnitData.selItemOffItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.OFF1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalETHER[_programUnitData.selItemOffItem1.nID].strMemo + ")";
                            }
                            // Ether is nType 12 on the OFF side and TP is 5, against 8 and 9 on
                            // the ON side.
                            _debugPanel.OFF1_Lump.DataContext = MainWindow.m_CommonData.EtherMonitorIO[_programUnitData.selItemOffItem1.nID];
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 5)
                        {
                            //TP型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("TP").ToString() + (_programUnitData.selItemOffItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalTP[_programUnitData.selItemOffItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.OFF1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalTP[_programUnitData.selItemOffItem1.nID].strMemo + ")";
                            }
                            _debugPanel.OFF1_Lump.DataContext = MainWindow.m_CommonData.TPMonitorIO[_programUnitData.selItemOffItem1.nID];
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 6)
                        {
                            //Multi型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Multi;
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("Multi").ToString() + (_programUnitData.selItemOffItem1.nID + 1);
                            // Multiメッセージがあった時は、Multi(index値)\nMultiメッセージで表示
                            if (MainWindow.m_CommonData.signalMulti[_programUnitData.selItemOffItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.OFF1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalMulti[_programUnitData.selItemOffItem1.nID].strMemo + ")";
                            }
                            // Multi and Free OFF sources enable OFF1_Lump and show lblOff, as on
                            // the ON side.
                            _debugPanel.OFF1_Lump.DataContext = MainWindow.m_CommonData.MultiMonitorIO[_programUnitData.selItemOffItem1.nID];
                            _debugPanel.OFF1_Lump.IsEnabled = true;
                            _debugPanel.OFF1_Lump_Index = _programUnitData.selItemOffItem1.nID;
                            _debugPanel.lblOff.Visibility = Visibility.Visible;
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 13)
                        {
                            //Free型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Free;
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("Free").ToString() + (_programUnitData.selItemOffItem1.nID + 1);
                            // Freeメッセージがあった時は、Free(index値)\nFreeメッセージで表示
                            if (MainWindow.m_CommonData.signalFREE[_programUnitData.selItemOffItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.OFF1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalFREE[_programUnitData.selItemOffItem1.nID].strMemo + ")";
                            }
                            _debugPanel.OFF1_Lump.DataContext = MainWindow.m_CommonData.FreeMonitorIO[_programUnitData.selItemOffItem1.nID];
                            _debugPanel.OFF1_Lump.IsEnabled = true;
                            _debugPanel.OFF1_Lump_Index = _programUnitData.selItemOffItem1.nID;
                            _debugPanel.lblOff.Visibility = Visibility.Visible;
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 8)
                        {
                            //RUN型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("RUN").ToString();
                            // The RUN OFF source binds to the single shared RUNMonitorIO.
                            _debugPanel.OFF1_Lump.DataContext = MainWindow.m_CommonData.RUNMonitorIO;
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 9)
                        {
                            //Timer型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Else;
                            // A timer OFF source replaces the lamp with a Debug_OffTime widget.
                            // The widget shows the dTime2 delay and binds its time to the item's
                            // OFFTimer1. OFF1_Panel is emptied and collapsed, and Func_flg is set
                            // so the ON/OFF text below is skipped.
                            _debugPanel.OFF1_Panel.Children.Clear();
                            Debug_OffTime _OffTime = new Debug_OffTime();
                            if (_programUnitData.dTime2.Type == 0)
                            {
                                _OffTime.SecElapsed.Content = _programUnitData.dTime2.Value;
                            }
                            else if (_programUnitData.dTime2.Type == 2)
                            {
                                _OffTime.SecElapsed.Content = MainWindow.m_CommonData.signalTPSHOSU[_programUnitData.dTime2.Id].strName;
                            }
                            else if (_programUnitData.dTime2.Type == 4)
                            {
                                _OffTime.SecElapsed.Content = MainWindow.m_CommonData.signalEtherSHOSU[_programUnitData.dTime2.Id].strName;
                            }
                            _OffTime.NowTime.DataContext = _nowIOData;
                            _OffTime.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                            _debugPanel.OFF1_Panel.Visibility = Visibility.Collapsed;
                            _debugPanel.OFF1_Panel_Func.Visibility = Visibility.Visible;
                            _debugPanel.OFF1_Panel_Func.Children.Add(_OffTime);
                            Func_flg = true;
                            _debugPanel.OFF1_Lump.IsEnabled = true;
                            _debugPanel.OFF1_Lump_Index = _programUnitData.selItemOffItem1.nID;
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 10)
                        {
                            //T1
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.OFF1_Panel.Children.Clear();
                            Debug_OffTime _OffTime = new Debug_OffTime();
                            // T1 and T2 use the same widget as the timer branch, with the T1 or T2
                            // text in place of a delay value.
                            _OffTime.SecElapsed.Content = FindResource("T1").ToString();
                            _OffTime.NowTime.DataContext = _nowIOData;
                            _OffTime.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                            _debugPanel.OFF1_Panel.Visibility = Visibility.Collapsed;
                            _debugPanel.OFF1_Panel_Func.Visibility = Visibility.Visible;
                            _debugPanel.OFF1_Panel_Func.Children.Add(_OffTime);
                            Func_flg = true;
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 11)
                        {
                            //T2
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.OFF1_Panel.Children.Clear();
                            Debug_OffTime _OffTime = new Debug_OffTime();
                            _OffTime.SecElapsed.Content = FindResource("T2").ToString();
                            _OffTime.NowTime.DataContext = _nowIOData;
                            _OffTime.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer1"));
                            _debugPanel.OFF1_Panel.Visibility = Visibility.Collapsed;
                            _debugPanel.OFF1_Panel_Func.Visibility = Visibility.Visible;
                            _debugPanel.OFF1_Panel_Func.Children.Add(_OffTime);
                            Func_flg = true;
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 14)
                        {
                            //Jikoku型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Jikoku;
                            // A clock OFF source binds OFF1_Lump to DateMonitorIO[nID] and keeps
                            // its ON/OFF text.
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("CLK").ToString() + (_programUnitData.selItemOffItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalJIKOKU[_programUnitData.selItemOffItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.OFF1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalJIKOKU[_programUnitData.selItemOffItem1.nID].strMemo + ")";
                            }
                            _debugPanel.OFF1_Lump.IsEnabled = true;
                            _debugPanel.OFF1_Lump_Index = _programUnitData.selItemOffItem1.nID;
                            _debugPanel.OFF1_Lump.DataContext = MainWindow.m_CommonData.DateMonitorIO[_programUnitData.selItemOffItem1.nID];
                            _debugPanel.lblOff.Visibility = Visibility.Visible;
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 15)
                        {
                            //TPJikoku型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.TPJikoku;
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("TPCLK").ToString() + (_programUnitData.selItemOffItem1.nID + 1);
                            if (MainWindow.m_CommonData.signalTPJIKOKU[_programUnitData.selItemOffItem1.nID].strMemo.Length != 0)
                            {
                                _debugPanel.OFF1_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalTPJIKOKU[_programUnitData.selItemOffItem1.nID].strMemo + ")";
                            }
                            _debugPanel.OFF1_Lump.IsEnabled = true;
                            _debugPanel.OFF1_Lump_Index = _programUnitData.selItemOffItem1.nID;
                            _debugPanel.OFF1_Lump.DataContext = MainWindow.m_CommonData.TPJikokuMonitorIO[_programUnitData.selItemOffItem1.nID];
                            _debugPanel.lblOff.Visibility = Visibility.Visible;
                            _debugPanel.lblOff.Cursor = Cursors.Arrow;
                            // A TP clock OFF source collapses OFF1_ONOFF and gives lblOff the
                            // arrow cursor.
                            _debugPanel.OFF1_ONOFF.Visibility = Visibility.Collapsed;
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 16)
                        {
                            //Barcode型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Else;
                            // The next-barcode and next-serial conditions show a fixed text and
                            // bind to a fresh placeholder.
                            _debugPanel.OFF1_Lump.DataContext = new MonitorIO();
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("次のﾊﾞｰｺｰﾄﾞ").ToString();
                        }
                        else if (_programUnitData.selItemOffItem1.nType == 17)
                        {
                            //Serial2型
                            _debugPanel.OFF1_Type = UC_Debug.IO_Type.Else;
                            _debugPanel.OFF1_Lump.DataContext = new MonitorIO();
                            _debugPanel.OFF1_Lump_txt.Text = FindResource("次のシリアル").ToString();
                        }

                        if (Func_flg)
                        {
                            // Func_flg is cleared right after use so the OFF2 section starts from
                            // false. It is also cleared at the top of the next loop pass.
                            Func_flg = false;
                        }
                        else
                        {
                            // 出力ソースの各状態を表示
                            if ((SelectedItem.OffSelSwitchType1)_programUnitData.selItemOffItem1.nData == SelectedItem.OffSelSwitchType1.On)
                            {
                                // OffSelSwitchType1 is a separate enum from the ON side. Values
                                // other than its On and Off leave OFF1_ONOFF unchanged.
                                _debugPanel.OFF1_ONOFF.Content = FindResource("ON").ToString();
                            }
                            else if ((SelectedItem.OffSelSwitchType1)_programUnitData.selItemOffItem1.nData == SelectedItem.OffSelSwitchType1.Off)
                            {
                                _debugPanel.OFF1_ONOFF.Content = FindResource("OFF").ToString();
                            }
                        }

                        // 接続条件表示
                        if (_programUnitData.selItemOffConnect.nType == 0)
                        {
                            // With no OFF connector, the AND/OR label and the whole OFF2 panel are
                            // Hidden. Connector 1 shows AND, 2 shows OR and 3 shows the の後に text.
                            _debugPanel.OFF_AndOr.Visibility = Visibility.Hidden;
                            _debugPanel.OFF2_Panel.Visibility = Visibility.Hidden;
                        }
                        else if (_programUnitData.selItemOffConnect.nType == 1)
                        {
                            _debugPanel.OFF_AndOr.Content = FindResource("AND").ToString();
                        }
                        else if (_programUnitData.selItemOffConnect.nType == 2)
                        {
                            _debugPanel.OFF_AndOr.Content = FindResource("OR").ToString();
                        }
                        else if (_programUnitData.selItemOffConnect.nType == 3)
                        {
                            _debugPanel.OFF_AndOr.Content = FindResource("の後に").ToString();
                        }

                        if (_programUnitData.selItemOffConnect.nType != 0)
                        {
                            // OFF2 uses exactly the OFF1 numbering. Its timer case reads dTime3
                            // and binds OFFTimer2, so the two OFF timers show separate values.
                            _debugPanel.OFF2_Lump_Index = _programUnitData.selItemOffItem2.nID;

                            if (_programUnitData.selItemOffItem2.nType == 1)
                            {
                                //セット
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("ONCond").ToString();
                                _debugPanel.OFF2_Lump.DataContext = _nowIOData;
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 2)
                            {
                                //IN型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("IN").ToString() + (_programUnitData.selItemOffItem2.nID + 1);
                                if (MainWindow.m_CommonData.signalIN[_programUnitData.selItemOffItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.OFF2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalIN[_programUnitData.selItemOffItem2.nID].strMemo + ")";
                                }
                                // IN, OUT, FLAG, Ether and TP second OFF sources bind to the same
                                // shared arrays as their OFF1 counterparts.
                                _debugPanel.OFF2_Lump.DataContext = MainWindow.m_CommonData.INMonitorIO[_programUnitData.selItemOffItem2.nID];
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 3)
                            {
                                //OUT型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("OUT").ToString() + (_programUnitData.selItemOffItem2.nID + 1);
                                if (MainWindow.m_CommonData.signalOUT[_programUnitData.selItemOffItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.OFF2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalOUT[_programUnitData.selItemOffItem2.nID].strMemo + ")";
                                }
                                _debugPanel.OFF2_Lump.DataContext = MainWindow.m_CommonData.OUTMonitorIO[_programUnitData.selItemOffItem2.nID];
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 4)
                            {
                                //FLAG型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("FLAG").ToString() + (_programUnitData.selItemOffItem2.nID + 1);
                                if (MainWindow.m_CommonData.signalFLAG[_programUnitData.selItemOffItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.OFF2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalFLAG[_programUnitData.selItemOffItem2.nID].strMemo + ")";
                                }
                                _debugPanel.OFF2_Lump.DataContext = MainWindow.m_CommonData.FLAGMonitorIO[_programUnitData.selItemOffItem2.nID];
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 12)
                            {
                                //Ether型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("Ether").ToString() + (_programUnitData.selItemOffItem2.nID + 1);
                                if (MainWindow.m_CommonData.signalETHER[_programUnitData.selItemOffItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.OFF2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalETHER[_programUnitData.selItemOffItem2.nID].strMemo + ")";
                                }
                                _debugPanel.OFF2_Lump.DataContext = MainWindow.m_CommonData.EtherMonitorIO[_programUnitData.selItemOffItem2.nID];
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 5)
                            {
                                //TP型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("TP").ToString() + (_programUnitData.selItemOffItem2.nID + 1);
                                if (MainWindow.m_CommonData.signalTP[_programUnitData.selItemOffItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.OFF2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalTP[_programUnitData.selItemOffItem2.nID].strMemo + ")";
                                }
                                _debugPanel.OFF2_Lump.DataContext = MainWindow.m_CommonData.TPMonitorIO[_programUnitData.selItemOffItem2.nID];
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 6)
                            {
                                //Multi型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Multi;
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("Multi").ToString() + (_programUnitData.selItemOffItem2.nID + 1);
                                // Multiメッセージがあった時は、Multi(index値)\nMultiメッセージで表示
                                if (MainWindow.m_CommonData.signalMulti[_programUnitData.selItemOffItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.OFF2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalMulti[_programUnitData.selItemOffItem2.nID].strMemo + ")";
                                }
                                // Multi and Free second OFF sources enable OFF2_Lump and show
                                // lblOff2.
                                _debugPanel.OFF2_Lump.DataContext = MainWindow.m_CommonData.MultiMonitorIO[_programUnitData.selItemOffItem2.nID];
                                _debugPanel.OFF2_Lump.IsEnabled = true;
                                _debugPanel.OFF2_Lump_Index = _programUnitData.selItemOffItem2.nID;
                                _debugPanel.lblOff2.Visibility = Visibility.Visible;
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 13)
                            {
                                //Free型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Free;
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("Free").ToString() + (_programUnitData.selItemOffItem2.nID + 1);
                                // Freeメッセージがあった時は、Free(index値)\nFreeメッセージで表示
                                if (MainWindow.m_CommonData.signalFREE[_programUnitData.selItemOffItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.OFF2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalFREE[_programUnitData.selItemOffItem2.nID].strMemo + ")";
                                }
                                _debugPanel.OFF2_Lump.DataContext = MainWindow.m_CommonData.FreeMonitorIO[_programUnitData.selItemOffItem2.nID];
                                _debugPanel.OFF2_Lump.IsEnabled = true;
                                _debugPanel.OFF2_Lump_Index = _programUnitData.selItemOffItem2.nID;
                                _debugPanel.lblOff2.Visibility = Visibility.Visible;
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 8)
                            {
                                //RUN型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("RUN").ToString();
                                _debugPanel.OFF2_Lump.DataContext = MainWindow.m_CommonData.RUNMonitorIO;
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 9)
                            {
                                //Timer型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.OFF2_Panel.Children.Clear();
                                // A timer second OFF source builds its own Debug_OffTime with the
                                // dTime3 delay. Function-style OFF2 sources all set Func_flg,
                                // which skips the ON/OFF text below.
                                Debug_OffTime _OffTime = new Debug_OffTime();
                                if (_programUnitData.dTime3.Type == 0)
                                {
                                    _OffTime.SecElapsed.Content = _programUnitData.dTime3.Value;
                                }
                                else if (_programUnitData.dTime3.Type == 2)
                                {
                                    _OffTime.SecElapsed.Content = MainWindow.m_CommonData.signalTPSHOSU[_programUnitData.dTime3.Id].strName;
                                }
                                else if (_programUnitData.dTime3.Type == 4)
                                {
                                    _OffTime.SecElapsed.Content = MainWindow.m_CommonData.signalEtherSHOSU[_programUnitData.dTime3.Id].strName;
                                }
                                _OffTime.NowTime.DataContext = _nowIOData;
                                // OFFTimer2 is the second OFF timer on the item's state object,
                                // separate from the OFFTimer1 that the first OFF source shows.
                                _OffTime.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                _debugPanel.OFF2_Panel.Visibility = Visibility.Collapsed;
                                _debugPanel.OFF2_Panel_Func.Visibility = Visibility.Visible;
                                _debugPanel.OFF2_Panel_Func.Children.Add(_OffTime);
                                Func_flg = true;
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 10)
                            {
                                //T1
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.OFF2_Panel.Children.Clear();
                                Debug_OffTime _OffTime = new Debug_OffTime();
                                _OffTime.SecElapsed.Content = FindResource("T1").ToString();
                                _OffTime.NowTime.DataContext = _nowIOData;
                                _OffTime.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                _debugPanel.OFF2_Panel.Visibility = Visibility.Collapsed;
                                _debugPanel.OFF2_Panel_Func.Visibility = Visibility.Visible;
                                _debugPanel.OFF2_Panel_Func.Children.Add(_OffTime);
                                Func_flg = true;
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 11)
                            {
                                //T2
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.OFF2_Panel.Children.Clear();
                                Debug_OffTime _OffTime = new Debug_OffTime();
                                _OffTime.SecElapsed.Content = FindResource("T2").ToString();
                                _OffTime.NowTime.DataContext = _nowIOData;
                                _OffTime.NowTime.SetBinding(ContentProperty, new Binding("OFFTimer2"));
                                _debugPanel.OFF2_Panel.Visibility = Visibility.Collapsed;
                                _debugPanel.OFF2_Panel_Func.Visibility = Visibility.Visible;
                                _debugPanel.OFF2_Panel_Func.Children.Add(_OffTime);
                                Func_flg = true;
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 14)
                            {
                                //Jikoku型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Jikoku;
                                // A clock second OFF source binds to DateMonitorIO[nID]; a TP
                                // clock source binds to TPJikokuMonitorIO and collapses
                                // OFF2_ONOFF.
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("CLK").ToString() + (_programUnitData.selItemOffItem2.nID + 1);
                                if (MainWindow.m_CommonData.signalJIKOKU[_programUnitData.selItemOffItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.OFF2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalJIKOKU[_programUnitData.selItemOffItem2.nID].strMemo + ")";
                                }
                                _debugPanel.OFF2_Lump.IsEnabled = true;
                                _debugPanel.OFF2_Lump_Index = _programUnitData.selItemOffItem2.nID;
                                _debugPanel.OFF2_Lump.DataContext = MainWindow.m_CommonData.DateMonitorIO[_programUnitData.selItemOffItem2.nID];
                                _debugPanel.lblOff2.Visibility = Visibility.Visible;
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 15)
                            {
                                //TPJikoku型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.TPJikoku;
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("TPCLK").ToString() + (_programUnitData.selItemOffItem2.nID + 1);
                                if (MainWindow.m_CommonData.signalTPJIKOKU[_programUnitData.selItemOffItem2.nID].strMemo.Length != 0)
                                {
                                    _debugPanel.OFF2_Lump_txt.Text += "\n(" + MainWindow.m_CommonData.signalTPJIKOKU[_programUnitData.selItemOffItem2.nID].strMemo + ")";
                                }
                                _debugPanel.OFF2_Lump.IsEnabled = true;
                                _debugPanel.OFF2_Lump_Index = _programUnitData.selItemOffItem2.nID;
                                _debugPanel.OFF2_Lump.DataContext = MainWindow.m_CommonData.TPJikokuMonitorIO[_programUnitData.selItemOffItem2.nID];
                                _debugPanel.OFF2_ONOFF.Visibility = Visibility.Collapsed;
                                _debugPanel.lblOff2.Visibility = Visibility.Visible;
                                _debugPanel.lblOff2.Cursor = Cursors.Arrow;
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 16)
                            {
                                //Barcode型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.OFF2_Lump.DataContext = new MonitorIO();
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("次のﾊﾞｰｺｰﾄﾞ").ToString();
                            }
                            else if (_programUnitData.selItemOffItem2.nType == 17)
                            {
                                //Serial2型
                                _debugPanel.OFF2_Type = UC_Debug.IO_Type.Else;
                                _debugPanel.OFF2_Lump.DataContext = new MonitorIO();
                                _debugPanel.OFF2_Lump_txt.Text = FindResource("次のシリアル").ToString();
                            }

                            if (Func_flg)
                            {
                                // Func_flg is cleared here as well, so the next item starts clean
                                // even before the reset at the top of the loop.
                                Func_flg = false;
                            }
                            else
                            {
                                // 出力ソースの各状態を表示
                                if ((SelectedItem.OffSelSwitchType1)_programUnitData.selItemOffItem2.nData == SelectedItem.OffSelSwitchType1.On)
                                {
                                    _debugPanel.OFF2_ONOFF.Content = FindResource("ON").ToString();
                                }
                                else if ((SelectedItem.OffSelSwitchType1)_programUnitData.selItemOffItem2.nData == SelectedItem.OffSelSwitchType1.Off)
                                {
                                    _debugPanel.OFF2_ONOFF.Content = FindResource("OFF").ToString();
                                }
                            }
                        }
                        else
                        {
                            // Non tells the panel there is no second OFF source.
                            _debugPanel.OFF2_Type = UC_Debug.IO_Type.Non;
                        }


                        if (_programUnitData.selItemOnOffPattern.nType == 4)
                        {
                            // Pattern 4 shows plain ON, and 1 to 3 show the three repeat-pattern
                            // texts. Any other value leaves OUT_Pattern as the control defines it.
                            _debugPanel.OUT_Pattern.Content = FindResource("ON").ToString();
                        }
                        else if (_programUnitData.selItemOnOffPattern.nType == 1)
                        {
                            _debugPanel.OUT_Pattern.Content = FindResource("ON/OFF繰返し1").ToString();
                        }
                        else if (_programUnitData.selItemOnOffPattern.nType == 2)
                        {
                            _debugPanel.OUT_Pattern.Content = FindResource("ON/OFF繰返し2").ToString();
                        }
                        else if (_programUnitData.selItemOnOffPattern.nType == 3)
                        {
                            _debugPanel.OUT_Pattern.Content = FindResource("ON/OFF繰返し3").ToString();
                        }

                        if (_debugPanel.Output_Lump_txt.Text.Contains(FindResource("OUT").ToString()))
                        {
                            // The target list is picked by the header text, not by i: any panel
                            // whose label, memo included, contains the OUT resource text goes to
                            // DebugPanel_OUT; all others go to DebugPanel_FLG.
                            DebugPanel_OUT.Items.Add(_debugPanel);
                        }
                        else
                        {
                            DebugPanel_FLG.Items.Add(_debugPanel);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var res = MessageBox.Show(ex.Message);
            }

            // モニタ処理開始
            if (Monitor_Send0MA_thr == null)
            {
                // Monitor_Send0MA_thr is always null here in a new instance. monitorThr_Flg must
                // be true before Start, because Send0MA_Repetition loops only while it holds. As a
                // background thread, it does not keep the process alive by itself.
                monitorThr_Flg = true;
                Monitor_Send0MA_thr = new Thread(new ThreadStart(Send0MA_Repetition));
                Monitor_Send0MA_thr.IsBackground = true;
                Monitor_Send0MA_thr.Start();
                // The enabled picture box, the disabled button and the モニタ中 text mark the
                // monitoring state. The polling thread switches all three to the モニタ通信再開 state
                // when opening or talking to the device fails.
                Connect_PictureBox.Enabled = true;
                ForcedOutput_Button.IsEnabled = false;
                txtForcedOutput_Button.Content = FindResource("モニタ中").ToString();
            }

            // Invoke from the UI thread runs the delegate right away. Window_Loaded repeats the
            // same steps: the palette gets the shared resources and is shown at left 500 with
            // height 400, and this window moves to left 10.
            this.Dispatcher.Invoke((Action)(() =>
            {      // モニターパレットを表示
                   // スタイルをバインド
                MonitorPaletteWin.Resources = MainWindow.m_CommonData.main.Resources;
                MonitorPaletteWin.Show();
                MonitorPaletteWin.ShowActivated = true;
                MonitorPaletteWin.Left = 500;
                MonitorPaletteWin.Height = 400;
                Left = 10;
            }));
        }

        // Windowクリア
        public void ClearIOList()
        {
            // バインド解除
            DataContext = null;
            // The binding root goes first, then this window's resources and content. The thread
            // field and child window references are dropped afterwards. This method neither stops
            // the thread nor closes the child windows; MonitorWindow_Closing does both before
            // calling it.
            Resources.Clear();
            Content = null;
            Resources = null;

            // リストビュー項目をクリアする
            DebugPanel_OUT.ItemsSource = null;
            // Panels were added through Items, so they stay until Items.Clear, which
            // MonitorWindow_Closing calls after this method.
            DebugPanel_FLG.ItemsSource = null;

            // モニタIOの画面に表示していた情報をクリア
            Monitor_Send0MA_thr = null;
            // The property and its backing field point at the same storage, so after either
            // assignment the palette window is no longer reachable from this class.
            MonitorPaletteWin = null;
            _MonitorPaletteWin = null;
            MonitorBarcodeWin = null;
            MonitorSerialWin = null;
        }

        // ロード
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs the same palette steps as the end of the constructor, once the window has
            // loaded.
            this.Dispatcher.Invoke((Action)(() =>
            {      // モニターパレットを表示
                   // スタイルをバインド
                MonitorPaletteWin.Resources = MainWindow.m_CommonData.main.Resources;
                MonitorPaletteWin.Show();
                MonitorPaletteWin.ShowActivated = true;
                MonitorPaletteWin.Left = 500;
                MonitorPaletteWin.Height = 400;
                Left = 10;
            }));
        }

        // 閉じる
        protected virtual void MonitorWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The forced-output check runs only when RUN is off. It scans OUT, then scans FLAG
            // only if no OUT is on, and stops at the first IO_State that is true. With RUN on, no
            // prompt appears and AllOutDown stays false.
            if (!MainWindow.m_CommonData.RUNMonitorIO.IO_State)
            {
                bool val = false;
                for (int i = 0; i < OUT_NUM; i++)
                {
                    if (MainWindow.m_CommonData.OUTMonitorIO[i].IO_State)
                    {
                        val = true;
                        break;
                    }
                }
                if (!val)
                {
                    for (int i = 0; i < FLAG_NUM; i++)
                    {
                        if (MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State)
                        {
                            val = true;
                            break;
                        }
                    }
                }
                if (val == true)
                {
                    // Type 1 asks OK or Cancel. Cancel sets e.Cancel and returns before anything
                    // is torn down, so the window and the polling thread carry on. OK sets
                    // AllOutDown, which the polling thread reads after its loop to send Send_0MC.
                    bool FC = MessageBox_Ex_Window(1, 0, FindResource("OUT/FLAGが強制出力中です。").ToString() + "\r\n" + FindResource("強制出力を停止してモニタを終了します。").ToString());
                    if (!FC)
                    {
                        e.Cancel = true;
                        return;
                    }
                    AllOutDown = true;
                }
            }

            // スレッド故意に終了させる
            monitorThr_Flg = false;
            // Clearing monitorThr_Flg ends the polling loop at its next check. Join then waits up
            // to 3000 ms for the thread's end steps, the AllOutDown send and the USB close, before
            // the windows are torn down. Abort is called only if the thread is still alive after
            // that wait.
            if (Monitor_Send0MA_thr != null)
            {
                Monitor_Send0MA_thr.Join(3000);
                if (Monitor_Send0MA_thr.IsAlive)
                {
                    Monitor_Send0MA_thr.Abort();
                }
            }

            // バーコードモニタを閉じる
            MonitorBarcodeWin.Close_flg = true;
            MonitorBarcodeWin.Close();

            // Each child window has Close_flg set before Close is called on it. The barcode,
            // serial and palette windows are closed in that order.
            MonitorSerialWin.Close_flg = true;
            MonitorSerialWin.Close();
            // 画面を閉じる際に、生成したモニターパレットを閉じる
            MonitorPaletteWin.Close_flg = true;
            MonitorPaletteWin.Close();
            for (int i = 0; i < SERIAL_NUM; i++)
            {
                // The Open flags in Common for serial, timer, counter, Multi, Free, clock and
                // barcode are all cleared, so the next monitor session starts with none marked
                // open.
                Common.seriOpen[i] = false;
            }
            for (int i = 0; i < TIMER_NUM; i++)
            {
                Common.TimOpen[i] = false;
            }
            for (int i = 0; i < COUNTER_NUM; i++)
            {
                Common.CountOpen[i] = false;
            }
            for (int i = 0; i < MULTI_BIT_NUM; i++)
            {
                Common.MultiOpen[i] = false;
            }
            for (int i = 0; i < FREE_NUM; i++)
            {
                Common.FreeOpen[i] = false;
            }
            for (int i = 0; i < JIKOKU_NUM; i++)
            {
                Common.JikokuOpen[i] = false;
            }
            Common.BarOpen = false;

            if (usbAble)
            {
                // The device is released here only if usbAble is still true. The polling thread
                // normally closes it and clears the flag on its way out.
                Common.ctrlUsbDevice.CloseDeviceHandle();

                usbAble = false;
            }
            // 表示するものをクリア
            MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Clear();

            // メインを有効化
            MainWindow.m_CommonData.main.IsEnabled = true;

            for (int i = 0; i < Common.Bar_NUM; i++)
            {
                // Every barcode list entry up to Common.Bar_NUM gets Func_barcode_lst_Row set to
                // true.
                Common.viewItems_barcode_lst[i].Func_barcode_lst_Row = true;
            }
            // モニタIO項目を初期化
            ClearIOList();
            // 全て初期化
            Monitor_Send0MA_thr = null;
            // The queue is set to null here, and any later ForceOutputData_Push call throws. The
            // polling thread reads the queue on every pass, so this must come after the thread has
            // stopped.
            forceOutputDatas_Temp = null;
            _MonitorBarcodeWin = null;
            _MonitorSerialWin = null;
            _MonitorPaletteWin = null;
            DebugPanel_OUT.Items.Clear();
            DebugPanel_FLG.Items.Clear();
            // 自クラスの変数のみ初期化
            MainWindow.m_CommonData.main.MonitorWin = null;
            // GC.Collect forces a full collection once this window's references have been dropped.
            GC.Collect();
            GC_Class classtable = new GC_Class();
            classtable.Dispose();
        }
        private void MonitorBarcode_Show_btn_Click(object sender, RoutedEventArgs e)
        {
            // Shows the barcode window built in the constructor; repeated clicks reuse the same
            // instance.
            MonitorBarcodeWin.Show();
        }

        private void MonitorSerial_Show_btn_Click(object sender, RoutedEventArgs e)
        {
            // Shows the serial window built in the constructor; every click targets that one
            // instance.
            MonitorSerialWin.Show();
        }

        private void MonitorPalette_Show_btn_Click(object sender, RoutedEventArgs e)
        {
            // Shows the palette window again, for example after the user has hidden it.
            MonitorPaletteWin.Show();
        }

        // 61モニタ関数
        private void Send0MA_Repetition()
        {
            // usbAble is always cleared first, so the open step below runs on every start,
            // including restarts from Monitor_Retry_Click.
            usbAble = false;
            // val starts true so that a loop ended by a closed device or a stop request does not
            // trigger the failure message after the loop. Only a read returning false leaves val
            // false.
            bool val = true;

            // モニタ関数初期動作
            if (!usbAble)
            {
                // USBコントローラをオープンする
                this.Dispatcher.Invoke((Action)(() =>
                {      // メインスレッド以外からのアクセスの為
                    // Ready_USB needs the window handle and runs through Dispatcher.Invoke, which
                    // blocks this thread until the UI thread has run it. If it fails while
                    // Common.MonitorCancel is set, the flag is reset and the window closed; return
                    // leaves only the lambda. If it fails otherwise, monitorPause is set.
                    if (!Common.ctrlUsbDevice.Ready_USB(Handle))
                    {
                        usbAble = false;
                        if (Common.MonitorCancel)
                        {
                            Common.MonitorCancel = false;
                            Close();
                            return;
                        }
                        else
                        {
                            monitorPause = true;
                        }
                    }
                    else
                    {
                        usbAble = true;
                    }
                }));

                // USBコントローラをオープンに失敗したとき
                if (monitorPause)
                {
                    // USBデバイスを開放
                    if (usbAble)
                    {
                        // Any open device is released before the thread gives up, so a later retry
                        // can open it again.
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                        usbAble = false;
                    }
                    this.Dispatcher.Invoke((Action)(() =>
                    {      // メインスレッド以外からのアクセスの為
                        Connect_PictureBox.Enabled = false;
                        ForcedOutput_Button.IsEnabled = true;
                        txtForcedOutput_Button.Content = FindResource("モニタ通信再開").ToString();
                    }));
                    // With monitorThr_Flg false, the while loop below is skipped and the thread
                    // runs only its end steps. The UI is already in the retry state, so
                    // Monitor_Retry_Click can start a new thread.
                    monitorThr_Flg = false;
                }
                else
                {
                    this.Dispatcher.Invoke((Action)(() =>
                    {      // メインスレッド以外からのアクセスの為
                        // A successful open puts the UI back into the monitoring state. After a
                        // retry, this undoes the モニタ通信再開 state left by the earlier failure.
                        Connect_PictureBox.Enabled = true;
                        ForcedOutput_Button.IsEnabled = false;
                        txtForcedOutput_Button.Content = FindResource("モニタ中").ToString();
                    }));
                }
            }
            // モニタ項目における変数の定義
            List<int> _lstSrc = new List<int>();
            List<int> _lstKaijo = new List<int>();

            while (monitorThr_Flg)
            {
                try
                {
                    // Each pass reads the device under lockTest, then sends any queued force
                    // outputs, then sleeps 10 ms. Any read that returns false breaks out of the
                    // while loop with val false.
                    if (usbAble)
                    {
                        // LockTest exposes this same object, so code elsewhere that takes it keeps
                        // its USB calls from interleaving with these reads. Leaving the block with
                        // break still releases the lock.
                        lock (lockTest)
                        {
                            // val is cleared before the reads, so a false from any of them is
                            // still in val when the loop is left, which triggers the failure path
                            // after the loop.
                            val = false;
                            // When Common.g_CTVer[0] is at least 1.2, a pass reads 0MF, 0MA, 0MF
                            // again, 0ME and 0MD. Below 1.2 only Read_0MA runs, so a value of 1.1
                            // gives one read per pass and 1.2 gives five.
                            if (1.2 <= Common.g_CTVer[0])
                            {
                                val = Common.ctrlUsbDevice.Read_0MF();
                                if (!val)
                                {
                                    break;
                                }
                            }
                            val = Common.ctrlUsbDevice.Read_0MA();
                            if (!val)
                            {
                                break;
                            }
                            if (1.2 <= Common.g_CTVer[0])
                            {
                                val = Common.ctrlUsbDevice.Read_0MF();
                                if (!val)
                                {
                                    break;
                                }
                                val = Common.ctrlUsbDevice.Read_0ME();
                                if (!val)
                                {
                                    break;
                                }
                                val = Common.ctrlUsbDevice.Read_0MD();
                                if (!val)
                                {
                                    break;
                                }
                            }
                        }

                        // Queued force outputs are sent only after a full successful read cycle,
                        // and only while monitorData.Monitor_RunState is true. While it is false,
                        // requests stay in the queue and are sent on a later pass.
                        if (forceOutputDatas_Temp.Count > 0 && MainWindow.m_CommonData.monitorData.Monitor_RunState)
                        {
                            // This instance is only a starting value; each Dequeue replaces it
                            // with the next queued request.
                            ForceOutputData _forceOutputData = new ForceOutputData();
                            // Count is taken once, so exactly that many entries are taken in this
                            // pass. Anything queued during the drain waits for the next pass.
                            int Count = forceOutputDatas_Temp.Count;
                            for (int i = 0; i < Count; i++)
                            {
                                _forceOutputData = forceOutputDatas_Temp.Dequeue();
                                // Send_0MB_Singl runs after the lock block has been left. An
                                // exception from it is caught by the same handler as a read
                                // failure, which stops the thread.
                                Common.ctrlUsbDevice.Send_0MB_Singl(_forceOutputData.IO_Type, _forceOutputData.IO_Index, _forceOutputData.OnOff);
                            }
                        }
                    }
                    else
                    {
                        // Without an open device the loop ends at once. val is still true here, so
                        // no failure message follows.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in a pass closes the device and writes its message to the
                    // console. If monitoring was still meant to run, it also shows the
                    // communication failure message on the UI thread. The UI is then put into the
                    // retry state and monitorPause set, so Monitor_Retry_Click can restart.
                    if (usbAble)
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                        usbAble = false;
                    }
                    Console.WriteLine(ex.Message);
                    // monitorThr_Flg is already false when a stop was requested, as
                    // MonitorWindow_Closing does, and then the message is skipped and only the UI
                    // is reset.
                    if (monitorThr_Flg)
                    {
                        this.Dispatcher.Invoke((Action)(() =>
                        {      // メインスレッド以外からのアクセスの為
                            MessageBox_Ex_Window(0, 2,
                                FindResource("通信に失敗しました。").ToString() + "\r\n"
                                + FindResource("以下の手順を実行し、【モニタ通信再開】ボタンをクリックしてください。").ToString() + "\r\n\r\n"
                                + FindResource("・コントローラの電源を一度OFFにし、再起動する。").ToString() + "\r\n"
                                + FindResource("・USBケーブルを接続しなおす。").ToString());
                        }));
                    }
                    this.Dispatcher.Invoke((Action)(() =>
                    {      // メインスレッド以外からのアクセスの為
                        Connect_PictureBox.Enabled = false;
                        ForcedOutput_Button.IsEnabled = true;
                        txtForcedOutput_Button.Content = FindResource("モニタ通信再開").ToString();
                    }));
                    monitorPause = true;
                    monitorThr_Flg = false;
                    break;
                }
                // The 10 ms sleep is skipped on every break, so a failure leads straight to the
                // end steps.
                Thread.Sleep(10);
            }
            // 通信エラーだった場合
            if (!val)
            {
                // This path runs only when a read returned false. It shows the failure message,
                // puts the UI into the retry state and releases the device if it is still marked
                // open.
                this.Dispatcher.Invoke((Action)(() =>
                {      // メインスレッド以外からのアクセスの為
                    MessageBox_Ex_Window(0, 2,
                        FindResource("通信に失敗しました。").ToString() + "\r\n"
                        + FindResource("以下の手順を実行し、【モニタ通信再開】ボタンをクリックしてください。").ToString() + "\r\n\r\n"
                        + FindResource("・コントローラの電源を一度OFFにし、再起動する。").ToString() + "\r\n"
                        + FindResource("・USBケーブルを接続しなおす。").ToString());
                }));
                monitorThr_Flg = false;
                monitorPause = true;
                this.Dispatcher.Invoke((Action)(() =>
                {      // メインスレッド以外からのアクセスの為;
                    Connect_PictureBox.Enabled = false;
                    ForcedOutput_Button.IsEnabled = true;
                    txtForcedOutput_Button.Content = FindResource("モニタ通信再開").ToString();
                }));
                // USBデバイスを開放
                if (usbAble)
                {
                    Common.ctrlUsbDevice.CloseDeviceHandle();
                    usbAble = false;
                }
            }
            // 強制出力停止で画面を閉じる
            if (AllOutDown)
            {
                // 強制出力停止-デバイスのOUT出力も消す
                if (!Common.ctrlUsbDevice.Send_0MC())
                {
                    // AllOutDown is set by MonitorWindow_Closing before it stops this thread. The
                    // thread therefore sends Send_0MC after its loop, with the device still open
                    // if the loop ended normally. A false result clears usbAble before the release
                    // step below.
                    usbAble = false;
                }
            }
            // USBデバイスを開放
            if (usbAble)
            {
                // The device is released at the end of every run in which usbAble is still true,
                // so the next open starts from a closed handle.
                Common.ctrlUsbDevice.CloseDeviceHandle();
                usbAble = false;
            }
        }

        // Exメッセージボックスを呼び出す関数
        // 引数には　　　OKCancel（0=OK/1=OK&Cancel/2=はい&いいえ）、Err（0=なし、1=error.bmp/2=info.bmp/3=warning.bmp）、str（表示文字列）
        // 戻り値　　　OKCancelで指定した種類のボタンが 押された場合はTrue、Cancelが押された場合はfalse
        public bool MessageBox_Ex_Window(int OKCancel, int Err, string str)
        {
            // ret simply mirrors m.takeout. The nullable result of ShowDialog is ignored, so the
            // dialog itself decides what counts as confirmation.
            Boolean ret = false;

            MessageBoxEX m = new MessageBoxEX(new MessageBoxEX.Message_class { OKCancel_Type = OKCancel, Err_Type = Err, Message = str });
            // The dialog shares this window's resources, so FindResource texts look the same. It
            // is owned by this window, so WPF keeps it in front of the monitor.
            m.Resources = Resources;
            m.Owner = Window.GetWindow(this);       // 親指定

            // Yes Noは コードビハインドでWindowResult返らないから
            if (m.ShowDialog() != null) { }

            if (!m.takeout)
            {
                ret = false;
            }
            else
            {
                ret = true;
            }
            return ret;
        }

        // モニタのやり直しをする
        private void Monitor_Retry_Click(object sender, RoutedEventArgs e)
        {
            // モニタ停止中
            if (monitorPause)
            {
                // Retry acts only while monitorPause is set. If Ready_USB_Monitor fails, nothing
                // changes and the button can be pressed again.
                if (!Common.ctrlUsbDevice.Ready_USB_Monitor(Handle, this))
                {
                    return;
                }
                // ch0 = RUN SEND
                if (!Common.main.Send0RV_Main(0))
                {
                    // If Send0RV_Main(0) fails, the device is closed and monitorPause stays true,
                    // so the retry can be repeated.
                    MessageBox_Ex_Window(1, 0, FindResource("通信に失敗しました。").ToString());
                    Common.ctrlUsbDevice.CloseDeviceHandle();
                    return;
                }
                // USBデバイスを開放
                Common.ctrlUsbDevice.CloseDeviceHandle();
                // The device was just closed because Send0MA_Repetition opens it itself through
                // Ready_USB. The field is given the new thread; any earlier one is no longer
                // referenced.
                Monitor_Send0MA_thr = new Thread(new ThreadStart(Send0MA_Repetition));
                Monitor_Send0MA_thr.IsBackground = true;
                // Both flags are set before Start, so the new thread's loop runs. A second click
                // does nothing until a later failure sets monitorPause again.
                monitorPause = false;
                monitorThr_Flg = true;

                Monitor_Send0MA_thr.Start();
            }
        }

        // デバイスをオープン関数（使いまわし用）
        public bool USB_Ready_Pro()
        {
            // If the device is already marked open, nothing is reopened and true is returned.
            if (!usbAble)
            {
                try
                {
                    // USBコントローラをオープンする
                    if (!Common.ctrlUsbDevice.Ready_USB(Handle))
                    {
                        usbAble = false;
                        return usbAble;
                    }
                    else
                    {
                        usbAble = true;
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the message is shown and usbAble stays false, so the caller
                    // gets false.
                    MessageBox_Ex_Window(1, 0, ex.Message);
                }
            }
            return usbAble;
        }

        // デバイスをクローズ関数（使いまわし用）
        public bool USB_Lift_Pro()
        {
            // USBデバイスを開放
            if (usbAble)
            {
                // USB_Lift_Pro always returns false: usbAble is either already false or is cleared
                // here after the handle is closed.
                Common.ctrlUsbDevice.CloseDeviceHandle();
                usbAble = false;
            }
            return usbAble;
        }

        // 強制出力でUSB通信を行わなくてよい場合はスタックに値をPushだけして
        // モニター処理のUSB通信を行って良いタイミングで強制出力処理を行う
        public void ForceOutputData_Push(int type, int index, bool onoff)
        {
            // The request is not sent here. It is queued until the polling thread can use USB,
            // then sent with OnOff 1 for on and 0 for off. Calling this after
            // MonitorWindow_Closing throws NullReferenceException, because the queue is set to
            // null there.
            ForceOutputData _forceOutputData = new ForceOutputData();
            // type and index are stored as given. The polling thread later passes them unchanged
            // to Send_0MB_Singl, and nothing here checks their range.
            _forceOutputData.IO_Type = type;
            _forceOutputData.IO_Index = index;
            if (onoff)
            {
                _forceOutputData.OnOff = 1;
            }
            else if (onoff == false)
            {
                _forceOutputData.OnOff = 0;
            }
            forceOutputDatas_Temp.Enqueue(_forceOutputData);
        }

        // インスタンスがロードされたら、画像OPEN
        private void WindowsFormsHost_Loaded(object sender, RoutedEventArgs e)
        {
            ((System.Windows.Forms.PictureBox)((System.Windows.Forms.Integration.WindowsFormsHost)sender).Child).Image =
                System.Drawing.Image.FromStream(Application.GetResourceStream(new Uri("/Resources/connect.gif", UriKind.Relative)).Stream);
        }
        /// <summary>
        /// Handlers attached to this event are called through the three helpers below.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With CallerMemberName and no argument, the caller's member name is used, so a call
            // from the MonitorPaletteWin setter would pass the name MonitorPaletteWin.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private void OnPropertyChanged(string name)
        {
            // OnPropertyChanged takes an explicit name, so it can report any property from any
            // method. It returns quietly when no handler is attached.
            if (PropertyChanged == null)
            {
                return;
            }
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        private void InvokePropertyChanged(PropertyChangedEventArgs e)
        {
            // Copying to a local means the null check and the call use the same delegate, even if
            // a handler is removed between them.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged == null)
            {
                return;
            }
            propertyChanged(this, e);
        }
        #endregion

    }
}
