/*
 * Builds ASCII command frames for a USB-connected controller and sends each through
 * SendDataSingleRecieveAscii or a sibling sender, which all end in one SendDataSingleRecieve
 * exchange with a fixed expected reply length. Each frame is a three-letter command, an optional
 * hex or text payload, and a CR LF terminator. Replies are turned back into strings, with special
 * byte layouts for some commands. The bulk transfer methods read program, log-out and free-text
 * settings from MainWindow.m_CommonData, or from m_Comp_CommonData when Common.UpCont is true, and
 * update MainWindow.m_CommonData.Progress. Read_0IF writes its results into m_Comp_CommonData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;

namespace WelvaVia
{
    /*-------------------------------------------------------------------------------------------

    通信クラス

    ---------------------------------------------------------------------------------------------*/

    public partial class CtrlUsbDevice
    {
        //-------------------------------------- 送信 --------------------------------------
        /// <summary>
        /// 出力強制のON/OFF設定
        /// </summary>
        /// <param name="bRunOrStop">true：RUN、false：STOP</param>
        public bool ForceOutput_0RS(bool bRunOrStop)
        {
            // The result only mirrors whether the exchange succeeded; the device's 5-byte reply is
            // read into a local and dropped.
            bool bRet = false; // 戻り値
            string strReciveTxt = "";

            string strSendTxt = "0RS";
            // Convert.ToInt32 turns the flag into 1 or 0, so the frame is "0RS1\r\n" for RUN and
            // "0RS0\r\n" for STOP.
            strSendTxt += Convert.ToInt32(bRunOrStop).ToString("X1") + "\r\n";

            if (SendDataSingleRecieveAscii(strSendTxt, 5, ref strReciveTxt) == false)
            {
                bRet = false;
            }
            else
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// 実行状態表示の設定
        /// </summary>
        /// <param name="n">設定値</param>
        public bool Send_0RB(int n)
        {
            bool bRet = false; // 戻り値
            string strReciveTxt = "";

            string strSendTxt = "0RB";
            // "X1" sets a minimum of one hex digit, not a maximum: n = 10 gives "0RBA\r\n", while
            // n = 16 gives "0RB10\r\n" and the frame grows by one character.
            strSendTxt += n.ToString("X1") + "\r\n";

            // A 6-byte reply is expected and then dropped; only the success flag reaches the
            // caller.
            if (SendDataSingleRecieveAscii(strSendTxt, 6, ref strReciveTxt) == false)
            {
                bRet = false;
            }
            else
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// バージョン情報の要求
        /// </summary>
        public bool Send_0RV(out string strCT)
        {
            // strCT is cleared first so that callers get an empty string, not the previous value,
            // when the exchange fails.
            bool bRet = false; // 戻り値
            strCT = "";

            string strReciveTxt = "";

            // Send_0RV expects 54 reply bytes and passes them back; Request0RV_VersionInfo sends
            // the same frame but expects 22 bytes and passes back only the success flag.
            string strSendTxt = "0RV" + "\r\n";
            // 接続確認のためデータ取得
            if (SendDataSingleRecieveAscii(strSendTxt, 54, ref strReciveTxt) == false)
            {
                bRet = false;
            }
            else
            {
                // The reply is the whole decoded receive buffer, so it may carry trailing NUL
                // characters beyond the 54 expected bytes.
                strCT = strReciveTxt;
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// 本体のバージョン情報の要求
        /// </summary>
        public bool Request0RV_VersionInfo()
        {
            bool bRet = false;
            // The reply text is kept in a local; the result is only the success of the exchange.
            byte[] receiveBuf = new byte[myWinUsbDevice.myDevInfo.receiveBufMaxSize];
            string strReciveTxt = "";
            myEncoderAscii.GetString(receiveBuf);

            // 送信データ
            string request_0RV = "0RV" + "\r\n";

            // 接続確認のためデータ取得
            bRet = SendDataSingleRecieveAscii(request_0RV, 22, ref strReciveTxt);

            return bRet;
        }

        /// <summary>
        /// 接続機器の機器情報要求
        /// </summary>
        public bool Request0CB_ReadInfo(List<string> p_arrRecieveAscii)
        {
            bool bRet = false;

            // 送信データ
            string request_0CB = "0CB" + "\r\n";
            // 0CB and 0CA use the multi-reply sender, which takes raw bytes and fills the caller's
            // list instead of returning one string.
            if (SendDataSingleMultiAscii(myEncoderAscii.GetBytes(request_0CB), p_arrRecieveAscii) == true)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// 接続機器のセルフ診断の要求
        /// </summary>
        public bool Request0CA_MonitorInfo(List<string> p_arrRecieveAscii)
        {
            bool bRet = false;

            // 送信データ
            string request_0CA = "0CA" + "\r\n";
            if (SendDataSingleMultiAscii(myEncoderAscii.GetBytes(request_0CA), p_arrRecieveAscii) == true)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// 機器動作状態の要求
        /// </summary>
        public bool Request0Ry1_MonitorInOutRun(ref string p_strReciveTxt)
        {
            bool bRet = false;

            // 送信データ
            string request_0Ry1 = "0Ry1" + "\r\n";
            // A 15-byte reply is expected; the decoded buffer is handed back through the caller's
            // ref string.
            if (SendDataSingleRecieveAscii(request_0Ry1, 15, ref p_strReciveTxt) == true)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// 入力条件値1～128の要求
        /// </summary>
        public bool Request0Ry2_MonitorFlg1to128(ref string p_strReciveTxt)
        {
            bool bRet = false;

            // 送信データ
            string request_0Ry2 = "0Ry2" + "\r\n";
            // 0Ry2 and 0Ry3 differ only in the command digit; each expects 38 reply bytes.
            if (SendDataSingleRecieveAscii(request_0Ry2, 38, ref p_strReciveTxt) == true)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// 入力条件値129～256の要求
        /// </summary>
        public bool Request0Ry3_MonitorFlg128to256(ref string p_strReciveTxt)
        {
            bool bRet = false;

            // 送信データ
            string request_0Ry3 = "0Ry3" + "\r\n";
            if (SendDataSingleRecieveAscii(request_0Ry3, 38, ref p_strReciveTxt) == true)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// タイマー、カウンター情報の要求
        /// </summary>
        public bool Request0M_MonitorCounterTimer(string p_strSendTxt, ref string p_strReciveTxt)
        {
            // The caller supplies the whole frame, including its CR LF terminator; only the
            // 64-byte reply length is fixed here.
            bool bRet = false;

            // 送信データ
            if (SendDataSingleRecieveAscii(p_strSendTxt, 64, ref p_strReciveTxt) == true)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Wd 設定データ書き込み
        /// </summary>
        public bool Request0Wd_ProgrameDataWrite(string p_strSendTxt, int nRecieveNum, ref string p_strReciveTxt)
        {
            // Both the frame and the expected reply length come from the caller, so one method
            // serves every Wd write layout.
            bool bRet = false;

            // 送信データ
            if (SendDataSingleRecieveAscii(p_strSendTxt, nRecieveNum, ref p_strReciveTxt) == true)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// ０WA:不揮発性メモリ（Flash ROM）書き込み開始要求
        /// </summary>
        public bool Request0WA_Write()
        {
            bool bRet = false;

            string p_strReciveTxt = "";
            // The 4-byte reply is read into a local and dropped; only the success flag is
            // returned.
            if (SendDataSingleRecieveAscii("0WA\r\n", 4, ref p_strReciveTxt) == true)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// ０WZ書込み開始要求
        /// </summary>
        public bool Request0WZ_Start_ProgrameDataWrite()
        {
            bool bRet = false;

            string p_strReciveTxt = "";
            // This sends "0WZ1\r\n" and Request0WZ_Complete_ProgrameDataWrite sends "0WZ0\r\n";
            // nothing here enforces calling them in order around the Wd writes.
            if (SendDataSingleRecieveAscii("0WZ1\r\n", 4, ref p_strReciveTxt) == true)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// ０WZ書込み完了要求
        /// </summary>
        public bool Request0WZ_Complete_ProgrameDataWrite()
        {
            bool bRet = false;

            string p_strReciveTxt = "";
            if (SendDataSingleRecieveAscii("0WZ0\r\n", 4, ref p_strReciveTxt) == true)
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Encodes the frame, runs one exchange with p_nReciveNum expected bytes, and decodes the
        /// reply. The layout used depends on the first three characters of the frame, so frames
        /// shorter than three characters make Substring throw ArgumentOutOfRangeException. On
        /// failure p_strReciveTxt is set to empty.
        /// </summary>
        public bool SendDataSingleRecieveAscii(string p_strSendTxt, int p_nReciveNum, ref string p_strReciveTxt)
        {
            bool bRet = false;

            // Frames and replies are echoed to the console; the reply copy has NULs removed so the
            // padded buffer prints cleanly.
            Console.WriteLine(p_strSendTxt);
            // The receive buffer is sized to the device's maximum, not to p_nReciveNum, so every
            // branch below indexes within that maximum size.
            byte[] receiveBuf = new byte[myWinUsbDevice.myDevInfo.receiveBufMaxSize];
            byte[] sendBuf = new byte[Common.D_SEND_LENGTH];

            // ISO-8859-1 maps each byte value 0–255 to exactly one char and back, so payload bytes
            // above 0x7F survive encoding and decoding unchanged.
            Encoding enc_1 = Encoding.GetEncoding("ISO-8859-1");

            // 送信データセット
            if (p_strSendTxt.Substring(0, 3) == "0DI" || p_strSendTxt.Substring(0, 3) == "0DN")
            {
                // 0DI and 0DN frames are encoded byte-for-byte with Latin-1 so that any non-ASCII
                // characters in their payload go out as single bytes.
                sendBuf = enc_1.GetBytes(p_strSendTxt);
            }
            else
            {
                // All other frames use the shared ASCII encoder.
                sendBuf = myEncoderAscii.GetBytes(p_strSendTxt);
            }

            // 送受信処理
            bRet = SendDataSingleRecieve(sendBuf, p_nReciveNum, receiveBuf);
            // Reply decoding happens only after a successful exchange; the else branch blanks the
            // output.
            if (bRet == true)
            {
                // For 0LD the first three reply bytes are skipped and bytes 3 to 102 (100 bytes)
                // are handed to _0HB_analysis, which produces the output string.
                if (p_strSendTxt.Substring(0, 3) == "0LD") //カレンダーデータの受信
                {
                    // A fresh 100-byte buffer holds the slice so that _0HB_analysis sees only the
                    // payload, without the three leading bytes.
                    byte[] analysis_buf = new byte[100];
                    int analysis_count = 0;

                    for (int i = 3; i < 3 + 100; i++)
                    {
                        analysis_buf[analysis_count] = receiveBuf[i];
                        analysis_count++;
                    }
                    _0HB_analysis(analysis_buf, out p_strReciveTxt);
                }

                else if (p_strSendTxt.Substring(0, 3) == "0FB") //イーサネット設定データの受信
                {
                    // For 0FB a 20-byte slice is taken: bytes 32 to 51 of the reply (start 32,
                    // length 10 × 2).
                    byte[] analysis_buf = new byte[20];
                    int analysis_count = 0;

                    // The loop bound 32 + 10 * 2 = 52 stops the copy after the twentieth byte.
                    for (int i = 32; i < 32 + 10 * 2; i++)
                    {
                        analysis_buf[analysis_count] = receiveBuf[i];
                        analysis_count++;
                    }
                    _0HB_analysis(analysis_buf, out p_strReciveTxt);
                }

                else if (p_strSendTxt.Substring(0, 3) == "0DD") //固定文書２２×１１行の受信
                {
                    // For 0DD the first 13 × 2 = 26 bytes are always plain ASCII text and are
                    // decoded directly.
                    byte[] receiveBuf_1 = new byte[13 * 2];
                    int analysis_count_1 = 0;
                    for (int i = 0; i < 13 * 2; i++)
                    {
                        receiveBuf_1[analysis_count_1] = receiveBuf[i];
                        analysis_count_1++;
                    }
                    // The decoded head keeps any bytes exactly as the ASCII encoder maps them;
                    // only the optional tail goes through _0HB_analysis.
                    string receiveStr_ascii = myEncoderAscii.GetString(receiveBuf_1);

                    string receiveStr_8x = "";

                    // Byte 25, the last of the 26-byte head, decides the layout: a CR there means
                    // the reply ends after the head, and anything else means a further block
                    // follows.
                    if (receiveBuf[25] != 0x0D) //CRコードではなかったら＝文書８×１４行の場合は
                    {
                        // The tail copy takes bytes 26 to 145, which is 120 bytes, into a 122-byte
                        // buffer, so its last two bytes stay zero when passed to _0HB_analysis.
                        byte[] receiveBuf_2 = new byte[122];
                        int analysis_count_2 = 0;
                        for (int i = 13 * 2; i < 146; i++)
                        {
                            receiveBuf_2[analysis_count_2] = receiveBuf[i];
                            analysis_count_2++;
                        }

                        // receiveStr_8x stays empty when byte 25 was CR, so the output is then
                        // just the 26-character head.
                        _0HB_analysis(receiveBuf_2, out receiveStr_8x);
                    }

                    // The final text is the ASCII head followed by whatever _0HB_analysis produced
                    // for the tail.
                    p_strReciveTxt = receiveStr_ascii + receiveStr_8x;
                }

                else if (p_strSendTxt.Substring(0, 3) == "0IF") //ログアウトプログラム（自由入力文字）の受信
                {
                    // Only block 1 of 0IF gets the record-by-record parse; frames 0IF002 onward
                    // fall through to a plain ASCII decode.
                    if (p_strSendTxt.Substring(0, 6) == "0IF001")
                    {
                        // The first 6 bytes are the echoed header and are copied to the output as
                        // text; analysis_count_3 then serves as the read cursor for all later
                        // records.
                        byte[] receiveBuf_30U = new byte[3 * 2];
                        int analysis_count_3 = 0;
                        for (int i = 0; i < 3 * 2; i++)
                        {
                            receiveBuf_30U[analysis_count_3] = receiveBuf[i];
                            analysis_count_3++;
                        }
                        // The 6-byte header starts the output string, which is why Read_0IF strips
                        // six characters before parsing.
                        string receiveStr_ascii = myEncoderAscii.GetString(receiveBuf_30U);
                        p_strReciveTxt = receiveStr_ascii;

                        //１０回ループさせる
                        for (int i = 0; i < 10; i++)
                        {
                            // Each of the 10 records starts with 8 ASCII bytes. Record 0 reads
                            // bytes 6–13 and checks byte 14; if that byte is not CR, bytes 14–45
                            // are the 32-byte tail, and record 1 starts at 46.
                            receiveBuf_30U = new byte[4 * 2];
                            for (int j = 0; j < 4 * 2; j++)
                            {
                                receiveBuf_30U[j] = receiveBuf[analysis_count_3];
                                analysis_count_3++;
                            }
                            receiveStr_ascii = myEncoderAscii.GetString(receiveBuf_30U);
                            string receiveStr_8x = "";

                            // The cursor byte right after the 8-byte head is checked but not
                            // consumed, so when it is CR the next record's head starts on that CR
                            // byte.
                            if (receiveBuf[analysis_count_3] != 0x0D) //CRコードではなかったら＝文書８×１４行の場合は
                            {
                                // A non-CR byte marks a 16 × 2 = 32-byte tail. It is copied while
                                // the shared cursor advances, so the next record starts right
                                // after it.
                                byte[] receiveBuf_2 = new byte[16 * 2];
                                for (int j = 0; j < 16 * 2; j++)
                                {
                                    receiveBuf_2[j] = receiveBuf[analysis_count_3];
                                    analysis_count_3++;
                                }

                                // The tail is turned into text by _0HB_analysis; the 8-byte head
                                // is decoded by the ASCII encoder.
                                _0HB_analysis(receiveBuf_2, out receiveStr_8x);
                            }

                            // Records are appended in order, so the output is the header followed
                            // by ten head-plus-tail pieces.
                            p_strReciveTxt += receiveStr_ascii + receiveStr_8x;
                        }
                    }
                    else
                    {

                        // Frames other than 0IF001 decode the whole receive buffer, including its
                        // trailing NULs.
                        p_strReciveTxt = myEncoderAscii.GetString(receiveBuf);
                    }
                }
                else if (p_strSendTxt.Substring(0, 3) == "0DO") //ワードデータの受信
                {
                    // 0DO replies are decoded with Latin-1 so each reply byte becomes exactly one
                    // char, including bytes above 0x7F.
                    p_strReciveTxt = enc_1.GetString(receiveBuf);
                }
                else
                {
                    // The default decodes the full buffer; callers that slice the reply by
                    // position depend on this starting at byte 0.
                    p_strReciveTxt = myEncoderAscii.GetString(receiveBuf);
                }
            }
            else
            {
                // A failed exchange always leaves an empty string, never a partial reply.
                p_strReciveTxt = "";
            }
            // Replace only affects the console copy; the returned string keeps its NULs.
            Console.WriteLine(p_strReciveTxt.Replace("\0", ""));
            return bRet;
        }

        /// <summary>
        /// Sends a 0FA frame whose 20 characters at offsets 32 to 51 are encoded with myEncoderUni,
        /// while the rest is ASCII. The frame must be at least 61 characters, or Substring throws.
        /// </summary>
        public bool SendDataSingleRecieve_0FA(string p_strSendTxt, int p_nReciveNum, ref string p_strReciveTxt)
        {
            Console.WriteLine(p_strSendTxt);
            byte[] receiveBuf = new byte[myWinUsbDevice.myDevInfo.receiveBufMaxSize];

            // Characters 0–31 are the command, the address and the network fields built by
            // Send_0FA, all ASCII hex.
            byte[] sendBuf_1 = myEncoderAscii.GetBytes(p_strSendTxt.Substring(0, 32));
            // Characters 32–51 are the controller name padded to 20 characters; they are encoded
            // separately so the name can hold characters outside ASCII.
            byte[] sendBuf_2 = myEncoderUni.GetBytes(p_strSendTxt.Substring(32, 20));
            // Characters 52–60 are the timeout flag, six hex digits and CR LF. These offsets line
            // up only when DHCP and Timeout each append one character in Send_0FA.
            byte[] sendBuf_3 = myEncoderAscii.GetBytes(p_strSendTxt.Substring(52, 9));

            // The three encoded parts are joined in their original order into one buffer; its
            // length depends on how many bytes myEncoderUni produces for the 20 name characters.
            byte[] sendBuf = new byte[sendBuf_1.Length + sendBuf_2.Length + sendBuf_3.Length];
            sendBuf_1.CopyTo(sendBuf, 0);
            sendBuf_2.CopyTo(sendBuf, sendBuf_1.Length);
            sendBuf_3.CopyTo(sendBuf, (sendBuf_1.Length + sendBuf_2.Length));

            // 送受信処理
            bool bRet = SendDataSingleRecieve(sendBuf, p_nReciveNum, receiveBuf);
            // The reply is decoded as plain ASCII, with no special layout.
            if (bRet == true)
            {
                p_strReciveTxt = myEncoderAscii.GetString(receiveBuf);
            }
            else
            {
                p_strReciveTxt = "";
            }
            Console.WriteLine(p_strReciveTxt.Replace("\0", ""));
            return bRet;
        }

        /// <summary>
        /// Reads the 0FB reply, splitting it into an ASCII head of 32 bytes, a 40-byte name field
        /// decoded with myEncoderUni, and a 22-byte ASCII tail.
        /// </summary>
        public bool SendDataSingleRecieve_0FB(string p_strSendTxt, int p_nReciveNum, ref string p_strReciveTxt)
        {
            Console.WriteLine(p_strSendTxt);
            byte[] receiveBuf = new byte[myWinUsbDevice.myDevInfo.receiveBufMaxSize];
            byte[] sendBuf = myEncoderAscii.GetBytes(p_strSendTxt);

            // 送受信処理
            bool bRet = SendDataSingleRecieve(sendBuf, p_nReciveNum, receiveBuf);
            if (bRet == true)
            {
                // Bytes 0–31 hold the ASCII part that comes before the name field.
                byte[] receiveBuf_0FB_1 = new byte[32];
                System.Array.Copy(receiveBuf, receiveBuf_0FB_1, receiveBuf_0FB_1.Length);
                byte[] receiveBuf_0FB_2 = new byte[40];
                System.Array.Copy(receiveBuf, 32, receiveBuf_0FB_2, 0, receiveBuf_0FB_2.Length);
                byte[] receiveBuf_0FB_3 = new byte[22];
                System.Array.Copy(receiveBuf, 32 + 40, receiveBuf_0FB_3, 0, receiveBuf_0FB_3.Length);

                string receiveStr_1 = myEncoderAscii.GetString(receiveBuf_0FB_1);
                // Bytes 32–71 are decoded with the same encoder used for the name on send, and
                // padded to at least 20 characters so the tail always starts at the same character
                // offset.
                string receiveStr_2 = myEncoderUni.GetString(receiveBuf_0FB_2).PadRight(20);
                string receiveStr_3 = myEncoderAscii.GetString(receiveBuf_0FB_3);
                // The tail covers bytes 72–93 (32 + 40 = 72, length 22). The three pieces are
                // joined so that callers see one fixed-layout string.
                p_strReciveTxt = receiveStr_1 + receiveStr_2 + receiveStr_3;

            }
            else
            {
                p_strReciveTxt = "";
            }
            Console.WriteLine(p_strReciveTxt.Replace("\0", ""));

            return bRet;
        }

        /// <summary>
        /// ０NA送受信処理
        /// </summary>
        public bool Send_0NA()
        {
            // Returns false on the first failed exchange; the "0PC" commit frame is sent only
            // after every 0NA and 0NC frame has been acknowledged.
            bool bRet = true;
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            string p_strReciveTxt = "";
            int addr = 0;

            // One pass covers every output program followed by every flag program, OUT_NUM +
            // FLAG_NUM entries in all.
            for (int i = 0; i < CommonData.OUT_NUM + CommonData.FLAG_NUM; i++)
            {

                // Progress starts at UnitEnd and grows by the fraction done times UnitMax. For
                // example, halfway through with UnitMax 100 it adds 50.
                MainWindow.m_CommonData.Progress = MainWindow.m_CommonData.UnitEnd + (int)((((double)i / (double)(CommonData.OUT_NUM + CommonData.FLAG_NUM))) * MainWindow.m_CommonData.UnitMax);   // 進捗

                ProgramData program;
                // Output programs use device addresses 0 to OUT_NUM − 1, while flag programs start
                // at address 256; for example, the first flag (i = OUT_NUM) is address 256, sent
                // as "100".
                if (i >= CommonData.OUT_NUM)
                {
                    // Flag entries are indexed from zero within programFlgData by subtracting
                    // OUT_NUM.
                    addr = 256 + (i - CommonData.OUT_NUM);
                    if (Common.UpCont == false)
                        program = MainWindow.m_CommonData.programFlgData[i - CommonData.OUT_NUM];
                    else
                        program = MainWindow.m_Comp_CommonData.programFlgData[i - CommonData.OUT_NUM];
                }
                else
                {
                    addr = i;
                    // When Common.UpCont is true, the programs come from m_Comp_CommonData instead
                    // of m_CommonData.
                    if (Common.UpCont == false)
                        program = MainWindow.m_CommonData.programOutData[i];
                    else
                        program = MainWindow.m_Comp_CommonData.programOutData[i];
                }

                // One StringBuilder is reused for both frames of each entry, so it is cleared
                // before each one.
                text.Clear();

                #region 送信データ作成  0NA  プログラムデータ転送

                // The address is three hex digits, so the frame header is for example "0NA000" for
                // output 0 and "0NA100" for flag 0.
                text.Append("0NA" + addr.ToString("X3"));

                //有効
                text.Append(CommandConvert_Write.EnabledCommand(program));

                //判定条件
                string[] strONCommand = CommandConvert_Write.ONCommand(program, i, MainWindow.m_CommonData.ValueItemSymbol);
                // ONCommand returns two parts: element 0 goes into this 0NA frame and element 1
                // into the following 0NC frame, so it is computed only once per entry.
                text.Append(strONCommand[0]);
                // The condition state text comes right after the ON condition, and the reference
                // and threshold text (OFFCommand) after that, in the order the frame needs.
                text.Append(CommandConvert_Write.ONCommand_Joutai(program, MainWindow.m_CommonData.selItemOnSituation));

                //レファレンス、しきい値判定条件
                text.Append(CommandConvert_Write.OFFCommand(program));

                // CR LF ends the frame; the device acknowledges it with 8 bytes.
                text.Append("\r\n");

                #endregion

                // Any failed acknowledgement aborts the whole transfer at once, so later entries
                // and the 0PC frame are not sent.
                if (!SendDataSingleRecieveAscii(text.ToString(), 8, ref p_strReciveTxt))
                {
                    bRet = false;
                    return bRet;
                }

                #region 送信データ作成  0NC  プログラム計算式条件

                text.Clear();
                // 0NC carries the calculation formula for the same address that the 0NA frame just
                // set.
                text.Append("0NC" + addr.ToString("X3"));

                //計算式条件
                text.Append(strONCommand[1]);

                text.Append("\r\n");

                #endregion

                // The 0NC frame is also acknowledged with 8 bytes and aborts the transfer on
                // failure.
                if (!SendDataSingleRecieveAscii(text.ToString(), 8, ref p_strReciveTxt))
                {
                    bRet = false;
                    return bRet;
                }
            }

            // bRet can only be true here, because each failure path has already returned.
            if (bRet)
            {
                // "0PC" is sent once at the end, after the whole program table has been sent, and
                // a 5-byte reply is expected.
                if (!SendDataSingleRecieveAscii("0PC\r\n", 5, ref p_strReciveTxt))
                {
                    bRet = false;
                    return bRet;
                }
            }
            else
            {
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// ０IA ログアウト実行プログラムに必要な条件の送信
        /// </summary>
        public bool Send_0IA()
        {
            // Builds a single 0IA frame from the log-out program of whichever data set
            // Common.UpCont selects, and expects a 7-byte reply.
            bool bRet = true;
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            string p_strReciveTxt = "";

            CommonData m_CommonData = new CommonData();

            // The new CommonData is replaced at once by the shared instance, so the frame is built
            // from live settings, not defaults.
            if (Common.UpCont == false)
                m_CommonData = MainWindow.m_CommonData;
            else
                m_CommonData = MainWindow.m_Comp_CommonData;

            // Only logOutProgram and the two fields read below are used from the selected data
            // set.
            ProgramData program = m_CommonData.logOutProgram;

            text.Clear();

            #region 送信データ作成  0IA  ログアウト実施状態判定プログラムデータ転送

            // The header is always "0IA00", because block number 0 is written as two hex digits.
            text.Append("0IA" + 0.ToString("X2"));

            //０：未実施状態、１：実施状態
            text.Append(Convert.ToInt32(program.Enable).ToString("X1"));

            //判定条件 [Φ]にチェックは空白とする
            text.Append(CommandConvert_Write.ONCommand_Log(program, m_CommonData.ValueItemSymbol));

            //設定値数値データ（0000～1023／0～1023）
            text.Append(m_CommonData.LogParaData.Byte.ToString("X4"));
            // The set value goes as four hex digits; the existing range note (0–1023) fits well
            // within "0000"–"FFFF".
            text.Append("\r\n");

            #endregion

            // A failed 7-byte acknowledgement returns false; the reply contents are not inspected.
            if (!SendDataSingleRecieveAscii(text.ToString(), 7, ref p_strReciveTxt))
            {
                bRet = false;
                return bRet;
            }

            return bRet;
        }

        /// <summary>
        /// ０IC ログアウト検出状態番号の送信
        /// </summary>
        public bool Send_0IC()
        {
            // Builds one 0IC frame listing which log-out signal groups are checked. The groups are
            // written in a fixed order, with zero padding and a trailing block that the device
            // reads by position.
            bool bRet = true;
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            string p_strReciveTxt = "";

            text.Clear();
            #region 送信データ作成  0IC  ログアウト検出状態番号の送信

            // The frame always starts with "0IC00", block number 0 in two hex digits.
            text.Append("0IC" + 0.ToString("X2"));

            CommonData m_CommonData = new CommonData();

            if (Common.UpCont == false)
                m_CommonData = MainWindow.m_CommonData;
            else
                m_CommonData = MainWindow.m_Comp_CommonData;


            // The ten signal groups are appended in this fixed order, and the device reads each
            // one by its position, so reordering these lines changes the meaning of the frame.
            text.Append(LogOutCheckedCommand(m_CommonData.logOutSettingData.signalIN));
            text.Append(LogOutCheckedCommand(m_CommonData.logOutSettingData.signalOUT));
            text.Append(LogOutCheckedCommand(m_CommonData.logOutSettingData.signalFLAG));
            text.Append(LogOutCheckedCommand(m_CommonData.logOutSettingData.signalMulti));
            text.Append(LogOutCheckedCommand(m_CommonData.logOutSettingData.signalFREE));
            text.Append(LogOutCheckedCommand(m_CommonData.logOutSettingData.signalTP));
            text.Append(LogOutCheckedCommand(m_CommonData.logOutSettingData.signalETHER));
            text.Append(LogOutCheckedCommand(m_CommonData.logOutSettingData.signalTIMER));
            text.Append(LogOutCheckedCommand(m_CommonData.logOutSettingData.signalCOUNTER));
            text.Append(LogOutCheckedCommand(m_CommonData.logOutSettingData.signalSERIAL));

            // Zeros fill the rest of that section: ((256 − Common.Serial_NUM) / 4) − 1 characters,
            // using integer division.
            for (int i = 0; i < ((256 - Common.Serial_NUM) / 4) - 1; i++)
            {
                text.Append("0");
            }
            // Only the first free-text entry's Selected flag is sent, as one hex digit, 1 or 0.
            text.Append(Convert.ToInt32(m_CommonData.logOutSettingData.signalFREETEXT[0].Selected).ToString("X1"));
            // The barcode and barcode-text groups follow the single free-text digit.
            text.Append(LogOutCheckedCommand(m_CommonData.logOutSettingData.signalBARCODE));
            text.Append(LogOutCheckedCommand(m_CommonData.logOutSettingData.signalBARCODETEXT));
            // "D" with a precision prints 0 with that many digits, so zeros fill the barcode-text
            // field up to 64 characters. For example, if the barcode text produces 20 characters,
            // 44 zeros are added.
            text.Append((0).ToString("D"+(64-LogOutCheckedCommand(m_CommonData.logOutSettingData.signalBARCODETEXT).Length).ToString()));
            text.Append("\r\n");

            #endregion

            // A 7-byte acknowledgement is expected, and failure returns false.
            if (!SendDataSingleRecieveAscii(text.ToString(), 7, ref p_strReciveTxt))
            {
                bRet = false;
                return bRet;
            }

            return bRet;
        }

        /// <summary>
        /// ０NB プログラムデータ受信
        /// </summary>
        public bool Send_0NB(out List<string> program, out List<string> valueCondition)
        {
            // Reads every program entry back from the device into two string lists, one for the
            // 0NB program replies and one for the 0ND condition replies, in the same address order
            // that Send_0NA uses.
            bool bRet = true;
            program = new List<string>();
            valueCondition = new List<string>();

            System.Text.StringBuilder text = new System.Text.StringBuilder();
            string p_strReciveTxt = "";
            int addr = 0;

            // Addresses follow the same scheme as Send_0NA: outputs from 0 and flags from 256.
            for (int i = 0; i < CommonData.OUT_NUM + CommonData.FLAG_NUM; i++)
            {

                // Progress here runs from 0 to about UnitMax, without the UnitEnd offset that
                // Send_0NA adds.
                MainWindow.m_CommonData.Progress = (int)((((double)i / (double)(CommonData.OUT_NUM + CommonData.FLAG_NUM))) * MainWindow.m_CommonData.UnitMax);

                ProgramData program_;
                if (i >= CommonData.OUT_NUM)
                {
                    // program_ is looked up but no value from it is used when building the frame.
                    addr = 256 + (i - CommonData.OUT_NUM);
                    program_ = MainWindow.m_CommonData.programFlgData[i - CommonData.OUT_NUM];
                }
                else
                {
                    addr = i;
                    program_ = MainWindow.m_CommonData.programOutData[i];
                }

                text.Clear();

                #region 送信データ作成  0NB  プログラムデータ受信

                // The read request holds only the command and the three-digit hex address, for
                // example "0NB101\r\n" for the second flag.
                text.Append("0NB" + addr.ToString("X3"));
                text.Append("\r\n");

                #endregion

                // A 74-byte reply is expected. On failure the loop stops, but the lists keep every
                // entry already read, so callers must check the result before using them.
                if (!SendDataSingleRecieveAscii(text.ToString(), 74, ref p_strReciveTxt))
                {
                    bRet = false;
                    break;
                }
                // The reply still holds the echoed header and any trailing NULs from the buffer.
                program.Add(p_strReciveTxt.ToString());

                text.Clear();
                #region 送信データ作成  0ND  判定条件受信

                // 0ND asks for the condition data for the same address, with a 53-byte reply
                // expected.
                text.Append("0ND" + addr.ToString("X3"));
                text.Append("\r\n");

                #endregion

                // A failed 0ND exchange also stops the loop. The program list may then hold one
                // entry more than valueCondition.
                if (!SendDataSingleRecieveAscii(text.ToString(), 53, ref p_strReciveTxt))
                {
                    bRet = false;
                    break;
                }
                // program[k] and valueCondition[k] refer to the same address only because both are
                // added in the same pass.
                valueCondition.Add(p_strReciveTxt.ToString());

            }

            // The lists are always non-null, even on failure.
            return bRet;
        }

        /// <summary>
        /// ０IB ログアウトプログラムデータ受信
        /// </summary>
        public bool Send_0IB(out string program)
        {
            bool bRet = true;
            // program starts empty, so a failed exchange leaves an empty string, not null.
            program = "";
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            string p_strReciveTxt = "";

            ProgramData program_ = MainWindow.m_CommonData.logOutProgram;

            text.Clear();

            #region 送信データ作成  0IB  ログアウトプログラムデータ受信

            // The request is always for block 0: "0IB00\r\n".
            text.Append("0IB" + 0.ToString("X2"));

            text.Append("\r\n");

            #endregion

            // A 39-byte reply is expected; the raw decoded text, NULs included, is returned
            // unparsed.
            if (!SendDataSingleRecieveAscii(text.ToString(), 39, ref p_strReciveTxt))
            {
                bRet = false;
                return bRet;
            }
            // The reply text is handed back as it is; no parsing happens here.
            program = p_strReciveTxt.ToString();

            return bRet;
        }

        /// <summary>
        /// ０ID ログアウト検出状態番号受信
        /// </summary>
        public bool Send_0ID(out string program)
        {
            bool bRet = true;
            program = "";
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            string p_strReciveTxt = "";

            text.Clear();

            #region 送信データ作成  0ID  ログアウト検出状態番号受信

            // The request is "0ID00\r\n", and the 352-byte reply is returned as raw text for the
            // caller to parse.
            text.Append("0ID" + 0.ToString("X2"));

            text.Append("\r\n");

            #endregion

            // Failure returns false with program left empty.
            if (!SendDataSingleRecieveAscii(text.ToString(), 352, ref p_strReciveTxt))
            {
                bRet = false;
                return bRet;
            }
            program = p_strReciveTxt.ToString();

            return bRet;
        }

        /// <summary>
        /// ０IE 自由入力文字の送信
        /// </summary>
        public bool Send_0IE()
        {
            // Sends all free-text settings in several 0IE frames numbered from 001. Text entries
            // are 24 characters each, with a frame sent after every tenth; memo entries are 13
            // characters each, with a frame sent after every thirtieth. A failed frame sets the
            // result to false but sending goes on.
            bool bRet = true;
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            string p_strReciveTxt = "";

            int addr = 0;

            // Entries below FREETEXT_PRO_NUM are text entries, and the rest up to
            // FREETEXT_PRO_NUM_MEMOONRY more are memo entries, handled in the else branch.
            for (int i = 0; i < (CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY); i++)
            {
                // A new header is written only when the builder is empty, that is, at the start
                // and after each frame is sent.
                if (text.Length == 0)
                {
                    // Frame numbers run from 1 in three hex digits: the first frame is "0IE001"
                    // and the next "0IE002". Read_0IF uses the same numbers.
                    text.Append("0IE" + (addr + 1).ToString("X3"));
                }

                // A literal "0" character starts every entry. Read_0IF therefore begins each field
                // at offset 1 within the entry.
                text.Append(0);

                // The condition fields take 2 + 4 + 1 = 7 hex characters, which with the leading
                // "0" makes an 8-character entry head.
                text.Append(MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind.ToString("X2"));
                text.Append(MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num.ToString("X4"));
                text.Append(MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num.ToString("X1"));

                // Text entries add a 16-character message, making each entry 24 characters, the
                // stride Read_0IF uses for block 1.
                if (i < CommonData.FREETEXT_PRO_NUM)
                {
                    // Padding with NULs keeps the 16-character field fixed. PadRight does not
                    // shorten, though, so a longer text would widen the entry and shift every
                    // field after it.
                    string text_out = MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].text_out.PadRight(16,'\0');

                    text.Append(text_out);

                    // A frame is sent after every tenth text entry (i = 9, 19, …).
                    if ((i + 1) % 10 == 0)
                    {
                        text.Append("\r\n");

                        // These frames go through SendDataSingleRecieveUni, not the ASCII sender.
                        if (!SendDataSingleRecieveUni(text.ToString(), 352, ref p_strReciveTxt))
                        {
                            bRet = false;
                        }

                        // The buffer is cleared and the frame number advanced, so the next entry
                        // opens a new frame.
                        text.Clear();
                        addr++;
                    }

                }
                else
                {
                    // Memo entries add a 2-digit kind and a 3-digit number after the 8-character
                    // head, making 13 characters per entry.
                    text.Append(MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind.ToString("X2"));
                    text.Append(MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num.ToString("X3"));

                    // Memo frames are sent when i + 1 − 10 is a multiple of 30. For example, i =
                    // 39 sends entries 10–39 and i = 69 sends entries 40–69.
                    if ((i + 1 - 10) % 30 == 0)
                    {
                        text.Append("\r\n");

                        // A failure marks the result false, but the loop still sends the remaining
                        // frames.
                        if (!SendDataSingleRecieveUni(text.ToString(), 352, ref p_strReciveTxt))
                        {
                            bRet = false;
                        }

                        text.Clear();
                        addr++;
                    }
                }
            }

            // The result is true only if every frame was acknowledged.
            return bRet;
        }

        /// <summary>
        /// ０IF 自由入力文字の受信
        /// </summary>
        public bool Read_0IF()
        {
            // Reads the nine 0IF blocks back and writes the parsed fields into
            // MainWindow.m_Comp_CommonData. It uses the same 24-character and 13-character layouts
            // that Send_0IE writes, and stops with false at the first failed exchange.
            bool bRet = true;
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            string readData = "";

            // Blocks 001 to 009 are read: block 1 holds the text entries and blocks 2–9 hold 30
            // memo entries each.
            for (int n = 0; n < 9;n++)
            {
                text.Clear();

                // The request number is n + 1 in three hex digits, for example "0IF001" when n =
                // 0.
                text.Append("0IF" + (n+1).ToString("X3"));
                text.Append("\r\n");

                // Block 001 replies are rebuilt record by record by SendDataSingleRecieveAscii.
                // The first six characters are the echoed header and are removed before the fields
                // are parsed.
                if (!SendDataSingleRecieveAscii(text.ToString(), 352, ref readData))
                {
                    bRet = false;
                    return bRet;
                }

                //0IF部分カット
                readData = readData.Substring(6, readData.Length - 6);

                if (n == 0)
                {
                    // Block 1 holds FREETEXT_PRO_NUM entries of 24 characters each. Offset 0 of
                    // each entry is the "0" filler, so the fields start at 1.
                    for (int i = 0; i < CommonData.FREETEXT_PRO_NUM; i++)
                    {
                        // Entry i's kind is the two hex characters at 1 + 24i; for i = 2 that is
                        // offset 49. Non-hex text makes Convert.ToInt32 throw FormatException.
                        MainWindow.m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind = Convert.ToInt32(readData.Substring(1 + i * 24, 2), 16);
                        MainWindow.m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num = Convert.ToInt32(readData.Substring(3 + i * 24, 4), 16);
                        MainWindow.m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num = Convert.ToInt32(readData.Substring(3 + 4 + i * 24, 1), 16);
                        // The 16-character message starts at offset 8 within the entry, and its
                        // NUL padding is removed.
                        MainWindow.m_Comp_CommonData.logFreeTextSettingData.set_1block[i].text_out = readData.Substring(3 + 4 + 1 + i * 24, 16).Replace("\0","");
                    }
                }
                else
                {
                    // Each later block fills 30 memo entries of 13 characters each.
                    for (int i = 0; i < 30; i++)
                    {
                        // The target index is 10 + i + (n − 1) × 30. For example, n = 1, i = 0
                        // gives entry 10, and n = 8, i = 29 gives entry 249.
                        MainWindow.m_Comp_CommonData.logFreeTextSettingData.set_1block[10 + i + (n - 1) * 30].signal_joken.Tag_Kind
                        = Convert.ToInt32(readData.Substring(1 + i * 13, 2), 16);
                        MainWindow.m_Comp_CommonData.logFreeTextSettingData.set_1block[10 + i + (n - 1) * 30].signal_joken.Tag_Num
                            = Convert.ToInt32(readData.Substring(1 + 2 + i * 13, 4), 16);
                        MainWindow.m_Comp_CommonData.logFreeTextSettingData.set_1block[10 + i + (n - 1) * 30].signal_joken.ONOFF_Num
                            = Convert.ToInt32(readData.Substring(1 + 2 + 4 + i * 13, 1), 16);
                        MainWindow.m_Comp_CommonData.logFreeTextSettingData.set_1block[10 + i + (n - 1) * 30].signal_memo.Tag_Kind
                            = Convert.ToInt32(readData.Substring(1 + 2 + 4 + 1 + i * 13, 2), 16);
                        MainWindow.m_Comp_CommonData.logFreeTextSettingData.set_1block[10 + i + (n - 1) * 30].signal_memo.Tag_Num
                            = Convert.ToInt32(readData.Substring(1 + 2 + 4 + 1 + 2 + i * 13, 3), 16);
                    }

                }
            }

            // The result is true only when all nine blocks were read and parsed.
            return bRet;
        }

        /// <summary>
        /// ０BE 記録ログ数の送信
        /// </summary>
        public bool Send_0BE(out int nNum)
        {
            // Asks for a count and returns its single hex digit. A reply that begins with the
            // request frame itself is treated as a failure and reported in a message box on the UI
            // thread.
            bool bRet = false;
            nNum = 0;

            // 送信データ
            System.Text.StringBuilder text = new System.Text.StringBuilder();

            string strReceval = "";

            text.Clear();

            #region 送信データ作成 0BE
            // The request is just "0BE\r\n", with a 23-byte reply expected.
            text.Append("0BE");
            text.Append("\r\n");

            #endregion

            #region 送受信処理
            // A failed exchange returns false without showing a message; only the echo case below
            // shows one.
            if (SendDataSingleRecieveAscii(text.ToString(), 23, ref strReceval) == false)
            {
                bRet = false;
                return bRet;
            }

            // If the first five reply characters equal the request "0BE\r\n", the device gave no
            // data, and that counts as a failure.
            if (text.ToString() == strReceval.Substring(0, text.Length))
            {

                // Dispatcher.Invoke runs the message box on the UI thread and waits for that call
                // to finish before returning.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    FrmMain.MessageBox_Ex_Window(0, (int)MessageBox_Ex.InOrOut.OK, FrmMain.MessageMake("通信に失敗しました。").ToString());
                }));

                bRet = false;
                return bRet;
            }

            // Only the character at index 3 is parsed, as one hex digit, so the count is between 0
            // and 15. For example, a reply starting "0BE7" gives 7.
            string strReceive_6byte = strReceval.Substring(3, 1);
            nNum = Convert.ToInt32(strReceive_6byte, 16);

            bRet = true;

            #endregion

            return bRet;
        }

        /// <summary>
        /// ０BG ツリー情報の送信、個数情報送信
        /// </summary>
        public bool Send_0BG(out long nNum)
        {
            // Uses the same echo check as Send_0BE, but reads an 11-digit hex number into a long.
            bool bRet = false;
            nNum = 0;

            // 送信データ
            System.Text.StringBuilder text = new System.Text.StringBuilder();

            string strReceval = "";

            text.Clear();

            #region 送信データ作成 0BG
            text.Append("0BG");
            text.Append("\r\n");

            #endregion

            #region 送受信処理
            if (SendDataSingleRecieveAscii(text.ToString(), 16, ref strReceval) == false)
            {
                bRet = false;
                return bRet;
            }

            // A reply that starts with "0BG\r\n" counts as a failure and is reported in a message
            // box.
            if (text.ToString() == strReceval.Substring(0, text.Length))
            {

                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    FrmMain.MessageBox_Ex_Window(0, (int)MessageBox_Ex.InOrOut.OK, FrmMain.MessageMake("通信に失敗しました。").ToString());
                }));

                bRet = false;
                return bRet;
            }

            // Characters 3–13 hold the number, 11 hex digits or at most 44 bits, which fits in a
            // long.
            string strReceive_14byte = strReceval.Substring(3, 11);

            // Convert.ToInt64 with base 16 throws FormatException if any of these characters is
            // not hex.
            nNum = Convert.ToInt64(strReceive_14byte, 16);

            bRet = true;

            #endregion

            return bRet;
        }

        /// <summary>
        /// ０BA 記録ログの送信
        /// </summary>
        public bool Send_0BA(out List<string> strReceiveData, UserSD_Read.ReadNo readNo)
        {
            // Reads the stored log count, limits the range to readNo when it is enabled, then
            // reads each log with a 0BZ frame, joining its pieces into one string per log. The
            // user can cancel between logs, and the method returns false at once when they do.
            bool bRet = true;

            // 送信データ
            System.Text.StringBuilder text = new System.Text.StringBuilder();

            // The output list is created before any exchange, so callers get an empty list rather
            // than null on early failure.
            strReceiveData = new List<string>();
            string strReceive = "";
            List<string> strReceiveData_Bunkatu = new List<string>();

            // ログ読込No指定用
            int nStart = 1;

            //メッセージで読み込み数を表示
            int nNum = 1;

            text.Clear();

            #region 送信データ作成 0BA
            // The count request is "0BA00\r\n", with a 23-byte reply expected.
            text.Append("0BA" + "00");
            text.Append("\r\n");

            #endregion

            #region 送受信処理
            if (SendDataSingleRecieveAscii(text.ToString(), 23, ref strReceive) == false)
            {
                bRet = false;
                return bRet;
            }

            // A reply that starts with the request itself counts as a failure. The message at this
            // point shows the starting value nNum = 1.
            if (text.ToString() == strReceive.Substring(0, text.Length))
            {

                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    FrmMain.MessageBox_Ex_Window(0, 0,
                        FrmMain.MessageMake("通信に失敗しました。").ToString() + nNum.ToString() + FrmMain.MessageMake("までを読み込みます。").ToString());
                }));

                bRet = false;
                return bRet;
            }

            // The log count is read from the 16 hex characters at offsets 5–20.
            string strReceive_16byte = strReceive.Substring(5, 16);

            nNum = Convert.ToInt32(strReceive_16byte, 16);

            // A "1" at offset 21 only produces a warning with the raw reply; reading still goes
            // ahead.
            if (strReceive.Substring(21, 1) == "1")
            {
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    FrmMain.MessageBox_Ex_Window(0, 0,
                        FrmMain.MessageMake("１行のバイト数とファイルサイズが一致しません。").ToString() + nNum.ToString() + FrmMain.MessageMake("です。").ToString() + strReceive);
                }));
            }

            // With readNo enabled, logs No1 to No2 are read, and the end is cut back to the stored
            // count if No2 is larger. For example, with 50 stored logs, 10–20 reads 10 to 20,
            // while 10–80 warns and reads 10 to 50.
            if (readNo.Ena)  //Noの指定ありの場合
            {
                nStart = readNo.No1;
                // A start past the stored count returns false before any 0BZ request is sent.
                if (readNo.No1 > nNum)
                {
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        FrmMain.MessageBox_Ex_Window(0, 0,
                            FrmMain.MessageMake("指定Noは保存されていません。保存ログ数は").ToString() + nNum.ToString() + FrmMain.MessageMake("です。").ToString());
                    }));

                    return false;
                }
                if (readNo.No2 <= nNum)
                {
                    nNum = readNo.No2;  //指定した下２ケタ数をとる。
                }
                else //指定した終了値が現在のログ数より大きい場合
                {
                    // Here nNum stays at the stored count, so reading goes on to the last stored
                    // log after the warning.
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        FrmMain.MessageBox_Ex_Window(0, 0,
                            FrmMain.MessageMake("指定Noは保存されていません。保存ログ数").ToString() + nNum.ToString() + FrmMain.MessageMake("までを読み込みます。").ToString());
                    }));
                }
            }

            // Max is set to the last log number, and Progress is later set to each log number, so
            // progress ends at Max.
            MainWindow.m_CommonData.Max = nNum;

            //ログを順番に受信
            for (int i = nStart; i <= nNum; i++)
            {
                // The user's cancel request is checked once before each log, and logs already read
                // stay in strReceiveData.
                if (MainWindow.m_CommonData.Cancel == true)
                {
                    return false;
                }

                text.Clear();

                #region 送信データ作成 0BZ

                // Each log request is "0BZ00" followed by the log number as 16 hex digits; log 26
                // is "0BZ00000000000000001A".
                text.Append("0BZ" + "00");
                text.Append(i.ToString("X16"));
                text.Append("\r\n");

                #endregion

                // A fresh builder per log keeps the pieces of one log from running into the next.
                System.Text.StringBuilder strReceive_Sentence = new System.Text.StringBuilder();

                // The log sender fills strReceiveData_Bunkatu with the reply pieces, and a 7-byte
                // reply length is passed.
                if (SendDataSingleRecieveAscii_Log(text.ToString(), 7, ref strReceiveData_Bunkatu) == false)
                {
                    bRet = false;
                    return bRet;
                }

                // The condition compares the first five characters of the 0BZ request with those
                // of strReceive, and checks for CR LF at offsets 5–6 of strReceive.
                if (text.ToString().Substring(0, 5) == strReceive.Substring(0, 5) && strReceive.Substring(5, 2) == "\r\n")
                {
                    Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        FrmMain.MessageBox_Ex_Window(0, 0,
                            FrmMain.MessageMake("通信に失敗しました。").ToString() + nNum.ToString() + FrmMain.MessageMake("までを読み込みます。").ToString());
                    }));

                    bRet = false;
                    return bRet;
                }

                // Each piece is cut at its first NUL, which drops the buffer padding after the
                // text.
                for (int j = 0; j < strReceiveData_Bunkatu.Count; j++)
                {
                    try
                    {
                        // If a piece has no NUL, IndexOf returns −1 and Substring throws. The
                        // catch then shows the error with the piece, and that piece is left out of
                        // the log.
                        int nNull = strReceiveData_Bunkatu[j].IndexOf('\0');
                        strReceive_Sentence.Append(strReceiveData_Bunkatu[j].Substring(0, nNull));
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message + ":" + strReceiveData_Bunkatu[j]);
                    }
                }

                // Each log becomes one list element, in log-number order from nStart.
                strReceiveData.Add(strReceive_Sentence.ToString());

                MainWindow.m_CommonData.Progress = i;

                #endregion

            }

            return bRet;
        }

        /// <summary>
        /// ０PE 記録ログの全クリア
        /// </summary>
        public bool Send_0PE()
        {
            bool bRet = true;

            // 送信データ
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            string p_strReciveTxt = "";

            text.Clear();

            #region 送信データ作成  0PE
            // The frame is "0PE\r\n", with a 5-byte acknowledgement expected; the reply contents
            // are not checked.
            text.Append("0PE");
            text.Append("\r\n");

            #endregion

            if (!SendDataSingleRecieveAscii(text.ToString(), 5, ref p_strReciveTxt))
            {
                bRet = false;
                return bRet;
            }

            return bRet;
        }

        /// <summary>
        /// ０BF 特殊モードの送信
        /// </summary>
        public bool Send_0BF(out int nRecieve)
        {
            bool bRet = false;
            // nRecieve starts at 1, so it stays 1 when the exchange fails or the reply is too
            // short to parse.
            nRecieve = 1;

            // 送信データ
            System.Text.StringBuilder text = new System.Text.StringBuilder();

            string strReceval = "";

            text.Clear();

            #region 送信データ作成 0BF
            text.Append("0BF");
            text.Append("\r\n");

            #endregion

            #region 送受信処理
            // A 6-byte reply is expected for "0BF\r\n".
            if (SendDataSingleRecieveAscii(text.ToString(), 6, ref strReceval) == false)
            {
                bRet = false;
                return bRet;
            }

            // An echoed request, a reply starting with "0BF\r\n", counts as a failure, and a
            // message box is shown.
            if (text.ToString() == strReceval.Substring(0, text.Length))
            {

                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    FrmMain.MessageBox_Ex_Window(0, (int)MessageBox_Ex.InOrOut.OK, FrmMain.MessageMake("通信に失敗しました。").ToString());
                }));

                bRet = false;
                return bRet;
            }

            // A reply of three characters or fewer returns false with nRecieve still 1, because
            // bRet was never set to true.
            if (strReceval.Length > 3) //受信したバイト数が３以下の場合（３０２受信テスト等）に例外エラーになることがあるので追加
            {
                // The character at index 3 is parsed as a decimal digit. If it is not a digit,
                // TryParse returns false and sets nRecieve to 0.
                bRet = Int32.TryParse(strReceval.Substring(3, 1), out nRecieve);
            }

            #endregion

            return bRet;
        }

        /// <summary>
        /// ０PAコマンド
        /// </summary>
        public bool Send_0PA()
        {
            bool bRet = true;
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            string p_strReciveTxt = "";

            #region 送信データ作成  0PA  プログラムデータ転送完了
            // The frame is "0PA\r\n", with a 5-byte acknowledgement expected.
            text.Append("0PA");
            text.Append("\r\n");

            #endregion

            if (!SendDataSingleRecieveAscii(text.ToString(), 5, ref p_strReciveTxt))
            {
                bRet = false;
                return bRet;
            }

            return bRet;
        }

        /// <summary>
        /// ０REコマンド通信設定の送信
        /// </summary>
        public bool Send_0RE()
        {
            bool bRet = true;
            string text = "";
            string p_strReciveTxt = "";

            CommonData m_CommonData = new CommonData();

            if (Common.UpCont == false)
                m_CommonData = MainWindow.m_CommonData;
            else
                m_CommonData = MainWindow.m_Comp_CommonData;

            #region 送信データ作成  0RE  通信
            text = "0RE";

            // The RS-485 timeout is sent as hex padded to six digits; for example, 3000 becomes
            // "000BB8".
            text += Convert.ToInt32(Common.TIMEOUT_485).ToString("X").PadLeft(6, '0');
            text += "\r\n";

            #endregion

            // A 60-byte reply is expected; only success is reported.
            if (!SendDataSingleRecieveAscii(text, 60, ref p_strReciveTxt))
            {
                bRet = false;
                return bRet;
            }

            return bRet;
        }

        /// <summary>
        /// ０FAコマンドイーサネット設定の送信
        /// </summary>
        public bool Send_0FA()
        {
            bool bRet = true;
            string text = "";
            string p_strReciveTxt = "";

            CommonData m_CommonData = new CommonData();

            if (Common.UpCont == false)
                m_CommonData = MainWindow.m_CommonData;
            else
                m_CommonData = MainWindow.m_Comp_CommonData;

            #region 送信データ作成  0FA  通信
            text = "0FA";

            int nTimeout = 0;
            // The timeout is sent in total seconds, so 2 minutes 30 seconds becomes 150, which
            // goes out as "000096".
            nTimeout = m_CommonData.etherData.Timeout_Min * 60 + m_CommonData.etherData.Timeout_Sec;

            // The layout is "0FA", the DHCP flag, 16 hex characters of IP address, 4 of port, 16
            // of subnet mask and gateway, then the 20-character name at offset 32, the timeout
            // flag and six hex digits. SendDataSingleRecieve_0FA splits the frame at these exact
            // offsets.
            text += m_CommonData.etherData.DHCP
                + Convert.ToInt32(m_CommonData.etherData.IpAdress1).ToString("X2")
                + Convert.ToInt32(m_CommonData.etherData.IpAdress2).ToString("X2")
                + Convert.ToInt32(m_CommonData.etherData.IpAdress3).ToString("X2")
                + Convert.ToInt32(m_CommonData.etherData.IpAdress4).ToString("X2")
                + Convert.ToInt32(m_CommonData.etherData.Port).ToString("X4")
                + Convert.ToInt32(m_CommonData.etherData.SubnetMask1).ToString("X2")
                + Convert.ToInt32(m_CommonData.etherData.SubnetMask2).ToString("X2")
                + Convert.ToInt32(m_CommonData.etherData.SubnetMask3).ToString("X2")
                + Convert.ToInt32(m_CommonData.etherData.SubnetMask4).ToString("X2")
                + Convert.ToInt32(m_CommonData.etherData.DefaultGateway1).ToString("X2")
                + Convert.ToInt32(m_CommonData.etherData.DefaultGateway2).ToString("X2")
                + Convert.ToInt32(m_CommonData.etherData.DefaultGateway3).ToString("X2")
                + Convert.ToInt32(m_CommonData.etherData.DefaultGateway4).ToString("X2")
                + m_CommonData.etherData.ControllerName.PadRight(20, '\0')
                + m_CommonData.etherData.Timeout
                + nTimeout.ToString("X6");
            // With CR LF the frame is 61 characters, which is the minimum
            // SendDataSingleRecieve_0FA needs for its Substring(52, 9).
            text += "\r\n";

            #endregion

            // This frame uses the 0FA sender, so the 20-character name is encoded with
            // myEncoderUni and not as ASCII.
            if (!SendDataSingleRecieve_0FA(text, 60, ref p_strReciveTxt))
            {
                bRet = false;
                return bRet;
            }

            return bRet;
        }

        /// <summary>
        /// ０FCプロジェクト名
        /// </summary>
        public bool Send_0FC()
        {
            bool bRet = true;
            string text = "";
            string p_strReciveTxt = "";

            #region 送信データ作成  0FC  プロジェクト名
            // The frame starts with "0LC", and the project name is padded with NULs to 50
            // characters.
            text = "0LC";

            // When Common.UpCont is true, the project name comes from m_Comp_CommonData.
            if (Common.UpCont == false)
                text += MainWindow.m_CommonData.etherData.ProjectName.PadRight(50, '\0');
            else
                text += MainWindow.m_Comp_CommonData.etherData.ProjectName.PadRight(50, '\0');

            text += "\r\n";

            #endregion

            // The frame goes through SendDataSingleRecieveTitle, with a 5-byte acknowledgement
            // expected.
            if (!SendDataSingleRecieveTitle(text, 5, ref p_strReciveTxt))
            {
                bRet = false;
                return bRet;
            }

            return bRet;
        }

    }
}
