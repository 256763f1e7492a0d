using System;
using System.Collections.Generic;
using System.Text;

namespace WelvaVia
{
    /*-------------------------------------------------------------------------------------------

    通信クラス（タイマ、カウンタ、マルチ選択、モニタ、強制出力、ログ条件のコマンド）

    The write frames 0JA, 0KC and 0GA have the layout the simulation's command tables decode
    (SimulationWindow.USB_TUUSHIN); 0KA is the counter frame of firmware before 1.30, which has
    only the two inputs (up, down) that MainWindow applies to older data. The read commands give
    back the records of their write frames without the frame header, packed into the packets of
    SendDataSingleRecieveAscii_Con as Read_0DG and Read_0CE read them.

    ---------------------------------------------------------------------------------------------*/

    public partial class CtrlUsbDevice
    {
        #region 定数

        /// <summary>タイマ：1フレームの件数、1件の文字数</summary>
        private const int TIMER_PER_FRAME = 22;
        private const int TIMER_RECORD_LEN = 22;

        /// <summary>カウンタ（0KC）：1フレームの件数、1件の文字数、入力数</summary>
        private const int COUNTER_PER_FRAME = 8;
        private const int COUNTER_RECORD_LEN = 53;
        private const int COUNTER_INDEC_NUM = 4;

        /// <summary>カウンタ（0KA、1.30より前）：1件の文字数、入力数</summary>
        private const int COUNTER_OLD_RECORD_LEN = 31;
        private const int COUNTER_OLD_INDEC_NUM = 2;

        /// <summary>マルチ選択（0GA）：1フレームの件数、1件の文字数</summary>
        private const int MULTI_PER_FRAME = 3;
        private const int MULTI_RECORD_LEN = 148;

        /// <summary>0MFの受信データ部の文字数（0MAのブロック12、19と同じ）</summary>
        private const int MF_DATA_LEN = 500;

        #endregion

        #region タイマ（0JA / 0JB）

        /// <summary>
        /// ０JA タイマ設定の送信。
        /// Frames are "0JA" + 2-digit frame number + 22 records of 22 characters: enable(1)
        /// up/down(1) unit(1) count signal kind(2) number(4) ON/OFF(1) reset signal kind(2)
        /// number(4) ON/OFF(1) reset value in tenths(5). The last frame is filled with '0' to
        /// full length. Uses the read-back set when UpCont is set. Returns false at the first
        /// frame the controller does not answer; frames sent before it stay written.
        /// </summary>
        public bool Send_0JA()
        {
            string rcv_dat = "";
            var work = (Common.UpCont == false) ? Common.g_Func_Tima : Common.g_Func_Tima_Read;

            int sendNo = 1;
            int nInFrame = 0;
            string snd_cmd = "0JA" + sendNo.ToString("X2");

            for (int tim = 0; tim < Common.Tima_NUM; tim++)
            {
                // リセット値は0.1単位で送る（1.5 → 15 → "0000F"）
                int resetVal = Convert.ToInt32(work[tim].Reset_Data[0].Chenge_Num * 10d);
                snd_cmd += work[tim].EneDisa.ToString("X1")
                         + work[tim].countUPDOWN.ToString("X1")
                         + work[tim].Unit.ToString("X1")
                         + work[tim].Count_Data[0].Tag_kind.ToString("X2")
                         + work[tim].Count_Data[0].Tag_Num.ToString("X4")
                         + work[tim].Count_Data[0].ONOFF_Num.ToString("X1")
                         + work[tim].Reset_Data[0].Tag_kind.ToString("X2")
                         + work[tim].Reset_Data[0].Tag_Num.ToString("X4")
                         + work[tim].Reset_Data[0].ONOFF_Num.ToString("X1")
                         + resetVal.ToString("X5");
                nInFrame++;

                if (nInFrame == TIMER_PER_FRAME || tim == Common.Tima_NUM - 1)
                {
                    snd_cmd = snd_cmd.PadRight(5 + TIMER_PER_FRAME * TIMER_RECORD_LEN, '0');
                    snd_cmd += "\r\n";
                    // 応答は "0JA" + フレーム番号 + CR LF
                    if (!SendDataSingleRecieveAscii(snd_cmd, 7, ref rcv_dat))
                    {
                        return false;
                    }
                    sendNo++;
                    nInFrame = 0;
                    snd_cmd = "0JA" + sendNo.ToString("X2");
                }
            }
            return true;
        }

