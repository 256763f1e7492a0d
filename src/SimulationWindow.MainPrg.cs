/*
 * Runs every enabled program once per call and turns the results into output bit patterns. For
 * each program it picks up the input value and bit mask behind each of its two ON conditions and
 * two OFF conditions. It combines them into an ON result i and an OFF result j. It then moves the
 * program through PRG_flag states: 0 idle, 1 or 2 waiting, 3 output on. Bits are set or cleared in
 * SET_OUT_memo and SET_Relay_memo, and monitor lamps are updated. After the loop it copies the
 * memos to SET_OUT..SET_OUT5, clears one-shot barcode and serial scan flags, and blanks flashing
 * outputs.
 */
using System.Windows;
namespace WelvaVia
{
public partial class SimulationWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
{
/// <summary>
/// Works on the first ENA_cnt entries of PRG_ENA_No. Number_of_exe and Program_No are fields, not
/// locals, so other members see their values; after the flash loops at the end, Program_No is left
/// at 272.
/// </summary>
private void main_PRG() //プログラム実行台数分、1プログラムづつ条件判定と条件成立時のCO実行を繰り返す
{
// i holds the ON decision and j the OFF decision for the current program. Both are set back to 0
// before each program's comparisons.
int i = 0, j = 0;
// These masks are declared outside the loop and are not reset per program. A condition type whose
// case assigns nothing (for example 19, 20, 22 or 23) keeps the mask left by an earlier program.
ulong comp1 = 0;
ulong comp2 = 0;
ulong compOFF1 = 0;
ulong compOFF2 = 0;
// Only assigned inside the wait-time branches of states 1 and 2.
ulong compWait;

// Restarts the walk over the enabled program list on every call.
Number_of_exe = 0;

while (Number_of_exe < ENA_cnt)
{
// Program_No indexes every per-program PRG_* array and the state arrays PRG_flag, counter,
// counter1, CNT_ENA, Span2_flag and Cond_memo.
Program_No = PRG_ENA_No[Number_of_exe];
//判定

if (Program_No < 16)   //OUT table項目数
{
// Programs 0-15 drive SET_OUT, and their bit mask is OUT_table[Program_No].
OUT_Temp = OUT_table[Program_No % 64];
}
else
{
// Programs from 16 up drive one of four 64-bit relay words. Program 100 gives
// OUT_table[(100-16)%64] = OUT_table[20], and it later lands in SET_Relay_memo[(100-16)/64] =
// SET_Relay_memo[1].
Relay_Temp = OUT_table[(Program_No - 16) % 64];
}

// The ON1 type chooses where the present value comes from. PRG_ON1_ID_No is 1-based and picks the
// bit within that source through OUT_table.
switch (PRG_ON1_ID[Program_No])
{
case 1:    //OUT
// The ID number is 1-based, hence the -1 when indexing OUT_table.
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 1];
ON1_Present_Value = SET_IN;
break;

case 2:    //OUT2～
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 1];
ON1_Present_Value = SET_OUTPUT;
break;

case 3:    //Relay
// Relay IDs 1-256 are split into four 64-entry groups. ID 70 gives (70-1)/64 = 1, so the mask is
// OUT_table[70-65] = OUT_table[5] and the value is Relay_OUT[1]. An ID above 256 matches no inner
// case and leaves comp1 and ON1_Present_Value as they were.
switch ((PRG_ON1_ID_No[Program_No] - 1) / 64)
{
case 0:
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 1];
ON1_Present_Value = Relay_OUT[0];
break;

case 1:
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 65];
ON1_Present_Value = Relay_OUT[1];
break;

case 2:
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 129];
ON1_Present_Value = Relay_OUT[2];
break;

case 3:
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 193];
ON1_Present_Value = Relay_OUT[3];
break;
}
break;

case 4:    //Ether
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 1];
ON1_Present_Value = Ether_Flag;
break;

case 5:    //Touch
// Same 64-entry grouping as the relay case, reading TP_IN[0..3].
switch ((PRG_ON1_ID_No[Program_No] - 1) / 64)
{
case 0:
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 1];
ON1_Present_Value = TP_IN[0];
break;

case 1:
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 65];
ON1_Present_Value = TP_IN[1];
break;

case 2:
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 129];
ON1_Present_Value = TP_IN[2];
break;

case 3:
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 193];
ON1_Present_Value = TP_IN[3];
break;
}
break;

case 6:   //FT
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 1];

if (PRG_ON1_ID_ONOFF[Program_No] == 1)
{
ON1_Present_Value = (temp_SET_multiselect_ONOFF);
}

else
{
ON1_Present_Value = (temp_SET_multiselect_ONOFF);
}

break;

case 7:    //Free入力
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 1];
ON1_Present_Value = Free_OUT;
break;

// Types 11 and 12 set only the mask. Their result is decided in the comparison stage from ONOFF
// and RUN_INI_flag, not from a present value.
case 11:   // 立ち上がり直後は有効
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 1];
break;

case 12:   // 立ち上がり直後は無効
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 1];
break;

case 14:    // クロック
// Same 64-entry grouping, reading Clock_result_OK[0..3].
switch ((PRG_ON1_ID_No[Program_No] - 1) / 64)
{
case 0:
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 1];
ON1_Present_Value = Clock_result_OK[0];
break;

case 1:
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 65];
ON1_Present_Value = Clock_result_OK[1];
break;

case 2:
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 129];
ON1_Present_Value = Clock_result_OK[2];
break;

case 3:
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 193];
ON1_Present_Value = Clock_result_OK[3];
break;
}
break;

case 15:    // IS
// Called before OUT_IS and Relay_IS are read, so the IS values compared below are the ones
// Num_Con_Check leaves.
Num_Con_Check();    //IS台数カウントのプログラムを検出のみ実行

// For IS the bit comes from the program's own number, not from PRG_ON1_ID_No. Program 90 gives
// OUT_table[90-80] = OUT_table[10] compared against Relay_IS[1]. Programs 272 and above take no
// branch.
if (Program_No < 16)
{
comp1 = OUT_table[Program_No];
ON1_Present_Value = OUT_IS;
}
else if (Program_No < 80)
{
comp1 = OUT_table[Program_No - 16];
ON1_Present_Value = Relay_IS[0];
}
else if (Program_No < 144)
{
comp1 = OUT_table[Program_No - 80];
ON1_Present_Value = Relay_IS[1];
}
else if (Program_No < 208)
{
comp1 = OUT_table[Program_No - 144];
ON1_Present_Value = Relay_IS[2];
}
else if (Program_No < 272)
{
comp1 = OUT_table[Program_No - 208];
ON1_Present_Value = Relay_IS[3];
}
break;

case 24:    //RS232_2ch目エラー
// The fixed mask 8 makes this condition true when bit 3 of RS232_ErrFlag2 is set.
comp1 = 8;

// 全角表現が組み込まれたデ-タの受信Error
ON1_Present_Value = (ulong)RS232_ErrFlag2;
break;

case 25:    //RS232_1ch目エラー
// Types 25 and 26 test the same RS232_ErrFlag through different bits, 1 and 2.
comp1 = 1;
ON1_Present_Value = (ulong)RS232_ErrFlag;
break;

case 26:    //RS232_2ch目エラー
comp1 = 2;
ON1_Present_Value = (ulong)RS232_ErrFlag;
break;

case 27:    //バーコードリーダスキャン(Open)開始
comp1 = 1;
ON1_Present_Value = (ulong)BarCode_Scan;
break;

case 28:  //ON時のTIM出力
comp1 = OUT_table[PRG_ON1_ID_No[Program_No] - 1];
ON1_Present_Value = TP_Clock_result_OK;
break;

