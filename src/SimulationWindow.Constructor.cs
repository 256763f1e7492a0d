/*
 * Builds the simulation window's debug view from the shared program settings. The fields hold the
 * window's fixed-size working buffers and bit tables. The constructor first resets every monitor
 * entry in the static MainWindow.m_CommonData, creates SimulationData and SimOperation, and copies
 * the serial settings. It then builds one UC_Debug row for each enabled output or flag program,
 * pointing each lamp's DataContext at a shared monitor entry so the row reads those objects
 * directly. Order matters: InitializeComponent creates the named controls, the monitors are
 * cleared before any binding, USB_TUUSHIN runs before the serial settings are read, and Monitor
 * runs only after every row is in place.
 */
using WelvaVia.UserControls;
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;


namespace WelvaVia {
    /// <summary>
    /// SimulationWindow
    /// </summary>
    public partial class SimulationWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        /// <summary>
        /// One toggle-change marker per clock, all starting false.
        /// </summary>
        private bool[] IsClock_ToggleChange = ((bool[])(System.Linq.Enumerable.ToArray<bool>(System.Linq.Enumerable.Repeat<bool>(false, Common.Clock_NUM))));

        /// <summary>
        /// Constructed stopped, with zero elapsed time. A Stopwatch counts only between Start and
        /// Stop, so reading it before any Start returns zero rather than the time since the window
        /// was built.
        /// </summary>
        private Stopwatch stopwatch1 = new Stopwatch();

        /// <summary>
        /// Independent of stopwatch1. Each Stopwatch keeps its own running state and elapsed total,
        /// so Reset or Restart on one never changes the other's reading.
        /// </summary>
        private Stopwatch stopwatch25 = new Stopwatch();

        /// <summary>
        /// A fixed 100-character buffer whose elements all start as '\0'. Its length never changes,
        /// so writing at index 100 or beyond throws IndexOutOfRangeException instead of growing the
        /// array.
        /// </summary>
        private char[] Project_Name = new char[100];

        /// <summary>
        /// Starts at 1 rather than the int default of 0. Any comparison against 1 is true from
        /// construction until some other code writes a different value.
        /// </summary>
        private int PowerON_flag = 1;

        /// <summary>
        /// Allocated once with the window and kept for its lifetime. The constructor never writes
        /// to it, so it holds only '\0' characters until other code fills it.
        /// </summary>
        private char[] SD_buff = new char[1000];

        /// <summary>
        /// Same length, 2560, as RS485_Jushin_moji below, so any index in 0..2559 is valid for both
        /// arrays. RS485_uart_buffer is longer, at 3000.
        /// </summary>
        private char[] RS485_g_rx_char = new char[2560];

        /// <summary>
        /// 3000 characters, the same length as buff_result, so a whole-buffer copy between the two
        /// fits exactly.
        /// </summary>
        private char[] RS485_uart_buffer = new char[3000];

        private int[] RS485_Jushin_moji = new int[2560];

        /// <summary>
        /// 16 entries, matching the 16 masks in ID_Check and the four 16-slot Slave_* arrays, so
        /// indexes 0..15 are valid for all of them.
        /// </summary>
        private char[] TimeOut_Slave = new char[16];

        /// <summary>
        /// A rectangular 50 × 32 array: 1600 characters in one allocation. The first index runs
        /// 0..49 and the second 0..31, and GetLength(0) and GetLength(1) return those two bounds.
        /// </summary>
        private char[,] TP_Barcode = new char[50, 32];

        /// <summary>
        /// 32 rows of 9 characters. The 32 rows match the length of the TP_Cal_* arrays and the
        /// first dimension of MEMO_TP_Clock, so one row index in 0..31 is valid in each.
        /// </summary>
        private char[,] TP_Date = new char[32, 9];

        /// <summary>
        /// Four 64-bit words, 256 bits in all. Any single bit within one word can be isolated with
        /// an OUT_table mask, which covers positions 0..63.
        /// </summary>
        private long[] Master_Flag = new long[4];

        /// <summary>
        /// 50 characters, the same width as each row of Master_Barcodetext_Value and BarCode, so a
        /// full row copied here fits exactly.
        /// </summary>
        private char[] Master_Barcode_Value = new char[50];

        private char[,] Master_Barcodetext_Value = new char[10, 50];

        /// <summary>
        /// Single-bit masks for 16 IDs: entry n is 1 &lt;&lt; n.
        /// </summary>
        private int[] ID_Check = new int[] {
                1,
                2,
                4,
                8,
                0x10,
                0x20,
                0x40,
                0x80,
                0x100,
                0x200,
                0x400,
                0x800,
                0x1000,
                0x2000,
                0x4000,
                0x8000};

        /// <summary>
        /// Public, unlike most fields here, so code outside the window can read and write it. It
        /// holds 256 entries that share their index with Ether_Val2, Ether_Val3 and Ether_Val_sign.
        /// </summary>
        public int[] Ether_Val1 = new int[256];

        public int[] Ether_Val2 = new int[256];

        public int[] Ether_Val3 = new int[256];

        /// <summary>
        /// Sign factors start at 1 (positive) for all 256 Ether values.
        /// </summary>
        public int[] Ether_Val_sign = ((int[])(System.Linq.Enumerable.ToArray<int>(System.Linq.Enumerable.Repeat<int>(((int)(1)), 256))));

        /// <summary>
        /// Same shape as the Ether_Val arrays: 256 public ints starting at zero, paired by index
        /// with TP_Val_sign, whose entries start at 1 instead.
        /// </summary>
        public int[] TP_Val1 = new int[256];

        public int[] TP_Val2 = new int[256];

        public int[] TP_Val3 = new int[256];

        /// <summary>
        /// Only two characters, so the valid indexes are 0 and 1. Both start as '\0', not the digit
        /// '0' that the single-char flags further down start with.
        /// </summary>
        private char[] TP_change = new char[2];

        /// <summary>
        /// Sign factors start at 1 (positive) for all 256 TP values.
        /// </summary>
        public int[] TP_Val_sign = ((int[])(System.Linq.Enumerable.ToArray<int>(System.Linq.Enumerable.Repeat<int>(((int)(1)), 256))));

        /// <summary>
        /// 20 rows of 2550 characters, 51000 in all. The whole block is allocated every time the
        /// window is constructed and kept for the window's lifetime.
        /// </summary>
        private char[,] XML_Data = new char[20, 2550];

        /// <summary>
        /// The seven TP_Para buffers have different fixed lengths (20, 40, 20, 20, 40, 76 and 6),
        /// so each needs its own bound. One shared limit would run past the end of the shorter
        /// ones.
        /// </summary>
        private char[] TP_Para1 = new char[20];

        private char[] TP_Para2 = new char[40];

        private char[] TP_Para3 = new char[20];

        private char[] TP_Para4 = new char[20];

        private char[] TP_Para5 = new char[40];

        private char[] TP_Para6 = new char[76];

        private char[] TP_Para7 = new char[6];

        /// <summary>
        /// First of four 16-character arrays (Slave_RUN, Slave_BarCode_R, Slave_Serial_R,
        /// Slave_Serial_E). They share indexes 0..15 with TimeOut_Slave.
        /// </summary>
        private char[] Slave_RUN = new char[16];

        private char[] Slave_BarCode_R = new char[16];

        private char[] Slave_Serial_R = new char[16];

        private char[] Slave_Serial_E = new char[16];

        /// <summary>
        /// First of many 272-entry program arrays (PRG_*, Cond_memo, Span2_flag, counter, counter1,
        /// Program_C_time). All share the bound 272, so an index valid in one is valid in every
        /// other.
        /// </summary>
        private int[] PRG_ENA_No = new int[272];

        private int[] Cond_memo = new int[272];

        private int[] Span2_flag = new int[272];

        private int[] PRG_flag = new int[272];

        /// <summary>
        /// 272 rows of 30 characters, so row n pairs with entry n of the other 272-long arrays.
        /// PRG_COM further down has the same row count but 46 characters per row.
        /// </summary>
        private char[,] charPRG = new char[272, 30];

        private int[] PRG_Time = new int[272];

        private int[] CNT_ENA = new int[272];

        /// <summary>
        /// 272 × 12 ints. The second dimension is fixed at 12, so every one of the 272 rows has
        /// columns 0..11.
        /// </summary>
        private int[,] PRG = new int[272, 12];

        /// <summary>
        /// Four 64-bit words. Read as 256 bits, bit b sits in word b / 64 under mask OUT_table[b %
        /// 64]; for example, bit 70 is word 1 with mask 64.
        /// </summary>
        private ulong[] SET_Relay_memo = new ulong[4];

        /// <summary>
        /// Unsigned 64-bit counters. In C#'s default unchecked context, incrementing past
        /// ulong.MaxValue wraps to 0 without raising an exception.
        /// </summary>
        private ulong[] counter = new ulong[272];

        private ulong[] counter1 = new ulong[272];

        /// <summary>
        /// 500 ints, zero-initialised; valid indexes run 0..499.
        /// </summary>
        private int[] RS232_Raw_Data = new int[500];

        /// <summary>
        /// Same four-word, 256-bit layout as SET_Relay_memo and Relay_OUT, so these arrays can be
        /// combined word by word with bitwise operators.
        /// </summary>
        private ulong[] Relay_IS = new ulong[4];

        private int Bar_Match = 48;

        private int Bar_Connection = 48;

        /// <summary>
        /// 31 entries, the same count as XY_be and XY_F_No, so one index in 0..30 walks all three
        /// arrays.
        /// </summary>
        private int[] XY_cons = new int[31];

        private char[] XY_be = new char[31];

        /// <summary>
        /// 32 characters; the index bound matches the 32 rows of TP_Date and MEMO_TP_Clock.
        /// </summary>
        private char[] clock_time = new char[32];

        /// <summary>
        /// First of ten 256-entry Cal_* arrays. They share the bound 256 with the six ONtime_*
        /// arrays below, so an index valid in one is valid in all sixteen.
        /// </summary>
        private char[] Cal_ENA = new char[256];

        private char[] Cal_Method = new char[256];

        private char[] Cal_Year = new char[256];

        private char[] Cal_Month = new char[256];

        private char[] Cal_Day = new char[256];

        private char[] Cal_Hour = new char[256];

        private char[] Cal_Minute = new char[256];

        private char[] Cal_EveryHour = new char[256];

        private char[] Cal_Every_DOW = new char[256];

        private char[] Cal_DayOfWeek = new char[256];

        /// <summary>
        /// First of ten TP_Cal_* arrays, each 32 entries long, matching the 32 rows of TP_Date and
        /// MEMO_TP_Clock.
        /// </summary>
        private char[] TP_Cal_ENA = new char[32];

        private char[] TP_Cal_Method = new char[32];

        private char[] TP_Cal_Year = new char[32];

        private char[] TP_Cal_Month = new char[32];

        private char[] TP_Cal_Day = new char[32];

        private char[] TP_Cal_Hour = new char[32];

        private char[] TP_Cal_Minute = new char[32];

        private char[] TP_Cal_EveryHour = new char[32];

        private char[] TP_Cal_Every_DOW = new char[32];

        private char[] TP_Cal_DayOfWeek = new char[32];

        /// <summary>
        /// Typed long, unlike the other 272-entry program arrays, so it takes the same 64-bit
        /// values as Power_Down and a Stopwatch's ElapsedMilliseconds without a cast.
        /// </summary>
        private long[] Program_C_time = new long[272];

        /// <summary>
        /// Five 64-bit words, 320 bits. Comp_Current_Value, Comp_With_Chk_ON/OFF, Cond and Calc use
        /// the same five-word size, and so does every row of CB_ONOFF_temp and
        /// charPRG_checkbox_ONOFF.
        /// </summary>
        private ulong[] Clock_result_OK = new ulong[5];

        private int[] ONtime_Year = new int[256];

        private int[] ONtime_Month = new int[256];

        private int[] ONtime_Day = new int[256];

        private int[] ONtime_Hour = new int[256];

        private int[] ONtime_Minute = new int[256];

        private int[] ONtime_DayOfWeek = new int[256];

        private ulong[] Comp_Current_Value = new ulong[5];

        private ulong[] Comp_With_Chk_ON = new ulong[5];

        private ulong[] Comp_With_Chk_OFF = new ulong[5];

        private ulong[] Cond = new ulong[5];

        private ulong[] Calc = new ulong[5];

        /// <summary>
        /// 64 rows of five ulongs. Each row has the same five-word shape as Cond and Calc, so one
        /// row is exactly the size of one of those arrays.
        /// </summary>
        private ulong[,] CB_ONOFF_temp = new ulong[64, 5];

        private ulong[,] charPRG_checkbox_ONOFF = new ulong[64, 5];

        /// <summary>
        /// One int per row of charPRG_checkbox_ONOFF (64 rows). charPRG_checkbox_ONOFF_ENA, just
        /// below, has the same length.
        /// </summary>
        private int[] charPRG_checkbox_ONOFF_ANDOR = new int[64];

        private int[] charPRG_checkbox_ONOFF_ENA = new int[64];

        /// <summary>
        /// 32 rows of 32 characters. The row bound matches the TP_Cal_* arrays and TP_Date.
        /// </summary>
        private char[,] MEMO_TP_Clock = new char[32, 32];

        /// <summary>
        /// Sized by the constant MAX_Serial_256, like Serial_ON_Flag, rather than by
        /// Common.Serial_NUM. The two bounds are separate, so a loop over one kind of array must
        /// not assume the other's length.
        /// </summary>
        private int[] RS232C_Sign = new int[MAX_Serial_256];

        private int[] RS232_Errmoji = new int[10];

        /// <summary>
        /// Sized by Common.Serial_NUM, the same bound as RS232_Deta_CNV, RS232_Res_Num, Serial_Next
        /// and the first dimension of RS232_Result.
        /// </summary>
        private int[] Serial_Scan = new int[Common.Serial_NUM];

        /// <summary>
        /// Filled at the end of the constructor with each channel's RecBaseData. Channels at or
        /// beyond g_Func_Serial.Count keep the default 0.
        /// </summary>
        private int[] RS232_Deta_CNV = new int[Common.Serial_NUM];

        private int[] RS232_Res_Num = new int[Common.Serial_NUM];

        /// <summary>
        /// Serial_NUM rows of 102 ints. The column bound is fixed at 102, so each row holds indexes
        /// 0..101.
        /// </summary>
        private int[,] RS232_Result = new int[Common.Serial_NUM, 102];

        private int[] Text_chenge = new int[10];

        /// <summary>
        /// Public 100-character buffer that starts as all '\0'. Outside code can reach it without
        /// going through the window's methods.
        /// </summary>
        public char[] Cutoff_Value = new char[100];

        /// <summary>
        /// Two entries, indexes 0 and 1, both starting at 0.
        /// </summary>
        private int[] BarCode_last_reset = new int[2];

        private int[] Bar_Termination_char = new int[10];

        private int[] Load_Fin_Terminat_char = new int[10];

        /// <summary>
        /// Ten entries, the same length as BarCode_master_SiriNo below, so index 0..9 is valid in
        /// both.
        /// </summary>
        private int[] BarCode_master_ID = new int[10];

        private int[] BarCode_master_SiriNo = new int[10];

        /// <summary>
        /// Seven entries, indexes 0..6, all starting at 0.
        /// </summary>
        private int[] BarCord_Day = new int[7];

        private char[] Serial_ON_OUT = new char[16];

        private char[] Serial_ON_Flag = new char[MAX_Serial_256];

        private int[] Serial_Next = new int[Common.Serial_NUM];

        private char[] RX232_Day = new char[6];

        /// <summary>
        /// Holds the digit character '0', not '\0'. Comparing it with the int 0 is legal C#,
        /// because char converts to int, but the result is false, since '0' has code 48.
        /// </summary>
        private char ALM_Blink = '0';

        /// <summary>
        /// Start of eight four-word bit sets. The _MEMO, _ON_Edge and _OFF_Edge arrays have the
        /// same 256-bit shape as Relay_OUT and TP_IN, so they can be combined word by word.
        /// </summary>
        private ulong[] Relay_OUT = new ulong[4];

        private ulong[] TP_IN = new ulong[4];

        private ulong[] Relay_MEMO = new ulong[4];

        private ulong[] Relay_ON_Edge = new ulong[4];

        private ulong[] Relay_OFF_Edge = new ulong[4];

