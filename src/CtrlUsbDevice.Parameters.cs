/*
 * Exchanges parameter commands with a controller as ASCII lines ending in CR LF. Each Read_ method
 * sends a bare command, then parses fixed-position fields from the reply into
 * MainWindow.m_Comp_CommonData. Each Send_ method builds a command from MainWindow.m_CommonData or
 * MainWindow.m_Comp_CommonData, depending on Common.UpCont, and sends it. Read_0FB goes through
 * SendDataSingleRecieve_0FB and every other method through SendDataSingleRecieveAscii. Each method
 * returns false as soon as an exchange fails; a failing read writes nothing from that exchange.
 * The two IP-limit entries are ordered by address both when written and when read back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace WelvaVia
{
    public partial class CtrlUsbDevice
    {
        /// <summary>
        /// 初期設定情報１読み込み処理
        /// Get initial settings 1 read process
        /// </summary>
        public bool Read_0FB()
        {

            bool ret = true;
            string buf = "";
            string tmp = "";

            // Reply layout: characters 0–2 come before the fields, so parsing starts at index 3.
            // The reply holds a DHCP flag, then IP, port, mask and gateway as hex, a 20-character
            // name, a timeout flag, timeout seconds and the MAC address.
            buf = "0FB" + "\r\n";
            //　受信データ解析処理
            //Received data analysis processing
            if (!SendDataSingleRecieve_0FB(buf, 94, ref tmp))
            {
                // Returning before any parsing leaves the previously stored ether settings
                // unchanged when the exchange fails.
                ret = false; 
                return ret;
            }

            //基本設定

#region Basic settings

MainWindow.m_Comp_CommonData.etherData.DHCP = tmp.Substring(3, 1);

            // Only "0" and "1" set the two radio-style flags; any other character leaves DHCPAuto
            // and DHCPManual as they were.
            if (MainWindow.m_Comp_CommonData.etherData.DHCP == "0") //Fix
            {
                MainWindow.m_Comp_CommonData.etherData.DHCPAuto = true;
                MainWindow.m_Comp_CommonData.etherData.DHCPManual = false;
            }
            else if (MainWindow.m_Comp_CommonData.etherData.DHCP == "1") //Auto
            {
                MainWindow.m_Comp_CommonData.etherData.DHCPAuto = false;
                MainWindow.m_Comp_CommonData.etherData.DHCPManual = true;
            }

            // Each octet is two hex digits, so "C0" gives 192; a non-hex character makes
            // Convert.ToInt32 throw FormatException.
            MainWindow.m_Comp_CommonData.etherData.IpAdress1 = Convert.ToInt32(tmp.Substring(4, 2), 16);
            MainWindow.m_Comp_CommonData.etherData.IpAdress2 = Convert.ToInt32(tmp.Substring(6, 2), 16);
            MainWindow.m_Comp_CommonData.etherData.IpAdress3 = Convert.ToInt32(tmp.Substring(8, 2), 16);
            MainWindow.m_Comp_CommonData.etherData.IpAdress4 = Convert.ToInt32(tmp.Substring(10, 2), 16);

            // The port is four hex digits, covering 0 to 65535; for example "1F90" gives 8080.
            MainWindow.m_Comp_CommonData.etherData.Port = Convert.ToInt32(tmp.Substring(12, 4), 16); ;

            MainWindow.m_Comp_CommonData.etherData.SubnetMask1 = Convert.ToInt32(tmp.Substring(16, 2), 16);
            MainWindow.m_Comp_CommonData.etherData.SubnetMask2 = Convert.ToInt32(tmp.Substring(18, 2), 16);
            MainWindow.m_Comp_CommonData.etherData.SubnetMask3 = Convert.ToInt32(tmp.Substring(20, 2), 16);
            MainWindow.m_Comp_CommonData.etherData.SubnetMask4 = Convert.ToInt32(tmp.Substring(22, 2), 16);

            MainWindow.m_Comp_CommonData.etherData.DefaultGateway1 = Convert.ToInt32(tmp.Substring(24, 2), 16);
            MainWindow.m_Comp_CommonData.etherData.DefaultGateway2 = Convert.ToInt32(tmp.Substring(26, 2), 16);
            MainWindow.m_Comp_CommonData.etherData.DefaultGateway3 = Convert.ToInt32(tmp.Substring(28, 2), 16);
            MainWindow.m_Comp_CommonData.etherData.DefaultGateway4 = Convert.ToInt32(tmp.Substring(30, 2), 16);
            // The name field is fixed at 20 characters padded with NUL, and the padding is
            // stripped.
            MainWindow.m_Comp_CommonData.etherData.ControllerName = tmp.Substring(32, 20).Replace("\0", "");
            MainWindow.m_Comp_CommonData.etherData.Timeout = tmp.Substring(52, 1);

            if (MainWindow.m_Comp_CommonData.etherData.Timeout == "1")
            {
                MainWindow.m_Comp_CommonData.etherData.TimeoutOn = true;
                MainWindow.m_Comp_CommonData.etherData.TimeoutOff = false;
            }
            else if (MainWindow.m_Comp_CommonData.etherData.Timeout == "0")
            {
                MainWindow.m_Comp_CommonData.etherData.TimeoutOn = false;
                MainWindow.m_Comp_CommonData.etherData.TimeoutOff = true;
            }

            // Six hex digits of seconds, taken from index 53; index 59 is skipped before the MAC
            // field at 60. For example "00005A" is 90 s, which gives 1 min 30 s.
            Int32 Second = Convert.ToInt32(tmp.Substring(53, 6), 16);
            TimeSpan t = new TimeSpan(0, 0, Second);

            MainWindow.m_Comp_CommonData.etherData.Timeout_Min = t.Minutes;
            // A span of exactly "000E10" (3600 s) has Hours 1 and Minutes 0, so it is shown as 60
            // minutes. Any span whose hour part is 1 gets 60 minutes while its seconds are still
            // kept.
            if (t.Hours == 1)
            {
                MainWindow.m_Comp_CommonData.etherData.Timeout_Min = 60;
            }
            MainWindow.m_Comp_CommonData.etherData.Timeout_Sec = t.Seconds;
            // MAC octets stay as two-character hex text instead of being converted to numbers.
            MainWindow.m_Comp_CommonData.etherData.MACAddress1 = tmp.Substring(60, 2);
            MainWindow.m_Comp_CommonData.etherData.MACAddress2 = tmp.Substring(62, 2);
            MainWindow.m_Comp_CommonData.etherData.MACAddress3 = tmp.Substring(64, 2);
            MainWindow.m_Comp_CommonData.etherData.MACAddress4 = tmp.Substring(66, 2);
            MainWindow.m_Comp_CommonData.etherData.MACAddress5 = tmp.Substring(68, 2);
            MainWindow.m_Comp_CommonData.etherData.MACAddress6 = tmp.Substring(70, 2);
#endregion

            return ret;

        }


        /// <summary>
        /// IP制限設定情報書き込み処理
        /// Write IP restriction setting information
        /// </summary>
        public bool Send_0FD()
        {

            bool ret = true;
            string buf = "";
            string tmp = "";
            // The new instance is always replaced. Common.UpCont decides whether the edited data
            // (m_CommonData) or the data read from the controller (m_Comp_CommonData) is written.
            CommonData s_cmd = new CommonData();
            if (Common.UpCont == false)
            {
                s_cmd = MainWindow.m_CommonData;
            }
            else
            {
                s_cmd = MainWindow.m_Comp_CommonData;
            }

            // Enable and mode are each sent as one hex digit, so values from 0 to 15 keep the
            // layout the reader expects at indexes 3 and 4.
            buf = "0FD" + s_cmd.etherData.IpLimit_Ene.ToString("X1") + s_cmd.etherData.IpLimit_Mode.ToString("X1");

            
            string LimitIP_Ip1 = "" + s_cmd.etherData.IpLimit[0].Ip1.ToString("D3") + "" + s_cmd.etherData.IpLimit[0].Ip2.ToString("D3") + "" + s_cmd.etherData.IpLimit[0].Ip3.ToString("D3") + "" + s_cmd.etherData.IpLimit[0].Ip4.ToString("D3") + "";
            string LimitIP_Ip2 = "" + s_cmd.etherData.IpLimit[1].Ip1.ToString("D3") + "" + s_cmd.etherData.IpLimit[1].Ip2.ToString("D3") + "" + s_cmd.etherData.IpLimit[1].Ip3.ToString("D3") + "" + s_cmd.etherData.IpLimit[1].Ip4.ToString("D3") + "";
            int IP_ChengeFlg;
            // The lower address is sent first. If the first is lower, slot 0 goes first;
            // otherwise, including when they are equal, slot 1 goes first.
            if (System.Convert.ToInt64(LimitIP_Ip1) < System.Convert.ToInt64(LimitIP_Ip2))
            {
                IP_ChengeFlg = 0;
            }
            else
            {
                IP_ChengeFlg = 1;
            }

            // The flag flips between 0 and 1 on each pass, so the two limit entries go out as
            // lower then higher.
            for (int Index = 0; Index < s_cmd.etherData.IpLimit.Count; Index++)
            {


                buf += s_cmd.etherData.IpLimit[IP_ChengeFlg].Ip1.ToString("X2");
                buf += s_cmd.etherData.IpLimit[IP_ChengeFlg].Ip2.ToString("X2");
                buf += s_cmd.etherData.IpLimit[IP_ChengeFlg].Ip3.ToString("X2");
                buf += s_cmd.etherData.IpLimit[IP_ChengeFlg].Ip4.ToString("X2");
                if (IP_ChengeFlg == 0)
                {
                    IP_ChengeFlg++;
                }
                else
                {
                    IP_ChengeFlg--;
                }
            }




            // Scope entries follow in list order, 8 hex characters each; Read_0FE expects them to
            // start at index 21.
            for (int Index = 0; Index < s_cmd.etherData.IpScope.Count; Index++)
            {
                buf += s_cmd.etherData.IpScope[Index].Ip1.ToString("X2");
                buf += s_cmd.etherData.IpScope[Index].Ip2.ToString("X2");
                buf += s_cmd.etherData.IpScope[Index].Ip3.ToString("X2");
                buf += s_cmd.etherData.IpScope[Index].Ip4.ToString("X2");
            }

            // The command is terminated with CR LF here and in every other method of this class.
            buf += "\r\n";

            if (!SendDataSingleRecieveAscii(buf, 60, ref tmp))
            {
                ret = false;
                return ret;
            }
            return ret;

        }

        /// <summary>
        /// IP制限設定情報１読み込み処理
        /// IP limit setting information 1 read process
        /// </summary>
        public bool Read_0FE()
        {
            //コマンド	:0FE	データ数	：0
            //Command: 0FE Data count: 0

            bool ret = true;
            string buf = "";
            string tmp = "";

            // Reply: index 3 is enable, 4 is mode, 5–20 are two 8-character limit addresses and
            // scope entries start at 21.
            buf = "0FE" + "\r\n";
            //　受信データ解析処理
            //Received data analysis processing
            if (!SendDataSingleRecieveAscii(buf, 94, ref tmp))
            {
                ret = false;
                return ret;
            }

#region Basic settings




            MainWindow.m_Comp_CommonData.etherData.IpLimit_Ene = Convert.ToInt32(tmp.Substring(3, 1),16);
            MainWindow.m_Comp_CommonData.etherData.IpLimit_Mode = Convert.ToInt32(tmp.Substring(4, 1),16);



            // The two received limit addresses are compared as 12-digit decimals, in the same way
            // as in Send_0FD.
            int IP_ChengeFlg=0;
            string Ip_Tmp1 = "" + Convert.ToInt32(tmp.Substring(5, 2), 16).ToString("D3") + "" + Convert.ToInt32(tmp.Substring(7, 2), 16).ToString("D3") + "" + Convert.ToInt32(tmp.Substring(9, 2), 16).ToString("D3") + "" + Convert.ToInt32(tmp.Substring(11, 2), 16).ToString("D3") + "";
            string Ip_Tmp2 = "" + Convert.ToInt32(tmp.Substring(13, 2), 16).ToString("D3") + "" + Convert.ToInt32(tmp.Substring(15, 2), 16).ToString("D3") + "" + Convert.ToInt32(tmp.Substring(17, 2), 16).ToString("D3") + "" + Convert.ToInt32(tmp.Substring(19, 2), 16).ToString("D3") + "";
            if (System.Convert.ToInt64(Ip_Tmp1) < System.Convert.ToInt64(Ip_Tmp2))
            {
                IP_ChengeFlg = 0;
            }
            else
            {
                IP_ChengeFlg = 1;
            }

            // The first received address goes to slot IP_ChengeFlg and the second to the other
            // slot. Slot 0 therefore always holds the lower address, or the second one when the
            // two are equal.
            for (int Index = 0; Index < MainWindow.m_Comp_CommonData.etherData.IpLimit.Count; Index++)
            {
                MainWindow.m_Comp_CommonData.etherData.IpLimit[IP_ChengeFlg].Ip1 = Convert.ToInt32(tmp.Substring(5+(Index*8), 2), 16);
                MainWindow.m_Comp_CommonData.etherData.IpLimit[IP_ChengeFlg].Ip2 = Convert.ToInt32(tmp.Substring(7+(Index*8) , 2), 16);
                MainWindow.m_Comp_CommonData.etherData.IpLimit[IP_ChengeFlg].Ip3 = Convert.ToInt32(tmp.Substring(9+(Index*8) , 2), 16);
                MainWindow.m_Comp_CommonData.etherData.IpLimit[IP_ChengeFlg].Ip4 = Convert.ToInt32(tmp.Substring(11+(Index*8) , 2), 16);
                if (IP_ChengeFlg == 0)
                {
                    IP_ChengeFlg++;
                }
                else
                {
                    IP_ChengeFlg--;
                }
            }

            // Each scope entry sits 8 characters after the previous one, starting at 21.
            for (int Index = 0; Index < MainWindow.m_Comp_CommonData.etherData.IpScope.Count; Index++)
            {
                MainWindow.m_Comp_CommonData.etherData.IpScope[Index].Ip1 = Convert.ToInt32(tmp.Substring(21+(Index*8), 2), 16);
                MainWindow.m_Comp_CommonData.etherData.IpScope[Index].Ip2 = Convert.ToInt32(tmp.Substring(23+(Index*8), 2), 16);
                MainWindow.m_Comp_CommonData.etherData.IpScope[Index].Ip3 = Convert.ToInt32(tmp.Substring(25+(Index*8), 2), 16);
                MainWindow.m_Comp_CommonData.etherData.IpScope[Index].Ip4 = Convert.ToInt32(tmp.Substring(27+(Index*8), 2), 16);

            }

            #endregion

            return ret;

        }


        /// <summary>
        /// プロジェクト名称設定情報読み込み処理
        /// Read project name setting information
        /// </summary>
        public bool Read_0LD()
        {

            bool ret = true;
            string buf = "";
            string tmp = "";

            // Unlike the other reads, this result is not sliced by index.
            buf = "0LD" + "\r\n";
            //　受信データ解析処理
            //Received data analysis processing
            if (!SendDataSingleRecieveAscii(buf, 104, ref tmp))
            {
                ret = false; 
                return ret;
            }


            #region Basic settings



            // SendDataSingleRecieveAscii already skips the echoed command prefix for 0LD, so tmp is
            // the name alone and is stored with only the NUL padding removed.
            MainWindow.m_Comp_CommonData.etherData.ProjectName = tmp.Replace("\0", "");

            #endregion

            return ret;

         }

        /// <summary>
        /// 運用状態設定情報書き込み処理
        /// Operational state setting information write process
        /// </summary>
        public bool Send_0CA()
        {


            bool ret = true;
            string buf = "";
            string tmp = "";
            // The source object is chosen by Common.UpCont, as in Send_0FD.
            CommonData s_cmd = new CommonData();
            if (Common.UpCont == false)
            {
                s_cmd = MainWindow.m_CommonData;
            }
            else
            {
                s_cmd = MainWindow.m_Comp_CommonData;
            }
            string tmp_year =s_cmd.ctData.Year;
            // Only the last two year digits are sent, so Year must have at least two characters or
            // Substring throws.
            string tmp_year1=tmp_year.Substring(tmp_year.Length-2);
            string tmp_mon = s_cmd.ctData.Month;
            string tmp_day = s_cmd.ctData.Day;
            
            // Padding keeps every time field at two digits on the wire; for example month "3" is
            // sent as "03".
            tmp_year = tmp_year.PadLeft(4,'0');
            tmp_mon = tmp_mon.PadLeft(2, '0');
            tmp_day = tmp_day.PadLeft(2, '0');

            string tmp_hour = s_cmd.ctData.Hour;
            string tmp_min = s_cmd.ctData.Minutes;
            string tmp_sec = s_cmd.ctData.Seconds;
            tmp_hour = tmp_hour.PadLeft(2, '0');
            tmp_min = tmp_min.PadLeft(2, '0');
            tmp_sec = tmp_sec.PadLeft(2, '0');
            
            // The full year is used only to compute the weekday. An invalid date throws
            // ArgumentOutOfRangeException, and non-numeric text throws FormatException.
            DateTime dt = new DateTime(Convert.ToInt16(tmp_year), Convert.ToInt16(tmp_mon), Convert.ToInt16(tmp_day));
            
            DayOfWeek wk = dt.DayOfWeek;

            // DayOfWeek counts from Sunday as 0, so WeekLabel is indexed that way. The label is
            // also written back into the shared data.
            s_cmd.ctData.Week = s_cmd.ctData.WeekLabel[(int)wk];


            // Layout: two-digit year, month, day, weekday label, hour, minute and second.
            buf = "0CA";
            buf = buf + tmp_year1 + tmp_mon + tmp_day + s_cmd.ctData.Week + tmp_hour + tmp_min + tmp_sec;


            buf += "\r\n";

            if (!SendDataSingleRecieveAscii(buf, 60, ref tmp))
            {
                ret = false;
                return ret;
            }

          
            return ret;
        }


        /// <summary>
        /// 運用状態設定情報読み込み処理
        /// Operational state setting information reading process
        /// </summary>
        public bool Read_0CB()
        {

            bool ret = true;
            string buf = "";
            string tmp = "";
            buf = "0CB" + "\r\n";
            // Reply: fields of two characters each from index 3, in the order year, month, day,
            // weekday, hour, minute and second.
            if (!SendDataSingleRecieveAscii(buf, 16, ref tmp))
            {
                ret = false;
                return ret;
            }

            // The century is fixed to "20", because the controller sends only two year digits.
            MainWindow.m_Comp_CommonData.ctData.Year = "20"+tmp.Substring(3, 2);
            MainWindow.m_Comp_CommonData.ctData.Month = tmp.Substring(5, 2);
            MainWindow.m_Comp_CommonData.ctData.Day = tmp.Substring(7, 2);
            MainWindow.m_Comp_CommonData.ctData.Week = tmp.Substring(9, 2);
            MainWindow.m_Comp_CommonData.ctData.Hour = tmp.Substring(11, 2);
            MainWindow.m_Comp_CommonData.ctData.Minutes = tmp.Substring(13, 2);
            MainWindow.m_Comp_CommonData.ctData.Seconds = tmp.Substring(15, 2);

            // CTDate joins date and time with two spaces, for display.
            MainWindow.m_Comp_CommonData.ctData.CTDate = MainWindow.m_Comp_CommonData.ctData.Year + "-" + MainWindow.m_Comp_CommonData.ctData.Month + "-" + MainWindow.m_Comp_CommonData.ctData.Day + "  " + MainWindow.m_Comp_CommonData.ctData.Hour + ":" + MainWindow.m_Comp_CommonData.ctData.Minutes + ":" + MainWindow.m_Comp_CommonData.ctData.Seconds;


            return ret;
        }


        /// <summary>
        /// 補正設定情報書き込み処理
        /// Correction setting information write processing
        /// </summary>
        public bool Send_0CI(int read_value)
        {


            bool ret = true;
            string buf = "";
            string tmp = "";
            CommonData s_cmd = new CommonData();
            if (Common.UpCont == false)
            {
                s_cmd = MainWindow.m_CommonData;
            }
            else
            {
                s_cmd = MainWindow.m_Comp_CommonData;
            }
            String tmpdata = "";
            double tmp1 = 0;

            double original;
            // The value and mode are always read from m_CommonData, whatever Common.UpCont says.
            // If parsing fails, the value is treated as 0.
            if (Ex_France.TryParseFloat(MainWindow.m_CommonData.ctData.Correction_Value, out original))
            tmp1 = original;

            // The user value is scaled by 11.5/3 into controller steps, and negated when
            // Correction_Mode is 0. Read_0CJ applies the reverse scaling.
            tmp1 = tmp1 * 11.5d;
            tmp1 = tmp1 / 3d;
            if (MainWindow.m_CommonData.ctData.Correction_Mode == 0)
            {
                tmp1 = tmp1 * -1;

            }
            // read_value is added as an offset in steps. Math.Round uses banker's rounding, so 2.5
            // rounds to 2.
            tmp1 = tmp1 + read_value;
            tmp1 = Math.Round(tmp1, 0);
            // Passing through byte and then sbyte makes the rounded step a signed value from -128
            // to 127 before clamping.
            byte txt = (byte)tmp1;
            tmpdata = ((sbyte)txt).ToString();

            // The step is clamped to the range -60 to 60.
            if (Convert.ToInt32(tmpdata) > 60)
            {
                tmpdata = "60";
            }
            else if (Convert.ToInt32(tmpdata) < -60)
            {
                tmpdata = "-60";
            }

            // Negatives get 128 added, so -1 to -60 become 127 to 68, and non-negatives are sent
            // as is, from 00 to 3C. For example, value 1.2 with mode 0 gives -4.6, which rounds to
            // -5 and is sent as "7B".
            if (Convert.ToInt32(tmpdata) < 0)
            {
                tmpdata = OffsetComplement(Convert.ToInt32(tmpdata), 128).ToString("X2");
            }
            else
            {
                tmpdata = To8BitComplement(Convert.ToInt32(tmpdata)).ToString("X2");
            }

            buf = "0CI";
            buf += tmpdata;
            buf += "\r\n";

            if (!SendDataSingleRecieveAscii(buf, 60, ref tmp))
            {
                ret = false;
                return ret;
            }


            return ret;
        }

        /// <summary>
        /// Negative values are shifted by 100, so -5 becomes 95; non-negative values pass through.
        /// </summary>
        private int ToOffsetComplement(int value)
        {
            if (value >= 0)
            {
                return value;
            }
            return (value + 100);
        }

        /// <summary>
        /// Adds the offset with no range check; Send_0CI passes 128.
        /// </summary>
        private int OffsetComplement(int value, int offset)
        {
            return value + offset;
        }

        /// <summary>
        /// Negative values are mapped to their two's-complement byte value, so -1 becomes 255.
        /// </summary>
        private int To8BitComplement(int value)
        {
            if (value >= 0)
            {
                return value;
            }
            return (256 + value);
        }

        /// <summary>
        /// 補正設定情報読み込み処理
        /// Correction setting information read processing
        /// </summary>
        public bool Read_0CJ(out int re_value ,int Ismode)
        {
            //コマンド	:0CJ	データ数	：0
            //Command: 0CJ Data count: 0

            bool ret = true;
            string buf = "";
            string tmp = "";

            re_value = 0;

            buf = "0CJ" + "\r\n";
            // Reply: two hex digits at index 3 hold the encoded step.
            if (!SendDataSingleRecieveAscii(buf, 16, ref tmp))
            {
                ret = false;
                return ret;
            }
            // Convert.ToByte limits the raw code to 0–255.
            Int32 s32value = Convert.ToByte(tmp.Substring(3,2), 16);
           
            // Codes from 64 upward are negative steps; values from 64 to 127 map to -64 to -1.
            // Below 64, the code is a positive step, and 0 counts as mode 1.
            if (s32value >= 64)
            {
                re_value = FromOffsetComplement(s32value);
                MainWindow.m_Comp_CommonData.ctData.Correction_Mode = 0;
            }
            else
            {
                re_value = s32value;
             MainWindow.m_Comp_CommonData.ctData.Correction_Mode = 1;
            }

            // The value is sign-corrected by mode, so a code of "7B" (step -5, mode 0) gives the
            // positive magnitude 5.
            double tmp1 = 0;
            if (MainWindow.m_Comp_CommonData.ctData.Correction_Mode == 0)
            {
                tmp1 = re_value * -1;
            }
            else
            {
                tmp1 = re_value;
            }
            // The reverse of the 11.5/3 scaling, rounded to one decimal: 5 steps gives 15/11.5 ≈
            // 1.3.
            tmp1 = tmp1 * 3;
            tmp1 = tmp1 / 11.5;
            tmp1 = Math.Round(tmp1, 1);
            // Correction_Mode is always updated, but Correction_Value only when Ismode is 1.
            // re_value always returns the signed step.
            if (Ismode == 1)
            {
                MainWindow.m_Comp_CommonData.ctData.Correction_Value = tmp1.ToString("");
            }

            return ret;
        }

        /// <summary>
        /// Codes of 128 or more pass through; lower codes have 128 subtracted, so 123 becomes -5.
        /// </summary>
        private int FromOffsetComplement(int complement)
        {
            if (complement >= 128)
            {
                return complement;
            }
            return (complement - 128);
        }

        /// <summary>
        /// 診密着データ情報書き込み処理
        /// Diagnosis close data information writing process
        /// </summary>
        public bool Send_0LE()
        {
            //コマンド    :0LE	データ数    ：4
            //Command: 0LE Data count: 4

            bool ret = true;
            string buf = "";
            string tmp = "";
            // The source object is chosen by Common.UpCont, as in the other Send_ methods.
            CommonData s_cmd = new CommonData();
            if (Common.UpCont == false)
            {
                s_cmd = MainWindow.m_CommonData;
            }
            else
            {
                s_cmd = MainWindow.m_Comp_CommonData;
            }


                // Four separate commands, for sub-indexes 03 to 06. Each is a one-character group
                // ("0" for 03 and 04, "1" for 05 and 06), the sub-index as two hex digits, and a
                // value of at least three hex digits.
                for (int i = 2; i < 6; i++)
                {
                    switch (i)
                    {
                        case 2:
                            // Values are multiplied by 100 and truncated. For example, Barcode 1.5
                            // becomes 150, and the command is "0LE003096".
                            buf = "0LE" + "0" + (i + 1).ToString("X2") + ((int)(s_cmd.cycleData.Barcode * 100)).ToString("X3");
                            break;
                        case 3:
                            buf = "0LE" + "0" + (i + 1).ToString("X2") + ((int)(s_cmd.cycleData.Serial * 100)).ToString("X3");
                            break;
                        case 4:
                            buf = "0LE" + "1" + (i + 1).ToString("X2") + ((int)(s_cmd.cycleData.SD * 100)).ToString("X3");
                            break;
                    case 5:
                            // The keyboard layout is sent as its raw integer, not scaled by 100.
                            buf = "0LE" + "1" + (i + 1).ToString("X2") + (s_cmd.barcodeData.Keybord_Layout).ToString("X3");
                            break;
                    }

                    buf += "\r\n";

                    // The commands are sent one at a time. A failure stops the loop, and commands
                    // already sent stay applied on the controller.
                    if (!SendDataSingleRecieveAscii(buf, 60, ref tmp))
                    {
                        ret = false;
                        return ret;
                    }
                }

                return ret;
            
        }

        /// <summary>
        /// 診密着データ情報読み込み処理
        /// Diagnosis close data reading process
        /// </summary>
        public bool Read_0LF()
        {
            //コマンド	:0LF	データ数	：0
            //Command: 0LF Data count: 0

            bool ret = true;
            string buf = "";
            string tmp = "";
            try
            {
                for (int i = 2; i < 6; i++)
                {
                    // Requests sub-indexes 03 to 06, the same ones Send_0LE writes.
                    buf = "0LF" + (i + 1).ToString("X2") + "\r\n";

                    if (!SendDataSingleRecieveAscii(buf, 60, ref tmp))
                    {
                        ret = false;
                        return ret;
                    }
                    double tmp_vol = 0;

                    double original;
                    // The value is three hex digits at index 5, divided by 100; "096" gives 1.5.
                    if (Ex_France.TryParseFloat(Convert.ToInt32(tmp.Substring(5, 3), 16).ToString(), out original))
                    tmp_vol = original / 100;
                    switch (i)
                    {
                        case 2:
                            MainWindow.m_Comp_CommonData.cycleData.Barcode = tmp_vol;
                            break;
                        case 3:
                            MainWindow.m_Comp_CommonData.cycleData.Serial = tmp_vol;
                            break;
                        case 4:
                            MainWindow.m_Comp_CommonData.cycleData.SD = tmp_vol;
                            break;
                        case 5:
                            // The keyboard layout is stored only when the first element of
                            // Common.g_CTVer is at least 1.3. Otherwise the stored layout is left
                            // as it was.
                            if (Common.g_CTVer[0] >= 1.3)
                            {
                                MainWindow.m_Comp_CommonData.barcodeData.Keybord_Layout = Convert.ToInt32(tmp.Substring(5, 3), 16);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex) 
            {
                // Any exception, such as a reply too short for Substring, is only written to the
                // console. Entries already parsed stay updated and ret stays true.
                Console.WriteLine(ex.Message);
            }
            return ret;
        }
    }
}