        /// <summary>
        /// ０JB タイマ設定の受信。Reads the records Send_0JA writes into g_Func_Tima_Read,
        /// 22 records of 22 characters to a packet.
        /// </summary>
        public bool Read_0JB()
        {
            List<string> cmd_memory = new List<string>();
            if (!SendDataSingleRecieveAscii_Con("0JB\r\n", 4, ref cmd_memory))
            {
                return false;
            }

            List<string> records = SplitRecords(cmd_memory, TIMER_PER_FRAME, TIMER_RECORD_LEN, Common.Tima_NUM);
            for (int i = 0; i < records.Count; i++)
            {
                string rec = records[i];
                var tima = Common.g_Func_Tima_Read[i];

                tima.EneDisa = Convert.ToInt32(rec.Substring(0, 1), 16);
                tima.countUPDOWN = Convert.ToInt32(rec.Substring(1, 1), 16);
                tima.Unit = Convert.ToInt32(rec.Substring(2, 1), 16);

                tima.Count_Data[0].Tag_kind = Convert.ToInt32(rec.Substring(3, 2), 16);
                tima.Count_Data[0].Tag_Num = Convert.ToInt32(rec.Substring(5, 4), 16);
                tima.Count_Data[0].ONOFF_Num = Convert.ToInt32(rec.Substring(9, 1), 16);
                tima.Reset_Data[0].Tag_kind = Convert.ToInt32(rec.Substring(10, 2), 16);
                tima.Reset_Data[0].Tag_Num = Convert.ToInt32(rec.Substring(12, 4), 16);
                tima.Reset_Data[0].ONOFF_Num = Convert.ToInt32(rec.Substring(16, 1), 16);
                // 0.1単位 → "0000F" は 1.5
                tima.Reset_Data[0].Chenge_Num = (double)Convert.ToInt32(rec.Substring(17, 5), 16) / 10;

                tima.Count_Data[0].Signal = Signal_Swich(tima.Count_Data[0].Tag_kind, tima.Count_Data[0].Tag_Num);
                tima.Reset_Data[0].Signal = Signal_Swich(tima.Reset_Data[0].Tag_kind, tima.Reset_Data[0].Tag_Num);
                tima.Count_Data[0].ONOFF = ONOFF_Swich(tima.Count_Data[0].ONOFF_Num);
                tima.Reset_Data[0].ONOFF = ONOFF_Swich(tima.Reset_Data[0].ONOFF_Num);
                tima.Count_Data[0].item_class.signalitem = SignalItem_Convert(tima.Count_Data[0].Tag_kind, tima.Count_Data[0].Tag_Num);
                tima.Reset_Data[0].item_class.signalitem = SignalItem_Convert(tima.Reset_Data[0].Tag_kind, tima.Reset_Data[0].Tag_Num);
            }
            return true;
        }

        #endregion

        #region カウンタ（0KC / 0KD、0KA / 0KB）

        /// <summary>
        /// ０KC カウンタ設定の送信（1.30以降）。
        /// Frames are "0KC" + 2-digit frame number + 8 records of 53 characters: enable(1), four
        /// inputs of up/down(1) kind(2) number(4) ON/OFF(1) step(2), then reset kind(2)
        /// number(4) ON/OFF(1) value(5). A counter with fewer than four inputs sends the missing
        /// ones as zeros, so every record keeps its width.
        /// </summary>
        public bool Send_0KC()
        {
            return SendCounter("0KC", COUNTER_INDEC_NUM, true, COUNTER_RECORD_LEN);
        }

        /// <summary>
        /// ０KA カウンタ設定の送信（1.30より前）。
        /// The older firmware has two inputs with fixed directions (input 1 up, input 2 down) and
        /// no up/down field, so a record is 31 characters: enable(1), two inputs of kind(2)
        /// number(4) ON/OFF(1) step(2), then reset kind(2) number(4) ON/OFF(1) value(5).
        /// </summary>
        public bool Send_0KA()
        {
            return SendCounter("0KA", COUNTER_OLD_INDEC_NUM, false, COUNTER_OLD_RECORD_LEN);
        }