        private ulong[] TP_IN_MEMO = new ulong[4];

        private ulong[] TP_IN_ON_Edge = new ulong[4];

        private ulong[] TP_IN_OFF_Edge = new ulong[4];

        /// <summary>
        /// Starts as the character '0', like ALM_Blink and RS232testMode, so it should be compared
        /// against '0' rather than 0.
        /// </summary>
        private char SD_rename_flag = '0';

        /// <summary>
        /// Five entries each in AD_T1 and AD_T2, indexes 0..4.
        /// </summary>
        private int[] AD_T1 = new int[5];

        private int[] AD_T2 = new int[5];

        /// <summary>
        /// First of the 64-entry timer arrays. TIM_Counter_sec, TIM_Counter_min, TIM_match,
        /// TIM_UNIT, Func_TIM and TIM_ENA through TIM_RES_3 all share the index range 0..63.
        /// </summary>
        private int[] TIM_Counter = new int[64];

        private int[] TIM_Counter_sec = new int[64];

        private int[] TIM_Counter_min = new int[64];

        private int[] TIM_match = new int[64];

        private int[] TIM_UNIT = new int[64];

        private int[] Func_TIM = new int[64];

        /// <summary>
        /// 512 characters that start as '\0'; indexes run 0..511.
        /// </summary>
        private char[] g_buf = new char[512];

        /// <summary>
        /// Held as a long so it can be compared directly with long millisecond counts.
        /// </summary>
        private long Power_Down = ((long)(3000));

        /// <summary>
        /// Starts at 1 rather than 0, like PowerON_flag.
        /// </summary>
        private int RUN_OFF_memo = 1;

        /// <summary>
        /// The integer division runs before the + 1. For a T4_WORK_SIZE of 10, 10 / 4 is 2 and the
        /// array gets 3 longs, so any remainder left by the division still has room.
        /// </summary>
        private long[] tcpudp_work = new long[T4_WORK_SIZE / 4 + 1];

        /// <summary>
        /// Four characters, indexes 0..3, all starting as '\0'.
        /// </summary>
        private char[] DHCP_IP = new char[4];

        /// <summary>
        /// Starts as the digit character '0', not '\0'.
        /// </summary>
        private char RS232testMode = '0';

        /// <summary>
        /// Public 2 × 100 buffer paired with Get_Data_Len, which holds one int for each of its two
        /// rows.
        /// </summary>
        public char[,] Data_memo = new char[2, 100];

        public int[] Get_Data_Len = new int[2];

        /// <summary>
        /// BarCord_MAX rows of 50 characters. BarCode_LEN, BarCode_Regex, BarCord_Text_No and
        /// m_Reg_Length each have BarCord_MAX entries, one for each row here.
        /// </summary>
        private char[,] BarCode = new char[BarCord_MAX, 50];

        private char[] BarCode_Comp = new char[50];

        private int[] BarCode_LEN = new int[BarCord_MAX];

        private int[] BarCode_Regex = new int[BarCord_MAX];

        /// <summary>
        /// 2 rows of 126 ints; the column index runs 0..125.
        /// </summary>
        private int[,] Cmp_Result = new int[2, 126];

        /// <summary>
        /// 630 entries, indexes 0..629, all starting at 0.
        /// </summary>
        private int[] BarCode_ari_No = new int[630];

        private char[] BarCode_ON_OUT = new char[16];

        private char[] BarCode_ON_Flag = new char[256];

        /// <summary>
        /// 10 × 50, the same shape as Master_Barcodetext_Value but holding ints instead of chars.
        /// </summary>
        private int[,] BarCord_Text = new int[10, 50];

        private int[] BarCord_Text_No = new int[BarCord_MAX];

        /// <summary>
        /// 50 characters, the same width as BarCode_Comp and each BarCode row.
        /// </summary>
        private char[] before_scan_data = new char[50];

        /// <summary>
        /// Single-bit masks for 64 positions: entry n equals 1UL &lt;&lt; n, up to bit 63
        /// (9223372036854775808).
        /// </summary>
        private ulong[] OUT_table = new ulong[] {
                1UL,
                2UL,
                4UL,
                8UL,
                16UL,
                32UL,
                64UL,
                128UL,
                256UL,
                512UL,
                1024UL,
                2048UL,
                4096UL,
                8192UL,
                16384UL,
                32768UL,
                65536UL,
                131072UL,
                262144UL,
                524288UL,
                1048576UL,
                2097152UL,
                4194304UL,
                8388608UL,
                16777216UL,
                33554432UL,
                67108864UL,
                134217728UL,
                268435456UL,
                536870912UL,
                1073741824UL,
                2147483648UL,
                4294967296UL,
                8589934592UL,
                17179869184UL,
                34359738368UL,
                68719476736UL,
                137438953472UL,
                274877906944UL,
                549755813888UL,
                1099511627776UL,
                2199023255552UL,
                4398046511104UL,
                8796093022208UL,
                17592186044416UL,
                35184372088832UL,
                70368744177664UL,
                140737488355328UL,
                281474976710656UL,
                562949953421312UL,
                1125899906842624UL,
                2251799813685248UL,
                4503599627370496UL,
                9007199254740992UL,
                18014398509481984UL,
                36028797018963968UL,
                72057594037927936UL,
                144115188075855872UL,
                288230376151711744UL,
                576460752303423488UL,
                1152921504606846976UL,
                2305843009213693952UL,
                4611686018427387904UL,
                9223372036854775808UL};

        /// <summary>
        /// Sized by WelvaVia.CommonData.BARCODE_NUM, not BarCord_MAX, so its bound can differ from
        /// the BarCode arrays. Every entry starts false.
        /// </summary>
        private bool[] m_Barcodelist = new bool[WelvaVia.CommonData.BARCODE_NUM];

        /// <summary>
        /// 64 × 512 ints, 32768 in all, giving one 512-wide row for each of the 64 Free_ENA
        /// entries.
        /// </summary>
        private int[,] Free_Com = new int[64, 512];

        private int[] Free_ENA = new int[64];

        private int[] XY_F_No = new int[31];

        /// <summary>
        /// Start of the per-program ON and OFF definition arrays. All of them hold 272 entries, so
        /// one program index addresses every field of that program.
        /// </summary>
        private int[] PRG_ENA = new int[272];

        private int[] PRG_ON_Type = new int[272];

        private int[] PRG_ON1_ID = new int[272];

        private int[] PRG_ON1_ID_No = new int[272];

        private int[] PRG_ON1_ID_ONOFF = new int[272];

        private int[] PRG_ON2_ID = new int[272];

        private int[] PRG_ON2_ID_No = new int[272];

        private int[] PRG_ON2_ID_ONOFF = new int[272];

        private int[] PRG_ON_ANDOR = new int[272];

        private int[] PRG_CNT_Val = new int[272];

        private int[] PRG_CNT_TP = new int[272];

        private int[] PRG_CNT_TP_No = new int[272];

        private int[] PRG_State = new int[272];

        private int[] PRG_Wait = new int[272];

        private int[] PRG_Wait_Val = new int[272];

        private int[] PRG_Wait_TP = new int[272];

        private int[] PRG_Wait_TP_No = new int[272];

        private int[] PRG_OFF1_ID = new int[272];

        private int[] PRG_OFF1_ID_No = new int[272];

        private int[] PRG_OFF1_ID_ONOFF = new int[272];

        private int[] PRG_OFF2_ID = new int[272];

        private int[] PRG_OFF2_ID_No = new int[272];

        private int[] PRG_OFF2_ID_ONOFF = new int[272];

        private int[] PRG_OFF_ANDOR = new int[272];

        private int[] PRG_OFF1_TIM_Val = new int[272];

        private int[] PRG_OFF1_TIM_TP = new int[272];

        private int[] PRG_OFF1_TIM_TP_No = new int[272];

        private int[] PRG_OFF2_TIM_Val = new int[272];

        private int[] PRG_OFF2_TIM_TP = new int[272];

        private int[] PRG_OFF2_TIM_TP_No = new int[272];

        /// <summary>
        /// 512 unsigned 64-bit entries, all starting at 0.
        /// </summary>
        private ulong[] TX_Data = new ulong[512];

        /// <summary>
        /// 256 rows of 100 characters. The row count matches RX232_Len and the other 256-entry
        /// RS232_* arrays below.
        /// </summary>
        private char[,] RX232_Data = new char[256, 100];

        private int[] TX232_Data = new int[100];

        private int[] RS232_Enable = new int[256];

        private int[] RS232_Trigger = new int[256];

        private int[] RS232_Trig_No = new int[256];

        /// <summary>
        /// 256 rows of 100 ints, with the same row count as RX232_Data.
        /// </summary>
        private int[,] RS232_Com = new int[256, 100];

        private int[] RS232_Clip = new int[256];

        private int[] RS232_Clip_Start = new int[256];

        private int[] RS232_Clip_CNT = new int[256];

        /// <summary>
        /// Lengths are stored as char, so each entry holds 0..65535 and starts at '\0', which is
        /// numerically 0.
        /// </summary>
        private char[] RX232_Len = new char[256];

        private int[] RS232_Integer = new int[256];

        private int[] RS232_Decimal = new int[256];

        /// <summary>
        /// 64 entries, matching the other TIM_* and CNT_* arrays.
        /// </summary>
        private int[] TIM_ENA = new int[64];

        private int[] TIM_UPDOWN = new int[64];

        private int[] TIM_CNT_1 = new int[64];

        private int[] TIM_CNT_2 = new int[64];

        private int[] TIM_CNT_ONOFF = new int[64];

        private int[] TIM_RES_1 = new int[64];

        private int[] TIM_RES_2 = new int[64];

        private int[] TIM_RES_ONOFF = new int[64];

        private int[] TIM_RES_3 = new int[64];

        /// <summary>
        /// The three CNT_*_ON_memo arrays are char, not int, and start as '\0'; each covers indexes
        /// 0..63.
        /// </summary>
        private char[] CNT_inc_ON_memo = new char[64];

        private char[] CNT_dec_ON_memo = new char[64];

        private char[] CNT_RES_ON_memo = new char[64];

        private int[] Func_CNT = new int[64];

        private int[] CNT_ENA_F = new int[64];

        /// <summary>
        /// Four rows of 64. The column index runs with the 64-entry counter arrays such as Func_CNT
        /// and CNT_ENA_F, and the row index runs 0..3.
        /// </summary>
        private int[,] Inc_or_Dec = new int[4, 64];

        private int[,] CNT_inc_1 = new int[4, 64];

        private int[,] CNT_inc_2 = new int[4, 64];

        private int[,] CNT_inc_ONOFF = new int[4, 64];

        private int[,] CNT_inc_3 = new int[4, 64];

        private int[] CNT_RES_1 = new int[64];

        private int[] CNT_RES_2 = new int[64];

        private int[] CNT_RES_ONOFF = new int[64];

        private int[] CNT_RES_3 = new int[64];

        /// <summary>
        /// 272 rows, like charPRG, but 46 characters per row instead of 30.
        /// </summary>
        private char[,] PRG_COM = new char[272, 46];

        /// <summary>
        /// LOG_MAX sizes every LOG_* array, so one log index is valid across the ENA, ID, ONOFF,
        /// TIM and ANDOR arrays for both the first and the second condition.
        /// </summary>
        private char[] LOG_ENA = new char[LOG_MAX];

        private char[] LOG_1_ID = new char[LOG_MAX];

        private int[] LOG_1_ID_No = new int[LOG_MAX];

        private char[] LOG_1_ONOFF = new char[LOG_MAX];

        private int[] LOG_1_TIM_Val = new int[LOG_MAX];

        private char[] LOG_1_TIM_TP = new char[LOG_MAX];

        private int[] LOG_1_TIM_TP_No = new int[LOG_MAX];

        private char[] LOG_ANDOR = new char[LOG_MAX];

        private char[] LOG_2_ID = new char[LOG_MAX];

        private int[] LOG_2_ID_No = new int[LOG_MAX];

        private char[] LOG_2_ONOFF = new char[LOG_MAX];

        private int[] LOG_2_TIM_Val = new int[LOG_MAX];

        private char[] LOG_2_TIM_TP = new char[LOG_MAX];

        private int[] LOG_2_TIM_TP_No = new int[LOG_MAX];

        /// <summary>
        /// 24 rows, each LOG_MAX long, stored as 64-bit values.
        /// </summary>
        private long[,] LOG_check = new long[24, LOG_MAX];

        /// <summary>
        /// 3000 characters, the same length as RS485_uart_buffer.
        /// </summary>
        private char[] buff_result = new char[3000];

        /// <summary>
        /// A third Stopwatch, created stopped, that is independent of stopwatch1 and stopwatch25.
        /// </summary>
        private Stopwatch btnTime = new Stopwatch();

        /// <summary>
        /// BarCord_MAX entries, one for each BarCode row.
        /// </summary>
        private int[] m_Reg_Length = new int[BarCord_MAX];

        /// <summary>
        /// The upper bound is 99999, the largest five-digit value.
        /// </summary>
        private int F_C_MAX_99999 = 99999;
        