case 29:    //BARC_RST1
comp1 = 1;
ON1_Present_Value = (ulong)BarCode_last_reset[0];
break;

case 30:    //BARC_RST2
comp1 = 1;
ON1_Present_Value = (ulong)BarCode_log_reset;
break;

case 31:    //BARC_RST3
comp1 = 1;
ON1_Present_Value = (ulong)BarCode_master_reset;
break;

case 32:    //バーコードリーダスキャン(Close)開始
comp1 = 1;

// When the monitor input is on, it marks the scan for channel RS232_NOW and raises Serial_Scan2.
// Both are cleared after the loop, so the raised state lasts one call. The value is then read from
// Serial_Scan2, so a Serial_Scan2 already set before this call also counts.
if (MainWindow.m_CommonData.SerialScanMonitorIO.IO_State)
{
ON1_Present_Value = 1;
Serial_Scan[RS232_NOW] = 1;
Serial_Scan2 = 1;   //Serialスキャン(Close)開始
}
ON1_Present_Value = (ulong)Serial_Scan2;
break;

case 33:    //ログエラー
comp1 = 1;

// ALM_Con follows the monitor input each time this case runs, and only its bit 0 is compared.
if (MainWindow.m_CommonData.LogErrMonitorIO.IO_State)
{
ALM_Con = 1L;
}
else
{
ALM_Con = 0L;
}
ON1_Present_Value = (ulong)(ALM_Con & 1L);
break;

case 34:    //バーコードCUTエラー
comp1 = 1;

// BarCode_No_Data is rewritten from the monitor input every time a program of this type is
// evaluated.
if (MainWindow.m_CommonData.BarcodeCutErrMonitorIO.IO_State)
{
BarCode_No_Data = 1;
}
else
{
BarCode_No_Data = 0;
}
ON1_Present_Value = (ulong)BarCode_No_Data;
break;

case 35:    //ｼﾘｱﾙ3CUTｴﾗｰ
comp1 = 8;

// Writes RS232_ErrFlag2 as 8 or 0 from the monitor, so the mask-8 test reduces to the monitor
// state.
if (MainWindow.m_CommonData.SerialCutErrMonitorIO.IO_State)
{
RS232_ErrFlag2 = 8;
}
else
{
RS232_ErrFlag2 = 0;
}
// 全角表現が組み込まれたデ-タの受信Error
ON1_Present_Value = (ulong)RS232_ErrFlag2;
break;

case 36:    //BARC_CUT
comp1 = 1;
ON1_Present_Value = (ulong)BarCode_last_reset[1];
break;
}

// ON2 uses the same source scheme as ON1 but lists fewer types: it has no 14, 28-34 or 36. Its IS
// case takes only a mask from the ID number, with no IS count or Num_Con_Check call.
switch (PRG_ON2_ID[Program_No])
{
case 1:    //OUT
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 1];
ON2_Present_Value = SET_IN;
break;

case 2:    //OUT2～
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 1];
ON2_Present_Value = SET_OUTPUT;
break;

case 3:    //Relay
switch ((PRG_ON2_ID_No[Program_No] - 1) / 64)
{
case 0:
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 1];
ON2_Present_Value = Relay_OUT[0];
break;

case 1:
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 65];
ON2_Present_Value = Relay_OUT[1];
break;

case 2:
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 129];
ON2_Present_Value = Relay_OUT[2];
break;

case 3:
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 193];
ON2_Present_Value = Relay_OUT[3];
break;
}
break;

case 4:    //Ether
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 1];
ON2_Present_Value = Ether_Flag;
break;

case 5:    //Touch
switch ((PRG_ON2_ID_No[Program_No] - 1) / 64)
{
case 0:
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 1];
ON2_Present_Value = TP_IN[0];
break;

case 1:
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 65];
ON2_Present_Value = TP_IN[1];
break;

case 2:
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 129];
ON2_Present_Value = TP_IN[2];
break;

case 3:
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 193];
ON2_Present_Value = TP_IN[3];
break;
}
break;

case 6:   //FT
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 1];
ON2_Present_Value = temp_SET_multiselect_ONOFF;
break;

case 7:    //Free入力
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 1];
ON2_Present_Value = Free_OUT;
break;

case 11:   // 立ち上がり直後は有効
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 1];
break;

case 12:   // 立ち上がり直後は無効
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 1];
break;

case 15:   // IS
// Only the mask is set here; ON2_Present_Value keeps whatever was last assigned.
comp2 = OUT_table[PRG_ON2_ID_No[Program_No] - 1];
break;

case 24:    //RS232_2ch目エラー
comp2 = 8;

// 全角表現が組み込まれたデ-タの受信Error
ON2_Present_Value = (ulong)RS232_ErrFlag2;
break;

case 25:    //RS232_1ch目エラー
comp2 = 1;
ON2_Present_Value = (ulong)RS232_ErrFlag;
break;

case 26:    //RS232_2ch目エラー
comp2 = 2;
ON2_Present_Value = (ulong)RS232_ErrFlag;
break;

case 27:    //バーコードリーダスキャン(Open)開始
comp2 = 1;
ON2_Present_Value = (ulong)BarCode_Scan;
break;

case 35:    //ｼﾘｱﾙ3CUTｴﾗｰ
comp2 = 8;

// Also rewrites RS232_ErrFlag2 from the monitor input, the same way as the ON1 case 35.
if (MainWindow.m_CommonData.SerialCutErrMonitorIO.IO_State)
{
RS232_ErrFlag2 = 8;
}
else
{
RS232_ErrFlag2 = 0;
}
// 全角表現が組み込まれたデ-タの受信Error
ON2_Present_Value = (ulong)RS232_ErrFlag2;
break;
}

//*****************OFF条件検索***********************************************************************

switch (PRG_OFF1_ID[Program_No])
{
// The OFF1 sources match the ON sources and add timer types 16-18, which compare counter1 against
// a limit. Types 19 and 20 need no mask and are tested for equality with 1. Type 21 reuses the ON
// result, and 22 and 23 do nothing here.
case 1:    //OUT
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 1];
OFF1_Present_Value = SET_IN;
break;

case 2:    //OUT2～
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 1];
OFF1_Present_Value = SET_OUTPUT;
break;

case 3:    //Relay
switch ((PRG_OFF1_ID_No[Program_No] - 1) / 64)
{
case 0:
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 1];
OFF1_Present_Value = Relay_OUT[0];
break;

case 1:
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 65];
OFF1_Present_Value = Relay_OUT[1];
break;

case 2:
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 129];
OFF1_Present_Value = Relay_OUT[2];
break;

case 3:
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 193];
OFF1_Present_Value = Relay_OUT[3];
break;
}
break;

case 4:    //Ether
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 1];
OFF1_Present_Value = Ether_Flag;
break;

case 5:    //Touch
switch ((PRG_OFF1_ID_No[Program_No] - 1) / 64)
{
case 0:
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 1];
OFF1_Present_Value = TP_IN[0];
break;

case 1:
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 65];
OFF1_Present_Value = TP_IN[1];
break;

case 2:
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 129];
OFF1_Present_Value = TP_IN[2];
break;

case 3:
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 193];
OFF1_Present_Value = TP_IN[3];
break;
}
break;

case 6:   //FT
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 1];
OFF1_Present_Value = temp_SET_multiselect_ONOFF;
break;

case 7:    //Free入力
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 1];
OFF1_Present_Value = Free_OUT;
break;

case 11:   // 立ち上がり直後は有効
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 1];
break;

case 14:    // クロック
switch ((PRG_OFF1_ID_No[Program_No] - 1) / 64)
{
case 0:
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 1];
OFF1_Present_Value = Clock_result_OK[0];
break;

