using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace WelvaVia
{
    /// <summary>
    /// SimulationWindow のシミュレーションエンジン：他のピースが呼ぶ判定・関数処理
    /// （IS 判定の記録、シリアル／バーコードの文字判定、タイマ・カウンタ・シリアルの周期処理、
    /// クロックの日付計算）と、その表の大きさの定数。
    /// </summary>
    public partial class SimulationWindow : Window
    {
        #region 定数・フラグ

        /// <summary>
        /// Log programs the engine keeps (LOG_ENA, LOG_1_* ... and the 24 rows of LOG_check). The
        /// log-out program is a single slot, so this is CommonData.LOG_NUM.
        /// </summary>
        private const int LOG_MAX = CommonData.LOG_NUM;

        /// <summary>
        /// Barcode registrations held by the engine. USB_TUUSHIN fills them in frames of nine, so
        /// Bar_NUM (1000) rounds up to 1008 rows, and Cmp_Result keeps one bit per row in 126
        /// bytes (126 * 8 = 1008).
        /// </summary>
        private const int BarCord_MAX = Common.Bar_NUM_Block;

        /// <summary>Serial table size of the controller (RS232C_Sign, Serial_ON_Flag), as its name says.</summary>
        private const int MAX_Serial_256 = 256;

        /// <summary>
        /// Work area of the controller's TCP/IP stack, in bytes. The simulator has no network stack,
        /// so nothing needs it: 0 leaves tcpudp_work a single element.
        /// </summary>
        private const int T4_WORK_SIZE = 0;

        /// <summary>
        /// True while the simulation runs. The three loops of Monitor() poll it from their own
        /// threads and SimWindow_Closing clears it, so it is volatile.
        /// </summary>
        private volatile bool m_bMonitorFlg;

        #endregion

        #region IS 判定の記録

        /// <summary>
        /// Records that the condition of the current line (Program_No) is met: sets the line's IS
        /// bit, which main_PRG reads back for ON type 15 (OUT_IS for lines 0 to 15, then one
        /// Relay_IS word per 64 lines, the same layout as Num_Con_Check), and IS_ON_FLAG.
        /// </summary>
        private void IS_check_OK()
        {
            if (Program_No < Common.OUT_NUM)
            {
                OUT_IS |= OUT_table[Program_No];
            }
            else if (Program_No < Common.OUT_NUM + Common.FLG_NUM)
            {
                Relay_IS[(Program_No - Common.OUT_NUM) / 64] |= OUT_table[(Program_No - Common.OUT_NUM) % 64];
            }
            IS_ON_FLAG = 1;
        }

        /// <summary>
        /// Records that the condition of the current line is not met: clears the line's IS bit
        /// and IS_ON_FLAG (also how main_PRG releases an IS line when its output turns off).
        /// </summary>
        private void IS_check_NO()
        {
            if (Program_No < Common.OUT_NUM)
            {
                OUT_IS &= ~OUT_table[Program_No];
            }
            else if (Program_No < Common.OUT_NUM + Common.FLG_NUM)
            {
                Relay_IS[(Program_No - Common.OUT_NUM) / 64] &= ~OUT_table[(Program_No - Common.OUT_NUM) % 64];
            }
            IS_ON_FLAG = 0;
        }

        /// <summary>
        /// Records the result of a match judgement the way Inequality_Sign does: only a change
        /// is written (OK while off, NO while on).
        /// </summary>
        private void IS_check_Result(bool bOK)
        {
            if (bOK)
            {
                if (IS_ON_FLAG == 0)
                {
                    IS_check_OK();
                }
            }
            else
            {
                if (IS_ON_FLAG == 1)
                {
                    IS_check_NO();
                }
            }
        }

        #endregion

        #region シリアル文字・バーコード判定

        /// <summary>
        /// Serial character condition (column 44 '2'): the text last received on the serial
        /// setting Ser_Setting_No is checked against the barcode registrations Val1 (Connection 0)
        /// or Val1 to Val2 (Connection 1), numbers 1-based. Match 2 (不一致) is met when none of
        /// them matches, any other value (1, 一致) when one does.
        /// </summary>
        private void Serial_Char_jude(int Val1, int Val2, int Connection, int Match)
        {
            bool bHit = false;
            int nFirst;
            int nLast;
            Bar_Range(Val1, Val2, Connection, out nFirst, out nLast);

            // Regex mode 2 reads the serial text of RS232_NOW, which Num_Con_Check has already
            // required to be Ser_Setting_No.
            for (int n = nFirst; n <= nLast; n++)
            {
                Reg_result = 1;
                Regex(n, 2);
                if (Reg_result == 0)
                {
                    bHit = true;
                    break;
                }
            }
            IS_check_Result((Match == 2) ? !bHit : bHit);
        }

        /// <summary>
        /// Barcode condition (column 1 = 13): the match bits BarCode_check left in Cmp_Result for
        /// the barcode set named in columns 24-25 (1-based) are read for the registrations Val1
        /// (Connection 0) or Val1 to Val2 (Connection 1). Match 2 (不一致) is met when none is set.
        /// </summary>
        private void Barcode_jude(int Val1, int Val2, int Connection, int Match)
        {
            int nSet = (CNV_HEX(PRG_COM[Program_No, 24]) << 4) + CNV_HEX(PRG_COM[Program_No, 25]) - 1;
            if ((nSet < 0) || (nSet >= CommonData.BARCODE_SET_NUM))
            {
                // No valid set: the line cannot match.
                IS_check_Result(false);
                return;
            }

            bool bHit = false;
            int nFirst;
            int nLast;
            Bar_Range(Val1, Val2, Connection, out nFirst, out nLast);
            for (int n = nFirst; n <= nLast; n++)
            {
                if ((Cmp_Result[nSet, n / 8] & (0x00000001 << n % 8)) != 0)
                {
                    bHit = true;
                    break;
                }
            }
            IS_check_Result((Match == 2) ? !bHit : bHit);
        }

        /// <summary>
        /// 0-based row range of registrations Val1 (or Val1 to Val2 for Connection 1), kept inside
        /// the table. An empty range gives nFirst greater than nLast.
        /// </summary>
        private void Bar_Range(int Val1, int Val2, int Connection, out int nFirst, out int nLast)
        {
            nFirst = Val1 - 1;
            nLast = (Connection == 1) ? Val2 - 1 : Val1 - 1;
            if (nFirst < 0) nFirst = 0;
            if (nLast > BarCord_MAX - 1) nLast = BarCord_MAX - 1;
        }

        /// <summary>
        /// Called as each group of 630 registrations is decoded (every 70th frame of nine that
        /// USB_TUUSHIN decodes). The simulation keeps no list of the rows in use: Regex reads
        /// BarCode_LEN itself, so nothing is done here.
        /// </summary>
        private void BarCode_Ari_Check(int Group)
        {
        }

        /// <summary>
        /// Checks registration row No against received data and leaves 0 in Reg_result on a
        /// match (1 otherwise). Mode 1 reads the barcode scan of set BarSetNum (Data_memo row,
        /// Get_Data_Len characters), any other mode the serial text of RS232_NOW.
        /// The row holds what USB_TUUSHIN decoded: the match type in BarCode_Regex and the
        /// record text in BarCode (BarCode_LEN characters):
        ///  0 完全一致 / 1 部分一致 / 4 前方一致 / 5 後方一致: the text, or a TP / Ether / master
        ///    reference (Common.*Barcode_Check + 2 hex digits), against the whole data;
        ///  2 文字数: 2 hex digits, the data length;
        ///  3 位置指定: 2 hex digits, the 1-based position, then the text (or a reference);
        ///  6 英数字（文字数）: position and count (2 hex digits each), then four '0'/'1' flags
        ///    for lower case, upper case, digits and other characters allowed in that section;
        ///  7 末尾文字種一致: a count (2 hex digits) and the four flags; the section is the last
        ///    count characters of the data (the list shows it as "末尾から N 文字").
        /// </summary>
        private void Regex(int No, int Mode)
        {
            Reg_result = 1;
            if ((No < 0) || (No >= BarCord_MAX))
            {
                return;
            }

            string strData = (Mode == 1) ? Bar_ScanText(BarSetNum) : Serial_Text(RS232_NOW);
            string strReg = Bar_RecordText(No);
            int nPos;
            int nCount;
            bool bMatch = false;

            switch (BarCode_Regex[No])
            {
                case 0:
                case 1:
                case 4:
                case 5:
                    strReg = Bar_Reference(strReg);
                    // An empty registration is an unused row and never matches.
                    if (strReg.Length == 0)
                    {
                        break;
                    }
                    switch (BarCode_Regex[No])
                    {
                        case 0: bMatch = (strData == strReg); break;
                        case 1: bMatch = strData.Contains(strReg); break;
                        case 4: bMatch = strData.StartsWith(strReg, StringComparison.Ordinal); break;
                        case 5: bMatch = strData.EndsWith(strReg, StringComparison.Ordinal); break;
                    }
                    break;
                case 2:
                    nCount = Bar_Hex2(strReg, 0);
                    bMatch = (nCount > 0) && (strData.Length == nCount);
                    break;
                case 3:
                    nPos = Bar_Hex2(strReg, 0);
                    strReg = Bar_Reference((strReg.Length > 2) ? strReg.Substring(2) : "");
                    if ((nPos >= 1) && (strReg.Length > 0) && (strData.Length >= nPos - 1 + strReg.Length))
                    {
                        bMatch = (string.CompareOrdinal(strData, nPos - 1, strReg, 0, strReg.Length) == 0);
                    }
                    break;
                case 6:
                    nPos = Bar_Hex2(strReg, 0);
                    nCount = Bar_Hex2(strReg, 2);
                    if ((nPos >= 1) && (nCount > 0) && (strData.Length >= nPos - 1 + nCount))
                    {
                        bMatch = Bar_CharClass(strData.Substring(nPos - 1, nCount), strReg, 4);
                    }
                    break;
                case 7:
                    nCount = Bar_Hex2(strReg, 0);
                    if ((nCount >= 1) && (strData.Length >= nCount))
                    {
                        bMatch = Bar_CharClass(strData.Substring(strData.Length - nCount), strReg, 2);
                    }
                    break;
            }

            if (bMatch)
            {
                Reg_result = 0;
            }
        }

        /// <summary>The scanned data of barcode set nSet (Data_memo row, Get_Data_Len characters).</summary>
        private string Bar_ScanText(int nSet)
        {
            if ((nSet < 0) || (nSet >= Get_Data_Len.Length))
            {
                return "";
            }
            int nLen = Math.Min(Get_Data_Len[nSet], Data_memo.GetLength(1));
            char[] data = new char[Math.Max(nLen, 0)];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = Data_memo[nSet, i];
            }
            return new string(data);
        }

        /// <summary>The text last received on serial channel nCh (RX232_Data row up to the first '\0').</summary>
        private string Serial_Text(int nCh)
        {
            if ((nCh < 0) || (nCh >= RX232_Data.GetLength(0)))
            {
                return "";
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < RX232_Data.GetLength(1) && RX232_Data[nCh, i] != '\0'; i++)
            {
                sb.Append(RX232_Data[nCh, i]);
            }
            return sb.ToString();
        }

        /// <summary>The record text of registration row No (BarCode, BarCode_LEN characters).</summary>
        private string Bar_RecordText(int No)
        {
            int nLen = Math.Min(BarCode_LEN[No], BarCode.GetLength(1));
            char[] data = new char[Math.Max(nLen, 0)];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = BarCode[No, i];
            }
            return new string(data);
        }

        /// <summary>
        /// Resolves a TP / Ether / master reference (the marker and a 2-digit hex number, as
        /// USB_TUUSHIN writes it) to the text the operation window holds for it; plain text is
        /// returned as it is. A reference with no text behind it gives "". The text is cut at its
        /// first '\0', as Serial_Text does (a master text keeps the '\0' padding of the scan).
        /// </summary>
        private string Bar_Reference(string strReg)
        {
            SimulationData.TextValue[] texts = null;
            string strMark = null;
            if (strReg.StartsWith(Common.TPBarcode_Check, StringComparison.Ordinal))
            {
                strMark = Common.TPBarcode_Check;
                texts = m_SimulationData.TP_BarcodeSimulationIO;
            }
            else if (strReg.StartsWith(Common.EtherBarcode_Check, StringComparison.Ordinal))
            {
                strMark = Common.EtherBarcode_Check;
                texts = m_SimulationData.Ether_BarcodeSimulationIO;
            }
            else if (strReg.StartsWith(Common.BarcodeMaster_Check, StringComparison.Ordinal))
            {
                strMark = Common.BarcodeMaster_Check;
                texts = m_SimulationData.Text_MasterSimulationIO;
            }
            if (strMark == null)
            {
                return strReg;
            }

            int nNo = Bar_Hex2(strReg, strMark.Length) - 1;
            if ((texts == null) || (nNo < 0) || (nNo >= texts.Length) || (texts[nNo].Text == null))
            {
                return "";
            }
            int nEnd = texts[nNo].Text.IndexOf('\0');
            return (nEnd < 0) ? texts[nNo].Text : texts[nNo].Text.Substring(0, nEnd);
        }

        /// <summary>Two hex digits of str at nPos, or -1 when they are not there.</summary>
        private int Bar_Hex2(string str, int nPos)
        {
            int nVal;
            if ((str == null) || (str.Length < nPos + 2) ||
                !int.TryParse(str.Substring(nPos, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out nVal))
            {
                return -1;
            }
            return nVal;
        }

        /// <summary>
        /// True when the section is not empty and every character belongs to an allowed class.
        /// The four flags start at nFlag in strReg: lower case, upper case, digits, other.
        /// </summary>
        private bool Bar_CharClass(string strPart, string strReg, int nFlag)
        {
            if ((strPart.Length == 0) || (strReg.Length < nFlag + 4))
            {
                return false;
            }
            foreach (char c in strPart)
            {
                int nClass = (c >= 'a' && c <= 'z') ? 0 : (c >= 'A' && c <= 'Z') ? 1 : (c >= '0' && c <= '9') ? 2 : 3;
                if (strReg[nFlag + nClass] != '1') return false;
            }
            return true;
        }

        #endregion

        #region 信号の状態

        /// <summary>
        /// ON/OFF state of a function input signal, by the controller kind code that the timer,
        /// counter and serial settings carry (Tag_kind: 1 IN, 2 OUT, 3 FLAG, 4 Ether, 5 TP,
        /// 6 multi, 7 free, 11 RUN, 12 INIT, 14 clock, 28 TP clock; the same sources main_PRG
        /// reads) and the 1-based number. Kinds without an ON/OFF state (none, timer, counter,
        /// serial values) are never on.
        /// </summary>
        private bool Sig_State(int nKind, int nNo)
        {
            int n = nNo - 1;
            if ((n < 0) && (nKind != 11) && (nKind != 12))
            {
                return false;
            }
            switch (nKind)
            {
                case 1: return (n < 64) && ((SET_IN >> n) & 1) != 0;
                case 2: return (n < 64) && ((SET_OUTPUT >> n) & 1) != 0;
                case 3: return (n < 256) && ((Relay_OUT[n / 64] >> (n % 64)) & 1) != 0;
                case 4: return (n < 64) && ((Ether_Flag >> n) & 1) != 0;
                case 5: return (n < 256) && ((TP_IN[n / 64] >> (n % 64)) & 1) != 0;
                case 6: return (n < 64) && ((temp_SET_multiselect_ONOFF >> n) & 1) != 0;
                case 7: return (n < 64) && ((Free_OUT >> n) & 1) != 0;
                case 11: return RUN_flag == 1;
                case 12: return RUN_INI_flag == 1;
                case 14: return (n < 256) && ((Clock_result_OK[n / 64] >> (n % 64)) & 1) != 0;
                case 28: return (n < 64) && ((TP_Clock_result_OK >> n) & 1) != 0;
                default: return false;
            }
        }

        /// <summary>Whether a condition holds: ONOFF 1 wants the signal on, 2 wants it off; kind 0 never holds.</summary>
        private bool Sig_Cond(int nKind, int nNo, int nONOFF)
        {
            if (nKind == 0)
            {
                return false;
            }
            bool bState = Sig_State(nKind, nNo);
            if (nONOFF == 1) return bState;
            if (nONOFF == 2) return !bState;
            return false;
        }

        /// <summary>Last state seen by Signal_Ana / Signal_Ana_OFF for each signal (name + number).</summary>
        private Dictionary<string, bool> Signal_Ana_memo = new Dictionary<string, bool>();

        /// <summary>
        /// True on the cycle where the named signal (strName / strNo of a SignalItem, as the
        /// barcode write-clear setting holds it) turns on.
        /// </summary>
        private bool Signal_Ana(string strName, string strNo)
        {
            bool bNow;
            bool bOld;
            if (!Signal_Ana_State(strName, strNo, out bNow))
            {
                return false;
            }
            bOld = Signal_Ana_Memo(strName, strNo, bNow);
            return bNow && !bOld;
        }

        /// <summary>True on the cycle where the named signal turns off.</summary>
        private bool Signal_Ana_OFF(string strName, string strNo)
        {
            bool bNow;
            bool bOld;
            if (!Signal_Ana_State(strName, strNo, out bNow))
            {
                return false;
            }
            bOld = Signal_Ana_Memo(strName, strNo, bNow);
            return !bNow && bOld;
        }

        /// <summary>Stores the new state and returns the one seen before (off the first time).</summary>
        private bool Signal_Ana_Memo(string strName, string strNo, bool bNow)
        {
            string strKey = strName + "\t" + strNo;
            bool bOld;
            if (!Signal_Ana_memo.TryGetValue(strKey, out bOld))
            {
                bOld = false;
            }
            Signal_Ana_memo[strKey] = bNow;
            return bOld;
        }

        /// <summary>
        /// Finds the signal by its name and number among the signals of m_CommonData and reads the
        /// state of its monitor. False when no such signal exists (e.g. none selected).
        /// </summary>
        private bool Signal_Ana_State(string strName, string strNo, out bool bState)
        {
            bState = false;
            if (string.IsNullOrEmpty(strName) || string.IsNullOrEmpty(strNo))
            {
                return false;
            }
            CommonData data = MainWindow.m_CommonData;
            SignalItem[][] signals = new SignalItem[][] {
                data.signalIN, data.signalOUT, data.signalFLAG, data.signalMulti, data.signalETHER,
                data.signalTP, data.signalFREE, data.signalJIKOKU, data.signalTPJIKOKU };
            MonitorIO[][] monitors = new MonitorIO[][] {
                data.INMonitorIO, data.OUTMonitorIO, data.FLAGMonitorIO, data.MultiMonitorIO, data.EtherMonitorIO,
                data.TPMonitorIO, data.FreeMonitorIO, data.DateMonitorIO, data.TPJikokuMonitorIO };

            for (int k = 0; k < signals.Length; k++)
            {
                if ((signals[k] == null) || (monitors[k] == null))
                {
                    continue;
                }
                for (int i = 0; i < signals[k].Length && i < monitors[k].Length; i++)
                {
                    if ((signals[k][i].strName == strName) && (signals[k][i].strNo == strNo))
                    {
                        bState = monitors[k][i].IO_State;
                        return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region タイマ・カウンタ・シリアル（cmt_cb から RUN 中に周期実行）

        /// <summary>
        /// Signal state of each counter input seen on the previous cycle, [input 0..3, counter],
        /// for the kinds that Signal_trigger_Check gives no edge for.
        /// </summary>
        private bool[,] Cnt_Input_memo = new bool[4, 64];

        /// <summary>
        /// True on the cycle where a counter input's signal changes the way it wants: turns on
        /// for ONOFF 1, off for ONOFF 2. IN, OUT, FLAG, Ether and TP use the edges that
        /// Signal_trigger_Check has just set for this tick (Signal_trigger_OFF clears them after
        /// the counters ran), so a signal already on when RUN starts is not counted; the other
        /// kinds compare with the state of the previous cycle.
        /// </summary>
        private bool Cnt_Input_Edge(int nKind, int nNo, int nONOFF, int k, int j)
        {
            bool bNow = Sig_State(nKind, nNo);
            bool bOld = Cnt_Input_memo[k, j];
            Cnt_Input_memo[k, j] = bNow;
            if ((nKind == 0) || ((nONOFF != 1) && (nONOFF != 2)))
            {
                return false;
            }

            int n = nNo - 1;
            bool bON = (nONOFF == 1);
            switch (nKind)
            {
                case 1:
                    return (n >= 0) && (n < 64) && (((bON ? IN_ON_Edge : IN_OFF_Edge) >> n) & 1) != 0;
                case 2:
                    return (n >= 0) && (n < 64) && (((bON ? OUT_ON_Edge : OUT_OFF_Edge) >> n) & 1) != 0;
                case 3:
                    return (n >= 0) && (n < 256) && (((bON ? Relay_ON_Edge[n / 64] : Relay_OFF_Edge[n / 64]) >> (n % 64)) & 1) != 0;
                case 4:
                    return (n >= 0) && (n < 64) && (((bON ? Ether_ON_Edge : Ether_OFF_Edge) >> n) & 1) != 0;
                case 5:
                    return (n >= 0) && (n < 256) && (((bON ? TP_IN_ON_Edge[n / 64] : TP_IN_OFF_Edge[n / 64]) >> (n % 64)) & 1) != 0;
                default:
                    return bON ? (bNow && !bOld) : (!bNow && bOld);
            }
        }

        /// <summary>
        /// Timers: TIM_match tells cmt_1ms how to count (1 up, 2 down, 0 stop). A timer counts
        /// while its count condition (TIM_CNT_1 kind, _2 number, _ONOFF 1 ON / 2 OFF) holds, up
        /// when TIM_UPDOWN is 1, down otherwise. While the reset condition (TIM_RES_*) holds it
        /// stands at the reset value TIM_RES_3 (tenths, the unit of Func_TIM).
        /// </summary>
        private void Func_Timer()
        {
            for (int j = 0; j < Common.Tima_NUM; j++)
            {
                if (TIM_ENA[j] != 1)
                {
                    TIM_match[j] = 0;
                    continue;
                }
                if (Sig_Cond(TIM_RES_1[j], TIM_RES_2[j], TIM_RES_ONOFF[j]))
                {
                    TIM_match[j] = 0;
                    TIM_Counter[j] = 0;
                    TIM_Counter_sec[j] = 0;
                    TIM_Counter_min[j] = 0;
                    Func_TIM[j] = Math.Min(TIM_RES_3[j], F_C_MAX_99999);
                    continue;
                }
                if (Sig_Cond(TIM_CNT_1[j], TIM_CNT_2[j], TIM_CNT_ONOFF[j]))
                {
                    TIM_match[j] = (TIM_UPDOWN[j] == 1) ? 1 : 2;
                }
                else
                {
                    TIM_match[j] = 0;
                }
            }
        }

        /// <summary>
        /// Counters: each of the four inputs (CNT_inc_1 kind, _2 number, _ONOFF 1 ON / 2 OFF)
        /// counts once on its edge (Cnt_Input_Edge): Inc_or_Dec 1 adds, 2 subtracts the step
        /// CNT_inc_3, kept within 0 to 99999. While the reset condition (CNT_RES_*) holds the
        /// counter stands at the reset value CNT_RES_3.
        /// </summary>
        private void Func_Counter()
        {
            for (int j = 0; j < Common.Counta_NUM; j++)
            {
                if (CNT_ENA_F[j] != 1)
                {
                    continue;
                }
                bool bReset = Sig_Cond(CNT_RES_1[j], CNT_RES_2[j], CNT_RES_ONOFF[j]);
                for (int k = 0; k < 4; k++)
                {
                    bool bEdge = Cnt_Input_Edge(CNT_inc_1[k, j], CNT_inc_2[k, j], CNT_inc_ONOFF[k, j], k, j);
                    if (!bEdge || bReset)
                    {
                        continue;
                    }
                    if (Inc_or_Dec[k, j] == 1)
                    {
                        Func_CNT[j] = Math.Min(Func_CNT[j] + CNT_inc_3[k, j], F_C_MAX_99999);
                    }
                    else if (Inc_or_Dec[k, j] == 2)
                    {
                        Func_CNT[j] = Math.Max(Func_CNT[j] - CNT_inc_3[k, j], 0);
                    }
                }
                if (bReset)
                {
                    Func_CNT[j] = Math.Min(CNT_RES_3[j], F_C_MAX_99999);
                }
            }
        }

        /// <summary>Serial value of each channel taken last time (a change is a new reception).</summary>
        private string[] Serial_Value_memo = new string[Common.Serial_NUM];

        /// <summary>
        /// Enter on channel nIndex of the operation window with the text taken last time: the
        /// channel (in link mode, with channel 1 every channel) receives it once more.
        /// </summary>
        public void Serial_Enter(int nIndex)
        {
            for (int n = 0; n < Serial_Value_memo.Length && n < m_SimulationData.SerialSimulationIO.Length; n++)
            {
                if ((n == nIndex) || ((nIndex == 0) && m_SimulationData.SerialSimulationIO[n].SerialMode))
                {
                    Serial_Value_memo[n] = null;
                }
            }
        }

        /// <summary>
        /// Serial reception: a value typed in the operation window (SerialSimulationIO[n]; in link
        /// mode every channel takes channel 1's) is received on an enabled channel when it changes
        /// or Enter is pressed on it again (Serial_Enter): the text goes to RX232_Data, and for a
        /// numeric format (RS232_Deta_CNV not 3) the value to RS232C_Sign (1 +, 2 -, 0 no value),
        /// RS232_Integer and RS232_Decimal (five fraction digits, as the program lines carry them).
        /// The channel becomes RS232_NOW and its Serial_Scan is raised, which lets Num_Con_Check
        /// judge the serial lines for one cycle.
        /// </summary>
        private void Func_Serial()
        {
            if (m_SimulationData == null)
            {
                return;
            }
            for (int n = 0; n < Common.Serial_NUM && n < m_SimulationData.SerialSimulationIO.Length; n++)
            {
                SimulationData.SerialValue io = m_SimulationData.SerialSimulationIO[n];
                string strValue = (io.SerialMode && n > 0) ? m_SimulationData.SerialSimulationIO[0].Serial_Value : io.Serial_Value;
                if (strValue == null)
                {
                    strValue = "";
                }
                bool bNew = (strValue != Serial_Value_memo[n]);
                Serial_Value_memo[n] = strValue;
                if (!bNew || (RS232_Enable[n] != 1) || (strValue.Length == 0))
                {
                    continue;
                }

                int nLen = Math.Min(strValue.Length, RX232_Data.GetLength(1) - 1);
                for (int i = 0; i < RX232_Data.GetLength(1); i++)
                {
                    RX232_Data[n, i] = (i < nLen) ? strValue[i] : '\0';
                }
                RX232_Len[n] = (char)nLen;

                if (RS232_Deta_CNV[n] != 3)
                {
                    Serial_Number(n, strValue);
                }
                RS232_NOW = n;
                Serial_Scan[n] = 1;
            }
        }

        /// <summary>Splits a received number into sign, integer part and five fraction digits (0 sign when it is not a number).</summary>
        private void Serial_Number(int n, string strValue)
        {
            double dValue;
            if (!Ex_France.TryParseFloat(strValue, out dValue))
            {
                RS232C_Sign[n] = 0;
                RS232_Integer[n] = 0;
                RS232_Decimal[n] = 0;
                MainWindow.m_CommonData.SerialMonitor[n].Value = 0;
                return;
            }
            MainWindow.m_CommonData.SerialMonitor[n].Value = dValue;
            decimal dAbs = Math.Abs((decimal)dValue);
            decimal dInt = Math.Truncate(dAbs);
            RS232C_Sign[n] = (dValue < 0) ? 2 : 1;
            RS232_Integer[n] = (int)Math.Min(dInt, int.MaxValue);
            RS232_Decimal[n] = (int)Math.Truncate((dAbs - dInt) * 100000m);
        }

        /// <summary>Start of a run: every timer stands at its reset value and counts nothing.</summary>
        private void Func_Timer_RESET()
        {
            for (int j = 0; j < Common.Tima_NUM; j++)
            {
                TIM_match[j] = 0;
                TIM_Counter[j] = 0;
                TIM_Counter_sec[j] = 0;
                TIM_Counter_min[j] = 0;
                Func_TIM[j] = Math.Min(TIM_RES_3[j], F_C_MAX_99999);
            }
        }

        /// <summary>Start of a run: every counter stands at its reset value with no input seen.</summary>
        private void Func_Counter_RESET()
        {
            for (int j = 0; j < Common.Counta_NUM; j++)
            {
                for (int k = 0; k < 4; k++)
                {
                    Cnt_Input_memo[k, j] = false;
                }
                Func_CNT[j] = Math.Min(CNT_RES_3[j], F_C_MAX_99999);
            }
        }

        #endregion

        #region 画面部品の検索（IO_Display）

        /// <summary>
        /// First element of type T in the visual tree below parent (depth first), or null; used
        /// to reach the UC_Sim_IO inside a realized ListBoxItem of the operation window.
        /// </summary>
        private static T FindChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }
            int nCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < nCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T found = child as T;
                if (found == null)
                {
                    found = FindChild<T>(child);
                }
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        #endregion

        #region クロック（IO_Display）

        /// <summary>
        /// True when checkTime is reached at targetTime and at most minutes have passed since:
        /// 0 &lt;= targetTime - checkTime &lt;= minutes (so ONaccept 1, passed as 0, is the set
        /// minute only). Earlier times never count.
        /// </summary>
        private bool IsWithinMinutesFutureOnly(DateTime targetTime, DateTime checkTime, int minutes)
        {
            double dDiff = (targetTime - checkTime).TotalMinutes;
            return (dDiff >= 0) && (dDiff <= minutes);
        }

        /// <summary>
        /// Weekday mask of date: index 0 Saturday, 1 Sunday ... 6 Friday (the value-mod-7 layout
        /// of the weekly clock), 1 marking the day of date.
        /// </summary>
        private int[] GetDayOfWeekArray(DateTime date)
        {
            int[] days = new int[7];
            days[((int)date.DayOfWeek + 1) % 7] = 1;
            return days;
        }

        /// <summary>
        /// The nth-weekday clock's view of date: num is which occurrence of its weekday in the
        /// month (1 for days 1-7, 2 for 8-14, ...), week the weekday 0 Sunday .. 6 Saturday, as
        /// Xweek_Data holds them.
        /// </summary>
        private void GetWeekInfo(DateTime date, out int num, out int week)
        {
            num = (date.Day - 1) / 7 + 1;
            week = (int)date.DayOfWeek;
        }

        #endregion
    }
}
