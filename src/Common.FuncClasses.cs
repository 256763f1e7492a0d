using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using WelvaVia.Forms;

namespace WelvaVia
{
    public partial class Common
    {
        #region 機能ブロックのデータ（g_Func_* の要素）
        // The classes of this region are [Serializable] data: numbers, texts, lists of one
        // another, the signal choice (item_class) and the multi rows, so one function block can
        // be deep-copied (CopyHelper.DeepCopy) for undo/redo and for copy/paste in the function
        // tree. Members are properties, because the editors bind to them directly (Chenge_Num,
        // CountText, ReadPosi, RecNum ...); the classes such a binding reads notify on every set.

        /// <summary>
        /// The base of the data classes whose members are bound while they are edited. The event
        /// is left out of serialization and of copies, so a copy keeps the values but no listeners.
        /// </summary>
        [Serializable]
        public class G_Notify : INotifyPropertyChanged
        {
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            protected void RaisePropertyChanged(string propertyName)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            /// <summary>Stores the value, then tells the bindings (the store-then-notify rule of DataChenge).</summary>
            protected void Set<T>(ref T field, T value, string propertyName)
            {
                field = value;
                RaisePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// One signal condition of a timer (count or reset). Tag_kind/Tag_Num pick the signal
        /// (kind 0 = none), ONOFF_Num 1/2 picks ON or OFF and ONOFF/Signal are its display texts.
        /// </summary>
        [Serializable]
        public class G_Func_Tima_CountData : G_Notify
        {
            private int _Tag_kind;
            public int Tag_kind { get { return _Tag_kind; } set { Set(ref _Tag_kind, value, "Tag_kind"); } }
            private int _Tag_Num;
            public int Tag_Num { get { return _Tag_Num; } set { Set(ref _Tag_Num, value, "Tag_Num"); } }
            private int _ONOFF_Num;
            public int ONOFF_Num { get { return _ONOFF_Num; } set { Set(ref _ONOFF_Num, value, "ONOFF_Num"); } }
            private string _ONOFF = "";
            public string ONOFF { get { return _ONOFF; } set { Set(ref _ONOFF, value, "ONOFF"); } }
            private string _Signal = "";
            public string Signal { get { return _Signal; } set { Set(ref _Signal, value, "Signal"); } }
            private WinSigSelect_Func.sigsele_lst_class _item_class = New_item_class();
            public WinSigSelect_Func.sigsele_lst_class item_class { get { return _item_class; } set { Set(ref _item_class, value, "item_class"); } }
        }

        /// <summary>The reset condition of a timer; Chenge_Num is the value loaded on reset (0 to 9999.9).</summary>
        [Serializable]
        public class G_Func_Tima_ResetData : G_Func_Tima_CountData
        {
            private double _Chenge_Num;
            public double Chenge_Num { get { return _Chenge_Num; } set { Set(ref _Chenge_Num, value, "Chenge_Num"); } }
        }

        /// <summary>
        /// The unit text of a timer ("sec", "min", "hour"). SelectedItem.Tima refers to the same
        /// object, so a program row that shows the timer value follows a change of unit.
        /// </summary>
        [Serializable]
        public class G_Func_Tima_Text : G_Notify
        {
            private string _Main_str = "";
            public string Main_str
            {
                get { return _Main_str; }
                set { _Main_str = value; RaisePropertyChanged("Main_str"); }
            }
            public void SetMain_str(string _Data)
            {
                Main_str = _Data;
            }
        }

        /// <summary>One timer block (TMR). Unit 0 = sec, 1 = min, 2 = hour.</summary>
        [Serializable]
        public class G_Func_Tima
        {
            public List<G_Func_Tima_CountData> Count_Data { get; set; } = new List<G_Func_Tima_CountData>();
            public List<G_Func_Tima_ResetData> Reset_Data { get; set; } = new List<G_Func_Tima_ResetData>();
            public int Unit { get; set; }
            public int EneDisa { get; set; }
            public int countUPDOWN { get; set; }
            public G_Func_Tima_Text Set_Text { get; set; } = new G_Func_Tima_Text();
            /// <summary>The same text object as Set_Text (CustomInputBox reads it under this name).</summary>
            public G_Func_Tima_Text Tima
            {
                get { return Set_Text; }
                set { Set_Text = value; }
            }

            /// <summary>The unit text; it is kept in Set_Text so that only one copy exists.</summary>
            public string Main_str
            {
                get { return Set_Text.Main_str; }
                set { Set_Text.Main_str = value; }
            }
            public void SetMain_str(string _Data)
            {
                Set_Text.SetMain_str(_Data);
            }
        }

        /// <summary>
        /// One input (count up/down) or reset condition of a counter. INorDEC is the direction
        /// (the callers store both int and uint values in it, so it is a long). Chenge_Num is the
        /// step (1 to 99) or, for the reset entry, the value loaded on reset (0 to 99999).
        /// </summary>
        [Serializable]
        public class G_Func_Counta_Data : G_Notify
        {
            private int _Tag_kind;
            public int Tag_kind { get { return _Tag_kind; } set { Set(ref _Tag_kind, value, "Tag_kind"); } }
            private int _Tag_Num;
            public int Tag_Num { get { return _Tag_Num; } set { Set(ref _Tag_Num, value, "Tag_Num"); } }
            private int _ONOFF_Num;
            public int ONOFF_Num { get { return _ONOFF_Num; } set { Set(ref _ONOFF_Num, value, "ONOFF_Num"); } }
            private int _Chenge_Num;
            public int Chenge_Num { get { return _Chenge_Num; } set { Set(ref _Chenge_Num, value, "Chenge_Num"); } }
            private long _INorDEC;
            public long INorDEC { get { return _INorDEC; } set { Set(ref _INorDEC, value, "INorDEC"); } }
            private string _ONOFF = "";
            public string ONOFF { get { return _ONOFF; } set { Set(ref _ONOFF, value, "ONOFF"); } }
            private string _Signal = "";
            public string Signal { get { return _Signal; } set { Set(ref _Signal, value, "Signal"); } }
            private WinSigSelect_Func.sigsele_lst_class _item_class = New_item_class();
            public WinSigSelect_Func.sigsele_lst_class item_class { get { return _item_class; } set { Set(ref _item_class, value, "item_class"); } }
        }

        /// <summary>One counter block (CNT): Counta_Data inputs and one reset entry.</summary>
        [Serializable]
        public class G_Func_Counta
        {
            public List<G_Func_Counta_Data> INDEC_Data { get; set; } = new List<G_Func_Counta_Data>();
            public List<G_Func_Counta_Data> RES_Data { get; set; } = new List<G_Func_Counta_Data>();
            public int EneDisa { get; set; }
        }

        #region クロック
        [Serializable]
        public class G_Func_Clock_Calender
        {
            public int MyYear { get; set; }
            public int Year { get; set; }
            public int MyMonth { get; set; }
            public int Month { get; set; }
            public int Day { get; set; }
            public string Week { get; set; } = "";
        }

        /// <summary>Weekday switches, 1 = on (the member names are the ones the callers use).</summary>
        [Serializable]
        public class G_Func_Clock_EveryWeek
        {
            public int Sunday { get; set; }
            public int Manday { get; set; }
            public int Thuseday { get; set; }
            public int Widonisday { get; set; }
            public int Thurseday { get; set; }
            public int Friday { get; set; }
            public int Satadenisday { get; set; }
        }

        [Serializable]
        public class G_Func_Clock_HourMin
        {
            public int Hour { get; set; }
            public int Min { get; set; }
        }

        /// <summary>"the num-th week-day": week 0 = Sunday to 6 = Saturday, num 1 to 5.</summary>
        [Serializable]
        public class G_Func_Clock_Xweek
        {
            public int week { get; set; }
            public int num { get; set; } = 1;
        }

        /// <summary>
        /// The prepared display texts of a clock. Main_str is the one shown; SelectedItem.Clock
        /// refers to this object, so program rows follow a change.
        /// </summary>
        [Serializable]
        public class G_Func_Clock_Text : G_Notify
        {
            private string _Main_str = "";
            public string Main_str
            {
                get { return _Main_str; }
                set { _Main_str = value; RaisePropertyChanged("Main_str"); }
            }
            public void SetMain_str(string _Data)
            {
                Main_str = _Data;
            }
            public string Calender { get; set; } = "";
            public string Calender_EveryYear { get; set; } = "";
            public string Calender_EveryMonth { get; set; } = "";
            public string Calender_EveryYear_EveryMonth_Calender { get; set; } = "";
            public string Week { get; set; } = "";
            public string Xweek { get; set; } = "";
            public string EveryDay { get; set; } = "";
        }

        /// <summary>
        /// One clock block (CLK). Type 0 to 6 = calendar, yearly, monthly, weekday, nth weekday,
        /// daily, yearly-and-monthly. ONaccept is the ON duration in minutes.
        /// </summary>
        [Serializable]
        public class G_Func_Clock
        {
            public G_Func_Clock_Calender Calender_Data { get; set; } = new G_Func_Clock_Calender();
            public G_Func_Clock_EveryWeek EveryWeek_Data { get; set; } = new G_Func_Clock_EveryWeek();
            public G_Func_Clock_HourMin HourMin_Data { get; set; } = new G_Func_Clock_HourMin();
            public G_Func_Clock_HourMin End_HourMin_Data { get; set; } = new G_Func_Clock_HourMin();
            public G_Func_Clock_Xweek Xweek_Data { get; set; } = new G_Func_Clock_Xweek();
            public G_Func_Clock_Text Set_Text { get; set; } = new G_Func_Clock_Text();
            public int Type { get; set; }
            public int EneDisa { get; set; }
            /// <summary>Starts at one minute: Clock_Reset (MainWindow.FuncReset) sets the end one minute after the start, and Func_Clock_Pro.ONtime_Pro derives the end from ONaccept.</summary>
            public int ONaccept { get; set; } = 1;
            public int MyHour { get; set; }
        }
        #endregion

        /// <summary>
        /// One element (button) of a free-logic expression. Tag 0/1/2 is the position kind in the
        /// row of three, Tag_kind/Tag_Num the signal, ANDOR the operator and Ex_Tag the bracket
        /// state. Err marks this element in the editor.
        /// </summary>
        [Serializable]
        public class G_Func_Free_Data
        {
            public int Tag_kind { get; set; }
            public int Tag { get; set; }
            public int Tag_Num { get; set; }
            public int ONOFF { get; set; }
            public int ANDOR { get; set; }
            public int Ex_Tag { get; set; }
            public string Name { get; set; } = "";
            public Err_Message_class Err { get; set; } = new Err_Message_class();
        }

        /// <summary>One free-logic block (FREE).</summary>
        [Serializable]
        public class G_Func_Free
        {
            public List<G_Func_Free_Data> Btn { get; set; } = new List<G_Func_Free_Data>();
            public int EneDisa { get; set; }
        }

        /// <summary>One multi (user tag) block: the chosen IN/OUT/FLAG bits and their combination.</summary>
        [Serializable]
        public class G_Func_Multi
        {
            public List<Multi_select> Data_IN { get; set; } = new List<Multi_select>();
            public List<Multi_select> Data_OUT { get; set; } = new List<Multi_select>();
            public List<Multi_select> Data_FLG { get; set; } = new List<Multi_select>();
            public List<multi_selected_lst_class> Data_Select_lst { get; set; } = new List<multi_selected_lst_class>();
            public int EneDisa { get; set; }
            public int ANDOR { get; set; }
            public bool ALLCheck_IN { get; set; }
            public bool ALLCheck_OUT { get; set; }
            public bool ALLCheck_FLG { get; set; }
        }

        #region シリアル
        /// <summary>The signal that clears a serial value (also used by serial clear in the barcode part).</summary>
        [Serializable]
        public class G_Func_Serial_ClearData : G_Notify
        {
            private int _Tag_Num;
            public int Tag_Num { get { return _Tag_Num; } set { Set(ref _Tag_Num, value, "Tag_Num"); } }
            private int _Tag_Kind;
            public int Tag_Kind { get { return _Tag_Kind; } set { Set(ref _Tag_Kind, value, "Tag_Kind"); } }
            private int _ONOFF_Num;
            public int ONOFF_Num { get { return _ONOFF_Num; } set { Set(ref _ONOFF_Num, value, "ONOFF_Num"); } }
            private string _ONOFF = "";
            public string ONOFF { get { return _ONOFF; } set { Set(ref _ONOFF, value, "ONOFF"); } }
            private string _Signal = "";
            public string Signal { get { return _Signal; } set { Set(ref _Signal, value, "Signal"); } }
            private WinSigSelect_Func.sigsele_lst_class _item_class = New_item_class();
            public WinSigSelect_Func.sigsele_lst_class item_class { get { return _item_class; } set { Set(ref _item_class, value, "item_class"); } }
        }

        /// <summary>
        /// One serial channel (SER): the send trigger and command, the clip of the reply and how
        /// the received value is read (RecBaseData: see port_base). The clip and cut fields start
        /// at 1, the values the serial editor's reset writes.
        /// </summary>
        [Serializable]
        public class G_Func_Serial : G_Notify
        {
            private int _EneDisa;
            public int EneDisa { get { return _EneDisa; } set { Set(ref _EneDisa, value, "EneDisa"); } }
            private int _Send_Signal_Tag_Num;
            public int Send_Signal_Tag_Num { get { return _Send_Signal_Tag_Num; } set { Set(ref _Send_Signal_Tag_Num, value, "Send_Signal_Tag_Num"); } }
            private int _Send_Signal_Tag_kind;
            public int Send_Signal_Tag_kind { get { return _Send_Signal_Tag_kind; } set { Set(ref _Send_Signal_Tag_kind, value, "Send_Signal_Tag_kind"); } }
            private string _Send_Signal = "";
            public string Send_Signal { get { return _Send_Signal; } set { Set(ref _Send_Signal, value, "Send_Signal"); } }
            private string _Send_Command_Data = "";
            // Send_Command_Disp follows as the readable form (control codes as tags).
            public string Send_Command_Data { get { return _Send_Command_Data; } set { Set(ref _Send_Command_Data, value, "Send_Command_Data"); Send_Command_Disp = AsciiToStrConv(value); } }
            private string _Send_Command_Disp = "";
            public string Send_Command_Disp { get { return _Send_Command_Disp; } set { Set(ref _Send_Command_Disp, value, "Send_Command_Disp"); } }
            private int _RecBaseData;
            public int RecBaseData { get { return _RecBaseData; } set { Set(ref _RecBaseData, value, "RecBaseData"); } }
            // Clip_Ene 1 and RecNum 5 are the defaults the serial model export skips (MainWindow.xaml.cs, "RecNum != 5 || ... Clip_Ene != 1").
            private int _Clip_Ene = 1;
            public int Clip_Ene { get { return _Clip_Ene; } set { Set(ref _Clip_Ene, value, "Clip_Ene"); } }
            private int _Clip_Start = 1;
            public int Clip_Start { get { return _Clip_Start; } set { Set(ref _Clip_Start, value, "Clip_Start"); } }
            private int _Clip_End = 1;
            public int Clip_End { get { return _Clip_End; } set { Set(ref _Clip_End, value, "Clip_End"); } }
            private int _RecNum = 5;
            public int RecNum { get { return _RecNum; } set { Set(ref _RecNum, value, "RecNum"); } }
            private int _Cut_Start_How = 1;
            public int Cut_Start_How { get { return _Cut_Start_How; } set { Set(ref _Cut_Start_How, value, "Cut_Start_How"); } }
            private int _Cut_End_How = 1;
            public int Cut_End_How { get { return _Cut_End_How; } set { Set(ref _Cut_End_How, value, "Cut_End_How"); } }
            private int _CountIndex = 1;
            public int CountIndex { get { return _CountIndex; } set { Set(ref _CountIndex, value, "CountIndex"); } }
            private int _Count_After;
            public int Count_After { get { return _Count_After; } set { Set(ref _Count_After, value, "Count_After"); } }
            private string _CountText = "";
            public string CountText { get { return _CountText; } set { Set(ref _CountText, value, "CountText"); } }
            private string _EndChar = "";
            public string EndChar { get { return _EndChar; } set { Set(ref _EndChar, value, "EndChar"); } }
            private WinSigSelect_Func.sigsele_lst_class _item_class = New_item_class();
            public WinSigSelect_Func.sigsele_lst_class item_class { get { return _item_class; } set { Set(ref _item_class, value, "item_class"); } }
            private G_Func_Serial_ClearData _ClearData_Data = new G_Func_Serial_ClearData();
            public G_Func_Serial_ClearData ClearData_Data { get { return _ClearData_Data; } set { Set(ref _ClearData_Data, value, "ClearData_Data"); } }
        }

        /// <summary>Maker / kind / model names of the chosen serial device.</summary>
        [Serializable]
        public class G_Func_Serial_Mecha
        {
            public string Maker { get; set; } = "";
            public string Kind { get; set; } = "";
            public string Model { get; set; } = "";
        }

        /// <summary>
        /// The serial link settings shared by all channels. Machine_type 0 = catalogue device,
        /// 1 = user device; Serial_Timeout is a number of seconds that may have a fraction.
        /// </summary>
        [Serializable]
        public class G_Func_Serial_Set : G_Notify
        {
            private G_Func_Serial_Mecha _MechaData = new G_Func_Serial_Mecha();
            public G_Func_Serial_Mecha MechaData { get { return _MechaData; } set { Set(ref _MechaData, value, "MechaData"); } }
            private int _Mode_index;
            public int Mode_index { get { return _Mode_index; } set { Set(ref _Mode_index, value, "Mode_index"); } }
            private int _Machine_index;
            public int Machine_index { get { return _Machine_index; } set { Set(ref _Machine_index, value, "Machine_index"); } }
            private int _Machine_type;
            public int Machine_type { get { return _Machine_type; } set { Set(ref _Machine_type, value, "Machine_type"); } }
            private int _Machine_Other;
            public int Machine_Other { get { return _Machine_Other; } set { Set(ref _Machine_Other, value, "Machine_Other"); } }
            private string _Machine_name = "";
            public string Machine_name { get { return _Machine_name; } set { Set(ref _Machine_name, value, "Machine_name"); } }
            private int _Speed_index;
            public int Speed_index { get { return _Speed_index; } set { Set(ref _Speed_index, value, "Speed_index"); } }
            private int _ParityCheck_index;
            public int ParityCheck_index { get { return _ParityCheck_index; } set { Set(ref _ParityCheck_index, value, "ParityCheck_index"); } }
            private int _DataBit_index;
            public int DataBit_index { get { return _DataBit_index; } set { Set(ref _DataBit_index, value, "DataBit_index"); } }
            private int _StopBit_index;
            public int StopBit_index { get { return _StopBit_index; } set { Set(ref _StopBit_index, value, "StopBit_index"); } }
            private int _CRLF_index;
            public int CRLF_index { get { return _CRLF_index; } set { Set(ref _CRLF_index, value, "CRLF_index"); } }
            private int _EndCode_Ene;
            public int EndCode_Ene { get { return _EndCode_Ene; } set { Set(ref _EndCode_Ene, value, "EndCode_Ene"); } }
            private string _EndCode = "";
            public string EndCode { get { return _EndCode; } set { Set(ref _EndCode, value, "EndCode"); } }
            private int _TimeOut_sec;
            public int TimeOut_sec { get { return _TimeOut_sec; } set { Set(ref _TimeOut_sec, value, "TimeOut_sec"); } }
            private double _Serial_Timeout;
            public double Serial_Timeout { get { return _Serial_Timeout; } set { Set(ref _Serial_Timeout, value, "Serial_Timeout"); } }
            private string _Err_ini = "";
            public string Err_ini { get { return _Err_ini; } set { Set(ref _Err_ini, value, "Err_ini"); } }
        }
        #endregion

        #region バーコード
        /// <summary>
        /// One barcode match entry: the text (Barcode_Data) or the value source
        /// (Barcode_Data2 ... index fields), the match rule (Regex_Check, 0 to 7) and the output
        /// it drives (Barcode_Data4_index).
        /// </summary>
        [Serializable]
        public class G_Func_Barcode_Data
        {
            public string Barcode_Data { get; set; } = "";
            // Count / position as decimal text, index + 1 (the readers' rule); 1 goes with index 0.
            public string Barcode_Data2 { get; set; } = "1";
            public string Barcode_Data2_2 { get; set; } = "1";
            public int Barcode_Data2_index { get; set; }
            public int Barcode_Data2_index2 { get; set; }
            public int Barcode_Data2_TPindex { get; set; }
            public int Barcode_Data4_index { get; set; }
            public int Regex_Check { get; set; }
            public bool Barcode_Data3_Check1 { get; set; }
            public bool Barcode_Data3_Check2 { get; set; }
            public bool Barcode_Data3_Check3 { get; set; }
            public bool Barcode_Data3_Check4 { get; set; }
        }

        /// <summary>
        /// A signal entry of the barcode part: a write target (Write list: KindScan picks the
        /// text source, SerialNum the serial channel) or a clear trigger.
        /// </summary>
        [Serializable]
        public class G_Func_Barcode_ClearData : G_Notify
        {
            private int _Tag_Num;
            public int Tag_Num { get { return _Tag_Num; } set { Set(ref _Tag_Num, value, "Tag_Num"); } }
            private int _Tag_Kind;
            public int Tag_Kind { get { return _Tag_Kind; } set { Set(ref _Tag_Kind, value, "Tag_Kind"); } }
            private int _KindScan;
            public int KindScan { get { return _KindScan; } set { Set(ref _KindScan, value, "KindScan"); } }
            private int _SerialNum;
            public int SerialNum { get { return _SerialNum; } set { Set(ref _SerialNum, value, "SerialNum"); } }
            private int _ONOFF_Num;
            public int ONOFF_Num { get { return _ONOFF_Num; } set { Set(ref _ONOFF_Num, value, "ONOFF_Num"); } }
            private int _Count;
            public int Count { get { return _Count; } set { Set(ref _Count, value, "Count"); } }
            private string _ONOFF = "";
            public string ONOFF { get { return _ONOFF; } set { Set(ref _ONOFF, value, "ONOFF"); } }
            private string _Signal = "";
            public string Signal { get { return _Signal; } set { Set(ref _Signal, value, "Signal"); } }
            private string _MEMO = "";
            public string MEMO { get { return _MEMO; } set { Set(ref _MEMO, value, "MEMO"); } }
            private WinSigSelect_Func.sigsele_lst_class _item_class = New_item_class();
            public WinSigSelect_Func.sigsele_lst_class item_class { get { return _item_class; } set { Set(ref _item_class, value, "item_class"); } }
        }

        /// <summary>How a scanned barcode is cut (start/end rule, position and length).</summary>
        [Serializable]
        public class G_Func_Barcode_CutData : G_Notify
        {
            private int _IsCut_Ene;
            public int IsCut_Ene { get { return _IsCut_Ene; } set { Set(ref _IsCut_Ene, value, "IsCut_Ene"); } }
            private int _CountIndex = 1;
            public int CountIndex { get { return _CountIndex; } set { Set(ref _CountIndex, value, "CountIndex"); } }
            private int _Cut_Start_How = 1;
            public int Cut_Start_How { get { return _Cut_Start_How; } set { Set(ref _Cut_Start_How, value, "Cut_Start_How"); } }
            private int _Cut_End_How = 1;
            public int Cut_End_How { get { return _Cut_End_How; } set { Set(ref _Cut_End_How, value, "Cut_End_How"); } }
            private int _ReadPosi = 1;
            public int ReadPosi { get { return _ReadPosi; } set { Set(ref _ReadPosi, value, "ReadPosi"); } }
            private int _ReadLength = 50;
            public int ReadLength { get { return _ReadLength; } set { Set(ref _ReadLength, value, "ReadLength"); } }
            private int _Count_After;
            public int Count_After { get { return _Count_After; } set { Set(ref _Count_After, value, "Count_After"); } }
            private string _CountText = "";
            public string CountText { get { return _CountText; } set { Set(ref _CountText, value, "CountText"); } }
            private string _EndChar = "";
            public string EndChar { get { return _EndChar; } set { Set(ref _EndChar, value, "EndChar"); } }
            private string _EndChar_Disp = "";
            public string EndChar_Disp { get { return _EndChar_Disp; } set { Set(ref _EndChar_Disp, value, "EndChar_Disp"); } }
            private G_Func_Barcode_ClearData _ClearData_ScanValue = new G_Func_Barcode_ClearData();
            public G_Func_Barcode_ClearData ClearData_ScanValue { get { return _ClearData_ScanValue; } set { Set(ref _ClearData_ScanValue, value, "ClearData_ScanValue"); } }
        }

        /// <summary>The whole barcode part: match list, write targets, cut settings and timing.</summary>
        [Serializable]
        public class G_Func_Barcode : G_Notify
        {
            private List<G_Func_Barcode_Data> _Data = new List<G_Func_Barcode_Data>();
            public List<G_Func_Barcode_Data> Data { get { return _Data; } set { Set(ref _Data, value, "Data"); } }
            private List<G_Func_Barcode_ClearData> _Write = new List<G_Func_Barcode_ClearData>();
            public List<G_Func_Barcode_ClearData> Write { get { return _Write; } set { Set(ref _Write, value, "Write"); } }
            private List<G_Func_Barcode_CutData> _CutDatas = new List<G_Func_Barcode_CutData>();
            public List<G_Func_Barcode_CutData> CutDatas { get { return _CutDatas; } set { Set(ref _CutDatas, value, "CutDatas"); } }
            private G_Func_Barcode_ClearData _ClearData_BarcodeText = new G_Func_Barcode_ClearData();
            public G_Func_Barcode_ClearData ClearData_BarcodeText { get { return _ClearData_BarcodeText; } set { Set(ref _ClearData_BarcodeText, value, "ClearData_BarcodeText"); } }
            private G_Func_Barcode_ClearData _ClearData_WriteValue = new G_Func_Barcode_ClearData();
            public G_Func_Barcode_ClearData ClearData_WriteValue { get { return _ClearData_WriteValue; } set { Set(ref _ClearData_WriteValue, value, "ClearData_WriteValue"); } }
            private string _EndCode = "\r";
            public string EndCode { get { return _EndCode; } set { Set(ref _EndCode, value, "EndCode"); } }
            private string _Match_Barcode = "";
            public string Match_Barcode { get { return _Match_Barcode; } set { Set(ref _Match_Barcode, value, "Match_Barcode"); } }
            private string _Last_Barcode = "";
            public string Last_Barcode { get { return _Last_Barcode; } set { Set(ref _Last_Barcode, value, "Last_Barcode"); } }
            private int _Barcode_Timeout = D_DEF_BAR_WAITTIME;
            public int Barcode_Timeout { get { return _Barcode_Timeout; } set { Set(ref _Barcode_Timeout, value, "Barcode_Timeout"); } }
            private int _KaigouCode = 1;
            public int KaigouCode { get { return _KaigouCode; } set { Set(ref _KaigouCode, value, "KaigouCode"); } }
        }
        #endregion

        /// <summary>INIT time in seconds (0.1 to 100). Default 1 s: no default is implied by the callers.</summary>
        [Serializable]
        public class G_Func_INIT
        {
            public double Data { get; set; } = 1.0;
        }

        /// <summary>Hardware timers T1/T2 (5 to 6000). Default: the lowest allowed value.</summary>
        [Serializable]
        public class G_Func_Hardtima
        {
            public double T1_Data { get; set; } = 5;
            public double T2_Data { get; set; } = 5;
        }

        [Serializable]
        public class G_Func_ONOFFroop_Data
        {
            public double ON_Time { get; set; } = 1.0;
            public double OFF_Time { get; set; } = 1.0;
        }

        /// <summary>Three ON/OFF repeat patterns, times 0.1 to 100 s (default 1 s, not implied by the callers).</summary>
        [Serializable]
        public class G_Func_ONOFFroop
        {
            public G_Func_ONOFFroop_Data Data1 { get; set; } = new G_Func_ONOFFroop_Data();
            public G_Func_ONOFFroop_Data Data2 { get; set; } = new G_Func_ONOFFroop_Data();
            public G_Func_ONOFFroop_Data Data3 { get; set; } = new G_Func_ONOFFroop_Data();
        }

        /// <summary>A fresh "nothing selected" signal choice for a function block.</summary>
        private static WinSigSelect_Func.sigsele_lst_class New_item_class()
        {
            return new WinSigSelect_Func.sigsele_lst_class() { signalitem = item_shoki };
        }
        #endregion

        #region エラー情報
        /// <summary>One error found by a check: its number and its text.</summary>
        [Serializable]
        public class G_Err_Func_Err_Class
        {
            public int Err_No { get; set; }
            public string Err_Messege { get; set; } = "";
        }

        /// <summary>
        /// One error marker of the screen (bound by Func_Err_Message): the marker text, whether it
        /// shows, a colour flag (0 = no error, 1 = error, 2 = search hit) and the errors collected
        /// for it.
        /// </summary>
        [Serializable]
        public class Err_Message_class : G_Notify
        {
            private string _Err_Message_Text = "";
            private bool _Err_Message_Ene;
            private int _Err_Color;

            public string Err_Message_Text
            {
                get { return _Err_Message_Text; }
                set { _Err_Message_Text = value; RaisePropertyChanged("Err_Message_Text"); }
            }
            public bool Err_Message_Ene
            {
                get { return _Err_Message_Ene; }
                set { _Err_Message_Ene = value; RaisePropertyChanged("Err_Message_Ene"); }
            }
            public int Err_Color
            {
                get { return _Err_Color; }
                set { _Err_Color = value; RaisePropertyChanged("Err_Color"); }
            }
            public List<G_Err_Func_Err_Class> err { get; set; } = new List<G_Err_Func_Err_Class>();

            /// <summary>
            /// Shows or hides the marker. The collected errors stay; the *_Err_Clear methods of
            /// MainWindow replace the markers when a new check starts.
            /// </summary>
            public void Set_Err_Message_Ene(bool _Data)
            {
                Err_Message_Ene = _Data;
            }
            public void Set_Err_Message_Text(string _Data)
            {
                Err_Message_Text = _Data;
            }
        }

        /// <summary>A list of error markers (one function block, one program row, the log ...).</summary>
        [Serializable]
        public class G_Err_List
        {
            public List<Err_Message_class> Err { get; set; } = new List<Err_Message_class>();
        }

        [Serializable] public class G_Err_Program : G_Err_List { }
        [Serializable] public class G_Err_Log : G_Err_List { }
        [Serializable] public class G_Err_Func_Tima : G_Err_List { }
        [Serializable] public class G_Err_Func_Counta : G_Err_List { }
        [Serializable] public class G_Err_Func_Multi : G_Err_List { }
        [Serializable] public class G_Err_Func_Free : G_Err_List { }
        [Serializable] public class G_Err_Func_Serial : G_Err_List { }
        [Serializable] public class G_Err_Func_Clock : G_Err_List { }

        /// <summary>
        /// All error markers of the program (Common.g_Err_Func). The numbered blocks have one
        /// entry per block; the single parts have one list each.
        /// </summary>
        [Serializable]
        public class G_Err_Func
        {
            public List<G_Err_Program> g_Err_Program { get; set; } = new List<G_Err_Program>();
            public G_Err_Log g_Err_Log { get; set; } = new G_Err_Log();
            public G_Err_List g_Err_Func_Para { get; set; } = new G_Err_List();
            public G_Err_List g_Err_Func_Barcode { get; set; } = new G_Err_List();
            public G_Err_List g_Err_Func_Barcode_Write { get; set; } = new G_Err_List();
            public G_Err_List g_Err_Func_Serial_Set { get; set; } = new G_Err_List();
            public G_Err_List g_Err_Func_INIT { get; set; } = new G_Err_List();
            public G_Err_List g_Err_Func_ONOFFroop { get; set; } = new G_Err_List();
            public G_Err_List g_Err_Func_HardTima { get; set; } = new G_Err_List();
            public List<G_Err_Func_Tima> g_Err_Func_Tima { get; set; } = new List<G_Err_Func_Tima>();
            public List<G_Err_Func_Counta> g_Err_Func_Counta { get; set; } = new List<G_Err_Func_Counta>();
            public List<G_Err_Func_Multi> g_Err_Func_Multi { get; set; } = new List<G_Err_Func_Multi>();
            public List<G_Err_Func_Free> g_Err_Func_Free { get; set; } = new List<G_Err_Func_Free>();
            public List<G_Err_Func_Serial> g_Err_Func_Serial { get; set; } = new List<G_Err_Func_Serial>();
            public List<G_Err_Func_Clock> g_Err_Func_Clock { get; set; } = new List<G_Err_Func_Clock>();
        }

        /// <summary>One row of the error list: where (only on the first row of a group), what, and the group divider.</summary>
        public class err_lst_class
        {
            public string err_Here { get; set; } = "";
            public string err_Content { get; set; } = "";
            public bool err_border { get; set; }
        }
        #endregion

        #region 機能ツリー
        /// <summary>
        /// One node of the function tree. Item is the group (0 timer ... 10 clock, the same
        /// numbers as g_Func_SelectItem[0]) and Tag the unit number in it. A group node holds its
        /// units in Func_tree_childoren; a unit (leaf) has none (null). Func_tree is null while no
        /// node is chosen. Err is 1 while the node has an error.
        /// </summary>
        public class CTreeViewData : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;
            private void RaisePropertyChanged(string propertyName)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            public int Tag { get; set; }
            public int Item { get; set; }
            public string Func_tree { get; set; }
            public ImageSource Func_tree_Image { get; set; }
            public List<CTreeViewData> Func_tree_childoren { get; set; }
            public int Err { get; set; }
            public bool IsExpanded { get; set; }
            public bool IsSelected { get; set; }

            public void Set_Func_tree(string _Data)
            {
                Func_tree = _Data;
                RaisePropertyChanged("Func_tree");
            }
            public void Set_Func_tree_Image(ImageSource _Data)
            {
                Func_tree_Image = _Data;
                RaisePropertyChanged("Func_tree_Image");
            }
            public void Set_Err(int _Data)
            {
                Err = _Data;
                RaisePropertyChanged("Err");
            }
            public void Set_IsExpanded(bool _Data)
            {
                IsExpanded = _Data;
                RaisePropertyChanged("IsExpanded");
            }
            public void Set_IsSelected(bool _Data)
            {
                IsSelected = _Data;
                RaisePropertyChanged("IsSelected");
            }
        }
        #endregion

