using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace WelvaVia
{
    /// <summary>
    /// Base of the small data classes below: a property setter calls Set, which stores the value
    /// and tells any binding. The event is not serialized, so the classes stay deep-copyable.
    /// </summary>
    [Serializable]
    public abstract class CommonDataNotify : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void Set<T>(ref T field, T value, string propertyName)
        {
            field = value;
            RaisePropertyChanged(propertyName);
        }
    }

    #region Ether / parameters

    /// <summary>
    /// One address of the IP restriction (etherData.IpLimit / IpScope), octet by octet, with an
    /// error message per octet for the error list.
    /// </summary>
    [Serializable]
    public class IpAddressData : CommonDataNotify
    {
        private int _Ip1 = 192;
        private int _Ip2 = 168;
        private int _Ip3 = 0;
        private int _Ip4 = 100;

        public int Ip1 { get { return _Ip1; } set { Set(ref _Ip1, value, "Ip1"); } }
        public int Ip2 { get { return _Ip2; } set { Set(ref _Ip2, value, "Ip2"); } }
        public int Ip3 { get { return _Ip3; } set { Set(ref _Ip3, value, "Ip3"); } }
        public int Ip4 { get { return _Ip4; } set { Set(ref _Ip4, value, "Ip4"); } }

        public Common.Err_Message_class Ip1_Err { get; set; } = new Common.Err_Message_class();
        public Common.Err_Message_class Ip2_Err { get; set; } = new Common.Err_Message_class();
        public Common.Err_Message_class Ip3_Err { get; set; } = new Common.Err_Message_class();
        public Common.Err_Message_class Ip4_Err { get; set; } = new Common.Err_Message_class();
    }

    /// <summary>
    /// Network and project parameters (Parameter tab). Defaults are those of
    /// MainWindow.EtherPameterClear / IPClear / TimeOutClear / IPRestrictionClear.
    /// </summary>
    [Serializable]
    public class EtherData : CommonDataNotify
    {
        /// <summary>Number of addresses of the "from ~ to" restriction (Send_0FD writes two).</summary>
        public const int IP_LIMIT_NUM = 2;
        /// <summary>Number of single permitted addresses (Parameter_Set shows ten).</summary>
        public const int IP_SCOPE_NUM = 10;

        private string _ProjectName = "";
        private string _ControllerName = "";
        private string _DHCP = "0";
        private bool _DHCPAuto = true;
        private bool _DHCPManual = false;
        private string _Timeout = "1";
        private bool _TimeoutOn = true;
        private bool _TimeoutOff = false;
        private int _Timeout_Min = 0;
        private int _Timeout_Sec = 30;
        private int _Port = 40001;
        private int _IpAdress1 = 192, _IpAdress2 = 168, _IpAdress3 = 0, _IpAdress4 = 100;
        private int _SubnetMask1 = 255, _SubnetMask2 = 255, _SubnetMask3 = 255, _SubnetMask4 = 0;
        private int _DefaultGateway1 = 192, _DefaultGateway2 = 168, _DefaultGateway3 = 0, _DefaultGateway4 = 1;
        private string _MACAddress1 = "**", _MACAddress2 = "**", _MACAddress3 = "**";
        private string _MACAddress4 = "**", _MACAddress5 = "**", _MACAddress6 = "**";
        private int _IpLimit_Mode = 0;
        private int _IpLimit_Ene = 0;

        public EtherData()
        {
            IpLimit = new List<IpAddressData>();
            for (int i = 0; i < IP_LIMIT_NUM; i++)
            {
                IpLimit.Add(new IpAddressData());
            }
            IpScope = new List<IpAddressData>();
            for (int i = 0; i < IP_SCOPE_NUM; i++)
            {
                IpScope.Add(new IpAddressData());
            }
        }

        /// <summary>プロジェクト名</summary>
        public string ProjectName { get { return _ProjectName; } set { Set(ref _ProjectName, value, "ProjectName"); } }
        /// <summary>コントローラ名</summary>
        public string ControllerName { get { return _ControllerName; } set { Set(ref _ControllerName, value, "ControllerName"); } }
        /// <summary>"0" automatic (DHCP), "1" manual address.</summary>
        public string DHCP { get { return _DHCP; } set { Set(ref _DHCP, value, "DHCP"); } }
        public bool DHCPAuto { get { return _DHCPAuto; } set { Set(ref _DHCPAuto, value, "DHCPAuto"); } }
        public bool DHCPManual { get { return _DHCPManual; } set { Set(ref _DHCPManual, value, "DHCPManual"); } }
        /// <summary>"1" timeout on, "0" off.</summary>
        public string Timeout { get { return _Timeout; } set { Set(ref _Timeout, value, "Timeout"); } }
        public bool TimeoutOn { get { return _TimeoutOn; } set { Set(ref _TimeoutOn, value, "TimeoutOn"); } }
        public bool TimeoutOff { get { return _TimeoutOff; } set { Set(ref _TimeoutOff, value, "TimeoutOff"); } }
        public int Timeout_Min { get { return _Timeout_Min; } set { Set(ref _Timeout_Min, value, "Timeout_Min"); } }
        public int Timeout_Sec { get { return _Timeout_Sec; } set { Set(ref _Timeout_Sec, value, "Timeout_Sec"); } }
        public int Port { get { return _Port; } set { Set(ref _Port, value, "Port"); } }

        public int IpAdress1 { get { return _IpAdress1; } set { Set(ref _IpAdress1, value, "IpAdress1"); } }
        public int IpAdress2 { get { return _IpAdress2; } set { Set(ref _IpAdress2, value, "IpAdress2"); } }
        public int IpAdress3 { get { return _IpAdress3; } set { Set(ref _IpAdress3, value, "IpAdress3"); } }
        public int IpAdress4 { get { return _IpAdress4; } set { Set(ref _IpAdress4, value, "IpAdress4"); } }
        public int SubnetMask1 { get { return _SubnetMask1; } set { Set(ref _SubnetMask1, value, "SubnetMask1"); } }
        public int SubnetMask2 { get { return _SubnetMask2; } set { Set(ref _SubnetMask2, value, "SubnetMask2"); } }
        public int SubnetMask3 { get { return _SubnetMask3; } set { Set(ref _SubnetMask3, value, "SubnetMask3"); } }
        public int SubnetMask4 { get { return _SubnetMask4; } set { Set(ref _SubnetMask4, value, "SubnetMask4"); } }
        public int DefaultGateway1 { get { return _DefaultGateway1; } set { Set(ref _DefaultGateway1, value, "DefaultGateway1"); } }
        public int DefaultGateway2 { get { return _DefaultGateway2; } set { Set(ref _DefaultGateway2, value, "DefaultGateway2"); } }
        public int DefaultGateway3 { get { return _DefaultGateway3; } set { Set(ref _DefaultGateway3, value, "DefaultGateway3"); } }
        public int DefaultGateway4 { get { return _DefaultGateway4; } set { Set(ref _DefaultGateway4, value, "DefaultGateway4"); } }

        /// <summary>MAC address, two hex characters each ("**" until read from the controller).</summary>
        public string MACAddress1 { get { return _MACAddress1; } set { Set(ref _MACAddress1, value, "MACAddress1"); } }
        public string MACAddress2 { get { return _MACAddress2; } set { Set(ref _MACAddress2, value, "MACAddress2"); } }
        public string MACAddress3 { get { return _MACAddress3; } set { Set(ref _MACAddress3, value, "MACAddress3"); } }
        public string MACAddress4 { get { return _MACAddress4; } set { Set(ref _MACAddress4, value, "MACAddress4"); } }
        public string MACAddress5 { get { return _MACAddress5; } set { Set(ref _MACAddress5, value, "MACAddress5"); } }
        public string MACAddress6 { get { return _MACAddress6; } set { Set(ref _MACAddress6, value, "MACAddress6"); } }

        /// <summary>0: range IpLimit[0] ~ IpLimit[1], otherwise the single addresses of IpScope.</summary>
        public int IpLimit_Mode { get { return _IpLimit_Mode; } set { Set(ref _IpLimit_Mode, value, "IpLimit_Mode"); } }
        /// <summary>IP restriction on (1) or off (0).</summary>
        public int IpLimit_Ene { get { return _IpLimit_Ene; } set { Set(ref _IpLimit_Ene, value, "IpLimit_Ene"); } }

        public List<IpAddressData> IpLimit { get; set; }
        public List<IpAddressData> IpScope { get; set; }
    }

    /// <summary>
    /// Controller clock (演算時刻情報). All date parts are text as sent to the controller;
    /// defaults are those of MainWindow.CTDateClear.
    /// </summary>
    [Serializable]
    public class CTData : CommonDataNotify
    {
        private string _Year = "2024";
        private string _Month = "01";
        private string _Day = "01";
        private string _Hour = "00";
        private string _Minutes = "00";
        private string _Seconds = "00";
        private string _Week = "00";
        private string _CTDate = "";
        private int _Correction_Mode = 0;
        private string _Correction_Value = "0.0";
        private bool _Auto = true;
        private bool _Manual = false;

        public string Year { get { return _Year; } set { Set(ref _Year, value, "Year"); } }
        public string Month { get { return _Month; } set { Set(ref _Month, value, "Month"); } }
        public string Day { get { return _Day; } set { Set(ref _Day, value, "Day"); } }
        public string Hour { get { return _Hour; } set { Set(ref _Hour, value, "Hour"); } }
        public string Minutes { get { return _Minutes; } set { Set(ref _Minutes, value, "Minutes"); } }
        public string Seconds { get { return _Seconds; } set { Set(ref _Seconds, value, "Seconds"); } }
        /// <summary>Weekday code as sent in 0CA (two digits, see WeekLabel).</summary>
        public string Week { get { return _Week; } set { Set(ref _Week, value, "Week"); } }
        /// <summary>Date text shown on the Parameter tab.</summary>
        public string CTDate { get { return _CTDate; } set { Set(ref _CTDate, value, "CTDate"); } }
        public int Correction_Mode { get { return _Correction_Mode; } set { Set(ref _Correction_Mode, value, "Correction_Mode"); } }
        public string Correction_Value { get { return _Correction_Value; } set { Set(ref _Correction_Value, value, "Correction_Value"); } }
        public bool Auto { get { return _Auto; } set { Set(ref _Auto, value, "Auto"); } }
        public bool Manual { get { return _Manual; } set { Set(ref _Manual, value, "Manual"); } }

        /// <summary>
        /// Weekday codes indexed by DayOfWeek (Sunday = 0). The code goes into the two-character
        /// week field of the 0CA command and comes back at the same place from 0CB.
        /// </summary>
        public string[] WeekLabel { get; set; } = new string[] { "00", "01", "02", "03", "04", "05", "06" };
    }

    /// <summary>Barcode reader parameters.</summary>
    [Serializable]
    public class Barcode_Para_Data : CommonDataNotify
    {
        private int _Keybord_Layout = 0;

        /// <summary>Keyboard layout of the barcode reader (0 or 1).</summary>
        public int Keybord_Layout { get { return _Keybord_Layout; } set { Set(ref _Keybord_Layout, value, "Keybord_Layout"); } }
    }

    /// <summary>Log file parameters.</summary>
    [Serializable]
    public class LogParaData : CommonDataNotify
    {
        private int _Byte = 0x3e8;
        private int _SelectedByte = 0;

        /// <summary>Maximum size of one log record in bytes (ProgramClear_Log sets 0x3e8).</summary>
        public int Byte { get { return _Byte; } set { Set(ref _Byte, value, "Byte"); } }
        /// <summary>Bytes taken by the signals chosen for logging.</summary>
        public int SelectedByte { get { return _SelectedByte; } set { Set(ref _SelectedByte, value, "SelectedByte"); } }
    }

    /// <summary>Repeat cycles (繰り返し周期), in seconds.</summary>
    [Serializable]
    public class CycleData : CommonDataNotify
    {
        // Start values as CycleClear / EtherPameterClear (MainWindow.FuncReset) set them.
        private double _Timer = 1;
        private double _Counter = 1;
        private double _Serial = Common.D_DEF_CYCLE;
        private double _Barcode = Common.D_DEF_CYCLE;
        private double _SD = Common.D_DEF_CYCLE;

        public double Timer { get { return _Timer; } set { Set(ref _Timer, value, "Timer"); } }
        public double Counter { get { return _Counter; } set { Set(ref _Counter, value, "Counter"); } }
        public double Serial { get { return _Serial; } set { Set(ref _Serial, value, "Serial"); } }
        public double Barcode { get { return _Barcode; } set { Set(ref _Barcode, value, "Barcode"); } }
        public double SD { get { return _SD; } set { Set(ref _SD, value, "SD"); } }
    }

    #endregion

    #region Log settings

    /// <summary>
    /// Which signals are written to the log, one ListViewItems row per signal. Each row already
    /// has its group number and index; CommonData links the rows to its own signal tables.
    /// </summary>
    [Serializable]
    public class LogOutSettingData
    {
        public ListViewItems[] signalIN { get; set; }
        public ListViewItems[] signalOUT { get; set; }
        public ListViewItems[] signalFLAG { get; set; }
        public ListViewItems[] signalMulti { get; set; }
        public ListViewItems[] signalFREE { get; set; }
        public ListViewItems[] signalTP { get; set; }
        public ListViewItems[] signalETHER { get; set; }
        public ListViewItems[] signalTIMER { get; set; }
        public ListViewItems[] signalCOUNTER { get; set; }
        public ListViewItems[] signalSERIAL { get; set; }
        public ListViewItems[] signalBARCODE { get; set; }
        public ListViewItems[] signalBARCODETEXT { get; set; }
        public ListViewItems[] signalFREETEXT { get; set; }

        public LogOutSettingData()
        {
            signalIN = Make(CommonData.IN_NUM, 0);
            signalOUT = Make(CommonData.OUT_NUM, 1);
            signalFLAG = Make(CommonData.FLAG_NUM, 2);
            signalMulti = Make(CommonData.MULTI_BIT_NUM, 3);
            signalFREE = Make(CommonData.FREE_NUM, 4);
            signalTP = Make(CommonData.TP_NUM, 5);
            signalETHER = Make(CommonData.ETHER_NUM, 6);
            signalTIMER = Make(CommonData.TIMER_NUM, 7);
            signalCOUNTER = Make(CommonData.COUNTER_NUM, 8);
            signalSERIAL = Make(CommonData.SERIAL_NUM, 9);
            signalBARCODE = Make(CommonData.BARCODE_SET_NUM, 10);
            signalBARCODETEXT = Make(CommonData.BARCODETEXT_NUM, 11);
            signalFREETEXT = Make(CommonData.FREETEXT_NUM, 12);
        }

        private static ListViewItems[] Make(int count, int type)
        {
            ListViewItems[] items = new ListViewItems[count];
            for (int i = 0; i < count; i++)
            {
                items[i] = new ListViewItems() { nNo = i, nType = type, Selected = false };
            }
            return items;
        }
    }

    /// <summary>
    /// One free-text block of the log: the trigger condition, the text (text blocks) or the
    /// signal whose memo is written (memo blocks), and its error state.
    /// </summary>
    [Serializable]
    public class LogFreeTextBlock : CommonDataNotify
    {
        private int _Index;
        private string _text_out = "";
        private bool _IsText = true;
        private Forms.WinSigSelect_Func.sigsele_lst_class _signal_joken = new Forms.WinSigSelect_Func.sigsele_lst_class();
        private Forms.WinSigSelect_Func.sigsele_lst_class _signal_memo = new Forms.WinSigSelect_Func.sigsele_lst_class();
        private Common.Err_Message_class _Err = new Common.Err_Message_class();

        /// <summary>1-based block number.</summary>
        public int Index { get { return _Index; } set { Set(ref _Index, value, "Index"); } }
        /// <summary>Text written when the condition is met (at most 16 characters on the wire).</summary>
        public string text_out { get { return _text_out; } set { Set(ref _text_out, value, "text_out"); } }
        /// <summary>true for a text block, false for a memo block.</summary>
        public bool IsText { get { return _IsText; } set { Set(ref _IsText, value, "IsText"); } }
        /// <summary>条件信号</summary>
        public Forms.WinSigSelect_Func.sigsele_lst_class signal_joken { get { return _signal_joken; } set { Set(ref _signal_joken, value, "signal_joken"); } }
        /// <summary>メモ信号 (memo blocks only)</summary>
        public Forms.WinSigSelect_Func.sigsele_lst_class signal_memo { get { return _signal_memo; } set { Set(ref _signal_memo, value, "signal_memo"); } }
        public Common.Err_Message_class Err { get { return _Err; } set { Set(ref _Err, value, "Err"); } }
    }

    /// <summary>
    /// The log free-text blocks: FREETEXT_PRO_NUM text blocks followed by
    /// FREETEXT_PRO_NUM_MEMOONRY memo blocks (Send_0IE / Read_0IF).
    /// </summary>
    [Serializable]
    public class LogFreeTextSettingData
    {
        public ObservableCollection<LogFreeTextBlock> set_1block { get; set; }

        public LogFreeTextSettingData()
        {
            set_1block = new ObservableCollection<LogFreeTextBlock>();
            for (int i = 0; i < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
            {
                set_1block.Add(new LogFreeTextBlock() { Index = i + 1, IsText = i < CommonData.FREETEXT_PRO_NUM });
            }
        }
    }

    #endregion

    #region Monitor

    /// <summary>
    /// Raw monitor state read with 0MA (MonitorWindow's DataContext). The IO groups hold the hex
    /// text of the bit fields; the serial fields hold the last serial reading.
    /// </summary>
    public class MonitorData : CommonDataNotify
    {
        private string _RUN = "0", _INIT = "0", _EMERGENCY = "0", _RESET = "0";
        private string _IN = "", _OUT = "", _FLAG = "", _ETHER = "", _MULTI = "", _FREE = "";
        private string _DATE = "", _TP = "", _TPDATE = "";
        private bool _Monitor_RunState;
        private string _SerialConnect = "";
        private string _SerialTrimmingData = "";
        private string _SerialReciveData = "";
        private string _SerialSendData = "";
        private string _SerialString = "";
        private string _SerialDevice = "";
        private int _SerialNow;
        private int _SerialInteger;
        private int _SerialDecimal;
        private string _SerialYear = "", _SerialMonth = "", _SerialDay = "";
        private string _SerialHour = "", _SerialMinutes = "", _SerialSeconds = "";
        private string _FreeTextValue = "";
        private string _BarcodeConnect = "";

        public MonitorData()
        {
            BarcodeData = new ObservableCollection<string>(new string[CommonData.BARCODE_SET_NUM]);
            Mutch_BarcodeData = new ObservableCollection<string>(new string[CommonData.BARCODE_SET_NUM]);
            Barcode = new string[CommonData.BARCODE_SET_NUM];
            for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
            {
                BarcodeData[i] = "";
                Mutch_BarcodeData[i] = "";
                Barcode[i] = "";
            }
        }

        public string RUN { get { return _RUN; } set { Set(ref _RUN, value, "RUN"); } }
        public string INIT { get { return _INIT; } set { Set(ref _INIT, value, "INIT"); } }
        public string EMERGENCY { get { return _EMERGENCY; } set { Set(ref _EMERGENCY, value, "EMERGENCY"); } }
        public string RESET { get { return _RESET; } set { Set(ref _RESET, value, "RESET"); } }
        public string IN { get { return _IN; } set { Set(ref _IN, value, "IN"); } }
        public string OUT { get { return _OUT; } set { Set(ref _OUT, value, "OUT"); } }
        public string FLAG { get { return _FLAG; } set { Set(ref _FLAG, value, "FLAG"); } }
        public string ETHER { get { return _ETHER; } set { Set(ref _ETHER, value, "ETHER"); } }
        public string MULTI { get { return _MULTI; } set { Set(ref _MULTI, value, "MULTI"); } }
        public string FREE { get { return _FREE; } set { Set(ref _FREE, value, "FREE"); } }
        public string DATE { get { return _DATE; } set { Set(ref _DATE, value, "DATE"); } }
        public string TP { get { return _TP; } set { Set(ref _TP, value, "TP"); } }
        public string TPDATE { get { return _TPDATE; } set { Set(ref _TPDATE, value, "TPDATE"); } }
        /// <summary>true while the controller program runs (forced output allowed).</summary>
        public bool Monitor_RunState { get { return _Monitor_RunState; } set { Set(ref _Monitor_RunState, value, "Monitor_RunState"); } }

        /// <summary>"1" while a serial device is connected.</summary>
        public string SerialConnect { get { return _SerialConnect; } set { Set(ref _SerialConnect, value, "SerialConnect"); } }
        public string SerialTrimmingData { get { return _SerialTrimmingData; } set { Set(ref _SerialTrimmingData, value, "SerialTrimmingData"); } }
        public string SerialReciveData { get { return _SerialReciveData; } set { Set(ref _SerialReciveData, value, "SerialReciveData"); } }
        public string SerialSendData { get { return _SerialSendData; } set { Set(ref _SerialSendData, value, "SerialSendData"); } }
        public string SerialString { get { return _SerialString; } set { Set(ref _SerialString, value, "SerialString"); } }
        public string SerialDevice { get { return _SerialDevice; } set { Set(ref _SerialDevice, value, "SerialDevice"); } }
        /// <summary>1-based number of the serial channel of the last reading (0: none).</summary>
        public int SerialNow { get { return _SerialNow; } set { Set(ref _SerialNow, value, "SerialNow"); } }
        public int SerialInteger { get { return _SerialInteger; } set { Set(ref _SerialInteger, value, "SerialInteger"); } }
        public int SerialDecimal { get { return _SerialDecimal; } set { Set(ref _SerialDecimal, value, "SerialDecimal"); } }
        public string SerialYear { get { return _SerialYear; } set { Set(ref _SerialYear, value, "SerialYear"); } }
        public string SerialMonth { get { return _SerialMonth; } set { Set(ref _SerialMonth, value, "SerialMonth"); } }
        public string SerialDay { get { return _SerialDay; } set { Set(ref _SerialDay, value, "SerialDay"); } }
        public string SerialHour { get { return _SerialHour; } set { Set(ref _SerialHour, value, "SerialHour"); } }
        public string SerialMinutes { get { return _SerialMinutes; } set { Set(ref _SerialMinutes, value, "SerialMinutes"); } }
        public string SerialSeconds { get { return _SerialSeconds; } set { Set(ref _SerialSeconds, value, "SerialSeconds"); } }

        public string FreeTextValue { get { return _FreeTextValue; } set { Set(ref _FreeTextValue, value, "FreeTextValue"); } }
        public string BarcodeConnect { get { return _BarcodeConnect; } set { Set(ref _BarcodeConnect, value, "BarcodeConnect"); } }

        /// <summary>Last scanned value per barcode set (observable: MonitorBarcodeWin binds its items).</summary>
        public ObservableCollection<string> BarcodeData { get; set; }
        /// <summary>Numbers of the registered barcodes that match, per set ("1,3,12").</summary>
        public ObservableCollection<string> Mutch_BarcodeData { get; set; }
        /// <summary>Raw match bit field per set.</summary>
        public string[] Barcode { get; set; }
    }

    /// <summary>Controller clock and PC clock shown on the monitor.</summary>
    public class CtTimeMonitor : CommonDataNotify
    {
        private string _Value = "";
        private string _Value_PC = "";

        public string Value { get { return _Value; } set { Set(ref _Value, value, "Value"); } }
        public string Value_PC { get { return _Value_PC; } set { Set(ref _Value_PC, value, "Value_PC"); } }
    }

    /// <summary>Current value of one timer on the monitor.</summary>
    public class TimerMonitorData : CommonDataNotify
    {
        private double _Timer;
        private bool _NowON_State;
        private bool _IO_State;

        /// <summary>Seconds.</summary>
        public double Timer { get { return _Timer; } set { Set(ref _Timer, value, "Timer"); } }
        /// <summary>true while the timer is counting.</summary>
        public bool NowON_State { get { return _NowON_State; } set { Set(ref _NowON_State, value, "NowON_State"); } }
        public bool IO_State { get { return _IO_State; } set { Set(ref _IO_State, value, "IO_State"); } }
    }

    /// <summary>Current value of one counter on the monitor.</summary>
    public class CountMonitorData : CommonDataNotify
    {
        private int _Count;
        private bool _IO_State;

        public int Count { get { return _Count; } set { Set(ref _Count, value, "Count"); } }
        public bool IO_State { get { return _IO_State; } set { Set(ref _IO_State, value, "IO_State"); } }
    }

    /// <summary>Last value of one serial channel on the monitor.</summary>
    public class SerialMonitorData : CommonDataNotify
    {
        private double _Value;
        private string _DisValue = "-";
        private bool _ValueEna;
        private string _MatchText = "";

        public double Value { get { return _Value; } set { Set(ref _Value, value, "Value"); } }
        /// <summary>Value as shown ("-" while no valid reading).</summary>
        public string DisValue { get { return _DisValue; } set { Set(ref _DisValue, value, "DisValue"); } }
        public bool ValueEna { get { return _ValueEna; } set { Set(ref _ValueEna, value, "ValueEna"); } }
        /// <summary>Match text of the channel (MonitorSerialWin's match rows).</summary>
        public string MatchText { get { return _MatchText; } set { Set(ref _MatchText, value, "MatchText"); } }
    }

    /// <summary>One barcode text (or write master) on the barcode monitor.</summary>
    public class LetterMonitorData : CommonDataNotify
    {
        private string _Letter = "";

        public string Letter { get { return _Letter; } set { Set(ref _Letter, value, "Letter"); } }
    }

    /// <summary>Time of the last serial test.</summary>
    public class SeriTestData : CommonDataNotify
    {
        private string _Time = "";

        public string Time { get { return _Time; } set { Set(ref _Time, value, "Time"); } }
    }

    /// <summary>Bookmarked signals of the monitor palette.</summary>
    public class MonitorPaletteData : CommonDataNotify
    {
        private bool _Signal_All;

        public ObservableCollection<UC_MonitorPalette> viewItems_BookMark_lst { get; set; } = new ObservableCollection<UC_MonitorPalette>();

        /// <summary>Show all signals instead of only the bookmarked ones.</summary>
        public bool Signal_All { get { return _Signal_All; } set { Set(ref _Signal_All, value, "Signal_All"); } }
    }

    #endregion
}
