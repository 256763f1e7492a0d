/*
 * Restores the editor's whole state from the undo/redo snapshot undo_redo_Data[Number] and then
 * records Number as the current position. It first resets both the live g_Func_* function objects
 * and their *_Read staging copies in Common. It then parses fixed-width snapshot strings, mostly
 * hexadecimal, into the staging copies. Inside a synchronous Dispatcher.Invoke it resets the live
 * objects again, copies the staging values into them field by field and redraws the function
 * panel. Ethernet, controller time, cycle, log and program settings go straight into m_CommonData.
 * A snapshot string shorter than an offset read, or a bad digit, throws part way and leaves
 * earlier areas already restored.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.IO.Ports;
using System.Linq;
using System.Printing;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml.Linq;
using WelvaVia.UserControls;
using WinForm = System.Windows.Forms;
using WinFormInt = System.Windows.Forms.Integration;
using Timer = System.Timers.Timer;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Number must be a valid index into undo_redo_Data, and every getter below reads that same
        /// entry. The order matters: memos and the DHCP mode come first, then all staging parses,
        /// then the UI-thread copy into the live objects, and finally the log and program data.
        /// Undo_Redo_CurrentNumber is assigned last, so an exception anywhere above it leaves the
        /// recorded position at its old value even though some areas already hold the snapshot's
        /// values.
        /// </summary>
        private void undo_redo_ProgramGet(int Number)
        {
            {
                // The stopwatch times the whole restore; its result is only printed to the console
                // when the method finishes.
                Stopwatch sw = new Stopwatch();

                //時間計測スタート
                sw.Start();
                //計測したい処理
                string str;

                str = undo_redo_Data[Number].DHCPGet();
                // The DHCP flags change only when the current DHCP string differs from the
                // snapshot's. A snapshot value of "1" sets DHCPManual to true, and any other value
                // sets DHCPAuto to true. Nothing is written when the two strings already match.
                if (m_CommonData.etherData.DHCP != str)
                {
                    if (str == "1")
                    {
                        m_CommonData.etherData.DHCPManual = true;
                    }
                    else
                    {
                        m_CommonData.etherData.DHCPAuto = true;
                    }
                }

                // Memo texts are copied for each signal group, with loop bounds from Common and
                // CommonData constants, so each memo getter must accept every index below its
                // group's count. These are plain string assignments, so an empty memo in the
                // snapshot replaces the current text with an empty one.
                for (int i = 0; i < Common.IN_NUM; i++)
                {
                    m_CommonData.signalIN[i].strMemo = undo_redo_Data[Number].INmemoGet(i);
                }

                for (int i = 0; i < Common.OUT_NUM; i++)
                {
                    m_CommonData.signalOUT[i].strMemo = undo_redo_Data[Number].OUTmemoGet(i);
                }
                for (int i = 0; i < Common.FLG_NUM; i++)
                {
                    m_CommonData.signalFLAG[i].strMemo = undo_redo_Data[Number].FLAGmemoGet(i);
                }
                for (int i = 0; i < Common.Ether_NUM; i++)
                {
                    m_CommonData.signalETHER[i].strMemo = undo_redo_Data[Number].EthermemoGet(i);
                }
                for (int i = 0; i < Common.TP_NUM; i++)
                {
                    m_CommonData.signalTP[i].strMemo = undo_redo_Data[Number].TPmemoGet(i);
                }
                for (int i = 0; i < CommonData.TIMER_NUM; i++)
                {
                    m_CommonData.signalTIMER[i].strMemo = undo_redo_Data[Number].TimermemoGet(i);
                }
                for (int i = 0; i < CommonData.COUNTER_NUM; i++)
                {
                    m_CommonData.signalCOUNTER[i].strMemo = undo_redo_Data[Number].CountermemoGet(i);
                }
                for (int i = 0; i < CommonData.SERIAL_NUM; i++)
                {
                    m_CommonData.signalSERIAL[i].strMemo = undo_redo_Data[Number].SerialmemoGet(i);
                }
                for (int i = 0; i < Common.Multi_NUM; i++)
                {
                    m_CommonData.signalMulti[i].strMemo = undo_redo_Data[Number].multiselectmemoGet(i);
                }
                for (int i = 0; i < CommonData.FREE_NUM; i++)
                {
                    m_CommonData.signalFREE[i].strMemo = undo_redo_Data[Number].FreememoGet(i);
                }
                for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
                {
                    m_CommonData.signalJIKOKU[i].strMemo = undo_redo_Data[Number].JikokumemoGet(i);
                }
                for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
                {
                    m_CommonData.signalTPJIKOKU[i].strMemo = undo_redo_Data[Number].TPJikokumemoGet(i);
                }

                // Each Reset call returns the object that is stored back into the same Common
                // field. The live sets are reset here and reset again inside the dispatcher block
                // before the copy. The staging sets are reset so that a field the parser skips,
                // such as a float whose TryParseFloat fails, keeps what the reset left.
                Common.g_Func_Tima = Tima_Reset(9999, Common.g_Func_Tima);
                Common.g_Func_Counta = Counta_Reset(9999, Common.g_Func_Counta);
                Common.g_Func_Multi = Multi_Reset(9999, Common.g_Func_Multi);
                Common.g_Func_Free = Free_Reset(9999, Common.g_Func_Free);
                Common.g_Func_Serial_Set = Serial_Set_Reset(Common.g_Func_Serial_Set);
                Common.g_Func_Serial = Serial_Reset(9999, Common.g_Func_Serial);
                Common.g_Func_Barcode = Barcode_Reset_All(Common.g_Func_Barcode);
                Common.g_Func_INIT = INIT_Reset(Common.g_Func_INIT);
                Common.g_Func_ONOFFroop = ONOFFroop_Reset(Common.g_Func_ONOFFroop);
                Common.g_Func_Hardtima = Hardtima_Reset(Common.g_Func_Hardtima);
                Common.g_Func_Clock = Clock_Reset(9999, Common.g_Func_Clock);
                Common.g_Func_Tima_Read = Tima_Reset(9999, Common.g_Func_Tima_Read);
                Common.g_Func_Counta_Read = Counta_Reset(9999, Common.g_Func_Counta_Read);
                Common.g_Func_Multi_Read = Multi_Reset(9999, Common.g_Func_Multi_Read);
                Common.g_Func_Free_Read = Free_Reset(9999, Common.g_Func_Free_Read);
                Common.g_Func_Serial_Set_Read = Serial_Set_Reset(Common.g_Func_Serial_Set_Read);
                Common.g_Func_Serial_Read = Serial_Reset(9999, Common.g_Func_Serial_Read);
                Common.g_Func_Barcode_Read = Barcode_Reset_All(Common.g_Func_Barcode_Read);
                Common.g_Func_INIT_Read = INIT_Reset(Common.g_Func_INIT_Read);
                Common.g_Func_ONOFFroop_Read = ONOFFroop_Reset(Common.g_Func_ONOFFroop_Read);
                Common.g_Func_Hardtima_Read = Hardtima_Reset(Common.g_Func_Hardtima_Read);
                Common.g_Func_Clock_Read = Clock_Reset(9999, Common.g_Func_Clock_Read);
                // These scratch variables are reused across sections. Carry holds the current
                // record, cnt walks offsets and arri indexes the button list being built. cnt7
                // numbers the line-break buttons, bufint and bufdou hold parsed numbers, and
                // CbChecks receives the boolean arrays returned by Multi_Change3.
                string Carry, Carry2, Carry3;
                int bufint;
                int arri;
                int cnt, cnt7;
                double bufdou;
                Boolean[] CbChecks;

                Carry = "";
                // Each timer gives its direction, enable and unit as decimal text parsed with
                // int.Parse, while its combined count/reset record is hexadecimal. A non-numeric
                // value in any of them throws FormatException and stops the restore at this timer.
                for (int i = 0; i < Common.Tima_NUM; i++)   //タイマー
                {
                    Common.g_Func_Tima_Read[i].countUPDOWN = int.Parse(undo_redo_Data[Number].Tima_UpDownGet(i));
                    Common.g_Func_Tima_Read[i].EneDisa = int.Parse(undo_redo_Data[Number].Tima_EneDisaGet(i));
                    Common.g_Func_Tima_Read[i].Unit = int.Parse(undo_redo_Data[Number].Tima_UnitGet(i));
                    // Unit selects a localized suffix resource for both the timer and its
                    // Set_Text. Any value other than 0, 1 or 2 leaves both strings as the reset
                    // set them. FindResource throws when the key is not found in the resources in
                    // scope.
                    switch (Common.g_Func_Tima_Read[i].Unit)
                    {
                        case 0:
                            Common.g_Func_Tima_Read[i].Main_str = (string)FindResource("sec").ToString();
                            Common.g_Func_Tima_Read[i].Set_Text.Main_str = (string)FindResource("sec").ToString();
                            break;
                        case 1:
                            Common.g_Func_Tima_Read[i].Main_str = (string)FindResource("分").ToString();
                            Common.g_Func_Tima_Read[i].Set_Text.Main_str = (string)FindResource("分").ToString();
                            break;
                        case 2:
                            Common.g_Func_Tima_Read[i].Main_str = (string)FindResource("時").ToString();
                            Common.g_Func_Tima_Read[i].Set_Text.Main_str = (string)FindResource("時").ToString();
                            break;
                    }
                    // The three-zero prefix shifts the record, so every offset below is the record
                    // offset plus 3. Count signal: kind 3..4, number 5..8, ON/OFF 9. Reset signal:
                    // kind 10..11, number 12..15, ON/OFF 16. The change value follows at 17..20.
                    // The record must be at least 18 characters long or Substring throws.
                    Carry = "000" + undo_redo_Data[Number].Tima_CountResetDataGet(i);
                    Common.g_Func_Tima_Read[i].Count_Data[0].Tag_kind = Convert.ToInt32(Carry.Substring(3, 2), 16);
                    Common.g_Func_Tima_Read[i].Count_Data[0].Tag_Num = Convert.ToInt32(Carry.Substring(5, 4), 16);
                    Common.g_Func_Tima_Read[i].Count_Data[0].ONOFF_Num = Convert.ToInt32(Carry.Substring(9, 1), 16);
                    Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_kind = Convert.ToInt32(Carry.Substring(10, 2), 16);
                    Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_Num = Convert.ToInt32(Carry.Substring(12, 4), 16);
                    Common.g_Func_Tima_Read[i].Reset_Data[0].ONOFF_Num = Convert.ToInt32(Carry.Substring(16, 1), 16);
                    // The reset change value is stored in tenths. Hex "0064" is 100, which divided
                    // by 10 as a double gives 10.0, and "0005" gives 0.5.
                    bufint = Convert.ToInt32(Carry.Substring(17, 4), 16);
                    Common.g_Func_Tima_Read[i].Reset_Data[0].Chenge_Num = (double)bufint / 10;
                    // Once the codes are parsed, the signal name, the ON/OFF value and the signal
                    // item are looked up from ctrlUsbDevice using the kind, number or ON/OFF digit
                    // just read. The derived fields of each timer are therefore rebuilt from the
                    // snapshot codes rather than copied.
                    Common.g_Func_Tima_Read[i].Count_Data[0].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Tima_Read[i].Count_Data[0].Tag_kind, Common.g_Func_Tima_Read[i].Count_Data[0].Tag_Num);
                    Common.g_Func_Tima_Read[i].Reset_Data[0].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_kind, Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_Num);
                    Common.g_Func_Tima_Read[i].Count_Data[0].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Tima_Read[i].Count_Data[0].ONOFF_Num);
                    Common.g_Func_Tima_Read[i].Reset_Data[0].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Tima_Read[i].Reset_Data[0].ONOFF_Num);
                    Common.g_Func_Tima_Read[i].Count_Data[0].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Tima_Read[i].Count_Data[0].Tag_kind, Common.g_Func_Tima_Read[i].Count_Data[0].Tag_Num);
                    Common.g_Func_Tima_Read[i].Reset_Data[0].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_kind, Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_Num);
                }

                for (int i = 0; i < Common.Counta_NUM; i++) //カウンタ
                {
                    // The one-character "0" prefix puts increment/decrement entry j at 1 + j*10.
                    // Each entry holds INorDEC (1 digit), kind (2), number (4), ON/OFF (1) and
                    // change value (2), all hex, so entry 1 spans 11..20. The reset block is read
                    // from the fixed offset 41, which is 1 + 4*10, the position right after a
                    // fourth entry.
                    Carry = "0" + undo_redo_Data[Number].Counta_AdSubResDataGet(i);
                    Common.g_Func_Counta_Read[i].EneDisa = undo_redo_Data[Number].Counta_EneDisaGet(i);
                    for (int j = 0; j < Common.g_Func_Counta[i].INDEC_Data.Count; j++)
                    {
                        // Each entry's fields are parsed and its signal name, ON/OFF value and
                        // item are derived at once, in the same way as for the timers.
                        Common.g_Func_Counta_Read[i].INDEC_Data[j].INorDEC = Convert.ToInt32(Carry.Substring(1 + j * 10, 1), 16);
                        Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_kind = Convert.ToInt32(Carry.Substring(2 + j * 10, 2), 16);
                        Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_Num = Convert.ToInt32(Carry.Substring(4 + j * 10, 4), 16);
                        Common.g_Func_Counta_Read[i].INDEC_Data[j].ONOFF_Num = Convert.ToInt32(Carry.Substring(8 + j * 10, 1), 16);
                        Common.g_Func_Counta_Read[i].INDEC_Data[j].Chenge_Num = Convert.ToInt32(Carry.Substring(9 + j * 10, 2), 16);
                        Common.g_Func_Counta_Read[i].INDEC_Data[j].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_kind, Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_Num);
                        Common.g_Func_Counta_Read[i].INDEC_Data[j].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Counta_Read[i].INDEC_Data[j].ONOFF_Num);
                        Common.g_Func_Counta_Read[i].INDEC_Data[j].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_kind, Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_Num);
                    }
                    // The reset signal has kind at 41..42, number at 43..46, ON/OFF at 47 and a
                    // 4-digit change value at 48..51. That value stays a whole number, unlike the
                    // timer's tenths. The counter record therefore needs at least 51 characters
                    // before the prefix.
                    Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind = Convert.ToInt32(Carry.Substring(41, 2), 16);
                    Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num = Convert.ToInt32(Carry.Substring(43, 4), 16);
                    Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF_Num = Convert.ToInt32(Carry.Substring(47, 1), 16);
                    Common.g_Func_Counta_Read[i].RES_Data[0].Chenge_Num = Convert.ToInt32(Carry.Substring(48, 4), 16);
                    Common.g_Func_Counta_Read[i].RES_Data[0].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind, Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num);
                    Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF_Num);
                    Common.g_Func_Counta_Read[i].RES_Data[0].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind, Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num);
                }

                // The machine settings record has no prefix. Machine index 0..1, speed index 2..3,
                // then single hex digits for data bits (4), parity (5), stop bits (6) and CRLF
                // (7).
                Carry = undo_redo_Data[Number].Serial_MachineGet();//serialに保存
                Common.g_Func_Serial_Set_Read.Machine_index = Convert.ToInt32(Carry.Substring(0, 2), 16);
                Common.g_Func_Serial_Set_Read.Speed_index = Convert.ToInt32(Carry.Substring(2, 2), 16);
                Common.g_Func_Serial_Set_Read.DataBit_index = Convert.ToInt32(Carry.Substring(4, 1), 16);
                Common.g_Func_Serial_Set_Read.ParityCheck_index = Convert.ToInt32(Carry.Substring(5, 1), 16);
                Common.g_Func_Serial_Set_Read.StopBit_index = Convert.ToInt32(Carry.Substring(6, 1), 16);
                Common.g_Func_Serial_Set_Read.CRLF_index = Convert.ToInt32(Carry.Substring(7, 1), 16);
                // The timeout is stored in tenths, and integer division drops the fraction. Hex
                // "0037" is 55, which gives 5.
                Common.g_Func_Serial_Set_Read.TimeOut_sec = Convert.ToInt32(Carry.Substring(8, 4), 16) / 10;
                // Text fields are fixed 10-character slots padded with NUL characters. Replace
                // removes the padding, so a slot of only NULs becomes an empty string.
                Common.g_Func_Serial_Set_Read.Err_ini = Carry.Substring(12, 10).Replace("\0", "");
                // Machine_index, read from the first two hex digits, selects the name from
                // Common.Machine_lst. An index outside that list throws before the later fields
                // are read.
                Common.g_Func_Serial_Set_Read.Machine_name = Common.Machine_lst[Convert.ToInt32(Common.g_Func_Serial_Set_Read.Machine_index)].Name;
                // Mode (22), a raw 4-digit serial timeout (23..26) and the end-code enable (27)
                // follow. A second NUL-padded 10-character end code sits at 28..37, so this record
                // needs at least 38 characters.
                Common.g_Func_Serial_Set_Read.Mode_index = Convert.ToInt32(Carry.Substring(22, 1), 16);
                Common.g_Func_Serial_Set_Read.Serial_Timeout = Convert.ToInt32(Carry.Substring(23, 4), 16);
                Common.g_Func_Serial_Set_Read.EndCode_Ene = Convert.ToInt32(Carry.Substring(27, 1), 16);
                Common.g_Func_Serial_Set_Read.EndCode = Carry.Substring(28, 10).Replace("\0", "");

                // Layout of each serial command record: enable (1) at 0, send signal kind and
                // number at 1..6, a 50-character NUL-padded command at 7..56, then clip, receive
                // and cut settings. The clear-signal fields are at 95..101 and the count-after flag
                // at 102. The record must reach offset 102.
                for (int i = 0; i < Common.Serial_NUM; i++)
                {
                    Carry = undo_redo_Data[Number].Serial_DataGet(i);
                    // Each serial command is a separate record read from offset 0 with no prefix.
                    // The enable flag is a single hex digit.
                    Common.g_Func_Serial_Read[i].EneDisa = Convert.ToInt32(Carry.Substring(0, 1), 16);
                    Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind = Convert.ToInt32(Carry.Substring(1, 2), 16);
                    Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num = Convert.ToInt32(Carry.Substring(3, 4), 16);
                    // The send signal's name is derived from its kind and number as soon as both
                    // are read.
                    Common.g_Func_Serial_Read[i].Send_Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind, Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num);
                    // The command slot is a fixed 50 characters. Removing the NULs yields the
                    // command text, so a shorter command simply ends where the padding starts.
                    string buf = Carry.Substring(7, 50);
                    Common.g_Func_Serial_Read[i].Send_Command_Data = buf.Replace("\0", "");
                    Common.g_Func_Serial_Read[i].Clip_Ene = Convert.ToInt32(Carry.Substring(57, 1), 16);
                    // Clip start and end positions are raw 4-digit hex values, for example "000C"
                    // gives 12. They are not scaled.
                    Common.g_Func_Serial_Read[i].Clip_Start = Convert.ToInt32(Carry.Substring(58, 4), 16);
                    Common.g_Func_Serial_Read[i].Clip_End = Convert.ToInt32(Carry.Substring(62, 4), 16);
                    Common.g_Func_Serial_Read[i].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind, Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num);
                    // Receive count (66..69), base data (70) and the start and end cut modes (71,
                    // 72) come next. Then follow a 10-character count text at 73..82, a 2-digit
                    // count index at 83..84 and a 10-character end character at 85..94.
                    Common.g_Func_Serial_Read[i].RecNum = Convert.ToInt32(Carry.Substring(66, 4), 16);
                    Common.g_Func_Serial_Read[i].RecBaseData = Convert.ToInt32(Carry.Substring(70, 1), 16);
                    Common.g_Func_Serial_Read[i].Cut_Start_How = Convert.ToInt32(Carry.Substring(71, 1), 16);
                    Common.g_Func_Serial_Read[i].Cut_End_How = Convert.ToInt32(Carry.Substring(72, 1), 16);
                    Common.g_Func_Serial_Read[i].CountText = Carry.Substring(73, 10).Replace("\0", "");
                    Common.g_Func_Serial_Read[i].CountIndex = Convert.ToInt32(Carry.Substring(83, 2), 16);
                    Common.g_Func_Serial_Read[i].EndChar = Carry.Substring(85, 10).Replace("\0", "");
                    Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Kind = Convert.ToInt32(Carry.Substring(95, 2), 16);
                    Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Num = Convert.ToInt32(Carry.Substring(97, 4), 16);
                    Common.g_Func_Serial_Read[i].ClearData_Data.ONOFF_Num = Convert.ToInt32(Carry.Substring(101, 1), 16);
                    Common.g_Func_Serial_Read[i].Count_After = Convert.ToInt32(Carry.Substring(102, 1), 16);
                    Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Kind, Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Num);
                }

                //バーコードリーダ
                Carry = undo_redo_Data[Number].Barcode_DataGet();
                // Character 0 of the barcode record is not read here. The timeout takes the next
                // four hex digits, 1..4.
                Common.g_Func_Barcode_Read.Barcode_Timeout = Convert.ToInt32(Carry.Substring(1, 4), 16);
                // Each cut's scan-value clear signal is a 7-character group at 5 + i*7: kind 2,
                // number 4, ON/OFF 1. The loop bound comes from the live g_Func_Barcode cut list,
                // and the text clear signal is read from 19, which is 5 + 2*7, the position after
                // a second group.
                for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++)
                {
                    Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Kind = Convert.ToInt32(Carry.Substring(5 + i * 7, 2), 16);
                    Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Num = Convert.ToInt32(Carry.Substring(7 + i * 7, 4), 16);
                    Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.ONOFF_Num = Convert.ToInt32(Carry.Substring(11 + i * 7, 1), 16);
                    Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Kind, Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Num);
                    Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.ONOFF_Num);
                    Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Kind, Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Num);
                }
                // The clear signal for the barcode text uses the same 7-character
                // kind/number/ON-OFF layout. Its name, ON/OFF value and item are derived right
                // after the codes are read.
                Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind = Convert.ToInt32(Carry.Substring(19, 2), 16);
                Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num = Convert.ToInt32(Carry.Substring(21, 4), 16);
                Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF_Num = Convert.ToInt32(Carry.Substring(25, 1), 16);
                Common.g_Func_Barcode_Read.ClearData_BarcodeText.Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num);
                Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF_Num);
                Common.g_Func_Barcode_Read.ClearData_BarcodeText.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num);

                // The clear signal for the written value starts at 26, which is 19 + 7, directly
                // after the text clear signal, and has the same layout.
                Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Kind = Convert.ToInt32(Carry.Substring(26, 2), 16);
                Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Num = Convert.ToInt32(Carry.Substring(28, 4), 16);
                Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF_Num = Convert.ToInt32(Carry.Substring(32, 1), 16);
                Common.g_Func_Barcode_Read.ClearData_WriteValue.Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Num);
                Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF_Num);
                Common.g_Func_Barcode_Read.ClearData_WriteValue.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Num);

                // The write entries are read from cnt onward. Each entry takes 10 characters: kind
                // 2, number 4, ON/OFF 1, scan kind 1, serial number 2. With the first entry
                // starting at 33, the offsets of entry i are 33 + i*10.
                cnt = 33;
                for (int i = 0; i < CommonData.BARCODETEXT_NUM; i++)
                {
                    // cnt advances by each field's width, so entry i starts at 33 + i*10. The
                    // signal lookups placed between the reads do not move cnt.
                    Common.g_Func_Barcode_Read.Write[i].Tag_Kind = Convert.ToInt32(Carry.Substring(cnt, 2), 16); cnt += 2;
                    Common.g_Func_Barcode_Read.Write[i].Tag_Num = Convert.ToInt32(Carry.Substring(cnt, 4), 16); cnt += 4;
                    Common.g_Func_Barcode_Read.Write[i].ONOFF_Num = Convert.ToInt32(Carry.Substring(cnt, 1), 16); cnt += 1;
                    Common.g_Func_Barcode_Read.Write[i].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.Write[i].Tag_Kind, Common.g_Func_Barcode_Read.Write[i].Tag_Num);
                    Common.g_Func_Barcode_Read.Write[i].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.Write[i].ONOFF_Num);
                    Common.g_Func_Barcode_Read.Write[i].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode_Read.Write[i].Tag_Kind, Common.g_Func_Barcode_Read.Write[i].Tag_Num);
                    // KindScan (1 digit) and SerialNum (2 digits) follow the ON/OFF digit and
                    // complete the 10-character entry.
                    Common.g_Func_Barcode_Read.Write[i].KindScan = Convert.ToInt32(Carry.Substring(cnt, 1), 16);
                    cnt += 1;
                    Common.g_Func_Barcode_Read.Write[i].SerialNum = Convert.ToInt32(Carry.Substring(cnt, 2), 16);
                    cnt += 2;
                }
                // KaigouCode is read from the fixed offset 133, which is 33 + 10*10, the position
                // after a tenth write entry. A 10-character NUL-padded end code follows at
                // 134..143.
                Common.g_Func_Barcode_Read.KaigouCode = Convert.ToInt32(Carry.Substring(133, 1), 16);
                Common.g_Func_Barcode_Read.EndCode = Carry.Substring(134, 10).Replace("\0", "");
                // Cut settings are 33-character blocks starting at 144. Each block holds enable 1,
                // position 4, length 4, start and end mode 1 each, count text 10, count index 2
                // and end character 10. One count-after digit per cut follows the last block.
                for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++)
                {
                    // Block i starts at 144 + i*33. For i = 1 the enable digit is at 177, the
                    // position at 178..181 and the count text at 188..197.
                    Common.g_Func_Barcode_Read.CutDatas[i].IsCut_Ene = Convert.ToInt32(Carry.Substring(144 + i * 33, 1), 16);
                    Common.g_Func_Barcode_Read.CutDatas[i].ReadPosi = Convert.ToInt32(Carry.Substring(145 + i * 33, 4), 16);
                    Common.g_Func_Barcode_Read.CutDatas[i].ReadLength = Convert.ToInt32(Carry.Substring(149 + i * 33, 4), 16);
                    Common.g_Func_Barcode_Read.CutDatas[i].Cut_Start_How = Convert.ToInt32(Carry.Substring(153 + i * 33, 1), 16);
                    Common.g_Func_Barcode_Read.CutDatas[i].Cut_End_How = Convert.ToInt32(Carry.Substring(154 + i * 33, 1), 16);
                    Common.g_Func_Barcode_Read.CutDatas[i].CountText = Carry.Substring(155 + i * 33, 10).Replace("\0", "");
                    Common.g_Func_Barcode_Read.CutDatas[i].CountIndex = Convert.ToInt32(Carry.Substring(165 + i * 33, 2), 16);
                    Common.g_Func_Barcode_Read.CutDatas[i].EndChar = Carry.Substring(167 + i * 33, 10).Replace("\0", "");
                    // The count-after digits come after all the blocks. With n cuts, cut i reads
                    // offset 144 + n*33 + i, so with two cuts cut 0 reads 210 and cut 1 reads 211.
                    Common.g_Func_Barcode_Read.CutDatas[i].Count_After = Convert.ToInt32(Carry.Substring(144 + Common.g_Func_Barcode.CutDatas.Count() * 33 + i, 1), 16);
                }
                // Each barcode check has its own record. Its first hex digit is the mode
                // Regex_Check, and the mode decides how characters 1 onward are read. A mode
                // outside 0..7 skips the switch, and only the index at 51 is read.
                for (int i = 0; i < CommonData.BARCODE_NUM; i++)
                {
                    Carry = undo_redo_Data[Number].Barcode_Data_CheckGet(i);
                    Common.g_Func_Barcode_Read.Data[i].Regex_Check = Convert.ToInt32(Carry.Substring(0, 1), 16);
                    switch (Common.g_Func_Barcode_Read.Data[i].Regex_Check)
                    {
                        case 0:
                        case 1:
                        case 4:
                        case 5:
                            // When the 20 characters after the mode equal the TP, Ether or master
                            // check, the next two hex digits hold an index (rebased as the writer
                            // did) and the literal data stays empty. Otherwise up to 50 NUL-padded
                            // characters are the literal data.
                            if (Carry.Substring(1, 20) == Common.TPBarcode_Check)
                            {
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_TPindex = Convert.ToInt32(Carry.Substring(21, 2), 16);//TPバーコードのときここにインデックス
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data = "";
                            }
                            else if (Carry.Substring(1, 20) == Common.EtherBarcode_Check)
                            {
                                // Worked example: index digits "03" give TPindex 3 after a TP
                                // check, 35 after an Ether check and 45 after a master check.
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_TPindex = Convert.ToInt32(Carry.Substring(21, 2), 16) + 32;
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data = "";
                            }
                            else if (Carry.Substring(1, 20) == Common.BarcodeMaster_Check)
                            {
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_TPindex = Convert.ToInt32(Carry.Substring(21, 2), 16) + 42;
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data = "";
                            }
                            else
                            {
                                // The literal path sets TPindex to 0 and keeps up to 50 characters
                                // from offset 1. The record then needs at least 51 characters, and
                                // it needs 55 in any case for the index read after the switch.
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_TPindex = 0;
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data = Carry.Substring(1, 50).Replace("\0", "");
                            }
                            // Modes 0, 1, 4 and 5 set Barcode_Data2 to "1" and its index to 0,
                            // whatever the record holds.
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data2 = "1";
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_index = 0;
                            break;
                        case 2:
                            // Mode 2 reads the 50-character slot, with NULs removed, as one hex
                            // number and stores its decimal text. The index is that number minus
                            // 1, so "0A" becomes "10" with index 9. The literal data is cleared.
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data2 = Convert.ToInt32(Carry.Substring(1, 50).Replace("\0", ""), 16).ToString();
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data = "";
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[i].Barcode_Data2) - 1;
                            break;
                        case 3:
                            // Mode 3 stores a two-digit selection at 1..2 as decimal text, with an
                            // index one lower. It then runs the TP/Ether/master test shifted two
                            // characters right: check text at 3..22, index digits at 23..24 and a
                            // 30-character literal at 3..32.
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data2 = Convert.ToInt32(Carry.Substring(1, 2).Replace("\0", ""), 16).ToString();
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[i].Barcode_Data2) - 1;
                            if (Carry.Substring(3, 20) == Common.TPBarcode_Check)
                            {
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_TPindex = Convert.ToInt32(Carry.Substring(23, 2), 16);
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data = "";
                            }
                            else if (Carry.Substring(3, 20) == Common.EtherBarcode_Check)
                            {
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_TPindex = Convert.ToInt32(Carry.Substring(23, 2), 16) + 32;
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data = "";
                            }
                            else if (Carry.Substring(3, 20) == Common.BarcodeMaster_Check)
                            {
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_TPindex = Convert.ToInt32(Carry.Substring(23, 2), 16) + 42;
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data = "";
                            }
                            else
                            {
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_TPindex = 0;
                                Common.g_Func_Barcode_Read.Data[i].Barcode_Data = Carry.Substring(3, 30).Replace("\0", "");
                            }
                            break;
                        case 6:
                            // Mode 6 reads two selections, at 1..2 and 3..4, each as decimal text
                            // with a zero-based index. It then reads four flag digits at 5..8.
                            // Example: "0201" then "1001" give selections 2 and 1, indexes 1 and
                            // 0, and flags true, false, false, true.
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data2 = Convert.ToInt32(Carry.Substring(1, 2).Replace("\0", ""), 16).ToString();
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_2 = Convert.ToInt32(Carry.Substring(3, 2).Replace("\0", ""), 16).ToString();
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[i].Barcode_Data2) - 1;
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_index2 = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_2) - 1;
                            // A flag digit is parsed as hex and compared as text, so only a digit
                            // equal to 1 sets the flag. Any other hex digit clears it, and a
                            // non-hex character throws.
                            if (Convert.ToInt32(Carry.Substring(5, 1).Replace("\0", ""), 16).ToString() == "1") { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check1 = true; }
                            else { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check1 = false; }
                            if (Convert.ToInt32(Carry.Substring(6, 1).Replace("\0", ""), 16).ToString() == "1") { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check2 = true; }
                            else { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check2 = false; }
                            if (Convert.ToInt32(Carry.Substring(7, 1).Replace("\0", ""), 16).ToString() == "1") { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check3 = true; }
                            else { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check3 = false; }
                            if (Convert.ToInt32(Carry.Substring(8, 1).Replace("\0", ""), 16).ToString() == "1") { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check4 = true; }
                            else { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check4 = false; }
                            break;
                        case 7:
                            // Mode 7 is the one-selection form: the selection is at 1..2 and the
                            // four flag digits are at 3..6.
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data2 = Convert.ToInt32(Carry.Substring(1, 2).Replace("\0", ""), 16).ToString();
                            Common.g_Func_Barcode_Read.Data[i].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[i].Barcode_Data2) - 1;
                            if (Convert.ToInt32(Carry.Substring(3, 1).Replace("\0", ""), 16).ToString() == "1") { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check1 = true; }
                            else { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check1 = false; }
                            if (Convert.ToInt32(Carry.Substring(4, 1).Replace("\0", ""), 16).ToString() == "1") { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check2 = true; }
                            else { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check2 = false; }
                            if (Convert.ToInt32(Carry.Substring(5, 1).Replace("\0", ""), 16).ToString() == "1") { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check3 = true; }
                            else { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check3 = false; }
                            if (Convert.ToInt32(Carry.Substring(6, 1).Replace("\0", ""), 16).ToString() == "1") { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check4 = true; }
                            else { Common.g_Func_Barcode_Read.Data[i].Barcode_Data3_Check4 = false; }
                            break;
                    }
                    // This 4-digit index at 51..54 is read for every mode, including unknown ones,
                    // so each check record must be at least 55 characters long.
                    Common.g_Func_Barcode_Read.Data[i].Barcode_Data4_index = Convert.ToInt32(Carry.Substring(51, 4), 16);
                }
                arri = 0; cnt7 = 0;
                for (int i = 0; i < CommonData.FREE_NUM; i++)
                {
                    // Each free-function record is a token stream after the enable digit at 0. The
                    // tokens are appended to Btn of the matching staging entry.
                    Carry = undo_redo_Data[Number].Free_DataGet(i);
                    Common.g_Func_Free_Read[i].EneDisa = Convert.ToInt32(Carry.Substring(0, 1), 16);//ファンクションの読込
                    // cnt is the read position and arri the Btn position being written or inserted
                    // at. cnt7 numbers the line-break tokens, and all of them restart for every
                    // record.
                    cnt = 1; arri = 0; bufint = 0; cnt7 = 0;
                    // Example record "1X0101000AVY01#": enable 1; a "(" button with Tag 10; a
                    // condition with kind 0x01 and number 0x000A; an ON button; a ")" button with
                    // Tag 10; then a stop at "#". A "T" in place of the final "#" would add an AND
                    // button and continue. The loop stops at "#" or a carriage return, and a
                    // record without either throws from Substring.
                    do
                    {
                        Carry2 = Carry.Substring(cnt, 1);

                        // The first character picks the token. X and Y insert bracket buttons, Z
                        // inserts a line break, "#" ends the record and anything else starts a
                        // signal condition.
                        switch (Carry2)
                        {
                            case "X":
                                // Example: "X02" gives bufint 2, so the inserted "(" button gets
                                // Tag 11, and cnt moves past all three characters.
                                bufint = Convert.ToInt32(Carry.Substring(cnt + 1, 2), 16);
                                cnt += 3;
                                Common.G_Func_Free_Data com = new Common.G_Func_Free_Data();
                                com.Tag = (bufint + 9);
                                com.Name = "(";
                                // Bracket and break tokens use Insert, which moves the entries
                                // already at arri and beyond one place further along before arri
                                // advances past the new button.
                                Common.g_Func_Free_Read[i].Btn.Insert(arri, com);
                                arri++;
                                break;
                            case "Y":
                                bufint = Convert.ToInt32(Carry.Substring(cnt + 1, 2), 16);
                                cnt += 3;
                                Common.G_Func_Free_Data com2 = new Common.G_Func_Free_Data();
                                com2.Tag = (bufint + 9);
                                com2.Name = ")";
                                Common.g_Func_Free_Read[i].Btn.Insert(arri, com2);
                                arri++;
                                break;
                            case "Z":
                                cnt++;
                                Common.G_Func_Free_Data com3 = new Common.G_Func_Free_Data();
                                // Line-break buttons get Tag 3 and an Ex_Tag equal to their
                                // running number in this record, so the first Z gets 0 and the
                                // second gets 1.
                                com3.Tag = (3);
                                com3.Ex_Tag = (cnt7);
                                com3.Name = "↲";
                                Common.g_Func_Free_Read[i].Btn.Insert(arri, com3);
                                cnt7++;
                                arri++;
                                break;
                            // A "#" token consumes nothing, and the loop condition then sees the
                            // same "#" and ends the record.
                            case "#":
                                break;
                            default:
                                // A condition writes into Btn[arri] in place rather than
                                // inserting, so Btn must already have an entry at arri and at the
                                // next two positions it fills. The operand is a 2-hex-digit kind
                                // and a 4-hex-digit number, named through Signal_Swich and tagged
                                // 0.
                                Common.g_Func_Free_Read[i].Btn[arri].Tag_kind = Convert.ToInt32(Carry.Substring(cnt, 2), 16);
                                Common.g_Func_Free_Read[i].Btn[arri].Tag_Num = Convert.ToInt32(Carry.Substring(cnt + 2, 4), 16);
                                Common.g_Func_Free_Read[i].Btn[arri].Name = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Free_Read[i].Btn[arri].Tag_kind, Common.g_Func_Free_Read[i].Btn[arri].Tag_Num);
                                Common.g_Func_Free_Read[i].Btn[arri].Tag = 0; arri++; cnt += 6;
                                // The character after the operand sets the next button to ON ("V":
                                // ONOFF 1, Tag_kind 2) or OFF ("W": ONOFF 0, Tag_kind 1). Any
                                // other character leaves that entry's ONOFF and Tag_kind
                                // unchanged, and the name then follows whatever ONOFF holds.
                                if (Carry.Substring(cnt, 1) == "V")
                                {
                                    Common.g_Func_Free_Read[i].Btn[arri].ONOFF = 1;
                                    Common.g_Func_Free_Read[i].Btn[arri].Tag_kind = 2;
                                }
                                else if (Carry.Substring(cnt, 1) == "W")
                                {
                                    Common.g_Func_Free_Read[i].Btn[arri].ONOFF = 0;
                                    Common.g_Func_Free_Read[i].Btn[arri].Tag_kind = 1;
                                }
                                // Tag 1 marks the ON/OFF button. Its displayed name comes from the
                                // ON or OFF resource, and an ONOFF value other than 0 or 1 leaves
                                // the name as it was.
                                Common.g_Func_Free_Read[i].Btn[arri].Tag = 1;
                                if (Common.g_Func_Free_Read[i].Btn[arri].ONOFF == 1)
                                {
                                    Common.g_Func_Free_Read[i].Btn[arri].Name = (string)FindResource("ON").ToString();
                                }
                                else if (Common.g_Func_Free_Read[i].Btn[arri].ONOFF == 0)
                                {
                                    Common.g_Func_Free_Read[i].Btn[arri].Name = (string)FindResource("OFF").ToString();
                                }
                                arri++; cnt++;
                                // Closing brackets right after the ON/OFF mark are consumed here.
                                // Each "Y" inserts a ")" button and continue re-tests the loop
                                // head, while any other character breaks out with cnt still
                                // pointing at it.
                                for ( ; Carry.Substring(cnt, 1) != "#"; )
                                {
                                    Carry2 = Carry.Substring(cnt, 1);

                                    switch (Carry2)
                                    {
                                        case "Y":
                                            bufint = Convert.ToInt32(Carry.Substring(cnt + 1, 2), 16);
                                            cnt += 3;
                                            Common.G_Func_Free_Data com7 = new Common.G_Func_Free_Data();
                                            com7.Tag = (bufint + 9);
                                            com7.Name = ")";
                                            Common.g_Func_Free_Read[i].Btn.Insert(arri, com7);
                                            arri++;
                                            continue;
                                        default:
                                            break;
                                    }
                                    break;
                                }
                                // When the record ends right after the condition, this break
                                // leaves the switch, and the do-while test then sees "#" and
                                // stops.
                                if (Carry.Substring(cnt, 1) == "#")
                                {
                                    break;
                                }
                                // Otherwise the character is a joiner. "T" makes an AND button
                                // (ANDOR 1, Tag_kind 2) and any other character an OR button
                                // (ANDOR 0, Tag_kind 1), both tagged 2, after which cnt moves one
                                // place.
                                if (Carry.Substring(cnt, 1) == "T")
                                {
                                    Common.g_Func_Free_Read[i].Btn[arri].ANDOR = 1;
                                    Common.g_Func_Free_Read[i].Btn[arri].Tag_kind = 2;
                                }
                                else
                                {
                                    Common.g_Func_Free_Read[i].Btn[arri].ANDOR = 0;
                                    Common.g_Func_Free_Read[i].Btn[arri].Tag_kind = 1;
                                }
                                Common.g_Func_Free_Read[i].Btn[arri].Tag = 2;
                                if (Common.g_Func_Free_Read[i].Btn[arri].ANDOR == 1)
                                {
                                    Common.g_Func_Free_Read[i].Btn[arri].Name = (string)FindResource("AND").ToString();
                                }
                                else
                                {
                                    Common.g_Func_Free_Read[i].Btn[arri].Name = (string)FindResource("OR").ToString();
                                }
                                arri++; cnt++;
                                break;
                        }
                    } while ((Carry.Substring(cnt, 1) != "#") && (Carry.Substring(cnt, 1) != "\r"));
                }
                // CbChecks is replaced by Multi_Change3's result before each use, so this
                // allocation and the later one only give it a starting value.
                CbChecks = new bool[8];

                for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
                {
                    // Each clock record is read from offset 0 with no prefix. Enable and type are
                    // single hex digits at 0 and 1.
                    Carry = undo_redo_Data[Number].Jikoku_DataGet(i);
                    Common.g_Func_Clock_Read[i].EneDisa = Convert.ToInt32(Carry.Substring(0, 1), 16);
                    Common.g_Func_Clock_Read[i].Type = Convert.ToInt32(Carry.Substring(1, 1), 16);
                    // The date and time fields at 2..11 are parsed as decimal with
                    // Convert.ToInt32(string), so "09" is nine and a hex letter there throws.
                    Common.g_Func_Clock_Read[i].Calender_Data.Year = Convert.ToInt32(Carry.Substring(2, 2));
                    // The stored year is two digits counted from 2000, which covers 2000 through
                    // 2099.
                    Common.g_Func_Clock_Read[i].Calender_Data.Year = Common.g_Func_Clock_Read[i].Calender_Data.Year + 2000;
                    Common.g_Func_Clock_Read[i].Calender_Data.Month = Convert.ToInt32(Carry.Substring(4, 2));
                    Common.g_Func_Clock_Read[i].Calender_Data.Day = Convert.ToInt32(Carry.Substring(6, 2));
                    Common.g_Func_Clock_Read[i].HourMin_Data.Hour = Convert.ToInt32(Carry.Substring(8, 2));
                    Common.g_Func_Clock_Read[i].HourMin_Data.Min = Convert.ToInt32(Carry.Substring(10, 2));
                    // MyHour, the X-week number and the weekday are single hex digits at 12, 13
                    // and 14.
                    Common.g_Func_Clock_Read[i].MyHour = Convert.ToInt32(Carry.Substring(12, 1), 16);
                    Common.g_Func_Clock_Read[i].Xweek_Data.num = Convert.ToInt32(Carry.Substring(13, 1), 16);
                    Common.g_Func_Clock_Read[i].Xweek_Data.week = Convert.ToInt32(Carry.Substring(14, 1), 16);

                    // Two characters at 15..16 go to Multi_Change3 with a size of 8. The result is
                    // mapped by index, from 0 for Sunday to 6 for the Satadenisday field, and
                    // element 7 is not used. Convert.ToInt32 turns each bool into 1 or 0.
                    CbChecks = Common.ctrlUsbDevice.Multi_Change3(Carry.Substring(15, 2), 8);
                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Satadenisday = Convert.ToInt32(CbChecks[6]);
                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Friday = Convert.ToInt32(CbChecks[5]);
                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Thurseday = Convert.ToInt32(CbChecks[4]);
                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Widonisday = Convert.ToInt32(CbChecks[3]);
                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Thuseday = Convert.ToInt32(CbChecks[2]);
                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Manday = Convert.ToInt32(CbChecks[1]);
                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Sunday = Convert.ToInt32(CbChecks[0]);

                    // ONaccept is a 4-digit hex value at 17..20, so a clock record needs at least
                    // 21 characters.
                    Common.g_Func_Clock_Read[i].ONaccept = Convert.ToInt32(Carry.Substring(17, 4), 16);
                    // The weekday name is rebuilt from the stored date with the "dddd" format,
                    // which uses the current culture's day names. An impossible date, such as
                    // month 0 or a day past the month's end, makes the DateTime constructor throw.
                    DateTime dt = new DateTime(Common.g_Func_Clock_Read[i].Calender_Data.Year, Common.g_Func_Clock_Read[i].Calender_Data.Month, Common.g_Func_Clock_Read[i].Calender_Data.Day);
                    Common.g_Func_Clock_Read[i].Calender_Data.Week = dt.ToString("dddd");
                    // Type sets the repeat flags: type 0 repeats neither year nor month, 1 repeats
                    // yearly, 2 monthly and 6 both, while types 3, 4 and 5 keep the flags from the
                    // reset. The main text is set only for enabled entries, except type 4, which
                    // sets the X-week text and calls Set_Func_clock_lbl5_Text whatever EneDisa
                    // holds.
                    switch (Common.g_Func_Clock_Read[i].Type)
                    {
                        case 0:
                            Common.g_Func_Clock_Read[i].Calender_Data.MyYear = 0;
                            Common.g_Func_Clock_Read[i].Calender_Data.MyMonth = 0;
                            if (Common.g_Func_Clock_Read[i].EneDisa == 1)
                            {
                                // Type 0 also passes the calendar text to Common.chenge through
                                // Set_Func_clock_lbl5_Text before setting the entry's own main
                                // string.
                                Common.chenge.Set_Func_clock_lbl5_Text(Common.g_Func_Clock_Read[i].Set_Text.Calender);
                                Common.g_Func_Clock_Read[i].Set_Text.SetMain_str(Common.g_Func_Clock_Read[i].Set_Text.Calender);
                            }
                            break;
                        case 1:
                            Common.g_Func_Clock_Read[i].Calender_Data.MyYear = 1;
                            Common.g_Func_Clock_Read[i].Calender_Data.MyMonth = 0;
                            if (Common.g_Func_Clock_Read[i].EneDisa == 1)
                            {
                                Common.g_Func_Clock_Read[i].Set_Text.SetMain_str(Common.g_Func_Clock_Read[i].Set_Text.Calender_EveryYear);
                            }
                            break;
                        case 2:
                            Common.g_Func_Clock_Read[i].Calender_Data.MyYear = 0;
                            Common.g_Func_Clock_Read[i].Calender_Data.MyMonth = 1;
                            if (Common.g_Func_Clock_Read[i].EneDisa == 1)
                            {
                                Common.g_Func_Clock_Read[i].Set_Text.SetMain_str(Common.g_Func_Clock_Read[i].Set_Text.Calender_EveryMonth);
                            }
                            break;
                        case 3:
                            if (Common.g_Func_Clock_Read[i].EneDisa == 1)
                            {
                                Common.g_Func_Clock_Read[i].Set_Text.SetMain_str(Common.g_Func_Clock_Read[i].Set_Text.Week);
                            }
                            break;
                        case 4:
                            Common.chenge.Set_Func_clock_lbl5_Text(Common.g_Func_Clock_Read[i].Set_Text.Xweek);
                            Common.g_Func_Clock_Read[i].Set_Text.SetMain_str(Common.g_Func_Clock_Read[i].Set_Text.Xweek);
                            break;
                        case 5:
                            if (Common.g_Func_Clock_Read[i].EneDisa == 1)
                            {
                                Common.g_Func_Clock_Read[i].Set_Text.SetMain_str(Common.g_Func_Clock_Read[i].Set_Text.EveryDay);
                            }
                            break;
                        case 6:
                            Common.g_Func_Clock_Read[i].Calender_Data.MyYear = 1;
                            Common.g_Func_Clock_Read[i].Calender_Data.MyMonth = 1;
                            if (Common.g_Func_Clock_Read[i].EneDisa == 1)
                            {
                                Common.g_Func_Clock_Read[i].Set_Text.SetMain_str(Common.g_Func_Clock_Read[i].Set_Text.Calender_EveryYear_EveryMonth_Calender);
                            }
                            break;
                    }
                }

                for (int i = 0; i < Common.Multi_NUM; i++)
                {
                    // The raw multi-select strings are also kept in Common.g_0Rl_List and
                    // g_0Re_List, so these globals hold the snapshot's strings after the restore.
                    Common.g_0Rl_List[i] = undo_redo_Data[Number].multiselectGet(i);
                }
                for (int i = 0; i < Common.Multi_NUM; i++)
                {
                    Common.g_0Re_List[i] = undo_redo_Data[Number].onoff_multiselectGet(i);
                }

                CbChecks = new Boolean[4];


                for (int i = 0; i < Common.Multi_NUM; i++)
                {
                    // The two strings are joined and read at fixed offsets. Enable (0) and AND/OR
                    // (1) are decimal digits. The checkbox masks are IN at 2..5, OUT at 6..9 and
                    // FLAG at 10..73; the radio masks are IN at 74..77, OUT at 78..81 and FLAG at
                    // 82..145, so the joined string needs at least 146 characters.
                    Carry = Common.g_0Rl_List[i] + Common.g_0Re_List[i];
                    Common.g_Func_Multi_Read[i].EneDisa = Convert.ToInt32(Carry.Substring(0, 1));
                    Common.g_Func_Multi_Read[i].ANDOR = Convert.ToInt32(Carry.Substring(1, 1));

                    // Each slice goes to Multi_Change3 together with its group size, and the
                    // result is indexed from 0 to that size minus 1, one entry for each row of the
                    // group.
                    CbChecks = Common.ctrlUsbDevice.Multi_Change3(Carry.Substring(2, 4), Common.IN_NUM);
                    for (int j = 0; j < Common.IN_NUM; j++)
                    {
                        if (CbChecks[j])
                        {
                            Common.g_Func_Multi_Read[i].Data_IN[j].Func_multi_select_row_Cbox1_Check = true;

                        }
                        else
                        {
                            Common.g_Func_Multi_Read[i].Data_IN[j].Func_multi_select_row_Cbox1_Check = false;
                        }
                    }
                    // The radio-button states are stored straight from the array, while the
                    // checkbox states above go through if/else. Both forms store the same boolean.
                    CbChecks = Common.ctrlUsbDevice.Multi_Change3(Carry.Substring(74, 4), Common.IN_NUM);
                    for (int j = 0; j < Common.IN_NUM; j++)
                    {
                        Common.g_Func_Multi_Read[i].Data_IN[j].Func_multi_select_row_Rbtn1_Check = CbChecks[j];
                    }
                    CbChecks = Common.ctrlUsbDevice.Multi_Change3(Carry.Substring(6, 4), Common.OUT_NUM);
                    for (int j = 0; j < Common.OUT_NUM; j++)
                    {
                        if (CbChecks[j])
                        {
                            Common.g_Func_Multi_Read[i].Data_OUT[j].Func_multi_select_row_Cbox1_Check = true;
                        }
                        else
                        {
                            Common.g_Func_Multi_Read[i].Data_OUT[j].Func_multi_select_row_Cbox1_Check = false;
                        }
                    }
                    CbChecks = Common.ctrlUsbDevice.Multi_Change3(Carry.Substring(78, 4), Common.OUT_NUM);
                    for (int j = 0; j < Common.OUT_NUM; j++)
                    {
                        Common.g_Func_Multi_Read[i].Data_OUT[j].Func_multi_select_row_Rbtn1_Check = CbChecks[j];
                    }
                    CbChecks = Common.ctrlUsbDevice.Multi_Change3(Carry.Substring(10, 64), Common.FLG_NUM);
                    for (int j = 0; j < Common.FLG_NUM; j++)
                    {
                        if (CbChecks[j])
                        {
                            Common.g_Func_Multi_Read[i].Data_FLG[j].Func_multi_select_row_Cbox1_Check = true;

                        }
                        else
                        {
                            Common.g_Func_Multi_Read[i].Data_FLG[j].Func_multi_select_row_Cbox1_Check = false;
                        }
                    }
                    CbChecks = Common.ctrlUsbDevice.Multi_Change3(Carry.Substring(82, 64), Common.FLG_NUM);
                    for (int j = 0; j < Common.FLG_NUM; j++)
                    {
                        Common.g_Func_Multi_Read[i].Data_FLG[j].Func_multi_select_row_Rbtn1_Check = CbChecks[j];
                    }
                }

                // The file name is stored first, so FileName_Changed, called with 0, runs with the
                // restored name already in Common.g_FileName.
                Common.g_FileName = undo_redo_Data[Number].FilenameGet();
                FileName_Changed(0);
                m_CommonData.etherData.ProjectName = undo_redo_Data[Number].PRJnameGet();

                // Float settings use Ex_France.TryParseFloat. When it returns false, the field
                // keeps what the reset at the start gave it, and the restore carries on.
                if (Ex_France.TryParseFloat(undo_redo_Data[Number].dHardTimer1Get(), out bufdou)) { Common.g_Func_Hardtima_Read.T1_Data = bufdou; }
                if (Ex_France.TryParseFloat(undo_redo_Data[Number].dHardTimer2Get(), out bufdou)) { Common.g_Func_Hardtima_Read.T2_Data = bufdou; }

                if (Ex_France.TryParseFloat(undo_redo_Data[Number].dFlashInterval1Get(), out bufdou)) { Common.g_Func_ONOFFroop_Read.Data1.ON_Time = bufdou; }
                if (Ex_France.TryParseFloat(undo_redo_Data[Number].dFlashOnTime1Get(), out bufdou)) { Common.g_Func_ONOFFroop_Read.Data1.OFF_Time = bufdou; }
                if (Ex_France.TryParseFloat(undo_redo_Data[Number].dFlashInterval2Get(), out bufdou)) { Common.g_Func_ONOFFroop_Read.Data2.ON_Time = bufdou; }
                if (Ex_France.TryParseFloat(undo_redo_Data[Number].dFlashOnTime2Get(), out bufdou)) { Common.g_Func_ONOFFroop_Read.Data2.OFF_Time = bufdou; }
                if (Ex_France.TryParseFloat(undo_redo_Data[Number].dFlashInterval3Get(), out bufdou)) { Common.g_Func_ONOFFroop_Read.Data3.ON_Time = bufdou; }
                if (Ex_France.TryParseFloat(undo_redo_Data[Number].dFlashOnTime3Get(), out bufdou)) { Common.g_Func_ONOFFroop_Read.Data3.OFF_Time = bufdou; }
                if (Ex_France.TryParseFloat(undo_redo_Data[Number].INITGet(), out bufdou)) { Common.g_Func_INIT_Read.Data = bufdou; }

                string[] strIp;
                // IP address, subnet mask and default gateway each arrive as a string array parsed
                // part by part with int.Parse. Fewer than four parts, or a part that is not a
                // number, throws.
                strIp = undo_redo_Data[Number].IPGet();
                m_CommonData.etherData.IpAdress1 = int.Parse(strIp[0]);
                m_CommonData.etherData.IpAdress2 = int.Parse(strIp[1]);
                m_CommonData.etherData.IpAdress3 = int.Parse(strIp[2]);
                m_CommonData.etherData.IpAdress4 = int.Parse(strIp[3]);
                strIp = undo_redo_Data[Number].SubnetGet();
                m_CommonData.etherData.SubnetMask1 = int.Parse(strIp[0]);
                m_CommonData.etherData.SubnetMask2 = int.Parse(strIp[1]);
                m_CommonData.etherData.SubnetMask3 = int.Parse(strIp[2]);
                m_CommonData.etherData.SubnetMask4 = int.Parse(strIp[3]);
                strIp = undo_redo_Data[Number].DefaultGatewayGet();
                m_CommonData.etherData.DefaultGateway1 = int.Parse(strIp[0]);
                m_CommonData.etherData.DefaultGateway2 = int.Parse(strIp[1]);
                m_CommonData.etherData.DefaultGateway3 = int.Parse(strIp[2]);
                m_CommonData.etherData.DefaultGateway4 = int.Parse(strIp[3]);
                str = "";
                str = undo_redo_Data[Number].PortGet();
                // The port is parsed the same way, so a non-numeric port string throws
                // FormatException.
                m_CommonData.etherData.Port = int.Parse(str);

                Carry = "";
                Carry = undo_redo_Data[Number].TimeOutONOFFGet();
                if (m_CommonData.etherData.TimeoutOn.ToString() != Carry)
                {
                    // A snapshot value of "1" turns the timeout on and stores Timeout as "1". Any
                    // other value turns it off. In both branches TimeoutOn and TimeoutOff are set
                    // to opposite values.
                    if (Carry == "1")
                    {
                        m_CommonData.etherData.Timeout = "1";
                        m_CommonData.etherData.TimeoutOn = true;
                        m_CommonData.etherData.TimeoutOff = false;
                    }
                    else
                    {
                        m_CommonData.etherData.Timeout = "0";
                        m_CommonData.etherData.TimeoutOn = false;
                        m_CommonData.etherData.TimeoutOff = true;
                    }
                }

                Carry3 = "";
                Carry3 = undo_redo_Data[Number].TimeOutSecGet();
                // Timeout seconds and minutes are parsed separately with int.Parse.
                m_CommonData.etherData.Timeout_Sec = int.Parse(Carry3);
                Carry2 = "";
                Carry2 = undo_redo_Data[Number].TimeOutMinGet();
                m_CommonData.etherData.Timeout_Min = int.Parse(Carry2);

                string Carry4;
                Carry4 = "";
                Carry4 = undo_redo_Data[Number].CTnameGet();
                m_CommonData.etherData.ControllerName = Carry4;

                string Carry5;
                Carry5 = "";
                // The controller-time string is fixed-width: auto flag 0, manual flag 1, year
                // 2..5, month 6..7, day 8..9, hour 10..11, minutes 12..13, seconds 14..15, a
                // 4-character correction at 16..19 and the correction mode at 20. The date parts
                // stay strings.
                Carry5 = undo_redo_Data[Number].CTtimeGet();
                // Each flag digit is parsed and converted to bool, so any nonzero digit gives true
                // and 0 gives false.
                m_CommonData.ctData.Auto = Convert.ToBoolean(int.Parse(Carry5.Substring(0, 1)));
                m_CommonData.ctData.Manual = Convert.ToBoolean(int.Parse(Carry5.Substring(1, 1)));
                m_CommonData.ctData.Year = Carry5.Substring(2, 4);
                m_CommonData.ctData.Month = Carry5.Substring(6, 2);
                m_CommonData.ctData.Day = Carry5.Substring(8, 2);
                m_CommonData.ctData.Hour = Carry5.Substring(10, 2);
                m_CommonData.ctData.Minutes = Carry5.Substring(12, 2);
                m_CommonData.ctData.Seconds = Carry5.Substring(14, 2);
                double flt;
                // The correction is reformatted with one decimal place in the current culture, so
                // a parsed value of 2 is stored as "2.0". When parsing fails, the previous
                // Correction_Value stays.
                if (Ex_France.TryParseFloat(Carry5.Substring(16, 4), out flt))
                    m_CommonData.ctData.Correction_Value = flt.ToString("F1");
                m_CommonData.ctData.Correction_Mode = Convert.ToInt32(Carry5.Substring(20, 1));

                string[] str2;
                // The six MAC parts are written unchanged, as strings, both to Common.mtxt1..6 and
                // to the Ethernet data.
                str2 = undo_redo_Data[Number].MACAdressGet();
                Common.mtxt1 = str2[0];
                Common.mtxt2 = str2[1];
                Common.mtxt3 = str2[2];
                Common.mtxt4 = str2[3];
                Common.mtxt5 = str2[4];
                Common.mtxt6 = str2[5];
                m_CommonData.etherData.MACAddress1 = str2[0];
                m_CommonData.etherData.MACAddress2 = str2[1];
                m_CommonData.etherData.MACAddress3 = str2[2];
                m_CommonData.etherData.MACAddress4 = str2[3];
                m_CommonData.etherData.MACAddress5 = str2[4];
                m_CommonData.etherData.MACAddress6 = str2[5];

                // There are five cycle times, each three hex digits in hundredths. "064" is 100,
                // which is turned into text, parsed back as a double and divided by 100 to give
                // 1.0; "0FF" gives 2.55.
                string Carry6 = undo_redo_Data[Number].CycleGet();
                bufint = Convert.ToInt32(Carry6.Substring(0, 3), 16);
                if (Ex_France.TryParseFloat(bufint.ToString(), out bufdou))
                    m_CommonData.cycleData.Timer = bufdou / 100;
                bufint = Convert.ToInt32(Carry6.Substring(3, 3), 16);
                if (Ex_France.TryParseFloat(bufint.ToString(), out bufdou))
                    m_CommonData.cycleData.Counter = bufdou / 100;
                bufint = Convert.ToInt32(Carry6.Substring(6, 3), 16);
                if (Ex_France.TryParseFloat(bufint.ToString(), out bufdou))
                    m_CommonData.cycleData.Serial = bufdou / 100;
                bufint = Convert.ToInt32(Carry6.Substring(9, 3), 16);
                if (Ex_France.TryParseFloat(bufint.ToString(), out bufdou))
                    m_CommonData.cycleData.Barcode = bufdou / 100;
                bufint = Convert.ToInt32(Carry6.Substring(12, 3), 16);
                if (Ex_France.TryParseFloat(bufint.ToString(), out bufdou))
                    m_CommonData.cycleData.SD = bufdou / 100;


                m_CommonData.barcodeData.Keybord_Layout = undo_redo_Data[Number].KeybordLayoutGet();

                Carry6 = "";
                // Characters 0..2 of the IP-limit string are not read; 3 is the enable flag and 4
                // the mode. Each entry is four 2-digit hex octets, so "0A" gives 10 and "FF" gives
                // 255.
                Carry6 = undo_redo_Data[Number].IPLimitGet();
                m_CommonData.etherData.IpLimit_Ene = Convert.ToInt32(Carry6.Substring(3, 1), 16);
                m_CommonData.etherData.IpLimit_Mode = Convert.ToInt32(Carry6.Substring(4, 1), 16);
                for (int i = 0; i < m_CommonData.etherData.IpLimit.Count; i++)
                {
                    // Limit entry i starts at 5 + i*8, so entry 1 begins at 13. The scope entries
                    // start at 21, which is 5 + 2*8, the position after a second limit entry.
                    m_CommonData.etherData.IpLimit[i].Ip1 = Convert.ToInt32(Carry6.Substring(5 + i * 8, 2), 16);
                    m_CommonData.etherData.IpLimit[i].Ip2 = Convert.ToInt32(Carry6.Substring(7 + i * 8, 2), 16);
                    m_CommonData.etherData.IpLimit[i].Ip3 = Convert.ToInt32(Carry6.Substring(9 + i * 8, 2), 16);
                    m_CommonData.etherData.IpLimit[i].Ip4 = Convert.ToInt32(Carry6.Substring(11 + i * 8, 2), 16);
                }
                for (int i = 0; i < m_CommonData.etherData.IpScope.Count; i++)
                {
                    m_CommonData.etherData.IpScope[i].Ip1 = Convert.ToInt32(Carry6.Substring(21 + i * 8, 2), 16);
                    m_CommonData.etherData.IpScope[i].Ip2 = Convert.ToInt32(Carry6.Substring(23 + i * 8, 2), 16);
                    m_CommonData.etherData.IpScope[i].Ip3 = Convert.ToInt32(Carry6.Substring(25 + i * 8, 2), 16);
                    m_CommonData.etherData.IpScope[i].Ip4 = Convert.ToInt32(Carry6.Substring(27 + i * 8, 2), 16);
                }




                // The log program is read into a new ProgramData, and DataIn copies it into
                // m_CommonData.logOutProgram.
                ProgramData tmp = new ProgramData();
                tmp = undo_redo_Data[Number].log_DataGet(tmp);
                DataIn(m_CommonData.logOutProgram, tmp);
                // Dispatcher.Invoke runs this block on the UI thread and waits for it to finish,
                // so the live function objects are completely replaced before the log and program
                // data below are restored. The log panel is refreshed first, and the first child
                // of LogPanel must be a UserSD_Read.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    ((UserSD_Read)LogPanel.Children[0]).reflesh();
                    // Resetting the live sets again here means that any field not copied below
                    // ends with its reset value rather than an earlier one.
                    Common.g_Func_Tima = Tima_Reset(9999, Common.g_Func_Tima);
                    Common.g_Func_Counta = Counta_Reset(9999, Common.g_Func_Counta);
                    Common.g_Func_Multi = Multi_Reset(9999, Common.g_Func_Multi);
                    Common.g_Func_Free = Free_Reset(9999, Common.g_Func_Free);
                    Common.g_Func_Serial_Set = Serial_Set_Reset(Common.g_Func_Serial_Set);
                    Common.g_Func_Serial = Serial_Reset(9999, Common.g_Func_Serial);
                    Common.g_Func_Barcode = Barcode_Reset_All(Common.g_Func_Barcode);
                    Common.g_Func_INIT = INIT_Reset(Common.g_Func_INIT);
                    Common.g_Func_ONOFFroop = ONOFFroop_Reset(Common.g_Func_ONOFFroop);
                    Common.g_Func_Hardtima = Hardtima_Reset(Common.g_Func_Hardtima);
                    Common.g_Func_Clock = Clock_Reset(9999, Common.g_Func_Clock);
                    for (int i = 0; i < Common.Tima_NUM; i++)
                    {
                        Common.g_Func_Tima[i].EneDisa = Common.g_Func_Tima_Read[i].EneDisa;
                        Common.g_Func_Tima[i].countUPDOWN = Common.g_Func_Tima_Read[i].countUPDOWN;
                        Common.g_Func_Tima[i].Unit = Common.g_Func_Tima_Read[i].Unit;
                        // The live timer's suffix is set through SetMain_str, while the staging
                        // timer had Main_str assigned directly. Units other than 0, 1 and 2 again
                        // leave the text as reset.
                        switch (Common.g_Func_Tima[i].Unit)
                        {
                            case 0:
                                Common.g_Func_Tima[i].SetMain_str((string)FindResource("sec").ToString());
                                break;
                            case 1:
                                Common.g_Func_Tima[i].SetMain_str((string)FindResource("分").ToString());
                                break;
                            case 2:
                                Common.g_Func_Tima[i].SetMain_str((string)FindResource("時").ToString());
                                break;
                        }
                        // The codes and their derived signal name, ON/OFF value and item are
                        // copied from staging, not looked up again.
                        Common.g_Func_Tima[i].Count_Data[0].Tag_kind = Common.g_Func_Tima_Read[i].Count_Data[0].Tag_kind;
                        Common.g_Func_Tima[i].Count_Data[0].Tag_Num = Common.g_Func_Tima_Read[i].Count_Data[0].Tag_Num;
                        Common.g_Func_Tima[i].Count_Data[0].ONOFF_Num = Common.g_Func_Tima_Read[i].Count_Data[0].ONOFF_Num;

                        Common.g_Func_Tima[i].Reset_Data[0].Tag_kind = Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_kind;
                        Common.g_Func_Tima[i].Reset_Data[0].Tag_Num = Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_Num;
                        Common.g_Func_Tima[i].Reset_Data[0].ONOFF_Num = Common.g_Func_Tima_Read[i].Reset_Data[0].ONOFF_Num;
                        Common.g_Func_Tima[i].Reset_Data[0].Chenge_Num = Common.g_Func_Tima_Read[i].Reset_Data[0].Chenge_Num;
                        Common.g_Func_Tima[i].Count_Data[0].Signal = Common.g_Func_Tima_Read[i].Count_Data[0].Signal;

                        Common.g_Func_Tima[i].Reset_Data[0].Signal = Common.g_Func_Tima_Read[i].Reset_Data[0].Signal;
                        Common.g_Func_Tima[i].Count_Data[0].ONOFF = Common.g_Func_Tima_Read[i].Count_Data[0].ONOFF;
                        Common.g_Func_Tima[i].Reset_Data[0].ONOFF = Common.g_Func_Tima_Read[i].Reset_Data[0].ONOFF;
                        Common.g_Func_Tima[i].Count_Data[0].item_class.signalitem = Common.g_Func_Tima_Read[i].Count_Data[0].item_class.signalitem;
                        Common.g_Func_Tima[i].Reset_Data[0].item_class.signalitem = Common.g_Func_Tima_Read[i].Reset_Data[0].item_class.signalitem;

                    }
                    for (int i = 0; i < Common.Counta_NUM; i++)
                    {
                        // Counter entries are copied one by one, using the live counter's
                        // INDEC_Data count as the bound.
                        Common.g_Func_Counta[i].EneDisa = Common.g_Func_Counta_Read[i].EneDisa;
                        for (int j = 0; j < Common.g_Func_Counta[i].INDEC_Data.Count; j++)
                        {
                            Common.g_Func_Counta[i].INDEC_Data[j].INorDEC = Common.g_Func_Counta_Read[i].INDEC_Data[j].INorDEC;
                            Common.g_Func_Counta[i].INDEC_Data[j].Tag_kind = Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_kind;
                            Common.g_Func_Counta[i].INDEC_Data[j].Tag_Num = Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_Num;
                            Common.g_Func_Counta[i].INDEC_Data[j].ONOFF_Num = Common.g_Func_Counta_Read[i].INDEC_Data[j].ONOFF_Num;
                            Common.g_Func_Counta[i].INDEC_Data[j].Chenge_Num = Common.g_Func_Counta_Read[i].INDEC_Data[j].Chenge_Num;
                            Common.g_Func_Counta[i].INDEC_Data[j].Signal = Common.g_Func_Counta_Read[i].INDEC_Data[j].Signal;
                            Common.g_Func_Counta[i].INDEC_Data[j].ONOFF = Common.g_Func_Counta_Read[i].INDEC_Data[j].ONOFF;
                            Common.g_Func_Counta[i].INDEC_Data[j].item_class.signalitem = Common.g_Func_Counta_Read[i].INDEC_Data[j].item_class.signalitem;
                        }
                        Common.g_Func_Counta[i].RES_Data[0].Tag_kind = Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind;
                        Common.g_Func_Counta[i].RES_Data[0].Tag_Num = Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num;
                        Common.g_Func_Counta[i].RES_Data[0].ONOFF_Num = Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF_Num;
                        Common.g_Func_Counta[i].RES_Data[0].Chenge_Num = Common.g_Func_Counta_Read[i].RES_Data[0].Chenge_Num;
                        Common.g_Func_Counta[i].RES_Data[0].Signal = Common.g_Func_Counta_Read[i].RES_Data[0].Signal;
                        Common.g_Func_Counta[i].RES_Data[0].ONOFF = Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF;
                        Common.g_Func_Counta[i].RES_Data[0].item_class.signalitem = Common.g_Func_Counta_Read[i].RES_Data[0].item_class.signalitem;

                    }
                    for (int i = 0; i < Common.Multi_NUM; i++)
                    {
                        // Multi-select copies both the radio and checkbox states for every IN, OUT
                        // and FLAG row.
                        Common.g_Func_Multi[i].EneDisa = Common.g_Func_Multi_Read[i].EneDisa;
                        Common.g_Func_Multi[i].ANDOR = Common.g_Func_Multi_Read[i].ANDOR;
                        for (int j = 0; j < Common.IN_NUM; j++)
                        {
                            Common.g_Func_Multi[i].Data_IN[j].Func_multi_select_row_Rbtn1_Check = Common.g_Func_Multi_Read[i].Data_IN[j].Func_multi_select_row_Rbtn1_Check;
                        }
                        for (int j = 0; j < Common.IN_NUM; j++)
                        {
                            Common.g_Func_Multi[i].Data_IN[j].Func_multi_select_row_Cbox1_Check = Common.g_Func_Multi_Read[i].Data_IN[j].Func_multi_select_row_Cbox1_Check;
                        }
                        for (int j = 0; j < Common.OUT_NUM; j++)
                        {
                            Common.g_Func_Multi[i].Data_OUT[j].Func_multi_select_row_Rbtn1_Check = Common.g_Func_Multi_Read[i].Data_OUT[j].Func_multi_select_row_Rbtn1_Check;
                        }
                        for (int j = 0; j < Common.OUT_NUM; j++)
                        {
                            Common.g_Func_Multi[i].Data_OUT[j].Func_multi_select_row_Cbox1_Check = Common.g_Func_Multi_Read[i].Data_OUT[j].Func_multi_select_row_Cbox1_Check;
                        }
                        for (int j = 0; j < Common.FLG_NUM; j++)
                        {
                            Common.g_Func_Multi[i].Data_FLG[j].Func_multi_select_row_Rbtn1_Check = Common.g_Func_Multi_Read[i].Data_FLG[j].Func_multi_select_row_Rbtn1_Check;
                        }
                        for (int j = 0; j < Common.FLG_NUM; j++)
                        {
                            Common.g_Func_Multi[i].Data_FLG[j].Func_multi_select_row_Cbox1_Check = Common.g_Func_Multi_Read[i].Data_FLG[j].Func_multi_select_row_Cbox1_Check;
                        }
                    }
                    for (int i = 0; i < Common.Free_NUM; i++)
                    {
                        // Free buttons are copied by position. Staging entries past the end of the
                        // live list are appended and the others overwrite the live entries. Live
                        // entries past the staging count stay in place.
                        Common.g_Func_Free[i].EneDisa = Common.g_Func_Free_Read[i].EneDisa;
                        for (int j = 0; j < Common.g_Func_Free_Read[i].Btn.Count; j++)
                        {
                            if (Common.g_Func_Free[i].Btn.Count <= j)
                            {
                                Common.g_Func_Free[i].Btn.Add(Common.g_Func_Free_Read[i].Btn[j]);
                            }
                            else
                            {
                                Common.g_Func_Free[i].Btn[j] = Common.g_Func_Free_Read[i].Btn[j];
                            }
                        }
                    }
                    // The serial settings, including the machine name resolved during parsing, are
                    // copied field by field.
                    Common.g_Func_Serial_Set.Machine_index = Common.g_Func_Serial_Set_Read.Machine_index;
                    Common.g_Func_Serial_Set.Speed_index = Common.g_Func_Serial_Set_Read.Speed_index;
                    Common.g_Func_Serial_Set.DataBit_index = Common.g_Func_Serial_Set_Read.DataBit_index;
                    Common.g_Func_Serial_Set.ParityCheck_index = Common.g_Func_Serial_Set_Read.ParityCheck_index;
                    Common.g_Func_Serial_Set.StopBit_index = Common.g_Func_Serial_Set_Read.StopBit_index;
                    Common.g_Func_Serial_Set.CRLF_index = Common.g_Func_Serial_Set_Read.CRLF_index;
                    Common.g_Func_Serial_Set.TimeOut_sec = Common.g_Func_Serial_Set_Read.TimeOut_sec;
                    Common.g_Func_Serial_Set.Err_ini = Common.g_Func_Serial_Set_Read.Err_ini;
                    Common.g_Func_Serial_Set.Machine_name = Common.g_Func_Serial_Set_Read.Machine_name;
                    Common.g_Func_Serial_Set.Mode_index = Common.g_Func_Serial_Set_Read.Mode_index;
                    Common.g_Func_Serial_Set.Serial_Timeout = Common.g_Func_Serial_Set_Read.Serial_Timeout;
                    Common.g_Func_Serial_Set.EndCode_Ene = Common.g_Func_Serial_Set_Read.EndCode_Ene;
                    Common.g_Func_Serial_Set.EndCode = Common.g_Func_Serial_Set_Read.EndCode;

                    for (int i = 0; i < Common.Serial_NUM; i++)
                    {
                        Common.g_Func_Serial[i].EneDisa = Common.g_Func_Serial_Read[i].EneDisa;
                        Common.g_Func_Serial[i].Send_Signal_Tag_kind = Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind;
                        Common.g_Func_Serial[i].Send_Signal_Tag_Num = Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num;
                        Common.g_Func_Serial[i].Send_Signal = Common.g_Func_Serial_Read[i].Send_Signal;
                        Common.g_Func_Serial[i].Send_Command_Data = Common.g_Func_Serial_Read[i].Send_Command_Data;
                        Common.g_Func_Serial[i].Clip_Ene = Common.g_Func_Serial_Read[i].Clip_Ene;
                        Common.g_Func_Serial[i].Clip_Start = Common.g_Func_Serial_Read[i].Clip_Start;
                        Common.g_Func_Serial[i].Clip_End = Common.g_Func_Serial_Read[i].Clip_End;
                        Common.g_Func_Serial[i].item_class.signalitem = Common.g_Func_Serial_Read[i].item_class.signalitem;
                        Common.g_Func_Serial[i].RecNum = Common.g_Func_Serial_Read[i].RecNum;
                        Common.g_Func_Serial[i].RecBaseData = Common.g_Func_Serial_Read[i].RecBaseData;
                        Common.g_Func_Serial[i].Cut_Start_How = Common.g_Func_Serial_Read[i].Cut_Start_How;
                        Common.g_Func_Serial[i].Cut_End_How = Common.g_Func_Serial_Read[i].Cut_End_How;
                        Common.g_Func_Serial[i].CountText = Common.g_Func_Serial_Read[i].CountText;
                        Common.g_Func_Serial[i].CountIndex = Common.g_Func_Serial_Read[i].CountIndex;
                        Common.g_Func_Serial[i].EndChar = Common.g_Func_Serial_Read[i].EndChar;
                        Common.g_Func_Serial[i].ClearData_Data.Tag_Kind = Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Kind;
                        Common.g_Func_Serial[i].ClearData_Data.Tag_Num = Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Num;
                        Common.g_Func_Serial[i].ClearData_Data.ONOFF_Num = Common.g_Func_Serial_Read[i].ClearData_Data.ONOFF_Num;
                        Common.g_Func_Serial[i].Count_After = Common.g_Func_Serial_Read[i].Count_After;
                        Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Serial[i].ClearData_Data.Tag_Kind, Common.g_Func_Serial[i].ClearData_Data.Tag_Num);
                    }

                    for (int i = 0; i < Common.Bar_NUM; i++)
                    {
                        Common.g_Func_Barcode.Data[i] = Common.g_Func_Barcode_Read.Data[i];
                        Common.g_Func_Barcode.ClearData_BarcodeText = Common.g_Func_Barcode_Read.ClearData_BarcodeText;
                    }
                    // The barcode timeout is copied here, together with the cut, clear and write
                    // data that follow.
                    Common.g_Func_Barcode.Barcode_Timeout = Common.g_Func_Barcode_Read.Barcode_Timeout;

                    for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++)
                    {
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue = Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue;
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.Signal = Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Signal;
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.ONOFF = Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.ONOFF;
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.item_class.signalitem = Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.item_class.signalitem;
                    }
                    Common.g_Func_Barcode.ClearData_BarcodeText = Common.g_Func_Barcode_Read.ClearData_BarcodeText;
                    Common.g_Func_Barcode.ClearData_BarcodeText.Signal = Common.g_Func_Barcode_Read.ClearData_BarcodeText.Signal;
                    Common.g_Func_Barcode.ClearData_BarcodeText.ONOFF = Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF;
                    Common.g_Func_Barcode.ClearData_BarcodeText.item_class.signalitem = Common.g_Func_Barcode_Read.ClearData_BarcodeText.item_class.signalitem;
                    Common.g_Func_Barcode.ClearData_WriteValue = Common.g_Func_Barcode_Read.ClearData_WriteValue;
                    Common.g_Func_Barcode.ClearData_WriteValue.Signal = Common.g_Func_Barcode_Read.ClearData_WriteValue.Signal;
                    Common.g_Func_Barcode.ClearData_WriteValue.ONOFF = Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF;
                    Common.g_Func_Barcode.ClearData_WriteValue.item_class.signalitem = Common.g_Func_Barcode_Read.ClearData_WriteValue.item_class.signalitem;
                    // Each write entry is assigned, and then its derived signal name, ON/OFF
                    // value, item, scan kind and serial number are copied. The bound is the live
                    // Write list's count.
                    for (int i = 0; i < Common.g_Func_Barcode.Write.Count; i++)
                    {
                        Common.g_Func_Barcode.Write[i] = Common.g_Func_Barcode_Read.Write[i];
                        Common.g_Func_Barcode.Write[i].Signal = Common.g_Func_Barcode_Read.Write[i].Signal;
                        Common.g_Func_Barcode.Write[i].ONOFF = Common.g_Func_Barcode_Read.Write[i].ONOFF;
                        Common.g_Func_Barcode.Write[i].item_class.signalitem = Common.g_Func_Barcode_Read.Write[i].item_class.signalitem;
                        Common.g_Func_Barcode.Write[i].KindScan = Common.g_Func_Barcode_Read.Write[i].KindScan;
                        Common.g_Func_Barcode.Write[i].SerialNum = Common.g_Func_Barcode_Read.Write[i].SerialNum;
                    }
                    // The joining code and end code are copied, then every cut's enable, modes,
                    // position, length, texts, index and count-after value.
                    Common.g_Func_Barcode.KaigouCode = Common.g_Func_Barcode_Read.KaigouCode;
                    Common.g_Func_Barcode.EndCode = Common.g_Func_Barcode_Read.EndCode;
                    for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++)
                    {
                        Common.g_Func_Barcode.CutDatas[i].IsCut_Ene = Common.g_Func_Barcode_Read.CutDatas[i].IsCut_Ene;
                        Common.g_Func_Barcode.CutDatas[i].Cut_Start_How = Common.g_Func_Barcode_Read.CutDatas[i].Cut_Start_How;
                        Common.g_Func_Barcode.CutDatas[i].Cut_End_How = Common.g_Func_Barcode_Read.CutDatas[i].Cut_End_How;
                        Common.g_Func_Barcode.CutDatas[i].ReadPosi = Common.g_Func_Barcode_Read.CutDatas[i].ReadPosi;
                        Common.g_Func_Barcode.CutDatas[i].ReadLength = Common.g_Func_Barcode_Read.CutDatas[i].ReadLength;
                        Common.g_Func_Barcode.CutDatas[i].CountText = Common.g_Func_Barcode_Read.CutDatas[i].CountText;
                        Common.g_Func_Barcode.CutDatas[i].CountIndex = Common.g_Func_Barcode_Read.CutDatas[i].CountIndex;
                        Common.g_Func_Barcode.CutDatas[i].EndChar = Common.g_Func_Barcode_Read.CutDatas[i].EndChar;
                        Common.g_Func_Barcode.CutDatas[i].Count_After = Common.g_Func_Barcode_Read.CutDatas[i].Count_After;
                    }

                    // The INIT value, the three ON/OFF loop times and the two hardware timer
                    // values take whatever the staging objects hold, either parsed values or reset
                    // defaults.
                    Common.g_Func_INIT.Data = Common.g_Func_INIT_Read.Data;
                    Common.g_Func_ONOFFroop.Data1.ON_Time = Common.g_Func_ONOFFroop_Read.Data1.ON_Time;
                    Common.g_Func_ONOFFroop.Data1.OFF_Time = Common.g_Func_ONOFFroop_Read.Data1.OFF_Time;
                    Common.g_Func_ONOFFroop.Data2.ON_Time = Common.g_Func_ONOFFroop_Read.Data2.ON_Time;
                    Common.g_Func_ONOFFroop.Data2.OFF_Time = Common.g_Func_ONOFFroop_Read.Data2.OFF_Time;
                    Common.g_Func_ONOFFroop.Data3.ON_Time = Common.g_Func_ONOFFroop_Read.Data3.ON_Time;
                    Common.g_Func_ONOFFroop.Data3.OFF_Time = Common.g_Func_ONOFFroop_Read.Data3.OFF_Time;
                    Common.g_Func_Hardtima.T1_Data = Common.g_Func_Hardtima_Read.T1_Data;
                    Common.g_Func_Hardtima.T2_Data = Common.g_Func_Hardtima_Read.T2_Data;
                    // Each clock is copied and its weekday name recomputed with the same "dddd"
                    // formatting. Only types 0, 1, 2 and 6 set the repeat flags, and no display
                    // text is set in this copy.
                    for (int i = 0; i < Common.Clock_NUM; i++)
                    {
                        Common.g_Func_Clock[i].EneDisa = Common.g_Func_Clock_Read[i].EneDisa;
                        Common.g_Func_Clock[i].Type = Common.g_Func_Clock_Read[i].Type;
                        Common.g_Func_Clock[i].Calender_Data.Year = Common.g_Func_Clock_Read[i].Calender_Data.Year;
                        Common.g_Func_Clock[i].Calender_Data.Month = Common.g_Func_Clock_Read[i].Calender_Data.Month;
                        Common.g_Func_Clock[i].Calender_Data.Day = Common.g_Func_Clock_Read[i].Calender_Data.Day;
                        Common.g_Func_Clock[i].HourMin_Data.Hour = Common.g_Func_Clock_Read[i].HourMin_Data.Hour;
                        Common.g_Func_Clock[i].HourMin_Data.Min = Common.g_Func_Clock_Read[i].HourMin_Data.Min;
                        Common.g_Func_Clock[i].MyHour = Common.g_Func_Clock_Read[i].MyHour;
                        Common.g_Func_Clock[i].Xweek_Data.num = Common.g_Func_Clock_Read[i].Xweek_Data.num;
                        Common.g_Func_Clock[i].Xweek_Data.week = Common.g_Func_Clock_Read[i].Xweek_Data.week;
                        Common.g_Func_Clock[i].EveryWeek_Data.Satadenisday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Satadenisday;
                        Common.g_Func_Clock[i].EveryWeek_Data.Friday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Friday;
                        Common.g_Func_Clock[i].EveryWeek_Data.Thurseday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Thurseday;
                        Common.g_Func_Clock[i].EveryWeek_Data.Widonisday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Widonisday;
                        Common.g_Func_Clock[i].EveryWeek_Data.Thuseday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Thuseday;
                        Common.g_Func_Clock[i].EveryWeek_Data.Manday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Manday;
                        Common.g_Func_Clock[i].EveryWeek_Data.Sunday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Sunday;
                        Common.g_Func_Clock[i].ONaccept = Common.g_Func_Clock_Read[i].ONaccept;
                        DateTime dt = new DateTime(Common.g_Func_Clock[i].Calender_Data.Year, Common.g_Func_Clock[i].Calender_Data.Month, Common.g_Func_Clock[i].Calender_Data.Day);
                        Common.g_Func_Clock[i].Calender_Data.Week = dt.ToString("dddd");
                        switch (Common.g_Func_Clock[i].Type)
                        {
                            case 0:
                                Common.g_Func_Clock[i].Calender_Data.MyYear = 0;
                                Common.g_Func_Clock[i].Calender_Data.MyMonth = 0;
                                break;
                            case 1:
                                Common.g_Func_Clock[i].Calender_Data.MyYear = 1;
                                Common.g_Func_Clock[i].Calender_Data.MyMonth = 0;
                                break;
                            case 2:
                                Common.g_Func_Clock[i].Calender_Data.MyYear = 0;
                                Common.g_Func_Clock[i].Calender_Data.MyMonth = 1;
                                break;
                            case 6:
                                Common.g_Func_Clock[i].Calender_Data.MyYear = 1;
                                Common.g_Func_Clock[i].Calender_Data.MyMonth = 1;
                                break;
                        }
                    }
                    // The function panel is redrawn only when it has a child. That first child is
                    // cast to Main_Function, so any other control there makes the cast throw.
                    if (FunctionPanel.Children.Count != 0)
                    {
                        Main_Function uc = (Main_Function)FunctionPanel.Children[0];
                        uc.Mulchi_lst_Disp();
                        uc.Disp_Chenge();
                    }

                }));
                string str3;
                // Every free-text log block starts with a condition signal: kind at 1..2, number
                // at 3..6 and ON/OFF at 7, with character 0 not read. The first FREETEXT_PRO_NUM
                // blocks then hold a 16-character output text at 8..23, and the remaining blocks
                // hold a memo signal instead.
                for (int i = 0; i < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
                {
                    str3 = undo_redo_Data[Number].log_FreeTextGet(i);
                    m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind = Convert.ToInt32(str3.Substring(1, 2), 16);
                    m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num = Convert.ToInt32(str3.Substring(3, 4), 16);
                    m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num = Convert.ToInt32(str3.Substring(7, 1), 16);
                    m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Signal =
                        Common.ctrlUsbDevice.Signal_Swich(
                            m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind,
                            m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num);
                    m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind, m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num);
                    // Block index decides the layout. Blocks below FREETEXT_PRO_NUM get text_out
                    // with its NUL padding removed, and the remaining blocks get their memo
                    // signal.
                    if (i < CommonData.FREETEXT_PRO_NUM)
                        m_CommonData.logFreeTextSettingData.set_1block[i].text_out = str3.Substring(8, 16).Replace("\0", "");
                    else
                    {
                        m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind =
                            Convert.ToInt32(str3.Substring(8, 2), 16);
                        m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num =
                            Convert.ToInt32(str3.Substring(10, 3), 16);
                        m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.signalitem =
                            Common.ctrlUsbDevice.SignalItem_Convert(
                                m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind,
                                m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num);
                        // For memo blocks the signal name and memo text come from the signal item
                        // looked up for that kind and number. They therefore reflect the memos
                        // restored at the start of this method.
                        m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Signal =
                            m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.signalitem.strName;
                        m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.MEMO =
                            m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.signalitem.strMemo;
                    }
                }
                m_CommonData.LogParaData.Byte = int.Parse(undo_redo_Data[Number].log_ByteGet());

                m_CommonData.LogParaData.Byte = int.Parse(undo_redo_Data[Number].log_ByteGet());
                for (int i = 0; i < Common.Multi_NUM; i++)
                {
                    Common.g_logCheck_List = undo_redo_Data[Number].logCheckGet();
                }
                for (int i = 0; i < Common.OUT_NUM; i++)
                {
                    // OUT program i comes from input-box entry i. Each entry is read into a new
                    // ProgramData and copied in by DataIn.
                    tmp = new ProgramData();
                    tmp = undo_redo_Data[Number].inputbox_DataGet(i, tmp);
                    DataIn(m_CommonData.programOutData[i], tmp);
                    // Each selection item is replaced by the value that signalitemIn_On or
                    // signalitemIn_Off returns for it, with ON items going through the first and
                    // OFF items through the second.
                    m_CommonData.programOutData[i].selItemOnItem1 = signalitemIn_On(m_CommonData.programOutData[i].selItemOnItem1);
                    m_CommonData.programOutData[i].selItemOnItem2 = signalitemIn_On(m_CommonData.programOutData[i].selItemOnItem2);
                    m_CommonData.programOutData[i].selItemOffItem1 = signalitemIn_Off(m_CommonData.programOutData[i].selItemOffItem1);
                    m_CommonData.programOutData[i].selItemOffItem2 = signalitemIn_Off(m_CommonData.programOutData[i].selItemOffItem2);
                }
                for (int i = 0; i < Common.FLG_NUM; i++)
                {
                    tmp = new ProgramData();
                    // Flag i uses input-box entry i + OUT_NUM, so the snapshot lists every OUT
                    // program first and then every flag. For example, flag 0 is entry OUT_NUM.
                    tmp = undo_redo_Data[Number].inputbox_DataGet(i + Common.OUT_NUM, tmp);
                    DataIn(m_CommonData.programFlgData[i], tmp);
                    // Flag programs, as the OUT programs above, also rebuild their ON and OFF
                    // selection items, so these point at the restored signal objects.
                    m_CommonData.programFlgData[i].selItemOnItem1 = signalitemIn_On(m_CommonData.programFlgData[i].selItemOnItem1);
                    m_CommonData.programFlgData[i].selItemOnItem2 = signalitemIn_On(m_CommonData.programFlgData[i].selItemOnItem2);
                    m_CommonData.programFlgData[i].selItemOffItem1 = signalitemIn_Off(m_CommonData.programFlgData[i].selItemOffItem1);
                    m_CommonData.programFlgData[i].selItemOffItem2 = signalitemIn_Off(m_CommonData.programFlgData[i].selItemOffItem2);

                }

                // The log-check mask is one string with fixed slices. IN 0..3, OUT 4..7, FLAG
                // 8..71, multi 72..87, free 88..103, TP 104..167, Ether 168..183, timer 184..199,
                // counter 200..215 and serial 216..231. Barcode text starts at 232, followed by
                // one "1"/other character per barcode set from 236.
                str = Common.g_logCheck_List;

                // Each slice of the mask is decoded by Multi_Change3 with its group size. Element
                // j of the result sets Selected on signal j of the matching log-settings group.
                CbChecks = Common.ctrlUsbDevice.Multi_Change3(str.Substring(0, 4), Common.IN_NUM);
                for (int j = 0; j < Common.IN_NUM; j++)
                {
                    if (CbChecks[j])
                    {
                        m_CommonData.logOutSettingData.signalIN[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalIN[j].Selected = false;
                    }
                }
                CbChecks = Common.ctrlUsbDevice.Multi_Change3(str.Substring(4, 4), Common.OUT_NUM);
                for (int j = 0; j < Common.OUT_NUM; j++)
                {
                    if (CbChecks[j])
                    {
                        m_CommonData.logOutSettingData.signalOUT[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalOUT[j].Selected = false;
                    }
                }
                // The FLAG slice is 64 characters long, like the TP slice further down. Most other
                // groups use 16 characters, and IN, OUT and barcode text use 4.
                CbChecks = Common.ctrlUsbDevice.Multi_Change3(str.Substring(8, 64), Common.FLG_NUM);
                for (int j = 0; j < Common.FLG_NUM; j++)
                {
                    if (CbChecks[j])
                    {
                        m_CommonData.logOutSettingData.signalFLAG[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalFLAG[j].Selected = false;
                    }
                }
                CbChecks = Common.ctrlUsbDevice.Multi_Change3(str.Substring(72, 16), Common.Multi_NUM);
                for (int j = 0; j < Common.Multi_NUM; j++)
                {
                    if (CbChecks[j])
                    {
                        m_CommonData.logOutSettingData.signalMulti[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalMulti[j].Selected = false;
                    }
                }
                CbChecks = Common.ctrlUsbDevice.Multi_Change3(str.Substring(88, 16), Common.Free_NUM);
                for (int j = 0; j < Common.Free_NUM; j++)
                {
                    if (CbChecks[j])
                    {
                        m_CommonData.logOutSettingData.signalFREE[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalFREE[j].Selected = false;
                    }
                }
                CbChecks = Common.ctrlUsbDevice.Multi_Change3(str.Substring(104, 64), Common.TP_NUM);
                for (int j = 0; j < Common.TP_NUM; j++)
                {
                    if (CbChecks[j])
                    {
                        m_CommonData.logOutSettingData.signalTP[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalTP[j].Selected = false;
                    }
                }
                CbChecks = Common.ctrlUsbDevice.Multi_Change3(str.Substring(168, 16), Common.Ether_NUM);
                for (int j = 0; j < Common.Ether_NUM; j++)
                {
                    if (CbChecks[j])
                    {
                        m_CommonData.logOutSettingData.signalETHER[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalETHER[j].Selected = false;
                    }
                }
                CbChecks = Common.ctrlUsbDevice.Multi_Change3(str.Substring(184, 16), Common.Tima_NUM);
                for (int j = 0; j < Common.Tima_NUM; j++)
                {
                    if (CbChecks[j])
                    {
                        m_CommonData.logOutSettingData.signalTIMER[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalTIMER[j].Selected = false;
                    }
                }
                CbChecks = Common.ctrlUsbDevice.Multi_Change3(str.Substring(200, 16), Common.Counta_NUM);
                for (int j = 0; j < Common.Counta_NUM; j++)
                {
                    if (CbChecks[j])
                    {
                        m_CommonData.logOutSettingData.signalCOUNTER[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalCOUNTER[j].Selected = false;
                    }
                }
                CbChecks = Common.ctrlUsbDevice.Multi_Change3(str.Substring(216, 16), Common.Serial_NUM);
                for (int j = 0; j < Common.Serial_NUM; j++)
                {
                    if (CbChecks[j])
                    {
                        m_CommonData.logOutSettingData.signalSERIAL[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalSERIAL[j].Selected = false;
                    }
                }
                CbChecks = Common.ctrlUsbDevice.Multi_Change3(str.Substring(232, 4), CommonData.BARCODETEXT_NUM);
                for (int j = 0; j < CommonData.BARCODETEXT_NUM; j++)
                {
                    if (CbChecks[j])
                    {
                        m_CommonData.logOutSettingData.signalBARCODETEXT[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalBARCODETEXT[j].Selected = false;
                    }
                }
                for (int j = 0; j < CommonData.BARCODE_SET_NUM; j++)
                {
                    // Each barcode set has one character in the mask. Only "1" selects the set,
                    // and any other character clears it.
                    if (str.Substring(236 + j, 1) == "1")
                    {
                        m_CommonData.logOutSettingData.signalBARCODE[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalBARCODE[j].Selected = false;
                    }
                }

                // Free text: the X4 field after the barcode sets, its bits from the top down
                // (CheckToCommand_LogCheck fills BTXT_String from index 0).
                CbChecks = Common.ctrlUsbDevice.Multi_Change3(str.Substring(236 + CommonData.BARCODE_SET_NUM, 4), CommonData.BARCODETEXT_NUM);
                for (int j = 0; j < CommonData.FREETEXT_NUM; j++)
                {
                    // The free-text flags are read in reverse order: free text 0 reads element
                    // BARCODETEXT_NUM - 1 and free text 1 the element before it. FREETEXT_NUM must
                    // not exceed BARCODETEXT_NUM, or the index becomes negative.
                    if (CbChecks[CommonData.BARCODETEXT_NUM - 1 - j])
                    {
                        m_CommonData.logOutSettingData.signalFREETEXT[j].Selected = true;
                    }
                    else
                    {
                        m_CommonData.logOutSettingData.signalFREETEXT[j].Selected = false;
                    }
                }
                // The log panel is refreshed a second time so that it shows the selection mask
                // applied after the first refresh.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    ((UserSD_Read)LogPanel.Children[0]).reflesh();
                }));
                // The current undo/redo position is stored only once every area has been restored.
                Undo_Redo_CurrentNumber = Number;

                sw.Stop();
                // The elapsed restore time is written to the console in milliseconds.
                Console.WriteLine("データの更新時間:" + sw.ElapsedMilliseconds.ToString() + "ミリ秒");
            }
        }
    }
}
