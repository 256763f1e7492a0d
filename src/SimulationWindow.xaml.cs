/*
 * Holds the per-window state of a WPF window, declared as a partial class with no logic of its own
 * in these lines. Two public properties wrap private references to a SimOperation and a
 * MainWindow. A few public scan flags, a counter, a Task and an end marker can be read and written
 * by other code directly. One static SimulationData reference is shared by every instance. Two
 * DispatcherTimer fields, several Task fields and a long run of private counters, flags, 64-bit
 * values and volatile fields start at their CLR defaults until other code assigns them.
 */
namespace WelvaVia
{
    using System.Windows;
    using System.Windows.Threading;
    using System.Threading.Tasks;
    using System.IO.Ports;

    /// <summary>
    /// Interaction logic for SimulationWindow.xaml
    /// </summary>
    public partial class SimulationWindow : Window
    {
        #region ***************************************** FIELDS ******************************************

        // ********************************** 共通変数 **********************************
        private SimOperation _SimOperation;

        /// <summary>
        /// The backing field is set by the constructor to the SimOperation it creates for this
        /// window. The setter has no null check, so callers may replace it with null.
        /// </summary>
        public SimOperation SimOperation
        {
            // The getter returns the backing field as is, with no lazy creation, so it yields
            // whatever was last stored, including null.
            get { return _SimOperation; }
            // Nothing in the setter raises a change notification, so a WPF binding on this plain
            // CLR property will not see a replacement made from code.
            set { _SimOperation = value; }
        }

        /// <summary>
        /// Starts as null and stays null until the MainWin setter is called.
        /// </summary>
        private MainWindow _MainWin;

        /// <summary>
        /// Like SimOperation, this is a pass-through with no validation, so any reader must allow
        /// for a null reference.
        /// </summary>
        public MainWindow MainWin
        {
            get { return _MainWin; }
            set { _MainWin = value; }
        }

        /// <summary>
        /// These initializers match the CLR defaults of false and 0, so a new window starts with
        /// both flags cleared and the count at zero. Being public fields, they can be changed from
        /// outside without any check.
        /// </summary>
        public bool BarScanFlg = false;
        public bool SerialScanFlg = false;
        public int SerialScanNum = 0;

        /// <summary>
        /// Because the field is static, one window replacing it changes what every other
        /// SimulationWindow sees. No initializer is given, so it is null until some code assigns
        /// it.
        /// </summary>
        public static SimulationData m_SimulationData;