        /// <summary>
        /// カウンタ設定フレームの送信（0KC / 0KA 共通）。Uses the read-back set when UpCont is set.
        /// </summary>
        private bool SendCounter(string strCmd, int nIndec, bool bDirection, int nRecordLen)
        {
            string rcv_dat = "";
            int sendNo = 1;
            int nInFrame = 0;
            string snd_cmd = strCmd + sendNo.ToString("X2");

            for (int ctr = 0; ctr < Common.Counta_NUM; ctr++)
            {
                var counter = (Common.UpCont == false) ? Common.g_Func_Counta[ctr] : Common.g_Func_Counta_Read[ctr];
                snd_cmd += counter.EneDisa.ToString("X1");
                for (int k = 0; k < nIndec; k++)
                {
                    if (k < counter.INDEC_Data.Count)
                    {
                        var indec = counter.INDEC_Data[k];
                        if (bDirection)
                        {
                            snd_cmd += ((int)indec.INorDEC).ToString("X1");
                        }
                        snd_cmd += indec.Tag_kind.ToString("X2")
                                 + indec.Tag_Num.ToString("X4")
                                 + indec.ONOFF_Num.ToString("X1")
                                 + indec.Chenge_Num.ToString("X2");
                    }
                    else
                    {
                        snd_cmd += new string('0', bDirection ? 10 : 9);
                    }
                }
                snd_cmd += counter.RES_Data[0].Tag_kind.ToString("X2")
                         + counter.RES_Data[0].Tag_Num.ToString("X4")
                         + counter.RES_Data[0].ONOFF_Num.ToString("X1")
                         + counter.RES_Data[0].Chenge_Num.ToString("X5");
                nInFrame++;

                if (nInFrame == COUNTER_PER_FRAME || ctr == Common.Counta_NUM - 1)
                {
                    snd_cmd = snd_cmd.PadRight(5 + COUNTER_PER_FRAME * nRecordLen, '0');
                    snd_cmd += "\r\n";
                    if (!SendDataSingleRecieveAscii(snd_cmd, 7, ref rcv_dat))
                    {
                        return false;
                    }
                    sendNo++;
                    nInFrame = 0;
                    snd_cmd = strCmd + sendNo.ToString("X2");
                }
            }
            return true;
        }

        /// <summary>
        /// ０KD カウンタ設定の受信（1.30以降）。Reads the records Send_0KC writes into
        /// g_Func_Counta_Read, 8 records of 53 characters to a packet.
        /// </summary>
        public bool Read_0KD()
        {
            return ReadCounter("0KD", COUNTER_INDEC_NUM, true, COUNTER_RECORD_LEN);
        }

        /// <summary>
        /// ０KB カウンタ設定の受信（1.30より前）。Reads the records Send_0KA writes, 8 records of
        /// 31 characters to a packet. The directions are not on the wire; MainWindow applies the
        /// fixed ones of the older firmware when it takes the data over.
        /// </summary>
        public bool Read_0KB()
        {
            return ReadCounter("0KB", COUNTER_OLD_INDEC_NUM, false, COUNTER_OLD_RECORD_LEN);
        }

        private bool ReadCounter(string strCmd, int nIndec, bool bDirection, int nRecordLen)
        {
            List<string> cmd_memory = new List<string>();
            if (!SendDataSingleRecieveAscii_Con(strCmd + "\r\n", 4, ref cmd_memory))
            {
                return false;
            }

            int nIndecLen = bDirection ? 10 : 9;
            List<string> records = SplitRecords(cmd_memory, COUNTER_PER_FRAME, nRecordLen, Common.Counta_NUM);
            for (int i = 0; i < records.Count; i++)
            {
                string rec = records[i];
                var counter = Common.g_Func_Counta_Read[i];

                counter.EneDisa = Convert.ToInt32(rec.Substring(0, 1), 16);
                for (int j = 0; j < nIndec && j < counter.INDEC_Data.Count; j++)
                {
                    int pos = 1 + j * nIndecLen;
                    var indec = counter.INDEC_Data[j];
                    if (bDirection)
                    {
                        indec.INorDEC = Convert.ToInt32(rec.Substring(pos, 1), 16);
                        pos++;
                    }
                    indec.Tag_kind = Convert.ToInt32(rec.Substring(pos, 2), 16);
                    indec.Tag_Num = Convert.ToInt32(rec.Substring(pos + 2, 4), 16);
                    indec.ONOFF_Num = Convert.ToInt32(rec.Substring(pos + 6, 1), 16);
                    indec.Chenge_Num = Convert.ToInt32(rec.Substring(pos + 7, 2), 16);
                    indec.Signal = Signal_Swich(indec.Tag_kind, indec.Tag_Num);
                    indec.ONOFF = ONOFF_Swich(indec.ONOFF_Num);
                    indec.item_class.signalitem = SignalItem_Convert(indec.Tag_kind, indec.Tag_Num);
                }

                int resPos = 1 + nIndec * nIndecLen;
                var res = counter.RES_Data[0];
                res.Tag_kind = Convert.ToInt32(rec.Substring(resPos, 2), 16);
                res.Tag_Num = Convert.ToInt32(rec.Substring(resPos + 2, 4), 16);
                res.ONOFF_Num = Convert.ToInt32(rec.Substring(resPos + 6, 1), 16);
                res.Chenge_Num = Convert.ToInt32(rec.Substring(resPos + 7, 5), 16);
                res.Signal = Signal_Swich(res.Tag_kind, res.Tag_Num);
                res.ONOFF = ONOFF_Swich(res.ONOFF_Num);
                res.item_class.signalitem = SignalItem_Convert(res.Tag_kind, res.Tag_Num);
            }
            return true;
        }

