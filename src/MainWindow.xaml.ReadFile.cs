/*
 * Loads a project saved as sectioned text into the program's shared settings. A header line names
 * a section, GetItemData reads that section's items, and a switch decodes them into the
 * Common.g_Func_*_Read structures, m_Comp_CommonData, the program command reader or the log
 * readers. Most items are fixed-width records: fields are cut out by character position, parsed
 * mostly as hexadecimal, and each tag kind/number pair is turned into a signal, an ON/OFF value
 * and a signal item through Common.ctrlUsbDevice. The version section sets
 * Common.g_FileVersion_double, which later sections test to choose a record layout. The timer
 * section resets the other *_Read structures before filling its own, so the order of sections in
 * the file matters. An unrecognised header marks the file as damaged, any exception ends the read
 * with false, and the reader is closed on every exit path.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using System.IO;
using System.Timers;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Threading;
using WelvaVia;

namespace WelvaVia
{
    public partial class MainWindow : System.Windows.Window
    {
        //アスキー(文字列)ファイルの読込
        bool ReadFileHex(StreamReader sr)
        {
            // Holds the section currently being read. It is set again from each header line, so a
            // header that matches none of the names leaves it at Non and no section body is read
            // for it. The method returns true when the whole file was processed without an
            // exception, even if an unknown header made it show the damaged-file message. It
            // returns false on any exception, or when a header was unknown and picFilePass is not
            // empty.
            Common.PrjFileItem_PROGRAM progMode = Common.PrjFileItem_PROGRAM.Non;
            // Result handed back at the end. It only becomes true after the loop and the
            // damaged-file check have both finished, so any exception thrown on the way leaves it
            // false.
            bool bRtn = false;
            // Cleared by the first unrecognised header and never set back to true, so one unknown
            // header among valid ones still triggers the damaged-file handling after the loop.
            // Reading does not stop when it is cleared; later sections are still processed.
            bool isOK = true;
            int count = 0;
            // Receives the parts of the version text split on the dot. Only the first two parts
            // are used, so a version text with three parts is read from its first two alone.
            string[] alloc;
            // Receives the parsed version number. It is copied into Common.g_FileVersion_double
            // only when parsing succeeds, so a failed parse keeps whatever value that variable
            // already held.
            double dVersion;

            // Every section parser runs inside this one try. A short record, a bad hex digit or a
            // missing item throws out of the whole method, and the fields already assigned by
            // earlier sections, or by earlier records of the same section, stay as they were
            // written.
            try
            {
                // StreamReader.Peek returns -1 at the end of the stream, so the loop runs while at
                // least one character is left. Each pass handles one header line, the body of its
                // section and one trailing line.
                while (0 < sr.Peek())
                {
                    string header = "";
                    // The trimmed line is compared exactly and case-sensitively with the section
                    // names below. Leading and trailing spaces or tabs do not matter, but any
                    // other difference, including a blank line, makes it an unknown header.
                    header = sr.ReadLine().Trim();

                    // Each recognised header only selects a section kind here; the switch that
                    // follows does the reading. Adding a section therefore needs both a branch in
                    // this chain and a case in the switch.
                    if (header == "ファイル名")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.NAME;
                    }
                    else if (header == "バージョン")
                    {
                        // The version section has to come before the sections that compare
                        // Common.g_FileVersion_double with 1.2 or 1.3: counter, serial device,
                        // serial, barcode-other, clock and parameter. Those tests read whatever
                        // value the variable holds at the moment they run.
                        progMode = Common.PrjFileItem_PROGRAM.VERSION;
                    }
                    else if (header == "プログラム")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.PROGRAM;
                    }
                    else if (header == "メモ")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.MEMO;
                    }
                    else if (header == "タイマ")
                    {
                        // Besides its own records, the timer section resets the counter, multi,
                        // free, serial, barcode, INIT, ON/OFF, hard-timer and clock read
                        // structures. Any of those sections placed before it in the file would be
                        // wiped.
                        progMode = Common.PrjFileItem_PROGRAM.TIMA;
                    }
                    else if (header == "カウンタ")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.COUNTA;
                    }
                    else if (header == "複数選択")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.MULTI;
                    }
                    else if (header == "自由入力")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.FREE;
                    }
                    else if (header == "シリアル機器")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.SERIAL_MACHINE;
                    }
                    else if (header == "シリアル通信")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.SERIAL;
                    }
                    else if (header == "バーコード")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.BARCODE;
                    }
                    else if (header == "バーコードその他")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.BARCODE_OTHER;
                    }
                    else if (header == "INIT")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.INIT;
                    }
                    else if (header == "ONOFF繰返し")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.ONOFFROOP;
                    }
                    else if (header == "ハードタイマ")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.HARDTIMA;
                    }
                    else if (header == "時刻")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.CLOCK;
                    }
                    else if (header == "LOG条件")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.LOG_TRIGGER;
                    }
                    else if (header == "LOG保存項目")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.LOG_SAVE;
                    }
                    else if (header == "パラメータ")
                    {
                        progMode = Common.PrjFileItem_PROGRAM.PARAMETER;
                    }
                    else
                    {
                        // Any other text lands here. The Non case then marks the file as damaged
                        // without reading a body, and the ReadLine after the switch still discards
                        // the line that follows.
                        progMode = Common.PrjFileItem_PROGRAM.Non;
                    }

                    // Each case except Non calls GetItemData(sr) once to take its items from the
                    // reader, then decodes them. A case that indexes more items, or more
                    // characters of a record, than are present throws and ends the whole read.
                    switch (progMode)
                    {
                        case Common.PrjFileItem_PROGRAM.NAME:
                            {

                                // Only the last item survives, because each pass overwrites
                                // Common.g_FileName. With no items, the previous file name is
                                // kept.
                                ArrayList lst = GetItemData(sr);
                                for (int i = 0; i < lst.Count; i++)
                                {
                                    Common.g_FileName = lst[i].ToString();
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.VERSION:
                            {
                                // As with the name, the last item becomes Common.g_FileVersion.
                                // With no items, the split below works on the previous version
                                // text.
                                ArrayList lst = GetItemData(sr);
                                for (int i = 0; i < lst.Count; i++)
                                {
                                    Common.g_FileVersion = lst[i].ToString();
                                }
                                // The version text must contain a dot. "1.3" splits into
                                // {"1","3"}. A text without a dot leaves alloc with one element,
                                // and alloc[1] then throws, which ends the read with false.
                                alloc = Common.g_FileVersion.Split('.');

                                // The two parts are joined with m_CommonData.D_DP in place of the
                                // dot before parsing, so "1" and "3" become "1" + D_DP + "3". The
                                // parsed value is what the later 1.2 and 1.3 layout checks compare
                                // against.
                                if (Ex_France.TryParseFloat(alloc[0] + m_CommonData.D_DP + alloc[1], out dVersion))
                                {
                                    Common.g_FileVersion_double = dVersion;
                                }

                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.PROGRAM:
                            {
                                // Each item is a tab-separated pair. The first field becomes an
                                // "0NA" command and the second an "0NC" value, and they are kept
                                // in two lists whose indexes match.
                                ArrayList rlst = GetItemData(sr);
                                List<string> command = new List<string>();
                                List<string> command2 = new List<string>();
                                for (int i = 0; i < rlst.Count; i++)
                                {
                                    // An item without a tab has no data[1] and throws. Because
                                    // this happens in the collecting loop, no CommandRead call has
                                    // yet been made for the section when it fails. Fields after
                                    // the second tab are ignored.
                                    string[] data = rlst[i].ToString().Split('\t');
                                    command.Add("0NA" + data[0]);
                                    command2.Add("0NC" + data[1]);
                                }

                                for (int i = 0; i < command.Count; i++)
                                {
                                    // Command_Pro and Command_Value on CommandConvert_Read are set
                                    // to the current pair before CommandRead runs. That call, and
                                    // anything it reaches through CommandConvert_Read, therefore
                                    // sees the same pair it receives as arguments; i gives the
                                    // record's position within the section.
                                    CommandConvert_Read.Command_Pro = command[i];
                                    CommandConvert_Read.Command_Value = command2[i];
                                    CommandRead(i, command[i], command2[i],0); //コマンド解析
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.MEMO:
                            {
                                ArrayList mlst = GetItemData(sr);
                                // Memo items form one flat token stream: a MEMO_ keyword, then a
                                // count, then that many memo texts, and id walks it. For example,
                                // [MEMO_IN, 2, a, b, MEMO_OUT, 0] stores a and b in signalIN[0]
                                // and signalIN[1], reaches MEMO_OUT at id 4, stores nothing for it
                                // and ends at id 6.
                                int id = 0;
                                while (id < mlst.Count)
                                {
                                    string cmmString = mlst[id].ToString();
                                    // The keyword picks which m_Comp_CommonData signal array
                                    // receives the texts. The one-element array created here is
                                    // replaced in every branch of the switch, and unknown keywords
                                    // set it to null.
                                    SignalItem[] signalItem = new SignalItem[1];
                                    switch (cmmString)
                                    {
                                        case "MEMO_IN":
                                            signalItem = m_Comp_CommonData.signalIN;
                                            break;
                                        case "MEMO_OUT":
                                            signalItem = m_Comp_CommonData.signalOUT;
                                            break;
                                        case "MEMO_FLAG":
                                            signalItem = m_Comp_CommonData.signalFLAG;
                                            break;
                                        case "MEMO_ETHER":
                                            signalItem = m_Comp_CommonData.signalETHER;
                                            break;
                                        case "MEMO_TP":
                                            signalItem = m_Comp_CommonData.signalTP;
                                            break;
                                        case "MEMO_MULTI":
                                            signalItem = m_Comp_CommonData.signalMulti;
                                            break;
                                        case "MEMO_FREE":
                                            signalItem = m_Comp_CommonData.signalFREE;
                                            break;
                                        case "MEMO_COUNTER":
                                            signalItem = m_Comp_CommonData.signalCOUNTER;
                                            break;
                                        case "MEMO_TIMER":
                                            signalItem = m_Comp_CommonData.signalTIMER;
                                            break;
                                        case "MEMO_SERIAL":
                                            signalItem = m_Comp_CommonData.signalSERIAL;
                                            break;
                                        case "MEMO_JIKOKU":
                                            signalItem = m_Comp_CommonData.signalJIKOKU;
                                            break;
                                        case "MEMO_TPJIKOKU":
                                            signalItem = m_Comp_CommonData.signalTPJIKOKU;
                                            break;
                                        default:
                                            signalItem = null;
                                            break;

                                    }
                                    if (signalItem != null)
                                    {
                                        id++;
                                        // The item after the keyword must be a decimal count, or
                                        // int.Parse throws. A count larger than the remaining
                                        // items throws when mlst[id] runs past the end. A count
                                        // larger than the chosen array throws on signalItem[i].
                                        int num = int.Parse(mlst[id].ToString());
                                        id++;
                                        for (int i = 0; i < num; i++)
                                        {
                                            // For MEMO_SERIAL, items whose position in the whole
                                            // memo list is past Common.Serial_NUM + 1175 are
                                            // stepped over without being stored. They still count
                                            // toward num and still advance id, so the stream stays
                                            // aligned with the next keyword.
                                            if ((cmmString == "MEMO_SERIAL") && (Common.Serial_NUM + 1175 < id))
                                            {
                                                id++;
                                            }
                                            else
                                            {
                                                // Texts are stored in order from element 0 of the
                                                // chosen array. i counts stored and skipped texts
                                                // alike, so a skipped text still uses up an index.
                                                signalItem[i].strMemo = mlst[id].ToString();
                                                id++;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A token that is not a keyword is skipped one item at a
                                        // time until the next keyword, so stray text between
                                        // blocks does not stop the section.
                                        id++;
                                        continue;
                                    }
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.TIMA:
                            {
                                // Each reset call rebuilds one *_Read structure and its result is
                                // assigned back. The timer, counter, multi, free, serial device,
                                // serial, barcode, INIT, ON/OFF, hard-timer and clock read state
                                // is cleared here before any of those sections fill it.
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

                                // Each item is one timer record for g_Func_Tima_Read[i], so there
                                // must be no more items than entries in that array. A record is at
                                // least 22 hex characters: enable, count direction, unit, count
                                // trigger (kind, number, ON/OFF), reset trigger (kind, number,
                                // ON/OFF) and a five-digit value.
                                ArrayList tlst = GetItemData(sr);
                                // Declared as double so that the division by ten below keeps the
                                // tenths instead of truncating them.
                                double binary=0;
                                for (int i = 0; i < tlst.Count; i++)
                                {
                                    string data = tlst[i].ToString();
                                    // Positions 0, 1 and 2 are single hex digits for EneDisa,
                                    // countUPDOWN and Unit.
                                    Common.g_Func_Tima_Read[i].EneDisa = Convert.ToInt32(data.Substring(0, 1), 16);
                                    Common.g_Func_Tima_Read[i].countUPDOWN = Convert.ToInt32(data.Substring(1, 1), 16);
                                    Common.g_Func_Tima_Read[i].Unit = Convert.ToInt32(data.Substring(2, 1), 16);

                                    // Unit 0, 1 and 2 load the sec, min and hour resources into
                                    // both display strings. Any other unit leaves both strings as
                                    // the reset left them.
                                    switch (Common.g_Func_Tima_Read[i].Unit)
                                    {
                                        case 0:
                                            Common.g_Func_Tima_Read[i].Main_str = this.FindResource("sec").ToString();
                                            Common.g_Func_Tima_Read[i].Set_Text.Main_str = this.FindResource("sec").ToString();
                                            break;
                                        case 1:
                                            Common.g_Func_Tima_Read[i].Main_str = this.FindResource("min").ToString();
                                            Common.g_Func_Tima_Read[i].Set_Text.Main_str = this.FindResource("min").ToString();
                                            break;
                                        case 2:
                                            Common.g_Func_Tima_Read[i].Main_str = this.FindResource("hour").ToString();
                                            Common.g_Func_Tima_Read[i].Set_Text.Main_str = this.FindResource("hour").ToString();
                                            break;
                                    }

                                    // Count trigger fields: kind at positions 3–4, number at 5–8,
                                    // ON/OFF at 9.
                                    Common.g_Func_Tima_Read[i].Count_Data[0].Tag_kind = Convert.ToInt32(data.Substring(3, 2), 16);
                                    Common.g_Func_Tima_Read[i].Count_Data[0].Tag_Num = Convert.ToInt32(data.Substring(5, 4), 16);
                                    Common.g_Func_Tima_Read[i].Count_Data[0].ONOFF_Num = Convert.ToInt32(data.Substring(9, 1), 16);

                                    // Reset trigger fields: kind at 10–11, number at 12–15, ON/OFF
                                    // at 16.
                                    Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_kind = Convert.ToInt32(data.Substring(10, 2), 16);
                                    Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_Num = Convert.ToInt32(data.Substring(12, 4), 16);
                                    Common.g_Func_Tima_Read[i].Reset_Data[0].ONOFF_Num = Convert.ToInt32(data.Substring(16, 1), 16);
                                    // Positions 17–21 hold the value in tenths. "00019" is 25 and
                                    // is stored as 2.5; because binary is a double, the division
                                    // is not integer division.
                                    binary = Convert.ToInt32(data.Substring(17, 5), 16);
                                    Common.g_Func_Tima_Read[i].Reset_Data[0].Chenge_Num = binary/10;

                                    // Once the numeric fields are set, each kind/number pair is
                                    // turned into a signal, an ON/OFF value and a signal item
                                    // through Common.ctrlUsbDevice. These conversions read the
                                    // fields just assigned, so they must stay after them.
                                    Common.g_Func_Tima_Read[i].Count_Data[0].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Tima_Read[i].Count_Data[0].Tag_kind, Common.g_Func_Tima_Read[i].Count_Data[0].Tag_Num);
                                    Common.g_Func_Tima_Read[i].Reset_Data[0].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_kind, Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_Num);

                                    Common.g_Func_Tima_Read[i].Count_Data[0].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Tima_Read[i].Count_Data[0].ONOFF_Num);
                                    Common.g_Func_Tima_Read[i].Reset_Data[0].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Tima_Read[i].Reset_Data[0].ONOFF_Num);

                                    Common.g_Func_Tima_Read[i].Count_Data[0].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Tima_Read[i].Count_Data[0].Tag_kind, Common.g_Func_Tima_Read[i].Count_Data[0].Tag_Num);
                                    Common.g_Func_Tima_Read[i].Reset_Data[0].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_kind, Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_Num);
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.COUNTA:
                            {
                                ArrayList tlst = GetItemData(sr);
                                for (int i = 0; i < tlst.Count; i++)
                                {
                                    string data = tlst[i].ToString();
                                    // Counter records come in two layouts chosen by the file
                                    // version. From 1.3 on, each increment/decrement entry carries
                                    // its own direction digit. Before 1.3 there are exactly two
                                    // entries, and their direction is implied by their position.
                                    if (1.3 <= Common.g_FileVersion_double)
                                    {
                                        Common.g_Func_Counta_Read[i].EneDisa = Convert.ToInt32(data.Substring(0, 1), 16);
                                        for (int j = 0; j < Common.g_Func_Counta[i].INDEC_Data.Count; j++)
                                        {
                                            // Each entry is a 10-character block starting at 1 +
                                            // j*10: direction (1), kind (2), number (4), ON/OFF
                                            // (1), change amount (2). For j = 2 the block runs
                                            // from 21 to 30, with kind at 22–23 and number at
                                            // 24–27. The loop length comes from
                                            // Common.g_Func_Counta[i].INDEC_Data.Count.
                                            Common.g_Func_Counta_Read[i].INDEC_Data[j].INorDEC = Convert.ToInt32(data.Substring(1 + j * 10, 1), 16);
                                            Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_kind = Convert.ToInt32(data.Substring(2 + j * 10, 2), 16);
                                            Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_Num = Convert.ToInt32(data.Substring(4 + j * 10, 4), 16);
                                            Common.g_Func_Counta_Read[i].INDEC_Data[j].ONOFF_Num = Convert.ToInt32(data.Substring(8 + j * 10, 1), 16);
                                            Common.g_Func_Counta_Read[i].INDEC_Data[j].Chenge_Num = Convert.ToInt32(data.Substring(9 + j * 10, 2), 16);

                                            // The conversions for each entry run inside the loop,
                                            // right after that entry's own fields are parsed.
                                            Common.g_Func_Counta_Read[i].INDEC_Data[j].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_kind, Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_Num);
                                            Common.g_Func_Counta_Read[i].INDEC_Data[j].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Counta_Read[i].INDEC_Data[j].ONOFF_Num);
                                            Common.g_Func_Counta_Read[i].INDEC_Data[j].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_kind, Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_Num);
                                        }

                                        // The reset entry starts at 41, which is 1 + 4*10, the
                                        // position after four blocks. Its fields are kind 41–42,
                                        // number 43–46, ON/OFF 47 and a five-digit change amount
                                        // at 48–52. Unlike the timer value, that amount is stored
                                        // without dividing by ten, so records are at least 53
                                        // characters.
                                        Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind = Convert.ToInt32(data.Substring(41, 2), 16);
                                        Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num = Convert.ToInt32(data.Substring(43, 4), 16);
                                        Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF_Num = Convert.ToInt32(data.Substring(47, 1), 16);
                                        Common.g_Func_Counta_Read[i].RES_Data[0].Chenge_Num = Convert.ToInt32(data.Substring(48, 5), 16);

                                        Common.g_Func_Counta_Read[i].RES_Data[0].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind, Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num);
                                        Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF_Num);
                                        Common.g_Func_Counta_Read[i].RES_Data[0].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind, Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num);
                                    }
                                    else
                                    {
                                        // Older layout: enable at 0, then two 9-character entries
                                        // without a direction digit, at 1–9 and 10–18, and the
                                        // reset entry at 19–30.
                                        Common.g_Func_Counta_Read[i].EneDisa = Convert.ToInt32(data.Substring(0, 1), 16);

                                        Common.g_Func_Counta_Read[i].INDEC_Data[0].Tag_kind = Convert.ToInt32(data.Substring(1, 2), 16);
                                        Common.g_Func_Counta_Read[i].INDEC_Data[0].Tag_Num = Convert.ToInt32(data.Substring(3, 4), 16);
                                        Common.g_Func_Counta_Read[i].INDEC_Data[0].ONOFF_Num = Convert.ToInt32(data.Substring(7, 1), 16);
                                        Common.g_Func_Counta_Read[i].INDEC_Data[0].Chenge_Num = Convert.ToInt32(data.Substring(8, 2), 16);
                                        // The direction is not in the record, so the first entry
                                        // is given 1 and the second 2.
                                        Common.g_Func_Counta_Read[i].INDEC_Data[0].INorDEC = 1;

                                        Common.g_Func_Counta_Read[i].INDEC_Data[1].Tag_kind = Convert.ToInt32(data.Substring(10, 2), 16);
                                        Common.g_Func_Counta_Read[i].INDEC_Data[1].Tag_Num = Convert.ToInt32(data.Substring(12, 4), 16);
                                        Common.g_Func_Counta_Read[i].INDEC_Data[1].ONOFF_Num = Convert.ToInt32(data.Substring(16, 1), 16);
                                        Common.g_Func_Counta_Read[i].INDEC_Data[1].Chenge_Num = Convert.ToInt32(data.Substring(17, 2), 16);
                                        Common.g_Func_Counta_Read[i].INDEC_Data[1].INorDEC = 2;

                                        Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind = Convert.ToInt32(data.Substring(19, 2), 16);
                                        Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num = Convert.ToInt32(data.Substring(21, 4), 16);
                                        Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF_Num = Convert.ToInt32(data.Substring(25, 1), 16);
                                        // Five hex digits from 26 to 30, stored as read, so
                                        // records in this layout must be at least 31 characters
                                        // long.
                                        Common.g_Func_Counta_Read[i].RES_Data[0].Chenge_Num = Convert.ToInt32(data.Substring(26, 5), 16);

                                        // The conversions run only after all three entries are
                                        // parsed; in this layout a throw in any field skips them
                                        // for the whole record.
                                        Common.g_Func_Counta_Read[i].INDEC_Data[0].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Counta_Read[i].INDEC_Data[0].Tag_kind, Common.g_Func_Counta_Read[i].INDEC_Data[0].Tag_Num);
                                        Common.g_Func_Counta_Read[i].INDEC_Data[1].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Counta_Read[i].INDEC_Data[1].Tag_kind, Common.g_Func_Counta_Read[i].INDEC_Data[1].Tag_Num);
                                        Common.g_Func_Counta_Read[i].RES_Data[0].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind, Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num);

                                        Common.g_Func_Counta_Read[i].INDEC_Data[0].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Counta_Read[i].INDEC_Data[0].ONOFF_Num);
                                        Common.g_Func_Counta_Read[i].INDEC_Data[1].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Counta_Read[i].INDEC_Data[1].ONOFF_Num);
                                        Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF_Num);

                                        Common.g_Func_Counta_Read[i].INDEC_Data[0].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Counta_Read[i].INDEC_Data[0].Tag_kind, Common.g_Func_Counta_Read[i].INDEC_Data[0].Tag_Num);
                                        Common.g_Func_Counta_Read[i].INDEC_Data[1].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Counta_Read[i].INDEC_Data[1].Tag_kind, Common.g_Func_Counta_Read[i].INDEC_Data[1].Tag_Num);
                                        Common.g_Func_Counta_Read[i].RES_Data[0].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind, Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num);
                                    }

                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.MULTI:
                            {
                                ArrayList tlst = GetItemData(sr);
                                // Each multi-selection record is at least 146 characters: enable
                                // and AND/OR digits, then paired bit fields for inputs (2–5 and
                                // 74–77), outputs (6–9 and 78–81) and flags (10–73 and 82–145).
                                // The first field of each pair sets the radio-button checks and
                                // the second sets the check-box checks.
                                bool[] bChange = new bool[4];
                                for (int i = 0; i < tlst.Count; i++)
                                {
                                    string data = tlst[i].ToString();
                                    // These two digits are parsed as decimal, unlike the
                                    // hexadecimal fields elsewhere in the file.
                                    Common.g_Func_Multi_Read[i].EneDisa = Convert.ToInt32(data.Substring(0, 1));
                                    Common.g_Func_Multi_Read[i].ANDOR = Convert.ToInt32(data.Substring(1, 1));
                                    //入力
                                    bChange = Common.ctrlUsbDevice.Multi_Change3(data.Substring(2, 4), Common.IN_NUM);
                                    // Multi_Change3 turns the field into booleans, and element j
                                    // sets the radio check of input j. The array it returns must
                                    // therefore have at least Common.IN_NUM elements.
                                    for (int j = 0; j < Common.IN_NUM; j++)
                                    {
                                        if (bChange[j] == true)
                                        {
                                            Common.g_Func_Multi_Read[i].Data_IN[j].Func_multi_select_row_Rbtn1_Check = true;
                                        }
                                        else
                                        {
                                            Common.g_Func_Multi_Read[i].Data_IN[j].Func_multi_select_row_Rbtn1_Check = false;
                                        }
                                    }
                                    // The second input field, at 74–77, sets the check-box state
                                    // of the same inputs.
                                    bChange = Common.ctrlUsbDevice.Multi_Change3(data.Substring(74, 4), Common.IN_NUM);
                                    for (int j = 0; j < Common.IN_NUM; j++)
                                    {
                                        Common.g_Func_Multi_Read[i].Data_IN[j].Func_multi_select_row_Cbox1_Check = bChange[j];
                                    }

                                    //出力
                                    bChange = Common.ctrlUsbDevice.Multi_Change3(data.Substring(6, 4), Common.OUT_NUM);
                                    // Outputs use the four characters at 6–9 for the radio checks
                                    // and at 78–81 for the check boxes, expanded to Common.OUT_NUM
                                    // values.
                                    for (int j = 0; j < Common.OUT_NUM; j++)
                                    {
                                        if (bChange[j] == true)
                                        {
                                            Common.g_Func_Multi_Read[i].Data_OUT[j].Func_multi_select_row_Rbtn1_Check = true;
                                        }
                                        else
                                        {
                                            Common.g_Func_Multi_Read[i].Data_OUT[j].Func_multi_select_row_Rbtn1_Check = false;
                                        }
                                    }
                                    bChange = Common.ctrlUsbDevice.Multi_Change3(data.Substring(78, 4), Common.OUT_NUM);
                                    for (int j = 0; j < Common.OUT_NUM; j++)
                                    {
                                        Common.g_Func_Multi_Read[i].Data_OUT[j].Func_multi_select_row_Cbox1_Check = bChange[j];
                                    }

                                    //フラグ
                                    bChange = Common.ctrlUsbDevice.Multi_Change3(data.Substring(10, 64), Common.FLG_NUM);
                                    // Flags use 64 characters each, 10–73 for the radio checks and
                                    // 82–145 for the check boxes, expanded to Common.FLG_NUM
                                    // values.
                                    for (int j = 0; j < Common.FLG_NUM; j++)
                                    {
                                        if (bChange[j] == true)
                                        {
                                            Common.g_Func_Multi_Read[i].Data_FLG[j].Func_multi_select_row_Rbtn1_Check = true;
                                        }
                                        else
                                        {
                                            Common.g_Func_Multi_Read[i].Data_FLG[j].Func_multi_select_row_Rbtn1_Check = false;
                                        }
                                    }
                                    bChange = Common.ctrlUsbDevice.Multi_Change3(data.Substring(82, 64), Common.FLG_NUM);
                                    for (int j = 0; j < Common.FLG_NUM; j++)
                                    {
                                        Common.g_Func_Multi_Read[i].Data_FLG[j].Func_multi_select_row_Cbox1_Check = bChange[j];
                                    }
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.FREE:
                            {
                                // Free-input records are scanned character by character from
                                // position 1 into the Btn list of g_Func_Free_Read[i]. Btn ends up
                                // holding the sequence of brackets, signals, ON/OFF marks, AND/OR
                                // operators and line breaks. Tag tells the entries apart: 0
                                // signal, 1 ON/OFF, 2 AND/OR, 3 line break, and 9 plus the
                                // bracket's number for brackets.
                                ArrayList flst = GetItemData(sr);
                                int pointer = 0;
                                int tag = 0;
                                int signal_num = 0;
                                int ex_tag = 0;
                                for (int i = 0; i < flst.Count; i++)
                                {
                                    string data = flst[i].ToString();
                                    Common.g_Func_Free_Read[i].EneDisa = Convert.ToInt32(data.Substring(0, 1), 16);
                                    // pointer is the read position in the record, signal_num is
                                    // the Btn index the next token writes to, and ex_tag numbers
                                    // the line-break entries within one record. All of them start
                                    // again for each record.
                                    pointer = 1;
                                    signal_num = 0;
                                    ex_tag = 0;
                                    tag = 0;

                                    // Worked example, assuming err_escape allows each step:
                                    // "1X00010002VY00#" gives EneDisa 1. X with "00" inserts "("
                                    // with Tag 9. The signal at 4 has kind 1 and number 2, V makes
                                    // the next entry ON, Y with "00" inserts ")", and # ends the
                                    // record. Btn then starts with (, signal, ON, ).
                                    do
                                    {
                                        // One character selects the token kind. A signal has no
                                        // marker character and is recognised by falling through to
                                        // the default case.
                                        string ci = data.Substring(pointer, 1);
                                        switch (ci)
                                        {
                                            case "X":
                                                // X and Y carry a two-digit hex bracket number. The
                                                // bracket is inserted into Btn rather than written
                                                // over an entry, so the entries after it move up by
                                                // one.
                                                tag = Convert.ToInt32(data.Substring(pointer + 1, 2), 16);
                                                pointer = pointer + 3;
                                                Common.G_Func_Free_Data flg1 = new Common.G_Func_Free_Data();
                                                flg1.Tag = tag + 9;
                                                flg1.Name = "(";

                                                Common.g_Func_Free_Read[i].Btn.Insert(signal_num, flg1);
                                                signal_num++;
                                                break;
                                            case "Y":
                                                tag = Convert.ToInt32(data.Substring(pointer + 1, 2), 16);
                                                pointer = pointer + 3;
                                                Common.G_Func_Free_Data flg2 = new Common.G_Func_Free_Data();
                                                flg2.Tag = tag + 9;
                                                flg2.Name = ")";
                                                Common.g_Func_Free_Read[i].Btn.Insert(signal_num, flg2);
                                                signal_num++;
                                                break;
                                            case "Z":
                                                pointer++;
                                                Common.G_Func_Free_Data flg3 = new Common.G_Func_Free_Data();
                                                // Z takes no argument. Its Ex_Tag is the count of
                                                // earlier line breaks in this record, 0 for the
                                                // first.
                                                flg3.Tag = 3;
                                                flg3.Ex_Tag = ex_tag;
                                                flg3.Name = "↲";
                                                Common.g_Func_Free_Read[i].Btn.Insert(signal_num, flg3);
                                                ex_tag++;
                                                signal_num++;
                                                break;
                                            // # adds nothing and leaves pointer on it, so the loop
                                            // condition stops there. The loop also stops on a
                                            // carriage return or when err_escape returns false.
                                            case "#":
                                                break;
                                            default:
                                                // A signal is written over the existing Btn entry at
                                                // signal_num, not inserted, so Btn needs an entry at
                                                // that index. The kind is two hex digits and the
                                                // number four, and the resolved signal becomes the
                                                // entry's Name.
                                                Common.g_Func_Free_Read[i].Btn[signal_num].Tag_kind = Convert.ToInt32(data.Substring(pointer, 2), 16);
                                                Common.g_Func_Free_Read[i].Btn[signal_num].Tag_Num = Convert.ToInt32(data.Substring(pointer + 2, 4), 16);
                                                Common.g_Func_Free_Read[i].Btn[signal_num].Name = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Free_Read[i].Btn[signal_num].Tag_kind, Common.g_Func_Free_Read[i].Btn[signal_num].Tag_Num);
                                                Common.g_Func_Free_Read[i].Btn[signal_num].Tag = 0;
                                                signal_num++;
                                                pointer = pointer + 6;
                                                // The character after the signal must be V (ON,
                                                // Tag_kind 2) or W (OFF, Tag_kind 1); the mark goes
                                                // into the entry after the signal. Any other
                                                // character ends the switch with pointer on that
                                                // character. If the loop condition allows, scanning
                                                // then treats that character as a new token.
                                                if (data.Substring(pointer, 1) == "V")
                                                {
                                                    Common.g_Func_Free_Read[i].Btn[signal_num].ONOFF = 1;
                                                    Common.g_Func_Free_Read[i].Btn[signal_num].Tag_kind = 2;
                                                }
                                                else if (data.Substring(pointer, 1) == "W")
                                                {
                                                    Common.g_Func_Free_Read[i].Btn[signal_num].ONOFF = 0;
                                                    Common.g_Func_Free_Read[i].Btn[signal_num].Tag_kind = 1;
                                                }
                                                else
                                                {
                                                    break;
                                                }
                                                // The ON/OFF entry gets Tag 1 and the ON or OFF
                                                // resource text as its Name.
                                                Common.g_Func_Free_Read[i].Btn[signal_num].Tag = 1;
                                                if (Common.g_Func_Free_Read[i].Btn[signal_num].ONOFF == 1)
                                                {
                                                    Common.g_Func_Free_Read[i].Btn[signal_num].Name = this.FindResource("ON").ToString();
                                                }
                                                else if (Common.g_Func_Free_Read[i].Btn[signal_num].ONOFF == 0)
                                                {
                                                    Common.g_Func_Free_Read[i].Btn[signal_num].Name = this.FindResource("OFF").ToString();
                                                }
                                                signal_num++;
                                                pointer++;
                                                // err_escape is given the record length and the new
                                                // position. When it returns false the case ends
                                                // here, and the same call in the loop condition then
                                                // ends the record.
                                                if (!err_escape(data.Length, pointer)) break;
                                                bool isEnd = false;
                                                // Any number of Y brackets may follow an ON/OFF
                                                // mark; each is inserted like the Y case above. A #
                                                // marks the end of the record and skips the operator
                                                // step.
                                                while (true)
                                                {
                                                    if (data.Substring(pointer, 1) == "#")
                                                    {
                                                        isEnd = true;
                                                        break;
                                                    }
                                                    if (data.Substring(pointer, 1) != "Y")
                                                    {
                                                        break;
                                                    }
                                                    tag = Convert.ToInt32(data.Substring(pointer + 1, 2), 16);
                                                    pointer = pointer + 3;
                                                    Common.G_Func_Free_Data flg4 = new Common.G_Func_Free_Data();
                                                    flg4.Tag = tag + 9;
                                                    flg4.Name = ")";
                                                    Common.g_Func_Free_Read[i].Btn.Insert(signal_num, flg4);
                                                    signal_num++;
                                                }
                                                if (isEnd) break;
                                                // The character after the brackets is the operator.
                                                // T gives AND (ANDOR 1, Tag_kind 2). Any other
                                                // character is taken as OR (ANDOR 0, Tag_kind 1) and
                                                // is consumed all the same.
                                                if (data.Substring(pointer, 1) == "T")
                                                {
                                                    Common.g_Func_Free_Read[i].Btn[signal_num].ANDOR = 1;
                                                    Common.g_Func_Free_Read[i].Btn[signal_num].Tag_kind = 2;

                                                }
                                                else
                                                {
                                                    Common.g_Func_Free_Read[i].Btn[signal_num].ANDOR = 0;
                                                    Common.g_Func_Free_Read[i].Btn[signal_num].Tag_kind = 1;
                                                }

                                                // Operators get Tag 2 and the AND or OR resource
                                                // text. Like signals and ON/OFF marks, they
                                                // overwrite an existing Btn entry.
                                                Common.g_Func_Free_Read[i].Btn[signal_num].Tag = 2;
                                                if (Common.g_Func_Free_Read[i].Btn[signal_num].ANDOR == 1)
                                                {
                                                    Common.g_Func_Free_Read[i].Btn[signal_num].Name = this.FindResource("AND").ToString();
                                                }
                                                else
                                                {
                                                    Common.g_Func_Free_Read[i].Btn[signal_num].Name = this.FindResource("OR").ToString();
                                                }
                                                signal_num++;
                                                pointer++;
                                                break;
                                        }
                                    }
                                    while (err_escape(data.Length, pointer) && (data.Substring(pointer, 1) != "#") && (data.Substring(pointer, 1) != "\r"));
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.SERIAL_MACHINE:
                            {
                                ArrayList slst = GetItemData(sr);
                                // Only the first item is required for the serial device section.
                                // Its first 22 characters are fixed hex fields, and what follows
                                // is read separately and may be missing.
                                string data = slst[0].ToString();
                                // Fields: 0–1, 2–3, then single digits at 4, 5, 6 and 7, each
                                // stored as read into the matching *_index field.
                                Common.g_Func_Serial_Set_Read.Machine_index = Convert.ToInt32(data.Substring(0, 2), 16);
                                Common.g_Func_Serial_Set_Read.Speed_index = Convert.ToInt32(data.Substring(2, 2), 16);
                                Common.g_Func_Serial_Set_Read.DataBit_index = Convert.ToInt32(data.Substring(4, 1), 16);
                                Common.g_Func_Serial_Set_Read.ParityCheck_index = Convert.ToInt32(data.Substring(5, 1), 16);
                                Common.g_Func_Serial_Set_Read.StopBit_index = Convert.ToInt32(data.Substring(6, 1), 16);
                                Common.g_Func_Serial_Set_Read.CRLF_index = Convert.ToInt32(data.Substring(7, 1), 16);

                                // Both operands are int, so this is integer division: "0019" is 25
                                // and becomes 2, losing the tenth.
                                Common.g_Func_Serial_Set_Read.TimeOut_sec = Convert.ToInt32(data.Substring(8, 4), 16) / 10;
                                // The ten characters at 12–21 are kept as text, with NUL
                                // characters and spaces removed.
                                Common.g_Func_Serial_Set_Read.Err_ini = data.Substring(12, 10).Replace("\0", "").Replace(" ", "");

                                // The machine name starts out as the Machine_lst entry at
                                // Machine_index, so that index must fall inside the list; the
                                // block below may replace the name.
                                Common.g_Func_Serial_Set_Read.Machine_name = Common.Machine_lst[Convert.ToInt32(Common.g_Func_Serial_Set_Read.Machine_index)].Name;
                                // Fields from 22 on are read in their own try. If the record is
                                // too short or has fewer than three tab-separated names, the
                                // message goes to the console and the section carries on with what
                                // was already set.
                                try
                                {
                                    Common.g_Func_Serial_Set_Read.Machine_type = Convert.ToInt32(data.Substring(22, 1),16);
                                    Common.g_Func_Serial_Set_Read.Machine_Other = Convert.ToInt32(data.Substring(23, 1), 16);

                                    // From 24 onward the record holds maker, kind and model
                                    // separated by tabs.
                                    string[] var = data.Substring(24).Split('\t');

                                    Common.g_Func_Serial_Set_Read.MechaData.Maker = var[0];
                                    Common.g_Func_Serial_Set_Read.MechaData.Kind = var[1];
                                    Common.g_Func_Serial_Set_Read.MechaData.Model = var[2];
                                    bool bLineHit = false;
                                    if (Common.g_Func_Serial_Set_Read.Machine_type == 1)
                                    {

                                        // For type 1, the three names are looked up in
                                        // Common.Machine_u_lst, matching Kind to maker, Type to
                                        // kind and Name to model. The first match supplies the
                                        // machine name.
                                        for (int i = 0; i < Common.Machine_u_lst.Count; i ++)
                                        {
                                            Common.Machine_U_Data data_u = Common.Machine_u_lst[i];
                                            if ((data_u.Kind == Common.g_Func_Serial_Set_Read.MechaData.Maker) && (data_u.Type == Common.g_Func_Serial_Set_Read.MechaData.Kind) && (data_u.Name == Common.g_Func_Serial_Set_Read.MechaData.Model))
                                            {
                                                bLineHit = true;
                                                Common.g_Func_Serial_Set_Read.Machine_name = data_u.Name;
                                                Common.g_Func_Serial_Set_Read.Machine_Other = 0;
                                                Common.g_Func_Serial_Set_Read.Machine_type = 1;
                                                break;
                                            }
                                        }
                                        
                                        // With no match, the maker, kind, model and machine name
                                        // all fall back to the OtherSet resource text, with index
                                        // 0, Machine_Other 1 and type 0.
                                        if (!bLineHit)
                                        {
                                            Common.g_Func_Serial_Set_Read.Machine_name = this.FindResource("OtherSet").ToString();
                                            Common.g_Func_Serial_Set_Read.MechaData.Maker = this.FindResource("OtherSet").ToString();
                                            Common.g_Func_Serial_Set_Read.MechaData.Kind = this.FindResource("OtherSet").ToString();
                                            Common.g_Func_Serial_Set_Read.MechaData.Model = this.FindResource("OtherSet").ToString();
                                            Common.g_Func_Serial_Set_Read.Machine_index = 0;
                                            Common.g_Func_Serial_Set_Read.Machine_Other = 1;
                                            Common.g_Func_Serial_Set_Read.Machine_type = 0;
                                        }
                                    }
                                }
                                catch(Exception ex)
                                {
                                    Console.WriteLine(ex.Message);
                                }
                                if (1.2 <= Common.g_FileVersion_double)
                                {
                                    // From version 1.2, a second item holds the mode (0), serial
                                    // timeout (1–4), end-code enable (5) and a 10-character end
                                    // code at 6–15, which is passed through
                                    // SequenceChange_Reverce.
                                    data = slst[1].ToString();
                                    Common.g_Func_Serial_Set_Read.Mode_index = Convert.ToInt32(data.Substring(0,1),16);
                                    Common.g_Func_Serial_Set_Read.Serial_Timeout = Convert.ToInt32(data.Substring(1, 4), 16);
                                    Common.g_Func_Serial_Set_Read.EndCode_Ene = Convert.ToInt32(data.Substring(5,1),16);
                                    Common.g_Func_Serial_Set_Read.EndCode = SequenceChange_Reverce(data.Substring(6, 10));
                                }

                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.SERIAL:
                            {
                                ArrayList slst = GetItemData(sr);

                                // Exactly Common.Serial_NUM records are read, one per
                                // g_Func_Serial_Read entry, however many items GetItemData
                                // returned. Fewer items throw and end the read.
                                for (int i = 0; i < Common.Serial_NUM; i++)
                                {
                                    if ((Common.g_FileVersion_double < 1.2) && (Common.Serial_NUM <= i))
                                    {
                                        break;
                                    }
                                    string data = slst[i].ToString();
                                    // Base layout, 65 characters: enable 0, send trigger kind 1–2
                                    // and number 3–6, a command at 7–56, clip enable 57, clip
                                    // start 58–59, clip end 60–61, receive count 62–63, and one
                                    // digit at 64.
                                    Common.g_Func_Serial_Read[i].EneDisa = Convert.ToInt32(data.Substring(0, 1), 16);
                                    Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind = Convert.ToInt32(data.Substring(1, 2), 16);
                                    Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num = Convert.ToInt32(data.Substring(3, 4), 16);
                                    Common.g_Func_Serial_Read[i].Send_Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind, Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num);

                                    // The 50-character command is passed through
                                    // SequenceChange_Reverce before it is stored.
                                    string binaryStr = data.Substring(7, 50);
                                    Common.g_Func_Serial_Read[i].Send_Command_Data = SequenceChange_Reverce(binaryStr);

                                    Common.g_Func_Serial_Read[i].Clip_Ene = Convert.ToInt32(data.Substring(57, 1), 16);
                                    Common.g_Func_Serial_Read[i].Clip_Start = Convert.ToInt32(data.Substring(58, 2), 16);
                                    Common.g_Func_Serial_Read[i].Clip_End = Convert.ToInt32(data.Substring(60, 2), 16);

                                    Common.g_Func_Serial_Read[i].RecNum = Convert.ToInt32(data.Substring(62, 2), 16);
                                    Common.g_Func_Serial_Read[i].RecBaseData = Convert.ToInt32(data.Substring(64, 1), 16);
                                    Common.g_Func_Serial_Read[i].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind, Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num);
                                    if (1.2 <= Common.g_FileVersion_double)
                                    {
                                        // From version 1.2 the record continues with a clear
                                        // trigger at 65–71 (kind, number, ON/OFF) and cut settings
                                        // at 72–103.
                                        Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Kind = Convert.ToInt32(data.Substring(65, 2), 16);
                                        Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Num = Convert.ToInt32(data.Substring(67, 4), 16);
                                        Common.g_Func_Serial_Read[i].ClearData_Data.ONOFF_Num = Convert.ToInt32(data.Substring(71, 1), 16);
                                        Common.g_Func_Serial_Read[i].ClearData_Data.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Kind, Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Num);
                                        Common.g_Func_Serial_Read[i].ClearData_Data.ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Serial_Read[i].ClearData_Data.ONOFF_Num);

                                        Common.g_Func_Serial_Read[i].Cut_Start_How = Convert.ToInt32(data.Substring(72, 1), 16);
                                        // Clip_Start and Clip_End, read earlier as two digits, are
                                        // overwritten here with four-digit values from 73–76 and
                                        // 90–93.
                                        Common.g_Func_Serial_Read[i].Clip_Start = Convert.ToInt32(data.Substring(73, 4), 16);
                                        Common.g_Func_Serial_Read[i].CountText = SequenceChange_Reverce(data.Substring(77, 10));
                                        Common.g_Func_Serial_Read[i].CountIndex = Convert.ToInt32(data.Substring(87, 2), 16);
                                        Common.g_Func_Serial_Read[i].Cut_End_How = Convert.ToInt32(data.Substring(89, 1), 16);
                                        Common.g_Func_Serial_Read[i].Clip_End = Convert.ToInt32(data.Substring(90, 4), 16);
                                        Common.g_Func_Serial_Read[i].EndChar = SequenceChange_Reverce(data.Substring(94, 10));

                                        // A line of 104 characters or fewer has no extended receive
                                        // count; the next slot is read.
                                        if (data.Length <= 104) continue;

                                        // When present, the four digits at 104–107 replace the
                                        // two-digit RecNum read from 62–63, and position 108 gives
                                        // Count_After.
                                        Common.g_Func_Serial_Read[i].RecNum = Convert.ToInt32(data.Substring(104, 4), 16);
                                        Common.g_Func_Serial_Read[i].Count_After = Convert.ToInt32(data.Substring(108, 1), 16);

                                    }

                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.BARCODE:
                            {
                                ArrayList blst = GetItemData(sr);
                                for (int i = 0; i < blst.Count; i++)
                                {
                                    string data = blst[i].ToString();
                                    // Item 0 holds only the clear trigger for the barcode text
                                    // (kind 1–2, number 3–6, ON/OFF 7). Items 1 to Common.Bar_NUM
                                    // fill Data[i - 1], and any later items are ignored.
                                    if (i == 0)
                                    {
                                        Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind = Convert.ToInt32(data.Substring(1, 2), 16);
                                        Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num = Convert.ToInt32(data.Substring(3, 4), 16);
                                        Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF_Num = Convert.ToInt32(data.Substring(7, 1), 16);
                                        Common.g_Func_Barcode_Read.ClearData_BarcodeText.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num);
                                    }
                                    else if (i < Common.Bar_NUM + 1)
                                    {
                                        Common.g_Func_Barcode_Read.Data[i - 1].Regex_Check = Convert.ToInt32(data.Substring(0, 1), 16);
                                        // The first digit selects how the rest of the record is
                                        // laid out. Every layout is followed by the four-digit
                                        // Barcode_Data4_index at 51–54, so records must reach
                                        // position 54.
                                        switch (Common.g_Func_Barcode_Read.Data[i - 1].Regex_Check)
                                        {
                                            case 0:
                                            case 1:
                                            case 4:
                                            case 5:
                                                // For kinds 0, 1, 4 and 5, the 20 characters at 1–20
                                                // are compared with three marker texts. On a match,
                                                // positions 21–22 give an index offset by 0, 32 or
                                                // 42 depending on the marker, and the text is left
                                                // empty; for example, the Ether marker with "05"
                                                // gives 37.
                                                if (data.Substring(1, 20) == Common.TPBarcode_Check)
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_TPindex = Convert.ToInt32(data.Substring(21, 2), 16);
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data = "";
                                                }
                                                else if (data.Substring(1, 20) == Common.EtherBarcode_Check)
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_TPindex = Convert.ToInt32(data.Substring(21, 2), 16) + 32;
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data = "";
                                                }
                                                else if (data.Substring(1, 20) == Common.BarcodeMaster_Check)
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_TPindex = Convert.ToInt32(data.Substring(21, 2), 16) + 42;
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data = "";
                                                }
                                                else
                                                {
                                                    // Without a marker, characters 1–50 with NUL
                                                    // characters removed are the barcode text itself,
                                                    // and the index is 0.
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_TPindex = 0;
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data = data.Substring(1, 50).Replace("\0", "");
                                                }

                                                // These kinds always store "1" as the second value
                                                // and 0 as its index.
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2 = "1";
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_index = 0;
                                                break;
                                            case 2:
                                                // Kind 2 keeps a hex number in 1–50, with NUL
                                                // characters and spaces removed. It is stored as
                                                // decimal text and its index is one less, so "0A"
                                                // padded with spaces gives "10" and index 9.
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2 = Convert.ToInt32(data.Substring(1, 50).Replace("\0", "").Replace(" ", ""), 16).ToString();
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data = "";
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2) - 1;
                                                break;
                                            case 3:
                                                // Kind 3 starts with a two-digit number at 1–2, then
                                                // runs the same marker check shifted two places: 20
                                                // characters at 3–22, with the index at 23–24. Plain
                                                // text is 30 characters at 3–32.
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2 = Convert.ToInt32(data.Substring(1, 2).Replace("\0", "").Replace(" ", ""), 16).ToString();
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2) - 1;

                                                if (data.Substring(3, 20) == Common.TPBarcode_Check)
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_TPindex = Convert.ToInt32(data.Substring(23, 2), 16);
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data = "";
                                                }
                                                else if (data.Substring(3, 20) == Common.EtherBarcode_Check)
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_TPindex = Convert.ToInt32(data.Substring(23, 2), 16) + 32;
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data = "";
                                                }
                                                else if (data.Substring(3, 20) == Common.BarcodeMaster_Check)
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_TPindex = Convert.ToInt32(data.Substring(23, 2), 16) + 42;
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data = "";
                                                }
                                                else
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_TPindex = 0;
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data = data.Substring(3, 30).Replace("\0", "");
                                                }

                                                break;
                                            case 6:

                                                // Kind 6 holds two two-digit numbers at 1–2 and 3–4,
                                                // each also kept as an index one lower, then four
                                                // single-digit flags at 5–8.
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2 = Convert.ToInt32(data.Substring(1, 2).Replace("\0", "").Replace(" ", ""), 16).ToString();
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_2 = Convert.ToInt32(data.Substring(3, 2).Replace("\0", "").Replace(" ", ""), 16).ToString();
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2) - 1;
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_index2 = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_2) - 1;
                                                // A flag is true only when its digit parses to 1;
                                                // any other hex digit gives false.
                                                if (Convert.ToInt32(data.Substring(5, 1).Replace("\0", "").Replace(" ", ""), 16).ToString() == "1")
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check1 = true;
                                                }
                                                else
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check1 = false;
                                                }
                                                if (Convert.ToInt32(data.Substring(6, 1).Replace("\0", "").Replace(" ", ""), 16).ToString() == "1")
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check2 = true;
                                                }
                                                else
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check2 = false;
                                                }
                                                if (Convert.ToInt32(data.Substring(7, 1).Replace("\0", "").Replace(" ", ""), 16).ToString() == "1")
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check3 = true;
                                                }
                                                else
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check3 = false;
                                                }
                                                if (Convert.ToInt32(data.Substring(8, 1).Replace("\0", "").Replace(" ", ""), 16).ToString() == "1")
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check4 = true;
                                                }
                                                else
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check4 = false;
                                                }
                                                break;
                                            case 7:
                                                // Kind 7 holds one two-digit number at 1–2 with its
                                                // index, then four single-digit flags at 3–6, read
                                                // the same way as in kind 6.
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2 = Convert.ToInt32(data.Substring(1, 2).Replace("\0", "").Replace(" ", ""), 16).ToString();
                                                Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data2) - 1;
                                                if (Convert.ToInt32(data.Substring(3, 1).Replace("\0", "").Replace(" ", ""), 16).ToString() == "1")
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check1 = true;
                                                }
                                                else
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check1 = false;
                                                }
                                                if (Convert.ToInt32(data.Substring(4, 1).Replace("\0", "").Replace(" ", ""), 16).ToString() == "1")
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check2 = true;
                                                }
                                                else
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check2 = false;
                                                }
                                                if (Convert.ToInt32(data.Substring(5, 1).Replace("\0", "").Replace(" ", ""), 16).ToString() == "1")
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check3 = true;
                                                }
                                                else
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check3 = false;
                                                }
                                                if (Convert.ToInt32(data.Substring(6, 1).Replace("\0", "").Replace(" ", ""), 16).ToString() == "1")
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check4 = true;
                                                }
                                                else
                                                {
                                                    Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data3_Check4 = false;
                                                }
                                                break;
                                        }
                                        // Read for every kind, including values the switch does
                                        // not handle.
                                        Common.g_Func_Barcode_Read.Data[i - 1].Barcode_Data4_index = Convert.ToInt32(data.Substring(51, 4), 16);

                                    }

                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.BARCODE_OTHER:
                            {
                                ArrayList slst = GetItemData(sr);

                                // The items are copied into a list of strings so that later steps
                                // can index them by position; listnum tracks the next unread item.
                                List<string> var = new List<string>();
                                for (int i = 0; i < slst.Count; i++)
                                {
                                    var.Add(slst[i].ToString());
                                }

                                double dataf = 0;

                                // Item 0 is the barcode timeout. If Ex_France.TryParseFloat fails,
                                // the value stays 0, and the cast to int drops any fraction, so
                                // 2.9 is stored as 2.
                                if (Ex_France.TryParseFloat(var[0], out double binary))
                                {
                                    dataf = binary;
                                }

                                Common.g_Func_Barcode_Read.Barcode_Timeout = (int)dataf;
                                if (1.3 <= Common.g_FileVersion_double)
                                {
                                    // From 1.3, item 1 holds one 7-character clear trigger per
                                    // CutDatas entry, starting at i*7: kind 2, number 4, ON/OFF 1.
                                    // The second entry's kind is therefore at 7–8 and its number
                                    // at 9–12. The entry count comes from
                                    // Common.g_Func_Barcode.CutDatas.
                                    for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++)
                                    {
                                        Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Kind = Convert.ToInt32(var[1].Substring(i * 7, 2), 16);
                                        Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Num = Convert.ToInt32(var[1].Substring(2 + i * 7, 4), 16);
                                        Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.ONOFF_Num = Convert.ToInt32(var[1].Substring(6 + i * 7, 1), 16);
                                        Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Kind, Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Num);
                                        Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.ONOFF_Num);
                                        Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Kind, Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Num);
                                    }
                                }
                                else if (1.2 <= Common.g_FileVersion_double)
                                {
                                    // Version 1.2 has a single trigger in item 1, for CutDatas[0].
                                    // Before 1.2, item 1 is not read at all.
                                    Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Tag_Kind = Convert.ToInt32(var[1].Substring(0, 2), 16);
                                    Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Tag_Num = Convert.ToInt32(var[1].Substring(2, 4), 16);
                                    Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.ONOFF_Num = Convert.ToInt32(var[1].Substring(6, 1), 16);
                                    Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Tag_Kind, Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Tag_Num);
                                    Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.ONOFF_Num);
                                    Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Tag_Kind, Common.g_Func_Barcode_Read.CutDatas[0].ClearData_ScanValue.Tag_Num);
                                }

                                // Items 2 and 3 are read for every version. They hold the clear
                                // triggers for the barcode text and for the written value, each in
                                // the same 7-character kind/number/ON-OFF form.
                                Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind = Convert.ToInt32(var[2].Substring(0, 2), 16);
                                Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num = Convert.ToInt32(var[2].Substring(2, 4), 16);
                                Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF_Num = Convert.ToInt32(var[2].Substring(6, 1), 16);
                                Common.g_Func_Barcode_Read.ClearData_BarcodeText.Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num);
                                Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF_Num);
                                Common.g_Func_Barcode_Read.ClearData_BarcodeText.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num);

                                Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Kind = Convert.ToInt32(var[3].Substring(0, 2), 16);
                                Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Num = Convert.ToInt32(var[3].Substring(2, 4), 16);
                                Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF_Num = Convert.ToInt32(var[3].Substring(6, 1), 16);
                                Common.g_Func_Barcode_Read.ClearData_WriteValue.Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Num);
                                Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF_Num);
                                Common.g_Func_Barcode_Read.ClearData_WriteValue.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Kind, Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Num);

                                int listnum = 4;
                                // Items 4 to 3 + CommonData.BARCODE_WRITE_NUM are the write
                                // targets, one per Write entry, in the same 7-character form.
                                // listnum ends up pointing at the first item after them.
                                for (int i = 0; i < CommonData.BARCODE_WRITE_NUM; i++)
                                {
                                    string data = slst[listnum].ToString();
                                    Common.g_Func_Barcode_Read.Write[i].Tag_Kind = Convert.ToInt32(var[listnum].Substring(0, 2), 16);
                                    Common.g_Func_Barcode_Read.Write[i].Tag_Num = Convert.ToInt32(var[listnum].Substring(2, 4), 16);
                                    Common.g_Func_Barcode_Read.Write[i].ONOFF_Num = Convert.ToInt32(var[listnum].Substring(6, 1), 16);
                                    Common.g_Func_Barcode_Read.Write[i].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.Write[i].Tag_Kind, Common.g_Func_Barcode_Read.Write[i].Tag_Num);
                                    Common.g_Func_Barcode_Read.Write[i].ONOFF = Common.ctrlUsbDevice.ONOFF_Swich(Common.g_Func_Barcode_Read.Write[i].ONOFF_Num);
                                    Common.g_Func_Barcode_Read.Write[i].item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode_Read.Write[i].Tag_Kind, Common.g_Func_Barcode_Read.Write[i].Tag_Num);

                                    listnum++;
                                }

                                if (1.3 <= Common.g_FileVersion_double)
                                {
                                    // From 1.3, the next item starts with one digit for KaigouCode
                                    // and a 10-character end code at 1–10, followed by one
                                    // 34-character cut block per CutDatas entry from position 11.
                                    Common.g_Func_Barcode_Read.KaigouCode = Convert.ToInt32(var[listnum].Substring(0, 1), 16);
                                    Common.g_Func_Barcode_Read.EndCode = SequenceChange_Reverce(var[listnum].Substring(1, 10));

                                    for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++)
                                    {
                                        // Block i covers 11 + i*34 to 44 + i*34: enable, start
                                        // method, 4-digit position, 10-character count text,
                                        // 2-digit count index, end method, 4-digit length,
                                        // 10-character end text and Count_After. The second block
                                        // therefore starts at 45.
                                        Common.g_Func_Barcode_Read.CutDatas[i].IsCut_Ene = Convert.ToInt32(var[listnum].Substring(11 + i * 34, 1), 16);
                                        Common.g_Func_Barcode_Read.CutDatas[i].Cut_Start_How = Convert.ToInt32(var[listnum].Substring(12 + i * 34, 1), 16);
                                        Common.g_Func_Barcode_Read.CutDatas[i].ReadPosi = Convert.ToInt32(var[listnum].Substring(13 + i * 34, 4), 16);
                                        Common.g_Func_Barcode_Read.CutDatas[i].CountText = SequenceChange_Reverce(var[listnum].Substring(17 + i * 34, 10));
                                        Common.g_Func_Barcode_Read.CutDatas[i].CountIndex = Convert.ToInt32(var[listnum].Substring(27 + i * 34, 2), 16);
                                        Common.g_Func_Barcode_Read.CutDatas[i].Cut_End_How = Convert.ToInt32(var[listnum].Substring(29 + i * 34, 1), 16);
                                        Common.g_Func_Barcode_Read.CutDatas[i].ReadLength = Convert.ToInt32(var[listnum].Substring(30 + i * 34, 4), 16);
                                        Common.g_Func_Barcode_Read.CutDatas[i].EndChar = SequenceChange_Reverce(var[listnum].Substring(34 + i * 34, 10));
                                        Common.g_Func_Barcode_Read.CutDatas[i].Count_After = Convert.ToInt32(var[listnum].Substring(44 + i * 34, 1), 16);
                                    }
                                    listnum++;
                                    // The next item has one hex digit of KindScan per Write entry,
                                    // in entry order.
                                    for (int i = 0; i < Common.g_Func_Barcode_Read.Write.Count; i++)
                                    {
                                        Common.g_Func_Barcode_Read.Write[i].KindScan = Convert.ToInt32(var[listnum].Substring(i, 1), 16);
                                    }
                                    listnum++;

                                    // A further item is read only when one is left. It holds two
                                    // hex digits of SerialNum per Write entry; files without it
                                    // keep the values those entries already had.
                                    if (var.Count != listnum)
                                    {
                                        for (int i = 0; i < Common.g_Func_Barcode_Read.Write.Count; i++)
                                        {
                                            Common.g_Func_Barcode_Read.Write[i].SerialNum = Convert.ToInt32(var[listnum].Substring(i * 2, 2), 16);
                                        }

                                    }

                                }
                                else if (1.2 <= Common.g_FileVersion_double)
                                {

                                    // Version 1.2 keeps only one cut block, laid out differently:
                                    // start method 0, position 1–4, count text 5–14, count index
                                    // 15–16, end method 17, length 18–21 and end text 22–31.
                                    // KaigouCode at 32, the end code at 33–42 and Count_After at
                                    // 43 follow.
                                    Common.g_Func_Barcode_Read.CutDatas[0].Cut_Start_How = Convert.ToInt32(var[listnum].Substring(0, 1), 16);
                                    Common.g_Func_Barcode_Read.CutDatas[0].ReadPosi = Convert.ToInt32(var[listnum].Substring(1, 4), 16);
                                    Common.g_Func_Barcode_Read.CutDatas[0].CountText = SequenceChange_Reverce(var[listnum].Substring(5, 10));
                                    Common.g_Func_Barcode_Read.CutDatas[0].CountIndex = Convert.ToInt32(var[listnum].Substring(15, 2), 16);
                                    Common.g_Func_Barcode_Read.CutDatas[0].Cut_End_How = Convert.ToInt32(var[listnum].Substring(17, 1), 16);
                                    Common.g_Func_Barcode_Read.CutDatas[0].ReadLength = Convert.ToInt32(var[listnum].Substring(18, 4), 16);
                                    Common.g_Func_Barcode_Read.CutDatas[0].EndChar = SequenceChange_Reverce(var[listnum].Substring(22, 10));
                                    Common.g_Func_Barcode_Read.KaigouCode = Convert.ToInt32(var[listnum].Substring(32, 1), 16);
                                    Common.g_Func_Barcode_Read.EndCode = SequenceChange_Reverce(var[listnum].Substring(33, 10));
                                    Common.g_Func_Barcode_Read.CutDatas[0].Count_After = Convert.ToInt32(var[listnum].Substring(43, 1), 16);
                                    listnum++;
                                    // KindScan and the optional SerialNum item follow in the same
                                    // form as in the 1.3 layout.
                                    for (int i = 0; i < Common.g_Func_Barcode_Read.Write.Count; i++)
                                    {
                                        Common.g_Func_Barcode_Read.Write[i].KindScan = Convert.ToInt32(var[listnum].Substring(i, 1), 16);
                                    }
                                    listnum++;

                                    if (var.Count != listnum)
                                    {
                                        for (int i = 0; i < Common.g_Func_Barcode_Read.Write.Count; i++)
                                        {
                                            Common.g_Func_Barcode_Read.Write[i].SerialNum = Convert.ToInt32(var[listnum].Substring(i * 2, 2), 16);
                                        }

                                    }
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.INIT:
                            {
                                ArrayList ilst = GetItemData(sr);
                                for (int i = 0; i < ilst.Count; i++)
                                {
                                    string data = ilst[i].ToString();

                                    // Each item is a hex value in tenths: "64" is 100 and becomes
                                    // 10.0. Every item writes the same field, so the last one
                                    // wins.
                                    double binary = Convert.ToInt32(data, 16);

                                    Common.g_Func_INIT_Read.Data = binary / 10;
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.ONOFFROOP:
                            {
                                ArrayList olst = GetItemData(sr);

                                for (int i = 0; i < olst.Count; i++)
                                {
                                    string data = olst[i].ToString();



                                    // Only the first three items are used, for Data1, Data2 and
                                    // Data3. Each holds two four-digit hex values in tenths, ON
                                    // time then OFF time, so "000A0014" gives 1.0 and 2.0.
                                    if (i == 0)
                                    {
                                        double a = Convert.ToInt32(data.Substring(0, 4), 16);
                                        double b = Convert.ToInt32(data.Substring(4, 4), 16);

                                        Common.g_Func_ONOFFroop_Read.Data1.ON_Time = a / 10;
                                        Common.g_Func_ONOFFroop_Read.Data1.OFF_Time = b / 10;
                                    }
                                    else if (i == 1)
                                    {
                                        double a = Convert.ToInt32(data.Substring(0, 4), 16);
                                        double b = Convert.ToInt32(data.Substring(4, 4), 16);
                                        Common.g_Func_ONOFFroop_Read.Data2.ON_Time = a / 10;
                                        Common.g_Func_ONOFFroop_Read.Data2.OFF_Time = b / 10;
                                    }
                                    else if (i == 2)
                                    {
                                        double a = Convert.ToInt32(data.Substring(0, 4), 16);
                                        double b = Convert.ToInt32(data.Substring(4, 4), 16);
                                        Common.g_Func_ONOFFroop_Read.Data3.ON_Time = a / 10;
                                        Common.g_Func_ONOFFroop_Read.Data3.OFF_Time = b / 10;
                                    }
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.HARDTIMA:
                            {
                                ArrayList hlst = GetItemData(sr);
                                for (int i = 0; i < hlst.Count; i++)
                                {
                                    string data = hlst[i].ToString();
                                    // The first two items give T1_Data and T2_Data from four hex
                                    // digits in tenths; "0032" is 50 and is stored as 5.0. Further
                                    // items are ignored.
                                    if (i == 0)
                                    {
                                        double a = Convert.ToInt32(data.Substring(0, 4), 16);
                                        Common.g_Func_Hardtima_Read.T1_Data = a / 10;
                                    }
                                    else if (i == 1)
                                    {
                                        double b = Convert.ToInt32(data.Substring(0, 4), 16);
                                        Common.g_Func_Hardtima_Read.T2_Data = b / 10;
                                    }
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.CLOCK:
                            {
                                ArrayList cblst = GetItemData(sr);
                                bool[] bEveryWeek = new bool[8];

                                // Each item is one clock record for g_Func_Clock_Read[i]. The date
                                // and time digits are decimal, while the other fields are hex.
                                for (int i = 0; i < cblst.Count; i++)
                                {
                                    string data = cblst[i].ToString();
                                    Common.g_Func_Clock_Read[i].EneDisa = Convert.ToInt32(data.Substring(0, 1), 16);
                                    Common.g_Func_Clock_Read[i].Type = Convert.ToInt32(data.Substring(1, 1), 16);
                                    Common.g_Func_Clock_Read[i].Calender_Data.Year = Convert.ToInt32(data.Substring(2, 2));
                                    // The year is two decimal digits with 2000 added, so a stored
                                    // value n becomes 2000 + n.
                                    Common.g_Func_Clock_Read[i].Calender_Data.Year = Common.g_Func_Clock_Read[i].Calender_Data.Year + 2000;
                                    Common.g_Func_Clock_Read[i].Calender_Data.Month = Convert.ToInt32(data.Substring(4, 2));
                                    Common.g_Func_Clock_Read[i].Calender_Data.Day = Convert.ToInt32(data.Substring(6, 2));

                                    // Hour at 8–9 and minute at 10–11, both decimal; MyHour, the
                                    // Xth-week number and the weekday follow as single hex digits
                                    // at 12, 13 and 14.
                                    Common.g_Func_Clock_Read[i].HourMin_Data.Hour = Convert.ToInt32(data.Substring(8, 2));
                                    Common.g_Func_Clock_Read[i].HourMin_Data.Min = Convert.ToInt32(data.Substring(10, 2));
                                    Common.g_Func_Clock_Read[i].MyHour = Convert.ToInt32(data.Substring(12, 1), 16);

                                    Common.g_Func_Clock_Read[i].Xweek_Data.num = Convert.ToInt32(data.Substring(13, 1), 16);
                                    Common.g_Func_Clock_Read[i].Xweek_Data.week = Convert.ToInt32(data.Substring(14, 1), 16);
                                    // Positions 15–16 are expanded into eight booleans, and
                                    // elements 0 to 6 go to Sunday through Saturday in order.
                                    bEveryWeek = Common.ctrlUsbDevice.Multi_Change3(data.Substring(15, 2), 8);
                                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Satadenisday = Convert.ToInt32(bEveryWeek[6]);
                                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Friday = Convert.ToInt32(bEveryWeek[5]);
                                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Thurseday = Convert.ToInt32(bEveryWeek[4]);
                                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Widonisday = Convert.ToInt32(bEveryWeek[3]);
                                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Thuseday = Convert.ToInt32(bEveryWeek[2]);
                                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Manday = Convert.ToInt32(bEveryWeek[1]);
                                    Common.g_Func_Clock_Read[i].EveryWeek_Data.Sunday = Convert.ToInt32(bEveryWeek[0]);
                                    // The date must be valid: month 0, or day 31 in a 30-day
                                    // month, makes the DateTime constructor throw and ends the
                                    // read. The weekday is stored as the full day name that the
                                    // "dddd" format gives in the current culture.
                                    DateTime dt = new DateTime(Common.g_Func_Clock_Read[i].Calender_Data.Year, Common.g_Func_Clock_Read[i].Calender_Data.Month, Common.g_Func_Clock_Read[i].Calender_Data.Day);
                                    Common.g_Func_Clock_Read[i].Calender_Data.Week = dt.ToString("dddd");

                                    if (1.2 <= Common.g_FileVersion_double)
                                    {
                                        // From 1.2, positions 17–20 give ONaccept in hex.
                                        Common.g_Func_Clock_Read[i].ONaccept = Convert.ToInt32(data.Substring(17, 4), 16);
                                    }

                                    
                                    // Type picks which Set_Text string becomes the main text: 0
                                    // Calender, 1 Calender_EveryYear, 2 Calender_EveryMonth, 3
                                    // Week, 4 Xweek, 5 EveryDay, 6
                                    // Calender_EveryYear_EveryMonth_Calender. Types 0, 1, 2 and 6
                                    // also set MyYear and MyMonth, while 3, 4 and 5 leave them as
                                    // they were.
                                    switch (Common.g_Func_Clock_Read[i].Type)
                                    {
                                        case 0:
                                            Common.g_Func_Clock_Read[i].Calender_Data.MyYear = 0;
                                            Common.g_Func_Clock_Read[i].Calender_Data.MyMonth = 0;
                                            if (Common.g_Func_Clock_Read[i].EneDisa == 1)
                                            {
                                                // For type 0 the clock label text is also set
                                                // through Common.chenge, and only when the record is
                                                // enabled.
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
                                            // Type 4 sets the label and the main text whether or
                                            // not the record is enabled.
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

                                    //OUT
                                    for (int j = 0; j < Common.OUT_NUM; j++)
                                    {
                                        // Output programs that refer to this clock, with nType 14
                                        // and nID equal to the record index, get the main text
                                        // held in Common.g_Func_Clock[i]. Each of their three
                                        // condition slots is checked on its own.
                                        if ((m_CommonData.programOutData[j].selItemOnItem1.nType == 14) && (m_CommonData.programOutData[j].selItemOnItem1.nID == i))
                                        {
                                            m_CommonData.programOutData[j].selItemOnItem1.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                                        }
                                        if ((m_CommonData.programOutData[j].selItemOffItem1.nType == 14) && (m_CommonData.programOutData[j].selItemOffItem1.nID == i))
                                        {
                                            m_CommonData.programOutData[j].selItemOffItem1.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                                        }
                                        if ((m_CommonData.programOutData[j].selItemOffItem2.nType == 14) && (m_CommonData.programOutData[j].selItemOffItem2.nID == i))
                                        {
                                            m_CommonData.programOutData[j].selItemOffItem2.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                                        }
                                    }

                                    //FLG
                                    for (int j = 0; j < Common.FLG_NUM; j++)
                                    {
                                        // Flag programs are updated the same way, across
                                        // Common.FLG_NUM entries.
                                        if ((m_CommonData.programFlgData[j].selItemOnItem1.nType == 14) && (m_CommonData.programFlgData[j].selItemOnItem1.nID == i))
                                        {
                                            m_CommonData.programFlgData[j].selItemOnItem1.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                                        }
                                        if ((m_CommonData.programFlgData[j].selItemOffItem1.nType == 14) && (m_CommonData.programFlgData[j].selItemOffItem1.nID == i))
                                        {
                                            m_CommonData.programFlgData[j].selItemOffItem1.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                                        }
                                        if ((m_CommonData.programFlgData[j].selItemOffItem2.nType == 14) && (m_CommonData.programFlgData[j].selItemOffItem2.nID == i))
                                        {
                                            m_CommonData.programFlgData[j].selItemOffItem2.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                                        }
                                    }
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.LOG_TRIGGER:
                            {
                                ArrayList lglst = GetItemData(sr);

                                for (int i = 0; i < lglst.Count; i++)
                                {
                                    // Each log condition item is prefixed with "0NB" and passed to
                                    // CommandRead_Log_pro, in file order.
                                    CommandRead_Log_pro("0NB" + lglst[i].ToString());
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.LOG_SAVE:
                            {
                                ArrayList lglst = GetItemData(sr);

                                for (int i = 0; i < lglst.Count; i++)
                                {
                                    if (i == 0)
                                    {
                                        // Item 0 holds the log item settings, prefixed with "0ND"
                                        // and passed to CommandRead_Log_item. The panel is
                                        // refreshed right after so that it shows them.
                                        CommandRead_Log_item("0ND" + lglst[0].ToString(), 0);
                                        // Dispatcher.Invoke runs the refresh synchronously on the
                                        // UI thread, whether this method runs on that thread or on
                                        // another. LogPanel's first child must be a UserSD_Read,
                                        // or the cast throws and ends the read.
                                        System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                                        {
                                            UserSD_Read sd = (UserSD_Read)LogPanel.Children[0];
                                            sd.reflesh();
                                        }));
                                    }
                                    else if ((i - 1) < CommonData.FREETEXT_PRO_NUM)
                                    {
                                        // Items 1 to CommonData.FREETEXT_PRO_NUM fill free-text
                                        // block i - 1: condition kind 1–2, number 3–6, ON/OFF 7,
                                        // and 16 characters of output text at 8–23 with NUL
                                        // removed.
                                        m_Comp_CommonData.logFreeTextSettingData.set_1block[i - 1].signal_joken.Tag_Kind = Convert.ToInt32(lglst[i].ToString().Substring(1, 2), 16);
                                        m_Comp_CommonData.logFreeTextSettingData.set_1block[i - 1].signal_joken.Tag_Num = Convert.ToInt32(lglst[i].ToString().Substring(3, 4), 16);
                                        m_Comp_CommonData.logFreeTextSettingData.set_1block[i - 1].signal_joken.ONOFF_Num = Convert.ToInt32(lglst[i].ToString().Substring(7, 1), 16);
                                        m_Comp_CommonData.logFreeTextSettingData.set_1block[i - 1].text_out = lglst[i].ToString().Substring(8, 16).Replace("\0", "");
                                    }
                                    else
                                    {
                                        // Later items fill the following blocks with the same
                                        // condition fields, but with a memo signal instead of
                                        // text: kind at 8–9 and a three-digit number at 10–12.
                                        m_Comp_CommonData.logFreeTextSettingData.set_1block[i - 1].signal_joken.Tag_Kind = Convert.ToInt32(lglst[i].ToString().Substring(1, 2), 16);
                                        m_Comp_CommonData.logFreeTextSettingData.set_1block[i - 1].signal_joken.Tag_Num = Convert.ToInt32(lglst[i].ToString().Substring(3, 4), 16);
                                        m_Comp_CommonData.logFreeTextSettingData.set_1block[i - 1].signal_joken.ONOFF_Num = Convert.ToInt32(lglst[i].ToString().Substring(7, 1), 16);
                                        m_Comp_CommonData.logFreeTextSettingData.set_1block[i - 1].signal_memo.Tag_Kind = Convert.ToInt32(lglst[i].ToString().Substring(8, 2), 16);
                                        m_Comp_CommonData.logFreeTextSettingData.set_1block[i - 1].signal_memo.Tag_Num = Convert.ToInt32(lglst[i].ToString().Substring(10, 3), 16);
                                    }
                                }
                            }
                            break;

                        case Common.PrjFileItem_PROGRAM.PARAMETER:
                            {
                                ArrayList kalst = GetItemData(sr);


                                // Item 0 is the Ethernet record. Positions 0 and 1 are the
                                // automatic and manual flags, and DHCP takes "0" or "1" from them.
                                // If both are 1, the manual check runs second and DHCP ends as
                                // "1"; if neither is 1, DHCP is left unchanged.
                                if (kalst[0].ToString().Substring(0, 1) == "1")
                                {
                                    m_Comp_CommonData.etherData.DHCPAuto = true;
                                    m_Comp_CommonData.etherData.DHCP = "0";
                                }
                                else
                                {
                                    m_Comp_CommonData.etherData.DHCPAuto = false;
                                }

                                if (kalst[0].ToString().Substring(1, 1) == "1")
                                {
                                    m_Comp_CommonData.etherData.DHCPManual = true;
                                    m_Comp_CommonData.etherData.DHCP = "1";
                                }
                                else
                                {
                                    m_Comp_CommonData.etherData.DHCPManual = false;
                                }

                                // Addresses use three decimal digits per octet, leading zeros
                                // allowed, so "001" is 1. The IP address is at 2–13, the subnet
                                // mask at 14–25 and the gateway at 26–37.
                                m_Comp_CommonData.etherData.IpAdress1 = Convert.ToInt32(kalst[0].ToString().Substring(2, 3), 10);
                                m_Comp_CommonData.etherData.IpAdress2 = Convert.ToInt32(kalst[0].ToString().Substring(5, 3), 10);
                                m_Comp_CommonData.etherData.IpAdress3 = Convert.ToInt32(kalst[0].ToString().Substring(8, 3), 10);
                                m_Comp_CommonData.etherData.IpAdress4 = Convert.ToInt32(kalst[0].ToString().Substring(11, 3), 10);

                                m_Comp_CommonData.etherData.SubnetMask1 = Convert.ToInt32(kalst[0].ToString().Substring(14, 3), 10);
                                m_Comp_CommonData.etherData.SubnetMask2 = Convert.ToInt32(kalst[0].ToString().Substring(17, 3), 10);
                                m_Comp_CommonData.etherData.SubnetMask3 = Convert.ToInt32(kalst[0].ToString().Substring(20, 3), 10);
                                m_Comp_CommonData.etherData.SubnetMask4 = Convert.ToInt32(kalst[0].ToString().Substring(23, 3), 10);

                                m_Comp_CommonData.etherData.DefaultGateway1 = Convert.ToInt32(kalst[0].ToString().Substring(26, 3), 10);
                                m_Comp_CommonData.etherData.DefaultGateway2 = Convert.ToInt32(kalst[0].ToString().Substring(29, 3), 10);
                                m_Comp_CommonData.etherData.DefaultGateway3 = Convert.ToInt32(kalst[0].ToString().Substring(32, 3), 10);
                                m_Comp_CommonData.etherData.DefaultGateway4 = Convert.ToInt32(kalst[0].ToString().Substring(35, 3), 10);

                                // The port is five decimal digits at 38–42.
                                m_Comp_CommonData.etherData.Port = Convert.ToInt32(kalst[0].ToString().Substring(38, 5), 10);

                                // The MAC address is kept as six two-character texts from 43 to
                                // 54, without parsing.
                                m_Comp_CommonData.etherData.MACAddress1 = kalst[0].ToString().Substring(43, 2);
                                m_Comp_CommonData.etherData.MACAddress2 = kalst[0].ToString().Substring(45, 2);
                                m_Comp_CommonData.etherData.MACAddress3 = kalst[0].ToString().Substring(47, 2);
                                m_Comp_CommonData.etherData.MACAddress4 = kalst[0].ToString().Substring(49, 2);
                                m_Comp_CommonData.etherData.MACAddress5 = kalst[0].ToString().Substring(51, 2);
                                m_Comp_CommonData.etherData.MACAddress6 = kalst[0].ToString().Substring(53, 2);

                                // The controller name is the 20 characters at 55–74 with NUL
                                // removed.
                                m_Comp_CommonData.etherData.ControllerName = kalst[0].ToString().Substring(55, 20).Replace("\0", "");
                                m_Comp_CommonData.etherData.TimeoutOn = false;
                                m_Comp_CommonData.etherData.TimeoutOff = false;
                                // TimeoutOn and TimeoutOff are set as a pair from position 75. "1"
                                // gives Timeout "1" and TimeoutOn; anything else gives "0" and
                                // TimeoutOff. Position 76 is not read.
                                if (kalst[0].ToString().Substring(75, 1) == "1")
                                {
                                    m_Comp_CommonData.etherData.Timeout = "1";
                                    m_Comp_CommonData.etherData.TimeoutOn = true;
                                    m_Comp_CommonData.etherData.TimeoutOff = false;
                                }
                                else
                                {
                                    m_Comp_CommonData.etherData.Timeout = "0";
                                    m_Comp_CommonData.etherData.TimeoutOff = true;
                                    m_Comp_CommonData.etherData.TimeoutOn = false;
                                }

                                // Minutes at 77–78 and seconds at 79–80, both decimal.
                                m_Comp_CommonData.etherData.Timeout_Min = Convert.ToInt32(kalst[0].ToString().Substring(77, 2), 10);
                                m_Comp_CommonData.etherData.Timeout_Sec = Convert.ToInt32(kalst[0].ToString().Substring(79, 2), 10);

                                // The project name, 50 characters from 81 with NUL removed, is
                                // only read when the record goes past position 80.
                                if (kalst[0].ToString().Length > 81)
                                {
                                    m_Comp_CommonData.etherData.ProjectName = kalst[0].ToString().Substring(81, 50).Replace("\0", "");
                                }

                                if (kalst.Count > 2)
                                {
                                    // Item 1 is not read. Item 2, when present, holds five
                                    // three-digit hex values for the cycle settings, each in
                                    // hundredths. "064" is 100; it is passed through its decimal
                                    // text to Ex_France.TryParseFloat and stored as 1.0. A failed
                                    // parse leaves that setting unchanged.
                                    int i = Convert.ToInt32(kalst[2].ToString().Substring(0, 3), 16);
                                    if(Ex_France.TryParseFloat(i.ToString(), out double output))
                                    {
                                        m_Comp_CommonData.cycleData.Timer = output / 100;
                                    }

                                    i = Convert.ToInt32(kalst[2].ToString().Substring(3, 3), 16);
                                    if (Ex_France.TryParseFloat(i.ToString(), out output))
                                    {
                                        m_Comp_CommonData.cycleData.Counter = output / 100;
                                    }

                                    i = Convert.ToInt32(kalst[2].ToString().Substring(6, 3), 16);
                                    if (Ex_France.TryParseFloat(i.ToString(), out output))
                                    {
                                        m_Comp_CommonData.cycleData.Serial = output / 100;
                                    }

                                    i = Convert.ToInt32(kalst[2].ToString().Substring(9, 3), 16);
                                    if (Ex_France.TryParseFloat(i.ToString(), out output))
                                    {
                                        m_Comp_CommonData.cycleData.Barcode = output / 100;
                                    }

                                    i = Convert.ToInt32(kalst[2].ToString().Substring(12, 3), 16);
                                    if (Ex_France.TryParseFloat(i.ToString(), out output))
                                    {
                                        m_Comp_CommonData.cycleData.SD = output / 100;
                                    }
                                }

                                if (1.3 <= Common.g_FileVersion_double)
                                {
                                    // From 1.3, item 3 gives the keyboard layout digit and item 4
                                    // the IP restriction settings, so both items must exist for
                                    // such files.
                                    m_Comp_CommonData.barcodeData.Keybord_Layout = Convert.ToInt32(kalst[3].ToString().Substring(0, 1), 16);

                                    // Enable and mode are single decimal digits at 0 and 1.
                                    m_Comp_CommonData.etherData.IpLimit_Ene = Convert.ToInt32(kalst[4].ToString().Substring(0, 1));
                                    m_Comp_CommonData.etherData.IpLimit_Mode = Convert.ToInt32(kalst[4].ToString().Substring(1, 1));
                                    for (int i = 0; i < m_CommonData.etherData.IpLimit.Count; i++)
                                    {
                                        // Each IpLimit entry is 12 decimal digits starting at 2 +
                                        // i*12, three per octet. The entry count comes from
                                        // m_CommonData.etherData.IpLimit, while the values are
                                        // written to m_Comp_CommonData.
                                        m_Comp_CommonData.etherData.IpLimit[i].Ip1 = Convert.ToInt32(kalst[4].ToString().Substring(2 + i * 12, 3));
                                        m_Comp_CommonData.etherData.IpLimit[i].Ip2 = Convert.ToInt32(kalst[4].ToString().Substring(5 + i * 12, 3));
                                        m_Comp_CommonData.etherData.IpLimit[i].Ip3 = Convert.ToInt32(kalst[4].ToString().Substring(8 + i * 12, 3));
                                        m_Comp_CommonData.etherData.IpLimit[i].Ip4 = Convert.ToInt32(kalst[4].ToString().Substring(11 + i * 12, 3));
                                    }

                                    for (int i = 0; i < m_CommonData.etherData.IpScope.Count; i++)
                                    {
                                        // IpScope entries use the same 12-digit form, starting at
                                        // 26 + i*12, with their count taken from
                                        // m_CommonData.etherData.IpScope.
                                        m_Comp_CommonData.etherData.IpScope[i].Ip1 = Convert.ToInt32(kalst[4].ToString().Substring(26 + i * 12, 3));
                                        m_Comp_CommonData.etherData.IpScope[i].Ip2 = Convert.ToInt32(kalst[4].ToString().Substring(29 + i * 12, 3));
                                        m_Comp_CommonData.etherData.IpScope[i].Ip3 = Convert.ToInt32(kalst[4].ToString().Substring(32 + i * 12, 3));
                                        m_Comp_CommonData.etherData.IpScope[i].Ip4 = Convert.ToInt32(kalst[4].ToString().Substring(35 + i * 12, 3));
                                    }
                                }
                            }
                            break;
                        case Common.PrjFileItem_PROGRAM.Non:
                            {
                                // An unknown header only marks the file. No body is read for it,
                                // so after the trailing ReadLine below, the line that follows is
                                // examined as the next header.
                                isOK = false;
                            }
                            break;
                        default:
                            break;
                    }

                    // One line is discarded after every section, known or not, before the next
                    // header is read. For an unknown header this is simply the next line of the
                    // file.
                    sr.ReadLine();

                    count++;
                }

                if (isOK == false)
                {
                    // When any header was unknown and picFilePass is not empty, the method returns
                    // false without a message; the finally block still closes the reader.
                    if (picFilePass != "")
                    {
                        return false;
                    }
                    else
                    {

                        // Otherwise the damaged-file message from the resources is shown, and the
                        // method still goes on to return true.
                        MessageBox_Ex_Window(0, 0, this.FindResource("ファイル破損").ToString());
                    }
                }
                // Reached after the loop and the damaged-file check, so a file with unknown
                // headers still counts as read here unless the early return above was taken.
                bRtn = true;
            }
            catch (Exception ex)
            {
                // Any exception from any section lands here. The message is written to the console
                // and false is returned, with whatever was assigned before the failure left in
                // place.
                bRtn = false;
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs on every exit, including the early return, so the reader passed in is
                // always closed once this method finishes.
                if (sr != null)
                    sr.Close();
            }

            return bRtn;
        }

    }
}