        #region シリアル機器リスト
        /// <summary>Maker, kind and model name of a serial device (the user list is read as this).</summary>
        public class Machine_U_Data
        {
            public string Kind { get; set; } = "";
            public string Type { get; set; } = "";
            public string Name { get; set; } = "";
        }

        /// <summary>
        /// One serial device of the catalogue (DefOrUser 0) or of the user list (DefOrUser 1):
        /// Kind is the maker, Type the kind and Name the model, as read from the XML.
        /// </summary>
        public class Machine_Lst : Machine_U_Data
        {
            public int DefOrUser { get; set; }
            public int Index { get; set; }
            public Machine_Lst_Set machine_Lst_Set { get; set; } = new Machine_Lst_Set();
            public List<Machine_Lst_Temp> machine_Lst_Temps { get; set; } = new List<Machine_Lst_Temp>();
        }

        /// <summary>The link settings of a device, as the texts written in the XML.</summary>
        public class Machine_Lst_Set
        {
            public string Speed { get; set; } = "";
            public string CRLF { get; set; } = "";
            public string EndCode { get; set; } = "";
            public string ParityCheck { get; set; } = "";
            public string DataBit { get; set; } = "";
            public string StopBit { get; set; } = "";
            public string EndCode_Ene { get; set; } = "";
            public string Serial_Timeout { get; set; } = "";
            public string Mode_index { get; set; } = "";
        }