        /// <summary>
        /// A DispatcherTimer raises Tick on the dispatcher thread it was created for. Handlers can
        /// therefore touch window controls, but long work in them blocks the UI. Both timer fields
        /// are null until created.
        /// </summary>
        private DispatcherTimer dt_25;
        private DispatcherTimer dt_1;
        /// <summary>
        /// The Task fields start as null, so awaiting one or reading its Status before it is
        /// assigned throws NullReferenceException.
        /// </summary>
        private Task MainSimulate;
        /// <summary>
        /// MonitorTask is public, so outside code can await or inspect it once it has been
        /// assigned.
        /// </summary>
        public Task MonitorTask;
        /// <summary>
        /// These three tasks each produce a bool result. Reading Result before completion blocks
        /// the calling thread, which on the UI thread freezes the window.
        /// </summary>
        private Task<bool> task;
        private Task<bool> task1;
        private Task<bool> task25;
        private int Runflg;
        private int LOG_match_MEMO;
        private long Global_Flag;
        private char OFF_condition_flag;
        /// <summary>
        /// These ulong values are unsigned 64-bit. In an unchecked context, 0UL - 1 wraps to
        /// 18446744073709551615 rather than going negative, so any comparison of present values
        /// must allow for wrap.
        /// </summary>
        private ulong ON1_Present_Value;
        private ulong ON2_Present_Value;
        private ulong OFF1_Present_Value;
        private ulong OFF2_Present_Value;
        private int ENA_cnt;
        private int Program_No;
        private int Number_of_exe;
        private int Flash_flag1;
        private int Flash_CNT1;
        private int Flash_flag2;
        private int Flash_CNT2;
        private int Flash_flag3;
        private int Flash_CNT3;
        /// <summary>
        /// As ulong fields these default to 0 and hold up to 64 bits each. Shifting 1UL left by 64
        /// or more is masked to the low six bits of the count, so 1UL &lt;&lt; 64 gives 1, not 0.
        /// </summary>
        private ulong SET_OUT_memo;
        private ulong SET_OUT;
        private ulong SET_OUT2;
        private ulong SET_OUT3;
        private ulong SET_OUT4;
        private ulong SET_OUT5;
        private ulong OUT_Temp;
        private ulong Relay_Temp;
        private int BarCode_next;
        private int RS232_Raw_Data_cnt;
        private int RS232_Raw_Data_status;
        private int RS232_Raw_Data_Flag;
        private ulong IS_ON_FLAG;
        private int TCS_ID_No;
        private int TC_Direct_Val1;
        private int TC_Direct_Val2;
        private int Ine_sign1;
        private int Ine_sign2;
        private ulong OUT_IS;
        private long Pre_Val_IS;
        private int Ser_Plus_Minus1;
        private int Ser_Plus_Minus2;
        private int Ser_Plus_Minus_Result;
        private int Ser_Direct_Few_Val1;
        private int Ser_Direct_Int_Val1;
        private int Ser_Direct_Few_Val2;
        private int Ser_Direct_Int_Val2;
        private int Ser_Ine_sign1;
        private int Ser_Ine_sign2;
        private int Ser_Setting_No;
        private int Bar_Direct_Val1;
        private int Bar_Direct_Val2;
        private int CNT3;
        private int TP_Num;
        private int TP_Num1;
        private int TP_Num2;
        private int Dly_Cnt;
        private int loop_cnt;
        private ulong Free_OUT;
        private int free_No;
        private int free_data;
        private int AND_F;
        private int OR_F;
        private int X_F;
        private int Y_F;
        private int Cond_F;
        private int Cond_C1;
        private int Cond_C2;
        private int Command;
        private int Command_No;
        private int Data_length;
        private ulong to_Free_OUT;
        private int free_NG;
        private int XY_No;
        private int XY_No2;
        /// <summary>
        /// A C# char is a 16-bit UTF-16 code unit. Arithmetic on it promotes to int, so '\0' + 1 is
        /// the int 1 and must be cast back to char before it can be stored here.
        /// </summary>
        private char Y_No;
        private int AND_ORX;
        private int AND_ORY;
        private int brackets;
        private int Bra_end;
        private int AND_NG;
        private int Free2;
        private int Cal_No;
        private int TP_Cal_No;
        private ulong TP_Clock_result_OK;
        private long C_time;
        private char ON_FLAG;
        /// <summary>
        /// All these char fields default to '\0', that is numeric 0. Each can hold 0 to 65535 when
        /// used as a number.
        /// </summary>
        private char C_sec;
        private char C_min;
        private char C_hour;
        private char C_D_week;
        private char C_D_months;
        private char C_months;
        private char C_years;
        private char Clock_status;
        private char Battery_status;
        private ulong Current_Value;
        private ulong MS_OUT_Temp;
        private ulong temp_SET_multiselect_ONOFF;
        private ulong multiselect_state_inversion;
        private ulong to_temp_SET_multiselect_ONOFF;
        private int RS232_TimeOut;
        private int RS232_Errmoj_Len;
        private int RS232_ErrFlag;
        private int RS232_ErrFlag2;
        private int Serial_Scan2;
        private int RS232_Data_CNT;
        private int g_sci0_rx_count;
        private int Regex_ID;
        private int RS232_Data_len;
        private int RM_RS232_Data_cnt;
        private int RS232_Starting_Con_OKNG;
        private int BarCode_TimeOut_Err;
        private int BarCode_log_reset;
        private int BarCode_master_reset;
        private int BarCode_Cut_Err;
        private int Bar_time_start;
        private int Bar_Termination_num;
        private int Bar_Termination_cnt;
        private int Bar_Termination_match;
        private int Bar_Termination_enabl;
        private int Starting_Conditions;
        private int Starting_Conditions_OKNG;
        private int Starting_mojisuu_cnt;
        private int Starting_mojisuu;
        /// <summary>
        /// The array is allocated once per window with 12 elements. Valid indices are 0 to 11, and
        /// index 12 throws IndexOutOfRangeException.
        /// </summary>
        private int[] Barcode_Header_char = new int[12];
        private int Barcode_Header_cnt;
        private int Barcode_Header_num;
        private int Barcode_Header_kaisu;
        private int Barcode_Header_kaisu_cnt;
        private int Load_Fin_mojisuu_cnt;
        private int Load_Fin_mojisuu;
        private int Load_Fin_Conditions;
        private int Load_Fin_Terminat_num;
        private int Load_Fin_Terminat_cnt;
        private int Load_Fin_Terminat_match;
        private int BarCode_No_Data;
        private int BarSetNum;
        private int Buf_clear;
        private int Timer_Flag;
        private long ALM_Con;
        private long H_TIMER1;
        private long H_TIMER2;
        private int RUN_flag;
        private int RUN_INI_CNT;
        private int RUN_INI_flag;
        private int RUN_TIME;
        private int RUN_TIME_SEC;
        private int RUN_TIME_MIN;
        private int RUN_TIME_HOUR;
        private int RUN_TIME_DAY;
        private char No_SW;
        private int IN_NOW;
        private int IN_OLD;
        private int IN_ST;
        private int IN_NOW2;
        private int IN_OLD2;
        private int IN_ST2;
        private ulong SET_IN;
        private ulong SET_OUTPUT;
        private ulong Ether_Flag;
        private ulong INPUT_MEMO;
        private ulong IN_ON_Edge;
        private ulong IN_OFF_Edge;
        private ulong OUTPUT_MEMO;
        private ulong OUT_ON_Edge;
        private ulong OUT_OFF_Edge;
        private ulong Ether_MEMO;
        private ulong Ether_ON_Edge;
        private ulong Ether_OFF_Edge;
        private int Sig_Change;
        private int RUN_MEMO;
        private int RUN_ON_Edge;
        private int RUN_OFF_Edge;
        private int INIT_MEMO;
        private int INIT_ON_Edge;
        private int INIT_OFF_Edge;
        private int EMG_MEMO;
        private int EMG_ON_Edge;
        private int EMG_OFF_Edge;
        private uint cmt_channel;
        private int RS232C_T100ms_flag;
        private int RS232C_T100ms_CNT;
        private int PRG_T10ms_flag;
        private int PRG_T10ms_CNT;
        private int T1s_flag;
        private int T1s_CNT;
        private int Sec5m_Flag;
        private char RS232_led_flag;
        private int RS485_Tuusin_TimeOut;
        private char TP_time;
        private int LOG_Timer1;
        private int LOG_Timer2;
        private int SDC_Write_flag;
        private int SDC_RUN_Write_flag;
        /// <summary>
        /// Volatile makes each read see the latest write from any thread and stops reordering
        /// around it. Yet g_timer_adc_period000++ is still a separate read and write, and a short
        /// wraps from 32767 to -32768 when unchecked.
        /// </summary>
        private volatile short g_timer_adc_period000;
        private volatile short g_timer_adc_period001;
        private volatile short g_timer_adc_period002;
        /// <summary>
        /// This char flag is volatile for the same visibility reason, so a value set on one thread
        /// is observed by a loop polling it on another.
        /// </summary>
        private volatile char g_a2d_conversion_complete;
        private int x1;
        private int x2;
        private int c1;
        private int c2;
        private long max_AN;
        private long min_AN;
        private int AN_C;
        private long TIMER1;
        private long TIMER2;
        private ulong SET_TIMER1;
        private ulong SET_TIMER2;
        private char AD_flag;
        private int test_flag;
        private int EMG_flag;
        private int Reset_flag;
        private long Min5_Flag;
        private char DHCP_C;
        private char Data_CNT;
        /// <summary>
        /// Data_end is public, unlike the fields around it, so it can be read or set directly from
        /// outside the window.
        /// </summary>
        public int Data_end;
        private int res1;
        private int res2;
        private int res3;
        private int res4;
        private int res5;
        private int barlen;
        private int barend;
        private int barstart;
        private int LC;
        private int UC;
        private int NB;
        private int SYMB;
        private int BarCode_ari;
        private int Bar_Check_CNT;
        private int Reg_result;
        private int BarCode_Next;
        private int BarCode_Scan;
        private int BarCode_Block;
        private int TEMP101;
        private int TEMP102;
        private int TEMP103;
        private int TEMP104;
        private int B_TEMP1;
        private int B_TEMP2;
        private int BarT_Clear_1;
        private int BarT_Clear_2;
        private int BarT_Clear_3;
        private int RS232_Nume;
        private char LAN_CON_flag;
        private char DHCP_Flag;
        private char Time_out;
        private int CPU_IP_Addr;
        private long Time_out_counter;
        private long Time_out_start;
        private char Ether_Timeout;
        private int TEMP_1;
        private int TEMP_2;
        private int TX_Data_Len;
        private int BulkSend_flag;
        private char DayOfWeek1;
        private int RX232_flag;
        private int TX232_flag;
        private int SCI_STATUS;
        private int RX_TimeOUT;
        private int RS232C_Item;
        private int RS232_Stop_bit;
        private int RS232C_Parity;
        private int RS232C_DataLen;
        private int RS232C_BRR;
        private int RS232_Device;
        private int RS232_Delimiter;
        private int RS232_No;
        private int RS232_NOW;
        private int RS232_Mode;
        private int RS232_AutoScan;
        private char AS_CNT;
        private int INIT_Timer;
        private int T1_Timer;
        private int T2_Timer;
        private int ONOFF1_ON;
        private int ONOFF1_OFF;
        private int ONOFF2_ON;
        private int ONOFF2_OFF;
        private int ONOFF3_ON;
        private int ONOFF3_OFF;
        /// <summary>
        /// A long here gives 64-bit signed range, up to 9223372036854775807, before overflow.
        /// </summary>
        private long LOG_Last_No;
        private char PC_STOP_flag;
        private int Bar_Deli;
        private int Num_Con_Ena;
        private int RS232_Last;
        /// <summary>
        /// The last field, like the other ints in this region, starts at 0 until assigned.
        /// </summary>
        private int TX232_Len;
        #endregion Fields
    }
}