case 1:
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 65];
OFF1_Present_Value = Clock_result_OK[1];
break;

case 2:
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 129];
OFF1_Present_Value = Clock_result_OK[2];
break;

case 3:
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 193];
OFF1_Present_Value = Clock_result_OK[3];
break;
}
break;

case 16:    //TIMER
// The timer limit is built from the TIM_TP selector, and only one assignment takes effect. For
// selector 2 with TP_Val2 = 3 and TP_Val3 = 50000, the limit is (3*10 + 50000/10000)*10 = 350. For
// selector 0 with PRG_OFF1_TIM_Val = 5, the limit is 50. A selector outside 0-4 leaves compOFF1
// unchanged.
if (PRG_OFF1_TIM_TP[Program_No] == 2)
{
compOFF1 = (ulong)(((TP_Val2[PRG_OFF1_TIM_TP_No[Program_No] - 1] * 10)
+ (TP_Val3[PRG_OFF1_TIM_TP_No[Program_No] - 1] / 10000)) * 10);
}
else if (PRG_OFF1_TIM_TP[Program_No] == 1)
{
compOFF1 = (ulong)(TP_Val1[PRG_OFF1_TIM_TP_No[Program_No] - 1] * 10);
}

if (PRG_OFF1_TIM_TP[Program_No] == 0)   //CT Val(固定間隔)
{
compOFF1 = (ulong)((PRG_OFF1_TIM_Val[Program_No] * 10) + 0);
}

else if (PRG_OFF1_TIM_TP[Program_No] == 3)    //Ether(秒)
{
compOFF1 = (ulong)(Ether_Val1[PRG_OFF1_TIM_TP_No[Program_No] - 1] * 10);
}

else if (PRG_OFF1_TIM_TP[Program_No] == 4)    //Ether(合計時間(SET))
{
compOFF1 = (ulong)(((Ether_Val2[PRG_OFF1_TIM_TP_No[Program_No] - 1] * 10)
+ (Ether_Val3[PRG_OFF1_TIM_TP_No[Program_No] - 1] / 10000)) * 10);
}

// The timer value is counter1. This method resets counter1 to 0 at each point where the output
// turns on (PRG_flag 3), so the limit is measured from that moment.
OFF1_Present_Value = counter1[Program_No];
break;

case 17:    //TIMER1
compOFF1 = SET_TIMER1;
OFF1_Present_Value = counter1[Program_No];
break;

case 18:    //TIMER2
compOFF1 = SET_TIMER2;
OFF1_Present_Value = counter1[Program_No];
break;

case 19:    //バーコードリーダスキャン(Open)開始
// No mask is set; the OFF stage tests this flag for equality with 1.
OFF1_Present_Value = (ulong)BarCode_Scan;
break;

case 20:    //バーコードリーダスキャン(Close)開始
OFF1_Present_Value = (ulong)Serial_Scan2;
break;

case 21:    //CO(多点モニタOFF)
// Only the mask is set; the OFF decision for type 21 follows the ON result i instead.
compOFF1 = OUT_table[PRG_OFF1_ID_No[Program_No] - 1];
break;

// Types 22 and 23 contribute nothing in this method.
case 22:    //プログラムRUN(On)->STOP(Off)
// stop_programコール時に解除
break;

case 23:    //プログラムRUN(Off)->STOP(On)
// start_programコール時に解除
break;
}

switch (PRG_OFF2_ID[Program_No])
{
// OFF2 uses the same source mapping as OFF1, with IS (15) and type 21 also setting only a mask.
case 1:    //OUT
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 1];
OFF2_Present_Value = SET_IN;
break;

case 2:    //OUT2～
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 1];
OFF2_Present_Value = SET_OUTPUT;
break;

case 3:    //Relay
switch ((PRG_OFF2_ID_No[Program_No] - 1) / 64)
{
case 0:
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 1];
OFF2_Present_Value = Relay_OUT[0];
break;

case 1:
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 65];
OFF2_Present_Value = Relay_OUT[1];
break;

case 2:
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 129];
OFF2_Present_Value = Relay_OUT[2];
break;

case 3:
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 193];
OFF2_Present_Value = Relay_OUT[3];
break;
}
break;

case 4:    //Ether
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 1];
OFF2_Present_Value = Ether_Flag;
break;

case 5:    //Touch
switch ((PRG_OFF2_ID_No[Program_No] - 1) / 64)
{
case 0:
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 1];
OFF2_Present_Value = TP_IN[0];
break;

case 1:
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 65];
OFF2_Present_Value = TP_IN[1];
break;

case 2:
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 129];
OFF2_Present_Value = TP_IN[2];
break;

case 3:
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 193];
OFF2_Present_Value = TP_IN[3];
break;
}
break;

case 6:   //FT
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 1];
OFF2_Present_Value = temp_SET_multiselect_ONOFF;
break;

case 7:    //Free入力
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 1];
OFF2_Present_Value = Free_OUT;
break;

case 11:   // 立ち上がり直後は有効
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 1];
break;

case 14:    // クロック
switch ((PRG_OFF2_ID_No[Program_No] - 1) / 64)
{
case 0:
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 1];
OFF2_Present_Value = Clock_result_OK[0];
break;

case 1:
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 65];
OFF2_Present_Value = Clock_result_OK[1];
break;

case 2:
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 129];
OFF2_Present_Value = Clock_result_OK[2];
break;

case 3:
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 193];
OFF2_Present_Value = Clock_result_OK[3];
break;
}
break;

case 15:   // IS
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 1];
break;

case 21:    //CO(多点モニタOFF)
compOFF2 = OUT_table[PRG_OFF2_ID_No[Program_No] - 1];
break;

case 16:    //TIMER
if (PRG_OFF2_TIM_TP[Program_No] == 2)
{
// Same limit formula as OFF1: with TP_Val2 = 3 and TP_Val3 = 50000, compOFF2 is 350.
compOFF2 = (ulong)(((TP_Val2[PRG_OFF2_TIM_TP_No[Program_No] - 1] * 10)
+ (TP_Val3[PRG_OFF2_TIM_TP_No[Program_No] - 1] / 10000)) * 10);
}
else if (PRG_OFF2_TIM_TP[Program_No] == 1)
{
compOFF2 = (ulong)(TP_Val1[PRG_OFF2_TIM_TP_No[Program_No] - 1] * 10);
}

if (PRG_OFF2_TIM_TP[Program_No] == 0)   //CT Val(固定間隔)
{
compOFF2 = (ulong)(PRG_OFF2_TIM_Val[Program_No] * 10);
}

else if (PRG_OFF2_TIM_TP[Program_No] == 3)    //Ether(秒)
{
compOFF2 = (ulong)(Ether_Val1[PRG_OFF2_TIM_TP_No[Program_No] - 1] * 10);
}

else if (PRG_OFF2_TIM_TP[Program_No] == 4)    //Ether(合計時間(SET))
{
// The brackets differ from the OFF1 version, but / binds before +, so the value is the same:
// (Ether_Val2*10 + Ether_Val3/10000)*10.
compOFF2 = (ulong)(((Ether_Val2[PRG_OFF2_TIM_TP_No[Program_No] - 1] * 10)
+ (Ether_Val3[PRG_OFF2_TIM_TP_No[Program_No] - 1]) / 10000) * 10);
}

OFF2_Present_Value = counter1[Program_No];
break;

case 17:    //TIMER1
compOFF2 = SET_TIMER1;
OFF2_Present_Value = counter1[Program_No];
break;

case 18:    //TIMER2
compOFF2 = SET_TIMER2;
OFF2_Present_Value = counter1[Program_No];
break;

case 19:    //バーコードリーダスキャン(Open)開始
OFF2_Present_Value = (ulong)BarCode_Scan;
break;