        /// <summary>One command template of a device (what to send and how to cut the reply).</summary>
        public class Machine_Lst_Temp
        {
            public string DataName { get; set; } = "";
            public string Command { get; set; } = "";
            public string RecCommandNum { get; set; } = "";
            public string CutPoint { get; set; } = "";
            public string CutCount { get; set; } = "";
            public string Conversion { get; set; } = "";
            public string Cut_Start_How { get; set; } = "";
            public string Cut_End_How { get; set; } = "";
            public string CountText { get; set; } = "";
            public string CountIndex { get; set; } = "";
            public string Count_After { get; set; } = "";
            public string EndChar { get; set; } = "";
            public string Remarks { get; set; } = "";
        }

        /// <summary>A row of the maker list.</summary>
        public class Machine_Lst_Maker
        {
            public string Maker { get; set; } = "";
        }

        /// <summary>A row of the kind list.</summary>
        public class Machine_Lst_Type
        {
            public string Type { get; set; } = "";
        }
        #endregion

        #region 時計設定のアップダウン表示
        /// <summary>The text and enable state shown by one UpDownControl of the clock editor.</summary>
        public class UpDownControl_Data : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;
            private void RaisePropertyChanged(string propertyName)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            private string _UpDownControl_Text = "";
            private bool _UpDownControl_Text_Ene = true;

            public string UpDownControl_Text
            {
                get { return _UpDownControl_Text; }
                set { _UpDownControl_Text = value; RaisePropertyChanged("UpDownControl_Text"); }
            }
            public bool UpDownControl_Text_Ene
            {
                get { return _UpDownControl_Text_Ene; }
                set { _UpDownControl_Text_Ene = value; RaisePropertyChanged("UpDownControl_Text_Ene"); }
            }
            /// <summary>The weekday index (0 = Sunday) while this control shows a weekday.</summary>
            public int week_tag { get; set; }
        }
        #endregion
    }
}
