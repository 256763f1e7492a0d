/*
 * Rebuilds the simulator's program tables from the settings held in Common and
 * MainWindow.m_CommonData. Each section is written as an ASCII text frame, the frame is copied
 * into the shared char buffer g_buf, and it is then decoded back at fixed offsets into this
 * class's arrays. Sections run in a fixed order: barcode, RS232, timer, counter, multi-select,
 * free logic, timer settings, then program and comment data for each output and flag. Most frames
 * start with a three-letter code and a hex block or item number at offset 3, and every decoder
 * offset comes from the widths the encoder used, so both sides must change together. TX_Data and
 * TX_Data_Len are overwritten by several sections, so the values of the last frame written remain
 * afterwards.
 */
using System;
using System.Text;

namespace WelvaVia
{
    /// <summary>
    /// Интерфейс моделирования
    /// </summary>
    public partial class SimulationWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It reads only from Common,
        /// MainWindow.m_CommonData and CommandConvert_Write. Its results are side effects on g_buf,
        /// TX_Data, TX_Data_Len, SCI_STATUS and the decoded arrays. g_buf must hold the longest
        /// frame, for example 449 characters for a multi-select block (447 plus CR LF), and the
        /// free-logic scan reads up to offset 511.
        /// </summary>
        private void USB_TUUSHIN()
        {
            int            i;
            int            i2;
            int            m_line_cnt;
            int            n_cnt;
            int            block_no;
            int            block_end;
            int            pos;
            int            cnt;
            int            val;
            int            sendNo;

            // =========バーコード情報===================================
            sendNo = 1;
            // The header is "0EA" plus sendNo as three hex digits, six characters in all, so the
            // first entry begins at offset 6. sendNo is the block number the decoder reads back.
            string barBuf = "0EA" + sendNo.ToString("X3");
            for (int bar = 0; bar < Common.Bar_NUM; bar++)
            {
                var barData = Common.g_Func_Barcode.Data[bar];
                int tpIndex = barData.Barcode_Data2_TPindex;

                // Each barcode entry is 55 characters: one hex digit for Regex_Check, a
                // 50-character data slot and four hex digits for Barcode_Data4_index. The listed
                // cases keep the slot at 50: case 3 writes 2 digits plus 48 characters, case 6
                // writes 2+2 digits, 4 flags and 42 padding, and case 7 writes 2 digits, 4 flags
                // and 44 padding.
                barBuf += barData.Regex_Check.ToString("X1");
                switch (barData.Regex_Check)
                {
                    case 0:
                    case 1:
                    case 4:
                    case 5:
                        // tpIndex picks the slot content. 0 uses the literal Barcode_Data. 1–32
                        // uses TPBarcode_Check plus the index, 33–42 uses EtherBarcode_Check plus
                        // the index minus 32, and 43 and up uses BarcodeMaster_Check plus the
                        // index minus 42. For example, 35 gives EtherBarcode_Check, then "03",
                        // then '\0' padding. PadRight only pads, so the slot width also depends on
                        // the prefix length and the text length.
                        if (tpIndex == 0)
                            barBuf += barData.Barcode_Data.PadRight(50, '\0');
                        else if (tpIndex >= 1 && tpIndex <= 32)
                            barBuf += Common.TPBarcode_Check + tpIndex.ToString("X2").PadRight(30, '\0');
                        else if (tpIndex >= 33 && tpIndex < 43)
                            barBuf += Common.EtherBarcode_Check + (tpIndex - 32).ToString("X2").PadRight(30, '\0');
                        else if (tpIndex >= 43)
                            barBuf += Common.BarcodeMaster_Check + (tpIndex - 42).ToString("X2").PadRight(30, '\0');
                        break;
                    case 2:
                        // Barcode_Data2 is parsed to an integer, written as at least two hex
                        // digits, and the rest of the slot is filled with '\0'.
                        barBuf += Convert.ToInt32(barData.Barcode_Data2).ToString("X2").PadRight(50, '\0');
                        break;
                    case 3:
                        barBuf += Convert.ToInt32(barData.Barcode_Data2).ToString("X2");
                        if (tpIndex == 0)
                            barBuf += barData.Barcode_Data.PadRight(48, '\0');
                        else if (tpIndex >= 1 && tpIndex <= 32)
                            barBuf += Common.TPBarcode_Check + tpIndex.ToString("X2").PadRight(28, '\0');
                        else if (tpIndex >= 33 && tpIndex < 43)
                            barBuf += Common.EtherBarcode_Check + (tpIndex - 32).ToString("X2").PadRight(28, '\0');
                        else if (tpIndex >= 43)
                            barBuf += Common.BarcodeMaster_Check + (tpIndex - 42).ToString("X2").PadRight(28, '\0');
                        break;
                    case 6:
                        barBuf += Convert.ToInt32(barData.Barcode_Data2).ToString("X2");
                        barBuf += Convert.ToInt32(barData.Barcode_Data2_2).ToString("X2");
                        // Each check flag becomes a single '1' or '0' character.
                        barBuf += barData.Barcode_Data3_Check1 ? "1" : "0";
                        barBuf += barData.Barcode_Data3_Check2 ? "1" : "0";
                        barBuf += barData.Barcode_Data3_Check3 ? "1" : "0";
                        barBuf += barData.Barcode_Data3_Check4 ? "1" : "0";
                        barBuf += "".PadRight(42, '\0');
                        break;
                    case 7:
                        barBuf += Convert.ToInt32(barData.Barcode_Data2).ToString("X2");
                        barBuf += barData.Barcode_Data3_Check1 ? "1" : "0";
                        barBuf += barData.Barcode_Data3_Check2 ? "1" : "0";
                        barBuf += barData.Barcode_Data3_Check3 ? "1" : "0";
                        barBuf += barData.Barcode_Data3_Check4 ? "1" : "0";
                        barBuf += "".PadRight(44, '\0');
                        break;
                }
                // The decoder reads these four digits at entry offset 51, that is cnt*55+57.
                barBuf += barData.Barcode_Data4_index.ToString("X4");

                // 9件ごとに格納
                if ((bar + 1) % 9 == 0 || bar == Common.Bar_NUM - 1)
                {
                    // A block is flushed after every ninth entry and after the last entry. If
                    // Bar_NUM is not a multiple of 9, the final block holds fewer entries, but the
                    // decoder below still reads nine.
                    barBuf += "\r\n";
                    // g_buf is cleared before the copy, so unused entry positions in a short final
                    // block read as '\0' instead of characters left from the previous block. The
                    // copy loop then stops at once and stores length 0 for them.
                    Array.Clear(g_buf, 0, g_buf.Length);
                    char[] barChars = barBuf.ToCharArray(0, barBuf.Length);
                    Array.Copy(barChars, g_buf, barChars.Length);

                    // The block number is read back from the three sendNo digits at offset 3.
                    // Block 1 fills entries 0–8, block 2 fills entries 9–17, and so on.
                    block_no = AtoH_3digits(3);
                    n_cnt = (block_no - 1) * 9;
                    for (cnt = 0; cnt < 9; cnt++, n_cnt++)
                    {
                        // The offset is the 6-character header plus 55 per entry. For example,
                        // entry 2 starts at 116, its data slot at 117 and its index digits at 167.
                        pos = cnt * 55 + 6;
                        BarCode_Regex[n_cnt] = CNV_HEX(g_buf[pos]);
                        pos++;
                        i = 0;
                        // Characters are copied until a '\0' is met or index 49 is reached. In the
                        // second case the terminator written after the loop replaces the character
                        // at index 49, so at most 49 characters are kept and BarCode_LEN is at
                        // most 49.
                        while (g_buf[pos] != '\0')
                        {
                            BarCode[n_cnt, i] = g_buf[pos];
                            if (i == 49)
                                break;
                            pos++;
                            i++;
                        }
                        BarCord_Text_No[n_cnt] = AtoH_4digits(cnt * 55 + 57);
                        BarCode[n_cnt, i] = '\0';
                        BarCode_LEN[n_cnt] = i;
                    }

                    // Every 70th block calls BarCode_Ari_Check with its ordinal minus one (block
                    // 70 passes 0, block 140 passes 1), and block 1112 passes 15. Block number 0
                    // calls nothing.
                    if (block_no != 0)
                    {
                        if (block_no % 70 == 0)
                            BarCode_Ari_Check(block_no / 70 - 1);
                        if (block_no == 1112)
                            BarCode_Ari_Check(15);
                    }

                    sendNo++;
                    barBuf = "0EA" + sendNo.ToString("X3");
                }
            }

            // =========RS232情報===================================
            sendNo = 1;
            // The RS232 header is "0DF" plus two hex digits, so entries start at offset 5.
            string serialBuf = "0DF" + sendNo.ToString("X2");
            // The loop runs six positions past Serial_NUM, and those positions take blank entries.
            // A block is flushed only when the position count reaches a multiple of 8.
            for (int ser = 0; ser < Common.Serial_NUM + 6; ser++)
            {
                if (ser < Common.Serial_NUM)
                {
                    var serial = Common.g_Func_Serial[ser];
                    // Each entry is 62 characters, the same width as a blank entry: enable 1, tag
                    // kind 2, tag number 4, a 50-character command slot, clip enable 1, clip start
                    // 2 and clip end 2. The decoder stores the tag kind in RS232_Trigger and the
                    // clip end in RS232_Clip_CNT.
                    serialBuf += serial.EneDisa.ToString("X1")
                               + serial.Send_Signal_Tag_kind.ToString("X2")
                               + serial.Send_Signal_Tag_Num.ToString("X4")
                               + serial.Send_Command_Data.PadRight(50, '\0')
                               + serial.Clip_Ene.ToString("X1")
                               + serial.Clip_Start.ToString("X2")
                               + serial.Clip_End.ToString("X2");
                }
                else
                {
                    // When the count runs past Serial_NUM, one blank entry of 62 '\0' characters
                    // is appended.
                    serialBuf += "".PadRight(62, '\0');
                }

                // 8件ごとに格納
                if ((ser + 1) % 8 == 0)
                {
                    serialBuf += "\r\n";
                    // g_buf is not cleared here. Each block fully overwrites the previous one as
                    // long as every command fits its 50-character slot.
                    char[] serialChars = serialBuf.ToCharArray(0, serialBuf.Length);
                    Array.Copy(serialChars, g_buf, serialChars.Length);

                    // Block 1 decodes into entries 0–7 and block 2 into entries 8–15.
                    block_no = AtoH_2digits(3);
                    n_cnt = (block_no - 1) * 8;
                    block_end = n_cnt + 8;
                    pos = 5;
                    for (; n_cnt != block_end; n_cnt++)
                    {
                        RS232_Enable[n_cnt] = CNV_HEX(g_buf[pos]);
                        pos++;
                        RS232_Trigger[n_cnt] = AtoH_2digits(pos);
                        pos += 2;
                        RS232_Trig_No[n_cnt] = AtoH_4digits(pos);
                        pos += 4;
                        // The command slot is copied as it stands, '\0' padding included, with no
                        // search for a terminator.
                        for (cnt = 0; cnt < 50; cnt++, pos++)
                            RS232_Com[n_cnt, cnt] = g_buf[pos];
                        RS232_Clip[n_cnt] = CNV_HEX(g_buf[pos]);
                        pos++;
                        RS232_Clip_Start[n_cnt] = AtoH_2digits(pos);
                        pos += 2;
                        RS232_Clip_CNT[n_cnt] = AtoH_2digits(pos);
                        pos += 2;
                    }

                    // TX_Data 3–4 echo the two block-number digits and 5–6 hold CR LF, which gives
                    // the length of 7. Positions 0–2 are not written here.
                    TX_Data[3] = g_buf[3];
                    TX_Data[4] = g_buf[4];

                    // CR LF 格納
                    TX_Data[5] = 0x0d;
                    TX_Data[6] = 0x0a;

                    // 送信データ数格納
                    TX_Data_Len = 0x07;

                    sendNo++;
                    serialBuf = "0DF" + sendNo.ToString("X2");
                }
            }
            // SCI_STATUS is set once, after every RS232 position has been processed.
            SCI_STATUS = 1;

            // =========タイマ情報===================================
            sendNo = 1;
            // The timer header is "0JA" plus two hex digits, five characters.
            string timBuf = "0JA" + sendNo.ToString("X2");
            for (int tim = 0; tim < Common.Tima_NUM; tim++)
            {
                var timer = Common.g_Func_Tima[tim];
                // The reset value is scaled by 10 and rounded by Convert.ToInt32 to the nearest
                // integer, with ties going to even. For example, 1.5 becomes 15 and is written as
                // "0000F".
                int resetVal = Convert.ToInt32(timer.Reset_Data[0].Chenge_Num * 10d);
                // Each timer entry is 22 characters: enable, direction and unit at 1 each, count
                // trigger 2+4+1, reset trigger 2+4+1, then the five-digit reset value. Only
                // element 0 of Count_Data and Reset_Data is sent.
                timBuf += timer.EneDisa.ToString("X1")
                        + timer.countUPDOWN.ToString("X1")
                        + timer.Unit.ToString("X1")
                        + timer.Count_Data[0].Tag_kind.ToString("X2")
                        + timer.Count_Data[0].Tag_Num.ToString("X4")
                        + timer.Count_Data[0].ONOFF_Num.ToString("X1")
                        + timer.Reset_Data[0].Tag_kind.ToString("X2")
                        + timer.Reset_Data[0].Tag_Num.ToString("X4")
                        + timer.Reset_Data[0].ONOFF_Num.ToString("X1")
                        + resetVal.ToString("X5");

                // 22件ごとに格納
                if (tim != 21 && tim != 43 && tim != 63)
                    continue;

                // Blocks close after entries 21, 43 and 63, giving 22, 22 and 20 entries. The last
                // block is padded with '0' to 489 characters, which equals the 5-character header
                // plus 22 × 22, so every block has full length.
                if (tim == 63)
                    timBuf = timBuf.PadRight(489, '0');
                timBuf += "\r\n";

                char[] timChars = timBuf.ToCharArray(0, timBuf.Length);
                Array.Copy(timChars, g_buf, timChars.Length);
                TX_Data[3] = g_buf[3];
                TX_Data[4] = g_buf[4];
                // Index 2 holds the 'A' from the "0JA" header, so this branch runs for each timer
                // block.
                if (g_buf[2] == 'A')
                {
                    block_no = AtoH_2digits(3);
                    // Block 3 covers indices 44–65. The n_cnt < 64 guard skips the last two, which
                    // fall in the '0' padding.
                    n_cnt = (block_no - 1) * 22;
                    block_end = n_cnt + 22;
                    pos = 5;
                    for (; n_cnt < block_end; n_cnt++)
                    {
                        if (n_cnt < 64)
                        {
                            TIM_ENA[n_cnt] = CNV_HEX(g_buf[pos]);
                            pos++;
                            TIM_UPDOWN[n_cnt] = CNV_HEX(g_buf[pos]);
                            pos++;
                            TIM_UNIT[n_cnt] = CNV_HEX(g_buf[pos]);
                            pos++;
                            TIM_CNT_1[n_cnt] = AtoH_2digits(pos);
                            pos += 2;
                            TIM_CNT_2[n_cnt] = AtoH_4digits(pos);
                            pos += 4;
                            TIM_CNT_ONOFF[n_cnt] = CNV_HEX(g_buf[pos]);
                            pos++;
                            TIM_RES_1[n_cnt] = AtoH_2digits(pos);
                            pos += 2;
                            TIM_RES_2[n_cnt] = AtoH_4digits(pos);
                            pos += 4;
                            TIM_RES_ONOFF[n_cnt] = CNV_HEX(g_buf[pos]);
                            pos++;

                            // 5桁の16進数
                            val = 0;
                            // Five hex digits are combined four bits at a time, so "0000F" gives
                            // 15 and "003E8" gives 1000.
                            for (cnt = 0; cnt < 5; cnt++, pos++)
                                val = (val << 4) + CNV_HEX(g_buf[pos]);
                            TIM_RES_3[n_cnt] = val;
                        }
                    }
                }

                sendNo++;
                timBuf = "0JA" + sendNo.ToString("X2");
            }

            // =========カウンタ情報===================================
            sendNo = 1;
            // The counter header is "0KC" plus two hex digits, five characters.
            string cntBuf = "0KC" + sendNo.ToString("X2");
            for (int ctr = 0; ctr < Common.Counta_NUM; ctr++)
            {
                var counter = Common.g_Func_Counta[ctr];
                cntBuf += counter.EneDisa.ToString("X1");
                // Each INDEC_Data element adds a 10-character group: direction 1, tag kind 2, tag
                // number 4, on/off 1 and change value 2. The decoder reads exactly four groups, so
                // offsets line up only when a counter has four elements, which gives 1 + 40 + 12 =
                // 53 characters per entry.
                for (int k = 0; k < counter.INDEC_Data.Count; k++)
                {
                    var indec = counter.INDEC_Data[k];
                    cntBuf += ((int)indec.INorDEC).ToString("X1")
                            + indec.Tag_kind.ToString("X2")
                            + indec.Tag_Num.ToString("X4")
                            + indec.ONOFF_Num.ToString("X1")
                            + indec.Chenge_Num.ToString("X2");
                }
                // The reset trigger is 2+4+1 characters, followed by the reset value in five hex
                // digits, with no ×10 scaling as in the timer section.
                cntBuf += counter.RES_Data[0].Tag_kind.ToString("X2")
                        + counter.RES_Data[0].Tag_Num.ToString("X4")
                        + counter.RES_Data[0].ONOFF_Num.ToString("X1")
                        + counter.RES_Data[0].Chenge_Num.ToString("X5");

                // 8件ごとに格納
                if ((ctr + 1) % 8 == 0)
                {
                    cntBuf += "\r\n";
                    char[] cntChars = cntBuf.ToCharArray(0, cntBuf.Length);
                    Array.Copy(cntChars, g_buf, cntChars.Length);
                    TX_Data[3] = g_buf[3];
                    TX_Data[4] = g_buf[4];
                    // Index 2 holds the 'C' from "0KC". The TX_Data echo and length of 7 are set
                    // only inside this branch.
                    if (g_buf[2] == 'C')
                    {
                        block_no = AtoH_2digits(3);
                        n_cnt = (block_no - 1) * 8;
                        block_end = n_cnt + 8;
                        pos = 5;
                        for (; n_cnt < block_end; n_cnt++)
                        {
                            CNT_ENA_F[n_cnt] = CNV_HEX(g_buf[pos]);
                            pos++;
                            for (int k = 0; k < 4; k++)
                            {
                                // Inc_or_Dec and the CNT_inc arrays are indexed [group, counter],
                                // while the reset arrays are indexed by counter only.
                                Inc_or_Dec[k, n_cnt] = CNV_HEX(g_buf[pos]);
                                pos++;
                                CNT_inc_1[k, n_cnt] = AtoH_2digits(pos);
                                pos += 2;
                                CNT_inc_2[k, n_cnt] = AtoH_4digits(pos);
                                pos += 4;
                                CNT_inc_ONOFF[k, n_cnt] = CNV_HEX(g_buf[pos]);
                                pos++;
                                CNT_inc_3[k, n_cnt] = AtoH_2digits(pos);
                                pos += 2;
                            }
                            CNT_RES_1[n_cnt] = AtoH_2digits(pos);
                            pos += 2;
                            CNT_RES_2[n_cnt] = AtoH_4digits(pos);
                            pos += 4;
                            CNT_RES_ONOFF[n_cnt] = CNV_HEX(g_buf[pos]);
                            pos++;

                            // 5桁の16進数
                            val = 0;
                            for (cnt = 0; cnt < 5; cnt++, pos++)
                                val = (val << 4) + CNV_HEX(g_buf[pos]);
                            CNT_RES_3[n_cnt] = val;
                        }

                        // CR LF 格納
                        TX_Data[5] = 0x0d;
                        TX_Data[6] = 0x0a;

                        // 送信データ数格納
                        TX_Data_Len = 0x07;
                    }

                    sendNo++;
                    cntBuf = "0KC" + sendNo.ToString("X2");
                }
            }

            // =========マルチ選択情報===================================
            string[] inBits = new string[Common.IN_NUM];
            string[] outBits = new string[Common.OUT_NUM];
            string[] flgBits = new string[Common.FLG_NUM];
            string flgText;
            sendNo = 1;
            // Multi-select frames carry no block number. Instead, each entry starts with its own
            // index in two hex digits, which the decoder uses as the target row.
            string multiBuf = "0GA";
            // Reset once, before any multi-select entry is processed.
            temp_SET_multiselect_ONOFF = 0;
            for (int mul = 0; mul < Common.Multi_NUM; mul++)
            {
                var multi = Common.g_Func_Multi[mul];
                multiBuf = multiBuf + mul.ToString("X2") + multi.EneDisa.ToString("X1") + multi.ANDOR.ToString("X1");

                // 選択状態
                for (int k = 0; k < Common.IN_NUM; k++)
                    inBits[Common.IN_NUM - 1 - k] = CtrlUsbDevice.Multi_Change(multi.Data_IN[k]);
                // Items are placed in reverse, so item 0 becomes the rightmost, least significant
                // bit, and the joined strings are parsed as base 2. If Multi_Change returns "1"
                // for items 0 and 2 and "0" for the rest, the string ends in "101" and is written
                // as "0005".
                multiBuf += Convert.ToInt32(string.Concat(inBits), 2).ToString("X4");

                for (int k = 0; k < Common.OUT_NUM; k++)
                    outBits[Common.OUT_NUM - 1 - k] = CtrlUsbDevice.Multi_Change(multi.Data_OUT[k]);
                multiBuf += Convert.ToInt32(string.Concat(outBits), 2).ToString("X4");

                for (int k = 0; k < Common.FLG_NUM; k++)
                    flgBits[Common.FLG_NUM - 1 - k] = CtrlUsbDevice.Multi_Change(multi.Data_FLG[k]);
                flgText = string.Concat(flgBits);
                // The flag bits are split into 32-bit chunks from the most significant end, and
                // each chunk is written as 8 hex digits. A chunk starting with '1' parses to a
                // negative int, which X8 still prints as the same eight digits. A trailing part
                // shorter than 32 bits is not written.
                for (int k = 0; k + 32 <= flgText.Length; k += 32)
                    multiBuf += Convert.ToInt32(flgText.Substring(k, 32), 2).ToString("X8");

                // ON/OFF状態
                for (int k = 0; k < Common.IN_NUM; k++)
                    inBits[Common.IN_NUM - 1 - k] = CtrlUsbDevice.Multi_Change2(multi.Data_IN[k]);
                // Multi_Change2 encodes the ON/OFF state of the same items in the same layout as
                // the selection above.
                multiBuf += Convert.ToInt32(string.Concat(inBits), 2).ToString("X4");

                for (int k = 0; k < Common.OUT_NUM; k++)
                    outBits[Common.OUT_NUM - 1 - k] = CtrlUsbDevice.Multi_Change2(multi.Data_OUT[k]);
                multiBuf += Convert.ToInt32(string.Concat(outBits), 2).ToString("X4");

                for (int k = 0; k < Common.FLG_NUM; k++)
                    flgBits[Common.FLG_NUM - 1 - k] = CtrlUsbDevice.Multi_Change2(multi.Data_FLG[k]);
                flgText = string.Concat(flgBits);
                for (int k = 0; k + 32 <= flgText.Length; k += 32)
                    multiBuf += Convert.ToInt32(flgText.Substring(k, 32), 2).ToString("X8");

                // 3件ごとに格納
                if (sendNo == 3 || mul == 63)
                {
                    // Blocks hold three entries. Entry 63 falls first in a new block (63 = 21 × 3)
                    // and closes it alone. Each entry is 148 characters, so "FF" is placed at
                    // offsets 151 and 299, where entries 2 and 3 keep their index, and the frame
                    // is filled to 447 = 3 + 3 × 148.
                    if (mul == 63)
                    {
                        multiBuf = multiBuf.PadRight(151, '0');
                        multiBuf += "FF";
                        multiBuf = multiBuf.PadRight(299, '0');
                        multiBuf += "FF";
                        multiBuf = multiBuf.PadRight(447, '0');
                    }
                    multiBuf += "\r\n";

                    char[] multiChars = multiBuf.ToCharArray(0, multiBuf.Length);
                    Array.Copy(multiChars, g_buf, multiChars.Length);

                    for (int entry = 0; entry < 3; entry++)
                    {
                        // From top, an entry holds a 2-digit index, enable, AND/OR, then two sets
                        // of 8 + 4 × 16 hex digits, 4 + 144 = 148 characters in all. Index 255,
                        // from "FF", marks padding and is skipped.
                        int top = 3 + entry * 148;
                        i = AtoH_2digits(top);
                        if (i == 255)
                            continue;

                        if (g_buf[top + 2] == '1')
                            charPRG_checkbox_ONOFF_ENA[i] = 1;
                        else
                            charPRG_checkbox_ONOFF_ENA[i] = 0;

                        if (g_buf[top + 3] == '1')
                            charPRG_checkbox_ONOFF_ANDOR[i] = 1;
                        else
                            charPRG_checkbox_ONOFF_ANDOR[i] = 0;

                        pos = top + 4;
                        // Group 0 holds the 8 IN/OUT digits, with IN in the upper half, and groups
                        // 1–4 hold 16 flag digits each, packed into a ulong four bits at a time.
                        // The first five groups go to CB_ONOFF_temp (selection) and the next five
                        // to charPRG_checkbox_ONOFF (state).
                        for (i2 = 0; i2 < 5; i2++)
                        {
                            int digits = (i2 == 0) ? 8 : 16;
                            CB_ONOFF_temp[i, i2] = 0;
                            for (cnt = 0; cnt < digits; cnt++, pos++)
                                CB_ONOFF_temp[i, i2] = (CB_ONOFF_temp[i, i2] << 4) + (ulong)CNV_HEX(g_buf[pos]);
                        }
                        for (i2 = 0; i2 < 5; i2++)
                        {
                            int digits = (i2 == 0) ? 8 : 16;
                            charPRG_checkbox_ONOFF[i, i2] = 0;
                            for (cnt = 0; cnt < digits; cnt++, pos++)
                                charPRG_checkbox_ONOFF[i, i2] = (charPRG_checkbox_ONOFF[i, i2] << 4) + (ulong)CNV_HEX(g_buf[pos]);
                        }
                    }

                    // Reset to 0 so that the increment below makes sendNo 1 for the next block's
                    // first entry.
                    sendNo = 0;
                    multiBuf = "0GA";
                }
                sendNo++;
            }

            // =========フリー論理情報===================================
            for (int fr = 0; fr < Common.Free_NUM; fr++)
            {
                var free = Common.g_Func_Free[fr];
                // Each free-logic entry is its own frame: "0XF", the entry number in two hex
                // digits, then the enable digit.
                string freeBuf = "0XF" + fr.ToString("X2") + free.EneDisa.ToString("X1");
                for (int btnNo = 0; btnNo < free.Btn.Count; btnNo++)
                {
                    var btn = free.Btn[btnNo];
                    bool isLast;

                    // A button named "-" ends the expression without being encoded; otherwise the
                    // expression ends at the last button. Buttons after the end point are not
                    // sent, and an entry with no buttons sends no frame.
                    if (btn.Name == "-")
                    {
                        isLast = true;
                    }
                    else
                    {
                        // Tag selects the encoding. 0 writes an operand as tag kind (2 hex) and
                        // number (4 hex), 1 writes "V" or "W" by ONOFF, 2 writes "T" or "U" by
                        // ANDOR, and 3 writes "Z". Any other value writes "X" for a button named
                        // "(" and "Y" otherwise, followed by Tag − 9 in two hex digits, so Tag 10
                        // on "(" gives "X01".
                        switch (Convert.ToInt32(btn.Tag))
                        {
                            case 0:
                                freeBuf += btn.Tag_kind.ToString("X2") + btn.Tag_Num.ToString("X4");
                                break;
                            case 1:
                                freeBuf += (btn.ONOFF == 1) ? "V" : "W";
                                break;
                            case 2:
                                freeBuf += (btn.ANDOR == 1) ? "T" : "U";
                                break;
                            case 3:
                                freeBuf += "Z";
                                break;
                            default:
                                freeBuf += ((btn.Name == "(") ? "X" : "Y") + (Convert.ToInt32(btn.Tag) - 9).ToString("X2");
                                break;
                        }
                        isLast = (free.Btn.Count - 1 == btnNo);
                    }

                    if (!isLast)
                        continue;

                    // '#' marks the end of the expression for the decoder below.
                    freeBuf += "#";
                    freeBuf += "\r\n";
                    char[] freeChars = freeBuf.ToCharArray(0, freeBuf.Length);
                    Array.Copy(freeChars, g_buf, freeChars.Length);

                    // The entry number read back from offset 3 selects the Free_ENA and Free_Com
                    // row, and the enable digit sits at offset 5.
                    block_no = AtoH_2digits(3);
                    Free_ENA[block_no] = CNV_HEX(g_buf[5]);
                    // From offset 6, each character is stored as its CNV_HEX value. The letters X,
                    // Y, Z, U, T, V and W are stored as their character codes instead. '#' is
                    // stored as 35, its code, and ends the copy; otherwise the scan stops at
                    // offset 512.
                    for (pos = 6, cnt = 0; pos != 512; pos++, cnt++)
                    {
                        char code = g_buf[pos];
                        Free_Com[block_no, cnt] = CNV_HEX(code);
                        if ("XYZUTVW".IndexOf(code) >= 0)
                            Free_Com[block_no, cnt] = code;
                        if (code == '#')
                        {
                            Free_Com[block_no, cnt] = 35;
                            break;
                        }
                    }
                    // Leaves the button loop once the frame has been sent and decoded.
                    break;
                }
            }

            // =========タイマ設定情報===================================
            string initBuf = "0LA"
                + Convert.ToInt32(Common.g_Func_INIT.Data * 10d).ToString("X4")
                + Convert.ToInt32(Common.g_Func_Hardtima.T1_Data * 10d).ToString("X4")
                + Convert.ToInt32(Common.g_Func_Hardtima.T2_Data * 10d).ToString("X4")
                + Convert.ToInt32(Common.g_Func_ONOFFroop.Data1.ON_Time * 10d).ToString("X4")
                + Convert.ToInt32(Common.g_Func_ONOFFroop.Data1.OFF_Time * 10d).ToString("X4")
                + Convert.ToInt32(Common.g_Func_ONOFFroop.Data2.ON_Time * 10d).ToString("X4")
                + Convert.ToInt32(Common.g_Func_ONOFFroop.Data2.OFF_Time * 10d).ToString("X4")
                + Convert.ToInt32(Common.g_Func_ONOFFroop.Data3.ON_Time * 10d).ToString("X4")
                + Convert.ToInt32(Common.g_Func_ONOFFroop.Data3.OFF_Time * 10d).ToString("X4");
            // The timer-settings frame is "0LA" followed by nine values, each scaled by 10,
            // rounded and written as at least four hex digits, so 2.5 becomes 25 and is written
            // "0019". The fixed offsets below assume each value fits in four digits, which means
            // at most 6553.5 before scaling.
            initBuf += "\r\n";
            char[] initChars = initBuf.ToCharArray(0, initBuf.Length);
            // g_buf is cleared before this short frame is copied in.
            Array.Clear(g_buf, 0, g_buf.Length);
            Array.Copy(initChars, g_buf, initChars.Length);
            // The values are read at offsets 3, 7, …, 35, four digits apart, in the order they
            // were appended.
            INIT_Timer = AtoH_4digits(3);
            T1_Timer = AtoH_4digits(7);
            T2_Timer = AtoH_4digits(11);
            ONOFF1_ON = AtoH_4digits(15);
            ONOFF1_OFF = AtoH_4digits(19);
            ONOFF2_ON = AtoH_4digits(23);
            ONOFF2_OFF = AtoH_4digits(27);
            ONOFF3_ON = AtoH_4digits(31);
            ONOFF3_OFF = AtoH_4digits(35);

            // CR LF 格納
            TX_Data[3] = 0x0d;
            // Here CR LF go directly into TX_Data 3–4, so the length is 5.
            TX_Data[4] = 0x0a;

            // 送信データ数格納
            TX_Data_Len = 0x05;

            //プログラムデータを元に通信データ作成
            // =========ID情報===================================
            int OUT_IDCount = CommonData.OUT_NUM;

            int FLAG_IDCount = CommonData.FLAG_NUM;

            // Outputs are processed first and flags after them, so output 0 is the first item of
            // the pass.
            for (i = 0; i < OUT_IDCount + FLAG_IDCount; i++)
            {
                int iBuf;
                ProgramData programData;

                if (i >= OUT_IDCount)
                {
                    // Flags are numbered from 0x100 so that the three-digit item field tells them
                    // apart from outputs: output 5 is written "005" and flag 3 is written "103".
                    iBuf = 0x100 + (i - OUT_IDCount);
                    programData = MainWindow.m_CommonData.programFlgData[i - OUT_IDCount];

                }
                else
                {
                    iBuf = i;
                    programData = MainWindow.m_CommonData.programOutData[i];
                }

                StringBuilder buffer = new StringBuilder();

                buffer.Clear();
                // The header is "0NA" plus three hex digits, six characters. It is followed by the
                // enable, ON, ON-situation and OFF command strings. The decoder reads these at
                // fixed offsets 6–71, so each CommandConvert_Write result must keep its width.
                buffer.Append("0NA" + iBuf.ToString("X3"));

                buffer.Append(CommandConvert_Write.EnabledCommand(programData));
                // ONCommand returns two strings. Element 0 goes into this frame, and element 1 is
                // the text sent in the comment frame below.
                string[] onCom = CommandConvert_Write.ONCommand(programData, i, MainWindow.m_CommonData.ValueItemSymbol);
                buffer.Append(onCom[0]);
                buffer.Append(CommandConvert_Write.ONCommand_Joutai(programData, MainWindow.m_CommonData.selItemOnSituation));
                buffer.Append(CommandConvert_Write.OFFCommand(programData));

                buffer.Append("\r\n");


                char[] gBuf2 = buffer.ToString().ToCharArray(0, buffer.ToString().Length);
                Array.Copy(gBuf2, g_buf, gBuf2.Length);

                // i2 is 0 only for output 0. That item starts a new pass, so ENA_cnt and all 272
                // PRG_ENA_No slots are reset before any item is recorded.
                i2 = AtoH_3digits(3);
                if (i2 == 0)
                    ENA_cnt = 0;

                // Flag items are remapped to follow the output rows: 0x100 + n becomes n + 16, so
                // flag 3 (259) becomes 19. A remapped flag is never 0, so the reset below runs
                // only for output 0.
                if (i2 > 255) i2 = i2 - 256 + 16;

                if (i2 == 0)
                {
                    for (int i3 = 0; i3 < (8 + 8 + 256); i3++)
                        PRG_ENA_No[i3] = 0;
                    i2 = 0;
                }
                // Enabled items, those with digit 1, are appended to PRG_ENA_No in processing
                // order, and ENA_cnt counts them.
                PRG_ENA[i2] = CNV_HEX((char)g_buf[6]);
                if (PRG_ENA[i2] == 1)
                {
                    PRG_ENA_No[ENA_cnt] = i2;
                    ENA_cnt++;
                }
                // The field map after the header is: ON type at 7, ON trigger 1 at 8–14, AND/OR at
                // 15, ON trigger 2 at 16–22, count value with its TP flag and number at 23–30,
                // state at 31, wait at 32–40, OFF trigger 1 with its timer at 41–55, OFF AND/OR at
                // 56, and OFF trigger 2 with its timer at 57–71.
                PRG_ON_Type[i2] = CNV_HEX((char)g_buf[7]);
                PRG_ON1_ID[i2] = AtoH_2digits(8);
                PRG_ON1_ID_No[i2] = AtoH_4digits(10);
                PRG_ON1_ID_ONOFF[i2] = CNV_HEX((char)g_buf[14]);
                PRG_ON_ANDOR[i2] = CNV_HEX((char)g_buf[15]);
                PRG_ON2_ID[i2] = AtoH_2digits(16);
                PRG_ON2_ID_No[i2] = AtoH_4digits(18);
                PRG_ON2_ID_ONOFF[i2] = CNV_HEX((char)g_buf[22]);
                PRG_CNT_Val[i2] = AtoH_4digits(23);
                PRG_CNT_TP[i2] = CNV_HEX((char)g_buf[27]);
                PRG_CNT_TP_No[i2] = AtoH_3digits(28);
                PRG_State[i2] = CNV_HEX((char)g_buf[31]);
                PRG_Wait[i2] = CNV_HEX((char)g_buf[32]);
                PRG_Wait_Val[i2] = AtoH_4digits(33);
                PRG_Wait_TP[i2] = CNV_HEX((char)g_buf[37]);
                PRG_Wait_TP_No[i2] = AtoH_3digits(38);
                PRG_OFF1_ID[i2] = AtoH_2digits(41);
                PRG_OFF1_ID_No[i2] = AtoH_4digits(43);
                PRG_OFF1_ID_ONOFF[i2] = CNV_HEX((char)g_buf[47]);
                PRG_OFF1_TIM_Val[i2] = AtoH_4digits(48);
                PRG_OFF1_TIM_TP[i2] = CNV_HEX((char)g_buf[52]);
                PRG_OFF1_TIM_TP_No[i2] = AtoH_3digits(53);
                PRG_OFF_ANDOR[i2] = CNV_HEX((char)g_buf[56]);
                PRG_OFF2_ID[i2] = AtoH_2digits(57);
                PRG_OFF2_ID_No[i2] = AtoH_4digits(59);
                PRG_OFF2_ID_ONOFF[i2] = CNV_HEX((char)g_buf[63]);
                PRG_OFF2_TIM_Val[i2] = AtoH_4digits(64);
                PRG_OFF2_TIM_TP[i2] = CNV_HEX((char)g_buf[68]);
                PRG_OFF2_TIM_TP_No[i2] = AtoH_3digits(69);

                // 受信バッファコピー＆実行
                TX_Data[3] = g_buf[3];
                TX_Data[4] = g_buf[4];
                TX_Data[5] = g_buf[5];

                // CR LF 格納
                TX_Data[6] = 0x0d;
                TX_Data[7] = 0x0a;

                // 送信データ数格納
                TX_Data_Len = 0x08;

                // =========CMT情報===================================

                char[] gBuf = ("0NC" + iBuf.ToString("X3") + onCom[1] + "\r\n").ToCharArray();
                // The comment frame is "0NC", the same three item digits, then the text from
                // ONCommand. g_buf is not cleared before the copy.
                Array.Copy(gBuf, g_buf, gBuf.Length);

                // 項目
                i2 = AtoH_3digits(3);

                // The same remap as above places the comment in the same PRG_COM row as the item's
                // program data.
                if (i2 > 255) i2 = i2 - 256 + 16;


                // コメント文字列格納ポインタ更新
                n_cnt = 0;

                // Exactly 45 characters, offsets 6–50, are copied whatever the comment's length.
                // Past a shorter comment this includes the CR LF and whatever g_buf still held
                // from the previous frame.
                m_line_cnt = 6;
                do
                {
                    PRG_COM[i2, n_cnt] = g_buf[m_line_cnt];
                    m_line_cnt++;
                    n_cnt++;
                } while (n_cnt < 45);

                // 受信バッファコピー＆実行
                TX_Data[3] = g_buf[3];
                // TX_Data is rewritten the same way as for the program frame.
                TX_Data[4] = g_buf[4];
                TX_Data[5] = g_buf[5];

                // CR LF 格納
                TX_Data[6] = 0x0d;
                TX_Data[7] = 0x0a;

                // 送信データ数格納
                TX_Data_Len = 0x08;

            }

        }

    }
}
