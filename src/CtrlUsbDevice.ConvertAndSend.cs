/*
 * Moves barcode, serial, clock, supply-voltage and run-state settings between the shared Common
 * settings objects and the connected device as ASCII command frames. It also provides helpers that
 * map tag codes to signal items and labels, and that wrap mixed ASCII/UTF-16 and multi-packet
 * transfers. Each Send_ method picks its source through Common.UpCont: the edited settings when
 * false, the *_Read copies when true. It packs fields as fixed-width hex or NUL-padded text after
 * a three-character command code, ends the frame with CR LF and hands it to
 * SendDataSingleRecieveAscii. Each Read_ method sends a request and slices the reply at fixed
 * offsets into the *_Read copies, so those offsets must match the widths the paired Send_ method
 * writes. A failed exchange makes the command methods return false at once, and entries handled
 * before it keep their updated values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Win32.SafeHandles;
using System.Security.Permissions;
using System.Security;
using System.Windows;
using System.Diagnostics;

namespace WelvaVia
{
    public partial class CtrlUsbDevice
    {
        #region 0EO:バーコード設定

        /// <summary>
        /// バーコード設定
        /// </summary>
        public Boolean Send_0EO()
        {
            bool bRtn = true;
            string szSend = "";
            string szRecive = "";
            Common.G_Func_Barcode temp = new Common.G_Func_Barcode();
            // When Common.UpCont is true the frame is built from g_Func_Barcode_Read, the copy
            // that Read_0EP fills; otherwise the edited g_Func_Barcode is sent.
            if (!Common.UpCont)
            {
                temp = Common.g_Func_Barcode;
            }
            else
            {
                temp = Common.g_Func_Barcode_Read;
            }
            // One frame is sent per cut entry, and the entry number is 1-based in two hex digits,
            // so the first frame starts "0EO01".
            for (int index = 0; index < temp.CutDatas.Count; index++)
            {
                szSend = "0EO" + (index + 1).ToString("X2");
                // Character offsets, which Read_0EP reads back: flag 5, start mode 6, ReadPosi 7
                // to 10, CountText NUL-padded to 10 at 11 to 20 with its length digit at 21,
                // CountIndex 22 to 23, end mode 24, ReadLength 25 to 28, EndChar 29 to 38 with
                // length at 39, KaigouCode 40, EndCode 41 to 50 with length at 51, Count_After 52,
                // timeout 53 to 56, tag kind, number and ON/OFF 57 to 63. PadRight only pads, so
                // "AB" becomes "AB" plus 8 NULs, then "2".
                szSend = szSend + temp.CutDatas[index].IsCut_Ene.ToString("X1") +
                    temp.CutDatas[index].Cut_Start_How.ToString("X1") +
                    temp.CutDatas[index].ReadPosi.ToString("X4") +
                    temp.CutDatas[index].CountText.PadRight(10, '\0') +
                    temp.CutDatas[index].CountText.Length.ToString("X1") +
                    temp.CutDatas[index].CountIndex.ToString("X2") +
                    temp.CutDatas[index].Cut_End_How.ToString() +
                    temp.CutDatas[index].ReadLength.ToString("X4") +
                    temp.CutDatas[index].EndChar.PadRight(10, '\0') +
                    temp.CutDatas[index].EndChar.Length.ToString("X1") +
                    temp.KaigouCode.ToString() +
                    temp.EndCode.PadRight(10, '\0') +
                    temp.EndCode.Length.ToString("X1") +
                    temp.CutDatas[index].Count_After.ToString("X1") +
                    ((int)temp.Barcode_Timeout).ToString("X4") +
                    temp.CutDatas[index].ClearData_ScanValue.Tag_Kind.ToString("X2") +
                    temp.CutDatas[index].ClearData_ScanValue.Tag_Num.ToString("X4") +
                    temp.CutDatas[index].ClearData_ScanValue.ONOFF_Num.ToString("X1"); 

                // CR LF terminates every command frame built in this file.
                szSend += "\r\n";

                // The first failed exchange returns false, and the cut entries after it are not
                // sent.
                if (!SendDataSingleRecieveAscii(szSend, 40, ref szRecive))
                {
                    bRtn = false;
                    return bRtn;
                }
            }
            return bRtn;
        }
        #endregion

        #region 0EP:バーコード読込
        /// <summary>
        /// バーコードRead
        /// </summary>
        public Boolean Read_0EP()
        {
            bool bRtn = true;
            string szSend = "";
            string szRecive = "";

            // Loops over the entries already present in g_Func_Barcode_Read.CutDatas, so that list
            // must be sized before the call; each request carries the same 1-based number that
            // Send_0EO uses.
            for (int index = 0; index < Common.g_Func_Barcode_Read.CutDatas.Count; index++)
            {
                szSend = "0EP" + (index + 1).ToString("X2");
                szSend += "\r\n";

                if (!SendDataSingleRecieveAscii(szSend, 40, ref szRecive))
                {
                    bRtn = false;
                    return bRtn;
                }

                // The reply starts with the five-character command and entry number, so the first
                // field is at 5. The length digits at 21, 39 and 51 are skipped, and the text
                // fields drop their NUL padding.
                Common.g_Func_Barcode_Read.CutDatas[index].IsCut_Ene = Convert.ToInt32(szRecive.Substring(5, 1), 16);
                Common.g_Func_Barcode_Read.CutDatas[index].Cut_Start_How = 
                    Convert.ToInt32(szRecive.Substring(6, 1), 16);
                Common.g_Func_Barcode_Read.CutDatas[index].ReadPosi =
                    Convert.ToInt32(szRecive.Substring(7, 4), 16);
                Common.g_Func_Barcode_Read.CutDatas[index].CountText = szRecive.Substring(11, 10).Replace("\0", "");
                Common.g_Func_Barcode_Read.CutDatas[index].CountIndex =
                    Convert.ToInt32(szRecive.Substring(22, 2), 16);
                // Cut_End_How goes out through plain ToString but is read back as hex, so the two
                // agree only while it stays in 0 to 9; the same holds for KaigouCode at offset 40.
                Common.g_Func_Barcode_Read.CutDatas[index].Cut_End_How =
                    Convert.ToInt32(szRecive.Substring(24, 1), 16);
                Common.g_Func_Barcode_Read.CutDatas[index].ReadLength =
                    Convert.ToInt32(szRecive.Substring(25, 4), 16);
                Common.g_Func_Barcode_Read.CutDatas[index].EndChar = szRecive.Substring(29, 10).Replace("\0", "");
                // KaigouCode, EndCode and Barcode_Timeout are shared by all cut entries, so each
                // reply overwrites them and the values from the last entry's reply are what
                // remain.
                Common.g_Func_Barcode_Read.KaigouCode = Convert.ToInt32(szRecive.Substring(40, 1), 16);
                Common.g_Func_Barcode_Read.EndCode = szRecive.Substring(41, 10).Replace("\0", "");
                Common.g_Func_Barcode_Read.CutDatas[index].Count_After =
                    Convert.ToInt32(szRecive.Substring(52, 1), 16);
                Common.g_Func_Barcode_Read.Barcode_Timeout =
                    Convert.ToInt32(szRecive.Substring(53, 4), 16);
                Common.g_Func_Barcode_Read.CutDatas[index].ClearData_ScanValue.Tag_Kind =
                    Convert.ToInt32(szRecive.Substring(57, 2), 16);
                Common.g_Func_Barcode_Read.CutDatas[index].ClearData_ScanValue.Tag_Num =
                    Convert.ToInt32(szRecive.Substring(59, 4), 16);
                Common.g_Func_Barcode_Read.CutDatas[index].ClearData_ScanValue.ONOFF_Num =
                    Convert.ToInt32(szRecive.Substring(63, 1), 16); 

                // The display label and the ON/OFF text are derived through Common.ctrlUsbDevice
                // from the codes just parsed; e.g. Tag_Kind 1 with Tag_Num 3 gives "IN3".
                Common.g_Func_Barcode_Read.CutDatas[index].ClearData_ScanValue.Signal =
                    Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode_Read.CutDatas[index].ClearData_ScanValue.Tag_Kind,
                                                     Common.g_Func_Barcode_Read.CutDatas[index].ClearData_ScanValue.Tag_Num);

                Common.g_Func_Barcode_Read.CutDatas[index].ClearData_ScanValue.ONOFF =
                    Common.ctrlUsbDevice.ONOFF_Swich( Common.g_Func_Barcode_Read.CutDatas[index].ClearData_ScanValue.ONOFF_Num);

                // Resolves the tag to a signal item; an out-of-range number or an unmapped kind
                // falls back to Common.item_shoki3.
                Common.g_Func_Barcode_Read.CutDatas[index].ClearData_ScanValue.item_class.signalitem =
                    SignalItem_Convert(Common.g_Func_Barcode_Read.CutDatas[index].ClearData_ScanValue.Tag_Kind, Common.g_Func_Barcode_Read.CutDatas[index].ClearData_ScanValue.Tag_Num);
            }
            return bRtn;
        }
        #endregion

        #region 0DL : シリアルタグ設定

        /// <summary>
        /// 0DL シリアルタグ記載
        /// </summary>
        public Boolean Send_0DL()
        {
            bool bRtn = true;
            string szSend = "";
            string szRecive = "";
            List<Common.G_Func_Serial> temp = new List<Common.G_Func_Serial>();

            // Same source choice as Send_0EO: the serial list read from the device when
            // Common.UpCont is true, the edited list otherwise.
            if (!Common.UpCont)
            {
                temp = Common.g_Func_Serial;
            }
            else
            {
                temp = Common.g_Func_Serial_Read;
            }

            szSend = "0DL";

            // All Common.Serial_NUM tags go in one frame at seven characters each (kind 2, number
            // 4, ON/OFF 1), so the selected list must hold at least Serial_NUM entries.
            for (int i = 0; i < Common.Serial_NUM; i++)
            {
                szSend = szSend + temp[i].ClearData_Data.Tag_Kind.ToString("X2") +
                    temp[i].ClearData_Data.Tag_Num.ToString("X4") +
                    temp[i].ClearData_Data.ONOFF_Num.ToString("X1");
            }

            szSend += "\r\n";
            if (!SendDataSingleRecieveAscii(szSend, 40, ref szRecive))
            {
                bRtn = false;
                return bRtn;
            }
            return bRtn;

        }

        /// <summary>
        /// 0DM シリアルタグRead
        /// </summary>
        public Boolean Read_0DM()
        {
            bool bRtn = true;
            string szSend = "";
            string szRecive = "";

            szSend = "0DM";

            szSend += "\r\n";
            if (!SendDataSingleRecieveAscii(szSend, 40, ref szRecive))
            {
                bRtn = false;
                return bRtn;
            }

            // Entry i sits at 3 + i * 7, matching Send_0DL; e.g. entry 2 has its kind at 17, its
            // number at 19 to 22 and its ON/OFF code at 23.
            for (int i = 0; i < Common.Serial_NUM; i++)
            {

                Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Kind =
                    Convert.ToInt32(szRecive.Substring(3 + i * 7, 2),16);
                Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Num =
                    Convert.ToInt32(szRecive.Substring(5 + i * 7, 4),16);
                Common.g_Func_Serial_Read[i].ClearData_Data.ONOFF_Num =
                    Convert.ToInt32(szRecive.Substring(9 + i * 7, 1),16);

                // Resolves each tag to its signal item the same way Read_0EP does, with
                // Common.item_shoki3 as the fallback.
                Common.g_Func_Serial_Read[i].ClearData_Data.item_class.signalitem =
                    SignalItem_Convert(Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Kind, 
                    Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Num);
            }
            return bRtn;
        }

        #endregion

        #region 0DN : シリアル読込設定

        /// <summary>
        /// 0DN
        /// </summary>
        public Boolean Send_0DN()
        {
            bool bRtn = true;
            string szSend = "";
            string szRecive = "";
            List<Common.G_Func_Serial> temp = new List<Common.G_Func_Serial>();

            if (!Common.UpCont)
            {
                temp = Common.g_Func_Serial;
            }
            else
            {
                temp = Common.g_Func_Serial_Read;
            }

            // Five entries go in each frame, so Serial_NUM / 5 frames are sent, numbered from 0
            // (the first is "0DN00"). Integer division leaves out entries past the last full group
            // of five; e.g. 23 entries give four frames covering 20.
            for (int index = 0; index < Common.Serial_NUM / 5; index++)
            {
                szSend = "0DN" + index.ToString("X2");

                for (int i = 0; i < 5; i++)
                {
                    // Each entry takes 39 characters: start mode 1, Clip_Start 4, CountText 10
                    // plus its length 1, CountIndex 2, end mode 1, Clip_End 4, EndChar 10 plus its
                    // length 1, RecNum 4, Count_After 1. Read_0DO slices replies with this same
                    // 39-character stride.
                    szSend = szSend + temp[i + index * 5].Cut_Start_How.ToString("X1") +
                        temp[i + index * 5].Clip_Start.ToString("X4") +
                        temp[i + index * 5].CountText.PadRight(10, '\0') +
                        temp[i + index * 5].CountText.Length.ToString("X1") +
                        temp[i + index * 5].CountIndex.ToString("X2") +
                        temp[i + index * 5].Cut_End_How.ToString("X1") +
                        temp[i + index * 5].Clip_End.ToString("X4") +
                        temp[i + index * 5].EndChar.PadRight(10, '\0') +
                        temp[i + index * 5].EndChar.Length.ToString("X1") +
                        temp[i + index * 5].RecNum.ToString("X4") +
                        temp[i + index * 5].Count_After.ToString("X1");
                }

                szSend += "\r\n";
                if (!SendDataSingleRecieveAscii(szSend, 40, ref szRecive))
                {
                    bRtn = false;
                    return bRtn;
                }
            }

            return bRtn;
        }

        /// <summary>
        /// 0DO
        /// </summary>
        public Boolean Read_0DO()
        {
            bool bRtn = true;
            string szSend = "";
            string szRecive = "";

            // Collects the 39-character entry strings from every reply, in order, before any of
            // them is parsed.
            List<string> temp = new List<string>();

            szSend = "0DO";
            szSend += "\r\n";

            // Asks for frames 0 to 9, which together hold at most 50 entries.
            for (int index = 0; index <= 9; index++)
            {
                szSend = "0DO" + index.ToString("X2") + "\r\n";

                if (!SendDataSingleRecieveAscii(szSend, 6, ref szRecive))
                {
                    bRtn = false;
                    return bRtn;
                }

                for (int i=0;i<5;i++)
                {
                    // Stops taking entries once Serial_NUM have been collected, so any further
                    // entries in a reply are ignored; the outer loop still requests all ten
                    // frames.
                    if (temp.Count == Common.Serial_NUM)
                    {
                        break;
                    }
                    // Entry i of a reply starts at 5 + i * 39, after the five-character command
                    // and frame number; e.g. the third entry covers 83 to 121.
                    temp.Add(szRecive.Substring(5 + i * 39, 39));
                }
            }

            for (int i = 0; i < Common.Serial_NUM; i++)
            {
                // Offsets within an entry follow Send_0DN's layout; positions 15 and 33 hold text
                // lengths and are not read.
                Common.g_Func_Serial_Read[i].Cut_Start_How = Convert.ToInt32(temp[i].Substring(0, 1), 16);
                Common.g_Func_Serial_Read[i].Clip_Start = Convert.ToInt32(temp[i].Substring(1, 4), 16);
                Common.g_Func_Serial_Read[i].CountText =  temp[i].Substring(5, 10).Replace("\0", "");
                Common.g_Func_Serial_Read[i].CountIndex = Convert.ToInt32(temp[i].Substring(16, 2), 16);
                Common.g_Func_Serial_Read[i].Cut_End_How = Convert.ToInt32(temp[i].Substring(18, 1), 16);
                Common.g_Func_Serial_Read[i].Clip_End = Convert.ToInt32(temp[i].Substring(19, 4), 16);
                Common.g_Func_Serial_Read[i].EndChar =  temp[i].Substring(23, 10).Replace("\0", "");
                Common.g_Func_Serial_Read[i].RecNum = Convert.ToInt32(temp[i].Substring(34, 4).Replace("\0", ""), 16);
                Common.g_Func_Serial_Read[i].Count_After = Convert.ToInt32(temp[i].Substring(38, 1), 16);
            }
            return bRtn;
        }
        #endregion

        #region 0DP : シリアル主設定

        /// <summary>
        /// 0DP シリアル主設定
        /// </summary>
        public Boolean Send_0DP()
        {
            bool bRtn = true;
            string szSend = "";
            string szRecive = "";

            Common.G_Func_Serial_Set temp = new Common.G_Func_Serial_Set();

            if (!Common.UpCont)
            {
                temp = Common.g_Func_Serial_Set;
            }
            else
            {
                temp = Common.g_Func_Serial_Set_Read;
            }

            szSend = "0DP";

            // After "0DP" come the mode as one hex digit at 3, the timeout as four hex digits at 4
            // to 7, the end-code enable at 8, EndCode NUL-padded to 10 at 9 to 18, and then its
            // length. The timeout is cast to int before formatting, so a fractional value is
            // truncated.
            szSend = szSend + temp.Mode_index.ToString("X1") +
                ((int)temp.Serial_Timeout).ToString("X4") + 
                temp.EndCode_Ene.ToString("X1") + 
                temp.EndCode.PadRight(10,'\0') +
                temp.EndCode.Length.ToString("X1");

            szSend += "\r\n";
            if (!SendDataSingleRecieveAscii(szSend, 40, ref szRecive))
            {
                bRtn = false;
                return bRtn;
            }
            return bRtn;
        }

        /// <summary>
        /// 0DQ シリアル主設定
        /// </summary>
        public Boolean Read_0DQ()
        {
            bool bRtn = true;
            string szSend = "";
            string szRecive = "";

            szSend = "0DQ";

            szSend += "\r\n";

            szSend = "0DQ\r\n";
            if (!SendDataSingleRecieveAscii(szSend, 6, ref szRecive))
            {
                bRtn = false;
                return bRtn;
            }

            // Reads the offsets Send_0DP writes. EndCode_Ene is parsed as decimal while the other
            // numbers are hex, and the length digit after EndCode is not read.
            Common.g_Func_Serial_Set_Read.Mode_index = Convert.ToInt32(szRecive.Substring(3, 1), 16);
            Common.g_Func_Serial_Set_Read.Serial_Timeout = Convert.ToInt32(szRecive.Substring(4, 4), 16);
            Common.g_Func_Serial_Set_Read.EndCode_Ene = Convert.ToInt32(szRecive.Substring(8, 1));
            Common.g_Func_Serial_Set_Read.EndCode = szRecive.Substring(9, 10).Replace("\0", "");

            return bRtn;
        }

        #endregion

        #region 0CG: 日時設定送信
        /// <summary>
        /// 0CG 日時設定送信
        /// </summary>
        public Boolean Send_0CG()
        {
            bool bRtn = true;
            string szSend = "";
            string szRecive = "";

            List<Common.G_Func_Clock> temp = new List<Common.G_Func_Clock>();

            if (!Common.UpCont)
            {
                temp = Common.g_Func_Clock;
            }
            else
            {
                temp = Common.g_Func_Clock_Read;
            }

            // index is the 1-based clock entry number and runs across all frames, so frame j
            // carries entries from j * (Clock_NUM / 8) + 1 onward.
            int index = 1;

            int yy = 0;
            int nowYoubi = 0;
            int hh = 0;
            int mm = 0;

            int dd = 0;

            DateTime nowDate = new DateTime();
            TimeSpan addDate = new TimeSpan();

            // Sends eight frames of Clock_NUM / 8 entries each; entries past 8 * (Clock_NUM / 8)
            // are not sent.
            for (int j = 0; j < 8; j++)
            {

                szSend = "0CG";

                for (int i = 0; i < Common.Clock_NUM / 8; i++)
                {

                    // Each entry is 15 characters: the number in 3 hex digits, then the two-digit
                    // year, month, day, hour and minute, then the weekday in 2 hex digits.
                    // Read_0CH reads these entries at 3 + i * 15.
                    szSend += index.ToString("X3");

                    // ONaccept is a duration in minutes split into days, hours and minutes; e.g.
                    // 1500 gives mm 0 and hh 25, then dd 1 and hh 1.
                    mm = temp[index - 1].ONaccept % 60;

                    hh = temp[index - 1].ONaccept / 60;
                    dd = hh / 24;
                    hh = hh % 24;

                    // The end time is the start date and time plus ONaccept, minus one minute.
                    // E.g. a 10:00 start with ONaccept 90 sends 11:29, and with 1500 it sends
                    // 10:59 on the following day.
                    nowDate = new DateTime(temp[index - 1].Calender_Data.Year, temp[index - 1].Calender_Data.Month, temp[index - 1].Calender_Data.Day,
                           temp[index - 1].HourMin_Data.Hour, temp[index - 1].HourMin_Data.Min, 0);
                    addDate = new TimeSpan(dd, hh, mm, 0);

                    nowDate = nowDate + addDate;

                    TimeSpan addMin = new TimeSpan(0,1, 0);

                    nowDate = nowDate.Subtract(addMin);

                    // Keeps the last two digits of the four-digit year.
                    yy = Convert.ToInt32(nowDate.Year.ToString().Substring(2, 2));
                    // DayOfWeek counts from Sunday as 0 through Saturday as 6.
                    nowYoubi = (int)nowDate.DayOfWeek;

                    szSend += yy.ToString("D2");
                    szSend += nowDate.Month.ToString("D2");
                    szSend += nowDate.Day.ToString("D2");
                    szSend += nowDate.Hour.ToString("D2");
                    szSend += nowDate.Minute.ToString("D2");
                    szSend += nowYoubi.ToString("X2");

                    index++;
                }

                szSend += "\r\n";
                if (!SendDataSingleRecieveAscii(szSend, 40, ref szRecive))
                {
                    bRtn = false;
                    return bRtn;
                }
            }
            return bRtn;
        }
        #endregion

        #region 0CH: 日時設定読込
        /// <summary>
        /// 0CH 日時設定読込
        /// </summary>
        public Boolean Read_0CH()
        {
            bool bRtn = true;
            string szSend = "";
            string szRecive = "";

            int intTemp = 0;
            int intYear = 0;
            int intDay = 0;

            int dd = 0;

            int sub_hh = 0;
            int sub_mm = 0;

            bool[] FlagArg = new bool[8];

            DateTime nowDate = new DateTime(); ;
            TimeSpan subDate = new TimeSpan();

            try
            {
                // Requests blocks 1 to 8 as one hex digit, matching the eight frames Send_0CG
                // writes.
                for (int index = 0; index < 8; index++)
                {
                    szSend = "0CH" + (index + 1).ToString("X1");
                    szSend += "\r\n";

                    if (!SendDataSingleRecieveAscii(szSend, 60, ref szRecive))
                    {
                        bRtn = false;
                        return bRtn;
                    }

                    for (int i = 0; i < Common.Clock_NUM / 8; i++)
                    {
                        // The 1-based entry number from the reply is converted to the list index
                        // and is then incremented for the next entry in the frame.
                        intTemp = Convert.ToInt32(szRecive.Substring(3 + i * 15, 3), 16) - 1;
                        // The year is the two received digits plus 2000; dd here holds the month
                        // field at offset 8, and intDay holds the day.
                        intYear = Convert.ToInt32(szRecive.Substring(6 + i * 15, 2)) + 2000;
                        dd = Convert.ToInt32(szRecive.Substring(8 + i * 15, 2));
                        intDay = Convert.ToInt32(szRecive.Substring(10 + i * 15, 2));

                        sub_hh = Convert.ToInt32(szRecive.Substring(12 + i * 15, 2));
                        sub_mm = Convert.ToInt32(szRecive.Substring(14 + i * 15, 2));

                        DateTime endTime = new DateTime(intYear, dd, intDay, sub_hh, sub_mm, 0).AddMinutes(1);
                        Common.g_Func_Clock_Read[intTemp].End_HourMin_Data.Hour = endTime.Hour;
                        // The stored end time is the received time plus one minute, undoing the minus
                        // one applied when sending. A minute of 59 rolls over to the next hour.
                        Common.g_Func_Clock_Read[intTemp].End_HourMin_Data.Min = endTime.Minute;

                        // The start date and time come from the entry already held in
                        // g_Func_Clock_Read, so they must be set before this read, or the rebuilt
                        // ONaccept is measured from the wrong start.
                        nowDate = new DateTime(Common.g_Func_Clock_Read[intTemp].Calender_Data.Year, 
                            Common.g_Func_Clock_Read[intTemp].Calender_Data.Month,
                            Common.g_Func_Clock_Read[intTemp].Calender_Data.Day,
                            Common.g_Func_Clock_Read[intTemp].HourMin_Data.Hour,
                            Common.g_Func_Clock_Read[intTemp].HourMin_Data.Min,
                            0);
                        // ONaccept is rebuilt as received end minus start plus one minute,
                        // reversing Send_0CG. E.g. a 10:00 start with 11:29 received gives 1:29,
                        // then 1:30, so 90. Days are folded into hours, so a 10:59 end on the next
                        // day gives 25 hours, which is 1500.
                        subDate = new DateTime(intYear, dd, intDay,sub_hh,sub_mm,0) - nowDate;

                        TimeSpan addMin = new TimeSpan(0, 1, 0);
                        subDate = subDate.Add(addMin);

                        sub_hh = subDate.Hours + (subDate.Days * 24);

                        Common.g_Func_Clock_Read[intTemp].ONaccept = subDate.Minutes + (sub_hh * 60);
                        intTemp++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse or date error ends the read and is written to the console. The
                // return value becomes false, and entries already processed keep their new values.
                Console.WriteLine(ex.Message);
                bRtn = false;
            }
            return bRtn;
        }
        #endregion

        #region 0RD 電源電圧チェック

        /// <summary>
        /// 0RD 電源電圧チェック読込
        /// </summary>
        public Boolean Read_0RD()
        {
            Boolean bRtn = true;
            string szSend = "";
            string szRecive = "";

            // When the first entry of Common.g_CTVer is below 1.3 the check is skipped and true is
            // returned without any exchange.
            if (Common.g_CTVer[0] < 1.3)
            {
                return bRtn;
            }
            szSend = "0RD\r\n";
            if (!this.SendDataSingleRecieveAscii(szSend, 60, ref szRecive))
            {
                bRtn = false;
                return bRtn;
            }

            // A "1" at offset 19 of the reply shows a warning text taken from the window's
            // resources and makes the result false; any other character passes.
            if (szRecive.Substring(19, 1) == "1")
            {
                Common.main.MessageBox_Ex_Window(0, 2, Common.main.FindResource("電源電圧が24Vではありません。コントローラの電源の確認してください。").ToString());
                bRtn = false; 
            }
            return bRtn;
        }
        #endregion

        #region メソッド：コンバータ

        /// <summary>
        /// SignalItemに数値を変換
        /// </summary>
        /// <returns>SignalItem_class</returns>
        public SignalItem SignalItem_Convert(int kind, int num)
        {
            // num arrives 1-based and is made 0-based to index the signal arrays; e.g. kind 2 with
            // num 5 returns signalOUT[4].
            num = num - 1;
            SignalItem tempClass = new SignalItem();
            tempClass = Common.item_shoki3;

            // Only numbers 1 to 256 are looked up; anything else, including 0, returns the
            // Common.item_shoki3 default.
            if ((num < 0) || (256 <= num))
            {
                return tempClass;
            }

            // Kinds 0, 11, 12 and 13, and any kind not listed here, keep the Common.item_shoki3
            // default.
            switch (kind)
            {
                case 0:
                    tempClass = Common.item_shoki3;
                    break;
                case 1:
                    tempClass = MainWindow.m_CommonData.signalIN[num];
                    break;
                case 2:
                    tempClass = MainWindow.m_CommonData.signalOUT[num];
                    break;
                case 3:
                    tempClass = MainWindow.m_CommonData.signalFLAG[num];
                    break;
                case 4:
                    tempClass = MainWindow.m_CommonData.signalETHER[num];
                    break;
                case 5:
                    tempClass = MainWindow.m_CommonData.signalTP[num];
                    break;
                case 6:
                    tempClass = MainWindow.m_CommonData.signalMulti[num];
                    break;
                case 7:
                    tempClass = MainWindow.m_CommonData.signalFREE[num];
                    break;
                case 8:
                    tempClass = MainWindow.m_CommonData.signalTIMER[num];
                    break;
                case 9:
                    tempClass = MainWindow.m_CommonData.signalCOUNTER[num];
                    break;
                case 10:
                    tempClass = MainWindow.m_CommonData.signalSERIAL[num];
                    break;
                case 14:
                    tempClass = MainWindow.m_CommonData.signalJIKOKU[num];
                    break;
                case 28:
                    tempClass = MainWindow.m_CommonData.signalTPJIKOKU[num];
                    break;

                case 11:
                    break;

                case 12:
                    break;

                case 13:
                    break;
            }
            return tempClass;

        }

        /// <summary>
        /// 種類と通し番号から、種類のCode名称に変換する
        /// </summary>
        public string Signal_Swich(int kind, int num)
        {
            // num is used as given, with no 1-based adjustment, so kind 2 with num 4 gives "OUT4".
            // Kinds without a case, such as 7 to 10, return an empty string, and the Multi, RUN
            // and INIT texts come from the window's MessageMake.
            string Name = "";

            switch (kind)
            {
                case 0:
                    Name = "-";
                    break;

                case 1:
                    Name = "IN" + num.ToString();
                    break;
                case 2:
                    Name = "OUT" + num.ToString();
                    break;
                case 3:
                    Name = "FLG" + num.ToString();
                    break;
                case 4:
                    Name = "Ether" + num.ToString();
                    break;
                case 5:
                    Name = "TP" + num.ToString();
                    break;
                case 6:
                    Name = Common.main.MessageMake("Multi").ToString() + num.ToString();
                    break;
                case 11:
                    Name = Common.main.MessageMake("RUN").ToString();
                    break;

                case 12:
                    Name = Common.main.MessageMake("INIT").ToString();
                    break;
            }
            return Name;

        }

        /// <summary>
        /// ONOFF変換
        /// </summary>
        public string ONOFF_Swich(int num)
        {
            // Codes other than 0, 1 and 2 return an empty string.
            string Name = "";

            switch (num)
            {
                case 0:
                    Name = "-";
                    break;
                case 1:
                    Name = "ON";
                    break;
                case 2:
                    Name = "OFF";
                    break;
            }
            return Name;

        }

        /// <summary>
        /// Multiに変換する
        /// </summary>
        public static string Multi_Change(Multi_select multi)
        {
            // Returns "1" when Func_multi_select_row_Rbtn1_Check is set and "0" otherwise.
            string temp = "";
            if (multi.Func_multi_select_row_Rbtn1_Check)
            {
                temp = "1";
            }
            else
            {
                temp = "0";
            }

            return temp;
        }



        /// <summary>
        /// チェックボックスに変換する
        /// </summary>
        public static string Multi_Change2(Multi_select multi)
        {
            // Returns "1" when Func_multi_select_row_Cbox1_Check is set and "0" otherwise.
            string temp = "";
            if (multi.Func_multi_select_row_Cbox1_Check)
            {
                temp = "1";
            }
            else
            {
                temp = "0";
            }

            return temp;
        }

        ///<summary>
        ///Boolに変換する
        /// </summary>
        public Boolean[] Multi_Change3(string a_hex,int num)
        {
            List<string> h = new List<string>();
            int SShikiRetu = 0;
            int Re = 1;

            // Up to 32 flags fit in one chunk. Above that, a_hex is split into Re chunks of 32
            // bits, with Re being num / 32 rounded up; e.g. num 40 gives Re 2.
            if (num > 32)
            {
                SShikiRetu = 32;

                if (num % 32 == 0)
                {
                    Re = num / 32;
                }
                else
                {
                    Re = num / 32;
                    Re++;
                }
            }
            else
            {
                SShikiRetu = num;
            }

            Boolean[] temp = new Boolean[num];

            for (int i = 0; i < Re; i++)
            {
                // Each chunk is an equal slice of a_hex, parsed as hex and written in binary,
                // left-padded with zeros to SShikiRetu digits. For eight hex digits,
                // Convert.ToInt32 reads a two's-complement value and Convert.ToString writes
                // negatives as 32 binary digits, so the top bit is kept.
                h.Add(Convert.ToString(Convert.ToInt32(a_hex.Substring(i * (a_hex.Length / Re), (a_hex.Length / Re)), 16), 2).PadLeft(SShikiRetu, '0'));
            }

            // Reading starts at the rightmost binary digit of the last chunk and moves left,
            // stepping to the previous chunk when one runs out, so result index 0 is the least
            // significant bit.
            int temp_num = (SShikiRetu - 1);
            int temp_Kai = 0;

            if (h.Count > 1)
            {
                temp_Kai = (h.Count - 1);
            }


            // E.g. a_hex "0005" with num 4: the value 5 becomes "101", padded to "0101", and is
            // read right to left as true, false, true, false.
            for (int i = 0; i < num; i++)
            {

                if (temp_num == -1)
                {
                    temp_num = (SShikiRetu - 1);
                    temp_Kai--;
                }
                if (h[temp_Kai].Substring(temp_num, 1) == "1")
                {

                    temp[i] = true;
                }
                else
                {

                    temp[i] = false;
                }
                temp_num--;
            }
            return temp;
        }

        /// <summary>
        /// バーコード設定の変換
        /// </summary>
        public int[] Change(string a_hex, int num)
        {
            List<string> h = new List<string>();
            int SShikiRetu = 0;
            int Re = 1;

            if (num > 32)
            {
                SShikiRetu = 32;
                // Re is num / 32 without rounding up, so above 32 only multiples of 32 give every
                // flag a chunk. E.g. num 64 gives two chunks, while num 40 gives one, and its 33rd
                // flag would index chunk -1 and throw.
                Re = num / 32;
            }
            else
            {
                SShikiRetu = num;
            }

            int[] temp = new int[num];

            for (int i = 0; i < Re; i++)
            {
                h.Add(Convert.ToString(Convert.ToInt32(a_hex.Substring(i * (a_hex.Length / Re), (a_hex.Length / Re)), 16), 2).PadLeft(SShikiRetu, '0'));
            }

            int temp_num = (SShikiRetu - 1);
            int temp_Kai = 0;

            if (h.Count > 1)
            {
                temp_Kai = (h.Count - 1);
            }

            for (int i = 0; i < num; i++)
            {

                if (temp_num == -1)
                {
                    temp_num = (SShikiRetu - 1);
                    temp_Kai--;
                }

                // Uses the same bit walk as Multi_Change3, but returns each binary digit as the
                // int 0 or 1.
                temp[i] = Convert.ToInt32(h[temp_Kai].Substring(temp_num, 1), 16);

                temp_num--;
            }
            return temp;
        }
        #endregion

        #region メソッド：Send
        /// <summary>
        ///  文字列をデバイス側へ送信して応答を受信する
        /// </summary>
        public bool SendDataSingleRecieveUni(string p_strSendTxt, int p_nReciveNum, ref string p_strReciveTxt)
        {
            bool bRet = false;
            // 受信データ格納領域
            byte[] byDataTemp = new byte[myWinUsbDevice.myDevInfo.receiveBufMaxSize];
            byte[] byDataTemp3;
            // 0HA frames use three encodings: the first 7 characters as ASCII, the text up to the
            // last two characters through myEncoderUni, and those last two as ASCII. E.g. a
            // 20-character string gives 7 ASCII characters, 11 converted ones and 2 more ASCII
            // characters.
            if (p_strSendTxt.Substring(0, 3) == "0HA")
            {
                byte[] bySend1 = myEncoderAscii.GetBytes(p_strSendTxt.Substring(0, 7));
                byte[] bySend2 = myEncoderUni.GetBytes(p_strSendTxt.Substring(7, p_strSendTxt.Length - 9));
                byte[] bySend3 = myEncoderAscii.GetBytes(p_strSendTxt.Substring(p_strSendTxt.Length - 2, 2));

                byte[] byData = new byte[bySend1.Length + bySend2.Length + bySend3.Length];

                System.Array.Copy(bySend1, 0, byData, 0, bySend1.Length);
                System.Array.Copy(bySend2, 0, byData, bySend1.Length, bySend2.Length);
                System.Array.Copy(bySend3, 0, byData, bySend1.Length + bySend2.Length, bySend3.Length);

                byDataTemp3 = byData;
            }
            else if (p_strSendTxt.Substring(0, 3) == "0DC")
            {
                // For 0DC, characters 0 to 25 go as ASCII and the next 60 through myEncoderUni;
                // nothing after character 85 is sent, including any trailing CR LF.
                byte[] bySend1 = myEncoderAscii.GetBytes(p_strSendTxt.Substring(0, 26));
                byte[] bySend2 = myEncoderUni.GetBytes(p_strSendTxt.Substring(26, 60));


                byte[] byData = new byte[bySend1.Length + bySend2.Length];

                System.Array.Copy(bySend1, 0, byData, 0, bySend1.Length);
                System.Array.Copy(bySend2, 0, byData, bySend1.Length, bySend2.Length);

                byDataTemp3 = byData;
            }

            else if (p_strSendTxt.Substring(0, 3) == "0IE")
            {
                // 0IE001 is built in a fixed 500-byte buffer: the 6-character header, ten
                // 24-character blocks of 8 ASCII characters followed by 16 through myEncoderUni,
                // then the final two characters. Bytes never written stay zero, and the whole 500
                // bytes are sent.
                if (p_strSendTxt.Substring(0, 6) == "0IE001")
                {
                    byte[] byData = new byte[500];

                    int nNum = 0;

                    byte[] bySend1 = myEncoderAscii.GetBytes(p_strSendTxt.Substring(0, 6));

                    System.Array.Copy(bySend1, 0, byData, nNum, bySend1.Length);
                    nNum += bySend1.Length;
                    for (int index = 0; index < 10; index++)
                    {
                        byte[] bySend2 = myEncoderAscii.GetBytes(p_strSendTxt.Substring(6 + index * 24, 8));
                        byte[] bySend3 = myEncoderUni.GetBytes(p_strSendTxt.Substring(14 + index * 24, 16));

                        System.Array.Copy(bySend2, 0, byData, nNum, bySend2.Length);
                        nNum += bySend2.Length;
                        System.Array.Copy(bySend3, 0, byData, nNum, bySend3.Length);
                        nNum += bySend3.Length;
                    }

                    byte[] bySend4 = myEncoderAscii.GetBytes(p_strSendTxt.Substring(p_strSendTxt.Length - 2, 2));
                    System.Array.Copy(bySend4, 0, byData, nNum, bySend4.Length);

                    byDataTemp3 = byData;
                }
                else
                {
                    // Other 0IE commands, like every command not matched above, go out as plain
                    // ASCII.
                    byDataTemp3 = myEncoderAscii.GetBytes(p_strSendTxt);
                }
            }
            else
            {
                byDataTemp3 = myEncoderAscii.GetBytes(p_strSendTxt);
            }
            // The reply lands in byDataTemp, which is sized to the device's receive buffer.
            bRet = SendDataSingleRecieve(byDataTemp3, p_nReciveNum, byDataTemp);
            int nLeng = 0;

            for (int index = 0; index < byDataTemp.Length; index++)
            {
                if (byDataTemp[index] == 13)
                {
                    break;
                }
                nLeng++;
            }
            // A failed exchange clears the reply text to an empty string.
            if (!bRet)
            {
                p_strReciveTxt = "";
            }

            return bRet;
        }
        /// <summary>
        ///  文字列をデバイス側へ送信して応答を受信する
        /// </summary>
        public bool SendDataSingleRecieveTitle(string p_strSendTxt, int p_nReciveNum, ref string p_strReciveTxt)
        {
            bool bRet = false;
            // 受信データ格納領域
            byte[] byDataTemp = new byte[myWinUsbDevice.myDevInfo.receiveBufMaxSize];
            byte[] byDataTemp3;
            // 0LC frames send the 3-character command as ASCII, the next 50 characters through
            // myEncoderUni and the last two characters as ASCII; any characters between position
            // 53 and those last two are not sent.
            if (p_strSendTxt.Substring(0, 3) == "0LC")
            {
                byte[] bySend1 = myEncoderAscii.GetBytes(p_strSendTxt.Substring(0, 3));
                byte[] bySend2 = myEncoderUni.GetBytes(p_strSendTxt.Substring(3, 50));
                byte[] bySend3 = myEncoderAscii.GetBytes(p_strSendTxt.Substring(p_strSendTxt.Length - 2, 2));

                byte[] byData = new byte[bySend1.Length + bySend2.Length + bySend3.Length];

                System.Array.Copy(bySend1, 0, byData, 0, bySend1.Length);
                System.Array.Copy(bySend2, 0, byData, bySend1.Length, bySend2.Length);
                System.Array.Copy(bySend3, 0, byData, bySend1.Length + bySend2.Length, bySend3.Length);

                byDataTemp3 = byData;
            }
            else
            {
                byDataTemp3 = myEncoderAscii.GetBytes(p_strSendTxt);
            }
            bRet = SendDataSingleRecieve(byDataTemp3, p_nReciveNum, byDataTemp);
            int nLeng = 0;

            for (int index = 0; index < byDataTemp.Length; index++)
            {
                if (byDataTemp[index] == 13)
                {
                    break;
                }
                nLeng++;
            }
            if (!bRet)
            {
                p_strReciveTxt = "";
            }

            return bRet;
        }
        /// <summary>
        /// 文字列をデバイス側へ送信して応答を受信する(0HB)
        /// </summary>
        public bool SendDataSingleRecieveAscii_Con(string p_strSendTxt, int p_nReciveNum, ref List<string> strReceiveAll)
        {
            bool bRet = false;
            // 受信データ格納領域
            byte[] byDataTemp = new byte[myWinUsbDevice.myDevInfo.receiveBufMaxSize];
            byte[] byDataTemp3;
            string strReceve = "";
            // The list is replaced on every call, so results never add to a list the caller
            // already holds.
            strReceiveAll = new List<string>();
            Console.WriteLine("送：" + p_strSendTxt);
            // ISO-8859-1 maps each byte to exactly one character, and it is used here to decode
            // 0DJ packets.
            Encoding _shiftjis = Encoding.GetEncoding("ISO-8859-1");
            byDataTemp3 = myEncoderAscii.GetBytes(p_strSendTxt);

            // The first exchange returns a header whose characters 3 to 5 give, in hex, how many
            // data packets follow; e.g. "00A" means ten.
            bRet = SendDataSingleRecieve(byDataTemp3, p_nReciveNum, byDataTemp);
            int nLeng = 0;

            for (int index = 0; index < byDataTemp.Length; index++)
            {
                if (byDataTemp[index] == 13)
                {
                    break;
                }
                nLeng++;
            }
            if (bRet)
            {
                strReceve = myEncoderAscii.GetString(byDataTemp);
            }
            else
            {
                strReceve = "";
            }

            // A failed first exchange returns false with an empty list.
            if (!bRet)
            {
                return bRet;
            }

            int PacketNum = Convert.ToInt32(strReceve.Substring(3, 3), 16);

            // A count of 0 fetches no packets and returns true with an empty list.
            for (int i = 0; i < PacketNum; i++)
            {
                // Progress moves from UnitEnd toward UnitEnd + UnitMax as packets arrive. E.g.
                // with UnitEnd 20, UnitMax 30 and 10 packets, it shows 20 + 0.5 * 30 = 35 before
                // packet 5.
                MainWindow.m_CommonData.Progress = MainWindow.m_CommonData.UnitEnd + (int)((double)((double)i / (double)PacketNum) * (double)MainWindow.m_CommonData.UnitMax);
                Console.WriteLine(":::" + (MainWindow.m_CommonData.UnitEnd + (int)((double)((double)i / (double)PacketNum) * (double)MainWindow.m_CommonData.UnitMax)).ToString());
                // Each packet is fetched with SendDataSingleRecieve_Con using the same request
                // bytes and the same buffer, so each decode sees the latest packet.
                bRet = SendDataSingleRecieve_Con(byDataTemp3, p_nReciveNum, byDataTemp);
                // A failed packet stops the loop and returns false, and the packets decoded so far
                // stay in strReceiveAll.
                if (!bRet)
                {
                    Console.WriteLine(DateTime.Now);
                    break;
                }
                // 0HB packets decode as UTF-16 through _0HB_analysis, 0DJ packets as ISO-8859-1
                // and all others as ASCII. Each decode covers the whole buffer, not just the bytes
                // up to a CR.
                if ((p_strSendTxt.Substring(0,3)) == "0HB")
                {
                    _0HB_analysis(byDataTemp, out strReceve);
                }  
                else if (p_strSendTxt.Substring(0,3) == "0DJ")
                {
                    strReceve = _shiftjis.GetString(byDataTemp);
                }
                else
                {
                    strReceve = myEncoderAscii.GetString(byDataTemp);
                }

      

                Console.WriteLine("受：" + strReceve);
                strReceiveAll.Add(strReceve);
            }


            return bRet;
        }

        /// <summary>
        /// 文字列をデバイス側へ送信して応答を受信する(0MA)
        /// </summary>
        public bool SendDataSingleRecieveAscii_Con_0MA(string p_strSendTxt, int p_nReciveNum, ref List<string> strReceiveAll)
        {
            bool bRet = false;
            // 受信データ格納領域
            byte[] byDataTemp = new byte[myWinUsbDevice.myDevInfo.receiveBufMaxSize];
            byte[] byDataTemp3;
            string strReceve = "";
            strReceiveAll = new List<string>();
            Console.WriteLine("送：" + p_strSendTxt);

            byDataTemp3 = myEncoderAscii.GetBytes(p_strSendTxt);

            bRet = SendDataSingleRecieve(byDataTemp3, p_nReciveNum, byDataTemp);

            int nLeng = 0;

            for (int index = 0; index < byDataTemp.Length; index++)
            {
                if (byDataTemp[index] == 13)
                {
                    break;
                }
                nLeng++;
            }
            if (bRet)
            {
                strReceve = myEncoderAscii.GetString(byDataTemp);
            }
            else
            {
                strReceve = "";
            }

            if (!bRet)
            {
                return bRet;
            }

            // The header gives the packet count in three hex digits at offset 3, as in
            // SendDataSingleRecieveAscii_Con.
            int PacketNum = Convert.ToInt32(strReceve.Substring(3, 3), 16);

            for (int i = 0; i < PacketNum; i++)
            {
                MainWindow.m_CommonData.Progress = MainWindow.m_CommonData.UnitEnd + (int)((double)((double)i / (double)PacketNum) * (double)MainWindow.m_CommonData.UnitMax);
                Console.WriteLine(":::" + (MainWindow.m_CommonData.UnitEnd + (int)((double)((double)i / (double)PacketNum) * (double)MainWindow.m_CommonData.UnitMax)).ToString());
              
                bRet = SendDataSingleRecieve_Con(byDataTemp3, p_nReciveNum, byDataTemp);
                if (!bRet)
                {
                    Console.WriteLine(DateTime.Now);
                    break;
                }

                // Packet index 16 mixes encodings: its first 192 bytes decode as ASCII, one
                // character per byte, and the next 40 bytes decode as UTF-16, adding 20
                // characters.
                if (i == 16)
                {
                    strReceve = myEncoderAscii.GetString(byDataTemp).Substring(0, 192);

                    string strReceve2 = "";

                    byte[] byDataTemp4 = new byte[40];
                    int index2 = 0;
                    for (int index = 0; index < byDataTemp4.Length; index++)
                    {
                        byDataTemp4[index] = byDataTemp[192 + index2];
                        index2++;
                    }

                    _0HB_analysis(byDataTemp4, out strReceve2);
                    strReceve = strReceve + strReceve2;
                }
                else if (i == 14)
                {
                    // Packet index 14 decodes entirely as UTF-16, and every packet other than 14
                    // and 16 decodes as ASCII.
                    string strMemo;
                    _0HB_analysis(byDataTemp, out strMemo);
                    strReceve = strMemo;
                }
                else
                {
                    strReceve = myEncoderAscii.GetString(byDataTemp);
                }
                // At packet indices 12 and 19 the sw2 stopwatch is stopped, its elapsed
                // milliseconds are logged and a new one is started, which times the stretch
                // between those points.
                if ((i == 12) || (i == 19))
                {
                    sw2.Stop();
                    Console.WriteLine("いましりたい時間 :" + sw2.ElapsedMilliseconds.ToString() + "ミリ秒");
                    sw2 = new Stopwatch();
                    sw2.Start();
                }
                strReceiveAll.Add(strReceve);
            }


            return bRet;
        }


        /// <summary>
        /// 0HB解析
        /// </summary>
        /// <param name="buffer">受信結果</param>
        /// <param name="strmemo">データ</param>
        private void _0HB_analysis(byte[] buffer, out string strmemo)
        {
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            UnicodeEncoding letterbyte = new UnicodeEncoding();


            // new UnicodeEncoding() is UTF-16 little-endian; the whole buffer is decoded, so zero
            // bytes past the data become NUL characters.
            strmemo = letterbyte.GetString(buffer);
        }
        /// <summary>
        /// 0DD解析
        /// </summary>
        /// <param name="buffer">受信結果</param>
        /// <param name="strReceve">データ</param>
        private void _0DD_analysis(byte[] buffer, out string strReceve)
        {

            string strtemp = "";

            string start = "";
            string shiftjis = "";
            string end = "";
            
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            UnicodeEncoding letterbyte = new UnicodeEncoding();

            byte[] buffer1 = buffer;

            byte[] buffer2 = new byte[7];
            byte[] buffer3 = new byte[472];
            byte[] buffer4 = new byte[2];

            // Splits the buffer into 7 ASCII bytes, 472 bytes decoded as UTF-16 (236 characters)
            // and 2 bytes from offset 472 decoded as ASCII; the buffer needs at least 479 bytes.
            System.Array.Copy(buffer1, 0, buffer2, 0, 7);
            System.Array.Copy(buffer1, 7, buffer3, 0, 472);
            System.Array.Copy(buffer1, 472, buffer4, 0, 2);

            start = asciiEncoding.GetString(buffer2);
            shiftjis = letterbyte.GetString(buffer3);
            end = asciiEncoding.GetString(buffer4);

            strtemp = start + shiftjis + end;

            strReceve = strtemp;
        }



        #endregion

        #region メソッド：動作確認

        /// <summary>
        /// 動作確認を行う
        /// </summary>
        /// <param name="p_bRun">動作中かどうか</param>
        /// <returns>成功したかどうか。falseの場合は通信失敗。</returns>
        public bool IsRun(out bool p_bRun, out int nState)
        {
            p_bRun = false;
            bool bRet = false;
            nState = 0;
            string strRetValue = "";
            string strSendValue = "0RR\r\n";

            // The 0RR reply carries the run state as one decimal digit at offset 3. Any value
            // above 0 counts as running and is also returned in nState, and a non-digit there
            // makes int.Parse throw.
            if (!SendDataSingleRecieveAscii(strSendValue, 7, ref strRetValue))
            {
                bRet = false;
                return bRet;
            }

            bRet = true;

            string str = strRetValue.Substring(3, 1);
            nState = int.Parse(str);

            if (nState > 0)
            {
                p_bRun = true ;
            }

            return bRet;
        }

        #endregion
    }
}