        /// <summary>
        /// Builds the whole debug view in one pass and leaves the window collapsed. Apart from
        /// mainWindow, whose Resources and reference are kept, every input comes from the static
        /// MainWindow.m_CommonData and Common settings, so those must be loaded before this
        /// constructor runs.
        /// </summary>
        public SimulationWindow(MainWindow mainWindow)
        {
            // Must come first. The named controls used below, such as SimOutPanel and
            // SimFlagPanel, are created by InitializeComponent, and touching them earlier would
            // throw NullReferenceException.
            this.InitializeComponent();
            // All monitor states are cleared before any row binds to them, so the display starts
            // from all-OFF.
            m_bMonitorFlg = true;
            // RUN, INIT, EMERGENCY and RESET are single monitor entries rather than arrays, so
            // each is cleared directly. Their Type values are not written here.
            MainWindow.m_CommonData.RUNMonitorIO.IO_State = false;
            MainWindow.m_CommonData.INITMonitorIO.IO_State = false;
            MainWindow.m_CommonData.EMERGENCYMonitorIO.IO_State = false;
            MainWindow.m_CommonData.RESETMonitorIO.IO_State = false;
            // Resets the state and forces the In type. INMonitorIO must hold at least IN_NUM
            // entries, or this loop throws IndexOutOfRangeException.
            for (int i = 0; i < CommonData.IN_NUM; i++)
            {
                MainWindow.m_CommonData.INMonitorIO[i].IO_State = false;
                MainWindow.m_CommonData.INMonitorIO[i].Type = UserControls.UC_Sim_IO.Type.In;
            }
            // EtherMonitorIO is initialised here using IN_NUM and again below using ETHER_NUM.
            // Both loops write the same state and type, so running them twice leaves the same
            // result.
            for (int i = 0; i < CommonData.IN_NUM; i++)
            {
                MainWindow.m_CommonData.EtherMonitorIO[i].IO_State = false;
                MainWindow.m_CommonData.EtherMonitorIO[i].Type = UserControls.UC_Sim_IO.Type.Ether;
            }
            // One loop clears both the output monitor and its ON-condition monitor, so both arrays
            // need at least OUT_NUM entries. The row loop below indexes them with the same bound.
            for (int i = 0; i < CommonData.OUT_NUM; i++)
            {
                MainWindow.m_CommonData.OUTMonitorIO[i].IO_State = false;
                MainWindow.m_CommonData.OUTONConditionMonitorIO[i].IO_State = false;
            }
            // The same pairing for flags: FLAGMonitorIO and FLAGONConditionMonitorIO must each
            // have at least FLAG_NUM entries.
            for (int i = 0; i < CommonData.FLAG_NUM; i++)
            {
                MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State = false;
                MainWindow.m_CommonData.FLAGONConditionMonitorIO[i].IO_State = false;
            }
            // TP monitors get both a cleared state and the TP type, matching the In and Ether
            // loops.
            for (int i = 0; i < CommonData.TP_NUM; i++)
            {
                MainWindow.m_CommonData.TPMonitorIO[i].IO_State = false;
                MainWindow.m_CommonData.TPMonitorIO[i].Type = UserControls.UC_Sim_IO.Type.TP;
            }
            for (int i = 0; i < CommonData.ETHER_NUM; i++)
            {
                MainWindow.m_CommonData.EtherMonitorIO[i].IO_State = false;
                MainWindow.m_CommonData.EtherMonitorIO[i].Type = UserControls.UC_Sim_IO.Type.Ether;
            }
            // Multi monitors, and the Free monitors below, have only IO_State cleared. Their Type
            // is left as it was, unlike the In, Ether, TP and date monitors.
            for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
            {
                MainWindow.m_CommonData.MultiMonitorIO[i].IO_State = false;
            }
            for (int i = 0; i < CommonData.FREE_NUM; i++)
            {
                MainWindow.m_CommonData.FreeMonitorIO[i].IO_State = false;
            }
            // Date monitors are cleared and typed Jikoku. Clock lamps in both ON and OFF positions
            // bind to these entries later.
            for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
            {
                MainWindow.m_CommonData.DateMonitorIO[i].IO_State = false;
                MainWindow.m_CommonData.DateMonitorIO[i].Type = UserControls.UC_Sim_IO.Type.Jikoku;
            }
            // The Timer value is zeroed along with the state, so each timer's current-value label
            // starts at 0.0 under the {0:F1} format applied in the rows below.
            for (int i = 0; i < CommonData.TIMER_NUM; i++)
            {
                MainWindow.m_CommonData.TimerMonitor[i].IO_State = false;
                MainWindow.m_CommonData.TimerMonitor[i].Timer = 0;
            }
            // Only IO_State is cleared for counters. The Count property that counter rows bind to
            // is not written here.
            for (int i = 0; i < CommonData.COUNTER_NUM; i++)
            {
                MainWindow.m_CommonData.CountMonitor[i].IO_State = false;
            }
            // TP clock monitors are cleared and typed TPJikoku before any row binds ON1_Lump_Func
            // or an OFF lamp to them.
            for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
            {
                MainWindow.m_CommonData.TPJikokuMonitorIO[i].IO_State = false;
                MainWindow.m_CommonData.TPJikokuMonitorIO[i].Type = UserControls.UC_Sim_IO.Type.TPJikoku;
            }
            // Serial monitors get no state reset, only Value set to 0. Serial rows display that
            // value as 0.00000 through their {0:F5} format.
            for (int i = 0; i < CommonData.SERIAL_NUM; i++)
            {
                MainWindow.m_CommonData.SerialMonitor[i].Value = 0;
            }
            
            // Each single-entry error or clear monitor is cleared and given its own Type. The ON
            // condition types in the row loop bind lamps to these same objects.
            MainWindow.m_CommonData.SerialCutMonitorIO.IO_State = false;
            MainWindow.m_CommonData.SerialCutMonitorIO.Type = UserControls.UC_Sim_IO.Type.Ser_CutErr;
            MainWindow.m_CommonData.SerialMechaMonitorIO.IO_State = false;
            MainWindow.m_CommonData.SerialMechaMonitorIO.Type = UserControls.UC_Sim_IO.Type.Ser_MachaErr;
            MainWindow.m_CommonData.SerialTimeoutMonitorIO.IO_State = false;
            MainWindow.m_CommonData.SerialTimeoutMonitorIO.Type = UserControls.UC_Sim_IO.Type.Ser_TimeoutErr;
            MainWindow.m_CommonData.SerialCutErrMonitorIO.IO_State = false;
            MainWindow.m_CommonData.SerialCutErrMonitorIO.Type = UserControls.UC_Sim_IO.Type.Ser_CutErr_Miss;
            MainWindow.m_CommonData.BarcodeScanClearMonitorIO.IO_State = false;
            MainWindow.m_CommonData.BarcodeScanClearMonitorIO.Type = UserControls.UC_Sim_IO.Type.Bar_ScanCler;
            MainWindow.m_CommonData.BarcodeScanClear2MonitorIO.IO_State = false;
            MainWindow.m_CommonData.BarcodeScanClear2MonitorIO.Type = UserControls.UC_Sim_IO.Type.Bar_ScanCler2;
            MainWindow.m_CommonData.BarcodeTextClearMonitorIO.IO_State = false;
            MainWindow.m_CommonData.BarcodeTextClearMonitorIO.Type = UserControls.UC_Sim_IO.Type.Bar_TxtClear;
            MainWindow.m_CommonData.BarcodeWriteClearMonitorIO.IO_State = false;
            MainWindow.m_CommonData.BarcodeWriteClearMonitorIO.Type = UserControls.UC_Sim_IO.Type.Bar_WriteClear;
            MainWindow.m_CommonData.BarcodeCutErrMonitorIO.IO_State = false;
            MainWindow.m_CommonData.BarcodeCutErrMonitorIO.Type = UserControls.UC_Sim_IO.Type.Bar_CutErr_Miss;
            MainWindow.m_CommonData.LogErrMonitorIO.IO_State = false;
            MainWindow.m_CommonData.LogErrMonitorIO.Type = UserControls.UC_Sim_IO.Type.Log_Err;
            // Edges left from the resets above or from an earlier session must not fire in the
            // first cycle.
            foreach (MonitorIO[] edgeIOs in new MonitorIO[][] { MainWindow.m_CommonData.INMonitorIO, MainWindow.m_CommonData.EtherMonitorIO, MainWindow.m_CommonData.TPMonitorIO, MainWindow.m_CommonData.DateMonitorIO, new MonitorIO[] { MainWindow.m_CommonData.BarcodeWriteClearMonitorIO } })
            {
                foreach (MonitorIO edgeIO in edgeIOs)
                {
                    // Both the ON edge and the OFF edge are cleared. Wrapping the write-clear
                    // monitor in a one-element array above lets it share this inner loop with the
                    // monitor arrays.
                    edgeIO.IO_Edge = false;
                    edgeIO.IO_Edge_OFF = false;
                }
            }

            // Any element without its own DataContext resolves bindings against monitorData. Every
            // lamp in the rows below is given an explicit DataContext, so none of them falls back
            // to it.
            base.DataContext = MainWindow.m_CommonData.monitorData;
            // Must exist before the serial loop, which writes into its SerialSimulationIO entries.
            m_SimulationData = new SimulationData();
            // Keeps the main window reference for later use; its Resources are shared on the next
            // lines.
            MainWin = mainWindow;

            // The operation window takes the main window's resources, so the FindResource lookups
            // and styles resolve the same way in both windows.
            base.Resources = mainWindow.Resources;
            // SimOperation receives this window and then the same resource dictionary. It is
            // stored in _SimOperation but not displayed by the constructor.
            SimOperation simOperation = new SimOperation(this);
            simOperation.Resources = mainWindow.Resources;
            _SimOperation = simOperation;
            
            // USB_TUUSHIN runs before the serial settings are read, since the mode and receive
            // format below come from Common.g_Func_Serial_Set and g_Func_Serial.
            USB_TUUSHIN();
            // flag is true only when Mode_index equals 1. Every other index, 0 included, leaves
            // all channels with SerialMode false.
            bool flag = false;
            // Serial mode is one global setting copied to every channel: mode index 1 sets
            // SerialMode true.
            if (Common.g_Func_Serial_Set.Mode_index == 1)
            {
                flag = true;
            }
            
            // The bound is Common.Serial_NUM, so both SerialSimulationIO and g_Func_Serial need at
            // least that many entries. The separate loop at the end of the constructor uses
            // g_Func_Serial.Count instead.
            for (int i = 0; i < Common.Serial_NUM; i++)
            {
                m_SimulationData.SerialSimulationIO[i].SerialMode = flag;
                // Every receive format except 3 is treated as numeric.
                if (Common.g_Func_Serial[i].RecBaseData != 3)
                {
                    m_SimulationData.SerialSimulationIO[i].Serial_Value_Num = true;
                }
                else
                {
                    m_SimulationData.SerialSimulationIO[i].Serial_Value_Num = false;
                }
            }
            // Both are declared outside the row loop. flag2 is reset at the top of each row, while
            // flag3 is cleared only inside the OFF blocks, after its value has been read.
            bool flag2 = false;
            bool flag3 = false;
            // MonitorCancel is set to false before any row is built, so a true value left over
            // from earlier does not carry into this window.
            Common.MonitorCancel = false;
            // One pass covers outputs then flags: indexes below OUT_NUM address programOutData and
            // OUTMonitorIO, the rest are shifted down by OUT_NUM into the flag arrays. With
            // OUT_NUM = 16, i = 16 is flag 1.
            for (int i = 0; i < CommonData.OUT_NUM + CommonData.FLAG_NUM; i++)
            {
                // flag2 must be cleared for every program. It decides whether the ON1 switch
                // column is shrunk and whether the numeric ON2 panel is built, so a stale true
                // would carry one row's layout into the next.
                flag2 = false;
                // flag4 decides whether this program gets a row. Index i selects programOutData
                // for outputs, and programFlgData shifted down by OUT_NUM for flags.
                bool flag4 = false;
                if (i < CommonData.OUT_NUM)
                {
                    if (MainWindow.m_CommonData.programOutData[i].Enable)
                    {
                        flag4 = true;
                    }
                }
                else if (MainWindow.m_CommonData.programFlgData[i - CommonData.OUT_NUM].Enable)
                {
                    flag4 = true;
                }
                
                // Disabled programs get no row at all, so the row count and the odd/even shading
                // depend only on enabled programs' positions.
                if (flag4)
                {
                    // Each lamp starts with its own empty MonitorIO. A condition type that binds
                    // nothing still has a DataContext, and the lamp shows the default state
                    // instead of inheriting the window's monitorData.
                    UC_Debug uC_Debug = new UC_Debug();
                    uC_Debug.ON1_Lump_Func.DataContext = new MonitorIO();
                    uC_Debug.ON1_Lump.DataContext = new MonitorIO();
                    uC_Debug.ON2_Lump.DataContext = new MonitorIO();
                    uC_Debug.OFF2_Lump.DataContext = new MonitorIO();
                    // Back-reference from the row to this window, set before the row is added to
                    // either list.
                    uC_Debug.SimWin = this;
                    // Shading follows the program index, not the row position. Two adjacent
                    // enabled rows can share a background when a disabled program sits between
                    // them.
                    if (i % 2 > 0)
                    {
                        // The result of ColorChange_Html is cast to Brush, so the cast throws if
                        // any other type comes back. Rows with i = 1 or 3 are shaded, while i = 0
                        // and 2 keep the control's default background.
                        uC_Debug.Background = (Brush)CustomInputBox.ColorChange_Html("#f5f5f5");
                    }
                    // These placeholders are always replaced in one of the two branches below.
                    // They only exist so the variables are definitely assigned.
                    ProgramData programData = new ProgramData();
                    MonitorIO monitorIO = new MonitorIO();
                    MonitorIO monitorIO2 = new MonitorIO();
                    if (i < CommonData.OUT_NUM)
                    {
                        // programData, monitorIO and monitorIO2 are read by every later part of
                        // the row: ON2, timing, OFF items and pattern all come from these three.
                        programData = MainWindow.m_CommonData.programOutData[i];
                        monitorIO = MainWindow.m_CommonData.OUTMonitorIO[i];
                        // monitorIO2 is the ON-condition monitor for this output or flag. The
                        // numeric setting labels bind to it, so their highlight follows the ON
                        // condition rather than the output itself.
                        monitorIO2 = MainWindow.m_CommonData.OUTONConditionMonitorIO[i];
                        // Display numbers are 1-based while nID and the array index are 0-based.
                        // For example, index 0 is shown as OUT1.
                        uC_Debug.Output_Lump_txt.Text = FindResource("OUT").ToString() + (i + 1).ToString();
                        // The memo is appended on a second line only when it is non-empty, which
                        // avoids an empty "()" under the name.
                        if (MainWindow.m_CommonData.signalOUT[i].strMemo.Length != 0)
                        {
                            uC_Debug.Output_Lump_txt.Text = uC_Debug.Output_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalOUT[i].strMemo + ")";
                        }
                        // The output lamp always binds to the program's own monitor, so it follows
                        // the output or flag this row describes, whatever its conditions are.
                        uC_Debug.Output_Lump.DataContext = monitorIO;
                    }
                    else
                    {
                        // Flags are indexed i - OUT_NUM. With OUT_NUM = 16, i = 18 reads
                        // programFlgData[2] and is shown as FLAG3.
                        programData = MainWindow.m_CommonData.programFlgData[i - CommonData.OUT_NUM];
                        monitorIO = MainWindow.m_CommonData.FLAGMonitorIO[i - CommonData.OUT_NUM];
                        monitorIO2 = MainWindow.m_CommonData.FLAGONConditionMonitorIO[i - CommonData.OUT_NUM];
                        uC_Debug.Output_Lump_txt.Text = FindResource("FLAG").ToString() + (i - CommonData.OUT_NUM + 1).ToString();
                        if (MainWindow.m_CommonData.signalFLAG[i - CommonData.OUT_NUM].strMemo.Length != 0)
                        {
                            uC_Debug.Output_Lump_txt.Text = uC_Debug.Output_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalFLAG[i - CommonData.OUT_NUM].strMemo + ")";
                        }
                        uC_Debug.Output_Lump.DataContext = monitorIO;
                    }
                    // The index is set before the type switch because several branches read it,
                    // and some branches assign it again.
                    uC_Debug.ON1_Lump_Index = programData.selItemOnItem1.nID;
                    // Each nType value selects both the monitor array that nID indexes and the
                    // lamp layout. nID must be within the bounds of the array chosen here, or the
                    // lookup throws.
                    if (programData.selItemOnItem1.nType == 1)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        // The label is the IN resource text plus nID + 1, so nID 4 shows as IN5.
                        // signalIN[nID] and INMonitorIO[nID] both use the same 0-based nID.
                        uC_Debug.ON1_Lump_txt.Text = FindResource("IN").ToString() + (programData.selItemOnItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalIN[programData.selItemOnItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.ON1_Lump_txt.Text = uC_Debug.ON1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalIN[programData.selItemOnItem1.nID].strMemo + ")";
                        }
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.INMonitorIO[programData.selItemOnItem1.nID];
                    }
                    else if (programData.selItemOnItem1.nType == 2)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("OUT").ToString() + (programData.selItemOnItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalOUT[programData.selItemOnItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.ON1_Lump_txt.Text = uC_Debug.ON1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalOUT[programData.selItemOnItem1.nID].strMemo + ")";
                        }
                        // An output as ON condition binds to OUTMonitorIO[nID], so a row can show
                        // another output's live state as its trigger.
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.OUTMonitorIO[programData.selItemOnItem1.nID];
                    }
                    else if (programData.selItemOnItem1.nType == 3)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("FLAG").ToString() + (programData.selItemOnItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalFLAG[programData.selItemOnItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.ON1_Lump_txt.Text = uC_Debug.ON1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalFLAG[programData.selItemOnItem1.nID].strMemo + ")";
                        }
                        // A flag as ON condition reads FLAGMonitorIO directly with nID, without
                        // the OUT_NUM shift that the outer loop uses for i.
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.FLAGMonitorIO[programData.selItemOnItem1.nID];
                    }
                    else if (programData.selItemOnItem1.nType == 8)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("Ether").ToString() + (programData.selItemOnItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalETHER[programData.selItemOnItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.ON1_Lump_txt.Text = uC_Debug.ON1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalETHER[programData.selItemOnItem1.nID].strMemo + ")";
                        }
                        // Ether uses code 8 on the ON side. Its label and monitor both come from
                        // nID in the Ether arrays.
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.EtherMonitorIO[programData.selItemOnItem1.nID];
                    }
                    else if (programData.selItemOnItem1.nType == 9)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("TP").ToString() + (programData.selItemOnItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalTP[programData.selItemOnItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.ON1_Lump_txt.Text = uC_Debug.ON1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalTP[programData.selItemOnItem1.nID].strMemo + ")";
                        }
                        // TP uses code 9 on the ON side and binds TPMonitorIO[nID].
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.TPMonitorIO[programData.selItemOnItem1.nID];
                    }
                    else if (programData.selItemOnItem1.nType == 4)
                    {
                        // Multi and Free lamps are left clickable and show their extra label.
                        // Plain IN/OUT/FLAG lamps keep the control's default enabled state.
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Multi;
                        // MULTI is a fixed literal here, not a FindResource lookup, so it does not
                        // follow the resource dictionary. The ON2 branch for the same type uses
                        // the Multi resource instead.
                        uC_Debug.ON1_Lump_txt.Text = "MULTI" + (programData.selItemOnItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalMulti[programData.selItemOnItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.ON1_Lump_txt.Text = uC_Debug.ON1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalMulti[programData.selItemOnItem1.nID].strMemo + ")";
                        }
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.MultiMonitorIO[programData.selItemOnItem1.nID];
                        // ON1_Lump_Index is written again with the same nID assigned before the
                        // switch, so UC_Debug sees the same value either way.
                        uC_Debug.ON1_Lump.IsEnabled = true;
                        uC_Debug.ON1_Lump_Index = programData.selItemOnItem1.nID;
                        uC_Debug.lblON1.Visibility = System.Windows.Visibility.Visible;
                    }
                    else if (programData.selItemOnItem1.nType == 12)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Free;
                        // FREE is also a literal. Free uses code 12 here and is one of the types
                        // that read as match or mismatch further down.
                        uC_Debug.ON1_Lump_txt.Text = "FREE" + (programData.selItemOnItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalFREE[programData.selItemOnItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.ON1_Lump_txt.Text = uC_Debug.ON1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalFREE[programData.selItemOnItem1.nID].strMemo + ")";
                        }
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.FreeMonitorIO[programData.selItemOnItem1.nID];
                        uC_Debug.ON1_Lump.IsEnabled = true;
                        uC_Debug.ON1_Lump_Index = programData.selItemOnItem1.nID;
                        uC_Debug.lblON1.Visibility = System.Windows.Visibility.Visible;
                    }
                    else if (programData.selItemOnItem1.nType == 6)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        // RUN and INIT have no nID lookup and no memo. The lamp binds straight to
                        // the single RUN or INIT monitor that was cleared at the start.
                        uC_Debug.ON1_Lump_txt.Text = FindResource("RUN").ToString();
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.RUNMonitorIO;
                    }
                    else if (programData.selItemOnItem1.nType == 7)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump_txt.Text = "INIT";
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.INITMonitorIO;
                    }
                    else if (programData.selItemOnItem1.nType == 10)
                    {
                        // Timer, counter, serial, clock, TP clock and barcode conditions set
                        // flag2. They swap the plain lamp panel for the function panel and later
                        // get a numeric or text detail panel in the ON2 slot.
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Timer;
                        // Function types write their label to ON1_Lump_Func_txt rather than
                        // ON1_Lump_txt, because the plain panel is collapsed a few lines below.
                        uC_Debug.ON1_Lump_Func_txt.Text = "TMR" + (programData.selItemOnItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalTIMER[programData.selItemOnItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.ON1_Lump_Func_txt.Text = uC_Debug.ON1_Lump_Func_txt.Text + "\n(" + MainWindow.m_CommonData.signalTIMER[programData.selItemOnItem1.nID].strMemo + ")";
                        }
                        flag2 = true;
                        uC_Debug.ON1_Lump_Func.IsEnabled = true;
                        uC_Debug.ON1_Lump_Index = programData.selItemOnItem1.nID;
                        uC_Debug.ON1_panel_Func.Visibility = System.Windows.Visibility.Visible;
                        uC_Debug.ON1_Panel.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else if (programData.selItemOnItem1.nType == 11)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Counter;
                        uC_Debug.ON1_Lump_Func_txt.Text = "CNT" + (programData.selItemOnItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalCOUNTER[programData.selItemOnItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.ON1_Lump_Func_txt.Text = uC_Debug.ON1_Lump_Func_txt.Text + "\n(" + MainWindow.m_CommonData.signalCOUNTER[programData.selItemOnItem1.nID].strMemo + ")";
                        }
                        flag2 = true;
                        uC_Debug.ON1_Lump_Func.IsEnabled = true;
                        uC_Debug.ON1_Lump_Index = programData.selItemOnItem1.nID;
                        uC_Debug.ON1_panel_Func.Visibility = System.Windows.Visibility.Visible;
                        uC_Debug.ON1_Panel.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else if (programData.selItemOnItem1.nType == 13)
                    {
                        // The serial label is SER plus nID + 1, and the memo comes from
                        // signalSERIAL at the same 0-based nID.
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Serial;
                        uC_Debug.ON1_Lump_Func_txt.Text = "SER" + (programData.selItemOnItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalSERIAL[programData.selItemOnItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.ON1_Lump_Func_txt.Text = uC_Debug.ON1_Lump_Func_txt.Text + "\n(" + MainWindow.m_CommonData.signalSERIAL[programData.selItemOnItem1.nID].strMemo + ")";
                        }
                        flag2 = true;
                        uC_Debug.ON1_Lump_Func.IsEnabled = true;
                        uC_Debug.ON1_Lump_Index = programData.selItemOnItem1.nID;
                        // nData is cast to ValueData here, so a serial condition must always carry
                        // ValueData. A Not value of 2 reveals the negation marker on the ON2
                        // function panel.
                        if (((ValueData)programData.selItemOnItem1.nData).Not == 2)
                        {
                            // The negation marker lives on the ON2 function panel, where the
                            // serial comparison text is added later in this row.
                            uC_Debug.ON2_panel_Func_Not.Visibility = System.Windows.Visibility.Visible;
                        }
                        uC_Debug.ON1_panel_Func.Visibility = System.Windows.Visibility.Visible;
                        uC_Debug.ON1_Panel.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else if (programData.selItemOnItem1.nType == 18)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        // The serial and barcode error types bind to fixed single monitors and
                        // take their text from resources; nID is not read for any of them.
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.SerialCutMonitorIO;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("CutErr").ToString();
                    }
                    else if (programData.selItemOnItem1.nType == 20)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.SerialMechaMonitorIO;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("MechaErr").ToString();
                    }
                    else if (programData.selItemOnItem1.nType == 19)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.SerialTimeoutMonitorIO;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("TimeoutErr").ToString();
                    }
                    else if (programData.selItemOnItem1.nType == 31)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.SerialScanMonitorIO;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("シリアル受信").ToString();
                    }
                    else if (programData.selItemOnItem1.nType == 34)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.SerialCutErrMonitorIO;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("シリアル切り出し失敗").ToString();
                    }
                    else if (programData.selItemOnItem1.nType == 32)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.LogErrMonitorIO;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("ログエラー").ToString();
                    }
                    else if (programData.selItemOnItem1.nType == 33)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.BarcodeCutErrMonitorIO;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("バーコード切り出し失敗").ToString();
                    }
                    else if (programData.selItemOnItem1.nType == 28)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.BarcodeScanClearMonitorIO;
                        // Uses entry 0 of signalBarcodeClear for both name and memo. Type 35 below
                        // uses entry 1 of the same array.
                        uC_Debug.ON1_Lump_txt.Text = MainWindow.m_CommonData.signalBarcodeClear[0].strName + "\n(" + MainWindow.m_CommonData.signalBarcodeClear[0].strMemo + ")";
                    }
                    else if (programData.selItemOnItem1.nType == 35)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.BarcodeScanClear2MonitorIO;
                        uC_Debug.ON1_Lump_txt.Text = MainWindow.m_CommonData.signalBarcodeClear[1].strName + "\n(" + MainWindow.m_CommonData.signalBarcodeClear[1].strMemo + ")";
                    }
                    else if (programData.selItemOnItem1.nType == 29)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.BarcodeTextClearMonitorIO;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("バーコードテキストクリア").ToString();
                    }
                    else if (programData.selItemOnItem1.nType == 30)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.BarcodeWriteClearMonitorIO;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("バーコード登録クリア").ToString();
                    }
                    else if (programData.selItemOnItem1.nType == 33)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump.DataContext = MainWindow.m_CommonData.BarcodeCutErrMonitorIO;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("バーコード切り出し失敗").ToString();
                    }
                    else if (programData.selItemOnItem1.nType == 14)
                    {
                        // For a clock, the date monitor binds to ON1_Lump_Func rather than
                        // ON1_Lump, because the plain lamp panel is collapsed for this type.
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Jikoku;
                        uC_Debug.ON1_Lump_Func_txt.Text = FindResource("CLK").ToString() + (programData.selItemOnItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalJIKOKU[programData.selItemOnItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.ON1_Lump_Func_txt.Text = uC_Debug.ON1_Lump_Func_txt.Text + "\n(" + MainWindow.m_CommonData.signalJIKOKU[programData.selItemOnItem1.nID].strMemo + ")";
                        }
                        flag2 = true;
                        uC_Debug.ON1_Lump_Func.IsEnabled = true;
                        uC_Debug.ON1_Lump_Index = programData.selItemOnItem1.nID;
                        uC_Debug.ON1_Lump_Func.DataContext = MainWindow.m_CommonData.DateMonitorIO[programData.selItemOnItem1.nID];
                        uC_Debug.ON1_Lump_Func.IsEnabled = true;
                        uC_Debug.ON1_Lump_Index = programData.selItemOnItem1.nID;
                        uC_Debug.ON1_panel_Func.Visibility = System.Windows.Visibility.Visible;
                        uC_Debug.ON1_Panel.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else if (programData.selItemOnItem1.nType == 22)
                    {
                        // A TP clock binds ON1_Lump_Func to TPJikokuMonitorIO[nID] in the same way
                        // the clock case binds DateMonitorIO.
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.TPJikoku;
                        uC_Debug.ON1_Lump_Func_txt.Text = FindResource("TPCLK").ToString() + (programData.selItemOnItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalTPJIKOKU[programData.selItemOnItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.ON1_Lump_Func_txt.Text = uC_Debug.ON1_Lump_Func_txt.Text + "\n(" + MainWindow.m_CommonData.signalTPJIKOKU[programData.selItemOnItem1.nID].strMemo + ")";
                        }
                        flag2 = true;
                        uC_Debug.ON1_Lump_Func.IsEnabled = true;
                        uC_Debug.ON1_Lump_Index = programData.selItemOnItem1.nID;
                        uC_Debug.ON1_Lump_Func.DataContext = MainWindow.m_CommonData.TPJikokuMonitorIO[programData.selItemOnItem1.nID];
                        uC_Debug.ON1_Lump_Func.IsEnabled = true;
                        uC_Debug.ON1_Lump_Index = programData.selItemOnItem1.nID;
                        uC_Debug.ON1_panel_Func.Visibility = System.Windows.Visibility.Visible;
                        uC_Debug.ON1_Panel.Visibility = System.Windows.Visibility.Collapsed;
                        // The arrow cursor is set on TP clock lamps, while the other clickable
                        // lamps keep their own cursor.
                        uC_Debug.ON1_Lump_Func.Cursor = System.Windows.Input.Cursors.Arrow;
                        uC_Debug.clk.Cursor = System.Windows.Input.Cursors.Arrow;
                    }
                    else if (programData.selItemOnItem1.nType == 15)
                    {
                        // Barcode conditions come in two forms, distinguished only by whether the
                        // signal name contains "SER". The serial form takes its memo from
                        // signalSERIAL, and the other form takes it from signalBarcodeClear.
                        if (programData.selItemOnItem1.signalitem.strName.Contains("SER"))
                        {
                            // Both barcode forms report the Barcode IO type; only the label text
                            // and the memo source differ.
                            uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Barcode;
                            uC_Debug.ON1_Lump_Func_txt.Text = "SER" + (programData.selItemOnItem1.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalSERIAL[programData.selItemOnItem1.nID].strMemo.Length != 0)
                            {
                                uC_Debug.ON1_Lump_Func_txt.Text = uC_Debug.ON1_Lump_Func_txt.Text + "\n(" + MainWindow.m_CommonData.signalSERIAL[programData.selItemOnItem1.nID].strMemo + ")";
                            }
                            flag2 = true;
                            uC_Debug.ON1_Lump_Func.IsEnabled = true;
                            uC_Debug.ON1_Lump_Index = programData.selItemOnItem1.nID;
                            uC_Debug.ON1_panel_Func.Visibility = System.Windows.Visibility.Visible;
                            uC_Debug.ON1_Panel.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        else
                        {
                            uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Barcode;
                            // Here nID indexes signalBarcodeClear, and the memo is wrapped in
                            // parentheses without first checking its length.
                            uC_Debug.ON1_Lump_Func_txt.Text = FindResource("Barcode").ToString() + "\n(" + MainWindow.m_CommonData.signalBarcodeClear[programData.selItemOnItem1.nID].strMemo + ")";
                            flag2 = true;
                            uC_Debug.ON1_Lump_Func.IsEnabled = true;
                            // Unlike the serial form, this form also enables the plain ON1_Lump,
                            // which stays collapsed together with ON1_Panel.
                            uC_Debug.ON1_Lump.IsEnabled = true;
                            uC_Debug.ON1_Lump_Index = programData.selItemOnItem1.nID;
                            uC_Debug.ON1_panel_Func.Visibility = System.Windows.Visibility.Visible;
                            uC_Debug.ON1_Panel.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                    else if (programData.selItemOnItem1.nType == 16)
                    {
                        // Types 16, 17 and 21 set only a label. Their lamp keeps the empty
                        // MonitorIO given at the start of the row, so it shows the default state.
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("周期").ToString();
                    }
                    else if (programData.selItemOnItem1.nType == 17)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("信号変化").ToString();
                    }
                    else if (programData.selItemOnItem1.nType == 21)
                    {
                        uC_Debug.ON1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.ON1_Lump_txt.Text = FindResource("BarScan").ToString();
                    }
                    // Function-type conditions have no ON/OFF switch, so the switch column is
                    // given zero width instead of being hidden. This keeps the grid columns
                    // aligned.
                    if (flag2)
                    {
                        uC_Debug.ON1_ONOFF.Width = 0;
                    }
                    else if ((SelectedItem.OnSelSwitchType1)programData.selItemOnItem1.nData == SelectedItem.OnSelSwitchType1.On)
                    {
                        // Free items read as match or mismatch instead of ON or OFF. An nData that
                        // is neither On nor Off leaves the switch content unchanged.
                        if (programData.selItemOnItem1.nType == 12 || programData.selItemOnItem1.nType == 15)
                        {
                            uC_Debug.ON1_ONOFF.Content = FindResource("一致").ToString();
                        }
                        else
                        {
                            uC_Debug.ON1_ONOFF.Content = FindResource("ON").ToString();
                        }
                    }
                    else if ((SelectedItem.OnSelSwitchType1)programData.selItemOnItem1.nData == SelectedItem.OnSelSwitchType1.Off)
                    {
                        if (programData.selItemOnItem1.nType == 12 || programData.selItemOnItem1.nType == 15)
                        {
                            uC_Debug.ON1_ONOFF.Content = FindResource("不一致").ToString();
                        }
                        else
                        {
                            uC_Debug.ON1_ONOFF.Content = FindResource("OFF").ToString();
                        }
                    }
                    // For function conditions, the second ON slot is reused to show the comparison
                    // setting. The real ON2 lamp and switch are collapsed to zero width.
                    if (flag2)
                    {
                        // text holds the finished setting description, so the same string can go
                        // into Setting_Label or, when a register operand is involved,
                        // Setting_Label_l.
                        string text = "";
                        if (programData.selItemOnItem1.nType == 10)
                        {
                            uC_Debug.ON2_Lump.Width = 0;
                            uC_Debug.ON2_ONOFF.Width = 0;
                            // main_str is appended as a unit after each operand. For example,
                            // Value1 = 5 with a main_str of "s" shows as "5s".
                            string main_str = programData.selItemOnItem1.Tima.Main_str;
                            ValueData valueData = (ValueData)programData.selItemOnItem1.nData;
                            string text2 = "";
                            string text3 = "";
                            // Value type 0 is a literal number. Types 1/2 name a TP decimal
                            // register and types 3/4 an Ether decimal register by Id, and any
                            // other type leaves the text empty.
                            if (valueData.Value1.Type == 0)
                            {
                                // A literal uses the value's default ToString, so no fixed decimal
                                // count is applied, unlike the serial case, which formats with
                                // Digit.
                                text3 = valueData.Value1.Value.ToString();
                            }
                            else if (valueData.Value1.Type == 2 || valueData.Value1.Type == 1)
                            {
                                // Id must fall within signalTPSHOSU. Only the register's name is
                                // shown, not its current value.
                                text3 = MainWindow.m_CommonData.signalTPSHOSU[valueData.Value1.Id].strName;
                            }
                            else if (valueData.Value1.Type == 4 || valueData.Value1.Type == 3)
                            {
                                text3 = MainWindow.m_CommonData.signalEtherSHOSU[valueData.Value1.Id].strName;
                            }
                            string text4 = "";
                            if (valueData.Value2.Type == 0)
                            {
                                text4 = valueData.Value2.Value.ToString();
                            }
                            else if (valueData.Value2.Type == 1 || valueData.Value2.Type == 2)
                            {
                                text4 = MainWindow.m_CommonData.signalTPSHOSU[valueData.Value2.Id].strName;
                            }
                            else if (valueData.Value2.Type == 3 || valueData.Value2.Type == 4)
                            {
                                text4 = MainWindow.m_CommonData.signalEtherSHOSU[valueData.Value2.Id].strName;
                            }
                            // Symbol1 values 2 and 3 form a range when Symbol2 is non-zero, for
                            // example "5s <= value < 10s". Without Symbol2 they fall back to a
                            // single comparison using symbol entries 5 or 4.
                            if (valueData.Symbol1 == 3 || valueData.Symbol1 == 2)
                            {
                                if (valueData.Symbol2 != 0)
                                {
                                    // Worked example: Symbol1 = 2, Symbol2 = 3, Value1 = 5 and
                                    // Value2 = 10 give "5", unit, element 0 of symbol 2's strName,
                                    // the 値 resource, element 0 of symbol 3's strName, "10", unit.
                                    text2 = text3 + main_str + " " + MainWindow.m_CommonData.ValueItemSymbol[valueData.Symbol1].strName[0] + " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[valueData.Symbol2].strName[0] + " " + text4 + main_str;
                                }
                                else if (valueData.Symbol1 == 3)
                                {
                                    // With no second bound, Symbol1 3 is shown with symbol entry 5
                                    // and the operand moves to the right. Symbol1 = 3 and Value1 =
                                    // 5 give the 値 resource, entry 5's first element, "5" and the
                                    // unit.
                                    text2 = FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[5].strName[0] + " " + text3 + main_str;
                                }
                                else
                                {
                                    // Symbol1 2 alone is shown with entry 4, in the same
                                    // value-first order as the line above.
                                    text2 = FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[4].strName[0] + " " + text3 + main_str;
                                }
                            }
                            else if (valueData.Symbol1 == 1 || valueData.Symbol1 == 6)
                            {
                                // Symbols 1 and 6 display their own entry, while 5 and 4 below
                                // borrow entries 3 and 2. A Symbol1 outside 1..6 leaves text2
                                // empty, so the label shows nothing.
                                text2 = " " + FindResource("値").ToString() + MainWindow.m_CommonData.ValueItemSymbol[valueData.Symbol1].strName[0] + " " + text3 + main_str;
                            }
                            else if (valueData.Symbol1 == 5)
                            {
                                text2 = " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[3].strName[0] + " " + text3 + main_str;
                            }
                            else if (valueData.Symbol1 == 4)
                            {
                                text2 = FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[2].strName[0] + " " + text3 + main_str;
                            }
                            text = text2;
                            Debug_OnNumericalData debug_OnNumericalData = new Debug_OnNumericalData();
                            debug_OnNumericalData.Setting_Label.Content = text;
                            // nID selects this timer's TimerMonitor entry, and the Timer binding
                            // set a few lines below resolves against it.
                            debug_OnNumericalData.NowValue.DataContext = MainWindow.m_CommonData.TimerMonitor[programData.selItemOnItem1.nID];
                            // Timer values are shown with one decimal place, for example 2.5.
                            debug_OnNumericalData.NowValue.ContentStringFormat = "{0:F1}";
                            debug_OnNumericalData.Setting_Label.DataContext = monitorIO2;
                            // This compares the runtime type's simple name, so an instance of a
                            // type derived from ValueData would pass the cast above but skip this
                            // block.
                            if (programData.selItemOnItem1.nData.GetType().Name == "ValueData")
                            {
                                ValueData valueData2 = (ValueData)programData.selItemOnItem1.nData;
                                // The check border applies only when every operand is a fixed
                                // number. If any operand comes from a TP or Ether register, the
                                // wider label is shown instead and the check border is hidden.
                                if (valueData2.Value1.Type != 0 || (valueData2.Symbol2 != 0 && valueData2.Value2.Type != 0))
                                {
                                    // CheckBorder and Setting_Label are collapsed, not hidden, so
                                    // they take no space while Setting_Label_l shows the same
                                    // text.
                                    debug_OnNumericalData.CheckBorder.Visibility = System.Windows.Visibility.Collapsed;
                                    debug_OnNumericalData.Setting_Label.Visibility = System.Windows.Visibility.Collapsed;
                                    debug_OnNumericalData.Setting_Label_l.Content = text;
                                    debug_OnNumericalData.Setting_Label_l.Visibility = System.Windows.Visibility.Visible;
                                }
                            }
                            // The binding is set after DataContext, so "Timer" resolves against
                            // this timer's monitor entry.
                            debug_OnNumericalData.NowValue.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("Timer"));
                            // The numeric panel goes into ON2_panel_Func and the ordinary
                            // ON2_panel is collapsed, so only the comparison setting appears in
                            // the second slot.
                            uC_Debug.ON2_panel_Func.Children.Add(debug_OnNumericalData);
                            uC_Debug.ON2_panel.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        else if (programData.selItemOnItem1.nType == 11)
                        {
                            // Counters follow the timer layout but show integer-register names and
                            // use the 回 resource as the unit after each operand.
                            uC_Debug.ON2_Lump.Width = 0;
                            uC_Debug.ON2_ONOFF.Width = 0;
                            ValueData valueData3 = (ValueData)programData.selItemOnItem1.nData;
                            string text5 = "";
                            string text6 = "";
                            if (valueData3.Value1.Type == 0)
                            {
                                text6 = valueData3.Value1.Value.ToString();
                            }
                            else if (valueData3.Value1.Type == 2 || valueData3.Value1.Type == 1)
                            {
                                // Counters compare against integer registers (SEISU), while timers
                                // and serial compare against decimal registers (SHOSU). The Id
                                // must index the matching list.
                                text6 = MainWindow.m_CommonData.signalTPSEISU[valueData3.Value1.Id].strName;
                            }
                            else if (valueData3.Value1.Type == 4 || valueData3.Value1.Type == 3)
                            {
                                text6 = MainWindow.m_CommonData.signalEtherSEISU[valueData3.Value1.Id].strName;
                            }
                            string text7 = "";
                            if (valueData3.Value2.Type == 0)
                            {
                                text7 = valueData3.Value2.Value.ToString();
                            }
                            else if (valueData3.Value2.Type == 1 || valueData3.Value2.Type == 2)
                            {
                                text7 = MainWindow.m_CommonData.signalTPSEISU[valueData3.Value2.Id].strName;
                            }
                            else if (valueData3.Value2.Type == 3 || valueData3.Value2.Type == 4)
                            {
                                text7 = MainWindow.m_CommonData.signalEtherSEISU[valueData3.Value2.Id].strName;
                            }
                            if (valueData3.Symbol1 == 3 || valueData3.Symbol1 == 2)
                            {
                                if (valueData3.Symbol2 != 0)
                                {
                                    // Worked example: Symbol1 = 3, Symbol2 = 2, Value1 = 1 and
                                    // Value2 = 9 give "1", 回, symbol 3's entry, 値, symbol 2's
                                    // entry, "9", 回.
                                    text5 = text6 + FindResource("回").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[valueData3.Symbol1].strName[0] + " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[valueData3.Symbol2].strName[0] + " " + text7 + FindResource("回").ToString();
                                }
                                else if (valueData3.Symbol1 == 3)
                                {
                                    text5 = FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[5].strName[0] + " " + text6 + FindResource("回").ToString();
                                }
                                else
                                {
                                    text5 = FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[4].strName[0] + " " + text6 + FindResource("回").ToString();
                                }
                            }
                            else if (valueData3.Symbol1 == 1 || valueData3.Symbol1 == 6)
                            {
                                text5 = " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[valueData3.Symbol1].strName[0] + " " + text6 + FindResource("回").ToString();
                            }
                            else if (valueData3.Symbol1 == 5)
                            {
                                text5 = " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[3].strName[0] + " " + text6 + FindResource("回").ToString();
                            }
                            else if (valueData3.Symbol1 == 4)
                            {
                                text5 = FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[2].strName[0] + " " + text6 + FindResource("回").ToString();
                            }
                            text = text5;
                            Debug_OnNumericalData debug_OnNumericalData2 = new Debug_OnNumericalData();
                            debug_OnNumericalData2.Setting_Label.Content = text;
                            // CountMonitor[nID] is this counter's monitor. nID must lie within the
                            // COUNTER_NUM entries that were cleared at the top.
                            debug_OnNumericalData2.NowValue.DataContext = MainWindow.m_CommonData.CountMonitor[programData.selItemOnItem1.nID];
                            // The counter binds "Count" with no format string, so it shows as a
                            // whole number.
                            debug_OnNumericalData2.NowValue.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("Count"));
                            debug_OnNumericalData2.Setting_Label.DataContext = monitorIO2;
                            if (programData.selItemOnItem1.nData.GetType().Name == "ValueData")
                            {
                                ValueData valueData4 = (ValueData)programData.selItemOnItem1.nData;
                                // Same rule as the timer: any register operand switches the
                                // display to the wide Setting_Label_l and hides the check border.
                                if (valueData4.Value1.Type != 0 || (valueData4.Symbol2 != 0 && valueData4.Value2.Type != 0))
                                {
                                    debug_OnNumericalData2.CheckBorder.Visibility = System.Windows.Visibility.Collapsed;
                                    debug_OnNumericalData2.Setting_Label.Visibility = System.Windows.Visibility.Collapsed;
                                    debug_OnNumericalData2.Setting_Label_l.Content = text;
                                    debug_OnNumericalData2.Setting_Label_l.Visibility = System.Windows.Visibility.Visible;
                                }
                            }
                            uC_Debug.ON2_panel_Func.Children.Add(debug_OnNumericalData2);
                            uC_Debug.ON2_panel.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        else if (programData.selItemOnItem1.nType == 13)
                        {
                            uC_Debug.ON2_Lump.Width = 0;
                            uC_Debug.ON2_ONOFF.Width = 0;
                            // Serial comparisons use decimal registers like timers, but each
                            // literal carries its own Digit count for formatting.
                            ValueData valueData5 = (ValueData)programData.selItemOnItem1.nData;
                            string text8 = "";
                            string text9 = "";
                            if (valueData5.Value1.Type == 0)
                            {
                                // Literal serial values are formatted with their own Digit count.
                                // For example, Digit 2 turns 3.14159 into "3.14".
                                text9 += valueData5.Value1.Value.ToString("F" + valueData5.Value1.Digit.ToString());
                            }
                            else if (valueData5.Value1.Type == 1 || valueData5.Value1.Type == 2)
                            {
                                text9 += MainWindow.m_CommonData.signalTPSHOSU[valueData5.Value1.Id].strName;
                            }
                            else if (valueData5.Value1.Type == 3 || valueData5.Value1.Type == 4)
                            {
                                text9 += MainWindow.m_CommonData.signalEtherSHOSU[valueData5.Value1.Id].strName;
                            }
                            string text10 = "";
                            if (valueData5.Value2.Type == 0)
                            {
                                // Value2 is formatted the same way. Digit 0 builds "F0", so a
                                // value of 2.6 shows as "3".
                                text10 += valueData5.Value2.Value.ToString("F" + valueData5.Value2.Digit.ToString());
                            }
                            else if (valueData5.Value2.Type == 1 || valueData5.Value2.Type == 2)
                            {
                                text10 += MainWindow.m_CommonData.signalTPSHOSU[valueData5.Value2.Id].strName;
                            }
                            else if (valueData5.Value2.Type == 3 || valueData5.Value2.Type == 4)
                            {
                                text10 += MainWindow.m_CommonData.signalEtherSHOSU[valueData5.Value2.Id].strName;
                            }
                            if (valueData5.Symbol1 == 3 || valueData5.Symbol1 == 2)
                            {
                                if (valueData5.Symbol2 != 0)
                                {
                                    // Serial text has no unit after the operands; otherwise the
                                    // range and single-comparison forms match the timer case.
                                    text8 = text9 + " " + MainWindow.m_CommonData.ValueItemSymbol[valueData5.Symbol1].strName[0] + " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[valueData5.Symbol2].strName[0] + " " + text10;
                                }
                                else if (valueData5.Symbol1 == 3)
                                {
                                    text8 = FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[5].strName[0] + " " + text9;
                                }
                                else
                                {
                                    text8 = FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[4].strName[0] + " " + text9;
                                }
                            }
                            else if (valueData5.Symbol1 == 1 || valueData5.Symbol1 == 6)
                            {
                                text8 = " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[valueData5.Symbol1].strName[0] + " " + text9;
                            }
                            else if (valueData5.Symbol1 == 5)
                            {
                                text8 = " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[3].strName[0] + " " + text9;
                            }
                            else if (valueData5.Symbol1 == 4)
                            {
                                text8 = " " + FindResource("値").ToString() + " " + MainWindow.m_CommonData.ValueItemSymbol[2].strName[0] + " " + text9;
                            }
                            text = text8;
                            Debug_OnNumericalData debug_OnNumericalData3 = new Debug_OnNumericalData();
                            debug_OnNumericalData3.Setting_Label.Content = text;
                            // SerialMonitor[nID] supplies the live value. nID must be below
                            // SERIAL_NUM, the bound used when these monitors were zeroed.
                            debug_OnNumericalData3.NowValue.DataContext = MainWindow.m_CommonData.SerialMonitor[programData.selItemOnItem1.nID];
                            // Serial values use five decimal places, whatever Digit is set to.
                            debug_OnNumericalData3.NowValue.ContentStringFormat = "{0:F5}";
                            // Binds to Value, the property the constructor zeroed for every serial
                            // monitor.
                            debug_OnNumericalData3.NowValue.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("Value"));
                            debug_OnNumericalData3.Setting_Label.DataContext = monitorIO2;
                            if (programData.selItemOnItem1.nData.GetType().Name == "ValueData")
                            {
                                ValueData valueData6 = (ValueData)programData.selItemOnItem1.nData;
                                if (valueData6.Value1.Type != 0 || (valueData6.Symbol2 != 0 && valueData6.Value2.Type != 0))
                                {
                                    debug_OnNumericalData3.CheckBorder.Visibility = System.Windows.Visibility.Collapsed;
                                    debug_OnNumericalData3.Setting_Label.Visibility = System.Windows.Visibility.Collapsed;
                                    debug_OnNumericalData3.Setting_Label_l.Content = text;
                                    debug_OnNumericalData3.Setting_Label_l.Visibility = System.Windows.Visibility.Visible;
                                }
                            }
                            uC_Debug.ON2_panel_Func.Children.Add(debug_OnNumericalData3);
                            uC_Debug.ON2_panel.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        else if (programData.selItemOnItem1.nType == 14)
                        {
                            // A clock condition also collapses the ON2 lamp and switch to zero
                            // width before adding its text-only panel.
                            uC_Debug.ON2_Lump.Width = 0;
                            uC_Debug.ON2_ONOFF.Width = 0;
                            // Clock conditions reset the lamp contexts to fresh monitors. This
                            // drops any binding made earlier in this row, so those lamps show the
                            // default state.
                            uC_Debug.ON1_Lump.DataContext = new MonitorIO();
                            uC_Debug.ON2_Lump.DataContext = new MonitorIO();
                            uC_Debug.OFF2_Lump.DataContext = new MonitorIO();
                            // The TextBlock is built in code and added to ON2_panel_Func, so it is
                            // reached through that panel's Children collection. Its text comes
                            // from Common.g_Func_Clock[nID], a different collection from
                            // DateMonitorIO, so both need an entry at that index.
                            System.Windows.Controls.TextBlock textBlock = new System.Windows.Controls.TextBlock();
                            textBlock.Name = "txt";
                            // Only the clock's configured text is shown; there is no live value in
                            // this panel.
                            textBlock.Text = Common.g_Func_Clock[programData.selItemOnItem1.nID].Set_Text.Main_str;
                            textBlock.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                            textBlock.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                            uC_Debug.ON2_panel_Func.Children.Add(textBlock);
                            uC_Debug.ON2_panel.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        else if (programData.selItemOnItem1.nType == 22)
                        {
                            // TP clock conditions reset the lamp contexts like the clock case but
                            // add no detail panel, so ON2_panel_Func stays empty.
                            uC_Debug.ON2_Lump.Width = 0;
                            uC_Debug.ON2_ONOFF.Width = 0;
                            uC_Debug.ON1_Lump.DataContext = new MonitorIO();
                            uC_Debug.ON2_Lump.DataContext = new MonitorIO();
                            uC_Debug.OFF2_Lump.DataContext = new MonitorIO();
                            uC_Debug.ON2_panel.Visibility = System.Windows.Visibility.Collapsed;
                        }
                        else if (programData.selItemOnItem1.nType == 15)
                        {
                            uC_Debug.ON2_Lump.Width = 0;
                            uC_Debug.ON2_ONOFF.Width = 0;
                            // A barcode condition must carry BarcodeData in nData; the cast throws
                            // otherwise.
                            BarcodeData barcodeData = (BarcodeData)programData.selItemOnItem1.nData;
                            // A Value1 Type of 0 is a literal; any other type is shown as a
                            // register label with a 1-based number.
                            if (barcodeData.Value1.Type == 0)
                            {
                                // Symbol 0 is a single value and symbol 1 a range "A ～ B". The
                                // upper bound can be a literal, a TP integer (type 1) or an Ether
                                // integer (type 3), and register numbers are shown 1-based.
                                if (barcodeData.Symbol == 0)
                                {
                                    // Symbol 0 with Value1 = 123 gives "123". A Symbol other than
                                    // 0 or 1 leaves text empty.
                                    text = barcodeData.Value1.Value.ToString();
                                }
                                else if (barcodeData.Symbol == 1)
                                {
                                    // Symbol 1 with Value1 = 100 and a literal Value2 = 200 gives
                                    // "100", the ～ resource, then "200".
                                    text = barcodeData.Value1.Value.ToString() + " " + FindResource("～").ToString() + " ";
                                    if (barcodeData.Value2.Type == 0)
                                    {
                                        text += barcodeData.Value2.Value.ToString();
                                    }
                                    else if (barcodeData.Value2.Type == 1)
                                    {
                                        // Register Ids are 0-based, so Id 4 shows as 5 after the
                                        // resource text.
                                        text = text + FindResource("TP整数").ToString() + (barcodeData.Value2.Id + 1).ToString();
                                    }
                                    else if (barcodeData.Value2.Type == 3)
                                    {
                                        text = text + FindResource("Ether整数").ToString() + (barcodeData.Value2.Id + 1).ToString();
                                    }
                                }
                            }
                            else if (barcodeData.Symbol == 0)
                            {
                                // A non-literal lower bound is shown as the TP整数 resource text
                                // plus Id + 1, so Id 0 appears as 1.
                                text = FindResource("TP整数").ToString() + (barcodeData.Value1.Id + 1).ToString();
                            }
                            else if (barcodeData.Symbol == 1)
                            {
                                text = FindResource("TP整数").ToString() + (barcodeData.Value1.Id + 1).ToString() + " ～ ";
                                if (barcodeData.Value2.Type == 0)
                                {
                                    text += barcodeData.Value2.Value.ToString();
                                }
                                else if (barcodeData.Value2.Type == 1)
                                {
                                    text = text + FindResource("TP整数").ToString() + (barcodeData.Value2.Id + 1).ToString();
                                }
                                else if (barcodeData.Value2.Type == 3)
                                {
                                    text = text + FindResource("Ether整数").ToString() + (barcodeData.Value2.Id + 1).ToString();
                                }
                            }
                            Debug_OnNumericalData debug_OnNumericalData4 = new Debug_OnNumericalData();
                            // The first grid row is set to zero star height, so the current-value
                            // row collapses and only the setting and match labels remain.
                            debug_OnNumericalData4.gridRow.RowDefinitions[0].Height = new System.Windows.GridLength(0.0, System.Windows.GridUnitType.Star);
                            // NowValue gets an empty MonitorIO and is collapsed, because a barcode
                            // comparison has no running value to show.
                            debug_OnNumericalData4.NowValue.DataContext = new MonitorIO();
                            debug_OnNumericalData4.NowValue.Visibility = System.Windows.Visibility.Collapsed;
                            debug_OnNumericalData4.Setting_Label.Content = text;
                            debug_OnNumericalData4.Setting_Label.DataContext = monitorIO2;
                            if (programData.selItemOnItem1.nData.GetType().Name == "BarcodeData")
                            {
                                BarcodeData barcodeData2 = (BarcodeData)programData.selItemOnItem1.nData;
                                // Uses Symbol in place of Symbol2. A range (Symbol != 0) with a
                                // register upper bound, or any register lower bound, switches the
                                // display to the wide label.
                                if (barcodeData2.Value1.Type != 0 || (barcodeData2.Symbol != 0 && barcodeData2.Value2.Type != 0))
                                {
                                    debug_OnNumericalData4.CheckBorder.Visibility = System.Windows.Visibility.Collapsed;
                                    debug_OnNumericalData4.Setting_Label.Visibility = System.Windows.Visibility.Collapsed;
                                    debug_OnNumericalData4.Setting_Label_l.Content = text;
                                    debug_OnNumericalData4.Setting_Label_l.Visibility = System.Windows.Visibility.Visible;
                                }
                            }
                            // SwitchOnOff 1 shows the match label and 2 the mismatch label. Other
                            // values leave the label at its default content.
                            if (barcodeData.SwitchOnOff == 1)
                            {
                                debug_OnNumericalData4.Match_Label.Content = FindResource("一致").ToString();
                            }
                            else if (barcodeData.SwitchOnOff == 2)
                            {
                                debug_OnNumericalData4.Match_Label.Content = FindResource("不一致").ToString();
                            }
                            // Added last, after its labels and visibility are set, then the plain
                            // ON2 panel is collapsed as in the other function types.
                            uC_Debug.ON2_panel_Func.Children.Add(debug_OnNumericalData4);
                            uC_Debug.ON2_panel.Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                    else if (programData.selItemOnConnect.nType == 0)
                    {
                        // Hidden rather than Collapsed keeps the AND/OR label, ON2 lamp and switch
                        // taking up their space, so rows with and without a second condition keep
                        // the same column layout.
                        uC_Debug.ON_AndOr.Visibility = System.Windows.Visibility.Hidden;
                        uC_Debug.ON2_Lump.Visibility = System.Windows.Visibility.Hidden;
                        uC_Debug.ON2_ONOFF.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if (programData.selItemOnConnect.nType == 1)
                    {
                        // Connection types 1 and 2 only set the connector text; ON2 itself is
                        // filled in the block below.
                        uC_Debug.ON_AndOr.Content = FindResource("AND").ToString();
                    }
                    else if (programData.selItemOnConnect.nType == 2)
                    {
                        uC_Debug.ON_AndOr.Content = FindResource("OR").ToString();
                    }
                    // When ON1 is a function type, the connection type is still read here. The ON2
                    // lamp data can still be set even though its panel was collapsed above.
                    if (programData.selItemOnConnect.nType != 0)
                    {
                        // ON2 uses the same type codes as ON1 for the shared items, and its index
                        // is set before the switch for the same reason.
                        uC_Debug.ON2_Lump_Index = programData.selItemOnItem2.nID;
                        if (programData.selItemOnItem2.nType == 1)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("IN").ToString() + (programData.selItemOnItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalIN[programData.selItemOnItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.ON2_Lump_txt.Text = uC_Debug.ON2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalIN[programData.selItemOnItem2.nID].strMemo + ")";
                            }
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.INMonitorIO[programData.selItemOnItem2.nID];
                        }
                        else if (programData.selItemOnItem2.nType == 2)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("OUT").ToString() + (programData.selItemOnItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalOUT[programData.selItemOnItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.ON2_Lump_txt.Text = uC_Debug.ON2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalOUT[programData.selItemOnItem2.nID].strMemo + ")";
                            }
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.OUTMonitorIO[programData.selItemOnItem2.nID];
                        }
                        else if (programData.selItemOnItem2.nType == 3)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("FLAG").ToString() + (programData.selItemOnItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalFLAG[programData.selItemOnItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.ON2_Lump_txt.Text = uC_Debug.ON2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalFLAG[programData.selItemOnItem2.nID].strMemo + ")";
                            }
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.FLAGMonitorIO[programData.selItemOnItem2.nID];
                        }
                        else if (programData.selItemOnItem2.nType == 8)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("Ether").ToString() + (programData.selItemOnItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalETHER[programData.selItemOnItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.ON2_Lump_txt.Text = uC_Debug.ON2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalETHER[programData.selItemOnItem2.nID].strMemo + ")";
                            }
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.EtherMonitorIO[programData.selItemOnItem2.nID];
                        }
                        else if (programData.selItemOnItem2.nType == 9)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("TP").ToString() + (programData.selItemOnItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalTP[programData.selItemOnItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.ON2_Lump_txt.Text = uC_Debug.ON2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalTP[programData.selItemOnItem2.nID].strMemo + ")";
                            }
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.TPMonitorIO[programData.selItemOnItem2.nID];
                        }
                        else if (programData.selItemOnItem2.nType == 4)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Multi;
                            // Here the Multi and Free labels come from resources, unlike the
                            // literal MULTI and FREE used in the ON1 position.
                            uC_Debug.ON2_Lump_txt.Text = FindResource("Multi").ToString() + (programData.selItemOnItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalMulti[programData.selItemOnItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.ON2_Lump_txt.Text = uC_Debug.ON2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalMulti[programData.selItemOnItem2.nID].strMemo + ")";
                            }
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.MultiMonitorIO[programData.selItemOnItem2.nID];
                            uC_Debug.ON2_Lump.IsEnabled = true;
                            uC_Debug.ON2_Lump_Index = programData.selItemOnItem2.nID;
                            uC_Debug.lblON2.Visibility = System.Windows.Visibility.Visible;
                        }
                        else if (programData.selItemOnItem2.nType == 12)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Free;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("Free").ToString() + (programData.selItemOnItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalFREE[programData.selItemOnItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.ON2_Lump_txt.Text = uC_Debug.ON2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalFREE[programData.selItemOnItem2.nID].strMemo + ")";
                            }
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.FreeMonitorIO[programData.selItemOnItem2.nID];
                            uC_Debug.ON2_Lump.IsEnabled = true;
                            uC_Debug.ON2_Lump_Index = programData.selItemOnItem2.nID;
                            uC_Debug.lblON2.Visibility = System.Windows.Visibility.Visible;
                        }
                        else if (programData.selItemOnItem2.nType == 18)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            // As in ON1, the error types bind fixed single monitors and take no
                            // nID.
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.SerialCutMonitorIO;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("CutErr").ToString();
                        }
                        else if (programData.selItemOnItem2.nType == 20)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.SerialMechaMonitorIO;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("MechaErr").ToString();
                        }
                        else if (programData.selItemOnItem2.nType == 19)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.SerialTimeoutMonitorIO;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("TimeoutErr").ToString();
                        }
                        else if (programData.selItemOnItem2.nType == 31)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.SerialScanMonitorIO;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("シリアル受信").ToString();
                        }
                        else if (programData.selItemOnItem2.nType == 6)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("RUN").ToString();
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.RUNMonitorIO;
                        }
                        else if (programData.selItemOnItem2.nType == 7)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            // INIT uses the resource lookup here, where the ON1 branch writes the
                            // literal "INIT".
                            uC_Debug.ON2_Lump_txt.Text = FindResource("INIT").ToString();
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.INITMonitorIO;
                        }
                        else if (programData.selItemOnItem2.nType == 10)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Timer;
                            // A timer in the ON2 position shows its command text followed by a
                            // seconds unit. The counter shows a count unit and the serial no unit.
                            uC_Debug.ON2_Lump_txt.Text = FindResource("TimeoutErr").ToString() + " = " + MainWindow.m_CommonData.signalTIMER[programData.selItemOnItem2.nID].strCommand + this.FindResource("秒").ToString();
                            // Timer, counter and serial in ON2 are enabled lamps with their index
                            // set but no DataContext, so the lamp keeps its empty monitor.
                            uC_Debug.ON2_Lump.IsEnabled = true;
                            uC_Debug.ON2_Lump_Index = programData.selItemOnItem2.nID;
                        }
                        else if (programData.selItemOnItem2.nType == 11)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Counter;
                            // Worked example: a strCommand of "10" gives the 値 resource, " = ",
                            // "10", then 回.
                            uC_Debug.ON2_Lump_txt.Text = FindResource("値").ToString() + " = " + MainWindow.m_CommonData.signalCOUNTER[programData.selItemOnItem2.nID].strCommand + FindResource("回").ToString();
                            uC_Debug.ON2_Lump.IsEnabled = true;
                            uC_Debug.ON2_Lump_Index = programData.selItemOnItem2.nID;
                        }
                        else if (programData.selItemOnItem2.nType == 13)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Serial;
                            // The serial text ends with strCommand itself; no unit resource is
                            // appended.
                            uC_Debug.ON2_Lump_txt.Text = FindResource("値").ToString() + " = " + MainWindow.m_CommonData.signalSERIAL[programData.selItemOnItem2.nID].strCommand;
                            uC_Debug.ON2_Lump.IsEnabled = true;
                            uC_Debug.ON2_Lump_Index = programData.selItemOnItem2.nID;
                        }
                        else if (programData.selItemOnItem2.nType == 14)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            // A clock in ON2 shows its strCommand and binds to the same
                            // DateMonitorIO entry an ON1 clock lamp would use.
                            uC_Debug.ON2_Lump_txt.Text = MainWindow.m_CommonData.signalJIKOKU[programData.selItemOnItem2.nID].strCommand;
                            uC_Debug.ON2_Lump.IsEnabled = true;
                            uC_Debug.ON2_Lump_Index = programData.selItemOnItem2.nID;
                            uC_Debug.ON2_Lump.DataContext = MainWindow.m_CommonData.DateMonitorIO[programData.selItemOnItem2.nID];
                        }
                        else if (programData.selItemOnItem2.nType == 15)
                        {
                            // A barcode in ON2 only records its type. The label text and
                            // DataContext stay as they were when the row started.
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                        }
                        else if (programData.selItemOnItem2.nType == 16)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("周期").ToString();
                        }
                        else if (programData.selItemOnItem2.nType == 17)
                        {
                            uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.ON2_Lump_txt.Text = FindResource("信号変化").ToString();
                        }
                        // This switch text is written for every ON2 type, including ones whose
                        // lamp is hidden.
                        if ((SelectedItem.OnSelSwitchType1)programData.selItemOnItem2.nData == SelectedItem.OnSelSwitchType1.On)
                        {
                            // Same mapping as ON1: Free and barcode read as match or mismatch,
                            // everything else as ON or OFF. Any other nData leaves the content as
                            // it was.
                            if (programData.selItemOnItem2.nType == 12 || programData.selItemOnItem2.nType == 15)
                            {
                                uC_Debug.ON2_ONOFF.Content = FindResource("一致").ToString();
                            }
                            else
                            {
                                uC_Debug.ON2_ONOFF.Content = FindResource("ON").ToString();
                            }
                        }
                        else if ((SelectedItem.OnSelSwitchType1)programData.selItemOnItem2.nData == SelectedItem.OnSelSwitchType1.Off)
                        {
                            if (programData.selItemOnItem2.nType == 12 || programData.selItemOnItem2.nType == 15)
                            {
                                uC_Debug.ON2_ONOFF.Content = FindResource("不一致").ToString();
                            }
                            else
                            {
                                uC_Debug.ON2_ONOFF.Content = FindResource("OFF").ToString();
                            }
                        }
                    }
                    else
                    {
                        // Non marks the absent second ON condition so that UC_Debug can skip it.
                        uC_Debug.ON2_Type = UserControls.UC_Debug.IO_Type.Non;
                    }
                    // The situation type picks the timing panel: 0 a plain delay, 1 a timer style
                    // and 2 a count style. Each panel binds to the output's own monitor so it can
                    // show the running time.
                    if (programData.selItemOnSituation.nType == 0)
                    {
                        // Debug_Then is the panel for situation 0. Its NowTime binds to the
                        // output's own monitor.
                        Debug_Then debug_Then = new Debug_Then();
                        debug_Then.NowTime.DataContext = monitorIO;
                        // Time type 0 is a fixed or register delay, while 1 and 2 refer to the
                        // shared T1/T2 settings. dTime1 type 2 is a TP decimal register and type 4
                        // an Ether decimal register.
                        if (programData.selItemOnTime.nType == 0)
                        {
                            if (programData.dTime1.Type == 0)
                            {
                                // SecLater.Content receives the value itself, so WPF displays its
                                // ToString; register types show a name instead.
                                debug_Then.SecLater.Content = programData.dTime1.Value;
                            }
                            else if (programData.dTime1.Type == 2)
                            {
                                debug_Then.SecLater.Content = MainWindow.m_CommonData.signalTPSHOSU[programData.dTime1.Id].strName;
                            }
                            else if (programData.dTime1.Type == 4)
                            {
                                debug_Then.SecLater.Content = MainWindow.m_CommonData.signalEtherSHOSU[programData.dTime1.Id].strName;
                            }
                        }
                        else if (programData.selItemOnTime.nType == 1)
                        {
                            // Time types 1 and 2 show only the T1 or T2 label; dTime1 is not read
                            // for them.
                            debug_Then.SecLater.Content = FindResource("T1").ToString();
                        }
                        else if (programData.selItemOnTime.nType == 2)
                        {
                            debug_Then.SecLater.Content = FindResource("T2").ToString();
                        }
                        // Each row gets at most one timing panel. A situation type outside 0..2
                        // leaves State_panel empty.
                        uC_Debug.State_panel.Children.Add(debug_Then);
                    }
                    else if (programData.selItemOnSituation.nType == 1)
                    {
                        // The timer-style panel fills SecLater by the same rules as Debug_Then.
                        Debug_Timer debug_Timer = new Debug_Timer();
                        debug_Timer.NowTime.DataContext = monitorIO;
                        if (programData.selItemOnTime.nType == 0)
                        {
                            if (programData.dTime1.Type == 0)
                            {
                                debug_Timer.SecLater.Content = programData.dTime1.Value;
                            }
                            else if (programData.dTime1.Type == 2)
                            {
                                debug_Timer.SecLater.Content = MainWindow.m_CommonData.signalTPSHOSU[programData.dTime1.Id].strName;
                            }
                            else if (programData.dTime1.Type == 4)
                            {
                                debug_Timer.SecLater.Content = MainWindow.m_CommonData.signalEtherSHOSU[programData.dTime1.Id].strName;
                            }
                        }
                        else if (programData.selItemOnTime.nType == 1)
                        {
                            debug_Timer.SecLater.Content = FindResource("T1").ToString();
                        }
                        else if (programData.selItemOnTime.nType == 2)
                        {
                            debug_Timer.SecLater.Content = FindResource("T2").ToString();
                        }
                        uC_Debug.State_panel.Children.Add(debug_Timer);
                    }
                    else if (programData.selItemOnSituation.nType == 2)
                    {
                        Debug_Count debug_Count = new Debug_Count();
                        debug_Count.NowTime.DataContext = monitorIO;
                        // Both NowTime and NowCount bind to the same output monitor, each reading
                        // its own property from it.
                        debug_Count.NowCount.DataContext = monitorIO;
                        // Count targets use integer registers: type 1 is TP and type 3 is Ether.
                        if (programData.nCountNum.Type == 0)
                        {
                            // A literal count is shown as the value object itself. Types 1 and 3
                            // show a register name, and any other type leaves CountNum unchanged.
                            debug_Count.CountNum.Content = programData.nCountNum.Value;
                        }
                        else if (programData.nCountNum.Type == 1)
                        {
                            debug_Count.CountNum.Content = MainWindow.m_CommonData.signalTPSEISU[programData.nCountNum.Id].strName;
                        }
                        else if (programData.nCountNum.Type == 3)
                        {
                            debug_Count.CountNum.Content = MainWindow.m_CommonData.signalEtherSEISU[programData.nCountNum.Id].strName;
                        }
                        if (programData.selItemOnTime.nType == 0)
                        {
                            if (programData.dTime1.Type == 0)
                            {
                                debug_Count.SecLater.Content = programData.dTime1.Value;
                            }
                            else if (programData.dTime1.Type == 2)
                            {
                                debug_Count.SecLater.Content = MainWindow.m_CommonData.signalTPSHOSU[programData.dTime1.Id].strName;
                            }
                            else if (programData.dTime1.Type == 4)
                            {
                                debug_Count.SecLater.Content = MainWindow.m_CommonData.signalEtherSHOSU[programData.dTime1.Id].strName;
                            }
                        }
                        else if (programData.selItemOnTime.nType == 1)
                        {
                            debug_Count.SecLater.Content = FindResource("T1").ToString();
                        }
                        else if (programData.selItemOnTime.nType == 2)
                        {
                            debug_Count.SecLater.Content = FindResource("T2").ToString();
                        }
                        // The count panel follows the same time rules as the other two before it
                        // is added.
                        uC_Debug.State_panel.Children.Add(debug_Count);
                    }
                    // The OFF item numbering differs from the ON numbering. For example, here 2 is
                    // IN and 12 is Ether, so codes must not be copied between the ON and OFF
                    // switches.
                    uC_Debug.OFF1_Lump_Index = programData.selItemOffItem1.nID;
                    // OFF type 1 needs no list lookup: "ON condition" has no signal entry, so none
                    // of the nID-indexed arrays is read for it.
                    if (programData.selItemOffItem1.nType == 1)
                    {
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("ONの条件").ToString();
                        // "ON condition" as an OFF item binds to the output's own monitor, so the
                        // lamp mirrors the output state.
                        uC_Debug.OFF1_Lump.DataContext = monitorIO;
                    }
                    else if (programData.selItemOffItem1.nType == 2)
                    {
                        // IN is code 2 here but code 1 on the ON side. The label and monitor still
                        // use the same 0-based nID.
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("IN").ToString() + (programData.selItemOffItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalIN[programData.selItemOffItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.OFF1_Lump_txt.Text = uC_Debug.OFF1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalIN[programData.selItemOffItem1.nID].strMemo + ")";
                        }
                        uC_Debug.OFF1_Lump.DataContext = MainWindow.m_CommonData.INMonitorIO[programData.selItemOffItem1.nID];
                    }
                    else if (programData.selItemOffItem1.nType == 3)
                    {
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Else;
                        // OUT is code 3 on the OFF side, where the ON side uses 2.
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("OUT").ToString() + (programData.selItemOffItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalOUT[programData.selItemOffItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.OFF1_Lump_txt.Text = uC_Debug.OFF1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalOUT[programData.selItemOffItem1.nID].strMemo + ")";
                        }
                        uC_Debug.OFF1_Lump.DataContext = MainWindow.m_CommonData.OUTMonitorIO[programData.selItemOffItem1.nID];
                    }
                    else if (programData.selItemOffItem1.nType == 4)
                    {
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("FLAG").ToString() + (programData.selItemOffItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalFLAG[programData.selItemOffItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.OFF1_Lump_txt.Text = uC_Debug.OFF1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalFLAG[programData.selItemOffItem1.nID].strMemo + ")";
                        }
                        uC_Debug.OFF1_Lump.DataContext = MainWindow.m_CommonData.FLAGMonitorIO[programData.selItemOffItem1.nID];
                    }
                    else if (programData.selItemOffItem1.nType == 12)
                    {
                        // Ether is code 12 on the OFF side, where the ON side uses 8.
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("Ether").ToString() + (programData.selItemOffItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalETHER[programData.selItemOffItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.OFF1_Lump_txt.Text = uC_Debug.OFF1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalETHER[programData.selItemOffItem1.nID].strMemo + ")";
                        }
                        uC_Debug.OFF1_Lump.DataContext = MainWindow.m_CommonData.EtherMonitorIO[programData.selItemOffItem1.nID];
                    }
                    else if (programData.selItemOffItem1.nType == 5)
                    {
                        // TP is code 5 on the OFF side, where the ON side uses 9.
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("TP").ToString() + (programData.selItemOffItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalTP[programData.selItemOffItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.OFF1_Lump_txt.Text = uC_Debug.OFF1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalTP[programData.selItemOffItem1.nID].strMemo + ")";
                        }
                        uC_Debug.OFF1_Lump.DataContext = MainWindow.m_CommonData.TPMonitorIO[programData.selItemOffItem1.nID];
                    }
                    else if (programData.selItemOffItem1.nType == 6)
                    {
                        // Multi is code 6 on the OFF side, where the ON side uses 4.
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Multi;
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("Multi").ToString() + (programData.selItemOffItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalMulti[programData.selItemOffItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.OFF1_Lump_txt.Text = uC_Debug.OFF1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalMulti[programData.selItemOffItem1.nID].strMemo + ")";
                        }
                        uC_Debug.OFF1_Lump.DataContext = MainWindow.m_CommonData.MultiMonitorIO[programData.selItemOffItem1.nID];
                        uC_Debug.OFF1_Lump.IsEnabled = true;
                        uC_Debug.OFF1_Lump_Index = programData.selItemOffItem1.nID;
                        uC_Debug.lblOff.Visibility = System.Windows.Visibility.Visible;
                    }
                    else if (programData.selItemOffItem1.nType == 13)
                    {
                        // Free is code 13 on the OFF side, where the ON side uses 12, and it is
                        // the only OFF type that reads as match or mismatch.
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Free;
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("Free").ToString() + (programData.selItemOffItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalFREE[programData.selItemOffItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.OFF1_Lump_txt.Text = uC_Debug.OFF1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalFREE[programData.selItemOffItem1.nID].strMemo + ")";
                        }
                        uC_Debug.OFF1_Lump.DataContext = MainWindow.m_CommonData.FreeMonitorIO[programData.selItemOffItem1.nID];
                        uC_Debug.OFF1_Lump.IsEnabled = true;
                        uC_Debug.OFF1_Lump_Index = programData.selItemOffItem1.nID;
                        uC_Debug.lblOff.Visibility = System.Windows.Visibility.Visible;
                    }
                    else if (programData.selItemOffItem1.nType == 8)
                    {
                        // RUN is code 8 on the OFF side and binds the single RUN monitor.
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("RUN").ToString();
                        uC_Debug.OFF1_Lump.DataContext = MainWindow.m_CommonData.RUNMonitorIO;
                    }
                    else if (programData.selItemOffItem1.nType == 9)
                    {
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Else;
                        // Timed OFF items replace the plain lamp with an elapsed-time panel bound
                        // to OFFTimer1. They set flag3 so no ON/OFF text is written for them.
                        uC_Debug.OFF1_Panel.Children.Clear();
                        // dTime2 holds the first OFF timing. Its Type picks a literal, a TP
                        // decimal register (2) or an Ether decimal register (4), like dTime1 on
                        // the ON side.
                        Debug_OffTime debug_OffTime = new Debug_OffTime();
                        if (programData.dTime2.Type == 0)
                        {
                            debug_OffTime.SecElapsed.Content = programData.dTime2.Value;
                        }
                        else if (programData.dTime2.Type == 2)
                        {
                            debug_OffTime.SecElapsed.Content = MainWindow.m_CommonData.signalTPSHOSU[programData.dTime2.Id].strName;
                        }
                        else if (programData.dTime2.Type == 4)
                        {
                            debug_OffTime.SecElapsed.Content = MainWindow.m_CommonData.signalEtherSHOSU[programData.dTime2.Id].strName;
                        }
                        // NowTime reads OFFTimer1 from the output's own monitor, so it shows how
                        // long the output has been in its OFF countdown.
                        debug_OffTime.NowTime.DataContext = monitorIO;
                        debug_OffTime.NowTime.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("OFFTimer1"));
                        // The plain OFF1 panel, already emptied above, is collapsed and the
                        // function panel takes its place.
                        uC_Debug.OFF1_Panel.Visibility = System.Windows.Visibility.Collapsed;
                        uC_Debug.OFF1_Panel_Func.Visibility = System.Windows.Visibility.Visible;
                        uC_Debug.OFF1_Panel_Func.Children.Add(debug_OffTime);
                        flag3 = true;
                        // Only the literal/register form enables OFF1_Lump and rewrites its index;
                        // the T1 and T2 forms below leave both unchanged.
                        uC_Debug.OFF1_Lump.IsEnabled = true;
                        uC_Debug.OFF1_Lump_Index = programData.selItemOffItem1.nID;
                    }
                    else if (programData.selItemOffItem1.nType == 10)
                    {
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.OFF1_Panel.Children.Clear();
                        Debug_OffTime debug_OffTime2 = new Debug_OffTime();
                        // The T1 form shows only the T1 label; dTime2 is not read.
                        debug_OffTime2.SecElapsed.Content = FindResource("T1").ToString();
                        debug_OffTime2.NowTime.DataContext = monitorIO;
                        debug_OffTime2.NowTime.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("OFFTimer1"));
                        uC_Debug.OFF1_Panel.Visibility = System.Windows.Visibility.Collapsed;
                        uC_Debug.OFF1_Panel_Func.Visibility = System.Windows.Visibility.Visible;
                        uC_Debug.OFF1_Panel_Func.Children.Add(debug_OffTime2);
                        flag3 = true;
                    }
                    else if (programData.selItemOffItem1.nType == 11)
                    {
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.OFF1_Panel.Children.Clear();
                        Debug_OffTime debug_OffTime3 = new Debug_OffTime();
                        // The T2 form mirrors T1 with the T2 label and the same OFFTimer1 binding.
                        debug_OffTime3.SecElapsed.Content = FindResource("T2").ToString();
                        debug_OffTime3.NowTime.DataContext = monitorIO;
                        debug_OffTime3.NowTime.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("OFFTimer1"));
                        uC_Debug.OFF1_Panel.Visibility = System.Windows.Visibility.Collapsed;
                        uC_Debug.OFF1_Panel_Func.Visibility = System.Windows.Visibility.Visible;
                        uC_Debug.OFF1_Panel_Func.Children.Add(debug_OffTime3);
                        flag3 = true;
                    }
                    else if (programData.selItemOffItem1.nType == 14)
                    {
                        // A clock on the OFF side binds the same DateMonitorIO array as an ON-side
                        // clock, but to the plain OFF1 lamp.
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Jikoku;
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("CLK").ToString() + (programData.selItemOffItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalJIKOKU[programData.selItemOffItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.OFF1_Lump_txt.Text = uC_Debug.OFF1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalJIKOKU[programData.selItemOffItem1.nID].strMemo + ")";
                        }
                        uC_Debug.OFF1_Lump.IsEnabled = true;
                        uC_Debug.OFF1_Lump_Index = programData.selItemOffItem1.nID;
                        uC_Debug.OFF1_Lump.DataContext = MainWindow.m_CommonData.DateMonitorIO[programData.selItemOffItem1.nID];
                        uC_Debug.lblOff.Visibility = System.Windows.Visibility.Visible;
                    }
                    else if (programData.selItemOffItem1.nType == 15)
                    {
                        // A TP clock on the OFF side binds TPJikokuMonitorIO[nID] and gives its
                        // label the arrow cursor.
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.TPJikoku;
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("TPCLK").ToString() + (programData.selItemOffItem1.nID + 1).ToString();
                        if (MainWindow.m_CommonData.signalTPJIKOKU[programData.selItemOffItem1.nID].strMemo.Length != 0)
                        {
                            uC_Debug.OFF1_Lump_txt.Text = uC_Debug.OFF1_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalTPJIKOKU[programData.selItemOffItem1.nID].strMemo + ")";
                        }
                        uC_Debug.OFF1_Lump.IsEnabled = true;
                        uC_Debug.OFF1_Lump_Index = programData.selItemOffItem1.nID;
                        uC_Debug.OFF1_Lump.DataContext = MainWindow.m_CommonData.TPJikokuMonitorIO[programData.selItemOffItem1.nID];
                        uC_Debug.lblOff.Visibility = System.Windows.Visibility.Visible;
                        uC_Debug.lblOff.Cursor = System.Windows.Input.Cursors.Arrow;
                        // The TP clock OFF item hides its switch text, because the clock itself
                        // carries the state.
                        uC_Debug.OFF1_ONOFF.Visibility = System.Windows.Visibility.Collapsed;
                    }
                    else if (programData.selItemOffItem1.nType == 16)
                    {
                        // Types 16 and 17 set only a resource label and an empty monitor; nID is
                        // not read for either.
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("次のﾊﾞｰｺｰﾄﾞ").ToString();
                        // "Next barcode" and "next serial" have no live signal, so they get a
                        // fresh monitor that always shows the default state.
                        uC_Debug.OFF1_Lump.DataContext = new MonitorIO();
                    }
                    else if (programData.selItemOffItem1.nType == 17)
                    {
                        uC_Debug.OFF1_Type = UserControls.UC_Debug.IO_Type.Else;
                        uC_Debug.OFF1_Lump_txt.Text = FindResource("次のシリアル").ToString();
                        uC_Debug.OFF1_Lump.DataContext = new MonitorIO();
                    }
                    // flag3 is reset right after it is used, so the OFF2 decision starts clean. If
                    // that reset were dropped, a timed OFF1 would suppress the OFF2 switch text.
                    if (!flag3)
                    {
                        // Switch text is written only for items that are not timed, and Free (13)
                        // uses the match/mismatch resources.
                        if ((SelectedItem.OffSelSwitchType1)programData.selItemOffItem1.nData == SelectedItem.OffSelSwitchType1.On)
                        {
                            // Among OFF items only Free (13) reads as match/mismatch.
                            if (programData.selItemOffItem1.nType == 13)
                            {
                                uC_Debug.OFF1_ONOFF.Content = FindResource("一致").ToString();
                            }
                            else
                            {
                                uC_Debug.OFF1_ONOFF.Content = FindResource("ON").ToString();
                            }
                        }
                        else if ((SelectedItem.OffSelSwitchType1)programData.selItemOffItem1.nData == SelectedItem.OffSelSwitchType1.Off)
                        {
                            if (programData.selItemOffItem1.nType == 13)
                            {
                                uC_Debug.OFF1_ONOFF.Content = FindResource("不一致").ToString();
                            }
                            else
                            {
                                uC_Debug.OFF1_ONOFF.Content = FindResource("OFF").ToString();
                            }
                        }
                    }
                    else
                    {
                        flag3 = false;
                    }
                    // OFF connection 0 hides the connector and the whole OFF2 panel. Types 1 to 3
                    // set the connector text, with 3 using a resource label that the ON side never
                    // offers.
                    if (programData.selItemOffConnect.nType == 0)
                    {
                        uC_Debug.OFF_AndOr.Visibility = System.Windows.Visibility.Hidden;
                        uC_Debug.OFF2_Panel.Visibility = System.Windows.Visibility.Hidden;
                    }
                    else if (programData.selItemOffConnect.nType == 1)
                    {
                        uC_Debug.OFF_AndOr.Content = FindResource("AND").ToString();
                    }
                    else if (programData.selItemOffConnect.nType == 2)
                    {
                        uC_Debug.OFF_AndOr.Content = FindResource("OR").ToString();
                    }
                    else if (programData.selItemOffConnect.nType == 3)
                    {
                        uC_Debug.OFF_AndOr.Content = FindResource("の後に").ToString();
                    }
                    if (programData.selItemOffConnect.nType != 0)
                    {
                        // OFF2 uses the same OFF type codes as OFF1, and its index is set before
                        // the switch.
                        uC_Debug.OFF2_Lump_Index = programData.selItemOffItem2.nID;
                        if (programData.selItemOffItem2.nType == 1)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Else;
                            // As with OFF1, type 1 binds the output's own monitor instead of a
                            // signal entry.
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("ONの条件").ToString();
                            uC_Debug.OFF2_Lump.DataContext = monitorIO;
                        }
                        else if (programData.selItemOffItem2.nType == 2)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Else;
                            // Labels, memos and monitors follow the OFF1 pattern but write to the
                            // OFF2 controls.
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("IN").ToString() + (programData.selItemOffItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalIN[programData.selItemOffItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.OFF2_Lump_txt.Text = uC_Debug.OFF2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalIN[programData.selItemOffItem2.nID].strMemo + ")";
                            }
                            uC_Debug.OFF2_Lump.DataContext = MainWindow.m_CommonData.INMonitorIO[programData.selItemOffItem2.nID];
                        }
                        else if (programData.selItemOffItem2.nType == 3)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("OUT").ToString() + (programData.selItemOffItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalOUT[programData.selItemOffItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.OFF2_Lump_txt.Text = uC_Debug.OFF2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalOUT[programData.selItemOffItem2.nID].strMemo + ")";
                            }
                            uC_Debug.OFF2_Lump.DataContext = MainWindow.m_CommonData.OUTMonitorIO[programData.selItemOffItem2.nID];
                        }
                        else if (programData.selItemOffItem2.nType == 4)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("FLAG").ToString() + (programData.selItemOffItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalFLAG[programData.selItemOffItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.OFF2_Lump_txt.Text = uC_Debug.OFF2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalFLAG[programData.selItemOffItem2.nID].strMemo + ")";
                            }
                            uC_Debug.OFF2_Lump.DataContext = MainWindow.m_CommonData.FLAGMonitorIO[programData.selItemOffItem2.nID];
                        }
                        else if (programData.selItemOffItem2.nType == 12)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("Ether").ToString() + (programData.selItemOffItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalETHER[programData.selItemOffItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.OFF2_Lump_txt.Text = uC_Debug.OFF2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalETHER[programData.selItemOffItem2.nID].strMemo + ")";
                            }
                            uC_Debug.OFF2_Lump.DataContext = MainWindow.m_CommonData.EtherMonitorIO[programData.selItemOffItem2.nID];
                        }
                        else if (programData.selItemOffItem2.nType == 5)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("TP").ToString() + (programData.selItemOffItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalTP[programData.selItemOffItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.OFF2_Lump_txt.Text = uC_Debug.OFF2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalTP[programData.selItemOffItem2.nID].strMemo + ")";
                            }
                            uC_Debug.OFF2_Lump.DataContext = MainWindow.m_CommonData.TPMonitorIO[programData.selItemOffItem2.nID];
                        }
                        else if (programData.selItemOffItem2.nType == 6)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Multi;
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("Multi").ToString() + (programData.selItemOffItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalMulti[programData.selItemOffItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.OFF2_Lump_txt.Text = uC_Debug.OFF2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalMulti[programData.selItemOffItem2.nID].strMemo + ")";
                            }
                            uC_Debug.OFF2_Lump.DataContext = MainWindow.m_CommonData.MultiMonitorIO[programData.selItemOffItem2.nID];
                            uC_Debug.OFF2_Lump.IsEnabled = true;
                            uC_Debug.OFF2_Lump_Index = programData.selItemOffItem2.nID;
                            uC_Debug.lblOff2.Visibility = System.Windows.Visibility.Visible;
                        }
                        else if (programData.selItemOffItem2.nType == 13)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Free;
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("Free").ToString() + (programData.selItemOffItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalFREE[programData.selItemOffItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.OFF2_Lump_txt.Text = uC_Debug.OFF2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalFREE[programData.selItemOffItem2.nID].strMemo + ")";
                            }
                            uC_Debug.OFF2_Lump.DataContext = MainWindow.m_CommonData.FreeMonitorIO[programData.selItemOffItem2.nID];
                            uC_Debug.OFF2_Lump.IsEnabled = true;
                            uC_Debug.OFF2_Lump_Index = programData.selItemOffItem2.nID;
                            uC_Debug.lblOff2.Visibility = System.Windows.Visibility.Visible;
                        }
                        else if (programData.selItemOffItem2.nType == 8)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("RUN").ToString();
                            uC_Debug.OFF2_Lump.DataContext = MainWindow.m_CommonData.RUNMonitorIO;
                        }
                        else if (programData.selItemOffItem2.nType == 9)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.OFF2_Panel.Children.Clear();
                            Debug_OffTime debug_OffTime4 = new Debug_OffTime();
                            // dTime3 holds the second OFF timing, decoded with the same type codes
                            // as dTime2.
                            if (programData.dTime3.Type == 0)
                            {
                                debug_OffTime4.SecElapsed.Content = programData.dTime3.Value;
                            }
                            else if (programData.dTime3.Type == 2)
                            {
                                debug_OffTime4.SecElapsed.Content = MainWindow.m_CommonData.signalTPSHOSU[programData.dTime3.Id].strName;
                            }
                            else if (programData.dTime3.Type == 4)
                            {
                                debug_OffTime4.SecElapsed.Content = MainWindow.m_CommonData.signalEtherSHOSU[programData.dTime3.Id].strName;
                            }
                            debug_OffTime4.NowTime.DataContext = monitorIO;
                            // The second OFF timing binds OFFTimer2, so OFF1 and OFF2 run their
                            // own elapsed counts.
                            debug_OffTime4.NowTime.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("OFFTimer2"));
                            uC_Debug.OFF2_Panel.Visibility = System.Windows.Visibility.Collapsed;
                            uC_Debug.OFF2_Panel_Func.Visibility = System.Windows.Visibility.Visible;
                            uC_Debug.OFF2_Panel_Func.Children.Add(debug_OffTime4);
                            // Set so the switch text block below skips OFF2, exactly as for OFF1.
                            flag3 = true;
                        }
                        else if (programData.selItemOffItem2.nType == 10)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.OFF2_Panel.Children.Clear();
                            Debug_OffTime debug_OffTime5 = new Debug_OffTime();
                            debug_OffTime5.SecElapsed.Content = FindResource("T1").ToString();
                            debug_OffTime5.NowTime.DataContext = monitorIO;
                            debug_OffTime5.NowTime.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("OFFTimer2"));
                            uC_Debug.OFF2_Panel.Visibility = System.Windows.Visibility.Collapsed;
                            uC_Debug.OFF2_Panel_Func.Visibility = System.Windows.Visibility.Visible;
                            uC_Debug.OFF2_Panel_Func.Children.Add(debug_OffTime5);
                            flag3 = true;
                        }
                        else if (programData.selItemOffItem2.nType == 11)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.OFF2_Panel.Children.Clear();
                            Debug_OffTime debug_OffTime6 = new Debug_OffTime();
                            debug_OffTime6.SecElapsed.Content = FindResource("T2").ToString();
                            debug_OffTime6.NowTime.DataContext = monitorIO;
                            debug_OffTime6.NowTime.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("OFFTimer2"));
                            uC_Debug.OFF2_Panel.Visibility = System.Windows.Visibility.Collapsed;
                            uC_Debug.OFF2_Panel_Func.Visibility = System.Windows.Visibility.Visible;
                            uC_Debug.OFF2_Panel_Func.Children.Add(debug_OffTime6);
                            flag3 = true;
                        }
                        else if (programData.selItemOffItem2.nType == 14)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Jikoku;
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("CLK").ToString() + (programData.selItemOffItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalJIKOKU[programData.selItemOffItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.OFF2_Lump_txt.Text = uC_Debug.OFF2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalJIKOKU[programData.selItemOffItem2.nID].strMemo + ")";
                            }
                            uC_Debug.OFF2_Lump.IsEnabled = true;
                            uC_Debug.OFF2_Lump_Index = programData.selItemOffItem2.nID;
                            uC_Debug.OFF2_Lump.DataContext = MainWindow.m_CommonData.DateMonitorIO[programData.selItemOffItem2.nID];
                            uC_Debug.lblOff2.Visibility = System.Windows.Visibility.Visible;
                        }
                        else if (programData.selItemOffItem2.nType == 15)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.TPJikoku;
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("TPCLK").ToString() + (programData.selItemOffItem2.nID + 1).ToString();
                            if (MainWindow.m_CommonData.signalTPJIKOKU[programData.selItemOffItem2.nID].strMemo.Length != 0)
                            {
                                uC_Debug.OFF2_Lump_txt.Text = uC_Debug.OFF2_Lump_txt.Text + "\n(" + MainWindow.m_CommonData.signalTPJIKOKU[programData.selItemOffItem2.nID].strMemo + ")";
                            }
                            uC_Debug.OFF2_Lump.IsEnabled = true;
                            uC_Debug.OFF2_Lump_Index = programData.selItemOffItem2.nID;
                            uC_Debug.OFF2_Lump.DataContext = MainWindow.m_CommonData.TPJikokuMonitorIO[programData.selItemOffItem2.nID];
                            // The TP clock hides its OFF2 switch text, matching the OFF1 handling.
                            uC_Debug.OFF2_ONOFF.Visibility = System.Windows.Visibility.Collapsed;
                            uC_Debug.lblOff2.Visibility = System.Windows.Visibility.Visible;
                            uC_Debug.lblOff2.Cursor = System.Windows.Input.Cursors.Arrow;
                        }
                        else if (programData.selItemOffItem2.nType == 16)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Else;
                            // Types 16 and 17 get an empty monitor and a resource label, as in
                            // OFF1.
                            uC_Debug.OFF2_Lump.DataContext = new MonitorIO();
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("次のﾊﾞｰｺｰﾄﾞ").ToString();
                        }
                        else if (programData.selItemOffItem2.nType == 17)
                        {
                            uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Else;
                            uC_Debug.OFF2_Lump.DataContext = new MonitorIO();
                            uC_Debug.OFF2_Lump_txt.Text = FindResource("次のシリアル").ToString();
                        }
                        // flag3 here reflects only OFF2, because the OFF1 block already cleared
                        // it; timed OFF2 items skip the switch text.
                        if (!flag3)
                        {
                            if ((SelectedItem.OffSelSwitchType1)programData.selItemOffItem2.nData == SelectedItem.OffSelSwitchType1.On)
                            {
                                if (programData.selItemOffItem2.nType == 13)
                                {
                                    uC_Debug.OFF2_ONOFF.Content = FindResource("一致").ToString();
                                }
                                else
                                {
                                    uC_Debug.OFF2_ONOFF.Content = FindResource("ON").ToString();
                                }
                            }
                            else if ((SelectedItem.OffSelSwitchType1)programData.selItemOffItem2.nData == SelectedItem.OffSelSwitchType1.Off)
                            {
                                if (programData.selItemOffItem2.nType == 13)
                                {
                                    uC_Debug.OFF2_ONOFF.Content = FindResource("不一致").ToString();
                                }
                                else
                                {
                                    uC_Debug.OFF2_ONOFF.Content = FindResource("OFF").ToString();
                                }
                            }
                        }
                        else
                        {
                            // Cleared again so flag3 starts false for the next enabled program's
                            // OFF1 block.
                            flag3 = false;
                        }
                    }
                    else
                    {
                        // Non tells UC_Debug there is no second OFF condition.
                        uC_Debug.OFF2_Type = UserControls.UC_Debug.IO_Type.Non;
                    }
                    // Pattern 4 is steady ON and 1–3 are repeat patterns 1–3. Other values leave
                    // the control's default content.
                    if (programData.selItemOnOffPattern.nType == 4)
                    {
                        // The pattern label is set last, after all conditions, and any type
                        // outside 1..4 leaves OUT_Pattern untouched.
                        uC_Debug.OUT_Pattern.Content = FindResource("ON").ToString();
                    }
                    else if (programData.selItemOnOffPattern.nType == 1)
                    {
                        uC_Debug.OUT_Pattern.Content = FindResource("ON/OFF繰返し1").ToString();
                    }
                    else if (programData.selItemOnOffPattern.nType == 2)
                    {
                        uC_Debug.OUT_Pattern.Content = FindResource("ON/OFF繰返し2").ToString();
                    }
                    else if (programData.selItemOnOffPattern.nType == 3)
                    {
                        uC_Debug.OUT_Pattern.Content = FindResource("ON/OFF繰返し3").ToString();
                    }
                    // Rows go to separate lists for outputs and flags, in program order.
                    if (i < CommonData.OUT_NUM)
                    {
                        // Output rows go to SimOutPanel and flag rows to SimFlagPanel. Within each
                        // list, rows keep ascending program index.
                        SimOutPanel.Items.Add(uC_Debug);
                    }
                    else
                    {
                        SimFlagPanel.Items.Add(uC_Debug);
                    }
                }
            }
            // Conversion settings are copied per serial channel. Common.g_Func_Serial.Count must
            // not exceed Serial_NUM, the length of RS232_Deta_CNV.
            for (int i = 0; i < Common.g_Func_Serial.Count; i++)
            {
                // Channels beyond Count keep 0. A Count larger than Serial_NUM would make this
                // line throw IndexOutOfRangeException.
                RS232_Deta_CNV[i] = Common.g_Func_Serial[i].RecBaseData;
            }
            // Monitor runs only after every row is bound, so the first refresh already reaches all
            // lamps. The window is then collapsed until it is shown explicitly.
            Monitor();
            // Collapsed rather than Hidden, so the window takes no layout space. Its rows and
            // bindings stay built for when it is made visible again.
            base.Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