        /// <summary>
        /// 受信パケットを固定長レコードに分ける（1パケットに perPacket 件、最大 maxCount 件）。
        /// </summary>
        private static List<string> SplitRecords(List<string> packets, int perPacket, int recordLen, int maxCount)
        {
            List<string> records = new List<string>();
            for (int p = 0; p < packets.Count && records.Count < maxCount; p++)
            {
                for (int j = 0; j < perPacket && records.Count < maxCount; j++)
                {
                    records.Add(packets[p].Substring(j * recordLen, recordLen));
                }
            }
            return records;
        }

        #endregion

        #region マルチ選択（0GA）

        /// <summary>
        /// ０GA マルチ選択（IN-OUT-FLG）設定の送信。
        /// Frames are "0GA" + 3 entries of 148 characters: index(2) enable(1) AND/OR(1), the
        /// selection bits of IN(4) OUT(4) FLAG(64 as 8-digit groups) and then the ON/OFF bits in
        /// the same widths. Bits are reversed so that signal 1 is the lowest bit. Slots of the
        /// last frame that hold no entry get index "FF", which the controller skips.
        /// </summary>
        public bool Send_0GA()
        {
            string rcv_dat = "";
            var work = (Common.UpCont == false) ? Common.g_Func_Multi : Common.g_Func_Multi_Read;

            string[] inBits = new string[Common.IN_NUM];
            string[] outBits = new string[Common.OUT_NUM];
            string[] flgBits = new string[Common.FLG_NUM];

            string snd_cmd = "0GA";
            int nInFrame = 0;
            for (int mul = 0; mul < Common.Multi_NUM; mul++)
            {
                var multi = work[mul];
                snd_cmd += mul.ToString("X2") + multi.EneDisa.ToString("X1") + multi.ANDOR.ToString("X1");

                // 選択状態
                for (int k = 0; k < Common.IN_NUM; k++)
                    inBits[Common.IN_NUM - 1 - k] = Multi_Change(multi.Data_IN[k]);
                snd_cmd += Convert.ToInt32(string.Concat(inBits), 2).ToString("X4");
                for (int k = 0; k < Common.OUT_NUM; k++)
                    outBits[Common.OUT_NUM - 1 - k] = Multi_Change(multi.Data_OUT[k]);
                snd_cmd += Convert.ToInt32(string.Concat(outBits), 2).ToString("X4");
                for (int k = 0; k < Common.FLG_NUM; k++)
                    flgBits[Common.FLG_NUM - 1 - k] = Multi_Change(multi.Data_FLG[k]);
                snd_cmd += FlagBitsToHex(string.Concat(flgBits));

                // ON/OFF状態
                for (int k = 0; k < Common.IN_NUM; k++)
                    inBits[Common.IN_NUM - 1 - k] = Multi_Change2(multi.Data_IN[k]);
                snd_cmd += Convert.ToInt32(string.Concat(inBits), 2).ToString("X4");
                for (int k = 0; k < Common.OUT_NUM; k++)
                    outBits[Common.OUT_NUM - 1 - k] = Multi_Change2(multi.Data_OUT[k]);
                snd_cmd += Convert.ToInt32(string.Concat(outBits), 2).ToString("X4");
                for (int k = 0; k < Common.FLG_NUM; k++)
                    flgBits[Common.FLG_NUM - 1 - k] = Multi_Change2(multi.Data_FLG[k]);
                snd_cmd += FlagBitsToHex(string.Concat(flgBits));

                nInFrame++;
                if (nInFrame == MULTI_PER_FRAME || mul == Common.Multi_NUM - 1)
                {
                    // 空きスロットは番号"FF"
                    for (int slot = nInFrame; slot < MULTI_PER_FRAME; slot++)
                    {
                        snd_cmd = snd_cmd.PadRight(3 + slot * MULTI_RECORD_LEN, '0');
                        snd_cmd += "FF";
                    }
                    snd_cmd = snd_cmd.PadRight(3 + MULTI_PER_FRAME * MULTI_RECORD_LEN, '0');
                    snd_cmd += "\r\n";
                    if (!SendDataSingleRecieveAscii(snd_cmd, 5, ref rcv_dat))
                    {
                        return false;
                    }
                    nInFrame = 0;
                    snd_cmd = "0GA";
                }
            }
            return true;
        }