case 20:    //バーコードリーダスキャン(Close)開始
OFF2_Present_Value = (ulong)Serial_Scan2;
break;

case 22:    //プログラムRUN(On)->STOP(Off)
// stop_programコール時に解除
break;

case 23:    //プログラムRUN(Off)->STOP(On)
// start_programコール時に解除
break;
}

//***************************************************************************************************

//*********************比較0**********************
i = 0;

// With ONOFF 1 the condition holds when every mask bit is set in the present value. With ONOFF 2
// it holds when at least one mask bit is clear. For comp1 = 6 and a present value of 4, 4 & 6 = 4
// ≠ 6, so ONOFF 1 gives i = 0 and ONOFF 2 gives i = 1. Any other ONOFF value leaves i at 0.
if (PRG_ON1_ID_ONOFF[Program_No] == 1)
{
switch (PRG_ON1_ID[Program_No])
{
case 1:    //OUT
case 2:    //OUT2～
case 3:    //Relay
case 4:    //Ether
case 5:    //Touch
case 6:   //FT
case 7:    //Free入力
case 8:
case 9:
case 10:

// TIM出力
case 14:    // クロック
case 15:   // IS
case 27:    //バーコードリーダスキャン(Open)開始
case 28:

// エラー
case 24:
case 25:
case 26:

//BARCRST
case 29:
case 30:
case 31:
case 32:    //バーコードリーダスキャン(Close)開始
case 33:
case 34:
case 35:
case 36:
// A mask of 0 always passes this test, because x & 0 == 0.
if ((ON1_Present_Value & comp1) == comp1)
{
i = 1;
}
break;

// Type 11 counts as true under ONOFF 1 and false under ONOFF 2. Type 12 follows RUN_INI_flag: true
// when it is 1 under ONOFF 1, and when it is 0 under ONOFF 2.
case 11:   // 立ち上がり直後は有効
i = 1;
break;

case 12:   // 立ち上がり直後は無効
if (RUN_INI_flag == 1)
{
i = 1;
}
else
{
i = 0;
}
break;
}
}

if (PRG_ON1_ID_ONOFF[Program_No] == 2)
{
switch (PRG_ON1_ID[Program_No])
{
case 1:    //OUT
case 2:    //OUT2～
case 3:    //Relay
case 4:    //Ether
case 5:    //Touch
case 6:   //FT
case 7:    //Free入力
case 8:
case 9:
case 10:
case 14:    // クロック
case 15:   // IS
case 27:    //バーコードリーダスキャン(Open)開始
case 24:
case 25:
case 26:
case 32:    //バーコードリーダスキャン(Close)開始
case 33:
case 34:
case 35:

// Types 28-31 and 36 are not listed under ONOFF 2, so for them i stays 0.
if ((ON1_Present_Value & comp1) != comp1)
{
i = 1;
}
break;

case 11:  // 立ち上がり直後は有効
i = 0;
break;

case 12:   // 立ち上がり直後は無効
if (RUN_INI_flag == 0)
{
i = 1;
}
break;
}
}

//*********************比較1**********************
if ((PRG_ON_ANDOR[Program_No] == 1) && (i == 1))
{
// AND mode (PRG_ON_ANDOR 1) runs only when ON1 already passed, and ON2 overwrites i, giving i =
// ON1 && ON2. If ON2's ONOFF is neither 1 nor 2, or its type is not listed, i stays 1 and ON1
// alone decides.
if (PRG_ON2_ID_ONOFF[Program_No] == 1)
{
switch (PRG_ON2_ID[Program_No])
{
case 1:    //OUT
case 2:    //OUT2～
case 3:    //Relay
case 4:    //Ether
case 5:    //Touch
case 6:   //FT
case 7:    //Free入力
case 8:
case 9:
case 10:
case 27:    //バーコードリーダスキャン(Open)開始
case 24:
case 25:
case 26:
case 32:    //バーコードリーダスキャン(Close)開始
case 33:
case 34:
case 35:
// Result is 1 only when all comp2 bits are set in ON2_Present_Value; otherwise it is cleared.
if ((ON2_Present_Value & comp2) == comp2)
{
i = 1;
}
else
{
i = 0;
}
break;

case 11:  // 立ち上がり直後は有効
i = 1;
break;

case 12:   // 立ち上がり直後は無効
if (RUN_INI_flag == 1)
{
i = 1;
}
else
{
i = 0;
}
break;
}
}

if (PRG_ON2_ID_ONOFF[Program_No] == 2)
{
switch (PRG_ON2_ID[Program_No])
{
case 1:    //OUT
case 2:    //OUT2～
case 3:    //Relay
case 4:    //Ether
case 5:    //Touch
case 6:   //FT
case 7:    //Free入力
case 8:
case 9:
case 10:
case 27:    //バーコードリーダスキャン(Open)開始
case 24:
case 25:
case 26:
case 32:    //バーコードリーダスキャン(Close)開始
case 33:
case 34:
case 35:
if ((ON2_Present_Value & comp2) != comp2)
{
i = 1;
}
else
{
i = 0;
}
break;

case 11:  // 立ち上がり直後は有効
i = 0;
break;

case 12:   // 立ち上がり直後は無効
if (RUN_INI_flag == 0)
{
i = 1;
}
else
{
i = 0;
}
break;
}
}
}

//  どのタイプかの条件(AND OR)で　かつ（A＋B）の演算も、{(A＋B)&C}=OKになるための措置です。
if (PRG_ON_ANDOR[Program_No] == 2)
{
// OR mode (PRG_ON_ANDOR 2) can only raise i, never clear it, so i = ON1 || ON2. With any other
// ANDOR value, ON1 alone decides.
if (PRG_ON2_ID_ONOFF[Program_No] == 1)
{
switch (PRG_ON2_ID[Program_No])
{
case 1:    //OUT
case 2:    //OUT2～
case 3:    //Relay
case 4:    //Ether
case 5:    //Touch
case 6:   //FT
case 7:    //Free入力
case 8:
case 9:
case 10:
case 27:    //バーコードリーダスキャン(Open)開始
case 24:
case 25:
case 26:
case 32:    //バーコードリーダスキャン(Close)開始
case 33:
case 34:
case 35:

if ((ON2_Present_Value & comp2) == comp2)
{
i = 1;
}
break;

case 11:  // 立ち上がり直後は有効
i = 1;
break;

case 12:   // 立ち上がり直後は無効
if (RUN_INI_flag == 1)
{
i = 1;
}
break;
}
}

// In OR mode with ONOFF 2, types 11 and 32-35 are not listed and cannot raise i.
if (PRG_ON2_ID_ONOFF[Program_No] == 2)
{
switch (PRG_ON2_ID[Program_No])
{
case 1:    //OUT
case 2:    //OUT2～
case 3:    //Relay
case 4:    //Ether
case 5:    //Touch
case 6:   //FT
case 7:    //Free入力
case 8:
case 9:
case 10:
case 27:    //バーコードリーダスキャン(Open)開始
case 24:
case 25:
case 26:
if ((ON2_Present_Value & comp2) != comp2)
{
i = 1;
}
break;

case 12:   // 立ち上がり直後は無効
if (RUN_INI_flag == 0)
{
i = 1;
}
break;
}
}
}

//*********************OFF条件0**********************
j = 0;

