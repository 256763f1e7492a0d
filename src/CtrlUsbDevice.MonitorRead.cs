/* ========================================
 *    File:CtrlUsbDevice.cs
 *    Hardwareコントロール用のデバイス
 * ======================================*/

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Windows.Controls;
using WelvaVia.Forms;
using static WelvaVia.Common;

namespace WelvaVia
{
    /// <summary>
    /// ハードウェアコントロールするUSBデバイスクラス
    /// </summary>
    public partial class CtrlUsbDevice
    {
        #region メソッド
            #region MonitorリードMethod: 各IOの状態取得をする。
        /// <summary>
        /// Sends the "0MA" monitor request and copies the reply into MainWindow.m_CommonData and
        /// the monitor windows. The reply arrives in strData as numbered text segments of hex
        /// characters, and each block below reads fixed character offsets from one or more
        /// segments. It returns false when the exchange fails, or when a periodic Read_0MF call
        /// fails during condition evaluation, and true otherwise. Once parsing has started, every
        /// field read before such a failure stays written.
        /// </summary>
        public Boolean Read_0MA()
        {
            // Times the whole pass; the total is printed at the end.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Result value: stays true unless the send fails or Read_0MF fails in the loop at the
            // end.
            bool flg = true;
            String strSend = "";
            List<string> strData = new List<string>();
            string strRead = "";
            string strEdit = "";
            int readValue = 0, i = 0;
            string date = "";
            Boolean flag = false;
            // barList is filled on the first call only, with BARCODE_SET_NUM lists of BARCODE_NUM
            // false entries. The barcode bitmap parsing and the ON-condition check both index it
            // later as barList[set][number], so it must exist before either runs.
            if (barList.Count == 0)
            {
                for (int j = 0; j < CommonData.BARCODE_SET_NUM; j++)
                {
                    List<Boolean> tList = new List<bool>(new Boolean[CommonData.BARCODE_NUM]);
                    barList.Add(tList);
                }
            }
            // The request is the ASCII command followed by CR LF.
            strSend = "0MA\r\n";
            // If the exchange fails, the method returns false before any shared monitor data is
            // touched.
            if (!SendDataSingleRecieveAscii_Con_0MA(strSend, 17, ref strData))
            {
                flg = false;
                return flg;
            }
            //＜変換例＞
            //<0000B>
            //この配列の戻り値は以下となる。
            //配列1
            //RUN = ２バイト目から１バイト
            //INIT = ４バイト目から１バイト
            //IN = ６バイト目から４バイト
            //OUT = １０バイト目から４バイト
            //FLAG = １４バイト目から６４バイト
            //ETHER = ７８バイト目から１６バイト
            //MULTI = ９４バイト目から１６バイト
            //FREE = １１０バイト目から１６バイト
            //DATE = １２６バイト目から６４バイト
            //TP = １９０バイト目から６４バイト
            //EMERGENCY = ２５４バイト目から１バイト
            //RESET = ２５６バイト目から１バイト           
            //TPDATE = ２５８バイト目から８バイト           
            //配列2
            //OUTカウント = OUT_NUM*4バイト
            //FLAGカウント = 222バイト
            //配列3
            //OUTカウント = 170バイト
            //FLAGカウント = 444バイト
            //配列4
            //OUT ONTimer = 288バイト
            //FLAG ONTimer = 372バイト
            //配列5
            //FLAG ONTimer = 440バイト
            //OUT OFFTimer1=　576バイト
            //FLAG OFFTimer1= 600バイト　150個
            //配列6
            //FLAG OFFTimer1= 808バイト　50個
            //配列7
            //FLAG OFFTimer2= 816バイト　38個
            //OUT OFFTimer2= 880バイト
            //配列8
            //FLAG OFFTimer2= 1024バイト　128個
            //配列9
            //FLAG OFFTimer2= 1400バイト　94個
            //Barcord=500バイト　250個
            //配列10
            //Barcord=1000バイト　500個         
            //配列11 Barcordの値 Barcord=1250バイト 1000個
            //TIMER_NUM個分の配列
            //配列12 COUNTER_NUM
            //BarcordString：50バイト
            //配列13 BarcordString：50バイト
            //配列14 Freetext：32バイト @1300
            //配列15 BarcordString2,Seと同期させたい　50バイト @1412
            //配列16 BarcordString：50バイト @1464
            //配列17 Serial
            //配列18 Free Text 500バイト
            //配列19 Free Text 500バイト
            //配列20 Serial選択No
            //配列21 Timerステータス

            // '0'~'9':30h~39h , 'A'~'F':41h~46h 、'z':7A , '*':2A
            // CTからの受信文字列はBYTEで格納されるのでReadStringで文字列に変換してあげる（CP932に合わしてあげる）
            MainWindow.m_CommonData.monitorData.RUN = strData[0].Substring(0, 1);
            // Segment 0 holds fixed-width fields in this order: RUN, INIT, IN (4 chars), OUT (4),
            // FLAG (64), ETHER (16), MULTI (16), FREE (16), DATE (64), TP (64), EMERGENCY, RESET
            // and TPDATE (8). The multi-character fields are hex digits that the bit loops further
            // down expand at four states per character.
            MainWindow.m_CommonData.monitorData.INIT = strData[0].Substring(1, 1);
            MainWindow.m_CommonData.monitorData.IN = strData[0].Substring(2, 4);
            MainWindow.m_CommonData.monitorData.OUT = strData[0].Substring(6, 4);
            MainWindow.m_CommonData.monitorData.FLAG = strData[0].Substring(10, 64);
            MainWindow.m_CommonData.monitorData.ETHER = strData[0].Substring(74, 16);
            MainWindow.m_CommonData.monitorData.MULTI = strData[0].Substring(90, 16);
            MainWindow.m_CommonData.monitorData.FREE = strData[0].Substring(106, 16);
            MainWindow.m_CommonData.monitorData.DATE = strData[0].Substring(122, 64);
            MainWindow.m_CommonData.monitorData.TP = strData[0].Substring(186, 64);
            MainWindow.m_CommonData.monitorData.EMERGENCY = strData[0].Substring(250, 1);
            MainWindow.m_CommonData.monitorData.RESET = strData[0].Substring(251, 1);
            MainWindow.m_CommonData.monitorData.TPDATE = strData[0].Substring(252, 8);
            int n;
            // Output counts come first in segment 1, four hex digits each. For example, n = 2
            // reads characters 8–11, and "00FF" gives 255.
            for (n = 0; n < Common.OUT_NUM; n++)
            {
                strRead = strData[1].Substring(n * 4, 4);
                MainWindow.m_CommonData.OUTMonitorIO[n].Count = Convert.ToInt32(strRead, 16);
            }
            // Flag counts 0–110 follow in segment 1 from character 64. The last one (n = 110) ends
            // at character 64 + 444 = 508.
            for (n = 0; n < 111; n++)
            {
                strRead = strData[1].Substring(n * 4 + 64, 4);
                MainWindow.m_CommonData.FLAGMonitorIO[n].Count = Convert.ToInt32(strRead, 16);

            }
            // Flag counts continue in segment 2 from character 0: entries 111–237, which is 127
            // entries over 508 characters. The split points 111 and 238 are fixed here, so
            // changing how many entries fit in a segment means moving them.
            int cnt = 111;
            int pos = 0;
            while (cnt < 238)
            {
                strRead = strData[2].Substring(pos * 4, 4);
                MainWindow.m_CommonData.FLAGMonitorIO[cnt].Count = Convert.ToInt32(strRead, 16);
                cnt++;
                pos++;
            }
            // The remaining flag counts, from 238 up to FLG_NUM − 1, start at character 0 of
            // segment 3.
            cnt = 238;
            pos = 0;
            while (cnt < Common.FLG_NUM)
            {
                strRead = strData[3].Substring(pos * 4, 4);
                MainWindow.m_CommonData.FLAGMonitorIO[cnt].Count = Convert.ToInt32(strRead, 16);
                cnt++;
                pos++;
            }
            // Output ON timers begin at character 72 of segment 3, right after the last flag
            // counts. Each raw value is divided by 10.0, so "0064" (100) becomes 10.0.
            for (n = 0; n < Common.OUT_NUM; n++)
            {
                strRead = strData[3].Substring(n * 4 + 72, 4);
                MainWindow.m_CommonData.OUTMonitorIO[n].ONTimer = Convert.ToInt32(strRead, 16) / 10.0;
            }
            // Flag ON timers 0–92 follow output ON timers in segment 3, starting at character 136.
            for (n = 0; n < 93; n++)
            {
                strRead = strData[3].Substring(n * 4 + 136, 4);
                MainWindow.m_CommonData.FLAGMonitorIO[n].ONTimer = Convert.ToInt32(strRead, 16) / 10.0;
            }
            // Flag ON timers 93–219 come from the start of segment 4.
            cnt = 93;
            pos = 0;
            while (cnt < 220)
            {
                strRead = strData[4].Substring(pos * 4, 4);
                MainWindow.m_CommonData.FLAGMonitorIO[cnt].ONTimer = Convert.ToInt32(strRead, 16) / 10.0;
                cnt++;
                pos++;
            }
            // Flag ON timers from 220 to the end come from the start of segment 5.
            cnt = 220;
            pos = 0;
            while (cnt < Common.FLG_NUM)
            {
                strRead = strData[5].Substring(pos * 4, 4);
                MainWindow.m_CommonData.FLAGMonitorIO[cnt].ONTimer = Convert.ToInt32(strRead, 16) / 10.0;
                cnt++;
                pos++;
            }
            // Output OFF timer 1 values follow in segment 5 from character 144, scaled by 1/10
            // like the ON timers.
            for (n = 0; n < Common.OUT_NUM; n++)
            {
                strRead = strData[5].Substring(n * 4 + 144, 4);
                MainWindow.m_CommonData.OUTMonitorIO[n].OFFTimer1 = Convert.ToInt32(strRead, 16) / 10.0;
            }
            // Flag OFF timer 1 values 0–74 start at character 208 of segment 5.
            for (n = 0; n < 75; n++)
            {
                strRead = strData[5].Substring(n * 4 + 208, 4);
                MainWindow.m_CommonData.FLAGMonitorIO[n].OFFTimer1 = Convert.ToInt32(strRead, 16) / 10.0;
            }
            // Flag OFF timer 1 values 75–201 fill segment 6 from its start.
            cnt = 75;
            pos = 0;
            while (cnt < 202)
            {
                strRead = strData[6].Substring(pos * 4, 4);
                MainWindow.m_CommonData.FLAGMonitorIO[cnt].OFFTimer1 = Convert.ToInt32(strRead, 16) / 10.0;
                cnt++;
                pos++;
            }
            // The remaining flag OFF timer 1 values start segment 7.
            cnt = 202;
            pos = 0;
            while (cnt < Common.FLG_NUM)
            {
                strRead = strData[7].Substring(pos * 4, 4);
                MainWindow.m_CommonData.FLAGMonitorIO[cnt].OFFTimer1 = Convert.ToInt32(strRead, 16) / 10.0;
                cnt++;
                pos++;
            }
            // Prints the raw hex of the first output OFF timer 2 to the console.
            Console.WriteLine(strData[7].Substring(216, 4));
            // Output OFF timer 2 values start at character 216 of segment 7.
            for (n = 0; n < Common.OUT_NUM; n++)
            {
                strRead = strData[7].Substring(n * 4 + 216, 4);
                MainWindow.m_CommonData.OUTMonitorIO[n].OFFTimer2 = Convert.ToInt32(strRead, 16) / 10.0;
            }
            // Flag OFF timer 2 values 0–56 start at character 280 of segment 7.
            for (n = 0; n < 57; n++)
            {
                strRead = strData[7].Substring(n * 4 + 280, 4);
                MainWindow.m_CommonData.FLAGMonitorIO[n].OFFTimer2 = Convert.ToInt32(strRead, 16) / 10.0;
            }
            // Flag OFF timer 2 values 57–183 come from segment 8.
            cnt = 57;
            pos = 0;
            while (cnt < 184)
            {
                strRead = strData[8].Substring(pos * 4, 4);
                MainWindow.m_CommonData.FLAGMonitorIO[cnt].OFFTimer2 = Convert.ToInt32(strRead, 16) / 10.0;
                cnt++;
                pos++;
            }
            // Flag OFF timer 2 values from 184 to the end start segment 9.
            cnt = 184;
            pos = 0;
            while (cnt < Common.FLG_NUM)
            {
                strRead = strData[9].Substring(pos * 4, 4);
                MainWindow.m_CommonData.FLAGMonitorIO[cnt].OFFTimer2 = Convert.ToInt32(strRead, 16) / 10.0;
                cnt++;
                pos++;
            }
            // Timer values use five hex digits instead of four. The largest, FFFFF (1048575),
            // becomes 104857.5 after the /10. The first 43 start at character 288 of segment 9.
            for (n = 0; n < 43; n++)
            {
                strRead = strData[9].Substring(n * 5 + 288, 5);
                MainWindow.m_CommonData.TimerMonitor[n].Timer = Convert.ToInt32(strRead, 16) / 10.0;
            }
            // Timers from 43 up to Tima_NUM − 1 come from the start of segment 10.
            cnt = 43;
            pos = 0;
            while (cnt < Common.Tima_NUM)
            {
                strRead = strData[10].Substring(pos * 5, 5);
                MainWindow.m_CommonData.TimerMonitor[cnt].Timer = Convert.ToInt32(strRead, 16) / 10.0;
                cnt++;
                pos++;
            }
            // Segment 21 holds one character per timer. Only "1" marks the timer as currently on;
            // any other character clears it.
            for (n = 0; n < Common.Tima_NUM; n++)
            {
                strRead = strData[21].Substring(n, 1);
                if(strRead == "1")
                {
                    MainWindow.m_CommonData.TimerMonitor[n].NowON_State = true;
                }
                else
                {
                    MainWindow.m_CommonData.TimerMonitor[n].NowON_State = false;
                }
                
            }
            // Counter values are five hex digits each in segment 10, starting at character 105
            // after the timer values stored there. They are not scaled.
            for (n = 0; n < Common.Counta_NUM; n++)
            {
                strRead = strData[10].Substring(n * 5+105, 5);
                MainWindow.m_CommonData.CountMonitor[n].Count = Convert.ToInt32(strRead, 16);
            }

            // Segment 11 holds one 250-character bitmap block per barcode set. When
            // Common.g_CTVer[0] is below 1.3, only set 0 is read, and the loop stops at the second
            // set.
            for (int i_2 = 0; i_2 < Common.g_Func_Barcode.CutDatas.Count; i_2++)
            {
                if (i_2 != 0 && 1.3 > Common.g_CTVer[0])
                {
                    break;
                }
                strRead = "";
                // 250 hex characters are 125 bytes, so one block covers up to 1000 barcode
                // numbers. Bits past Bar_NUM are not decoded.
                strRead += strData[11].Substring(250 * i_2, 250);
                i = 0;
                n = 0;
                StringBuilder resultText = new StringBuilder();
                for (pos = 0; pos < strRead.Length / 2; pos++)
                {
                    if (n < Common.Bar_NUM)
                    {
                        // Each hex pair is one byte. If the pair is not hex, TryParse leaves i at
                        // 0, so all eight of its barcodes read as off.
                        Int32.TryParse(strRead.Substring(pos * 2, 2), System.Globalization.NumberStyles.HexNumber, null, out i);
                        // ビットフィールド化
                        for (int j = 0; j < 8; j++)
                        {

                            // Shift binds tighter than &, so this tests bit j, lowest bit first.
                            // For example, a first byte "05" sets barcodes 1 and 3, and the list
                            // text becomes "1,3".
                            if (0 < (i & 1 << j))
                            {
                                barList[i_2][n] = true;
                                resultText.Append((n + 1).ToString() + ",");
                            }
                            else
                            {
                                barList[i_2][n] = false;
                            }
                            n++;
                        }
                    }
                }
                // Drops the trailing comma. An empty match list stays an empty string.
                if (resultText.Length > 0)
                {
                    resultText.Remove(resultText.Length - 1, 1);
                }
                // The matched numbers go into the readable list, and the raw hex block is kept
                // alongside it.
                MainWindow.m_CommonData.monitorData.Mutch_BarcodeData[i_2] = resultText.ToString();
                MainWindow.m_CommonData.monitorData.Barcode[i_2] = strRead;
            }
            strEdit = "";
            // Segments 12 and 19 each carry 500 characters. NUL padding is removed before both are
            // passed to DataIn_0MF, in that order.
            strEdit = strData[12].Substring(0, 500).Replace("\0", "");
            DataIn_0MF(strEdit);
            strEdit = strData[19].Substring(0, 500).Replace("\0", "");
            DataIn_0MF(strEdit);
            // Barcode string 0 is the first 50 characters of segment 16. Barcode string 1 comes
            // from segment 13 and is only read when Common.g_CTVer[0] is at least 1.3.
            MainWindow.m_CommonData.monitorData.BarcodeData[0] = strData[16].Substring(0, 50).Replace("\0", "");
            if (1.3<= Common.g_CTVer[0])
            {
                MainWindow.m_CommonData.monitorData.BarcodeData[1] = strData[13].Substring(0, 50).Replace("\0", ""); 
            }
            // Only the first 16 characters of segment 14 are used as the free text, with NULs
            // removed.
            MainWindow.m_CommonData.monitorData.FreeTextValue = strData[14].Substring(0, 16).Replace("\0","");
            
            //シリアル文字
            MainWindow.m_CommonData.monitorData.SerialYear = "20" + strData[16].Substring(50, 2);
            // The serial timestamp is two-digit pairs at characters 50–61 of segment 16. The year
            // pair is prefixed with "20", so "24" becomes "2024".
            MainWindow.m_CommonData.monitorData.SerialMonth = strData[16].Substring(52, 2);
            MainWindow.m_CommonData.monitorData.SerialDay = strData[16].Substring(54, 2);
            MainWindow.m_CommonData.monitorData.SerialHour = strData[16].Substring(56, 2);
            MainWindow.m_CommonData.monitorData.SerialMinutes = strData[16].Substring(58, 2);
            MainWindow.m_CommonData.monitorData.SerialSeconds = strData[16].Substring(60, 2);
            // Characters 62–111 are the sent serial data. Characters 112–161 are read both as the
            // received data (only when Common.g_CTVer[0] is below 1.2) and as SerialString. On
            // newer versions SerialReciveData is not assigned here and keeps whatever value it
            // already had.
            MainWindow.m_CommonData.monitorData.SerialSendData = strData[16].Substring(62, 50).Replace("\0", "");
            if (Common.g_CTVer[0] < 1.2)
            {
                MainWindow.m_CommonData.monitorData.SerialReciveData = strData[16].Substring(112, 50).Replace("\0", "");
            }
            // SerialNow is two hex digits from segment 20. It is used as a one-based serial
            // number, and 0 means no serial is selected (see the check near the end).
            MainWindow.m_CommonData.monitorData.SerialNow = Convert.ToInt32(strData[20].Substring(0, 2).Replace("\0", ""), 16);
            MainWindow.m_CommonData.monitorData.SerialString = strData[16].Substring(112, 50).Replace("\0", "");

            //シリアル数値
            MainWindow.m_CommonData.monitorData.SerialInteger = Convert.ToInt32(strData[16].Substring(163, 5).Replace("\0", ""), 16);
            // The serial integer and fraction parts are five hex digits each, at characters
            // 163–167 and 168–172. The sign character at 162 is applied later, when building the
            // trimming text.
            MainWindow.m_CommonData.monitorData.SerialDecimal = Convert.ToInt32(strData[16].Substring(168, 5), 16); 
            // The device index (two hex digits at 173) is only looked up when it falls inside
            // Machine_lst. It can be replaced below by a device name string when the segment is
            // long enough.
            if (Convert.ToInt32(strData[16].Substring(173, 2), 16) < Common.Machine_lst.Count)
            {
                MainWindow.m_CommonData.monitorData.SerialDevice = Common.Machine_lst[Convert.ToInt32(strData[16].Substring(173, 2), 16)].Name;
            }
            //Barcode通信成功
            MainWindow.m_CommonData.monitorData.BarcodeConnect = strData[16].Substring(175, 1);
               
            //シリアルconnect
            if (MainWindow.m_CommonData.monitorData.SerialConnect== "1")
            {
                // SerialConnect is not parsed from this reply. The flag takes its current value,
                // and it is reset to "0" after the log entry is written, so each "1" produces one
                // log entry.
                flag = true;
            }
            //時刻
            MainWindow.m_CommonData.ctData.Year = "20" + strData[16].Substring(177, 2);
            // The device clock is two-digit pairs at characters 177–188 of segment 16.
            MainWindow.m_CommonData.ctData.Month = strData[16].Substring(179, 2);
            MainWindow.m_CommonData.ctData.Day = strData[16].Substring(181, 2);
            MainWindow.m_CommonData.ctData.Hour = strData[16].Substring(183, 2);
            MainWindow.m_CommonData.ctData.Minutes = strData[16].Substring(185, 2);
            MainWindow.m_CommonData.ctData.Seconds = strData[16].Substring(187, 2);
            // The device time is formatted as "20YY-MM-DD hh:mm:ss", for example "2024-05-01
            // 09:30:00". It is shown next to the PC time taken on the following line.
            MainWindow.m_CommonData.CtTimeMonitorIO.Value = MainWindow.m_CommonData.ctData.Year + "-" + MainWindow.m_CommonData.ctData.Month + "-" + MainWindow.m_CommonData.ctData.Day + " " + MainWindow.m_CommonData.ctData.Hour + ":" + MainWindow.m_CommonData.ctData.Minutes + ":" + MainWindow.m_CommonData.ctData.Seconds;
            MainWindow.m_CommonData.CtTimeMonitorIO.Value_PC = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Status bits from one hex character at 189: bit 0 is timeout, bit 1 is mecha and bit
            // 3 is cut. All are applied to the monitor states further down.
            readValue = Convert.ToInt32(strData[16].Substring(189, 1), 16);
            // A segment longer than 192 characters carries a 20-character device name from 192.
            // This overrides the name picked from Machine_lst above.
            if(strData[16].Length > 192)
            {
                MainWindow.m_CommonData.monitorData.SerialDevice = strData[16].Substring(192,20).Replace("\0", "");
            }
            // If character 191 is missing or not hex, the exception is printed and all four
            // barcode status bits stay 0.
            int BarcodeOpen = 0;
            try
            {
                BarcodeOpen = Convert.ToInt32(strData[16].Substring(191, 1), 16);
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // The log status character (190) is only read when Common.g_CTVer[0] is at least 1.2.
            // Otherwise LogOpen stays 0, so its error flag and scan-clear-2 flag read as off.
            int LogOpen = 0;
            try
            {
                if (1.2 <= Common.g_CTVer[0])
                { LogOpen = Convert.ToInt32(strData[16].Substring(190, 1), 16); }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // Serial readings fill segments 17–22, up to 46 per segment and 11 characters each: a
            // sign character, five hex digits for the integer and five for the fraction in
            // 1/100000.
            i = 0;
            for (n = 17; n < 23; n++)
            {
                for (int j = 0; j < 46; j++)
                {
                    // Reading stops at 50 entries, or earlier when Serial_NUM entries have been
                    // filled.
                    if (i > 49)
                    {
                        break;
                    }
                    // Readings whose RecBaseData is 3 are text: only the serial in use (SerialNow)
                    // carries one, the received SerialString, shown as its value and match text.
                    if (Common.g_Func_Serial[i].RecBaseData != 3)
                    {
                        // For example, sign "1", "0000A" and "00032" give 10 + 50/100000 =
                        // 10.0005, and the display text "10" + D_DP + "00050".
                        MainWindow.m_CommonData.SerialMonitor[i].Value = Convert.ToInt32(strData[n].Substring(j * 11 + 1, 5), 16) + Convert.ToInt32(strData[n].Substring(j * 11 + 6, 5), 16) / 100000.0;
                        (Convert.ToInt32(strData[n].Substring(j * 11 + 6, 5), 16) / 100000.0).ToString();
                        MainWindow.m_CommonData.SerialMonitor[i].DisValue = Convert.ToInt32(strData[n].Substring(j * 11 + 1, 5), 16).ToString() + MainWindow.m_CommonData.D_DP + Convert.ToInt32(strData[n].Substring(j * 11 + 6, 5), 16).ToString("D5");
                        MainWindow.m_CommonData.SerialMonitor[i].ValueEna = true;
                        // Sign "1" keeps the positive value. Sign "2" negates it and switches the
                        // display to Value.ToString(). Sign "0" marks the reading as unavailable
                        // and shows "-". Any other character is treated as positive.
                        if (!(strData[n].Substring(j * 11, 1) == "1"))
                        {
                            //サインが負の場合
                            if (strData[n].Substring(j * 11, 1) == "2")
                            {
                                MainWindow.m_CommonData.SerialMonitor[i].Value = -MainWindow.m_CommonData.SerialMonitor[i].Value;
                                MainWindow.m_CommonData.SerialMonitor[i].DisValue = MainWindow.m_CommonData.SerialMonitor[i].Value.ToString();
                            }
                            else if (strData[n].Substring(j * 11, 1) == "0")
                            {
                                MainWindow.m_CommonData.SerialMonitor[i].ValueEna = false;
                                MainWindow.m_CommonData.SerialMonitor[i].DisValue = "-";
                            }
                        }
                    }
                    else if (i == MainWindow.m_CommonData.monitorData.SerialNow - 1)
                    {
                        MainWindow.m_CommonData.SerialMonitor[i].MatchText = MainWindow.m_CommonData.monitorData.SerialString;
                        MainWindow.m_CommonData.SerialMonitor[i].DisValue = (MainWindow.m_CommonData.monitorData.SerialString == "") ? "-" : MainWindow.m_CommonData.monitorData.SerialString;
                    }
                    
                    // The counter moves on for text-type entries too, so each entry stays aligned
                    // with its 11-character slot.
                    i++;
                    if (i == Common.Serial_NUM)
                    {
                        break;
                    }
                }

            }
            // Barcode texts are ten 50-character slots per segment in segments 23–25. NULs are
            // removed, and entries stop at BACODETEXT_NUM.
            i = 0;
            for( n = 23; n < 26; n++)
            {
                for (int j = 0; j < 10; j++)
                {
                    strEdit = strData[n].Substring(j * 50, 50);

                    if (strEdit.Contains("\0"))
                    {
                        strEdit = strEdit.Replace("\0", "");
                    }
                    // The cap is checked after slicing, so a reply shorter than the slot still
                    // throws even when the entry is over the cap.
                    if (i >= CommonData.BACODETEXT_NUM)
                    {
                        break;
                    }
                    MainWindow.m_CommonData.BarcodeTextMonitor[i].Letter = strEdit;
                    i++;
                }
            }
            //Writemaster
            i = 0;
            // The write-master texts live in a 27th segment (index 26). That segment is optional,
            // and without it the write-master monitor entries keep their previous text.
            if (strData.Count > 26)
            {
                for (int j = 0; j < 10; j++)
                {
                    strEdit = strData[26].Substring(j * 50, 50);
                    if (strEdit.Contains("\0"))
                    {
                        strEdit = strEdit.Replace("\0", "");
                    }
                    if (i >= CommonData.BARCODE_WRITE_NUM)
                    {
                        break;
                    }
                    MainWindow.m_CommonData.BarcodeMasterMonitor[i].Letter = strEdit;
                    i++;
                }
            }
            // RUN "0" gives an off IO state but sets Monitor_RunState to true. Any other character
            // gives the reverse. The raw character is also kept in IO_State_Run.
            if (MainWindow.m_CommonData.monitorData.RUN == "0")
            {
                MainWindow.m_CommonData.RUNMonitorIO.IO_State = false;
                MainWindow.m_CommonData.monitorData.Monitor_RunState = true;
                
            }
            else
            {
                MainWindow.m_CommonData.RUNMonitorIO.IO_State = true;
                MainWindow.m_CommonData.monitorData.Monitor_RunState = false;
            }
            MainWindow.m_CommonData.RUNMonitorIO.IO_State_Run = MainWindow.m_CommonData.monitorData.RUN;
            // For INIT, EMERGENCY and RESET, only "0" means off; any other character means on.
            if (MainWindow.m_CommonData.monitorData.INIT == "0")
            {
                MainWindow.m_CommonData.INITMonitorIO.IO_State = false;
            }
            else
            {
                MainWindow.m_CommonData.INITMonitorIO.IO_State = true;
            }

            if (MainWindow.m_CommonData.monitorData.EMERGENCY == "0")
            {
                MainWindow.m_CommonData.EMERGENCYMonitorIO.IO_State = false;
            }
            else
            {
                MainWindow.m_CommonData.EMERGENCYMonitorIO.IO_State = true;
            }
            if (MainWindow.m_CommonData.monitorData.RESET == "0")
            {
                MainWindow.m_CommonData.RESETMonitorIO.IO_State = false;
            }
            else
            {
                MainWindow.m_CommonData.RESETMonitorIO.IO_State = true;
            }

            // Each hex character expands to four states, lowest bit first. Walking the padded
            // binary string from index 3 down to 0 turns "6" ("0110") into off, on, on, off for
            // the next four inputs.
            i = 0;
            for (n = 0; n < CommonData.IN_NUM / 4; n++)
            {
                strEdit = MainWindow.m_CommonData.monitorData.IN.Substring(n, 1);
                strEdit = Convert.ToString(Convert.ToInt32(strEdit, 16), 2).PadLeft(4, '0');
                for (int j = 3; j >= 0; j--)
                {
                    if (strEdit.Substring(j, 1) == "0")
                    {
                        MainWindow.m_CommonData.INMonitorIO[i].IO_State = false;
                    }
                    else
                    {
                        MainWindow.m_CommonData.INMonitorIO[i].IO_State = true;
                    }
                    i++;
                }
            }
            i = 0;
            // Output, flag, ether, multi, free and date bits use the same expansion. The *_NUM / 4
            // counts set how many characters are read from each field.
            for (n = 0; n < CommonData.OUT_NUM / 4; n++)
            {
                strEdit = MainWindow.m_CommonData.monitorData.OUT.Substring(n, 1);
                strEdit = Convert.ToString(Convert.ToInt32(strEdit, 16), 2).PadLeft(4, '0');
                for (int j = 3; j>=0; j--)
                {
                    if (strEdit.Substring(j, 1) == "0")
                    {
                        MainWindow.m_CommonData.OUTMonitorIO[i].IO_State = false;
                    }
                    else
                    {
                        MainWindow.m_CommonData.OUTMonitorIO[i].IO_State = true;
                    }
                    i++;
                }
            }
            i = 0;
            for (n = 0; n < CommonData.FLAG_NUM / 4; n++)
            {
                strEdit = MainWindow.m_CommonData.monitorData.FLAG.Substring(n, 1);
                strEdit = Convert.ToString(Convert.ToInt32(strEdit, 16), 2).PadLeft(4, '0');
                for (int j = 3; j >= 0; j--)
                {
                    if (strEdit.Substring(j, 1) == "0")
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State = false;
                    }
                    else
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State = true;
                    }
                    i++;
                }
            }
            i = 0;
            for (n = 0; n < CommonData.ETHER_NUM / 4; n++)
            {
                strEdit = MainWindow.m_CommonData.monitorData.ETHER.Substring(n, 1);
                strEdit = Convert.ToString(Convert.ToInt32(strEdit, 16), 2).PadLeft(4, '0');
                for (int j = 3; j >= 0; j--)
                {
                    if (strEdit.Substring(j, 1) == "0")
                    {
                        MainWindow.m_CommonData.EtherMonitorIO[i].IO_State = false;
                    }
                    else
                    {
                        MainWindow.m_CommonData.EtherMonitorIO[i].IO_State = true;
                    }
                    i++;
                }
            }
            i = 0;
            for (n = 0; n < CommonData.MULTI_BIT_NUM / 4; n++)
            {
                strEdit = MainWindow.m_CommonData.monitorData.MULTI.Substring(n, 1);
                strEdit = Convert.ToString(Convert.ToInt32(strEdit, 16), 2).PadLeft(4, '0');
                for (int j = 3; j >= 0; j--)
                {
                    if (strEdit.Substring(j, 1) == "0")
                    {
                        MainWindow.m_CommonData.MultiMonitorIO[i].IO_State = false;
                    }
                    else
                    {
                        MainWindow.m_CommonData.MultiMonitorIO[i].IO_State = true;
                    }
                    i++;
                }
            }
            i = 0;
            for (n = 0; n < CommonData.FREE_NUM / 4; n++)
            {
                strEdit = MainWindow.m_CommonData.monitorData.FREE.Substring(n, 1);
                strEdit = Convert.ToString(Convert.ToInt32(strEdit, 16), 2).PadLeft(4, '0');
                for (int j = 3; j >= 0; j--)
                {
                    if (strEdit.Substring(j, 1) == "0")
                    {
                        MainWindow.m_CommonData.FreeMonitorIO[i].IO_State = false;
                    }
                    else
                    {
                        MainWindow.m_CommonData.FreeMonitorIO[i].IO_State = true;
                    }
                    i++;
                }
            }
            i = 0;
            for (n = 0; n < CommonData.JIKOKU_NUM / 4; n++)
            {
                strEdit = MainWindow.m_CommonData.monitorData.DATE.Substring(n, 1);
                strEdit = Convert.ToString(Convert.ToInt32(strEdit, 16), 2).PadLeft(4, '0');
                for (int j = 3; j >= 0; j--)
                {
                    if (strEdit.Substring(j, 1) == "0")
                    {
                        MainWindow.m_CommonData.DateMonitorIO[i].IO_State = false;
                    }
                    else
                    {
                        MainWindow.m_CommonData.DateMonitorIO[i].IO_State = true;
                    }
                    i++;
                }
            }
            // A bad TP field only prints the exception. TP entries not yet reached keep their
            // previous state, and the parsing after this block still runs.
            try
            {
                i = 0;
                for (n = 0; n < CommonData.TP_NUM / 4; n++)
                {
                    //TP
                    strEdit = MainWindow.m_CommonData.monitorData.TP.Substring(n, 1);
                    strEdit = Convert.ToString(Convert.ToInt32(strEdit, 16), 2).PadLeft(4, '0');
                    for (int j = 3; j >= 0; j--)
                    {
                        if (strEdit.Substring(j, 1) == "0")
                        {
                            MainWindow.m_CommonData.TPMonitorIO[i].IO_State = false;
                        }
                        else
                        {
                            MainWindow.m_CommonData.TPMonitorIO[i].IO_State = true;
                        }
                        i++;
                    }
                }
            }
            catch(Exception ex) { Console.WriteLine(ex.Message); }
            // The TP date bits are guarded the same way.
            try
            {
                i = 0;
                for (n = 0; n < CommonData.TPJIKOKU_NUM / 4; n++)
                {
                    //TP日付
                    strEdit = MainWindow.m_CommonData.monitorData.TPDATE.Substring(n, 1);
                    strEdit = Convert.ToString(Convert.ToInt32(strEdit, 16), 2).PadLeft(4, '0');
                    for (int j = 3; j >= 0; j--)
                    {
                        if (strEdit.Substring(j, 1) == "0")
                        {
                            MainWindow.m_CommonData.TPJikokuMonitorIO[i].IO_State = false;
                        }
                        else
                        {
                            MainWindow.m_CommonData.TPJikokuMonitorIO[i].IO_State = true;
                        }
                        i++;
                    }
                }
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
            // Log bit 1 drives the second scan-clear flag. Log bit 0 drives the log error flag.
            MainWindow.m_CommonData.SerialTimeoutMonitorIO.IO_State = Convert.ToBoolean(readValue & 1);
            MainWindow.m_CommonData.SerialMechaMonitorIO.IO_State = Convert.ToBoolean((readValue >> 1) & 1);
            MainWindow.m_CommonData.SerialCutMonitorIO.IO_State = Convert.ToBoolean((readValue >> 3) & 1);
            MainWindow.m_CommonData.BarcodeCutErrMonitorIO.IO_State = Convert.ToBoolean(BarcodeOpen & 1);
            MainWindow.m_CommonData.BarcodeScanClearMonitorIO.IO_State = Convert.ToBoolean((BarcodeOpen >> 1) & 1);
            MainWindow.m_CommonData.BarcodeScanClear2MonitorIO.IO_State = Convert.ToBoolean((LogOpen >> 1) & 1);
            MainWindow.m_CommonData.BarcodeWriteClearMonitorIO.IO_State = Convert.ToBoolean((BarcodeOpen >> 2) & 1);
            MainWindow.m_CommonData.BarcodeTextClearMonitorIO.IO_State = Convert.ToBoolean((BarcodeOpen >> 3) & 1);
            MainWindow.m_CommonData.LogErrMonitorIO.IO_State = Convert.ToBoolean(LogOpen & 1);
            // For each barcode set, this collects the registered barcode numbers whose data equals
            // that set's current barcode string. Only a non-empty list is sent to the barcode
            // window, and only if the window exists. Each later non-empty list replaces the
            // earlier one.
            for (int j = 0; j < Common.g_Func_Barcode.CutDatas.Count; j++)
            {
                System.Collections.ObjectModel.ObservableCollection<MonitorBarcodeWin.BarcodeList> tList = new System.Collections.ObjectModel.ObservableCollection<MonitorBarcodeWin.BarcodeList>();
                for (int i2 = 0; i2 < Common.Bar_NUM; i2++)
                {
                    if (MainWindow.m_CommonData.monitorData.BarcodeData[j] == Common.g_Func_Barcode.Data[i2].Barcode_Data)
                    {
                        tList.Add(new MonitorBarcodeWin.BarcodeList() { No = i2+1, Value = Common.g_Func_Barcode.Data[i2].Barcode_Data });
                    }
                }
                if (tList.Count != 0)
                {
                    if (MonitorBarcodeWin != null)
                    {
                        MonitorBarcodeWin.BarcodeList_Item = tList;
                    }
                }

            }
            // The trimming text is only rebuilt while a serial is selected. Numeric serials use
            // the sign character at 162: "0" shows "-", "2" adds a leading minus, and anything
            // else is positive. For example, integer 12 and fraction 345 give "12" + D_DP +
            // "00345". Text-type serials show SerialString, or "-" when it is empty.
            if (MainWindow.m_CommonData.monitorData.SerialNow != 0)
            {
                if(Common.g_Func_Serial[MainWindow.m_CommonData.monitorData.SerialNow-1].RecBaseData != 3)
                {
                    if (strData[16].Substring(162, 1) == "0")
                    {
                        MainWindow.m_CommonData.monitorData.SerialTrimmingData = "-";
                    }
                    else if (strData[16].Substring(162, 1) == "2")
                    {
                        MainWindow.m_CommonData.monitorData.SerialTrimmingData = "-" + MainWindow.m_CommonData.monitorData.SerialInteger.ToString() + MainWindow.m_CommonData.D_DP + MainWindow.m_CommonData.monitorData.SerialDecimal.ToString("D5");
                    }
                    else
                    {
                        MainWindow.m_CommonData.monitorData.SerialTrimmingData = MainWindow.m_CommonData.monitorData.SerialInteger.ToString() + MainWindow.m_CommonData.D_DP + MainWindow.m_CommonData.monitorData.SerialDecimal.ToString("D5");
                    }
                }
                else if(MainWindow.m_CommonData.monitorData.SerialString =="")
                {
                    MainWindow.m_CommonData.monitorData.SerialTrimmingData = "-";
                }
                else
                {
                    MainWindow.m_CommonData.monitorData.SerialTrimmingData = MainWindow.m_CommonData.monitorData.SerialString;
                }
            }
            //記録残す
            date = "";
            // The log entry is a bracketed "YYYY/MM/DD hh:mm:ss" line, then a send line (only in
            // serial mode index 0), then the received data.
            if (flag)
            {
                if (Common.g_Func_Serial_Set.Mode_index == 0)
                {
                    date = "【Send】:" + MainWindow.m_CommonData.monitorData.SerialSendData + "\n";
                }
                else
                {
                    date = "";
                }
                strEdit = "[" + MainWindow.m_CommonData.monitorData.SerialYear + "/" + MainWindow.m_CommonData.monitorData.SerialMonth + "/" + MainWindow.m_CommonData.monitorData.SerialDay + " " + MainWindow.m_CommonData.monitorData.SerialHour + ":" + MainWindow.m_CommonData.monitorData.SerialMinutes + ":" + MainWindow.m_CommonData.monitorData.SerialSeconds + "]\n" + date + "【Receive】:";
                strEdit += MainWindow.m_CommonData.monitorData.SerialReciveData;
                // Dispatcher.Invoke runs the list update on the serial window's UI thread and
                // waits for it to finish. The list is cleared once it holds more than 100 entries,
                // and new entries only scroll into view while the mouse is not over the list.
                MonitorSerialWin.Dispatcher.Invoke(new Action(() =>
                {
                    if (MonitorSerialWin.SerialLog_StackPanel.Items.Count > 100)
                    {
                        MonitorSerialWin.SerialLog_StackPanel.Items.Clear();
                    }
                    TextBox logBox = new TextBox();
                    logBox.IsReadOnly = true;
                    logBox.Text = strEdit;
                    MonitorSerialWin.SerialLog_StackPanel.Items.Add(logBox);
                    if (!MonitorSerialWin.SerialLog_StackPanel.IsMouseOver)
                    {
                        MonitorSerialWin.SerialLog_StackPanel.ScrollIntoView(logBox);
                    }
                }));
                // Clears the connect marker so the same reading is not logged again on the next
                // pass.
                MainWindow.m_CommonData.monitorData.SerialConnect = "0";
            }
            // 100件ごとの処理時間を計測する
            Stopwatch swStep = new Stopwatch();
            swStep.Start();
            // Evaluates the first ON condition of every output and then every flag. Indexes below
            // OUT_NUM are outputs, and the rest map to flag j − OUT_NUM. Each result is written
            // into the matching ON-condition monitor entry.
            for (int j = 0; j < CommonData.OUT_NUM + CommonData.FLAG_NUM; j++)
            {
                ProgramData pData = new ProgramData();
                MonitorIO pMonitorIO = new MonitorIO();
                if (j < CommonData.OUT_NUM)
                {
                    pData = MainWindow.m_CommonData.programOutData[j];
                    pMonitorIO = MainWindow.m_CommonData.OUTONConditionMonitorIO[j];
                }
                else
                {
                    pData = MainWindow.m_CommonData.programFlgData[j - CommonData.OUT_NUM];
                    pMonitorIO = MainWindow.m_CommonData.FLAGONConditionMonitorIO[j - CommonData.OUT_NUM];
                }
                if (pData.selItemOnItem1.nData.GetType().Name == "ValueData")
                {
                    // Serial sources are recognised by "SER" in the signal name, and strNo is a
                    // one-based serial number. Numbers above Serial_NUM are skipped. Text-type
                    // serials (RecBaseData 3) use the text comparison instead of the numeric one.
                    if (pData.selItemOnItem1.signalitem.strName.Contains("SER"))
                    {
                        if (Convert.ToInt32(pData.selItemOnItem1.signalitem.strNo) <= Common.Serial_NUM)
                        {
                            if (Common.g_Func_Serial[Convert.ToInt32(pData.selItemOnItem1.signalitem.strNo) - 1].RecBaseData != 3)
                            {
                                ValueCalculation(pData, pMonitorIO);
                            }
                            else
                            {
                                ValueCalculation_Text(pData, pMonitorIO);
                            }
                        }
                    }
                    else
                    {
                        ValueCalculation(pData, pMonitorIO);
                    }
                }
                if (pData.selItemOnItem1.nData.GetType().Name == "BarcodeData")
                {
                    bool hit = false;
                    BarcodeData barData = (BarcodeData)pData.selItemOnItem1.nData;
                    int setNo = pData.selItemOnItem1.nID;
                    // && binds tighter than ||. The state is forced off when Value1 is not a plain
                    // number, or when a range symbol is set and Value2 is not a plain number.
                    if (barData.Value1.Type != 0 || barData.Symbol != 0 && barData.Value2.Type != 0)
                    {
                        pMonitorIO.IO_State = false;
                    }
                    else
                    {
                        // Symbol 0 checks the single number in Value1. Otherwise the range runs
                        // from Value1 to Value2, swapped when reversed: Value1 5 and Value2 3
                        // check barcodes 3 to 5, which are barList indexes 2 to 4. The state is on
                        // when any of them was set by the bitmap parsed above.
                        int startNo = (int)barData.Value1.Value;
                        int endNo = 0;
                        if (barData.Symbol == 0)
                        {
                            endNo = (int)barData.Value1.Value;
                        }
                        else
                        {
                            endNo = (int)barData.Value2.Value;
                        }
                        if (startNo > endNo)
                        {
                            int tmp = startNo;
                            startNo = endNo;
                            endNo = tmp;
                        }
                        for (int k = startNo; k <= endNo; k++)
                        {
                            if (barList[setNo][k - 1])
                            {
                                hit = true;
                                break;
                            }
                        }
                        pMonitorIO.IO_State = hit;
                    }
                }
                // At every 100th entry (0, 100, 200 …) on versions 1.2 and later, Read_0MF is
                // called. If it fails, the method returns false at once, and the conditions not
                // yet reached keep their previous states. The step time is printed and the step
                // timer restarts.
                if (j % 100 == 0)
                {
                    if (1.2 <= Common.g_CTVer[0] && !Common.ctrlUsbDevice.Read_0MF())
                    {
                        flg = false;
                        return flg;
                    }
                    swStep.Stop();
                    Console.WriteLine("処理" + j.ToString() + " : " + swStep.ElapsedMilliseconds.ToString() + "ミリ秒");
                    swStep = new Stopwatch();
                    swStep.Start();
                }
            }
            // Prints the total time for the pass in milliseconds.
            Console.WriteLine("一周：" + sw.ElapsedMilliseconds.ToString());
            return flg;
        }
            #endregion
        #endregion
    }
}
