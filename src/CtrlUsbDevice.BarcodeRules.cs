/*
 * Exchanges barcode-rule and serial-function settings with the device as ASCII command lines. Each
 * read sends a three-character command plus CRLF, cuts the reply into fixed-width records and
 * decodes their hex fields into static tables in Common. The sends encode g_Func_Barcode or
 * g_Func_Barcode_Read, chosen by Common.UpCont, in the same 55-character record layout the readers
 * expect, so Send_0EA, Read_0EB and Read_0EJ must change together. Methods return false only when
 * the transport call fails; a malformed reply surfaces as an exception from Substring or
 * Convert.ToInt32 instead.
 */
using System;
using System.Collections.Generic;

namespace WelvaVia
{
    public partial class CtrlUsbDevice
    {
        /// <summary>
        /// Requests the serial function table with "0DJ" and decodes it into
        /// Common.g_Func_Serial_Read. Every reply string is cut into 7 records of 65 characters, so
        /// each must be at least 455 characters long. Records from all strings are collected in
        /// order, and the first CommonData.SERIAL_NUM of them are decoded, so the reply must supply
        /// at least that many or the datalist indexer throws.
        /// </summary>
        public bool Read_0DJ()
        {
            bool ret = true;
            string dataStr = "";
            List<string> resopon = new List<string>();
            List<string> datalist = new List<string>();

            //Start Read
            dataStr = "0DJ" + "\r\n";

            // A failed transport call returns false before any entry of g_Func_Serial_Read has
            // been touched.
            if (SendDataSingleRecieveAscii_Con(dataStr, 4, ref resopon) == false)
            {
                ret = false;
                return ret;
            }

            for (int i = 0; i < resopon.Count; i++)
            {
                // Record k of a string starts at k*65; for example, alldatano 3 covers characters
                // 195 to 259.
                for (int alldatano = 0; alldatano < 7; alldatano++)
                {
                    datalist.Add(resopon[i].Substring(alldatano * 65, 65));
                }
            }

            for (int datano = 0; datano < CommonData.SERIAL_NUM; datano++)
            {
                // Fields sit at fixed positions and are hex: a 1-character enable flag, a
                // 2-character tag kind and a 4-character tag number. A non-hex character throws
                // FormatException and leaves the entries before this one already updated.
                Common.g_Func_Serial_Read[datano].EneDisa = Convert.ToInt32(datalist[datano].Substring(0, 1), 16);
                Common.g_Func_Serial_Read[datano].Send_Signal_Tag_kind = Convert.ToInt32(datalist[datano].Substring(1, 2), 16);
                Common.g_Func_Serial_Read[datano].Send_Signal_Tag_Num = Convert.ToInt32(datalist[datano].Substring(3, 4), 16);
                // Send_Signal is derived from the kind and number parsed just above, so those two
                // assignments must stay before this one; the signalitem assignment at the end
                // depends on them in the same way.
                Common.g_Func_Serial_Read[datano].Send_Signal = Signal_Swich(Common.g_Func_Serial_Read[datano].Send_Signal_Tag_kind, Common.g_Func_Serial_Read[datano].Send_Signal_Tag_Num);
                string tmp = "";
                // The command text fills the 50 characters at 7..56, and removing the NUL padding
                // returns a short command at its real length.
                tmp = datalist[datano].Substring(7, 50);
                Common.g_Func_Serial_Read[datano].Send_Command_Data = tmp.Replace("\0", "");
                // The remaining fields are clip enable (1 char at 57), clip start and end (2 chars
                // each at 58 and 60), record count (2 chars at 62) and record base (1 char at 64),
                // all hex; for example, "0A" at 58 gives Clip_Start 10.
                Common.g_Func_Serial_Read[datano].Clip_Ene = Convert.ToInt32(datalist[datano].Substring(57, 1), 16);
                Common.g_Func_Serial_Read[datano].Clip_Start = Convert.ToInt32(datalist[datano].Substring(58, 2), 16);
                Common.g_Func_Serial_Read[datano].Clip_End = Convert.ToInt32(datalist[datano].Substring(60, 2), 16);
                Common.g_Func_Serial_Read[datano].RecNum = Convert.ToInt32(datalist[datano].Substring(62, 2), 16);
                Common.g_Func_Serial_Read[datano].RecBaseData = Convert.ToInt32(datalist[datano].Substring(64, 1), 16);
                Common.g_Func_Serial_Read[datano].item_class.signalitem = SignalItem_Convert(Common.g_Func_Serial_Read[datano].Send_Signal_Tag_kind, Common.g_Func_Serial_Read[datano].Send_Signal_Tag_Num);

            }

            return ret;
        }
       
