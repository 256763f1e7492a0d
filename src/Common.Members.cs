using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace WelvaVia
{
    public partial class Common
    {
        #region 個数
        // The block counts are the CommonData counts under the names the function code uses, so
        // the two can never disagree (the code mixes Common.OUT_NUM and CommonData.OUT_NUM).
        public const int IN_NUM = CommonData.IN_NUM;
        public const int OUT_NUM = CommonData.OUT_NUM;
        public const int FLG_NUM = CommonData.FLAG_NUM;
        public const int TP_NUM = CommonData.TP_NUM;
        public const int Ether_NUM = CommonData.ETHER_NUM;
        public const int Multi_NUM = CommonData.MULTI_BIT_NUM;
        public const int Free_NUM = CommonData.FREE_NUM;
        public const int Tima_NUM = CommonData.TIMER_NUM;
        public const int Counta_NUM = CommonData.COUNTER_NUM;
        public const int Clock_NUM = CommonData.JIKOKU_NUM;
        public const int TPClock_NUM = CommonData.TPJIKOKU_NUM;
        public const int Serial_NUM = CommonData.SERIAL_NUM;
        /// <summary>Entries of the barcode match list.</summary>
        public const int Bar_NUM = CommonData.BARCODE_NUM;
        /// <summary>Bar_NUM rounded up to whole frames of nine records (the 0EA frames carry nine).</summary>
        public const int Bar_NUM_Block = (Bar_NUM + 8) / 9 * 9;

        /// <summary>Inputs (count up/down conditions) of one counter.</summary>
        public const int Counta_Data = 4;
        /// <summary>
        /// Steps of one free-logic expression (signal, ON/OFF, AND/OR per signal). The editor keeps
        /// the list at this length and the file and device reads overwrite it in place, so it holds
        /// the longest expression: 60 signals of 8 characters each fill the 500-character 0XF frame.
        /// </summary>
        public const int Free_free_Num = 60 * 3;

        // Values the TP and Ether sides can supply. Timer and counter values are the TP/Ether
        // variables (ids below TP_HENSU_NUM / ETHER_HENSU_NUM); the barcode texts are the 32 TP
        // and 10 Ether barcodes of the barcode source list (Barcode_Err_Clear).
        public const int TP_Timer_NUM = CommonData.TP_HENSU_NUM;
        public const int TP_Counter_NUM = CommonData.TP_HENSU_NUM;
        public const int TP_Barcode_NUM = 32;
        public const int Ether_Timer_NUM = CommonData.ETHER_HENSU_NUM;
        public const int Ether_Counter_NUM = CommonData.ETHER_HENSU_NUM;
        public const int Ether_Barcode_NUM = 10;

        // Error marker slots per block, one more than the highest slot index the editors bind.
        public const int Tima_Err_NUM = 6;
        public const int Counta_Err_NUM = 11;
        public const int Multi_Err_NUM = 3;
        public const int Serial_Err_NUM = 13;
        public const int Clock_Err_NUM = 11;
        public const int Serial_Set_Err_NUM = 12;
        public const int INIT_Err_NUM = 1;
        public const int ONOFFroop_Err_NUM = 6;
        public const int Hardtima_Err_NUM = 2;
        #endregion

        #region 入力範囲（最小・最大・初期値）
        public const double D_MIN_TIMER = 0.0;
        public const double D_MAX_TIMER = 9999.9;
        // The wait time (dTime1), the OFF times (dTime2/3) and the count (nCountNum) of a program
        // row go in four-hex-digit fields, the times in tenths (CommandConvert_Write
        // TimeCommand_Status / ONCommand_Joutai "X4"; SimulationWindow.LoadProgram reads them with
        // AtoH_4digits), so each maximum is the largest value the field holds.
        public const double D_MIN_OFFTIME = 0.0;
        public const double D_MAX_OFFTIME = 6553.5;
        public const double D_MIN_WAITTIME = 0.0;
        public const double D_MAX_WAITTIME = 6553.5;
        public const int D_MIN_COUNTER = 0;
        public const int D_MAX_COUNTER = 99999;
        public const int D_MIN_COUNT = 1;
        public const int D_MAX_COUNT = 65535;
        /// <summary>Serial values carry a sign and five digits on each side of the point.</summary>
        public const double D_MIN_SERIAL = -99999.99999;
        public const double D_MAX_SERIAL = 99999.99999;
        /// <summary>Barcode values are character positions in the 50-character barcode.</summary>
        public const int D_MIN_BARCODE = 1;
        public const int D_MAX_BARCODE = 50;
        /// <summary>
        /// Log period in seconds. It is sent in tenths as four hex digits (CommandConvert_Write,
        /// log condition 16: Value * 10 "X4"), so at most 6553 whole seconds; the minimum is
        /// not implied by the callers.
        /// </summary>
        public const int D_MIN_SHUKITIME = 1;
        public const int D_MAX_SHUKITIME = 6553;

        /// <summary>
        /// Repeat cycles of the parameter page in seconds. They are sent as hundredths in three hex
        /// digits, so 0.01 to 40.95. Timer and counter start at 1 s; the others start at
        /// D_DEF_CYCLE, also 1 s (no other start value is implied).
        /// </summary>
        public const double D_MIN_CYCLE = 0.01;
        public const double D_MAX_CYCLE = 40.95;
        public const double D_DEF_CYCLE = 1.0;

        /// <summary>Barcode wait time (Barcode_Timeout, sent as four hex digits).</summary>
        public const int D_MIN_BAR_WAITTIME = 1;
        public const int D_MAX_BAR_WAITTIME = 9999;
        public const int D_DEF_BAR_WAITTIME = 10;
        // Cut position, length and count index of a 50-character barcode.
        public const int D_MIN_BAR_READPOSI = 1;
        public const int D_MAX_BAR_READPOSI = 50;
        public const int D_MIN_BAR_READLENGTH = 1;
        public const int D_MAX_BAR_READLENGTH = 50;
        public const int D_MIN_BAR_READCOUNTINDEX = 1;
        public const int D_MAX_BAR_READCOUNTINDEX = 50;
        /// <summary>Received characters of one serial value (the reply field is 50 characters).</summary>
        public const int D_MIN_SERI_REC_NUM = 1;
        public const int D_MAX_SERI_REC_NUM = 50;
        /// <summary>Characters per log line: 30 to 3000, as the check's message says (MainWindow.LogCheckMonitor "バイト数は30～3000のみ設定できます。").</summary>
        public const int D_MIN_BYTE = 30;
        public const int D_MAX_BYTE = 3000;

        // Network parameters.
        public const int D_MIN_MyIP = 0;
        public const int D_MAX_MyIP = 255;
        public const int D_MIN_MyPortNo = 1;
        public const int D_MAX_MyPortNo = 65535;
        public const int D_MIN_Min = 0;
        public const int D_MAX_Min = 59;
        public const int D_MIN_Sec = 0;
        public const int D_MAX_Sec = 59;
        /// <summary>
        /// The whole timeout (minutes * 60 + seconds): one second to one hour. The controller
        /// reports one hour as 60 minutes (CtrlUsbDevice.Parameters, "t.Hours == 1" gives Timeout_Min 60),
        /// so the minutes box takes 60 and the total check (MainWindow.ClockParaCheck "全体☆新設上限")
        /// bounds the sum.
        /// </summary>
        public const int D_MIN_TimeOutSec = 1;
        public const int D_MAX_TimeOutSec = 60 * 60;
        public const int D_MIN_TimeOutMini_Ether = 0;
        public const int D_MAX_TimeOutMini_Ether = 60;
        public const int D_MIN_TimeOutSec_Ether_Setting = 0;
        public const int D_MAX_TimeOutSec_Ether = 59;
        /// <summary>Project and controller names (sent in fields of 50 and 20 characters).</summary>
        public const int D_MAX_Project = 50;
        public const int D_MAX_CTname = 20;

        // Controller clock.
        public const int D_MIN_Year = 2000;
        public const int D_MAX_Year = 2099;
        public const int D_MIN_Month = 1;
        public const int D_MAX_Month = 12;
        public const int D_MIN_Day = 1;
        public const int D_MAX_Day = 31;
        public const int D_MIN_Hour = 0;
        public const int D_MAX_Hour = 23;
        #endregion

        #region 文字列定数
        public const string D_TITLE = "WelvaVia";
        // Extensions as Path.GetExtension returns them.
        public const string D_CSV = ".csv";
        public const string D_TXT = ".txt";
        public const string D_SIOX = ".siox";
        public const string D_SIOF = ".siof";
        public const string D_FILTER_CSV = "CSV (*.csv)|*.csv|All files (*.*)|*.*";
        public const string D_FILTER_FILE = "Program file (*.siox)|*.siox|Text file (*.txt)|*.txt|All files (*.*)|*.*";
        public const string D_FILTER_FILE_F = "Controller file (*.siof)|*.siof|All files (*.*)|*.*";
        /// <summary>The user's serial device list, copied from the program folder on first use.</summary>
        public const string D_XML_MASHINE = "MachineList_User.xml";
        public const string D_XML_MASHINE_FOLDER = "MachineList";
        /// <summary>
        /// Parts of the model number of the controllers this tool talks to. The code implies no
        /// numbers, so the one empty entry accepts every numeric model number.
        /// </summary>
        public static string[] D_CONTROLLER_NO = new string[] { "" };
        /// <summary>
        /// Controller numbers (##CT_No of a controller file) that can be updated. None is implied by
        /// the code, so the list is empty and the update window accepts no file until it is filled.
        /// </summary>
        public static string[] D_UPDATE_CONTROLLER = new string[] { };
        /// <summary>Size of the USB send buffer.</summary>
        public const int D_SEND_LENGTH = 512;
        /// <summary>RS-485 timeout sent with 0RE (plain default: 1000).</summary>
        public const int TIMEOUT_485 = 1000;

        // Markers written into the 50-character barcode field instead of a text (20 characters each).
        public const string TPBarcode_Check = "##TP_BARCODE_REF####";
        public const string EtherBarcode_Check = "##ETHER_BARCODE_REF#";
        public const string BarcodeMaster_Check = "##MASTER_BARCODE_REF";

        // Abbreviations of the function blocks in labels and in the tree.
        public static string Tima_Abb = "TMR";
        public static string Counta_Abb = "CNT";
        public static string Multi_Abb = "MULTI";
        public static string Free_Abb = "FREE";
        public static string Serial_Abb = "SER";
        public static string Clock_Abb = "CLK";

        /// <summary>Weekday names, 0 = Sunday.</summary>
        public static string[] DayOfWeek = new string[] { "日", "月", "火", "水", "木", "金", "土" };
        /// <summary>Weekday names as they are joined into the "every week" text, 0 = Sunday.</summary>
        public static string[] DayOfWeek_add = new string[] { "日 ", "月 ", "火 ", "水 ", "木 ", "金 ", "土 " };
        #endregion

        #region 制御文字・記号の対応表
        // Each table pairs what the command keypad shows (D_ASCII_*_CHARACTOR) with the code
        // (D_ASCII_*_CHARACTOR_byte). The _CONV tables list the character that stands for a code
        // in the serial device XML and in program files: the Unicode control pictures for control
        // codes, the full-width forms for symbols.

        /// <summary>Control codes 0 to 31 as shown on the keypad and in a displayed command.</summary>
        public static readonly string[] D_ASCII_CONTROL_CHARACTOR = new string[]
        {
            "<NUL>", "<SOH>", "<STX>", "<ETX>", "<EOT>", "<ENQ>", "<ACK>", "<BEL>",
            "<BS>", "<HT>", "<LF>", "<VT>", "<FF>", "<CR>", "<SO>", "<SI>",
            "<DLE>", "<DC1>", "<DC2>", "<DC3>", "<DC4>", "<NAK>", "<SYN>", "<ETB>",
            "<CAN>", "<EM>", "<SUB>", "<ESC>", "<FS>", "<GS>", "<RS>", "<US>",
        };
        public static readonly byte[] D_ASCII_CONTROL_CHARACTOR_byte = Codes(0x00, 0x1F);
        /// <summary>U+2400 to U+241F, one picture per control code.</summary>
        public static readonly string[] D_ASCII_CONTROL_CHARACTOR_CONV = Chars(0x2400, 32);

        /// <summary>The printable symbols: space, ! to /, : to @, [ to ` and { to ~.</summary>
        public static readonly string[] D_ASCII_SYMBOL_CHARACTOR = Texts(SymbolCodes());
        public static readonly byte[] D_ASCII_SYMBOL_CHARACTOR_byte = SymbolCodes();
        /// <summary>The full-width form of each symbol (U+3000 for the space).</summary>
        public static readonly string[] D_ASCII_SYMBOL_CHARACTOR_CONV = FullWidth(SymbolCodes());

        public static readonly string[] D_ASCII_NUMBER_CHARACTOR = Texts(Codes(0x30, 0x39));
        public static readonly byte[] D_ASCII_NUMBER_CHARACTOR_byte = Codes(0x30, 0x39);
        public static readonly string[] D_ASCII_U_ALPHA_CHARACTOR = Texts(Codes(0x41, 0x5A));
        public static readonly byte[] D_ASCII_U_ALPHA_CHARACTOR_byte = Codes(0x41, 0x5A);
        public static readonly string[] D_ASCII_L_ALPHA_CHARACTOR = Texts(Codes(0x61, 0x7A));
        public static readonly byte[] D_ASCII_L_ALPHA_CHARACTOR_byte = Codes(0x61, 0x7A);

        /// <summary>The other codes on the keypad: 0x80 to 0xFE, shown as their hex value.</summary>
        public static readonly string[] D_ASCII_Ather_CHARACTOR = HexTags(Codes(0x80, 0xFE));
        /// <summary>
        /// One table with two parts, as its two readers index it: entries 0 to 126 are the keypad
        /// codes 0x80 to 0xFE (read at [i]), entries 127 to 255 are DEL and 0x80 to 0xFF, the codes
        /// of D_ASCII_Ather_CHARACTOR_CONV (read at [j + 127]).
        /// </summary>
        public static readonly byte[] D_ASCII_Ather_CHARACTOR_byte = Join(Codes(0x80, 0xFE), Codes(0x7F, 0xFF));
        /// <summary>U+2421 for DEL, then the Latin-1 characters U+0080 to U+00FF for the high codes.</summary>
        public static readonly string[] D_ASCII_Ather_CHARACTOR_CONV = Join(new string[] { "\u2421" }, Chars(0x80, 128));

        /// <summary>
        /// Makes a stored command readable: control codes become their tag ("<CR>") and codes from
        /// DEL up become a hex tag ("<7F>"); other characters stay as they are. One stored
        /// character can so take several characters on screen.
        /// </summary>
        public static string AsciiToStrConv(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in str)
            {
                if (c < 0x20)
                {
                    sb.Append(D_ASCII_CONTROL_CHARACTOR[c]);
                }
                else if (c >= 0x7F && c <= 0xFF)
                {
                    sb.Append("<" + ((int)c).ToString("X2") + ">");
                }
                else
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        private static byte[] Codes(int first, int last)
        {
            byte[] b = new byte[last - first + 1];
            for (int i = 0; i < b.Length; i++)
            {
                b[i] = (byte)(first + i);
            }
            return b;
        }

        private static byte[] SymbolCodes()
        {
            List<byte> b = new List<byte>();
            for (int c = 0x20; c <= 0x7E; c++)
            {
                bool letterOrDigit = (c >= 0x30 && c <= 0x39) || (c >= 0x41 && c <= 0x5A) || (c >= 0x61 && c <= 0x7A);
                if (!letterOrDigit)
                {
                    b.Add((byte)c);
                }
            }
            return b.ToArray();
        }

        private static string[] Texts(byte[] codes)
        {
            string[] s = new string[codes.Length];
            for (int i = 0; i < codes.Length; i++)
            {
                s[i] = ((char)codes[i]).ToString();
            }
            return s;
        }

        private static string[] FullWidth(byte[] codes)
        {
            string[] s = new string[codes.Length];
            for (int i = 0; i < codes.Length; i++)
            {
                s[i] = (codes[i] == 0x20) ? "\u3000" : ((char)(0xFF01 + codes[i] - 0x21)).ToString();
            }
            return s;
        }

        private static string[] HexTags(byte[] codes)
        {
            string[] s = new string[codes.Length];
            for (int i = 0; i < codes.Length; i++)
            {
                s[i] = "<" + codes[i].ToString("X2") + ">";
            }
            return s;
        }

        private static string[] Chars(int first, int count)
        {
            string[] s = new string[count];
            for (int i = 0; i < count; i++)
            {
                s[i] = ((char)(first + i)).ToString();
            }
            return s;
        }

        private static T[] Join<T>(T[] a, T[] b)
        {
            T[] r = new T[a.Length + b.Length];
            a.CopyTo(r, 0);
            b.CopyTo(r, a.Length);
            return r;
        }
        #endregion

        #region 種類番号・定数ホルダー
        /// <summary>The function group numbers held in g_Func_SelectItem[0] (the tree's Item).</summary>
        public static class FUNC
        {
            public const int TT = 0;        // timer
            public const int CT = 1;        // counter
            public const int USER_TAG = 2;  // multi
            public const int FREE = 3;
            public const int SERIAL = 5;
            public const int CLOCK = 10;
        }

        /// <summary>The group index of each function group in cTreeViewDatas.</summary>
        public enum TreeChild
        {
            Tima = 0,
            Counta = 1,
            Multi = 2,
            Free = 3,
            Barcode = 4,
            Serial = 5,
            BarcodeOther = 6,
            INIT = 7,
            ONOFFroop = 8,
            Hardtima = 9,
            Clock = 10,
        }

        // nType of a program condition (the numbering of the selection windows) for each panel
        // group of a program row that DataCompare_Hikaku marks: Sel01_2 timer (10), Sel01_3
        // counter (11), Sel01_4 clock (14), Sel01_5 serial (13), Sel01_6 barcode value (15, as in
        // ProgramCheck_One), Sel01_9 free (12), Sel01_10 TP clock (22), Sel01_11/12 multi (4).
        // On the OFF side 9 is a direct time and 10/11 the timers T1/T2.
        public const int TYPE_event_Direct = 9;
        public const int TYPE_event_1Time = 10;
        public const int TYPE_event_Counter = 11;
        public const int TYPE_event_ClockCounter = 14;
        public const int TYPE_event_Serial = 13;
        public const int TYPE_event_FREE = 15;
        public const int TYPE_event_MULTI = 12;
        public const int TYPE_event_FreeText = 22;
        public const int TYPE_event_ONOFF = 4;
        /// <summary>Log condition kind "data" (16 is the code kind).</summary>
        public const int TYPE_log_DATA = 17;

        // Field codes returned by the program check (_ProgramCheck_One); each names the field of
        // the row that is marked (see the switch in ButtonWrite_Click).
        public const int g_Err_Func_erroneous_symbol = 16;
        public const int g_Err_Func_nothing_Clock_data = 3;
        public const int g_Err_Func_nothing_timer_data = 6;
        public const int g_Err_Func_nothing_counter_data = 11;
        public const int g_Err_Func_nothing_selction = 14;
        public const int g_Err_Func_ng2_item2 = 21;
        public const int g_Err_Func_ng2_item2_NOTHING = 20;
        public const int g_Err_Func_against_erroneous_symbol = 32;
        public const int g_Err_Func_against_item2 = 42;
        public const int g_Err_Func_against_item2_NOTHING = 41;

        /// <summary>Err_No of the errors found by the function checks.</summary>
        public enum E_DIALOG_ERR
        {
            E_D_ERR_SET = 1,
            E_D_ERR_SIGNAL,
            E_D_ERR_COMMAND,
            E_D_ERR_CHAR,
            E_D_ERR_NAMEOVER,
            E_D_ERR_CT_OFFWORK,
            E_D_ERR_ONOFFROOP,
            E_D_ERR_HARDTIMA,
            E_D_ERR_INIT,
        }

        /// <summary>Error marker slots of a multi block.</summary>
        public enum Err_Func_Multi
        {
            Make = 0,
            Select = 1,
            Count = 2,
        }

        /// <summary>
        /// G_Func_Free_Data.Tag of an element that holds a signal. Timers and counters sit in the
        /// same signal slot (Tag 0; 1 is ON/OFF, 2 AND/OR, 3 a line break, 9 and up brackets).
        /// </summary>
        public enum Free_token
        {
            Signal = 0,
            Timer = 0,
            Counter = 0,
        }

        /// <summary>How a serial value is read (G_Func_Serial.RecBaseData).</summary>
        public enum port_base
        {
            DEC = 0,
            SS_Hex = 1,
            NS_Hex = 2,
            ASCII = 3,
        }

        /// <summary>RecBaseData that makes a serial channel the master of a barcode (its text).</summary>
        public enum Serial_Rec_Base_kind
        {
            UINT_Master = 3,
        }

        /// <summary>KindScan of a barcode write target (1 text, 2 serial master, 3 data).</summary>
        public enum Barcode_Receive_Base_kind_Onex
        {
            UINT_Text = 1,
            UINT_Serial_Master = 2,
            UINT_Data = 3,
        }

        /// <summary>G_Func_Serial_Set.Mode_index: 0 command, 1 continuous receive, 2 scan code read, 3 copied serial.</summary>
        public enum Serial_Receive_Mode_kind
        {
            UINT_Command = 0,
            UINT_Continuous = 1,
            UINT_ScanCode = 2,
            UINT_Copy_Serial = 3,
        }

        public enum read_mode
        {
            コマンド送信 = 0,
            連続受信 = 1,
            スキャンコード読取り = 2,
        }

        // Arguments of MainWindow.MessageBox_Ex_Window (button kind, icon kind); their values
        // follow MessageBoxEX.OKCancel_Type and MessageBoxEX.Err_Type.
        public enum MessageBoxID
        {
            OK = 0,
            OK_Cansel = 1,
        }
        public enum MessageBoxPrm
        {
            Only = 0,
        }
        public enum Button_Info
        {
            OK = 0,
            OK_CANCEL = 1,
        }
        public enum msg_kind
        {
            KIast_DLG = 1,
            KNongouser = 1,
        }

        /// <summary>DefOrUser of a serial device.</summary>
        public enum Machine_Kubun
        {
            Default = 0,
            User = 1,
        }
        /// <summary>Index of the "Other" entry of the device catalogue.</summary>
        public enum User_List_Type
        {
            st0_Index0 = 0,
        }
        /// <summary>nEditType of MainWindow.UserMashine_Edit.</summary>
        public enum User_Edit_Status
        {
            Regist = 0,
            Delete = 1,
            NameChg = 2,
            DownLd = 3,
        }

        /// <summary>ReadFileTwin file_kind: 1 reads a program file for editing (the value its callers pass).</summary>
        public enum EditKind
        {
            eEdit = 1,
        }
        /// <summary>ReadFileTwin file_mode: 1 opens the file as the project, 2 reads it for a compare only.</summary>
        public enum FileMode
        {
            eTop = 1,
            eBottom = 2,
        }

        /// <summary>txtSet index that clears the selection of a selection list.</summary>
        public enum Selflst
        {
            Reset = -1,
        }

        /// <summary>The sections of a program file, in the order they are written.</summary>
        public enum PrjFileItem_PROGRAM
        {
            Non = 0,
            NAME,
            VERSION,
            PROGRAM,
            MEMO,
            TIMA,
            COUNTA,
            MULTI,
            FREE,
            SERIAL_MACHINE,
            SERIAL,
            BARCODE,
            BARCODE_OTHER,
            INIT,
            ONOFFROOP,
            HARDTIMA,
            CLOCK,
            LOG_TRIGGER,
            LOG_SAVE,
            PARAMETER,
        }
        #endregion

        #region データ本体
        // Declared before the data roots: static fields start in the order written, and every new
        // signal choice of a function block (item_class) starts from item_shoki.
        /// <summary>The "nothing selected" signal used as the start value of signal choices.</summary>
        public static SignalItem item_shoki = new SignalItem() { strName = "-", strMemo = "", strNo = "", strCommand = "" };
        /// <summary>The same for signals converted from a controller reply (SignalItem_Convert).</summary>
        public static SignalItem item_shoki3 = new SignalItem() { strName = "-", strMemo = "", strNo = "", strCommand = "" };

        // The edited program and its *_Read twin, which holds what was read from the controller
        // or from a file until it is compared and taken over.
        public static List<G_Func_Tima> g_Func_Tima = new List<G_Func_Tima>();
        public static List<G_Func_Tima> g_Func_Tima_Read = new List<G_Func_Tima>();
        public static List<G_Func_Counta> g_Func_Counta = new List<G_Func_Counta>();
        public static List<G_Func_Counta> g_Func_Counta_Read = new List<G_Func_Counta>();
        public static List<G_Func_Clock> g_Func_Clock = new List<G_Func_Clock>();
        public static List<G_Func_Clock> g_Func_Clock_Read = new List<G_Func_Clock>();
        public static List<G_Func_Free> g_Func_Free = new List<G_Func_Free>();
        public static List<G_Func_Free> g_Func_Free_Read = new List<G_Func_Free>();
        public static List<G_Func_Multi> g_Func_Multi = new List<G_Func_Multi>();
        public static List<G_Func_Multi> g_Func_Multi_Read = new List<G_Func_Multi>();
        public static List<G_Func_Serial> g_Func_Serial = new List<G_Func_Serial>();
        public static List<G_Func_Serial> g_Func_Serial_Read = new List<G_Func_Serial>();
        public static G_Func_Serial_Set g_Func_Serial_Set = new G_Func_Serial_Set();
        public static G_Func_Serial_Set g_Func_Serial_Set_Read = new G_Func_Serial_Set();
        public static G_Func_Barcode g_Func_Barcode = new G_Func_Barcode();
        public static G_Func_Barcode g_Func_Barcode_Read = new G_Func_Barcode();
        public static G_Func_INIT g_Func_INIT = new G_Func_INIT();
        public static G_Func_INIT g_Func_INIT_Read = new G_Func_INIT();
        public static G_Func_ONOFFroop g_Func_ONOFFroop = new G_Func_ONOFFroop();
        public static G_Func_ONOFFroop g_Func_ONOFFroop_Read = new G_Func_ONOFFroop();
        public static G_Func_Hardtima g_Func_Hardtima = new G_Func_Hardtima();
        public static G_Func_Hardtima g_Func_Hardtima_Read = new G_Func_Hardtima();

        /// <summary>[0] the function group shown in the editor (see FUNC), [1] its 1-based unit number.</summary>
        public static int[] g_Func_SelectItem = new int[2];

        /// <summary>All error markers.</summary>
        public static G_Err_Func g_Err_Func = new G_Err_Func();

        #endregion

        #region 画面・状態
        public static MainWindow main;
        public static CtrlUsbDevice ctrlUsbDevice = new CtrlUsbDevice();
        public static DataChenge chenge = new DataChenge();
        public static WindowPrg windowPrg;
        public static WinFunc winFunc;

        /// <summary>The function tree: one node per group (TreeChild), its units as children.</summary>
        public static List<CTreeViewData> cTreeViewDatas = new List<CTreeViewData>();
        /// <summary>The tree node selected last.</summary>
        public static CTreeViewData tree_Select_Info = new CTreeViewData();

        public static List<Machine_Lst> Machine_lst = new List<Machine_Lst>();
        public static List<Machine_Lst> Machine_u_lst = new List<Machine_Lst>();
        public static ObservableCollection<Machine_Lst_Maker> viewItems_Machine_lst1 = new ObservableCollection<Machine_Lst_Maker>();
        public static ObservableCollection<Machine_Lst_Type> viewItems_Machine_lst2 = new ObservableCollection<Machine_Lst_Type>();
        public static ObservableCollection<Machine_Lst> viewItems_Machine_lst3 = new ObservableCollection<Machine_Lst>();
        public static ObservableCollection<Machine_Lst_Maker> viewItems_Machine_u_lst1 = new ObservableCollection<Machine_Lst_Maker>();
        public static ObservableCollection<Machine_Lst_Type> viewItems_Machine_u_lst2 = new ObservableCollection<Machine_Lst_Type>();
        public static ObservableCollection<Machine_Lst> viewItems_Machine_u_lst3 = new ObservableCollection<Machine_Lst>();

        public static ObservableCollection<err_lst_class> viewItems_err_lst = new ObservableCollection<err_lst_class>();
        /// <summary>The view of the error list; made on first use, on the thread of the window that shows it.</summary>
        public static CollectionViewSource view_err_lst
        {
            get
            {
                if (_view_err_lst == null)
                {
                    _view_err_lst = new CollectionViewSource();
                }
                return _view_err_lst;
            }
        }
        private static CollectionViewSource _view_err_lst;
        public static ObservableCollection<barcode_lst_class> viewItems_barcode_lst = new ObservableCollection<barcode_lst_class>();
        public static ObservableCollection<barcode_lst_2_TPBarcode_class> viewItems_barcode_lst_2_TPBarcode = new ObservableCollection<barcode_lst_2_TPBarcode_class>();
        public static ObservableCollection<barcode_lst_3_class> viewItems_barcode_lst_3 = new ObservableCollection<barcode_lst_3_class>();
        public static ObservableCollection<barcode_lst_4_class> viewItems_barcode_lst_4 = new ObservableCollection<barcode_lst_4_class>();
        /// <summary>The view of the barcode match list; made on first use, like view_err_lst.</summary>
        public static CollectionViewSource view_barcode_lst
        {
            get
            {
                if (_view_barcode_lst == null)
                {
                    _view_barcode_lst = new CollectionViewSource();
                }
                return _view_barcode_lst;
            }
        }
        private static CollectionViewSource _view_barcode_lst;

        // Clock editor up/down fields.
        public static UpDownControl_Data upDownControl_week = new UpDownControl_Data();
        public static UpDownControl_Data upDownControl_num = new UpDownControl_Data();
        public static UpDownControl_Data upDownControl_hour = new UpDownControl_Data();
        public static UpDownControl_Data upDownControl_min = new UpDownControl_Data();
        public static UpDownControl_Data upDownControl_hour_end = new UpDownControl_Data();
        public static UpDownControl_Data upDownControl_min_end = new UpDownControl_Data();

        // Column order and visibility of the selection windows, and their last tab.
        public static List<int> m_lstSelection = new List<int>();
        public static List<bool> m_lstSelection_b = new List<bool>();
        public static List<int> m_lstSelection_OFF = new List<int>();
        public static List<bool> m_lstSelection_b_OFF = new List<bool>();
        public static List<int> m_lstSelection_Log = new List<int>();
        public static List<bool> m_lstSelection_b_Log = new List<bool>();
        public static int m_nTab_Selection;
        public static int m_nTab_Selection_off;

        // Debug windows open per unit while monitoring.
        public static bool[] MultiOpen = new bool[Multi_NUM];
        public static bool[] FreeOpen = new bool[Free_NUM];
        public static bool[] JikokuOpen = new bool[Clock_NUM];
        public static bool[] seriOpen = new bool[Serial_NUM];
        public static bool[] TimOpen = new bool[Tima_NUM];
        public static bool[] CountOpen = new bool[Counta_NUM];
        public static bool BarOpen;

        public static bool UndoFlg;
        /// <summary>True while the data read from the controller (the *_Read twins) is sent back.</summary>
        public static bool UpCont;
        public static bool MonitorCancel;
        public static bool IsTextChanged_STOP;
        public static bool Individual;
        public static bool AS_MODE;
        public static int end;
        public static int g_ErrorNo;

        // Colours of the function editors.
        public static SolidColorBrush Func_A6A6A6 = NewBrush(0xA6, 0xA6, 0xA6);
        public static SolidColorBrush Func_404040 = NewBrush(0x40, 0x40, 0x40);
        public static SolidColorBrush Func_D9D9D9 = NewBrush(0xD9, 0xD9, 0xD9);
        public static SolidColorBrush Func_FFFFFF = NewBrush(0xFF, 0xFF, 0xFF);
        public static SolidColorBrush Func_4472C4 = NewBrush(0x44, 0x72, 0xC4);
        public static SolidColorBrush Func_DAE3F3 = NewBrush(0xDA, 0xE3, 0xF3);
        public static SolidColorBrush Func_F7F7F7 = NewBrush(0xF7, 0xF7, 0xF7);
        /// <summary>Background of an input that can be edited (white; no other colour is implied).</summary>
        public static SolidColorBrush Func_Ene = NewBrush(0xFF, 0xFF, 0xFF);

        // Images of the editors, loaded when the main window starts.
        public static BitmapImage bmpImage_Name_Nomal;
        public static BitmapImage bmpImage_Name_ON;
        public static BitmapImage bmpImage_Serch_Nomal;
        public static BitmapImage bmpImage_Serch_Cross;

        private static SolidColorBrush NewBrush(byte r, byte g, byte b)
        {
            SolidColorBrush brush = new SolidColorBrush(Color.FromRgb(r, g, b));
            brush.Freeze();
            return brush;
        }
        #endregion

        #region ファイル・バージョン
        public static string g_FileName = "";
        public static string g_FileName_kikilst = "";
        public static string g_FileVersion = "";
        public static double g_FileVersion_double;
        /// <summary>The program file given at start, if any.</summary>
        public static string sioFilePass = "";
        /// <summary>[0] controller version, [1] second version figure of the reply.</summary>
        public static double[] g_CTVer = new double[2];
        /// <summary>[0] and [1] the PC tool version.</summary>
        public static double[] g_PCVer = new double[2];
        public static string UpfileVer = "";
        public static string UpContName = "";
        public static string UpContNo = "";

        /// <summary>The multi commands (0Rl) and their ON/OFF part (0Re), one per multi block.</summary>
        public static string[] g_0Rl_List = new string[Multi_NUM];
        public static string[] g_0Re_List = new string[Multi_NUM];
        /// <summary>The log check mask as one command string.</summary>
        public static string g_logCheck_List = "";
        // The six parts of a split text line of a file.
        public static string mtxt1 = "";
        public static string mtxt2 = "";
        public static string mtxt3 = "";
        public static string mtxt4 = "";
        public static string mtxt5 = "";
        public static string mtxt6 = "";
        #endregion
    }
}