        /// <summary>
        /// FLAGのビット列を32ビットごとに8桁の16進数にする（256ビットで64桁）。
        /// </summary>
        private static string FlagBitsToHex(string bits)
        {
            StringBuilder sb = new StringBuilder();
            for (int k = 0; k + 32 <= bits.Length; k += 32)
            {
                sb.Append(Convert.ToUInt32(bits.Substring(k, 32), 2).ToString("X8"));
            }
            return sb.ToString();
        }

        #endregion

        #region モニタ（0MC / 0MB / 0MD / 0ME / 0MF）

        /// <summary>
        /// ０MC 強制出力の全解除。Sent when the monitor closes with outputs still forced, so the
        /// controller's outputs return to the program.
        /// </summary>
        public bool Send_0MC()
        {
            string rcv_dat = "";
            return SendDataSingleRecieveAscii("0MC\r\n", 5, ref rcv_dat);
        }

        /// <summary>
        /// ０MB 1信号の強制出力。
        /// IO_Type 1 is an output and 2 a flag (as UC_MonitorLump pushes them), IO_Index the
        /// 0-based number and OnOff 1 for ON, 0 for OFF: "0MB" + type(1) + number(3) + ON/OFF(1).
        /// </summary>
        public bool Send_0MB_Singl(int IO_Type, int IO_Index, int OnOff)
        {
            string rcv_dat = "";
            string snd_cmd = "0MB" + IO_Type.ToString("X1") + IO_Index.ToString("X3") + OnOff.ToString("X1") + "\r\n";
            return SendDataSingleRecieveAscii(snd_cmd, 5, ref rcv_dat);
        }

        /// <summary>
        /// ０MF シリアル受信データの受信（1.20以降）。
        /// The reply is "0MF" + a 500-character block, NUL-padded, in the form DataIn_0MF reads
        /// (the same block 0MA carries in its blocks 12 and 19). As with 0PF, only a failed exchange
        /// returns false; a reply without "0MF" changes nothing.
        /// </summary>
        public bool Read_0MF()
        {
            string rcv_dat = "";
            if (!SendDataSingleRecieveAscii("0MF\r\n", 3 + MF_DATA_LEN + 2, ref rcv_dat))
            {
                return false;
            }
            if (rcv_dat.Length > 3 && rcv_dat.Substring(0, 3) == "0MF")
            {
                DataIn_0MF(rcv_dat.Substring(3, Math.Min(MF_DATA_LEN, rcv_dat.Length - 3)).Replace("\0", ""));
            }
            return true;
        }

        /// <summary>
        /// 0MFのデータ部をモニタへ反映する。
        /// The first character is "1" when a serial exchange has finished since the last read;
        /// the rest is the text received in it (empty when nothing came). SerialConnect is only
        /// set here; Read_0MA and the serial test clear it once they have taken the text.
        /// </summary>
        public void DataIn_0MF(string strData)
        {
            if (string.IsNullOrEmpty(strData))
            {
                return;
            }
            if (strData.Substring(0, 1) == "1")
            {
                MainWindow.m_CommonData.monitorData.SerialReciveData = strData.Substring(1);
                MainWindow.m_CommonData.monitorData.SerialConnect = "1";
            }
        }