// OFF1 is looked at only while Span2_flag is 0. In sequential mode (ANDOR 3) Span2_flag becomes 1
// once OFF1 fires, after which OFF2 alone decides.
if (Span2_flag[Program_No] == 0)
{
switch (PRG_OFF1_ID[Program_No])
{
case 1:    //OUT
case 2:    //OUT2～
case 3:    //Relay
case 4:    //Ether
case 5:    //Touch
case 6:   //FT
case 7:    //Free入力
case 8:
case 9:
case 10:
case 14:    // クロック
// Same all-bits-set / some-bit-clear test as the ON conditions, selected by PRG_OFF1_ID_ONOFF.
if (PRG_OFF1_ID_ONOFF[Program_No] == 1)
{
if ((OFF1_Present_Value & compOFF1) == compOFF1)
{
j = 1;
}
}

if (PRG_OFF1_ID_ONOFF[Program_No] == 2)
{
if ((OFF1_Present_Value & compOFF1) != compOFF1)
{
j = 1;
}
}
break;

case 11:   // 立ち上がり直後は有効
if (PRG_OFF1_ID_ONOFF[Program_No] == 1)
{
j = 1;
}
break;

case 12:   // 立ち上がり直後は無効
if (RUN_INI_flag == 1)
{
i = 1;
}
break;

case 16:    //TIMER
case 17:    //TIMER1
case 18:    //TIMER2
// Timer types compare only while the output is on (PRG_flag 3). CNT_ENA is 2 while the limit is
// not reached and drops to 0 once counter1 reaches compOFF1. For a limit of 350, counter1 = 349
// leaves j = 0, and 350 gives j = 1.
if (PRG_flag[Program_No] == 3)
{
CNT_ENA[Program_No] = 2;

if (OFF1_Present_Value >= compOFF1)
{   //計算回数比較後にON/OFF判定に入るため、
j = 1;               //AND OR 回路の最後のタイマ出力
CNT_ENA[Program_No] = 0;            //判定と判断して, カウンターENA解除
}
}
break;

case 19:    //バーコードリーダスキャン(Open)開始
case 20:    //バーコードリーダスキャン(Close)開始
// A raised scan flag ends the output and also clears i. Cond_memo therefore records 0, and the ON
// side is not treated as still active.
if (OFF1_Present_Value == 1L)
{
j = 1;

// OPEN TIMERが消える場合は、OPENクリアを実施
i = 0;
}
else
{
j = 0;
}
break;

case 21:    //CO(多点モニタOFF)
// Type 21 turns off from the ON result. Under ONOFF 1 it fires while i is 1; under ONOFF 2 it
// fires while i is 0.
if (PRG_OFF1_ID_ONOFF[Program_No] == 1)
{
if (i == 1)
{
j = 1;
}
else
{
j = 0;
}
}

if (PRG_OFF1_ID_ONOFF[Program_No] == 2)
{
if (i == 0)
{
j = 1;
}
else
{
j = 0;
}
}
break;

case 22:    //プログラムSTOP(ON->OFF)で有効off条件
break;

case 23:    //プログラムSTOP(OFF->ON)で有効off条件
break;
}
}

//*********************OFF条件1**********************
if ((PRG_OFF_ANDOR[Program_No] == 1) && (j == 1))              //OFF条件のAND回路
{
// AND mode (PRG_OFF_ANDOR 1) runs only when OFF1 fired, and OFF2 overwrites j, giving j = OFF1 &&
// OFF2.
switch (PRG_OFF2_ID[Program_No])
{
case 1:    //OUT
case 2:    //OUT2～
case 3:    //Relay
case 4:    //Ether
case 5:    //Touch
case 6:   //FT
case 7:    //Free入力
case 8:
case 9:
case 10:
case 14:    // クロック
if (PRG_OFF2_ID_ONOFF[Program_No] == 1)
{
if ((OFF2_Present_Value & compOFF2) == compOFF2)
{
j = 1;
}
else
{
j = 0;
}
}

if (PRG_OFF2_ID_ONOFF[Program_No] == 2)
{
if ((OFF2_Present_Value & compOFF2) != compOFF2)
{
j = 1;
}
else
{
j = 0;
}
}
break;

case 11:  // 立ち上がり直後は有効
if (PRG_OFF2_ID_ONOFF[Program_No] == 1)
{
j = 1;
}

if (PRG_OFF2_ID_ONOFF[Program_No] == 2)   // 立ち上がり直後は無効
{
j = 0;
}
break;

case 16:    //TIMER
case 17:    //TIMER1
case 18:    //TIMER2
// When the output is not on (PRG_flag ≠ 3), this branch does nothing and j keeps the 1 that OFF1
// set.
if (PRG_flag[Program_No] == 3)
{
CNT_ENA[Program_No] = 2;

if (OFF2_Present_Value >= compOFF2)
{   //計算回数比較後にON/OFF判定に入るため、
j = 1;               //AND OR 回路の最後のタイマ出力
CNT_ENA[Program_No] = 0;            //判定と判断して, カウンターENA解除
}
else
{
j = 0;
}
}
break;

case 19:    //バーコードリーダスキャン(Open)開始
case 20:    //バーコードリーダスキャン(Close)開始
if (OFF2_Present_Value == 1L)
{
j = 1;

// OPEN TIMERが消える場合は、OPENクリアを実施
i = 0;
}
else
{
j = 0;
}
break;

case 21:    //CO(多点モニタOFF)
if (PRG_OFF2_ID_ONOFF[Program_No] == 1)
{
if (i == 1)
{
j = 1;
}
else
{
j = 0;
}
}

if (PRG_OFF2_ID_ONOFF[Program_No] == 2)
{
if (i == 0)
{
j = 1;
}
else
{
j = 0;
}
}
break;
}
}

//  どのタイプかの条件(AND OR)で　かつ（A＋B）の演算も、{(A＋B)&C}=OKになるための措置です。
if ((PRG_OFF_ANDOR[Program_No] == 2))
{
// OR mode (PRG_OFF_ANDOR 2) only raises j. Whenever j ends up 1, the sequential latch and counter
// enable are cleared.
switch (PRG_OFF2_ID[Program_No])
{
case 1:    //OUT
case 2:    //OUT2～
case 3:    //Relay
case 4:    //Ether
case 5:    //Touch
case 6:   //FT
case 7:    //Free入力
case 8:
case 9:
case 10:
case 14:    // クロック
if (PRG_OFF2_ID_ONOFF[Program_No] == 1)
{
if ((OFF2_Present_Value & compOFF2) == compOFF2)
{
j = 1;
}
}

if (PRG_OFF2_ID_ONOFF[Program_No] == 2)
{
if ((OFF2_Present_Value & compOFF2) != compOFF2)
{
j = 1;
}
}           // if文の０は当然出力演算処理はない

break;

case 11:  // 立ち上がり直後は有効
if (PRG_OFF2_ID_ONOFF[Program_No] == 1)
{
j = 1;
}
break;

case 16:    //TIMER
case 17:    //TIMER1
case 18:    //TIMER2
if (PRG_flag[Program_No] == 3)
{
CNT_ENA[Program_No] = 2;

if (OFF2_Present_Value >= compOFF2)
{   //計算回数比較後にON/OFF判定に入るため、
j = 1;               //AND OR 回路の最後のタイマ出力
CNT_ENA[Program_No] = 0;            //判定と判断して, カウンターENA解除
}
}
break;

case 19:    //バーコードリーダスキャン(Open)開始
case 20:    //バーコードリーダスキャン(Close)開始
if (OFF2_Present_Value == 1L)
{
j = 1;

// OPEN TIMERが消える場合は、OPENクリアを実施
i = 0;
}
break;

case 21:    //CO(多点モニタOFF)
if ((PRG_OFF2_ID_ONOFF[Program_No] == 1) && (i == 1))
{
j = 1;
}

if ((PRG_OFF2_ID_ONOFF[Program_No] == 2) && (i == 0))
{
j = 1;
}
break;
}

if (j == 1)
{
Span2_flag[Program_No] = 0;
CNT_ENA[Program_No] = 0;
}
}
//********OFF判定通過後は、RUN中はOFF perfectのOFFcondition更新無し

