/*
 * Exchanges state between the simulator's registers and the shared monitor objects in
 * MainWindow.m_CommonData. Inputs, TP and Ether bits are packed into bytes for the simulation.
 * Outputs, flags, multi and free bits are unpacked into monitors, and outputs and flags also get
 * rising and falling edge flags. Each enabled clock's state is then recomputed from the simulated
 * date and time, changed states are pushed onto the operation window's toggles through the UI
 * dispatcher, and the results are repacked. Edges then trigger barcode text writes and clears and
 * free-text output, after which IN, Ether, TP and barcode-clear edges are cleared; last, the timer
 * displays are filled from the program's tick counters.
 */
using WelvaVia.UserControls;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media.Animation;


namespace WelvaVia
{
    /// <summary>
    /// SimulationWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SimulationWindow : Window
    {
        /// <summary>
        /// Runs the whole exchange for one call, and the order of its steps matters. OUT and FLAG
        /// edges are computed first. The clock states are packed only after the clock loop. The
        /// barcode and free-text steps read edges that are cleared only near the end. UI controls
        /// are touched only inside the Dispatcher.Invoke block; every other write goes to the
        /// shared data directly on the calling thread.
        /// </summary>
        private void IO_Display()
        {
            // Convert.ToInt32 maps true to 1 and false to 0, so Runflg is 1 exactly when the RUN
            // monitor is on.
            Runflg = Convert.ToInt32(MainWindow.m_CommonData.RUNMonitorIO.IO_State);
            // BoolToByte packs IN monitors 0 to IN_NUM into one value, which is cast to int so the
            // simulation can read the inputs as a bit field in IN_ST.
            IN_ST = (int)BoolToByte(MainWindow.m_CommonData.INMonitorIO, 0, Common.IN_NUM);

            // The simulated counter values are copied onto the counter monitors for display.
            for (int i = 0; i < CommonData.COUNTER_NUM; i++)
            {
                MainWindow.m_CommonData.CountMonitor[i].Count = Func_CNT[i];
            }

            // The multi-select register is unpacked into one bool per multi monitor; only the
            // level is set and no edge is tracked for these bits.
            List<bool> ioTmp = ByteToBool(temp_SET_multiselect_ONOFF, 0, CommonData.MULTI_BIT_NUM);
            for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
            {
                // IOの設定
                MainWindow.m_CommonData.MultiMonitorIO[i].IO_State = ioTmp[i];
            }

            // Free outputs are unpacked the same way and also carry only their level, with no edge
            // flags.
            ioTmp = ByteToBool(Free_OUT, 0, CommonData.FREE_NUM);
            for (int i = 0; i < CommonData.FREE_NUM; i++)
            {
                // IOの設定
                MainWindow.m_CommonData.FreeMonitorIO[i].IO_State = ioTmp[i];
            }

            // Any nonzero RUN_INI_flag turns the INIT monitor on.
            MainWindow.m_CommonData.INITMonitorIO.IO_State = Convert.ToBoolean(RUN_INI_flag);

            // Outputs are unpacked and each bit is compared with the monitor's previous state
            // before that state is overwritten. This comparison produces the edge flags that the
            // barcode and free-text steps further down read in this same call.
            ioTmp = ByteToBool(SET_OUTPUT, 0, Common.OUT_NUM);
            for (int i = 0; i < Common.OUT_NUM; i++)
            {

                // A change to on sets IO_Edge and a change to off sets IO_Edge_OFF. Each flag is
                // cleared only on a later call where the state holds at the matching level.
                // Example: states off, on, on give IO_Edge false, true, false, and IO_Edge_OFF is
                // not touched while the output stays on.
                if (MainWindow.m_CommonData.OUTMonitorIO[i].IO_State == ioTmp[i])
                {
                    if (ioTmp[i])
                    {
                        MainWindow.m_CommonData.OUTMonitorIO[i].IO_Edge = false;
                    }
                    else
                    {
                        MainWindow.m_CommonData.OUTMonitorIO[i].IO_Edge_OFF = false;
                    }
                }
                else
                {
                    if (ioTmp[i])
                    {
                        MainWindow.m_CommonData.OUTMonitorIO[i].IO_Edge = true;
                    }
                    else
                    {
                        MainWindow.m_CommonData.OUTMonitorIO[i].IO_Edge_OFF = true;
                    }
                }

                // This must follow the comparison; writing the state first would make every
                // compare equal, and no edge would ever be set.
                MainWindow.m_CommonData.OUTMonitorIO[i].IO_State = ioTmp[i];

            }
            // Flags are split into four equal quarters, each from its own register, SET_OUT2 to
            // SET_OUT5. This first quarter covers flags 0 to FLG_NUM / 4 - 1 and uses the same
            // edge rule as the outputs.
            ioTmp = ByteToBool(SET_OUT2, 0, Common.FLG_NUM / 4);
            for (int i = 0; i < Common.FLG_NUM / 4; i++)
            {

                if (MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State == ioTmp[i])
                {
                    if (ioTmp[i])
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge = false;
                    }
                    else
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge_OFF = false;
                    }
                }
                else
                {
                    if (ioTmp[i])
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge = true;
                    }
                    else
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge_OFF = true;
                    }
                }
                //IOの設定
                MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State = ioTmp[i];
            }


            // In the next three loops j reads the unpacked list from its first element, while i
            // walks the flag monitors from the quarter's start. If FLG_NUM were 64, ioTmp[0] would
            // go to flag 16 here.
            int j = 0;
            // SET_OUT3 is unpacked with the second quarter's bounds, but the loop below still
            // indexes the resulting list from 0 through j.
            ioTmp = ByteToBool(SET_OUT3, Common.FLG_NUM / 4, (Common.FLG_NUM / 4) * 2);
            for (int i = Common.FLG_NUM / 4; i < (Common.FLG_NUM / 4) * 2; i++)
            {

                if (MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State == ioTmp[j])
                {
                    if (ioTmp[j])
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge = false;
                    }
                    else
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge_OFF = false;
                    }
                }
                else
                {
                    if (ioTmp[j])
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge = true;
                    }
                    else
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge_OFF = true;
                    }
                }
                //IOの設定
                MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State = ioTmp[j];
                // j advances together with i so that list element and flag monitor stay paired.
                j++;
            }

            // j must restart at 0 for each quarter, because each newly unpacked list is read from
            // its first element.
            j = 0;
            // Third quarter: SET_OUT4 feeds flags (FLG_NUM / 4) * 2 up to (FLG_NUM / 4) * 3 - 1,
            // with the same edge rule.
            ioTmp = ByteToBool(SET_OUT4, (Common.FLG_NUM / 4) * 2, (Common.FLG_NUM / 4) * 3);
            for (int i = (Common.FLG_NUM / 4) * 2; i < (Common.FLG_NUM / 4) * 3; i++)
            {

                if (MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State == ioTmp[j])
                {
                    if (ioTmp[j])
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge = false;
                    }
                    else
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge_OFF = false;
                    }
                }
                else
                {
                    if (ioTmp[j])
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge = true;
                    }
                    else
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge_OFF = true;
                    }
                }
                //IOの設定
                MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State = ioTmp[j];
                j++;
            }


            // Fourth quarter, from SET_OUT5; together the four loops update flag indexes 0 to
            // (FLG_NUM / 4) * 4 - 1.
            j = 0;
            ioTmp = ByteToBool(SET_OUT5, (Common.FLG_NUM / 4) * 3, (Common.FLG_NUM / 4) * 4);
            for (int i = (Common.FLG_NUM / 4) * 3; i < (Common.FLG_NUM / 4) * 4; i++)
            {

                if (MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State == ioTmp[j])
                {
                    if (ioTmp[j])
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge = false;
                    }
                    else
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge_OFF = false;
                    }
                }
                else
                {
                    if (ioTmp[j])
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge = true;
                    }
                    else
                    {
                        MainWindow.m_CommonData.FLAGMonitorIO[i].IO_Edge_OFF = true;
                    }
                }
                //IOの設定
                MainWindow.m_CommonData.FLAGMonitorIO[i].IO_State = ioTmp[j];
                j++;
            }

            // A serial cut is reported as bit 3 (value 8) of RS232_ErrFlag2. The whole value is
            // replaced, so no other bit of it survives this call.
            if (MainWindow.m_CommonData.SerialCutMonitorIO.IO_State)
            {
                RS232_ErrFlag2 = 1 << 3;
            }
            else
            {
                RS232_ErrFlag2 = 0;
            }

            // Timeout takes precedence: with both the timeout and the mecha monitor on,
            // RS232_ErrFlag is 1, not 2. With neither on it is 0.
            if (MainWindow.m_CommonData.SerialTimeoutMonitorIO.IO_State)
            {
                RS232_ErrFlag = 1;
            }
            else if (MainWindow.m_CommonData.SerialMechaMonitorIO.IO_State)
            {
                RS232_ErrFlag = 2;
            }
            else
            {
                RS232_ErrFlag = 0;
            }
            // Each barcode monitor below is turned into 0 or 1 for the simulation registers.
            BarCode_TimeOut_Err = Convert.ToInt32(MainWindow.m_CommonData.BarcodeTimeoutErrMonitorIO.IO_State);

            // The two scan-clear monitors map to the two entries of BarCode_last_reset, one each.
            BarCode_last_reset[0] = Convert.ToInt32(MainWindow.m_CommonData.BarcodeScanClearMonitorIO.IO_State);
            BarCode_last_reset[1] = Convert.ToInt32(MainWindow.m_CommonData.BarcodeScanClear2MonitorIO.IO_State);
            BarCode_log_reset = Convert.ToInt32(MainWindow.m_CommonData.BarcodeTextClearMonitorIO.IO_State);
            BarCode_master_reset = Convert.ToInt32(MainWindow.m_CommonData.BarcodeWriteClearMonitorIO.IO_State);

            // TP monitors are packed in four quarters. The last quarter ends at TP_NUM itself, so
            // any remainder of the division lands in TP_IN[3]. With a TP_NUM of 32 the ranges are
            // 0-7, 8-15, 16-23 and 24-31.
            TP_IN[0] = BoolToByte(MainWindow.m_CommonData.TPMonitorIO, 0, Common.TP_NUM / 4);
            TP_IN[1] = BoolToByte(MainWindow.m_CommonData.TPMonitorIO, Common.TP_NUM / 4, (Common.TP_NUM / 4) * 2);
            TP_IN[2] = BoolToByte(MainWindow.m_CommonData.TPMonitorIO, (Common.TP_NUM / 4) * 2, (Common.TP_NUM / 4) * 3);
            TP_IN[3] = BoolToByte(MainWindow.m_CommonData.TPMonitorIO, (Common.TP_NUM / 4) * 3, Common.TP_NUM);
            // All Ether monitors are packed into the single value Ether_Flag.
            Ether_Flag = BoolToByte(MainWindow.m_CommonData.EtherMonitorIO, 0, Common.Ether_NUM);
            // Simulated hour and minute. mm never changes in the clock loop, but hh is reloaded
            // for each clock.
            int hh = Convert.ToInt32(m_SimulationData.ClockValueIO.Hour);
            int mm = Convert.ToInt32(m_SimulationData.ClockValueIO.Min);

			// kako receives each clock's ONaccept; the value passed on as the window is kako - 1,
			// so an ONaccept of 1 passes 0.
			int kako = 0;

            DateTime targetTime;
            DateTime checkTime;
            // For each clock, targetTime is built from the simulated date and time and checkTime
            // from the clock's own date and time. Then, by Type, targetTime is rebuilt from a mix
            // of simulated and clock fields before both go to IsWithinMinutesFutureOnly. That
            // result becomes the clock's monitor state.
            for (int i = 0; i < Common.Clock_NUM; i++)
            {
              
                // A clock with EneDisa 0 is skipped and keeps whatever monitor state it already
                // has.
                if (Common.g_Func_Clock[i].EneDisa != 0)
                {
                    // While either edge is set on this clock's monitor (its state changed, here or
                    // by hand on the operation window, since the test clock was last moved), its
                    // state is not recalculated.
                    if (!MainWindow.m_CommonData.DateMonitorIO[i].IO_Edge && !MainWindow.m_CommonData.DateMonitorIO[i].IO_Edge_OFF)
                    {
                        // hh is re-read here because the MyHour branch below overwrites it with
                        // the clock's own hour. Without this, that hour would carry over into the
                        // next clock.
                        hh = Convert.ToInt32(m_SimulationData.ClockValueIO.Hour);
                        targetTime = new DateTime(m_SimulationData.ClockValueIO.SelectedDate.Year, m_SimulationData.ClockValueIO.SelectedDate.Month, m_SimulationData.ClockValueIO.SelectedDate.Day, hh, mm, 0);
                        // Seconds are fixed at 0 in both times, so the clocks are compared only to
                        // the minute.
                        checkTime = new DateTime(Common.g_Func_Clock[i].Calender_Data.Year, Common.g_Func_Clock[i].Calender_Data.Month, Common.g_Func_Clock[i].Calender_Data.Day, Common.g_Func_Clock[i].HourMin_Data.Hour, Common.g_Func_Clock[i].HourMin_Data.Min, 0);

                        kako = Common.g_Func_Clock[i].ONaccept;
						// With MyHour 1, the clock's hour replaces the simulated hour both in
						// targetTime and in hh. The hour can then never differ, and only the
						// minutes count. Example: a clock set to 10:15 with simulated 14:15 gives
						// targetTime 10:15.
						if (Common.g_Func_Clock[i].MyHour == 1)
						{
							//1時間動作の場合は設定時刻の時
							hh = checkTime.Hour;
                            targetTime = new DateTime(targetTime.Year, targetTime.Month, targetTime.Day, checkTime.Hour, targetTime.Minute ,  targetTime.Second);
						}

						// A Type outside 0 to 6 matches no case and leaves the clock's state
						// unchanged.
						switch (Common.g_Func_Clock[i].Type)
                        {
                            case 0: //特定
                                // Type 0 compares the full simulated date and time with the
                                // clock's date and time.
                                if (IsWithinMinutesFutureOnly(targetTime, checkTime, kako - 1))
                                {
                                    MainWindow.m_CommonData.DateMonitorIO[i].IO_State = true;
                                }
                                else
                                {
                                    MainWindow.m_CommonData.DateMonitorIO[i].IO_State = false;
                                }
                                break;
                            case 1: //年
                                // A simulated day the clock's year lacks in that month (29 February) does not meet the clock.
                                if (m_SimulationData.ClockValueIO.SelectedDate.Day > DateTime.DaysInMonth(checkTime.Year, m_SimulationData.ClockValueIO.SelectedDate.Month))
                                {
                                    // The check comes before targetTime is rebuilt. Without it,
                                    // the DateTime constructor below would throw
                                    // ArgumentOutOfRangeException for such a day.
                                    MainWindow.m_CommonData.DateMonitorIO[i].IO_State = false;
                                    break;
                                }
                                // Putting the clock's year into targetTime leaves only month, day,
                                // hour and minute free to differ. A simulated 1 May 08:00 in any
                                // year is rebuilt in the clock's year and meets a clock set for 1
                                // May 08:00.
                                targetTime = new DateTime(checkTime.Year, m_SimulationData.ClockValueIO.SelectedDate.Month, m_SimulationData.ClockValueIO.SelectedDate.Day, hh, mm, 0);
                                if (IsWithinMinutesFutureOnly(targetTime, checkTime, kako - 1))
                                {
                                    MainWindow.m_CommonData.DateMonitorIO[i].IO_State = true;
                                }
                                else
                                {
                                    MainWindow.m_CommonData.DateMonitorIO[i].IO_State = false;
                                }
                                break;
                            case 2:  //月
                                // A simulated day the clock's month lacks (the 31st against April) does not meet the clock.
                                if (m_SimulationData.ClockValueIO.SelectedDate.Day > DateTime.DaysInMonth(m_SimulationData.ClockValueIO.SelectedDate.Year, checkTime.Month))
                                {
                                    // As in the yearly case, leaving before rebuilding keeps the
                                    // DateTime constructor below from throwing for a day the month
                                    // lacks.
                                    MainWindow.m_CommonData.DateMonitorIO[i].IO_State = false;
                                    break;
                                }
                                // The clock's month is put into targetTime, while the simulated
                                // year and day are kept.
                                targetTime = new DateTime(m_SimulationData.ClockValueIO.SelectedDate.Year, checkTime.Month, m_SimulationData.ClockValueIO.SelectedDate.Day, hh, mm, 0);
                                if (IsWithinMinutesFutureOnly(targetTime, checkTime, kako - 1))
                                {
                                    MainWindow.m_CommonData.DateMonitorIO[i].IO_State = true;
                                }
                                else
                                {
                                    MainWindow.m_CommonData.DateMonitorIO[i].IO_State = false;
                                }
                                break;
                            case 3:  //週
                                // checkdays comes from GetDayOfWeekArray on targetTime, which may
                                // already carry the clock's hour. Calender_Data_ marks the clock's
                                // chosen days: index 0 from Satadenisday, 1 from Sunday, and on
                                // through 6 from Friday. Its order must match the order
                                // GetDayOfWeekArray uses.
                                int[] checkdays = GetDayOfWeekArray(targetTime);
                                int[] Calender_Data_ = Enumerable.Repeat(0, 7).ToArray();
                                if (Common.g_Func_Clock[i].EveryWeek_Data.Satadenisday == 1)
                                {
                                    Calender_Data_[0] = 1;//7 % 7
                                }
                                if (Common.g_Func_Clock[i].EveryWeek_Data.Sunday == 1)
                                {
                                    Calender_Data_[1] = 1;//1 % 7
                                }
                                if (Common.g_Func_Clock[i].EveryWeek_Data.Manday == 1)
                                {
                                    Calender_Data_[2] = 1;//2 % 7
                                }
                                if (Common.g_Func_Clock[i].EveryWeek_Data.Thuseday == 1)
                                {
                                    Calender_Data_[3] = 1;//3 % 7
                                }
                                if (Common.g_Func_Clock[i].EveryWeek_Data.Widonisday == 1)
                                {
                                    Calender_Data_[4] = 1;//4 % 7
                                }
                                if (Common.g_Func_Clock[i].EveryWeek_Data.Thurseday == 1)
                                {
                                    Calender_Data_[5] = 1;//5 % 7
                                }
                                if (Common.g_Func_Clock[i].EveryWeek_Data.Friday == 1)
                                {
                                    Calender_Data_[6] = 1;//6 % 7
                                }
                                // A day counts when it is marked in both arrays. Each such day
                                // tests the time, and the first hit within the window turns the
                                // state on and stops. If no marked day is flagged in checkdays,
                                // the state is left as it was, not cleared.
                                for (int q = 0; q < Calender_Data_.Length; q++)
                                {
                                    if (Calender_Data_[q] == 1 && checkdays[q] == Calender_Data_[q])
                                    {

                                        // targetTime now carries the clock's date, so only the
                                        // hour and minute can differ from checkTime.
                                        targetTime = new DateTime(checkTime.Year, checkTime.Month, checkTime.Day, hh, mm, 0);

                                        if (IsWithinMinutesFutureOnly(targetTime, checkTime, kako - 1))
                                        {
                                            MainWindow.m_CommonData.DateMonitorIO[i].IO_State = true;
                                            break;
                                        }
                                        else
                                        {
                                            MainWindow.m_CommonData.DateMonitorIO[i].IO_State = false;
                                        }

                                    }

                                }
                                break;
                            case 4: //X週
                                int num = 0;
                                int week = 0;

                                // GetWeekInfo yields num and week for the simulated date. The time
                                // is tested only when both equal the clock's Xweek_Data; otherwise
                                // the state is left unchanged.
                                GetWeekInfo(targetTime, out num, out week);
                                if (num == Common.g_Func_Clock[i].Xweek_Data.num && week == Common.g_Func_Clock[i].Xweek_Data.week)
                                {
                                    // As in the weekly case, the clock's date is used so that only
                                    // the time of day decides.
                                    targetTime = new DateTime(checkTime.Year, checkTime.Month, checkTime.Day, hh, mm, 0);

                                    if (IsWithinMinutesFutureOnly(targetTime, checkTime, kako - 1))
                                    {
                                        MainWindow.m_CommonData.DateMonitorIO[i].IO_State = true;
                                    }
                                    else
                                    {
                                        MainWindow.m_CommonData.DateMonitorIO[i].IO_State = false;
                                    }
                                }
                                break;
                            case 5: //日
                                // Daily: the clock's date is combined with the simulated hh:mm, so
                                // any simulated day can match and only the time matters.
                                targetTime = new DateTime(checkTime.Year, checkTime.Month, checkTime.Day, hh, mm, 0);

                                if (IsWithinMinutesFutureOnly(targetTime, checkTime, kako - 1))
                                {
                                    MainWindow.m_CommonData.DateMonitorIO[i].IO_State = true;
                                }
                                else
                                {
                                    MainWindow.m_CommonData.DateMonitorIO[i].IO_State = false;
                                }
                                break;
                            case 6: //時分
                                // Type 6 keeps the simulated date in targetTime, while checkTime
                                // still carries the clock's date.
                                targetTime = new DateTime(m_SimulationData.ClockValueIO.SelectedDate.Year, m_SimulationData.ClockValueIO.SelectedDate.Month, m_SimulationData.ClockValueIO.SelectedDate.Day, hh, mm, 0);
                                if (IsWithinMinutesFutureOnly(targetTime, checkTime, kako - 1))
                                {
                                    MainWindow.m_CommonData.DateMonitorIO[i].IO_State = true;
                                }
                                else
                                {
                                    MainWindow.m_CommonData.DateMonitorIO[i].IO_State = false;
                                }
                                break;
                        }

                    }
                }
            }



            // Dispatcher.Invoke runs the block on the UI thread and waits for it to finish. The
            // toggles are therefore updated before the clock results are packed below.
            System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                // Only generated containers yield a UC_Sim_IO: ContainerFromItem returns null for
                // items whose container does not exist. Such items are skipped, and every later
                // control moves down one position in listbox1uc.
                List<UC_Sim_IO> listbox1uc = new List<UC_Sim_IO>();
                foreach (var item in this.SimOperation.Clock_ListBox.Items)
                {
                    var listBoxItem = this.SimOperation.Clock_ListBox.ItemContainerGenerator.ContainerFromItem(item) as ListBoxItem;
                    if (listBoxItem != null)
                    {
                        UC_Sim_IO userControl1 = FindChild<UC_Sim_IO>(listBoxItem);
                        if (userControl1 != null)
                        {
                            listbox1uc.Add(userControl1);
                        }
                    }
                }

                // IsClock_ToggleChange[i] remembers the state last pushed to position i. A toggle
                // is written only when the computed state differs from it, so a toggle flipped by
                // hand is not forced back on every call, only when the clock's state next changes.
                // IO_Index picks the clock each control shows.
                for (int i = 0; i < listbox1uc.Count; i++)
                {
                    if (IsClock_ToggleChange[i] != MainWindow.m_CommonData.DateMonitorIO[listbox1uc[i].IO_Index].IO_State)
                    {
                        IsClock_ToggleChange[i] = MainWindow.m_CommonData.DateMonitorIO[listbox1uc[i].IO_Index].IO_State;
                        if (MainWindow.m_CommonData.DateMonitorIO[listbox1uc[i].IO_Index].IO_State)
                        {
                            listbox1uc[i].IO_ToggleSwich.IsOn = true;
                        }
                        else
                        {
                            listbox1uc[i].IO_ToggleSwich.IsOn = false;
                        }
                    }
                }
            }));
            






            // Clock states are packed in four quarters, the last ending at JIKOKU_NUM. This runs
            // after the clock loop, so the results include the states computed in this call.
            Clock_result_OK[0] = BoolToByte(MainWindow.m_CommonData.DateMonitorIO, 0, CommonData.JIKOKU_NUM / 4);
            Clock_result_OK[1] = BoolToByte(MainWindow.m_CommonData.DateMonitorIO, CommonData.JIKOKU_NUM / 4, (CommonData.JIKOKU_NUM / 4) * 2);
            Clock_result_OK[2] = BoolToByte(MainWindow.m_CommonData.DateMonitorIO, (CommonData.JIKOKU_NUM / 4) * 2, (CommonData.JIKOKU_NUM / 4) * 3);
            Clock_result_OK[3] = BoolToByte(MainWindow.m_CommonData.DateMonitorIO, (CommonData.JIKOKU_NUM / 4) * 3, CommonData.JIKOKU_NUM);
            // TP clock monitors are not recomputed here; they are only packed into
            // TP_Clock_result_OK.
            TP_Clock_result_OK = BoolToByte(MainWindow.m_CommonData.TPJikokuMonitorIO, 0, CommonData.TPJIKOKU_NUM);


            // Func_TIM counts tenths of the timer's unit (PROGRAM ticks it every 0.1 s, 6 s or
            // 6 min). Unit 0 is shown in seconds, the other units as ticks divided by 10. For
            // example, 25 ticks gives 2.5 s, and 10 ticks of unit 2 gives 1.0 h.
            for (int i = 0; i < CommonData.TIMER_NUM; i++)
            {
                if(Common.g_Func_Tima[i].Unit == 0)
                {
					 // Ticks times 100 gives milliseconds, which are formatted to one decimal and
					 // parsed back with Ex_France.TryParseFloat. For example, 7 ticks become 700
					 // ms, then "0.7", then 0.7. If parsing fails, the monitor keeps its previous
					 // value.
					 if (Ex_France.TryParseFloat(TimeSpan.FromMilliseconds(Func_TIM[i] * 100).TotalSeconds.ToString("F1"), out double v))
					    MainWindow.m_CommonData.TimerMonitor[i].Timer = v;
                
				}
                else if(Common.g_Func_Tima[i].Unit == 1)
                {
                    // Unit 1 and every other unit use the same division: 35 ticks show as 3.5.
                    MainWindow.m_CommonData.TimerMonitor[i].Timer = (double)Func_TIM[i] / 10.0;
 				}
                else
                {
                    MainWindow.m_CommonData.TimerMonitor[i].Timer = (double)Func_TIM[i] / 10.0;
				}
			}

            for (int i = 0; i < CommonData.COUNTER_NUM; i++)
            {
                MainWindow.m_CommonData.CountMonitor[i].Count = Func_CNT[i];
            }



            // Three source strings are built: free_text and data_text from the first 50 entries of
            // rows 0 and 1 of Data_memo, and master_text from all of Cutoff_Value. Each element's
            // ToString is appended in order.
            string free_text = "";
            string data_text = "";
            string master_text = "";
            string barcode_Text = "";
            for (int i = 0; i < 50; i++)
            {
                free_text = free_text + Data_memo[0, i].ToString();
            }
            for (int i = 0; i < 50; i++)
            {
                data_text = data_text + Data_memo[1, i].ToString();
            }
            for (int i = 0; i < Cutoff_Value.Length; i++)
            {
                master_text = master_text + Cutoff_Value[i].ToString();
                // The loop does not stop at a zero, so RS232_Data_len ends as the index of the
                // last zero. Values 65, 66, 0, 0 give 3; with no zero it keeps its previous value.
                if (Cutoff_Value[i] == 0)
                {
                    RS232_Data_len = i;
                }
            }

            // For each barcode write entry i, a source text is chosen and written to
            // Text_MasterSimulationIO[i] when the entry's signal has just reached its configured
            // level. Text_MasterSimulationIO needs at least Write.Count entries.
            for (int i = 0; i < Common.g_Func_Barcode.Write.Count; i++)
            {
                // A KindScan outside 1 to 3 keeps barcode_Text from the previous entry, or the
                // empty string for the first entry.
                if (Common.g_Func_Barcode.Write[i].KindScan == 1)
                {
                    barcode_Text = free_text;
                }
                else if (Common.g_Func_Barcode.Write[i].KindScan == 2)
                {
                    // Substring(0, 50) needs a master_text of at least 50 characters; a shorter
                    // one makes it throw ArgumentOutOfRangeException.
                    barcode_Text = master_text.Substring(0, 50);
                }
                else if (Common.g_Func_Barcode.Write[i].KindScan == 3)
                {
                    barcode_Text = data_text;
                }

                // Tag_Num is 1-based, hence the -1 on every lookup. A Tag_Kind outside 1 to 5
                // writes nothing.
                switch (Common.g_Func_Barcode.Write[i].Tag_Kind)
                {
                    case 1: //IN
                        if (Common.g_Func_Barcode.Write[i].ONOFF_Num == 1)
                        {
                            // ONOFF_Num 1 needs the level on together with IO_Edge. IN edges are
                            // set outside this method and cleared at its end, so this check must
                            // run before that clearing.
                            if (MainWindow.m_CommonData.INMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_State && MainWindow.m_CommonData.INMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_Edge)
                            {
                                m_SimulationData.Text_MasterSimulationIO[i].Text = barcode_Text;
                            }
                        }
                        else
                        {
                            // Any other ONOFF_Num needs the level off together with IO_Edge_OFF.
                            if (!MainWindow.m_CommonData.INMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_State && MainWindow.m_CommonData.INMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_Edge_OFF)
                            {
                                m_SimulationData.Text_MasterSimulationIO[i].Text = barcode_Text;
                            }
                        }
                        break;
                    case 2: //OUT
                        if (Common.g_Func_Barcode.Write[i].ONOFF_Num == 1)
                        {
                            // OUT edges come from the comparison made at the top of this same
                            // call.
                            if (MainWindow.m_CommonData.OUTMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_State && MainWindow.m_CommonData.OUTMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_Edge)
                            {
                                m_SimulationData.Text_MasterSimulationIO[i].Text = barcode_Text;
                            }
                        }
                        else
                        {
                            if (!MainWindow.m_CommonData.OUTMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_State && MainWindow.m_CommonData.OUTMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_Edge_OFF)
                            {
                                m_SimulationData.Text_MasterSimulationIO[i].Text = barcode_Text;
                            }
                        }
                        break;
                    case 3: //FLAGS
                        if (Common.g_Func_Barcode.Write[i].ONOFF_Num == 1)
                        {
                            // FLAG edges also come from the four quarter loops at the top of this
                            // call.
                            if (MainWindow.m_CommonData.FLAGMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_State && MainWindow.m_CommonData.FLAGMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_Edge)
                            {
                                m_SimulationData.Text_MasterSimulationIO[i].Text = barcode_Text;
                            }
                        }
                        else
                        {
                            if (!MainWindow.m_CommonData.FLAGMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_State && MainWindow.m_CommonData.FLAGMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_Edge_OFF)
                            {
                                m_SimulationData.Text_MasterSimulationIO[i].Text = barcode_Text;
                            }
                        }
                        break;
                    case 4: //ETHER
                        if (Common.g_Func_Barcode.Write[i].ONOFF_Num == 1)
                        {
                            // Ether edges, like IN edges, are set outside this method and cleared
                            // below.
                            if (MainWindow.m_CommonData.EtherMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_State && MainWindow.m_CommonData.EtherMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_Edge)
                            {
                                m_SimulationData.Text_MasterSimulationIO[i].Text = barcode_Text;
                            }
                        }
                        else
                        {
                            if (!MainWindow.m_CommonData.EtherMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_State && MainWindow.m_CommonData.EtherMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_Edge_OFF)
                            {
                                m_SimulationData.Text_MasterSimulationIO[i].Text = barcode_Text;
                            }
                        }
                        break;
                    case 5: //TP
                        if (Common.g_Func_Barcode.Write[i].ONOFF_Num == 1)
                        {
                            // TP edges are likewise set outside this method and cleared at its
                            // end.
                            if (MainWindow.m_CommonData.TPMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_State && MainWindow.m_CommonData.TPMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_Edge)
                            {
                                m_SimulationData.Text_MasterSimulationIO[i].Text = barcode_Text;
                            }
                        }
                        else
                        {
                            if (!MainWindow.m_CommonData.TPMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_State && MainWindow.m_CommonData.TPMonitorIO[Common.g_Func_Barcode.Write[i].Tag_Num - 1].IO_Edge_OFF)
                            {
                                m_SimulationData.Text_MasterSimulationIO[i].Text = barcode_Text;
                            }
                        }
                        break;
                }
            }

            // ONedge and IsESONTri are reused by the barcode clear and the free-text steps; the
            // free-text loop resets IsESONTri for each slot.
            bool start = false;
            bool ONedge = false;
            bool IsESONTri = false;

            // ONOFF_Num 1 selects the rising edge and Signal_Ana; any other value selects the
            // falling edge and Signal_Ana_OFF. Both calls get the configured signal's name and
            // number.
            if (Common.g_Func_Barcode.ClearData_WriteValue.ONOFF_Num == 1)
            {
                ONedge = MainWindow.m_CommonData.BarcodeWriteClearMonitorIO.IO_Edge;
                start = Signal_Ana(Common.g_Func_Barcode.ClearData_WriteValue.item_class.signalitem.strName, Common.g_Func_Barcode.ClearData_WriteValue.item_class.signalitem.strNo);
            }
            else
            {
                ONedge = MainWindow.m_CommonData.BarcodeWriteClearMonitorIO.IO_Edge_OFF;
                start = Signal_Ana_OFF(Common.g_Func_Barcode.ClearData_WriteValue.item_class.signalitem.strName, Common.g_Func_Barcode.ClearData_WriteValue.item_class.signalitem.strNo);
            }


            // The state must agree with the chosen edge: on for the ON path, off for the OFF path.
            if (((MainWindow.m_CommonData.BarcodeWriteClearMonitorIO.IO_State == (Common.g_Func_Barcode.ClearData_WriteValue.ONOFF_Num == 1)) && ONedge) || start) 
            {
                // Either a matching level with its edge or a true result from the Signal_Ana call
                // empties every barcode write text. This runs after the writes, so in the same
                // call a clear wins over a write.
                for (int i = 0; i < Common.g_Func_Barcode.Write.Count; i++)
                {
                    m_SimulationData.Text_MasterSimulationIO[i].Text = "";
                }
            }

            // isFreeTextOut is reset for each slot inside the loop.
            bool isFreeTextOut = false;

			// The first FREETEXT_PRO_NUM slots output fixed text and the rest output a signal's
			// memo. Slots run in order, so when several fire in one call, the one with the highest
			// index sets the final text.
			for (int i= 0; i< CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
			{
				// Each slot judges its own level and edge.
				isFreeTextOut = false;
				IsESONTri = false;
				// signal_joken.Tag_Kind picks the monitor array to read; a kind outside 1 to 5
				// never fires.
				switch (MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind)
				{
					case 1: //IN
							
						// IsESONTri records whether the level matches and ONedge whether the edge
						// is set; output needs both. ONOFF_Num 1 means on with IO_Edge, any other
						// value means off with IO_Edge_OFF.
						if (MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num == 1)
						{
							ONedge = MainWindow.m_CommonData.INMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_Edge;
							if (MainWindow.m_CommonData.INMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_State)
							{
								IsESONTri = true;
							}
						}
						else
						{
							ONedge = MainWindow.m_CommonData.INMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_Edge_OFF;
							if (!MainWindow.m_CommonData.INMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_State)
							{
								IsESONTri = true;
							}
						}
						
						if (IsESONTri)
						{
							if (ONedge)
							{
								isFreeTextOut = true;
							}
						}

					break;
					case 2: //OUT
						if (MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num == 1)
						{
							ONedge = MainWindow.m_CommonData.OUTMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_Edge;
							if (MainWindow.m_CommonData.OUTMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_State)
							{
								IsESONTri = true;
							}
						}
						else
						{
							ONedge = MainWindow.m_CommonData.OUTMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_Edge_OFF;
							if (!MainWindow.m_CommonData.OUTMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_State)
							{
								IsESONTri = true;
							}
						}
						if (IsESONTri)
						{
							if (ONedge)
							{
								isFreeTextOut = true;
							}
						}

					break;
					case 3: //FLAGS
							
						if (MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num == 1)
						{
							ONedge = MainWindow.m_CommonData.FLAGMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_Edge;
							if (MainWindow.m_CommonData.FLAGMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_State)
							{
								IsESONTri = true;
							}
						}
						else
						{
							ONedge = MainWindow.m_CommonData.FLAGMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_Edge_OFF;
							if (!MainWindow.m_CommonData.FLAGMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_State)
							{
								IsESONTri = true;
							}
						}
						if (IsESONTri)
						{
							if (ONedge)
							{
								isFreeTextOut = true;
							}
						}

					break;
					case 4: //ETHER
							
						if (MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num == 1)
						{
							ONedge = MainWindow.m_CommonData.EtherMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_Edge;
							if (MainWindow.m_CommonData.EtherMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_State)
							{
								IsESONTri = true;
							}
						}
						else
						{
							ONedge = MainWindow.m_CommonData.EtherMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_Edge_OFF;
							if (!MainWindow.m_CommonData.EtherMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_State)
							{
								IsESONTri = true;
							}
						}
						if (IsESONTri)
						{
							if (ONedge)
							{
								isFreeTextOut = true;
							}
						}

					break;
					case 5: //TP
							
						if (MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num == 1)
						{
							ONedge = MainWindow.m_CommonData.TPMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_Edge;
							if (MainWindow.m_CommonData.TPMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_State)
							{
								IsESONTri = true;
							}
						}
						else
						{
							ONedge = MainWindow.m_CommonData.TPMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_Edge_OFF;
							if (!MainWindow.m_CommonData.TPMonitorIO[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num - 1].IO_State)
							{
								IsESONTri = true;
							}
						}
						if (IsESONTri)
						{
							if (ONedge)
							{
								isFreeTextOut = true;
							}
						}

					break;
				}

				if (isFreeTextOut)
				{
                    // Slots below FREETEXT_PRO_NUM output their own text_out.
                    if (i < CommonData.FREETEXT_PRO_NUM)
                    {
                        m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].text_out;
					}
                    else
                    {
						// signal_memo.Tag_Kind selects which signal list supplies strMemo, and its
						// Tag_Num is 1-based. Kinds 11, 12 and 13, and any kind not listed, leave
						// the text unchanged.
						switch (MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind)
						{
							case 11: //ｼﾞｯﾀ
                                break;
							case 12: //磁気
									
								break;

							case 13: //MES

								break;

							case 1: //IN
								m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.signalIN[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num - 1].strMemo;
								break;
							case 2: //OUT
								m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.signalOUT[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num - 1].strMemo;
								break;
							case 3: //FLAGS
								m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.signalFLAG[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num - 1].strMemo;
								break;
							case 4: //ETHER
								m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.signalETHER[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num - 1].strMemo;
								break;
							case 5: //TP
								m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.signalTP[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num - 1].strMemo;
								break;
							case 6: //MULTI
								m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.signalMulti[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num - 1].strMemo;
								break;
							case 8: //TIMER
								m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.signalTIMER[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num - 1].strMemo;
								break;
							case 9: //COUNTER
								m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.signalCOUNTER[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num - 1].strMemo;
								break;
							case 7: //FREE
								m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.signalFREE[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num - 1].strMemo;
								break;
							case 10: //Serial
								m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.signalSERIAL[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num - 1].strMemo;
								break;
							case 14: //時刻
								m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.signalJIKOKU[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num - 1].strMemo;
								break;
							case 28: //TP時刻
								m_SimulationData.FreeTextSimulationIO.Text = MainWindow.m_CommonData.signalTPJIKOKU[MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num - 1].strMemo;
								break;


						}
					}
				}
			}



			// The barcode-clear edges and all IN, Ether and TP edges are cleared, so an edge set
			// between calls is seen by exactly one call. OUT and FLAG edges are not cleared here,
			// because the comparison at the top of the method manages them.
			MainWindow.m_CommonData.BarcodeWriteClearMonitorIO.IO_Edge = false;
			MainWindow.m_CommonData.BarcodeWriteClearMonitorIO.IO_Edge_OFF = false;
            for (int i = 0; i < MainWindow.m_CommonData.INMonitorIO.Length; i++)
            {
                MainWindow.m_CommonData.INMonitorIO[i].IO_Edge = false;
                MainWindow.m_CommonData.INMonitorIO[i].IO_Edge_OFF = false;
            }
            for (int i = 0; i < MainWindow.m_CommonData.EtherMonitorIO.Length; i++)
            {
                MainWindow.m_CommonData.EtherMonitorIO[i].IO_Edge = false;
                MainWindow.m_CommonData.EtherMonitorIO[i].IO_Edge_OFF = false;
            }
            for (int i = 0; i < MainWindow.m_CommonData.TPMonitorIO.Length; i++)
            {
                MainWindow.m_CommonData.TPMonitorIO[i].IO_Edge = false;
                MainWindow.m_CommonData.TPMonitorIO[i].IO_Edge_OFF = false;
            }

            // OUT and FLAG entries are walked as one range: below OUT_NUM the index selects an
            // output, above it the flag at i - OUT_NUM. The PRG_* and counter arrays use the
            // combined index; with OUT_NUM 16, i = 20 is flag 4.
            for (int i = 0; i < CommonData.OUT_NUM + CommonData.FLAG_NUM; i++)
            {
                MonitorIO chkMonitorIO = new MonitorIO();
                if (i < CommonData.OUT_NUM)
                {
                    chkMonitorIO = MainWindow.m_CommonData.OUTMonitorIO[i];
                }
                else
                {
                    chkMonitorIO = MainWindow.m_CommonData.FLAGMonitorIO[i - CommonData.OUT_NUM];
                }

                // chkTime is the ON delay limit and chkNo the 1-based source number less one; both
                // restart at 0 for each entry.
                UInt64 chkTime = 0;
                uint chkNo = 0;

                // With PRG_Wait 1, the limit comes from a TP value (PRG_Wait_TP 2), an Ether value
                // (4) or the fixed PRG_Wait_Val. Values 2 and 3 use the hard timers, and any other
                // value leaves the limit at 0.
                if (PRG_Wait[i] == 1) // タイマー
                {
                    if (PRG_Wait_TP[i] == 2) // タッチパネル
                    {
                        chkNo = (uint)(PRG_Wait_TP_No[i] - 1);
                        // Limit = (TP_Val2 * 10 + TP_Val3 / 10000) * 10. With TP_Val2 = 3 and
                        // TP_Val3 = 50000 this is (30 + 5) * 10 = 350.
                        chkTime = (ulong)((TP_Val2[chkNo] * 10 + TP_Val3[chkNo] / 10000) * 10);
                    }
                    else if (PRG_Wait_TP[i] == 4)// ETHER-INT
                    {
                        chkNo = (uint)(PRG_Wait_TP_No[i] - 1);
                        chkTime = (ulong)((Ether_Val2[chkNo] * 10 + Ether_Val3[chkNo] / 10000) * 10);
                       
                    }
                    else
                    {
                        // A fixed PRG_Wait_Val of 5 gives a limit of 50.
                        chkTime = (ulong)(PRG_Wait_Val[i] * 10);
                    }
                }
                else if (PRG_Wait[i] == 2)// ハードタイマー1
                {
                    // T1_Data is cast to ulong before multiplying by 100, so the multiplication is
                    // done in ulong.
                    chkTime = (ulong)Common.g_Func_Hardtima.T1_Data * 100;

                }
                else if (PRG_Wait[i] == 3)// ハードタイマー2
                {
                    chkTime = (ulong)Common.g_Func_Hardtima.T2_Data * 100;
                }

                // ONTimer shows counter / 100 only while the counter is still below the limit,
                // PRG_flag is set and CNT_ENA is 1; otherwise it shows 0. A counter of 123 against
                // a limit of 350 shows 1.23.
                if (counter[i] < chkTime &&
                    PRG_flag[i] != 0 && CNT_ENA[i] == 1)
                {
                    chkMonitorIO.ONTimer = (double)counter[i] / 100;
                }
                else
                {
                    chkMonitorIO.ONTimer = 0;
                }

                // Count is filled from PRG_Time, whatever the timer branch above chose.
                chkMonitorIO.Count = PRG_Time[i];


                // The OFF1 limit is computed like the ON limit, but from the PRG_OFF1 fields.
                // OFFTimer1 is updated only when CNT_ENA is 2, Span2_flag is 0 and counter1 is
                // below the limit. Other cases inside this branch keep its last value; CNT_ENA 0
                // or any other ID sets it to 0.
                if (PRG_OFF1_ID[i] == 16 || PRG_OFF1_ID[i] == 17 || PRG_OFF1_ID[i] == 18) // TP, TIM1, TIM2
                {
                    if (CNT_ENA[i] != 0)
                    {
                        chkTime = 0;
                        if (PRG_OFF1_ID[i] == 16) // TP
                        {
                            if (PRG_OFF1_TIM_TP[i] == 2) // tp
                            {
                                chkNo = (uint)(PRG_OFF1_TIM_TP_No[i] - 1);
                                chkTime = (ulong)((TP_Val2[chkNo] * 10 + TP_Val3[chkNo] / 10000) * 10);
                            }
                            else if (PRG_OFF1_TIM_TP[i] == 4)
                            {
                                chkNo = (uint)(PRG_OFF1_TIM_TP_No[i] - 1);
                                chkTime = (ulong)((Ether_Val2[chkNo] * 10 + Ether_Val3[chkNo] / 10000) * 10);
                            }
                            else
                            {
                                chkTime = (ulong)(PRG_OFF1_TIM_Val[i] * 10);
                            }
                        }
                        else if (PRG_OFF1_ID[i] == 17)
                        {
                            chkTime = (ulong)Common.g_Func_Hardtima.T1_Data * 100;

                        }
                        else if (PRG_OFF1_ID[i] == 18)
                        {
                            chkTime = (ulong)Common.g_Func_Hardtima.T2_Data * 100;
                        }
                        // counter1 drives both OFF displays; OFFTimer1 advances only during the
                        // first span, when Span2_flag is 0.
                        if (Span2_flag[i] == 0)
                        {
                            if (CNT_ENA[i] == 2)
                            {
                                if (counter1[i] < chkTime)
                                {

                                    chkMonitorIO.OFFTimer1 = (double)counter1[i] / 100;

                                }
                            }
                        }
                    }
                    else
                    {

                        chkMonitorIO.OFFTimer1 = 0;

                    }
                }
                else
                {

                    chkMonitorIO.OFFTimer1 = 0;

                }

                // OFF2 uses the same three IDs. Unlike OFF1, its update does not depend on CNT_ENA
                // being 2 but on PRG_OFF_ANDOR. Where no update happens, OFFTimer2 keeps its last
                // value.
                if (PRG_OFF2_ID[i] == 16 || PRG_OFF2_ID[i] == 17 || PRG_OFF2_ID[i] == 18) // TP, TIM1, TIM2
                {
                    if (CNT_ENA[i] != 0)
                    {
                        chkTime = 0;
                        if (PRG_OFF2_ID[i] == 16) // TP
                        {
                            if (PRG_OFF1_TIM_TP[i] == 2) // tp
                            {
                                chkNo = (uint)(PRG_OFF2_TIM_TP_No[i] - 1);
                                chkTime = (ulong)((TP_Val2[chkNo] * 10 + TP_Val3[chkNo] / 10000) * 10);
                            }
                            else if (PRG_OFF1_TIM_TP[i] == 4)
                            {
                                chkNo = (uint)(PRG_OFF2_TIM_TP_No[i] - 1);
                                chkTime = (ulong)((Ether_Val2[chkNo] * 10 + Ether_Val3[chkNo] / 10000) * 10);
                            }
                            else
                            {
                                chkTime = (ulong)(PRG_OFF2_TIM_Val[i] * 10);
                            }
                        }
                        else if (PRG_OFF2_ID[i] == 17)
                        {
                            chkTime = (ulong)Common.g_Func_Hardtima.T1_Data * 100;

                        }
                        else if (PRG_OFF2_ID[i] == 18)
                        {
                            chkTime = (ulong)Common.g_Func_Hardtima.T2_Data * 100;
                        }
                        // With OR, OFFTimer2 follows counter1 during the first span (Span2_flag
                        // 0), while it is below the OFF2 limit.
                        if (PRG_OFF_ANDOR[i] == 2) //'OR
                        {
                            if (Span2_flag[i] == 0)
                            {
                                if (counter1[i] < chkTime)
                                {
                                    chkMonitorIO.OFFTimer2 = (double)counter1[i] / 100;
                                }
                            }
                        }
                        else if (PRG_OFF_ANDOR[i] == 3) //'AND
                        {
                            // With AND, OFFTimer2 follows counter1 only in the second span
                            // (Span2_flag 1), while it is below the OFF2 limit.
                            if (Span2_flag[i] == 1)
                            {
                                if (Span2_flag[i] != 0)
                                {
                                    if (counter1[i] < chkTime)
                                    {
                                        chkMonitorIO.OFFTimer2 = (double)counter1[i] / 100;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // With CNT_ENA 0, the OFF2 display is reset to 0 even though its ID
                        // selects a timer.
                        chkMonitorIO.OFFTimer2 = 0;
                    }
                }
                else
                {
                    chkMonitorIO.OFFTimer2 = 0;
                }
            }
        }
    }
}