        /// <summary>
        /// Writes the barcode rule table as a series of 501-character frames. Each frame is "0EA",
        /// a 3-digit hex sequence number starting at 001, and up to 9 records of 55 characters: 6 +
        /// 9*55 = 501. Every frame goes out with CRLF through SendDataSingleRecieveAscii, which is
        /// passed 502.
        /// </summary>
        public bool Send_0EA()
        {
            bool ret = true;

            //送信文字
            string dataStr = "";
            //レスポンス文字
            string resopon = "";
            // Frame counter; "X3" renders 1 as "001" and 10 as "00A". It advances only after a
            // frame is sent successfully.
            int sendNo = 1;
            //No.001を格納
            dataStr = "0EA" + sendNo.ToString("X3");

            List<string> sendstrlist = new List<string>();

            Common.G_Func_Barcode func_bar = new Common.G_Func_Barcode();
            // When UpCont is false, the edited settings in g_Func_Barcode are sent. When it is
            // true, g_Func_Barcode_Read is sent, which is the table Read_0EB and Read_0EJ fill, so
            // whatever those reads decoded is written back.
            if (Common.UpCont == false)
            {
                func_bar = Common.g_Func_Barcode;
            }
            else
            {
                func_bar = Common.g_Func_Barcode_Read;
            }

            // The loop covers all Bar_NUM_Block slots so frame boundaries stay fixed. Slots at or
            // above Bar_NUM add no record; their room is filled only by the NUL padding applied
            // when the frame closes.
            for (int dataindex = 0; dataindex < Common.Bar_NUM_Block; dataindex++)
            {
                // Progress advances only for data slots. With UnitEnd 100, UnitMax 50 and Bar_NUM
                // 200, slot 100 gives 100 + 0.5*50 = 125, and the int cast drops any fraction.
                if (dataindex < Common.Bar_NUM)
                {

                    ////★カウントUP
                    MainWindow.m_CommonData.Progress = MainWindow.m_CommonData.UnitEnd + (int)((double)dataindex / (double)Common.Bar_NUM * MainWindow.m_CommonData.UnitMax);

                    // 4bit データ
                    dataStr += func_bar.Data[dataindex].Regex_Check.ToString("X1");

                    // Each record is 1 hex character for Regex_Check, a 50-character body laid out
                    // by that value, and 4 hex characters for Barcode_Data4_index. X1, X2 and X4
                    // set only a minimum width, so a value above 0xF, 0xFF or 0xFFFF lengthens the
                    // record and shifts every later field. A Regex_Check value not listed below
                    // adds no body.
                    switch (func_bar.Data[dataindex].Regex_Check)
                    {
                        case 0:
                        case 1:
                        case 4:
                        case 5:
                            // A text rule's body is either literal text (TPindex 0) or a marker
                            // followed by a 2-digit hex index. The readers compare the first 20
                            // body characters against the three markers to tell these forms apart.
                            if (func_bar.Data[dataindex].Barcode_Data2_TPindex == 0)
                            {
                                // PadRight only extends, so text longer than 50 characters is sent
                                // whole and lengthens the record.
                                dataStr += func_bar.Data[dataindex].Barcode_Data.PadRight(50, '\0');
                            }
                            else if (func_bar.Data[dataindex].Barcode_Data2_TPindex >= 1 && func_bar.Data[dataindex].Barcode_Data2_TPindex <= 32)
                            {
                                // TPindex values 1..32 go out unchanged after TPBarcode_Check; for
                                // example, 5 becomes "05".
                                dataStr += Common.TPBarcode_Check;
                                dataStr += func_bar.Data[dataindex].Barcode_Data2_TPindex.ToString("X2").PadRight(30, '\0');
                            }
                            else if (func_bar.Data[dataindex].Barcode_Data2_TPindex >= 33 && func_bar.Data[dataindex].Barcode_Data2_TPindex < 43)
                            {
                                // Values 33..42 become 1..10 after EtherBarcode_Check; for
                                // example, 35 becomes "03". The readers add 32 back.
                                dataStr += Common.EtherBarcode_Check;
                                dataStr += (func_bar.Data[dataindex].Barcode_Data2_TPindex - 32).ToString("X2").PadRight(30, '\0');
                            }
                            else if (func_bar.Data[dataindex].Barcode_Data2_TPindex >= 43)
                            {
                                // Values 43 and above count from 1 after BarcodeMaster_Check; for
                                // example, 45 becomes "03". The readers add 42 back.
                                dataStr += Common.BarcodeMaster_Check;
                                dataStr += (func_bar.Data[dataindex].Barcode_Data2_TPindex - 42).ToString("X2").PadRight(30, '\0');
                            }
                            break;
                        case 2:
                            // Barcode_Data2 holds decimal text that is sent as hex; for example,
                            // "12" becomes "0C", followed by 48 NULs. Text that isn't a number
                            // throws here.
                            dataStr += Convert.ToInt32(func_bar.Data[dataindex].Barcode_Data2).ToString("X2").PadRight(50, '\0');
                            break;
                        case 3:
                            // Rule 3 puts its 2-hex number first, which leaves 48 characters for
                            // the same text-or-marker choice, so the marker forms pad to 28
                            // instead of 30.
                            dataStr += Convert.ToInt32(func_bar.Data[dataindex].Barcode_Data2).ToString("X2");
                            if (func_bar.Data[dataindex].Barcode_Data2_TPindex == 0)
                            {
                                dataStr += func_bar.Data[dataindex].Barcode_Data.PadRight(48, '\0');
                            }
                            else if (func_bar.Data[dataindex].Barcode_Data2_TPindex >= 1 && func_bar.Data[dataindex].Barcode_Data2_TPindex <= 32)
                            {
                                dataStr += Common.TPBarcode_Check;
                                dataStr += func_bar.Data[dataindex].Barcode_Data2_TPindex.ToString("X2").PadRight(28, '\0');
                            }
                            else if (func_bar.Data[dataindex].Barcode_Data2_TPindex >= 33 && func_bar.Data[dataindex].Barcode_Data2_TPindex < 43)
                            {
                                dataStr += Common.EtherBarcode_Check;
                                dataStr += (func_bar.Data[dataindex].Barcode_Data2_TPindex - 32).ToString("X2").PadRight(28, '\0');
                            }
                            else if (func_bar.Data[dataindex].Barcode_Data2_TPindex >= 43)
                            {
                                dataStr += Common.BarcodeMaster_Check;
                                dataStr += (func_bar.Data[dataindex].Barcode_Data2_TPindex - 42).ToString("X2").PadRight(28, '\0');
                            }
                            break;

                        case 6:
                            // Rule 6 body: two 2-hex numbers, four flag characters, then 42 NULs,
                            // for 2+2+4+42 = 50.
                            dataStr += Convert.ToInt32(func_bar.Data[dataindex].Barcode_Data2).ToString("X2");
                            dataStr += Convert.ToInt32(func_bar.Data[dataindex].Barcode_Data2_2).ToString("X2");
                            // Each flag becomes one character, '1' when set and '0' otherwise. The
                            // readers treat only 1 as true.
                            if (func_bar.Data[dataindex].Barcode_Data3_Check1 == true)
                            {
                                dataStr += "1";
                            }
                            else
                            {
                                dataStr += "0";
                            }
                            if (func_bar.Data[dataindex].Barcode_Data3_Check2 == true)
                            {
                                dataStr += "1";
                            }
                            else
                            {
                                dataStr += "0";
                            }
                            if (func_bar.Data[dataindex].Barcode_Data3_Check3 == true)
                            {
                                dataStr += "1";
                            }
                            else
                            {
                                dataStr += "0";
                            }
                            if (func_bar.Data[dataindex].Barcode_Data3_Check4 == true)
                            {
                                dataStr += "1";
                            }
                            else
                            {
                                dataStr += "0";
                            }
                            dataStr += "".PadRight(42, '\0');
                            break;
                        case 7:
                            // Rule 7 body: one 2-hex number, four flags, then 44 NULs, for 2+4+44
                            // = 50.
                            dataStr += Convert.ToInt32(func_bar.Data[dataindex].Barcode_Data2).ToString("X2");
                            if (func_bar.Data[dataindex].Barcode_Data3_Check1 == true)
                            {
                                dataStr += "1";
                            }
                            else
                            {
                                dataStr += "0";
                            }
                            if (func_bar.Data[dataindex].Barcode_Data3_Check2 == true)
                            {
                                dataStr += "1";
                            }
                            else
                            {
                                dataStr += "0";
                            }
                            if (func_bar.Data[dataindex].Barcode_Data3_Check3 == true)
                            {
                                dataStr += "1";
                            }
                            else
                            {
                                dataStr += "0";
                            }
                            if (func_bar.Data[dataindex].Barcode_Data3_Check4 == true)
                            {
                                dataStr += "1";
                            }
                            else
                            {
                                dataStr += "0";
                            }
                            dataStr += "".PadRight(44, '\0');
                            break;
                    }
                    // Four hex characters close each record; for example, index 300 becomes
                    // "012C".
                    dataStr += func_bar.Data[dataindex].Barcode_Data4_index.ToString("X4");
                }

                // A frame closes after every ninth slot (dataindex 8, 17, 26, …) and at the last
                // slot, even if that frame holds fewer than 9 records.
                if ((dataindex + 1) % 9 == 0 || dataindex == (Common.Bar_NUM_Block - 1))
                {
                    // A short frame, including one made only of unused slots, is padded with NULs
                    // to 501 so every frame has the same length.
                    if (dataStr.Length != 501)
                    {
                        dataStr = dataStr.PadRight(501, '\0');
                    }
                    sendstrlist.Add(dataStr);
                    // CRLF is added after the padding, so it always lands at positions 501 and
                    // 502.
                    dataStr += "\r\n";
                    if (dataStr.Substring(3, 3) == "059")
                    {
                        Console.WriteLine("f");
                    }
                    //データ送信(503byte = データ[501byte]+'CRLF'[2byte])
                    if (SendDataSingleRecieveAscii(dataStr, 502, ref resopon) == false)
                    {
                        // Stops at the first failed frame. Frames already sent stay sent, and the
                        // remaining frames are not sent.
                        ret = false;
                        return ret;
                    }
                    sendNo++;
                    // The next frame's header is written before any of its records are appended.
                    dataStr = "0EA" + sendNo.ToString("X3");
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the barcode rule table back with "0EB" and decodes every record received into
        /// Common.g_Func_Barcode_Read.Data. Each reply string except the last supplies 9 records of
        /// 55 characters at offsets 0, 55, …, 440; the last string supplies only its first record.
        /// Unlike Read_0EJ, the number of records decoded is not capped by Bar_NUM, so Data must
        /// have an entry for each record or the indexer throws.
        /// </summary>
        public bool Read_0EB()
        {
            bool ret = true;
            string dataStr = "";
            List<string> resopon = new List<string>();
            List<string> datalist = new List<string>();

            //Start Read
            dataStr = "0EB" + "\r\n";

            if (SendDataSingleRecieveAscii_Con(dataStr, 4, ref resopon) == false)
            {
                ret = false;
                return ret;
            }

            for (int i = 0; i < resopon.Count; i++)
            {
                if (i == resopon.Count - 1)
                {
                    // The final reply string is taken to hold a single record (49 + 6 = 55
                    // characters), and the break ends the split there.
                    datalist.Add(resopon[i].Substring(0, 49 + 6));
                    break;
                }
                for (int alldatano = 0; alldatano < 9; alldatano++)
                {
                    // Record k of a string starts at k*55; for example, alldatano 2 covers
                    // characters 110 to 164.
                    datalist.Add(resopon[i].Substring(alldatano * 55, 49 + 6));
                }
            }

            for (int datano = 0; datano < datalist.Count; datano++)
            {
                // Decoding mirrors Send_0EA: the body starts at position 1 and Barcode_Data4_index
                // sits at 51..54.
                Common.g_Func_Barcode_Read.Data[datano].Regex_Check = Convert.ToInt32(datalist[datano].Substring(0, 1), 16);

                switch (Common.g_Func_Barcode_Read.Data[datano].Regex_Check)
                {
                    case 0:
                    case 1:
                    case 4:
                    case 5:
                        // A marker match stores the 2-hex index at 21..22, shifted back into the
                        // combined TPindex range and with the text cleared; anything else is read
                        // as plain text.
                        if (datalist[datano].Substring(1, 20) == Common.TPBarcode_Check)
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = Convert.ToInt32(datalist[datano].Substring(21, 2), 16);
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                        }
                        else if (datalist[datano].Substring(1, 20) == Common.EtherBarcode_Check)
                        {
                            // Ether indices come back as n+32; for example, "03" gives 35, which
                            // undoes the -32 applied in Send_0EA.
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = Convert.ToInt32(datalist[datano].Substring(21, 2), 16) + 32;
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                        }
                        else if (datalist[datano].Substring(1, 20) == Common.BarcodeMaster_Check)
                        {
                            // Master indices come back as n+42; for example, "03" gives 45.
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = Convert.ToInt32(datalist[datano].Substring(21, 2), 16) + 42;
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                        }
                        else
                        {
                            // For plain text, TPindex is 0 and the text is the 50-character body
                            // with NULs removed.
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = 0;
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = datalist[datano].Substring(1, 50).Replace("\0", "");
                        }
                        // Text rules carry no number on the wire, so Barcode_Data2 is reset to "1"
                        // and its index to 0, following the Data2-1 convention of the numeric
                        // rules.
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2 = "1";
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_index = 0;
                        break;
                    case 2:
                        //送信時には、数値×1
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2 = Convert.ToInt32(datalist[datano].Substring(1, 50).Replace("\0", ""), 16).ToString();
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                        //内部IndexはData2-1
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_index =Convert.ToInt32( Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2)-1;
                        break;
                    case 3:
                        //送信時には、数値×1
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2 = Convert.ToInt32(datalist[datano].Substring(1, 2).Replace("\0", ""), 16).ToString();
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2) - 1;
                        if (datalist[datano].Substring(3, 20) == Common.TPBarcode_Check)
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = Convert.ToInt32(datalist[datano].Substring(23, 2), 16);
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                        }
                        else if (datalist[datano].Substring(3, 20) == Common.EtherBarcode_Check)
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = Convert.ToInt32(datalist[datano].Substring(23, 2), 16) + 32;
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                        }
                        else if (datalist[datano].Substring(3, 20) == Common.BarcodeMaster_Check)
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = Convert.ToInt32(datalist[datano].Substring(23, 2), 16) + 42;
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                        }
                        else
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = 0;
                            // Plain text for rule 3 is taken from the 30 characters at 3..32, with
                            // NULs removed.
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = datalist[datano].Substring(3, 30).Replace("\0", "");
                        }
                        break;
                    case 6:
                        // Rule 6 has two numbers, at 1..2 and 3..4, each kept as decimal text with
                        // an index one lower; its flags follow at 5..8.
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2 = Convert.ToInt32(datalist[datano].Substring(1, 2).Replace("\0", ""), 16).ToString();
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_2 = Convert.ToInt32(datalist[datano].Substring(3, 2).Replace("\0", ""), 16).ToString();
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2) - 1;
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_index2 = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_2) - 1;

                        // Each flag character is parsed as hex and gives true only when it equals
                        // 1; "0" or any other hex digit gives false.
                        if (Convert.ToInt32(datalist[datano].Substring(5, 1).Replace("\0", ""), 16).ToString() == "1")
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check1 = true;
                        }
                        else
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check1 = false;
                        }
                        if (Convert.ToInt32(datalist[datano].Substring(6, 1).Replace("\0", ""), 16).ToString() == "1")
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check2 = true;
                        }
                        else
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check2 = false;
                        }
                        if (Convert.ToInt32(datalist[datano].Substring(7, 1).Replace("\0", ""), 16).ToString() == "1")
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check3 = true;
                        }
                        else
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check3 = false;
                        }
                        if (Convert.ToInt32(datalist[datano].Substring(8, 1).Replace("\0", ""), 16).ToString() == "1")
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check4 = true;
                        }
                        else
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check4 = false;
                        }
                        break;
                    case 7:
                        // Rule 7 has one number at 1..2, so its flags sit at 3..6, one position
                        // earlier than in rule 6.
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2 = Convert.ToInt32(datalist[datano].Substring(1, 2).Replace("\0", ""), 16).ToString();
                        Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2) - 1;

                        if (Convert.ToInt32(datalist[datano].Substring(3, 1).Replace("\0", ""), 16).ToString() == "1")
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check1 = true;
                        }
                        else
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check1 = false;
                        }
                        if (Convert.ToInt32(datalist[datano].Substring(4, 1).Replace("\0", ""), 16).ToString() == "1")
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check2 = true;
                        }
                        else
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check2 = false;
                        }
                        if (Convert.ToInt32(datalist[datano].Substring(5, 1).Replace("\0", ""), 16).ToString() == "1")
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check3 = true;
                        }
                        else
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check3 = false;
                        }
                        if (Convert.ToInt32(datalist[datano].Substring(6, 1).Replace("\0", ""), 16).ToString() == "1")
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check4 = true;
                        }
                        else
                        {
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check4 = false;
                        }
                        break;
                    
                }
                // The 4-hex index at 51..54 is read for every record, including those whose rule
                // value the switch does not handle.
                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data4_index = Convert.ToInt32(datalist[datano].Substring(51, 4), 16);

            }

            return ret;
        }

        /// <summary>
        /// Sends "0EJ" and splits the reply in the same way as Read_0EB, decoding into
        /// g_Func_Barcode_Read.Data with the identical record layout. The only difference is that
        /// records at index Common.Bar_NUM or above are ignored. Any change to the layout has to be
        /// made here, in Read_0EB and in Send_0EA together.
        /// </summary>
        public bool Read_0EJ()
        {
            bool ret = true;
            string dataStr = "";
            List<string> resopon = new List<string>();
            List<string> datalist = new List<string>();

            //Start Read
            dataStr = "0EJ" + "\r\n";

            if (SendDataSingleRecieveAscii_Con(dataStr, 4, ref resopon) == false)
            {
                ret = false;
                return ret;
            }
            for (int i = 0; i < resopon.Count; i++)
            {
                if (i == resopon.Count - 1)
                {
                    datalist.Add(resopon[i].Substring(0, 49 + 6));
                    break;
                }
                for (int alldatano = 0; alldatano < 9; alldatano++)
                {
                    datalist.Add(resopon[i].Substring(alldatano * 55, 49 + 6));
                }
            }

            for (int datano = 0; datano < datalist.Count; datano++)
            {
                // This bound means Data needs only Bar_NUM entries even when the reply carries
                // more records.
                if (datano < Common.Bar_NUM)
                {
                    Common.g_Func_Barcode_Read.Data[datano].Regex_Check = Convert.ToInt32(datalist[datano].Substring(0, 1), 16);

                    switch (Common.g_Func_Barcode_Read.Data[datano].Regex_Check)
                    {
                        case 0:
                        case 1:
                        case 4:
                        case 5:
                            // Same marker test as Read_0EB: a TP index is kept as received, Ether
                            // adds 32, Master adds 42, and anything else is plain text.
                            if (datalist[datano].Substring(1, 20) == Common.TPBarcode_Check)
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = Convert.ToInt32(datalist[datano].Substring(21, 2), 16);
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                            }
                            else if (datalist[datano].Substring(1, 20) == Common.EtherBarcode_Check)
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = Convert.ToInt32(datalist[datano].Substring(21, 2), 16) + 32;
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                            }
                            else if (datalist[datano].Substring(1, 20) == Common.BarcodeMaster_Check)
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = Convert.ToInt32(datalist[datano].Substring(21, 2), 16) + 42;
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                            }
                            else
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = 0;
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = datalist[datano].Substring(1, 50).Replace("\0", "");
                            }
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2 = "1";
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_index = 0;
                            break;
                        case 2:
                            //送信時には、数値×1
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2 = Convert.ToInt32(datalist[datano].Substring(1, 50).Replace("\0", ""), 16).ToString();
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                            //内部IndexはData2-1
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2) - 1;
                            break;
                        case 3:
                            //送信時には、数値×1
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2 = Convert.ToInt32(datalist[datano].Substring(1, 2).Replace("\0", ""), 16).ToString();
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2) - 1;
                            if (datalist[datano].Substring(3, 20) == Common.TPBarcode_Check)
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = Convert.ToInt32(datalist[datano].Substring(23, 2), 16);
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                            }
                            else if (datalist[datano].Substring(3, 20) == Common.EtherBarcode_Check)
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = Convert.ToInt32(datalist[datano].Substring(23, 2), 16) + 32;
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                            }
                            else if (datalist[datano].Substring(3, 20) == Common.BarcodeMaster_Check)
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = Convert.ToInt32(datalist[datano].Substring(23, 2), 16) + 42;
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = "";
                            }
                            else
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_TPindex = 0;
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data = datalist[datano].Substring(3, 30).Replace("\0", "");
                            }
                            break;
                        case 6:
                            // Same positions as rule 6 in Read_0EB: numbers at 1..2 and 3..4,
                            // flags at 5..8.
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2 = Convert.ToInt32(datalist[datano].Substring(1, 2).Replace("\0", ""), 16).ToString();
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_2 = Convert.ToInt32(datalist[datano].Substring(3, 2).Replace("\0", ""), 16).ToString();
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2) - 1;
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_index2 = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_2) - 1;

                            if (Convert.ToInt32(datalist[datano].Substring(5, 1).Replace("\0", ""), 16).ToString() == "1")
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check1 = true;
                            }
                            else
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check1 = false;
                            }
                            if (Convert.ToInt32(datalist[datano].Substring(6, 1).Replace("\0", ""), 16).ToString() == "1")
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check2 = true;
                            }
                            else
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check2 = false;
                            }
                            if (Convert.ToInt32(datalist[datano].Substring(7, 1).Replace("\0", ""), 16).ToString() == "1")
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check3 = true;
                            }
                            else
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check3 = false;
                            }
                            if (Convert.ToInt32(datalist[datano].Substring(8, 1).Replace("\0", ""), 16).ToString() == "1")
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check4 = true;
                            }
                            else
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check4 = false;
                            }
                            break;
                        case 7:
                            // Same positions as rule 7 in Read_0EB: number at 1..2, flags at 3..6.
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2 = Convert.ToInt32(datalist[datano].Substring(1, 2).Replace("\0", ""), 16).ToString();
                            Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2_index = Convert.ToInt32(Common.g_Func_Barcode_Read.Data[datano].Barcode_Data2) - 1;

                            if (Convert.ToInt32(datalist[datano].Substring(3, 1).Replace("\0", ""), 16).ToString() == "1")
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check1 = true;
                            }
                            else
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check1 = false;
                            }
                            if (Convert.ToInt32(datalist[datano].Substring(4, 1).Replace("\0", ""), 16).ToString() == "1")
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check2 = true;
                            }
                            else
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check2 = false;
                            }
                            if (Convert.ToInt32(datalist[datano].Substring(5, 1).Replace("\0", ""), 16).ToString() == "1")
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check3 = true;
                            }
                            else
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check3 = false;
                            }
                            if (Convert.ToInt32(datalist[datano].Substring(6, 1).Replace("\0", ""), 16).ToString() == "1")
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check4 = true;
                            }
                            else
                            {
                                Common.g_Func_Barcode_Read.Data[datano].Barcode_Data3_Check4 = false;
                            }
                            break;
                    }
                    // The record's closing 4-hex index, at 51..54.
                    Common.g_Func_Barcode_Read.Data[datano].Barcode_Data4_index = Convert.ToInt32(datalist[datano].Substring(51, 4), 16);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sends "0EC" and stores the 50 characters that follow the first three of the reply, with
        /// NULs removed, in g_Func_Barcode.Last_Barcode; the _Read table is not touched.
        /// SendDataSingleRecieveAscii is passed 12 here. The reply must be at least 53 characters
        /// long or Substring throws.
        /// </summary>
        public bool Read_0EC()
        {
            bool ret = true;

            //送信文字
            string dataStr = "";
            //レスポンス文字
            string resopon = "";

            //Start Read
            dataStr = "0EC" + "\r\n";
            //送信文字列終了を加味した文字数

            if (SendDataSingleRecieveAscii(dataStr, 12, ref resopon) == false)
            {
                // A transport failure returns false and leaves Last_Barcode unchanged.
                ret = false;
                return ret;
            }
            // The first three characters are skipped. A barcode shorter than 50 characters arrives
            // NUL-padded, and the padding is removed on the next line.
            resopon = resopon.Substring(3, 50);
            Common.g_Func_Barcode.Last_Barcode=resopon.Replace("\0", "");

            return ret;
        }

        /// <summary>
        /// Sends "0ED" and turns the reply into a list of matched rule numbers. Each reply string
        /// supplies its first 500 characters as one flag each. Every "1" flag adds its 1-based
        /// position to Match_Barcode, with " ," between entries; for example, flags starting "0101"
        /// give "2 ,4". Positions run on across strings, so the first flag of a second string is
        /// 501.
        /// </summary>
        public bool Read_0ED()
        {
            bool ret = true;

            //送信文字
            string dataStr = "";
            //レスポンス文字
            List<string> resopon = new List<string>();

            List<string> datalist = new List<string>();

            //Start Read
            dataStr = "0ED" + "\r\n";
            //送信文字列終了を加味した文字数

            if (SendDataSingleRecieveAscii_Con(dataStr, 4, ref resopon) == false)
            {
                ret = false;
                return ret;
            }
            for (int i = 0; i < resopon.Count; i++)
            {
                // Each reply string must hold at least 500 characters or Substring throws.
                for (int alldatano = 0; alldatano < 500; alldatano++)
                {
                    datalist.Add(resopon[i].Substring(alldatano, 1));
                }
            }
            // Cleared first, so a reply with no "1" leaves an empty string rather than the
            // previous result.
            Common.g_Func_Barcode.Match_Barcode = "";
            for (int i = 0; i < datalist.Count; i++)
            {
                if (datalist[i] == "1")
                {
                    // The separator goes before every number except the first, so "3" becomes "3
                    // ,7".
                    if (Common.g_Func_Barcode.Match_Barcode != "")
                    {
                        Common.g_Func_Barcode.Match_Barcode += " ,";
                    }
                    Common.g_Func_Barcode.Match_Barcode += (i + 1).ToString();
                }
            }

            return ret;
        }

        /// <summary>
        /// Sends "0EK" and builds Match_Barcode the same way as Read_0ED, but examines only the
        /// first Common.Bar_NUM flags. The reply must supply at least Bar_NUM flags (500 per
        /// string) or the indexer throws. For example, with Bar_NUM 200, flags 201 and later are
        /// ignored.
        /// </summary>
        public bool Read_0EK()
        {
            bool ret = true;

            //送信文字
            string dataStr = "";
            //レスポンス文字
            List<string> resopon = new List<string>();

            List<string> datalist = new List<string>();

            //Start Read
            dataStr = "0EK" + "\r\n";
            //送信文字列終了を加味した文字数

            if (SendDataSingleRecieveAscii_Con(dataStr, 4, ref resopon) == false)
            {
                ret = false;
                return ret;
            }
            for (int i = 0; i < resopon.Count; i++)
            {
                for (int alldatano = 0; alldatano < 500; alldatano++)
                {
                    datalist.Add(resopon[i].Substring(alldatano, 1));
                }
            }
            Common.g_Func_Barcode.Match_Barcode = "";
            for (int i = 0; i < Common.Bar_NUM; i++)
            {
                if (datalist[i] == "1")
                {
                    if (Common.g_Func_Barcode.Match_Barcode != "")
                    {
                        Common.g_Func_Barcode.Match_Barcode += " ,";
                    }
                    Common.g_Func_Barcode.Match_Barcode += (i + 1).ToString();
                }
            }

            return ret;
        }


        /// <summary>
        /// Sends a single "0EE" line carrying the barcode timeout and three tag triggers, taken
        /// from g_Func_Barcode or g_Func_Barcode_Read according to UpCont, as in Send_0EA. After
        /// "0EE0" come a 4-hex timeout and three 7-character triggers, each a 2-hex tag kind, 4-hex
        /// tag number and 1-hex on/off value. That makes 29 characters before CRLF. It returns
        /// false only when the transport call fails.
        /// </summary>
        public bool Send_0EE()
        {
            bool ret = true;

            //送信文字
            string dataStr = "";
            //レスポンス文字
            string resopon = "";

            Common.G_Func_Barcode func_bar = new Common.G_Func_Barcode();
            if (Common.UpCont == false)
            {
                func_bar = Common.g_Func_Barcode;
            }
            else
            {
                func_bar = Common.g_Func_Barcode_Read;
            }


            // The timeout goes through an int cast before formatting; for example, 3000 becomes
            // "0BB8". Triggers appear in this order: barcode-text clear, the scan-value clear of
            // CutDatas[0] only, then write-value clear. A trigger with kind 3, number 100 and
            // on/off 1 becomes "0300641". As in Send_0EA, a value wider than its field lengthens
            // the line and shifts later fields.
            dataStr = "0EE0" + ((int)func_bar.Barcode_Timeout).ToString("X4") + func_bar.ClearData_BarcodeText.Tag_Kind.ToString("X2") + func_bar.ClearData_BarcodeText.Tag_Num.ToString("X4") + func_bar.ClearData_BarcodeText.ONOFF_Num.ToString("X1")
                       + func_bar.CutDatas[0].ClearData_ScanValue.Tag_Kind.ToString("X2") + func_bar.CutDatas[0].ClearData_ScanValue.Tag_Num.ToString("X4") + func_bar.CutDatas[0].ClearData_ScanValue.ONOFF_Num.ToString("X1")
                       + func_bar.ClearData_WriteValue.Tag_Kind.ToString("X2") + func_bar.ClearData_WriteValue.Tag_Num.ToString("X4") + func_bar.ClearData_WriteValue.ONOFF_Num.ToString("X1") + "\r\n";

            if (SendDataSingleRecieveAscii(dataStr, 5, ref resopon) == false)
            {
                // Nothing else is checked in the reply; only the transport result decides the
                // return value.
                ret = false;
                return ret;
            }

            return ret;
        }
    }
}