if ((PRG_OFF_ANDOR[Program_No] == 3))
{
// Sequential mode (ANDOR 3): when OFF1 fires, the latch is set, this j is discarded and counter1
// restarts from 0. From then on OFF2 is watched, starting this same cycle. For example, OFF1 goes
// true, so Span2_flag becomes 1 and counter1 becomes 0; with an OFF2 timer limit of 50, j becomes
// 1 once the output is on and counter1 reaches 50.
if (j == 1)                                  //OFF条件Orのカウンター動作
{
Span2_flag[Program_No] = 1;                  //T3F実行時のカウンター動作停止
j = 0;
counter1[Program_No] = 0;                  //TIMER比較用カウンター値保存
}

if (Span2_flag[Program_No] == 1)
{

switch (PRG_OFF2_ID[Program_No])
{
case 1:    //OUT
case 2:    //OUT2～
case 3:    //Relay
case 4:    //Ether
case 5:    //Touch
case 6:   //FT
case 7:    //Free入力
case 8:
case 9:
case 10:
case 14:    // クロック
if (PRG_OFF2_ID_ONOFF[Program_No] == 1)
{
if ((OFF2_Present_Value & compOFF2) == compOFF2)
{
j = 1;
}
}

if (PRG_OFF2_ID_ONOFF[Program_No] == 2)
{
if ((OFF2_Present_Value & compOFF2) != compOFF2)
{
j = 1;
}
}
break;

case 11:  // 立ち上がり直後は有効
if (PRG_OFF2_ID_ONOFF[Program_No] == 1)
{
j = 1;
}
break;

case 16:    //TIMER
case 17:    //TIMER1
case 18:    //TIMER2
if (PRG_flag[Program_No] == 3)
{

// CNT_ENA 3 marks the sequential timer phase. The present value is re-read because counter1 may
// have just been reset above.
CNT_ENA[Program_No] = 3;
OFF2_Present_Value = counter1[Program_No];

if (OFF2_Present_Value >= compOFF2)
{   //計算回数比較後にON/OFF判定に入るため、
j = 1;               //AND OR 回路の最後のタイマ出力
}
}
break;

case 19:    //バーコードリーダスキャン(Open)開始
case 20:    //バーコードリーダスキャン(Close)開始
if (OFF2_Present_Value == 1L)
{
j = 1;

// OPEN TIMERが消える場合は、OPENクリアを実施
i = 0;
}
else
{
j = 0;
}
break;

case 21:    //CO(多点モニタOFF)
if ((PRG_OFF2_ID_ONOFF[Program_No] == 1) && (i == 1))
{
j = 1;
}

if ((PRG_OFF2_ID_ONOFF[Program_No] == 2) && (i == 0))
{
j = 1;
}
break;
}
}

// Clears the latch once OFF2 has fired, so the next OFF sequence starts again at OFF1.
if (j == 1)
{
Span2_flag[Program_No] = 0;                  //T3F実行時のカウンター動作停止
CNT_ENA[Program_No] = 0;
}
}
//********************************************
if (PRG_flag[Program_No] == 0)            //OFF状態
{
// In the idle state the program's output bit is cleared on every pass.
if (Program_No < 16)
{
SET_OUT_memo &= ~OUT_Temp;
}
else
{
SET_Relay_memo[(Program_No - 16) / 64] &= ~Relay_Temp;
}

if (i == 1)          //condition is ON
{
// Cond_memo holds the previous call's i, so this runs only on a rising edge of the ON result: i
// was 0 before and is 1 now.
switch (Cond_memo[Program_No])     //ONする前の条件判定が0(FALS)はOK
{
case 0:
// PRG_State 1 or 2 moves directly into state 1 or 2 with counter reset. A value of 3 or more is a
// counting mode.
if (PRG_State[Program_No] < 3)     //CO IF CTT
{
PRG_flag[Program_No] = PRG_State[Program_No];
counter[Program_No] = 0;
}
else
{
// Because this branch runs only on rising edges, PRG_Time counts ON transitions seen while idle.
// The target test is an equality, so with PRG_CNT_Val = 3 the third edge moves to state 1. A count
// that passes the target does not match again until PRG_Time is reset.
PRG_Time[Program_No]++;  //CT Time カウンタは1sec毎に計算 ex) (0.7～2.1)の計算で,0.7も1sec固定
if (PRG_CNT_TP[Program_No] == 1)
{
if (PRG_Time[Program_No] == TP_Val1[PRG_CNT_TP_No[Program_No] - 1])
{
PRG_flag[Program_No] = 1;
counter[Program_No] = 0;
}
}
else if (PRG_CNT_TP[Program_No] == 2)    //TIM_第２設定直
{
if (PRG_Time[Program_No] == TP_Val2[PRG_CNT_TP_No[Program_No] - 1])
{
PRG_flag[Program_No] = 1;
counter[Program_No] = 0;
}
}
else if (PRG_CNT_TP[Program_No] == 0)    //固定間隔
{
if (PRG_Time[Program_No] == PRG_CNT_Val[Program_No])
{
PRG_flag[Program_No] = 1;
counter[Program_No] = 0;
}
}
else if (PRG_CNT_TP[Program_No] == 3)    //Ether(SET)
{
if (PRG_Time[Program_No] == Ether_Val1[PRG_CNT_TP_No[Program_No] - 1])
{
PRG_flag[Program_No] = 1;
counter[Program_No] = 0;
}
}
else if (PRG_CNT_TP[Program_No] == 4)    //Ether(TIM)
{
if (PRG_Time[Program_No] == Ether_Val2[PRG_CNT_TP_No[Program_No] - 1])
{
PRG_flag[Program_No] = 1;
counter[Program_No] = 0;
}
}
}
break;
}
}

// In counting modes, an OFF result while idle discards the edge count.
if (PRG_State[Program_No] > 2)       //CTT
{
if (j == 1)       //CTT OFF条件で
{
PRG_flag[Program_No] = 0;
PRG_Time[Program_No] = 0;                          //CTT時時間カウント保存用
}
}
}