        /// <summary>
        /// ０ME シリアルの状態の受信（1.20以降）。
        /// The reply is "0ME" + one hex digit: bit0 serial cut-out failed, bit1 serial receive
        /// (scan) active. These are the serial lamps 0MA does not carry.
        /// </summary>
        public bool Read_0ME()
        {
            int nState;
            if (!ReadStateDigit("0ME", out nState))
            {
                return false;
            }
            MainWindow.m_CommonData.SerialCutErrMonitorIO.IO_State = Convert.ToBoolean(nState & 1);
            MainWindow.m_CommonData.SerialScanMonitorIO.IO_State = Convert.ToBoolean((nState >> 1) & 1);
            return true;
        }

        /// <summary>
        /// ０MD バーコードの状態の受信（1.20以降）。
        /// The reply is "0MD" + one hex digit: bit0 barcode reader time-out, the barcode lamp
        /// 0MA does not carry.
        /// </summary>
        public bool Read_0MD()
        {
            int nState;
            if (!ReadStateDigit("0MD", out nState))
            {
                return false;
            }
            MainWindow.m_CommonData.BarcodeTimeoutErrMonitorIO.IO_State = Convert.ToBoolean(nState & 1);
            return true;
        }

        /// <summary>
        /// 状態1桁の応答を持つコマンドの送受信。As with 0PF, only a failed exchange returns false;
        /// any other reply than the echo and a hex digit leaves nState 0 (lamps off).
        /// </summary>
        private bool ReadStateDigit(string strCmd, out int nState)
        {
            nState = 0;
            string rcv_dat = "";
            if (!SendDataSingleRecieveAscii(strCmd + "\r\n", 6, ref rcv_dat))
            {
                return false;
            }
            if (rcv_dat.Length >= 4 && rcv_dat.Substring(0, 3) == strCmd)
            {
                Int32.TryParse(rcv_dat.Substring(3, 1), System.Globalization.NumberStyles.HexNumber, null, out nState);
            }
            return true;
        }

        #endregion

        #region モニタ：数値条件の判定

        /// <summary>
        /// 数値条件（タイマ、カウンタ、シリアル数値）の成立をモニタ値から判定する。
        /// The condition reads "Value1 Symbol1 value [Symbol2 Value2]" with the symbols
        /// 1 '=', 2 '&lt;', 3 '&lt;=', 4 '&gt;', 5 '&gt;=', 6 '&lt;&gt;'; Symbol2 bounds the value
        /// from above and counts only with Symbol1 2 or 3, as the monitor's condition text shows
        /// it. Operands that refer to a TP or Ether value have no monitored number, so such a
        /// condition is shown as off, as the barcode conditions are. The pulse setting (Not) is
        /// a one-shot on the controller; the monitor shows the level of the condition.
        /// </summary>
        public void ValueCalculation(ProgramData pData, MonitorIO pMonitorIO)
        {
            SelectedItem item = pData.selItemOnItem1;
            ValueData vData = (ValueData)item.nData;

            if (vData.Value1.Type != 0 || (UsesUpperBound(vData) && vData.Value2.Type != 0))
            {
                pMonitorIO.IO_State = false;
                return;
            }

            double nowValue;
            if (!MonitoredValue(item, out nowValue))
            {
                pMonitorIO.IO_State = false;
                return;
            }

            bool bHit = CompareSymbol(vData.Symbol1, vData.Value1.Value, nowValue);
            if (bHit && UsesUpperBound(vData))
            {
                bHit = CompareUpper(vData.Symbol2, nowValue, vData.Value2.Value);
            }
            pMonitorIO.IO_State = bHit;
        }

