using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// The whole edited project as the screens see it: the program rows, every signal table with
    /// names and memos, the choice tables, parameters, log settings, the monitor state and the
    /// status-bar state. MainWindow.m_CommonData is the data being edited and is the
    /// DataContext of the main window; m_Comp_CommonData is a fresh instance that a read from the
    /// controller fills for comparison. Binding paths such as "signalIN[2].strMemo" and
    /// "selItemOnSituation[0].strName[0]" point into this class, so every member is a property.
    /// </summary>
    public partial class CommonData : INotifyPropertyChanged
    {
        #region 定数
        // Counts of each signal group. They follow the sizes the controller uses on the wire: the
        // monitor (0MA) and log (0IB) replies carry one bit per signal, e.g. IN as 4 hex
        // characters (16 bits), FLAG as 64 (256 bits), Multi/Free/Ether as 16 (64 bits), clocks
        // and TP as 64 (256 bits), TP clocks as 8 (32 bits).
        public const int IN_NUM = 16;                   //入力
        public const int OUT_NUM = 16;                  //出力
        public const int FLAG_NUM = 256;                //フラグ
        public const int MULTI_BIT_NUM = 64;            //マルチ
        public const int ETHER_NUM = 64;                //イーサネット
        public const int TP_NUM = 256;                  //TP
        /// <summary>43 timers in monitor block 9 and 21 in block 10.</summary>
        public const int TIMER_NUM = 64;                //タイマー
        public const int COUNTER_NUM = 64;              //カウンタ
        public const int FREE_NUM = 64;                 //フリー
        /// <summary>The log mask carries 32 + 18 serial bits; the monitor reads at most 50.</summary>
        public const int SERIAL_NUM = 50;               //シリアル
        public const int JIKOKU_NUM = 256;              //時刻
        public const int TPJIKOKU_NUM = 32;             //TP時刻
        /// <summary>Match flags per barcode set: 250 hex characters in the monitor = 1000 bits.</summary>
        public const int BARCODE_NUM = 1000;            //バーコード登録
        /// <summary>Barcode sets (cut settings); the monitor reports two scan values.</summary>
        public const int BARCODE_SET_NUM = 2;
        /// <summary>0EG/0EH carry ten write entries of 7 characters.</summary>
        public const int BARCODE_WRITE_NUM = 10;
        /// <summary>Barcode texts: one per write entry (the ten write targets).</summary>
        public const int BARCODETEXT_NUM = 10;
        /// <summary>Same count under the spelling the monitor code uses.</summary>
        public const int BACODETEXT_NUM = BARCODETEXT_NUM;
        /// <summary>The log setting holds a single free-text selection bit.</summary>
        public const int FREETEXT_NUM = 1;
        /// <summary>0IE/0IF: one line of ten text blocks ...</summary>
        public const int FREETEXT_PRO_NUM = 10;
        /// <summary>... and eight lines of thirty memo blocks.</summary>
        public const int FREETEXT_PRO_NUM_MEMOONRY = 240;
        /// <summary>The log-out program is a single slot ("0IA00").</summary>
        public const int LOG_NUM = 1;
        /// <summary>TP and Ether variables (the simulator keeps 256 of each).</summary>
        public const int TP_HENSU_NUM = 256;
        public const int ETHER_HENSU_NUM = 256;

        // SelectedItem.nType / nData values; each is the row index in its choice table.
        public const int NOT_USE = 0;                   //指定なし
        public const int ON = 1;                        //selItemOnSwitch1[1]
        public const int OFF = 2;                       //selItemOnSwitch1[2]
        public const int THEN_USE = 0;                  //selItemOnSituation[0] するとき
        public const int CONTINUE_USE = 1;              //selItemOnSituation[1] し続けるとき
        public const int COUNT_USE = 2;                 //selItemOnSituation[2] カウントするとき
        public const int ON_USE = 0;                    //selItemOnOffPettern[0] ON
        public const int FLASH1_USE = 1;                //selItemOnOffPettern[1] ON/OFF繰返し1
        public const int FLASH2_USE = 2;                //selItemOnOffPettern[2] ON/OFF繰返し2
        public const int FLASH3_USE = 3;                //selItemOnOffPettern[3] ON/OFF繰返し3
        public const int REN_AND_AND = 1;               //selItemOnConnect/OffConnect[1] AND
        public const int REN_OR_OR = 2;                 //selItemOnConnect/OffConnect[2] OR
        public const int REN_AFTER_AFTER = 3;           //selItemOffConnect[3] の後に

        // Free block button tags (G_Func_Free Btn.Tag, as Func_Free_Pro sets them 0 to 3; the
        // 改行 button "btn_kai" is 3).
        public const int FREE_DATA = 0;
        public const int FREE_DATAANDSER = 1;
        public const int FREE_CTRL = 2;
        public const int FREE_LF = 3;                   //改行
        #endregion

        #region 列挙
        /// <summary>Mode passed to CalculatorWindow; 7 is its NumberType.Shuki (周期).</summary>
        public enum CALCULATOR_CONNECT
        {
            MODE_7 = 7,
        }

        /// <summary>Connector of the OFF conditions.</summary>
        public enum CONNECT_TYPE
        {
            REN_AFTER = REN_AFTER_AFTER,
        }

        /// <summary>EneDisa / IsCut_Ene of a function block (1 enabled).</summary>
        public enum ENEDISA
        {
            DISA = 0,
            ENE = 1,
        }

        /// <summary>G_Func_Multi.ANDOR: 0 is AND (Func_Multi), anything else OR.</summary>
        public enum MULTIBOX
        {
            ANDS = 0,
        }

        /// <summary>Common.g_Func_SelectItem[0], the kind of the function being edited.</summary>
        public enum MYFUNCTION
        {
            TIMA = 0,
            COUNTA = 1,
        }

        /// <summary>ONOFF_Num of a signal condition (0 is "-").</summary>
        public enum ONOFF
        {
            ON = 1,
            OFF = 2,
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>The main window (message texts, clears); set by MainWindow at start.</summary>
        public MainWindow main { get; set; }

        #region プログラム
        /// <summary>OUT program rows.</summary>
        public ProgramData[] programOutData { get; set; }
        /// <summary>FLAG program rows.</summary>
        public ProgramData[] programFlgData { get; set; }
        /// <summary>Condition that starts log output.</summary>
        public ProgramData logOutProgram { get; set; }
        #endregion

        #region 信号
        public SignalItem[] signalIN { get; set; }
        public SignalItem[] signalOUT { get; set; }
        public SignalItem[] signalFLAG { get; set; }
        public SignalItem[] signalMulti { get; set; }
        public SignalItem[] signalETHER { get; set; }
        public SignalItem[] signalTP { get; set; }
        public SignalItem[] signalTIMER { get; set; }
        public SignalItem[] signalCOUNTER { get; set; }
        public SignalItem[] signalFREE { get; set; }
        public SignalItem[] signalSERIAL { get; set; }
        public SignalItem[] signalJIKOKU { get; set; }
        public SignalItem[] signalTPJIKOKU { get; set; }
        public SignalItem[] signalBARCODETEXT { get; set; }
        public SignalItem[] signalTPSEISU { get; set; }
        public SignalItem[] signalTPSHOSU { get; set; }
        public SignalItem[] signalEtherSEISU { get; set; }
        public SignalItem[] signalEtherSHOSU { get; set; }
        public SignalItem[] signalLOG { get; set; }
        public SignalItem[] signalBarcode { get; set; }
        public SignalItem[] signalBarcodeClear { get; set; }
        #endregion

        #region 選択テーブル
        public SelectItem[] selItemOnItem1 { get; set; }
        public SelectItem[] selItemOnItem2 { get; set; }
        public SelectItem[] selItemOffItem1 { get; set; }
        public SelectItem[] selItemOffItem2 { get; set; }
        public SelectItem[] selItemOnSituation { get; set; }
        public SelectItem[] selItemOnConnect { get; set; }
        public SelectItem[] selItemOffConnect { get; set; }
        public SelectItem[] selItemOnTime { get; set; }
        public SelectItem[] selItemOnOffPettern { get; set; }
        public SelectItem[] selItemOnSwitch1 { get; set; }
        public SelectItem[] selItemOnSwitch1_Match { get; set; }
        public SelectItem[] selItemOnSwitch2 { get; set; }
        public SelectItem[] selItemOffSwitch1 { get; set; }
        public SelectItem[] selItemOffSwitch2 { get; set; }
        /// <summary>Comparison symbols of a ValueData (ValueData.SYMBOL_*).</summary>
        public SelectItem[] ValueItemSymbol { get; set; }
        /// <summary>Symbols of a BarcodeData.</summary>
        public SelectItem[] BarcodeItemSymbol { get; set; }
        #endregion

        #region モニター
        public MonitorIO[] INMonitorIO { get; set; }
        public MonitorIO[] OUTMonitorIO { get; set; }
        public MonitorIO[] FLAGMonitorIO { get; set; }
        public MonitorIO[] TPMonitorIO { get; set; }
        public MonitorIO[] EtherMonitorIO { get; set; }
        public MonitorIO[] MultiMonitorIO { get; set; }
        public MonitorIO[] FreeMonitorIO { get; set; }
        public MonitorIO[] DateMonitorIO { get; set; }
        public MonitorIO[] TPJikokuMonitorIO { get; set; }
        /// <summary>State of the ON condition of each OUT row.</summary>
        public MonitorIO[] OUTONConditionMonitorIO { get; set; }
        /// <summary>State of the ON condition of each FLAG row.</summary>
        public MonitorIO[] FLAGONConditionMonitorIO { get; set; }

        public MonitorIO RUNMonitorIO { get; set; }
        public MonitorIO INITMonitorIO { get; set; }
        public MonitorIO EMERGENCYMonitorIO { get; set; }
        public MonitorIO RESETMonitorIO { get; set; }
        public MonitorIO SerialCutMonitorIO { get; set; }
        public MonitorIO SerialMechaMonitorIO { get; set; }
        public MonitorIO SerialTimeoutMonitorIO { get; set; }
        public MonitorIO SerialScanMonitorIO { get; set; }
        public MonitorIO SerialCutErrMonitorIO { get; set; }
        public MonitorIO BarcodeWriteClearMonitorIO { get; set; }
        public MonitorIO BarcodeTextClearMonitorIO { get; set; }
        public MonitorIO BarcodeScanClearMonitorIO { get; set; }
        public MonitorIO BarcodeScanClear2MonitorIO { get; set; }
        public MonitorIO BarcodeCutErrMonitorIO { get; set; }
        public MonitorIO BarcodeTimeoutErrMonitorIO { get; set; }
        public MonitorIO LogErrMonitorIO { get; set; }

        public CtTimeMonitor CtTimeMonitorIO { get; set; }
        public SerialMonitorData[] SerialMonitor { get; set; }
        public TimerMonitorData[] TimerMonitor { get; set; }
        public CountMonitorData[] CountMonitor { get; set; }
        public LetterMonitorData[] BarcodeTextMonitor { get; set; }
        public LetterMonitorData[] BarcodeMasterMonitor { get; set; }

        public MonitorData monitorData { get; set; }
        public MonitorPaletteData Monitor_Palette { get; set; }
        public SeriTestData SeriTest { get; set; }
        #endregion

        #region パラメータ・ログ
        public EtherData etherData { get; set; }
        public CTData ctData { get; set; }
        public Barcode_Para_Data barcodeData { get; set; }
        public CycleData cycleData { get; set; }
        public LogParaData LogParaData { get; set; }
        public LogOutSettingData logOutSettingData { get; set; }
        public LogFreeTextSettingData logFreeTextSettingData { get; set; }
        #endregion

        #region 画面状態
        private string _StatusBarMsg = "";
        private string _Version = "";
        private string _SDByte = "";
        private string _LogByteSize = "";
        private int _Progress;
        private int _Max = 100;
        private int _UnitMax;
        private int _UnitEnd;
        private bool _Stop;
        private bool _Cancel;
        private bool _picUndo_Ene;
        private bool _picRedo_Ene;
        private Visibility _Per = Visibility.Collapsed;
        private Visibility _Button = Visibility.Collapsed;
        private string _D_DP = ".";
        private bool _err_for1;

        /// <summary>ステータスバーのメッセージ</summary>
        public string StatusBarMsg { get { return _StatusBarMsg; } set { _StatusBarMsg = value; RaisePropertyChanged("StatusBarMsg"); } }
        /// <summary>Controller name and firmware version of the connected controller.</summary>
        public string Version { get { return _Version; } set { _Version = value; RaisePropertyChanged("Version"); } }
        /// <summary>Size of the data on the SD card, as text.</summary>
        public string SDByte { get { return _SDByte; } set { _SDByte = value; RaisePropertyChanged("SDByte"); } }
        /// <summary>Size of one log record for the chosen signals, as text.</summary>
        public string LogByteSize { get { return _LogByteSize; } set { _LogByteSize = value; RaisePropertyChanged("LogByteSize"); } }
        /// <summary>Progress bar value (0 .. Max).</summary>
        public int Progress { get { return _Progress; } set { _Progress = value; RaisePropertyChanged("Progress"); } }
        public int Max { get { return _Max; } set { _Max = value; RaisePropertyChanged("Max"); } }
        /// <summary>Share of the bar given to the step now running.</summary>
        public int UnitMax { get { return _UnitMax; } set { _UnitMax = value; RaisePropertyChanged("UnitMax"); } }
        /// <summary>Bar value reached by the steps already done.</summary>
        public int UnitEnd { get { return _UnitEnd; } set { _UnitEnd = value; RaisePropertyChanged("UnitEnd"); } }
        /// <summary>Set to stop a running transfer.</summary>
        public bool Stop { get { return _Stop; } set { _Stop = value; RaisePropertyChanged("Stop"); } }
        /// <summary>Set when the user cancels a running transfer.</summary>
        public bool Cancel { get { return _Cancel; } set { _Cancel = value; RaisePropertyChanged("Cancel"); } }
        public bool picUndo_Ene { get { return _picUndo_Ene; } set { _picUndo_Ene = value; RaisePropertyChanged("picUndo_Ene"); } }
        public bool picRedo_Ene { get { return _picRedo_Ene; } set { _picRedo_Ene = value; RaisePropertyChanged("picRedo_Ene"); } }
        /// <summary>Progress panel visibility.</summary>
        public Visibility Per { get { return _Per; } set { _Per = value; RaisePropertyChanged("Per"); } }
        /// <summary>Cancel button visibility during a transfer.</summary>
        public Visibility Button { get { return _Button; } set { _Button = value; RaisePropertyChanged("Button"); } }
        /// <summary>Decimal separator of the PC ("." or ","), set at start.</summary>
        public string D_DP { get { return _D_DP; } set { _D_DP = value; RaisePropertyChanged("D_DP"); } }
        /// <summary>true while the error list panel shows errors.</summary>
        public bool err_for1 { get { return _err_for1; } set { _err_for1 = value; RaisePropertyChanged("err_for1"); } }
        /// <summary>Height of a log tab's bottom bar under the mouse (UserLogSetting Panel2_MouseEnter).</summary>
        public int Log_tab_pnl3_height_t { get; set; } = 3;
        /// <summary>Height of that bar after the mouse leaves: the template's 3 (Panel2_MouseLeave).</summary>
        public int Log_tab_pnl3_height_f { get; set; } = 3;

        /// <summary>Red marks of the main tabs (program, memo, function, log, parameter).</summary>
        public ObservableCollection<bool> Tab_err_color { get; set; }
        /// <summary>Red marks of the log tabs.</summary>
        public ObservableCollection<bool> Tab_err_color_Log { get; set; }

        public void Set_err_for1(bool _Data)
        {
            err_for1 = _Data;
        }
        #endregion

        #region 機能名称
        private string _Func_tima_lbl_name_Text = "";
        private string _Func_counta_lbl_name_Text = "";
        private string _Func_multi_lbl_name_Text = "";
        private string _Func_free_lbl_name_Text = "";
        private string _Func_clock_lbl_name_Text = "";
        private string _Func_TPclock_lbl_name_Text = "";
        private string _Func_serial_lbl_name_Text = "";

        // Name (memo) of the function block open in the editor, shown in its header.
        public string Func_tima_lbl_name_Text { get { return _Func_tima_lbl_name_Text; } set { _Func_tima_lbl_name_Text = value; } }
        public string Func_counta_lbl_name_Text { get { return _Func_counta_lbl_name_Text; } set { _Func_counta_lbl_name_Text = value; } }
        public string Func_multi_lbl_name_Text { get { return _Func_multi_lbl_name_Text; } set { _Func_multi_lbl_name_Text = value; } }
        public string Func_free_lbl_name_Text { get { return _Func_free_lbl_name_Text; } set { _Func_free_lbl_name_Text = value; } }
        public string Func_clock_lbl_name_Text { get { return _Func_clock_lbl_name_Text; } set { _Func_clock_lbl_name_Text = value; } }
        public string Func_TPclock_lbl_name_Text { get { return _Func_TPclock_lbl_name_Text; } set { _Func_TPclock_lbl_name_Text = value; } }
        public string Func_serial_lbl_name_Text { get { return _Func_serial_lbl_name_Text; } set { _Func_serial_lbl_name_Text = value; } }

        // As in Common.DataChenge: the setter does not notify, the Set_ method stores and notifies.
        public void Set_Func_tima_lbl_name_Text(string _Data)
        {
            Func_tima_lbl_name_Text = _Data;
            RaisePropertyChanged("Func_tima_lbl_name_Text");
        }
        public void Set_Func_counta_lbl_name_Text(string _Data)
        {
            Func_counta_lbl_name_Text = _Data;
            RaisePropertyChanged("Func_counta_lbl_name_Text");
        }
        public void Set_Func_multi_lbl_name_Text(string _Data)
        {
            Func_multi_lbl_name_Text = _Data;
            RaisePropertyChanged("Func_multi_lbl_name_Text");
        }
        public void Set_Func_free_lbl_name_Text(string _Data)
        {
            Func_free_lbl_name_Text = _Data;
            RaisePropertyChanged("Func_free_lbl_name_Text");
        }
        public void Set_Func_clock_lbl_name_Text(string _Data)
        {
            Func_clock_lbl_name_Text = _Data;
            RaisePropertyChanged("Func_clock_lbl_name_Text");
        }
        public void Set_Func_TPclock_lbl_name_Text(string _Data)
        {
            Func_TPclock_lbl_name_Text = _Data;
            RaisePropertyChanged("Func_TPclock_lbl_name_Text");
        }
        public void Set_Func_serial_lbl_name_Text(string _Data)
        {
            Func_serial_lbl_name_Text = _Data;
            RaisePropertyChanged("Func_serial_lbl_name_Text");
        }
        #endregion

        #region 表示用コレクション
        // The view sources (view_*) are made on first use, on the thread of the screen that uses
        // them; the screens set their Source to the matching viewItems_ list.
        // Memo tab: the view items are the signal objects themselves, in table order.
        public ObservableCollection<SignalItem> viewItems_IN { get; set; }
        public ObservableCollection<SignalItem> viewItems_OUT { get; set; }
        public ObservableCollection<SignalItem> viewItems_FLG { get; set; }
        public ObservableCollection<SignalItem> viewItems_Ether { get; set; }
        public ObservableCollection<SignalItem> viewItems_TP { get; set; }
        public ObservableCollection<SignalItem> viewItems_Multi { get; set; }
        public ObservableCollection<SignalItem> viewItems_Free { get; set; }
        public ObservableCollection<SignalItem> viewItems_Tima { get; set; }
        public ObservableCollection<SignalItem> viewItems_Counta { get; set; }
        public ObservableCollection<SignalItem> viewItems_Clock { get; set; }
        public ObservableCollection<SignalItem> viewItems_TPClock { get; set; }
        public ObservableCollection<SignalItem> viewItems_Serial { get; set; }

        // Free block editor: signal lists to pick from (RUN/Other/Other2 are filled by the editor).
        public ObservableCollection<Free_select> viewItems_free_lst_IN { get; set; }
        public ObservableCollection<Free_select> viewItems_free_lst_OUT { get; set; }
        public ObservableCollection<Free_select> viewItems_free_lst_FLG { get; set; }
        public ObservableCollection<Free_select> viewItems_free_lst_Ether { get; set; }
        public ObservableCollection<Free_select> viewItems_free_lst_TP { get; set; }
        public ObservableCollection<Free_select> viewItems_free_lst_RUN { get; set; }
        public ObservableCollection<Free_select> viewItems_free_lst_Other { get; set; }
        public ObservableCollection<Free_select> viewItems_free_lst_Other2 { get; set; }

        // Multi block editor.
        public ObservableCollection<Multi_select> viewItems_multi_lst_IN { get; set; }
        public ObservableCollection<Multi_select> viewItems_multi_lst_OUT { get; set; }
        public ObservableCollection<Multi_select> viewItems_multi_lst_FLG { get; set; }
        public ObservableCollection<multi_selected_lst_class> viewItems_multi_selected_lst { get; set; }

        private CollectionViewSource _view_IN;
        public CollectionViewSource view_IN { get { return _view_IN ?? (_view_IN = new CollectionViewSource()); } set { _view_IN = value; } }
        private CollectionViewSource _view_OUT;
        public CollectionViewSource view_OUT { get { return _view_OUT ?? (_view_OUT = new CollectionViewSource()); } set { _view_OUT = value; } }
        private CollectionViewSource _view_FLG;
        public CollectionViewSource view_FLG { get { return _view_FLG ?? (_view_FLG = new CollectionViewSource()); } set { _view_FLG = value; } }
        private CollectionViewSource _view_Ether;
        public CollectionViewSource view_Ether { get { return _view_Ether ?? (_view_Ether = new CollectionViewSource()); } set { _view_Ether = value; } }
        private CollectionViewSource _view_TP;
        public CollectionViewSource view_TP { get { return _view_TP ?? (_view_TP = new CollectionViewSource()); } set { _view_TP = value; } }
        private CollectionViewSource _view_Multi;
        public CollectionViewSource view_Multi { get { return _view_Multi ?? (_view_Multi = new CollectionViewSource()); } set { _view_Multi = value; } }
        private CollectionViewSource _view_Free;
        public CollectionViewSource view_Free { get { return _view_Free ?? (_view_Free = new CollectionViewSource()); } set { _view_Free = value; } }
        private CollectionViewSource _view_Tima;
        public CollectionViewSource view_Tima { get { return _view_Tima ?? (_view_Tima = new CollectionViewSource()); } set { _view_Tima = value; } }
        private CollectionViewSource _view_Counta;
        public CollectionViewSource view_Counta { get { return _view_Counta ?? (_view_Counta = new CollectionViewSource()); } set { _view_Counta = value; } }
        private CollectionViewSource _view_Clock;
        public CollectionViewSource view_Clock { get { return _view_Clock ?? (_view_Clock = new CollectionViewSource()); } set { _view_Clock = value; } }
        private CollectionViewSource _view_TPClock;
        public CollectionViewSource view_TPClock { get { return _view_TPClock ?? (_view_TPClock = new CollectionViewSource()); } set { _view_TPClock = value; } }
        private CollectionViewSource _view_Serial;
        public CollectionViewSource view_Serial { get { return _view_Serial ?? (_view_Serial = new CollectionViewSource()); } set { _view_Serial = value; } }
        private CollectionViewSource _view_free_lst_IN;
        public CollectionViewSource view_free_lst_IN { get { return _view_free_lst_IN ?? (_view_free_lst_IN = new CollectionViewSource()); } set { _view_free_lst_IN = value; } }
        private CollectionViewSource _view_free_lst_OUT;
        public CollectionViewSource view_free_lst_OUT { get { return _view_free_lst_OUT ?? (_view_free_lst_OUT = new CollectionViewSource()); } set { _view_free_lst_OUT = value; } }
        private CollectionViewSource _view_free_lst_FLG;
        public CollectionViewSource view_free_lst_FLG { get { return _view_free_lst_FLG ?? (_view_free_lst_FLG = new CollectionViewSource()); } set { _view_free_lst_FLG = value; } }
        private CollectionViewSource _view_free_lst_Ether;
        public CollectionViewSource view_free_lst_Ether { get { return _view_free_lst_Ether ?? (_view_free_lst_Ether = new CollectionViewSource()); } set { _view_free_lst_Ether = value; } }
        private CollectionViewSource _view_free_lst_TP;
        public CollectionViewSource view_free_lst_TP { get { return _view_free_lst_TP ?? (_view_free_lst_TP = new CollectionViewSource()); } set { _view_free_lst_TP = value; } }
        private CollectionViewSource _view_free_lst_RUN;
        public CollectionViewSource view_free_lst_RUN { get { return _view_free_lst_RUN ?? (_view_free_lst_RUN = new CollectionViewSource()); } set { _view_free_lst_RUN = value; } }
        private CollectionViewSource _view_free_lst_Other;
        public CollectionViewSource view_free_lst_Other { get { return _view_free_lst_Other ?? (_view_free_lst_Other = new CollectionViewSource()); } set { _view_free_lst_Other = value; } }
        public CollectionViewSource view_free_lst_Other2 { get; set; }
        private CollectionViewSource _view_multi_lst_IN;
        public CollectionViewSource view_multi_lst_IN { get { return _view_multi_lst_IN ?? (_view_multi_lst_IN = new CollectionViewSource()); } set { _view_multi_lst_IN = value; } }
        private CollectionViewSource _view_multi_lst_OUT;
        public CollectionViewSource view_multi_lst_OUT { get { return _view_multi_lst_OUT ?? (_view_multi_lst_OUT = new CollectionViewSource()); } set { _view_multi_lst_OUT = value; } }
        private CollectionViewSource _view_multi_lst_FLG;
        public CollectionViewSource view_multi_lst_FLG { get { return _view_multi_lst_FLG ?? (_view_multi_lst_FLG = new CollectionViewSource()); } set { _view_multi_lst_FLG = value; } }
        private CollectionViewSource _view_multi_selected_lst;
        public CollectionViewSource view_multi_selected_lst { get { return _view_multi_selected_lst ?? (_view_multi_selected_lst = new CollectionViewSource()); } set { _view_multi_selected_lst = value; } }
        #endregion

        public CommonData()
        {
            InitProgram();
            InitSignals();
            InitSelectTables();
            InitMonitor();
            InitParameters();
            InitViews();
        }
    }
}