//**************************//
if (PRG_flag[Program_No] == 1)    //IF, CTT条件成立
{
// State 1 enables the delay counter. An OFF result drops back to idle and resets counter.
CNT_ENA[Program_No] = 1;

if (j == 1)
{
PRG_flag[Program_No] = 0;                          //Onになるが, その間にcountしたので0
counter[Program_No] = 0;                          //このcounter[i]はONまでの時間をカウント
CNT_ENA[Program_No] = 0;
}

if (PRG_Wait_TP[Program_No] == 0)
{
if (PRG_Wait[Program_No] == 1)      // 待ち時間：X.1？単体処理
{

// Fixed wait: with PRG_Wait_Val = 2 the threshold is 20, so the output turns on once counter
// reaches 20. Turning on sets state 3 and restarts counter1 for the OFF timers.
compWait = (ulong)PRG_Wait_Val[Program_No];
if (counter[Program_No] >= (compWait * 10))
{
if (Program_No < 16)
{
SET_OUT_memo |= OUT_Temp;  //CO(レ点x　OK)
}
else
{
SET_Relay_memo[(Program_No - 16) / 64] |= Relay_Temp;
}
PRG_flag[Program_No] = 3;               //CO
counter1[Program_No] = 0;               //1周期なので0

Span2_flag[Program_No] = 0;                  //ONcondition更新完了

CNT_ENA[Program_No] = 0;
}
}
else if (PRG_Wait[Program_No] == 2)      // 待ち時間：X.0単体処理
{
// This wait type compares counter directly with SET_TIMER1, without scaling.
if (counter[Program_No] >= SET_TIMER1)
{
if (Program_No < 16)
{
SET_OUT_memo |= OUT_Temp;  //CO(レ点x　OK)
}
else
{
SET_Relay_memo[(Program_No - 16) / 64] |= Relay_Temp;
}
PRG_flag[Program_No] = 3;               //CO
counter1[Program_No] = 0;               //1周期なので0

Span2_flag[Program_No] = 0;                  //ONcondition更新完了

CNT_ENA[Program_No] = 0;
}
}
else if (PRG_Wait[Program_No] == 3)      //TIMER2単体処理
{
if (counter[Program_No] >= SET_TIMER2)
{
if (Program_No < 16)
{
SET_OUT_memo |= OUT_Temp;  //CO(レ点x　OK)
}
else
{
SET_Relay_memo[(Program_No - 16) / 64] |= Relay_Temp;
}
PRG_flag[Program_No] = 3;               //CO
counter1[Program_No] = 0;               //1周期なので0

Span2_flag[Program_No] = 0;                  //ONcondition更新完了

CNT_ENA[Program_No] = 0;
}
}
}
else if (PRG_Wait_TP[Program_No] == 2)
{
// The TP wait uses the same formula as the timer limits: TP_Val2 = 3 and TP_Val3 = 50000 give
// compWait 35 and a threshold of 350.
compWait = (ulong)((TP_Val2[PRG_Wait_TP_No[Program_No] - 1] * 10)
+ TP_Val3[PRG_Wait_TP_No[Program_No] - 1] / 10000);
if (counter[Program_No] >= (compWait * 10))
{
if (Program_No < 16)
{
SET_OUT_memo |= OUT_Temp;  //CO(レ点x　OK)
}
else
{
SET_Relay_memo[(Program_No - 16) / 64] |= Relay_Temp;
}
PRG_flag[Program_No] = 3;               //CO
counter1[Program_No] = 0;               //1周期なので0

Span2_flag[Program_No] = 0;                  //ONcondition更新完了

CNT_ENA[Program_No] = 0;
}
}
else if (PRG_Wait_TP[Program_No] == 4)
{
// Same as the TP wait but reads Ether_Val2 and Ether_Val3.
compWait = (ulong)((Ether_Val2[PRG_Wait_TP_No[Program_No] - 1] * 10)
+ Ether_Val3[PRG_Wait_TP_No[Program_No] - 1] / 10000);
if (counter[Program_No] >= (compWait * 10))
{
if (Program_No < 16)
{
SET_OUT_memo |= OUT_Temp;  //CO(レ点x　OK)
}
else
{
SET_Relay_memo[(Program_No - 16) / 64] |= Relay_Temp;
}
PRG_flag[Program_No] = 3;               //CO
counter1[Program_No] = 0;               //1周期なので0

Span2_flag[Program_No] = 0;                  //ONcondition更新完了

CNT_ENA[Program_No] = 0;
}
}
}

// In state 2 the ON condition must stay true for the whole wait. If i drops, the program returns
// to idle and counter is reset.
if (PRG_flag[Program_No] == 2)    //IF, CTT条件不成立後のWaitTIME後CO
{
CNT_ENA[Program_No] = 1;

if (i == 0)
{                   //Wait保護のためにhour計算列でOnするショートパルス防止
PRG_flag[Program_No] = 0;                          //Onになるが, その間にcountしたので0
counter[Program_No] = 0;                          //このcounter[i]はONまでの時間をカウント
CNT_ENA[Program_No] = 0;
}
else              //一定時間ONしないと、、のCO予約
{

// An OFF result also cancels the wait. The wait checks below still run in this cycle with counter
// at 0.
if (j == 1)
{
PRG_flag[Program_No] = 0;                          //Onになるが, その間にcountしたので0
counter[Program_No] = 0;
CNT_ENA[Program_No] = 0;
}                          //このcounter[i]はONまでの時間をカウント

if (PRG_Wait_TP[Program_No] == 0)
{
if (PRG_Wait[Program_No] == 1)      // 待ち時間：X.1？単体処理
{
// Same wait thresholds as state 1: for example, PRG_Wait_Val 2 needs counter ≥ 20.
compWait = (ulong)PRG_Wait_Val[Program_No];
if (counter[Program_No] >= (compWait * 10))
{
if (Program_No < 16)
{
SET_OUT_memo |= OUT_Temp;  //CO(レ点x　OK)
}
else
{
SET_Relay_memo[(Program_No - 16) / 64] |= Relay_Temp;
}
PRG_flag[Program_No] = 3;               //CO
counter1[Program_No] = 0;

Span2_flag[Program_No] = 0;                  //ONcondition更新完了

CNT_ENA[Program_No] = 0;
}
}
else if (PRG_Wait[Program_No] == 2)      // 待ち時間：X.0単体処理
{
if (counter[Program_No] >= SET_TIMER1)
{
if (Program_No < 16)
{
SET_OUT_memo |= OUT_Temp;  //CO(レ点x　OK)
}
else
{
SET_Relay_memo[(Program_No - 16) / 64] |= Relay_Temp;
}
PRG_flag[Program_No] = 3;               //CO
counter1[Program_No] = 0;

Span2_flag[Program_No] = 0;                  //ONcondition更新完了

CNT_ENA[Program_No] = 0;
}
}
else if (PRG_Wait[Program_No] == 3)      //TIMER2単体処理
{
if (counter[Program_No] >= SET_TIMER2)
{
if (Program_No < 16)
{
SET_OUT_memo |= OUT_Temp;  //CO(レ点x　OK)
}
else
{
SET_Relay_memo[(Program_No - 16) / 64] |= Relay_Temp;
}
PRG_flag[Program_No] = 3;               //CO
counter1[Program_No] = 0;

Span2_flag[Program_No] = 0;                  //ONcondition更新完了

CNT_ENA[Program_No] = 0;
}
}
}
else if (PRG_Wait_TP[Program_No] == 2)
{
// TP wait threshold: (TP_Val2*10 + TP_Val3/10000)*10.
compWait = (ulong)((TP_Val2[PRG_Wait_TP_No[Program_No] - 1] * 10)
+ TP_Val3[PRG_Wait_TP_No[Program_No] - 1] / 10000);
if (counter[Program_No] >= (compWait * 10))
{
if (Program_No < 16)
{
SET_OUT_memo |= OUT_Temp;  //CO(レ点x　OK)
}
else
{
SET_Relay_memo[(Program_No - 16) / 64] |= Relay_Temp;
}
PRG_flag[Program_No] = 3;               //CO
counter1[Program_No] = 0;               //1周期なので0

Span2_flag[Program_No] = 0;                  //ONcondition更新完了

CNT_ENA[Program_No] = 0;
}
}
else if (PRG_Wait_TP[Program_No]==4)
{
// Ether wait threshold: (Ether_Val2*10 + Ether_Val3/10000)*10.
compWait = (ulong)((Ether_Val2[PRG_Wait_TP_No[Program_No] - 1] * 10)
+ Ether_Val3[PRG_Wait_TP_No[Program_No] - 1] / 10000);
if (counter[Program_No] >=(compWait * 10))
{
if (Program_No < 16)
{
SET_OUT_memo |= OUT_Temp;  //CO(レ点x　OK)
}
else
{
SET_Relay_memo[(Program_No - 16) / 64] |= Relay_Temp;
}
PRG_flag[Program_No] = 3;               //CO
counter1[Program_No] = 0;               //1周期なので0

Span2_flag[Program_No] = 0;                  //ONcondition更新完了

CNT_ENA[Program_No] = 0;
}
}
}
}
//********************************************
Cond_memo[Program_No] = i;  //OFF判定

