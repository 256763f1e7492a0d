/*
 * Reads log-output records, given as strings of hex digits, into shared program and log-setting
 * data, and resets that data to defaults. CommandRead_Log_pro decodes one fixed-position record
 * into two condition items, a connector and a byte count. CommandRead_Log_item moves a running
 * character index across the signal groups and hands each group to LogSeetingIn_IN, which turns
 * each hex digit into four selection flags. ItemSetting_ON translates the record's type codes into
 * SignalType values, and the matching signal tables in m_CommonData supply the display names. The
 * read methods write into m_Comp_CommonData, while the clear methods reset m_CommonData;
 * ProgramClear_Log rebuilds the log settings through LogSettingClear before it refreshes the first
 * child of LogPanel.
 */
using System.Globalization;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;


namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// プログラム情報ロード（動作関連）
        /// </summary>
        public static bool CommandRead_Log_pro(string strCut)
        {
            // Decodes one record into the log program t and the log parameters t2, both taken from
            // m_Comp_CommonData and changed in place. Each field is read by character position
            // through stringCut and parsed as hexadecimal. A field that fails to parse becomes 0,
            // because int.TryParse zeroes its out value on failure. An exception, such as an id
            // beyond a signal table, is printed to the console and makes the method return false,
            // while the fields assigned before it keep their new values.
            ProgramData t = m_Comp_CommonData.logOutProgram;
            LogParaData t2 = m_Comp_CommonData.LogParaData;
            int nResult = 0;
            // result becomes true only as the last step of the try block, so any exception leaves
            // it false.
            bool result = false;
            try
            {
                //チェック
                int.TryParse(stringCut(5, 5, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                // Convert.ToBoolean on an int gives true for any nonzero value: digits 1 to F
                // enable the program, while 0 or an unparsable digit disables it.
                t.Enable = Convert.ToBoolean(nResult);//onoff
                // q collects the first condition item. A new SelectedItem is built for every slot
                // below, so each slot of t holds its own object.
                SelectedItem q = new SelectedItem();
                int.TryParse(stringCut(6, 7, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                // The two-digit type code goes through ItemSetting_ON. A code that ItemSetting_ON
                // does not list yields 0, not an error.
                q.nType = ItemSetting_ON(nResult); //signalType
                int.TryParse(stringCut(8, 11, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                // The four-digit number goes through NoCheck before the branches below use it as
                // an index into the signal tables.
                q.nID = NoCheck(nResult); //No
                // For the elapsed-time type the record carries a value instead of a one-digit data
                // field. Positions 13-16 hold ten times the value, 17 holds a type and 18-20 hold
                // an id; position 12 is not read in this branch.
                if (q.nType == (int)SignalType.StartUpTime)//起動後の経過時間
                {
                    SignalItem s = new SignalItem();
                    // m_CommonData.selItemOnItem1 here is a name list indexed by type, not the
                    // slot being filled. The display name is its first entry for StartUpTime, and
                    // nID is not used as a table index.
                    s.strName = m_CommonData.selItemOnItem1[(int)SignalType.StartUpTime].strName[0];
                    q.signalitem = s;
                    ValueData_DirectOrHensu ChangeTime = new ValueData_DirectOrHensu();
                    int.TryParse(stringCut(13, 16, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                    // Dividing by 10d keeps one decimal place. Hex 007B is 123 and gives 12.3; hex
                    // 0064 is 100 and gives 10.
                    ChangeTime.Value = (nResult / 10d);
                    // Digit counts the characters after the first character of D_DP in the value's
                    // text. 12.3 splits into "12" and "3", which gives 1; 10 has no fractional
                    // part, so the split gives one piece and Digit is not assigned. ToString uses
                    // the current culture, so the split finds a separator only when that culture
                    // writes D_DP[0] as its decimal separator.
                    string[] arrString = ChangeTime.Value.ToString().Split(Convert.ToChar(m_CommonData.D_DP[0]));
                    if (arrString.Length > 1)
                    {
                        ChangeTime.Digit = arrString[1].Length;
                    }
                    int.TryParse(stringCut(17, 17, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                    ChangeTime.Type = nResult;
                    int.TryParse(stringCut(18, 20, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                    // The id at 18-20 and the type at 17 describe where the time value comes from,
                    // next to the direct value parsed above.
                    ChangeTime.Id = NoCheck(nResult); //data
                    // In this branch nData holds a ValueData_DirectOrHensu, and in the other
                    // branch it holds a plain int, so what nData contains depends on nType.
                    q.nData = ChangeTime;
                }
                else
                {
                    // Only the single digit at 12 is taken as data here, a value from 0 to 15;
                    // positions 13 to 20 are not read in this branch.
                    nResult = 0;
                    int.TryParse(stringCut(12, 12, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                    q.nData = nResult; //data
                    // The id picks the entry with that index from the signal table for the type.
                    // An id outside that table throws, and the whole read returns false.
                    if (q.nType == (int)SignalType.IN)
                    {
                        q.signalitem = m_CommonData.signalIN[q.nID];
                    }
                    else if (q.nType == (int)SignalType.OUT)
                    {
                        q.signalitem = m_CommonData.signalOUT[q.nID];
                    }
                    else if (q.nType == (int)SignalType.FLAG)
                    {
                        q.signalitem = m_CommonData.signalFLAG[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Multi)
                    {
                        q.signalitem = m_CommonData.signalMulti[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Ether)
                    {
                        q.signalitem = m_CommonData.signalETHER[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Serial)
                    {
                        q.signalitem = m_CommonData.signalSERIAL[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Counter)
                    {
                        q.signalitem = m_CommonData.signalCOUNTER[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Timer)
                    {
                        q.signalitem = m_CommonData.signalTIMER[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Free)
                    {
                        q.signalitem = m_CommonData.signalFREE[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Text)
                    {
                        // The Text type reads from signalTP.
                        q.signalitem = m_CommonData.signalTP[q.nID];
                    }
                    else if (q.nType == (int)SignalType.RTC)
                    {
                        // The RTC type reads from signalJIKOKU.
                        q.signalitem = m_CommonData.signalJIKOKU[q.nID];
                    }
                    else if (q.nType == (int)SignalType.CPUError)
                    {
                        // The CPU state types and Nothing have no signal table. A fresh SignalItem
                        // carries only the first name listed for that type in selItemOnItem1.
                        SignalItem s = new SignalItem();
                        s.strName = m_CommonData.selItemOnItem1[(int)SignalType.CPUError].strName[0];
                        q.signalitem = s;
                    }
                    else if (q.nType == (int)SignalType.CPUWarm)
                    {
                        SignalItem s = new SignalItem();
                        s.strName = m_CommonData.selItemOnItem1[(int)SignalType.CPUWarm].strName[0];
                        // CPUWarm and CPURun replace the parsed id with 1, so the record's number
                        // field has no effect for them.
                        q.nID = 1;
                        q.signalitem = s;
                    }
                    else if (q.nType == (int)SignalType.CPURun)
                    {
                        SignalItem s = new SignalItem();
                        s.strName = m_CommonData.selItemOnItem1[(int)SignalType.CPURun].strName[0];
                        q.nID = 1;
                        q.signalitem = s;
                    }
                    else if (q.nType == (int)SignalType.Nothing)
                    {
                        SignalItem s = new SignalItem();
                        s.strName = m_CommonData.selItemOnItem1[(int)SignalType.Nothing].strName[0];
                        q.signalitem = s;
                    }
                }
                // A type that ItemSetting_ON can return but that no branch handles, such as Error
                // or Hash, leaves signalitem unassigned by this method.
                t.selItemOnItem1 = q;
                // q is given a new object rather than cleared, so t.selItemOnItem1 keeps pointing
                // at the finished first item.
                q = new SelectedItem();
                int.TryParse(stringCut(21, 21, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                // The connector digit at 21 is stored raw, without ItemSetting_ON, so this nType
                // uses the record's own numbering and not the SignalType mapping.
                q.nType = nResult; //connect1
                // The connector is a SelectedItem with only nType set; its id, data and signalitem
                // are not assigned here.
                t.selItemOnConnect = q;
                q = new SelectedItem();
                int.TryParse(stringCut(22, 23, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                // The second item repeats the first item's layout shifted by 16 positions: type
                // 22-23, id 24-27, data 28, time 29-32, time type 33 and time id 34-36.
                q.nType = ItemSetting_ON(nResult); //signalType2
                int.TryParse(stringCut(24, 27, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                q.nID = NoCheck(nResult); //No2
                if (q.nType == (int)SignalType.StartUpTime)//起動後の経過時間
                {
                    SignalItem s = new SignalItem();
                    // As for the first item, the name comes from the StartUpTime entry of the name
                    // list, and the id is not used as a table index.
                    s.strName = m_CommonData.selItemOnItem1[(int)SignalType.StartUpTime].strName[0];
                    q.signalitem = s;
                    ValueData_DirectOrHensu ChangeTime = new ValueData_DirectOrHensu();
                    int.TryParse(stringCut(29, 32, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                    // The same scaling applies as for the first item: hex 0019 is 25 and gives
                    // 2.5, so Digit becomes 1.
                    ChangeTime.Value = (nResult / 10d);
                    string[] arrString = ChangeTime.Value.ToString().Split(Convert.ToChar(m_CommonData.D_DP[0]));
                    if (arrString.Length > 1)
                    {
                        ChangeTime.Digit = arrString[1].Length;
                    }
                    int.TryParse(stringCut(33, 33, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                    ChangeTime.Type = nResult;
                    int.TryParse(stringCut(34, 36, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                    ChangeTime.Id = NoCheck(nResult); //data
                    q.nData = ChangeTime;
                }
                else
                {
                    nResult = 0;
                    // The data digit for the second item is one hex digit from 0 to 15.
                    int.TryParse(stringCut(28, 28, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                    q.nData = nResult; //data
                    if (q.nType == (int)SignalType.IN)
                    {
                        // The same table lookups as for the first item follow. An id outside the
                        // table throws and ends the read with item 1 and the connector already
                        // replaced.
                        q.signalitem = m_CommonData.signalIN[q.nID];
                    }
                    else if (q.nType == (int)SignalType.OUT)
                    {
                        q.signalitem = m_CommonData.signalOUT[q.nID];
                    }
                    else if (q.nType == (int)SignalType.FLAG)
                    {
                        q.signalitem = m_CommonData.signalFLAG[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Multi)
                    {
                        q.signalitem = m_CommonData.signalMulti[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Ether)
                    {
                        q.signalitem = m_CommonData.signalETHER[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Serial)
                    {
                        q.signalitem = m_CommonData.signalSERIAL[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Counter)
                    {
                        q.signalitem = m_CommonData.signalCOUNTER[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Timer)
                    {
                        q.signalitem = m_CommonData.signalTIMER[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Free)
                    {
                        q.signalitem = m_CommonData.signalFREE[q.nID];
                    }
                    else if (q.nType == (int)SignalType.Text)
                    {
                        q.signalitem = m_CommonData.signalTP[q.nID];
                    }
                    else if (q.nType == (int)SignalType.RTC)
                    {
                        q.signalitem = m_CommonData.signalJIKOKU[q.nID];
                    }
                    else if (q.nType == (int)SignalType.CPUError)
                    {
                        SignalItem s = new SignalItem();
                        s.strName = m_CommonData.selItemOnItem1[(int)SignalType.CPUError].strName[0];
                        q.signalitem = s;
                    }
                    else if (q.nType == (int)SignalType.CPUWarm)
                    {
                        SignalItem s = new SignalItem();
                        s.strName = m_CommonData.selItemOnItem1[(int)SignalType.CPUWarm].strName[0];
                        // The parsed second id is replaced by 1 here as well.
                        q.nID = 1;
                        q.signalitem = s;
                    }
                    else if (q.nType == (int)SignalType.CPURun)
                    {
                        SignalItem s = new SignalItem();
                        s.strName = m_CommonData.selItemOnItem1[(int)SignalType.CPURun].strName[0];
                        q.nID = 1;
                        q.signalitem = s;
                    }
                    else if (q.nType == (int)SignalType.Nothing)
                    {
                        SignalItem s = new SignalItem();
                        s.strName = m_CommonData.selItemOnItem1[(int)SignalType.Nothing].strName[0];
                        q.signalitem = s;
                    }
                }
                // Positions 37-40 give the byte count. It is written to t2 only after both items
                // have parsed, so a failure in the second item leaves the earlier Byte in place.
                int.TryParse(stringCut(37, 40, strCut), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                t2.Byte = nResult;

                // The second item is attached last. If its lookup throws, selItemOnItem2 keeps its
                // old object, while Enable, item 1 and the connector already hold new values.
                t.selItemOnItem2 = q;
                result = true;
            }
            catch (Exception e)
            {
                // Errors are only printed; the caller learns of a failure through the false
                // result.
                Console.WriteLine(e.Message);
            }
            return result;
        }

        /// <summary>
        /// プログラム情報ロード
        /// </summary>
        public static bool CommandRead_Log_item(string strCut, int Comp_Mode)
        {
            // Reads the selection bits of every log-setting group from one record into
            // m_Comp_CommonData.logOutSettingData. The groups follow each other in a fixed order
            // from character 5. The layout after the serial group depends on the version: 1.3 and
            // later put a free-text flag before the barcode groups. Returns false if any read
            // throws; groups read before the failure stay updated.
            bool result = false;

            // version stays 0 for any mode other than CT or File, which selects the older layout
            // below.
            double version = 0;
            if (Comp_Mode == (int)EditMode.CT)
            {
                // In CT mode, the first entry of g_CTVer decides the layout; in File mode, the
                // file version does.
                version = Common.g_CTVer[0];
            }
            else if (Comp_Mode == (int)EditMode.File)
            {
                version = Common.g_FileVersion_double;
            }

            LogOutSettingData t = m_Comp_CommonData.logOutSettingData;
            // i is the running character index, and each group starts where the previous one
            // ended. The call order IN, OUT, FLAG, MULTI, FREE, text, Ethernet, timer, counter,
            // serial has to match the record; swapping two calls shifts every later group.
            int i = 5;

            int nResult = 0;
            try
            {
                //IN
                LogSeetingIn_IN(i, strCut, t.signalIN);
                // The index moves by the group's length divided by 4 with integer division, one
                // hex digit per four entries: 64 entries move it by 16.
                i = i + (t.signalIN.Length / 4);

                //OUT
                LogSeetingIn_IN(i, strCut, t.signalOUT);
                i = i + (t.signalOUT.Length / 4);

                //FLAG
                LogSeetingIn_IN(i, strCut, t.signalFLAG);
                i = i + (t.signalFLAG.Length / 4);

                //MULTI
                LogSeetingIn_IN(i, strCut, t.signalMulti);
                i = i + (t.signalMulti.Length / 4);

                //FREE
                LogSeetingIn_IN(i, strCut, t.signalFREE);
                i = i + (t.signalFREE.Length / 4);

                //テキストデータ
                LogSeetingIn_IN(i, strCut, t.signalTP);
                i = i + (t.signalTP.Length / 4);

                //イーサネット
                LogSeetingIn_IN(i, strCut, t.signalETHER);
                i = i + (t.signalETHER.Length / 4);

                //タイマー
                LogSeetingIn_IN(i, strCut, t.signalTIMER);
                i = i + (t.signalTIMER.Length / 4);

                //カウンター
                LogSeetingIn_IN(i, strCut, t.signalCOUNTER);
                // The counter group is the last one read before the serial area.
                i = i + (t.signalCOUNTER.Length / 4);

                //シリアル
                LogSeetingIn_IN(i, strCut, t.signalSERIAL);

                //多言語化対応
                if (version >= 1.3)
                {
                    // The serial area takes a fixed 256-entry slot whatever the array's length.
                    // The two steps add serial.Length/4 + 1 and then (256 - serial.Length)/4 - 1.
                    // With 32 serial entries that is 9 + 55 = 64 characters from the serial start,
                    // so the free-text digit sits right after the slot.
                    i = i + (t.signalSERIAL.Length / 4) + 1;
                    i = i + ((256 - t.signalSERIAL.Length) / 4) - 1; //端数処理

                    // 自由テキスト「表示」
                    int.TryParse(strCut[i].ToString(), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                    // Only bit 0 is used. The free-text setting is held in its first entry alone,
                    // and the other three bits of the digit are ignored.
                    if ((nResult & 1) > 0)//1byteにつき4個,左詰め
                    {
                        t.signalFREETEXT[0].Selected = true;
                    }
                    else
                    {
                        t.signalFREETEXT[0].Selected = false;
                    }
                    // One character is used by the free-text flag, so the barcode digits start 65
                    // characters after the serial start.
                    i++;

                    //バーコード
                    LogSeetingIn_IN(i, strCut, t.signalBARCODE);
                    // The barcode group is given one character here, so the barcode text group
                    // starts 66 characters after the serial start.
                    i++;

                    //自由テキスト
                    LogSeetingIn_IN(i, strCut, t.signalBARCODETEXT);

                }
                else
                {
                    // Older layout: the padding step has no -1. With 32 serial entries, i ends 9 +
                    // 56 = 65 characters after the serial start, the same place where the newer
                    // layout puts its barcode digit.
                    i = i + (t.signalSERIAL.Length / 4) + 1;
                    i = i + ((256 - t.signalSERIAL.Length) / 4); //端数処理

                    //バーコード
                    int.TryParse(strCut[i].ToString(), System.Globalization.NumberStyles.HexNumber, null, out nResult);
                    // Only bit 0 is read here, into the first barcode entry. Later barcode entries
                    // keep their previous values, and the free-text entry is not touched in this
                    // layout.
                    if ((nResult & 1) > 0)//1byteにつき4個,左詰め
                    {
                        t.signalBARCODE[0].Selected = true;
                    }
                    else
                    {
                        t.signalBARCODE[0].Selected = false;
                    }
                    // Barcode text follows 66 characters after the serial start, the same position
                    // as in the newer layout.
                    i++;

                    //自由テキスト
                    LogSeetingIn_IN(i, strCut, t.signalBARCODETEXT);
                }

                result = true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return result;
        }

        /// <summary>
        /// ブロック情報(ログ情報)
        /// </summary>
        private static void LogSeetingIn_IN(int nStartNo, string str, ListViewItems[] Data)
        {
            // Turns hex digits starting at nStartNo into Selected flags, four entries per digit,
            // with bit 0 for the lowest entry. Digit A (binary 1010) sets entries 0 and 2 to false
            // and entries 1 and 3 to true. The string is not changed; only the Selected field of
            // each entry is written.
            int n = nStartNo;
            int nResult = 0;
            int nDataSet = 0;
            int nLoop;
            // nLoop is Length/4 rounded up: 8 entries read 2 digits and 10 entries read 3. An
            // empty array reads nothing.
            if (Data.Length % 4 == 0)//データバイト数を4で割る
            {
                nLoop = Data.Length / 4;
            }
            else
            {
                nLoop = (Data.Length / 4) + 1;//自動端数切り上げ
            }
            for (int k = 0; k < nLoop; k++)
            {
                if (nDataSet < Data.Length)
                {
                    // int.Parse throws on a character that is not a hex digit, and str[n + k]
                    // throws past the end of the string. Both exceptions reach the calling
                    // method's catch and make it return false.
                    nResult = int.Parse(str[n + k].ToString(), System.Globalization.NumberStyles.HexNumber);
                    for (int j = 0; j < 4; j++)
                    {
                        // Skips bits past the end of Data in the last digit. With 10 entries, bits
                        // 2 and 3 of the third digit are ignored, and nDataSet still counts them.
                        if (Data.Length > nDataSet)
                        {
                            if ((nResult & (1 << j)) > 0)
                            {
                                Data[nDataSet].Selected = true;
                            }
                            else
                            {
                                Data[nDataSet].Selected = false;
                            }
                        }
                        nDataSet++;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a record type code to a SignalType value. Codes without a case (0, 15 to 21 and any
        /// code above 36) return 0. The mapping follows no offset, for example 4 is Ether and 6 is
        /// Multi, so each code has to be listed on its own.
        /// </summary>
        internal static int ItemSetting_ON(int nNum)
        {
            int nResult = 0;
            switch (nNum)
            {
                case 1://入力
                    nResult = (int)SignalType.IN;
                    break;
                case 2://出力
                    nResult = (int)SignalType.OUT;
                    break;
                case 3://Flag
                    nResult = (int)SignalType.FLAG;
                    break;
                case 11:
                    nResult = (int)SignalType.CPUWarm;
                    break;
                case 12:
                    nResult = (int)SignalType.CPURun;
                    break;
                case 4:
                    nResult = (int)SignalType.Ether;
                    break;
                case 6:
                    nResult = (int)SignalType.Multi;
                    break;
                case 8:
                    nResult = (int)SignalType.Timer;
                    break;
                case 9:
                    nResult = (int)SignalType.Counter;
                    break;
                case 7:
                    nResult = (int)SignalType.Free;
                    break;
                case 10:
                    nResult = (int)SignalType.Serial;
                    break;
                case 5:
                    nResult = (int)SignalType.Text;
                    break;
                case 14://Rtc
                    nResult = (int)SignalType.RTC;
                    break;
                case 28:
                    nResult = (int)SignalType.Serial_Other;
                    break;
                case 13://システムエラー
                    nResult = (int)SignalType.Error;
                    break;
                case 22:
                    nResult = (int)SignalType.StartUpTime;
                    break;
                case 23:
                    nResult = (int)SignalType.CPUError;
                    break;
                case 24://コンパイラバージョン
                    nResult = (int)SignalType.CompileVer;
                    break;
                case 26://データ集計時間
                    nResult = (int)SignalType.DataAggregationTime;
                    break;
                case 25:
                    nResult = (int)SignalType.CompileTime;
                    break;
                case 32:
                    nResult = (int)SignalType.MasterId;
                    break;
                case 35://CPU処理時間
                    nResult = (int)SignalType.CPUTIMER;
                    break;
                case 33://エリア書込み回数
                    nResult = (int)SignalType.NandWorkSize;
                    break;
                case 27://シリアル番号
                    nResult = (int)SignalType.Hash;
                    break;
                case 29://SIOXタイプ
                    nResult = (int)SignalType.SIOXType;
                    break;
                case 36://左2バイト検索対象
                    nResult = (int)SignalType.Hash2nd;
                    break;
                case 30://変換時間
                    nResult = (int)SignalType.ConvertTime;
                    break;
                case 31://コンパイルサイズ
                    nResult = (int)SignalType.SCPUFlashSize;
                    break;
                case 34://検索対象フラグ
                    nResult = (int)SignalType.STFTarget;
                    break;
            }
            return nResult;
        }

        /// <summary>
        /// Returns a new SignalItem that holds only the strName of the table entry for nType and
        /// nID; the entry's other fields are not carried over. A type without a branch returns an
        /// empty new SignalItem. An nID outside the table throws, since nothing here catches it.
        /// </summary>
        public static SignalItem OnConditionLabel(int nType, int nID)
        {
            SignalItem result = new SignalItem();

            if (nType == (int)SignalType.IN)
            {
                result = new SignalItem { strName = m_CommonData.signalIN[nID].strName };
            }
            else if (nType == (int)SignalType.OUT)
            {
                result = new SignalItem { strName = m_CommonData.signalOUT[nID].strName };
            }
            else if (nType == (int)SignalType.FLAG)
            {
                result = new SignalItem { strName = m_CommonData.signalFLAG[nID].strName };
            }
            else if (nType == (int)SignalType.Multi)
            {
                result = new SignalItem { strName = m_CommonData.signalMulti[nID].strName };
            }
            else if (nType == (int)SignalType.Ether)
            {
                result = new SignalItem { strName = m_CommonData.signalETHER[nID].strName };
            }
            else if (nType == (int)SignalType.Serial)
            {
                result = new SignalItem { strName = m_CommonData.signalSERIAL[nID].strName };
            }
            else if (nType == (int)SignalType.Counter)
            {
                result = new SignalItem { strName = m_CommonData.signalCOUNTER[nID].strName };
            }
            else if (nType == (int)SignalType.Timer)
            {
                result = new SignalItem { strName = m_CommonData.signalTIMER[nID].strName };
            }
            else if (nType == (int)SignalType.Free)
            {
                result = new SignalItem { strName = m_CommonData.signalFREE[nID].strName };
            }
            else if (nType == (int)SignalType.Text)
            {
                result = new SignalItem { strName = m_CommonData.signalTP[nID].strName };
            }
            else if (nType == (int)SignalType.RTC)
            {
                result = new SignalItem { strName = m_CommonData.signalJIKOKU[nID].strName };
            }
            else if (nType == (int)SignalType.Nothing)
            {
                // Nothing has no table, so its name is the first name listed for it in
                // selItemOnItem1, and nID is not used.
                result = new SignalItem { strName = m_CommonData.selItemOnItem1[(int)SignalType.Nothing].strName[0] };
            }

            return result;
        }


        /// <summary>
        /// Maps codes 1-3 to indices 0-2. Any other code also gives 0, so an unknown code cannot be
        /// told apart from code 1.
        /// </summary>
        private static int ItemSetting_Situation(int nNum)
        {
            int nResult = 0;
            switch (nNum)
            {
                case 1://条件状態1
                    nResult = 0;
                    break;
                case 2://条件状態2
                    nResult = 1;
                    break;
                case 3://条件状態3
                    nResult = 2;
                    break;
            }
            return nResult;
        }

        /// <summary>
        /// Uses the same mapping as ItemSetting_Situation: 1-3 give 0-2, and anything else gives 0.
        /// </summary>
        private static int ItemSetting_WaitTime(int nNum)
        {
            int nResult = 0;
            switch (nNum)
            {
                case 1://状態1
                    nResult = 0;
                    break;
                case 2://状態2
                    nResult = 1;
                    break;
                case 3://状態3
                    nResult = 2;
                    break;
            }
            return nResult;
        }

        /// <summary>
        /// Maps a record code to a plain index. Unlisted codes, such as 0, 8 or 22, give 0. Codes
        /// 5, 6 and 14 map to themselves, and the rest are remapped, for example 21 to 1 and 28 to
        /// 15.
        /// </summary>
        private static int ItemSetting_OFF(int nNum)
        {
            int nResult = 0;
            switch (nNum)
            {
                case 1://入力
                    nResult = 2;
                    break;
                case 2://出力
                    nResult = 3;
                    break;
                case 3://Flag
                    nResult = 4;
                    break;
                case 11://CPURun
                    nResult = 8;
                    break;
                case 4://マルチ
                    nResult = 12;
                    break;
                case 6://テキスト
                    nResult = 6;
                    break;
                case 7://タイマー
                    nResult = 13;
                    break;
                case 5://イーサネット
                    nResult = 5;
                    break;
                case 14://シリアル
                    nResult = 14;
                    break;
                case 28://RTC
                    nResult = 15;
                    break;
                case 16://起動後の経過時間
                    nResult = 9;
                    break;
                case 17://自動時刻シミュレート
                    nResult = 10;
                    break;
                case 18://システム、フリーエリア
                    nResult = 11;
                    break;
                case 19://ライセンス情報
                    nResult = 16;
                    break;
                case 20://システム処理
                    nResult = 17;
                    break;
                case 21://条件
                    nResult = 1;
                    break;
            }
            return nResult;
        }

        /// <summary>
        /// プログラムを初期化する
        /// </summary>
        public void ProgramClear()
        {
            // Walks OUT_NUM + FLAG_NUM rows as one range. A j below OUT_NUM picks an output row,
            // and the rest pick flag row j - OUT_NUM. For example, if OUT_NUM were 16, the step j
            // = 20 would clear flag row 4.
            for (int j = 0; j < CommonData.OUT_NUM + CommonData.FLAG_NUM; j++)//プログラム情報がないとき初期化
            {
                // The loop edits the existing objects held in the common data.
                ProgramData programRow;
                if (j < CommonData.OUT_NUM)
                {
                    programRow = m_CommonData.programOutData[j];
                }
                else
                {
                    programRow = m_CommonData.programFlgData[j - CommonData.OUT_NUM];
                }

                programRow.SelColorClear();
                programRow.Enable = false;
                // Every slot gets a separate SelectedItem, so editing one slot later does not
                // change another slot.
                SelectedItem item = new SelectedItem();
                item.nType = (int)SignalType.Nothing;
                programRow.selItemOnItem1 = item;
                item = new SelectedItem();
                item.nType = (int)SignalType.Nothing;
                programRow.selItemOnItem2 = item;
                item = new SelectedItem();
                item.nType = (int)SignalType.Nothing;
                programRow.selItemOnSwitch1 = item;
                item = new SelectedItem();
                item.nType = (int)SignalType.Nothing;
                programRow.selItemOnSwitch2 = item;
                item = new SelectedItem();
                item.nType = (int)SignalType.Nothing;
                programRow.selItemOnConnect = item;
                item = new SelectedItem();
                item.nType = (int)SignalType.Nothing;
                programRow.selItemOnSituation = item;
                item = new SelectedItem();
                item.nType = (int)SignalType.Nothing;
                programRow.selItemOnTime = item;
                // The first off-condition is the one slot not left as Nothing. It gets type IN
                // with id 1, data OUTPattern.Off, and the first name of entry 1 in
                // selItemOffItem1.
                item = new SelectedItem();
                item.nType = (int)SignalType.IN;
                SignalItem s = new SignalItem();
                s.strName = m_CommonData.selItemOffItem1[1].strName[0];
                item.signalitem = s;
                item.nID = 1;
                item.nData = (int)OUTPattern.Off;
                programRow.selItemOffItem1 = item;
                item = new SelectedItem();
                item.nType = (int)SignalType.Nothing;
                programRow.selItemOffItem2 = item;
                item = new SelectedItem();
                item.nType = (int)SignalType.Nothing;
                programRow.selItemOffSwitch1 = item;
                item = new SelectedItem();
                item.nType = (int)SignalType.Nothing;
                programRow.selItemOffSwitch2 = item;
                item = new SelectedItem();
                item.nType = (int)SignalType.Nothing;
                programRow.selItemOffConnect = item;
                item = new SelectedItem();
                item.nType = (int)SignalType.Nothing;
                programRow.selItemOnOffPattern = item;
                // Time and count defaults: dTime1 is 0, while dTime2, dTime3 and nCountNum are 1,
                // each with Type 0.
                ValueData_DirectOrHensu nData = new ValueData_DirectOrHensu();
                nData.Type = 0;
                nData.Value = 0;
                programRow.dTime1 = nData;
                nData = new ValueData_DirectOrHensu();
                nData.Type = 0;
                nData.Value = 1;
                programRow.dTime2 = nData;
                nData = new ValueData_DirectOrHensu();
                nData.Type = 0;
                nData.Value = 1;
                programRow.dTime3 = nData;
                nData = new ValueData_DirectOrHensu();
                nData.Type = 0;
                nData.Value = 1;
                programRow.nCountNum = nData;

            }
        }

        //プログラム情報がないとき初期化
        private void ProgramClear_Log()
        {
            // Resets m_CommonData.logOutProgram. Unlike ProgramClear, the slots get SelectedItem
            // objects with no nType set here, and the time and count values keep their constructor
            // defaults.
            ProgramData programRow = m_CommonData.logOutProgram;
            programRow.Enable = false;
            programRow.selItemOnItem1 = new SelectedItem();
            programRow.selItemOnItem2 = new SelectedItem();
            programRow.selItemOnSwitch1 = new SelectedItem();
            programRow.selItemOnSwitch2 = new SelectedItem();
            programRow.selItemOnConnect = new SelectedItem();
            programRow.selItemOnSituation = new SelectedItem();
            programRow.selItemOnTime = new SelectedItem();
            programRow.selItemOffItem1 = new SelectedItem();
            programRow.selItemOffItem1 = new SelectedItem();
            programRow.selItemOffItem2 = new SelectedItem();
            programRow.selItemOffSwitch1 = new SelectedItem();
            programRow.selItemOffConnect = new SelectedItem();
            programRow.selItemOffSwitch2 = new SelectedItem();
            programRow.selItemOnOffPattern = new SelectedItem();
            programRow.dTime1 = new ValueData_DirectOrHensu();
            programRow.dTime2 = new ValueData_DirectOrHensu();
            programRow.dTime3 = new ValueData_DirectOrHensu();
            programRow.nCountNum = new ValueData_DirectOrHensu();

            // The eight cells of the log row get a gray (200, 200, 200) border, one unit thick on
            // every side.
            programRow.Sel01_1_01.BorderColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 200, 200));
            programRow.Sel01_1_01.BorderThick = new System.Windows.Thickness(1, 1, 1, 1);
            programRow.Sel01_2_01.BorderColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 200, 200));
            programRow.Sel01_2_01.BorderThick = new System.Windows.Thickness(1, 1, 1, 1);
            programRow.Sel01_3_01.BorderColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 200, 200));
            programRow.Sel01_3_01.BorderThick = new System.Windows.Thickness(1, 1, 1, 1);
            programRow.Sel01_8_01.BorderColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 200, 200));
            programRow.Sel01_8_01.BorderThick = new System.Windows.Thickness(1, 1, 1, 1);
            programRow.Sel01_4_01.BorderColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 200, 200));
            programRow.Sel01_4_01.BorderThick = new System.Windows.Thickness(1, 1, 1, 1);
            programRow.Sel01_5_01.BorderColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 200, 200));
            programRow.Sel01_5_01.BorderThick = new System.Windows.Thickness(1, 1, 1, 1);
            programRow.OUT_Enabled.BorderColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 200, 200));
            programRow.OUT_Enabled.BorderThick = new System.Windows.Thickness(1, 1, 1, 1);
            programRow.SelSetting.BorderColor = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromRgb(200, 200, 200));
            programRow.SelSetting.BorderThick = new System.Windows.Thickness(1, 1, 1, 1);

            // The byte count is reset in m_CommonData, while CommandRead_Log_pro writes its byte
            // count into m_Comp_CommonData.
            m_CommonData.LogParaData.Byte = 0x3e8;
            // The data is cleared before the panel refresh, so the panel shows the reset values.
            LogSettingClear();//データを細部初期化する
            // The first child of LogPanel is cast to UserSD_Read, and the cast throws an
            // InvalidCastException for any other element type.
            UserSD_Read LogSetting = (UserSD_Read)LogPanel.Children[0];
            LogSetting.reflesh();
        }

        //データを初期化
        private void LogSettingClear()
        {
            //IN
            for (int i = 0; i < m_CommonData.logOutSettingData.signalIN.Count(); i++)
            {
                // Every group is reset the same way: a fixed nType tag, nNo equal to the index,
                // Selected false, and signalitem set to the entry with the same index in
                // m_CommonData's matching table. Each log-setting array therefore has to be no
                // longer than its table, or the loop throws. The tags follow an order of their own
                // rather than the group names: IN entries get SignalType.Nothing and OUT entries
                // get SignalType.IN.
                m_CommonData.logOutSettingData.signalIN[i].nType = (int)SignalType.Nothing;
                m_CommonData.logOutSettingData.signalIN[i].nNo = i;
                m_CommonData.logOutSettingData.signalIN[i].Selected = false;
                m_CommonData.logOutSettingData.signalIN[i].signalitem = m_CommonData.signalIN[i];
            }

            //OUT
            for (int i = 0; i < m_CommonData.logOutSettingData.signalOUT.Count(); i++)
            {
                m_CommonData.logOutSettingData.signalOUT[i].nType = (int)SignalType.IN;
                m_CommonData.logOutSettingData.signalOUT[i].nNo = i;
                m_CommonData.logOutSettingData.signalOUT[i].Selected = false;
                m_CommonData.logOutSettingData.signalOUT[i].signalitem = m_CommonData.signalOUT[i];
            }

            //FLAG
            for (int i = 0; i < m_CommonData.logOutSettingData.signalFLAG.Count(); i++)
            {
                // FLAG entries get the OUT tag, following the same shifted order.
                m_CommonData.logOutSettingData.signalFLAG[i].nType = (int)SignalType.OUT;
                m_CommonData.logOutSettingData.signalFLAG[i].nNo = i;
                m_CommonData.logOutSettingData.signalFLAG[i].Selected = false;
                m_CommonData.logOutSettingData.signalFLAG[i].signalitem = m_CommonData.signalFLAG[i];
            }

            //テキストデータ
            for (int i = 0; i < m_CommonData.logOutSettingData.signalTP.Count(); i++)
            {
                // The tags from here on are plain numbers: text 5, Ethernet 6, timer 7, counter 8,
                // serial 9, multi 3, barcode 10, barcode text 11 and free text 12.
                m_CommonData.logOutSettingData.signalTP[i].nType = 5;
                m_CommonData.logOutSettingData.signalTP[i].nNo = i;
                m_CommonData.logOutSettingData.signalTP[i].Selected = false;
                m_CommonData.logOutSettingData.signalTP[i].signalitem = m_CommonData.signalTP[i];
            }

            //イーサネット
            for (int i = 0; i < m_CommonData.logOutSettingData.signalETHER.Count(); i++)
            {
                m_CommonData.logOutSettingData.signalETHER[i].nType = 6;
                m_CommonData.logOutSettingData.signalETHER[i].nNo = i;
                m_CommonData.logOutSettingData.signalETHER[i].Selected = false;
                m_CommonData.logOutSettingData.signalETHER[i].signalitem = m_CommonData.signalETHER[i];
            }

            //カウンター
            for (int i = 0; i < m_CommonData.logOutSettingData.signalCOUNTER.Count(); i++)
            {
                m_CommonData.logOutSettingData.signalCOUNTER[i].nType = 8;
                m_CommonData.logOutSettingData.signalCOUNTER[i].nNo = i;
                m_CommonData.logOutSettingData.signalCOUNTER[i].Selected = false;
                m_CommonData.logOutSettingData.signalCOUNTER[i].signalitem = m_CommonData.signalCOUNTER[i];
            }

            //タイマー
            for (int i = 0; i < m_CommonData.logOutSettingData.signalTIMER.Count(); i++)
            {
                m_CommonData.logOutSettingData.signalTIMER[i].nType = 7;
                m_CommonData.logOutSettingData.signalTIMER[i].nNo = i;
                m_CommonData.logOutSettingData.signalTIMER[i].Selected = false;
                m_CommonData.logOutSettingData.signalTIMER[i].signalitem = m_CommonData.signalTIMER[i];
            }

            //FREE
            for (int i = 0; i < m_CommonData.logOutSettingData.signalFREE.Count(); i++)
            {
                // FREE entries get the Multi tag.
                m_CommonData.logOutSettingData.signalFREE[i].nType = (int)SignalType.Multi;
                m_CommonData.logOutSettingData.signalFREE[i].nNo = i;
                m_CommonData.logOutSettingData.signalFREE[i].Selected = false;
                m_CommonData.logOutSettingData.signalFREE[i].signalitem = m_CommonData.signalFREE[i];
            }

            //シリアル
            for (int i = 0; i < m_CommonData.logOutSettingData.signalSERIAL.Count(); i++)
            {
                m_CommonData.logOutSettingData.signalSERIAL[i].nType = 9;
                m_CommonData.logOutSettingData.signalSERIAL[i].nNo = i;
                m_CommonData.logOutSettingData.signalSERIAL[i].Selected = false;
                m_CommonData.logOutSettingData.signalSERIAL[i].signalitem = m_CommonData.signalSERIAL[i];
            }

            //マルチ
            for (int i = 0; i < m_CommonData.logOutSettingData.signalMulti.Count(); i++)
            {
                m_CommonData.logOutSettingData.signalMulti[i].nType = 3;
                m_CommonData.logOutSettingData.signalMulti[i].nNo = i;
                m_CommonData.logOutSettingData.signalMulti[i].Selected = false;
                m_CommonData.logOutSettingData.signalMulti[i].signalitem = m_CommonData.signalMulti[i];
            }

            //バーコード
            for (int i = 0; i < m_CommonData.logOutSettingData.signalBARCODE.Count(); i++)
            {
                // Barcode entries have no source table, so each one gets a new SignalItem built
                // here.
                m_CommonData.logOutSettingData.signalBARCODE[i].nType = 10;
                m_CommonData.logOutSettingData.signalBARCODE[i].nNo = i;
                m_CommonData.logOutSettingData.signalBARCODE[i].Selected = false;
                SignalItem s = new SignalItem();
                s.strMemo = "";
                // The label is numbered from 1, while strNo counts from 0: entry 0 is named with
                // the resource text followed by " 1" and has strNo "0". FindResource is an
                // instance method of the window and throws when the key is missing, which is why
                // this method is not static.
                s.strName = this.FindResource("バーコード(最終スキャン)").ToString() + " " + (i + 1).ToString();

                // An empty format string formats like ToString(), giving the plain decimal index.
                s.strNo = i.ToString("");
                m_CommonData.logOutSettingData.signalBARCODE[i].signalitem = s;

            }

            //バーコードテキスト
            for (int i = 0; i < m_CommonData.logOutSettingData.signalBARCODETEXT.Count(); i++)
            {
                m_CommonData.logOutSettingData.signalBARCODETEXT[i].nType = 11;
                m_CommonData.logOutSettingData.signalBARCODETEXT[i].nNo = i;
                m_CommonData.logOutSettingData.signalBARCODETEXT[i].Selected = false;
                m_CommonData.logOutSettingData.signalBARCODETEXT[i].signalitem = m_CommonData.signalBARCODETEXT[i];
            }

            //自由テキスト
            for (int i = 0; i < m_CommonData.logOutSettingData.signalFREETEXT.Count(); i++)
            {
                // Free-text entries also have no source table and get a SignalItem built here.
                m_CommonData.logOutSettingData.signalFREETEXT[i].nType = 12;
                m_CommonData.logOutSettingData.signalFREETEXT[i].nNo = i;
                m_CommonData.logOutSettingData.signalFREETEXT[i].Selected = false;
                SignalItem s = new SignalItem();
                s.strMemo = "";
                // Every free-text entry gets the same name with no number, unlike the barcode
                // entries.
                s.strName = this.FindResource("自由テキスト").ToString();
                s.strNo = i.ToString("");
                m_CommonData.logOutSettingData.signalFREETEXT[i].signalitem = s;
            }
        }
    }
}