        /// <summary>
        /// 文字列受信のシリアル条件（RecBaseData 3）の判定。
        /// Such a condition names registered barcodes by number, Value1 alone or the range Value1
        /// to Value2 when Symbol2 is set; it holds when the text last received on that serial
        /// equals the data of one of them. The monitor carries the received text only for the
        /// serial setting in use (SerialNow), so the state of another serial is left as it is.
        /// </summary>
        public void ValueCalculation_Text(ProgramData pData, MonitorIO pMonitorIO)
        {
            SelectedItem item = pData.selItemOnItem1;
            ValueData vData = (ValueData)item.nData;

            if (vData.Value1.Type != 0 || (vData.Symbol2 != 0 && vData.Value2.Type != 0))
            {
                pMonitorIO.IO_State = false;
                return;
            }

            int nSerialNo = Convert.ToInt32(item.signalitem.strNo);
            if (MainWindow.m_CommonData.monitorData.SerialNow != nSerialNo)
            {
                return;
            }
            string strText = MainWindow.m_CommonData.monitorData.SerialString;

            int startNo = (int)vData.Value1.Value;
            int endNo = (vData.Symbol2 != 0) ? (int)vData.Value2.Value : startNo;
            if (startNo > endNo)
            {
                int tmp = startNo;
                startNo = endNo;
                endNo = tmp;
            }

            bool bHit = false;
            if (strText != "")
            {
                for (int k = Math.Max(startNo, 1); k <= endNo && k <= Common.Bar_NUM; k++)
                {
                    if (Common.g_Func_Barcode.Data[k - 1].Barcode_Data == strText)
                    {
                        bHit = true;
                        break;
                    }
                }
            }
            pMonitorIO.IO_State = bHit;
        }

        private static bool UsesUpperBound(ValueData vData)
        {
            return (vData.Symbol1 == 2 || vData.Symbol1 == 3) && vData.Symbol2 != 0;
        }

        /// <summary>
        /// 条件の対象のモニタ値（タイマ：経過値、カウンタ：計数値、シリアル：受信数値）。
        /// false when the item has no monitored number or the serial reading is invalid.
        /// </summary>
        private static bool MonitoredValue(SelectedItem item, out double nowValue)
        {
            nowValue = 0;
            switch (item.nType)
            {
                case 10://タイマー
                    if (item.nID < 0 || item.nID >= Common.Tima_NUM)
                        return false;
                    nowValue = MainWindow.m_CommonData.TimerMonitor[item.nID].Timer;
                    return true;
                case 11://カウンター
                    if (item.nID < 0 || item.nID >= Common.Counta_NUM)
                        return false;
                    nowValue = MainWindow.m_CommonData.CountMonitor[item.nID].Count;
                    return true;
                case 13://シリアル
                    int nSerial = Convert.ToInt32(item.signalitem.strNo) - 1;
                    if (nSerial < 0 || nSerial >= Common.Serial_NUM)
                        return false;
                    if (!MainWindow.m_CommonData.SerialMonitor[nSerial].ValueEna)
                        return false;
                    nowValue = MainWindow.m_CommonData.SerialMonitor[nSerial].Value;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// "left Symbol value"（記号1：設定値が左辺）
        /// </summary>
        private static bool CompareSymbol(int symbol, double left, double value)
        {
            // The serial values carry five decimal places and the timers one, so both sides are
            // rounded to five places before comparing.
            left = Math.Round(left, 5);
            value = Math.Round(value, 5);
            switch (symbol)
            {
                case 1: return value == left;
                case 2: return left < value;
                case 3: return left <= value;
                case 4: return left > value;
                case 5: return left >= value;
                case 6: return value != left;
            }
            return false;
        }

        /// <summary>
        /// "value Symbol2 right"（記号2：上限）
        /// </summary>
        private static bool CompareUpper(int symbol, double value, double right)
        {
            value = Math.Round(value, 5);
            right = Math.Round(right, 5);
            switch (symbol)
            {
                case 2: return value < right;
                case 3: return value <= right;
            }
            return false;
        }

        #endregion

        #region ログ出力条件（0IC）

        /// <summary>
        /// ログ出力対象の選択を16進数の文字列にする。
        /// Four entries to a character, the first of the four in bit 0, rounded up: 10 entries
        /// give 3 characters. This is the layout CommandRead_Log_item reads back.
        /// </summary>
        public string LogOutCheckedCommand(ListViewItems[] Data)
        {
            StringBuilder sb = new StringBuilder();
            int nLoop = (Data.Length + 3) / 4;
            for (int k = 0; k < nLoop; k++)
            {
                int nValue = 0;
                for (int j = 0; j < 4; j++)
                {
                    int n = k * 4 + j;
                    if (n < Data.Length && Data[n].Selected)
                    {
                        nValue |= 1 << j;
                    }
                }
                sb.Append(nValue.ToString("X1"));
            }
            return sb.ToString();
        }

        #endregion
    }
}