// An OFF result while the output is on returns the program to idle, resets the edge count and
// clears the output bit.
if ((PRG_flag[Program_No] == 3) && (j == 1))         //SPANべき日OFF Day!
{
PRG_flag[Program_No] = 0;
PRG_Time[Program_No] = 0;

if ((PRG_ON1_ID[Program_No] == 15) && (IS_ON_FLAG == 1L))
{   //動作中のIS台数で台数(Out溝)を計測しているか?
// For IS programs with IS_ON_FLAG set, IS_check_NO is called. Cond_memo is also forced to 0, so an
// ON condition that is still true counts as a new rising edge on the next call.
IS_check_NO();   //IS計算アサインをOFF
Cond_memo[Program_No] = 0;
}

if (Program_No < 16)
{
SET_OUT_memo &= ~OUT_Temp; //COのSPアン時間とOFF条件成立
}                          //minutes2:COのSPAN TIME動作の表現
else
{
SET_Relay_memo[(Program_No - 16) / 64] &= ~Relay_Temp;
}
}

//ここからモニタOut（５台の多点モニタ中で動作中よ！）
if (i == 1)  //全ての条件が揃っていたら(ON判定条件成立)
{
// Programs below CommonData.OUT_NUM light OUT monitors; higher programs light FLAG monitors at
// index Program_No - OUT_NUM. The lamp shows the ON result i, not the output bit.
if (Program_No < CommonData.OUT_NUM)
{
MainWindow.m_CommonData.OUTONConditionMonitorIO[Program_No].IO_State = true;
}
else
{
MainWindow.m_CommonData.FLAGONConditionMonitorIO[Program_No -
CommonData.OUT_NUM].IO_State = true;
}
}
else
{
if (Program_No < CommonData.OUT_NUM)
{
MainWindow.m_CommonData.OUTONConditionMonitorIO[Program_No].IO_State = false;
}
else
{
MainWindow.m_CommonData.FLAGONConditionMonitorIO[Program_No -
CommonData.OUT_NUM].IO_State = false;
}
}

// Moves to the next enabled program; the loop ends after ENA_cnt programs.
Number_of_exe++;
}

// The memos are copied out only after every enabled program has run, so each output word reflects
// one complete pass.
SET_OUT = SET_OUT_memo;
SET_OUT2 = SET_Relay_memo[0]; //Out出力完成
SET_OUT3 = SET_Relay_memo[1]; //Out出力完成
SET_OUT4 = SET_Relay_memo[2]; //Out出力完成
SET_OUT5 = SET_Relay_memo[3]; //Out出力完成

//Open Close OUT CLEAR
if (BarCode_Scan == 1)
{
// BarCode_Scan is honoured for one call. BarCode_next then stays 1 for one further call and is
// cleared on the call after.
BarCode_Scan = 0;           //OPEN2倍関数動作防止
BarCode_next = 1;
}
else if (BarCode_next == 1) //SerialScan時, BarCodeをOFFできず
{                                  //Scan後にOFFへと変更
BarCode_next = 0;
}

if (Serial_Scan2 == 1)
{
// Clears the scan raised by case 32 along with the channel flag, so Serial_Scan2 is 1 for at most
// one call.
Serial_Scan[RS232_NOW] = 0;  //特定Serial Clear
Serial_Scan2 = 0; //MLの前にReset
}

//Serial.NextからCO移行,相互干渉防止
if (RS232_Nume == 0)
{
// When RS232_Nume is 0, Serial_Next flags from the previous call are dropped first. Then every
// pending Serial_Scan moves to Serial_Next, so each request shows up once as Serial_Next.
for (int k = 0; k < Common.Serial_NUM; k++)
{
if (Serial_Next[k] == 1)
{
Serial_Next[k] = 0;       //以前のOpen情報停止
}
}

for (int l = 0; l < Common.Serial_NUM; l++)
{
if (Serial_Scan[l] == 1)
{
Serial_Scan[l] = 0;
Serial_Next[l] = 1;   //↑上記RS232が相互干渉無しで成立
}
}
}

/////**** Flash 制御 ****/////
for (Program_No = 0; Program_No < 16; Program_No++)
{
// Flash types 1-3 clear the output bit while the matching Flash_flag is 0. Only SET_OUT is masked,
// so SET_OUT_memo keeps the steady state and the output follows the flag.
OUT_Temp = OUT_table[Program_No];

switch (PRG_ON_Type[Program_No])
{
case 1:    //FLASH_ON
if (Flash_flag1 == 0)
{
SET_OUT &= ~OUT_Temp;
}
break;
case 2:    //OFF_ON
if (Flash_flag2 == 0)
{
SET_OUT &= ~OUT_Temp;
}
break;
case 3:    //FLASH_OFF
if (Flash_flag3 == 0)
{
SET_OUT &= ~OUT_Temp;
}
break;
}
}

for (Program_No = 16; Program_No < 80; Program_No++)
{
// Programs 16-79 map to SET_OUT2 with mask OUT_table[Program_No - 16].
Relay_Temp = OUT_table[Program_No - 16];

switch (PRG_ON_Type[Program_No])
{
case 1:    //FLASH_ON
if (Flash_flag1 == 0)
{
SET_OUT2 &= ~Relay_Temp;
}
break;
case 2:    //OFF_ON
if (Flash_flag2 == 0)
{
SET_OUT2 &= ~Relay_Temp;
}
break;
case 3:    //FLASH_OFF
if (Flash_flag3 == 0)
{
SET_OUT2 &= ~Relay_Temp;
}
break;
}
}

for (Program_No = 80; Program_No < 144; Program_No++)
{
// Programs 80-143 map to SET_OUT3 with mask OUT_table[Program_No - 80].
Relay_Temp = OUT_table[Program_No - 80];

switch (PRG_ON_Type[Program_No])
{
case 1:    //FLASH_ON
if (Flash_flag1 == 0)
{
SET_OUT3 &= ~Relay_Temp;
}
break;
case 2:    //OFF_ON
if (Flash_flag2 == 0)
{
SET_OUT3 &= ~Relay_Temp;
}
break;
case 3:    //FLASH_OFF
if (Flash_flag3 == 0)
{
SET_OUT3 &= ~Relay_Temp;
}
break;
}
}

for (Program_No = 144; Program_No < 208; Program_No++)
{
// Programs 144-207 map to SET_OUT4 with mask OUT_table[Program_No - 144].
Relay_Temp = OUT_table[Program_No - 144];

switch (PRG_ON_Type[Program_No])
{
case 1:    //FLASH_ON
if (Flash_flag1 == 0)
{
SET_OUT4 &= ~Relay_Temp;
}
break;
case 2:    //OFF_ON
if (Flash_flag2 == 0)
{
SET_OUT4 &= ~Relay_Temp;
}
break;
case 3:    //FLASH_OFF
if (Flash_flag3 == 0)
{
SET_OUT4 &= ~Relay_Temp;
}
break;
}
}

for (Program_No = 208; Program_No < 272; Program_No++)
{
// Programs 208-271 map to SET_OUT5 with mask OUT_table[Program_No - 208]. OUT_Temp is reused here,
// so it is left holding this mask after the method returns.
OUT_Temp = OUT_table[Program_No - 208];

switch (PRG_ON_Type[Program_No])
{
case 1:    //FLASH_ON
if (Flash_flag1 == 0)
{
SET_OUT5 &= ~OUT_Temp;
}
break;
case 2:    //OFF_ON
if (Flash_flag2 == 0)
{
SET_OUT5 &= ~OUT_Temp;
}
break;
case 3:    //FLASH_OFF
if (Flash_flag3 == 0)
{
SET_OUT5 &= ~OUT_Temp;
}
break;
}
}
}
}
}
