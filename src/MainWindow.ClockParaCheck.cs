/*
 * Validates the clock, log and communication/cycle settings held in the shared Common tables and
 * in m_CommonData, recording every failure in the global error tables that Common.g_Err_Func
 * holds. Each check method follows the same pattern: it first turns off the display flag of every
 * error slot it owns. It then tests each value against its range and, on failure, adds a
 * G_Err_Func_Err_Class holding an error number and a message looked up with FindResource. Finally
 * it sets that slot's flag and returns false. NumberCheck is the shared inclusive range test, and
 * solidColor_Red gives a SelColor a thick light-red border.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Net.NetworkInformation;
using System.Net.Mail;
using System.Net.Sockets;

using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using System.Printing;
using System.Windows.Automation;

namespace WelvaVia
{
    // MainWindow.xamlの相互作用ロジック
    public partial class MainWindow
    {
        //Clock_Check
        private Boolean Clock_Check()
        {
            // Starts as true and is only ever set to false, so one bad field anywhere makes
            // Clock_Check fail, while the checks keep running and every bad field is flagged in
            // the same pass.
            Boolean ret_Check;
            ret_Check = true;

            // Each clock entry in Common.g_Func_Clock owns a matching row of ten error slots in
            // g_Err_Func_Clock, indexed by the same ClockNo.
            for (int ClockNo = 0; ClockNo < Common.Clock_NUM; ++ClockNo)
            {
                // All ten flags are turned off before any test, because the tests below only ever
                // set flags to true; without this a slot flagged on an earlier run would stay lit
                // after its value was corrected. Slots are reset even for clocks whose EneDisa is
                // not 1, so a disabled clock shows no errors.
                Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[0].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[1].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[2].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[3].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[4].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[5].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[6].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[7].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[8].Set_Err_Message_Ene(false);
                Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[9].Set_Err_Message_Ene(false);
                if (Common.g_Func_Clock[ClockNo].EneDisa == 1)  //機能無効時は入力チェック対象から外します
                {
                    // Both bounds are strict, so the accepted years are 2001 through 2098: a year
                    // of 2000 or 2099 is rejected, while 2001 passes.
                    if((Common.g_Func_Clock[ClockNo].Calender_Data.Year <= 2000) ||
                        (Common.g_Func_Clock[ClockNo].Calender_Data.Year >= 2099))
                    {
                        // A year error is stored in slot 7 with error number 325, and the message
                        // text comes from the resource keyed by "設定範囲外".
                        Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                        Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[7].err.Add(work_Err_Back);
                        Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[7].Set_Err_Message_Ene(true);
                        // Only the result is cleared; the loop goes on to the hour and minute
                        // tests and to the remaining clocks.
                        ret_Check = false;
                    }

                    // Hours are accepted from 0 to 23 inclusive, so a value of 24 is rejected
                    // here.
                    if ((Common.g_Func_Clock[ClockNo].HourMin_Data.Hour < 0) ||
                        (Common.g_Func_Clock[ClockNo].HourMin_Data.Hour > 23))
                    {
                        // Hour and minute errors share error number 326 but go to different slots
                        // (3 for hours, 4 for minutes), so each field can be flagged on its own.
                        Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 326, Err_Messege = FindResource("設定範囲外").ToString() };
                        Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[3].err.Add(work_Err_Back);
                        Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[3].Set_Err_Message_Ene(true);
                        ret_Check = false;
                    }

                    // Minutes are accepted from 0 to 59 inclusive, so 60 fails and lands in slot
                    // 4.
                    if ((Common.g_Func_Clock[ClockNo].HourMin_Data.Min < 0) ||
                        (Common.g_Func_Clock[ClockNo].HourMin_Data.Min > 59))
                    {
                        Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 326, Err_Messege = FindResource("設定範囲外").ToString() };
                        Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[4].err.Add(work_Err_Back);
                        Common.g_Err_Func.g_Err_Func_Clock[ClockNo].Err[4].Set_Err_Message_Ene(true);
                        ret_Check = false;
                    }
                }
            }
            // True only when no enabled clock had a year, hour or minute out of range.
            return ret_Check;
        }

        //LogSetting_Check
        public Boolean LogSetting_Check()
        {
            // Checks a single rule: the log parameter's Byte value must not be smaller than the
            // file size that the log setting box computes.
            Boolean ret_Check;
            ret_Check = true;
            // Only slot 1 of g_Err_Log is reset and used here, so other log slots keep whatever
            // state they had before.
            Common.g_Err_Func.g_Err_Log.Err[1].Set_Err_Message_Ene(false);
            // The first child of LogPanel is cast to UserSD_Read, so this call needs LogPanel to
            // hold at least one child of that type. An empty panel throws
            // ArgumentOutOfRangeException, and a child of another type throws
            // InvalidCastException. Equal values pass: with a displayed size of 120, a Byte value
            // of 120 passes but 100 fails.
            if (m_CommonData.LogParaData.Byte < ((UserSD_Read)LogPanel.Children[0]).logCondition.UserLogSeetingBox.FileSizeDisplay())
            {
                // The message comes from the resource whose key is the full Japanese sentence
                // about the per-line character count and the saved capacity.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("一行あたりの文字数は、「保存項目」の「保存容量」より大きくなるように設定してください。").ToString() };
                Common.g_Err_Func.g_Err_Log.Err[1].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Log.Err[1].Set_Err_Message_Ene(true);
                ret_Check = false;
            }

            // Returns false exactly when the size comparison above failed.
            return ret_Check;
        }


        //parameter_Check
        private Boolean Para_Check()
        {
            // Checks the network and cycle settings in m_CommonData. Each field maps to a fixed
            // slot in g_Err_Func_Para: 0 for project name, 3–6 for the IP address, 7–10 for the
            // subnet mask, 11–14 for the gateway and 15 for the port. The controller name uses 16,
            // minutes 19, seconds and total timeout 20, and the five cycle values 21–25.
            Boolean ret_Check;
            ret_Check = true;

            // Slots 0 through 34 are all reset, including slots this method never sets, so a stale
            // flag there is also cleared whenever the parameters are checked.
            Common.g_Err_Func.g_Err_Func_Para.Err[0].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[1].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[2].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[3].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[4].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[5].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[6].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[7].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[8].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[9].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[10].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[11].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[12].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[13].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[14].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[15].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[16].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[17].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[18].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[19].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[20].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[21].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[22].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[23].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[24].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[25].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[26].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[27].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[28].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[29].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[30].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[31].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[32].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[33].Set_Err_Message_Ene(false);
            Common.g_Err_Func.g_Err_Func_Para.Err[34].Set_Err_Message_Ene(false);

            //サイクル式IP対応 20180530 Add-S
            for (int i = 0; i < m_CommonData.etherData.IpLimit.Count; i++)
            {
                // Each IP limit entry carries its own error text and flag for all four octets;
                // both are blanked here so a previous message does not linger. Nothing later in
                // this method sets them again.
                m_CommonData.etherData.IpLimit[i].Ip1_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpLimit[i].Ip1_Err.Err_Message_Ene = false;
                m_CommonData.etherData.IpLimit[i].Ip2_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpLimit[i].Ip2_Err.Err_Message_Ene = false;
                m_CommonData.etherData.IpLimit[i].Ip3_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpLimit[i].Ip3_Err.Err_Message_Ene = false;
                m_CommonData.etherData.IpLimit[i].Ip4_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpLimit[i].Ip4_Err.Err_Message_Ene = false;
            }
            for (int i = 0; i < m_CommonData.etherData.IpScope.Count; i++)
            {
                // Same reset as above for every IP scope entry, covering the text and flag of each
                // of the four octets.
                m_CommonData.etherData.IpScope[i].Ip1_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpScope[i].Ip1_Err.Err_Message_Ene = false;
                m_CommonData.etherData.IpScope[i].Ip2_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpScope[i].Ip2_Err.Err_Message_Ene = false;
                m_CommonData.etherData.IpScope[i].Ip3_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpScope[i].Ip3_Err.Err_Message_Ene = false;
                m_CommonData.etherData.IpScope[i].Ip4_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpScope[i].Ip4_Err.Err_Message_Ene = false;
            }
            //サイクル式IP対応 20180530 Add-E

            //プロジェクト名☆
            if (m_CommonData.etherData.ProjectName.Length > Common.D_MAX_Project)
            {
                // The name is rejected only when it is longer than D_MAX_Project, so a name of
                // exactly that length passes. Reading Length requires ProjectName to be non-null.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("文字数上限").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[0].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[0].Set_Err_Message_Ene(true);
                ret_Check = false;
            }

            //IPアドレス1
            if (NumberCheck(m_CommonData.etherData.IpAdress1, Common.D_MIN_MyIP, Common.D_MAX_MyIP) == false)
            {
                // All four address octets, as well as the mask and gateway octets below, use the
                // same D_MIN_MyIP to D_MAX_MyIP range through NumberCheck, each octet reporting to
                // its own slot.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[3].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[3].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //IPアドレス2
            if (NumberCheck(m_CommonData.etherData.IpAdress2, Common.D_MIN_MyIP, Common.D_MAX_MyIP) == false)
            {
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[4].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[4].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //IPアドレス3
            if (NumberCheck(m_CommonData.etherData.IpAdress3, Common.D_MIN_MyIP, Common.D_MAX_MyIP) == false)
            {
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[5].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[5].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //IPアドレス4
            if (NumberCheck(m_CommonData.etherData.IpAdress4, Common.D_MIN_MyIP, Common.D_MAX_MyIP) == false)
            {
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[6].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[6].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //SM1
            if (NumberCheck(m_CommonData.etherData.SubnetMask1, Common.D_MIN_MyIP, Common.D_MAX_MyIP) == false)
            {
                // Subnet mask octets 1 to 4 report to slots 7 to 10 in order.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[7].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[7].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //SM2
            if (NumberCheck(m_CommonData.etherData.SubnetMask2, Common.D_MIN_MyIP, Common.D_MAX_MyIP) == false)
            {
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[8].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[8].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //SM3
            if (NumberCheck(m_CommonData.etherData.SubnetMask3, Common.D_MIN_MyIP, Common.D_MAX_MyIP) == false)
            {
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[9].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[9].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //SM4
            if (NumberCheck(m_CommonData.etherData.SubnetMask4, Common.D_MIN_MyIP, Common.D_MAX_MyIP) == false)
            {
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[10].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[10].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //GT1
            if (NumberCheck(m_CommonData.etherData.DefaultGateway1, Common.D_MIN_MyIP, Common.D_MAX_MyIP) == false)
            {
                // Default gateway octets 1 to 4 report to slots 11 to 14 in order.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[11].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[11].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //GT2
            if (NumberCheck(m_CommonData.etherData.DefaultGateway2, Common.D_MIN_MyIP, Common.D_MAX_MyIP) == false)
            {
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[12].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[12].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //GT3
            if (NumberCheck(m_CommonData.etherData.DefaultGateway3, Common.D_MIN_MyIP, Common.D_MAX_MyIP) == false)
            {
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[13].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[13].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //GT4
            if (NumberCheck(m_CommonData.etherData.DefaultGateway4, Common.D_MIN_MyIP, Common.D_MAX_MyIP) == false)
            {
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[14].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[14].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //ポート☆　プロ生側はPC側の書き込み制御を通したときだけ値が入ってくるので
            //先にNGとせざるをえない
            if (NumberCheck(m_CommonData.etherData.Port, Common.D_MIN_MyPortNo, Common.D_MAX_MyPortNo) == false)
            {
                // Port errors go to slot 15 with the same range message used for the octets.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[15].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[15].Set_Err_Message_Ene(true);
                ret_Check = false;
            }
            //コントローラ名☆
            if (m_CommonData.etherData.ControllerName.Length > Common.D_MAX_CTname)
            {
                // Controller name length is limited by D_MAX_CTname; like the project name, a name
                // exactly at the limit is accepted.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("文字数上限").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[16].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[16].Set_Err_Message_Ene(true);
                ret_Check = false;
            }

            //分
            if (!NumberCheck(m_CommonData.etherData.Timeout_Min, Common.D_MIN_Min, Common.D_MAX_Min))
            {
                // Minutes of the timeout are range-checked on their own, against D_MIN_Min and
                // D_MAX_Min, before the combined total is checked.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[19].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[19].Set_Err_Message_Ene(true);
                ret_Check = false;
            }


            //秒☆
            if (!NumberCheck(m_CommonData.etherData.Timeout_Sec,Common.D_MIN_Sec,Common.D_MAX_Sec))
            {
                // Seconds errors go to slot 20, which the total-timeout check below also uses.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[20].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[20].Set_Err_Message_Ene(true);
                ret_Check = false;
            }

            //全体☆新設上限
            if (!NumberCheck(m_CommonData.etherData.Timeout_Min*60 + m_CommonData.etherData.Timeout_Sec,Common.D_MIN_TimeOutSec,Common.D_MAX_TimeOutSec))
            {
                // The total timeout in seconds is Timeout_Min*60 + Timeout_Sec; for example 1
                // minute and 30 seconds gives 90, which must lie within D_MIN_TimeOutSec to
                // D_MAX_TimeOutSec. Because it shares slot 20 with the seconds check, a value
                // failing both adds two entries to that slot.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[20].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[20].Set_Err_Message_Ene(true);
                ret_Check = false;
            }

            //Timer☆
            if (m_CommonData.cycleData.Timer < Common.D_MIN_CYCLE || m_CommonData.cycleData.Timer > Common.D_MAX_CYCLE)
            {
                // The cycle values are compared directly instead of through NumberCheck, but with
                // the same inclusive bounds: D_MIN_CYCLE and D_MAX_CYCLE themselves are accepted.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[21].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[21].Set_Err_Message_Ene(true);
                ret_Check = false;
            }

            //Counter☆
            if (m_CommonData.cycleData.Counter < Common.D_MIN_CYCLE || m_CommonData.cycleData.Counter > Common.D_MAX_CYCLE)
            {
                // Counter uses the same cycle range as Timer and reports to slot 22.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[22].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[22].Set_Err_Message_Ene(true);
                ret_Check = false;
            }

            //Serial☆
            if (m_CommonData.cycleData.Serial < Common.D_MIN_CYCLE || m_CommonData.cycleData.Serial > Common.D_MAX_CYCLE)
            {
                // Serial uses the same cycle range and reports to slot 23.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[23].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[23].Set_Err_Message_Ene(true);
                ret_Check = false;
            }

            //Barcode☆
            if (m_CommonData.cycleData.Barcode < Common.D_MIN_CYCLE || m_CommonData.cycleData.Barcode > Common.D_MAX_CYCLE)
            {
                // Barcode uses the same cycle range and reports to slot 24.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[24].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[24].Set_Err_Message_Ene(true);
                ret_Check = false;
            }

            //SD☆
            if (m_CommonData.cycleData.SD < Common.D_MIN_CYCLE || m_CommonData.cycleData.SD > Common.D_MAX_CYCLE)
            {
                // SD uses the same cycle range and reports to slot 25.
                Common.G_Err_Func_Err_Class work_Err_Back = new Common.G_Err_Func_Err_Class() { Err_No = 325, Err_Messege = FindResource("設定範囲外").ToString() };
                Common.g_Err_Func.g_Err_Func_Para.Err[25].err.Add(work_Err_Back);
                Common.g_Err_Func.g_Err_Func_Para.Err[25].Set_Err_Message_Ene(true);
                ret_Check = false;
            }

            // False if any one of the network, timeout or cycle checks above failed.
            return ret_Check;
        }

        /// <summary>
        /// Returns true when Value lies within MinValue and MaxValue, both ends included; for
        /// example a range of 0 to 255 accepts 255 and rejects 256. Since Value is already an int,
        /// its decimal string parses back, so the outcome rests on the range test.
        /// </summary>
        private bool NumberCheck(int Value, int MinValue, int MaxValue)
        {
            bool _Err = false;
            int str = 0;

            // The && operators short-circuit, so the range comparisons run only after the parse
            // has succeeded.
            if ((int.TryParse(Value.ToString(), out str)) && (Value >= MinValue) && (Value <= MaxValue))
            {
                _Err = true;
            }
            return _Err;
        }

        //エラー時は枠色を赤くします
        private SelColor solidColor_Red(SelColor selColor)
        {
            // Each call gets a new brush from solidColor_Red_Color, so the SelColor is given its
            // own brush instance.
            selColor.BorderColor = solidColor_Red_Color();
            // A thickness of 5 applies to all four sides of the border.
            selColor.BorderThick = new Thickness(5);

            // Returns the SelColor with the border colour and thickness set, so callers can use
            // the return value directly.
            return selColor;

        }
        /// <summary>
        /// Builds a new opaque brush with RGB 240, 128, 128, a light red, on each call, so no brush
        /// is shared between callers.
        /// </summary>
        private System.Windows.Media.SolidColorBrush solidColor_Red_Color()
        {
            System.Windows.Media.SolidColorBrush myBrush = new System.Windows.Media.SolidColorBrush
                (System.Windows.Media.Color.FromRgb(240, 128, 128));
            return myBrush;
        }

    }
}
