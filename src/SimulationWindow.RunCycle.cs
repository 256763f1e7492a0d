/*
 * Simulates a controller scan cycle inside the window. cmt_cb, the section marked as every 5 ms,
 * samples and filters the inputs. It computes one-pass edge bits with Signal_trigger_Check, runs
 * the counter, timer and serial functions while RUN_flag is 1, then clears the edges with
 * Signal_trigger_OFF and keeps the run clock and power-on delay. cmt_1ms drives function timers,
 * flashing patterns, alarm codes and, every 10 calls, the user program. PROGRAM handles start and
 * stop, evaluating MS_State and advancing BarCode_check each call, while R_RSPI_Barcode fills the
 * BarCode tables from one block of barcode settings.
 */
using System;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media.Animation;



using System.Printing;


namespace WelvaVia
{
    /// <summary>
    /// SimulationWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SimulationWindow : Window
    {
        #region SimulationWindow

        /// <summary>
        /// Does nothing until PowerON_flag is 1, which cmt_cb sets after its start-up count. Each
        /// call evaluates the multi-select conditions and advances barcode checking before deciding
        /// the run state: Runflg at 1 means run, any other value means stop, and each transition's
        /// reset work is done once by way of RUN_OFF_memo.
        /// </summary>
        void PROGRAM()
        {

            if (PowerON_flag == 1)
            {
                MS_State();
                BarCode_check();

                if (Runflg == 1)
                {
                    test_flag = 1;
                }
                // Because test_flag was just set to 1 whenever Runflg is 1, this branch is taken
                // exactly when Runflg is 1.
                if (Runflg == 1 && test_flag == 1)
                {
                    // RUN_OFF_memo at 1 marks the first run call after a stop, so the output reset
                    // below happens once per start rather than on every cycle.
                    if (RUN_OFF_memo == 1)
                    {
                        SET_OUT = 0;
                        SET_OUT2 = 0;
                        SET_OUT3 = 0;
                        SET_OUT4 = 0;
                        SET_OUT5 = 0;
                        SET_OUT_memo = 0;
                        SET_Relay_memo[0] = 0;
                        SET_Relay_memo[1] = 0;
                        SET_Relay_memo[2] = 0;
                        SET_Relay_memo[3] = 0;
                        SET_OUTPUT = 0;
                        RUN_INI_flag = 1;
                        // cmt_1ms counts RUN_INI_CNT down once per 10-call step and clears
                        // RUN_INI_flag after it reaches 0, so INIT_Timer = 3 gives 30 steps, about
                        // 300 ms if each call is 1 ms.
                        RUN_INI_CNT = (INIT_Timer * 10);
                    }

                    // Cleared so that the next stop is seen as a new transition and its clearing
                    // block runs.
                    RUN_OFF_memo = 0;
                    free_input();
                    // RUN_flag gates Func_Counter, Func_Timer and Func_Serial in cmt_cb and the
                    // function timers and log timers in cmt_1ms.
                    RUN_flag = 1;
                }
                else
                {
                    test_flag = 0;
                }
                if (test_flag == 0)
                {
                    RUN_flag = 0;
                    // RUN_OFF_memo at 0 marks the first stop call; setting it to 1 makes the
                    // clearing below run once per stop and arms the output reset for the next
                    // start.
                    if (RUN_OFF_memo == 0)
                    {
                        RUN_OFF_memo = 1;
                        RUN_INI_flag = 0;
                        SET_OUTPUT = 0;
                        SET_OUT = 0;
                        SET_OUT2 = 0;
                        SET_OUT3 = 0;
                        SET_OUT4 = 0;
                        SET_OUT5 = 0;
                        SET_OUT_memo = 0;
                        SET_Relay_memo[0] = 0;
                        SET_Relay_memo[1] = 0;
                        SET_Relay_memo[2] = 0;
                        SET_Relay_memo[3] = 0;

                        Relay_OUT[0] = 0;
                        Relay_OUT[1] = 0;
                        Relay_OUT[2] = 0;
                        Relay_OUT[3] = 0;
                        test_flag = 0;
                        OUT_IS = 0;
                        Relay_IS[0] = 0;
                        Relay_IS[1] = 0;
                        Relay_IS[2] = 0;
                        Relay_IS[3] = 0;
                        // Clears the 272 per-step program state entries, the same count cmt_1ms
                        // uses for counter and counter1, so a restart begins with all of them at
                        // zero.
                        for (int j = 0; j < 272; j++)
                        {
                            PRG_flag[j] = 0;
                            Cond_memo[j] = 0;
                            PRG_Time[j] = 0;
                            Span2_flag[j] = 0;
                            CNT_ENA[j] = 0;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns false after writing the exception message to the console if any step throws,
        /// otherwise true. Sec5m_Flag counts calls so that the run clock and start-up count advance
        /// only on every second call.
        /// </summary>
        bool cmt_cb()
        {
            bool IsSuccess = true;

            try
            {
                /////////////////////// 5ms毎 ///////////////////////////

                Sec5m_Flag++;

                IN_NOW = 0;
                IN_NOW = (int)BoolToByte(MainWindow.m_CommonData.INMonitorIO, 0, Common.IN_NUM);

                // While Power_Down is at or below 2500, inputs are held at zero and the filter
                // history restarts, so IN_ST and IN_ST2 stay 0 and no input edges arise.
                if (Power_Down > 2500)
                {
                   
                    // Two-sample filter: down_data marks bits that changed since the last sample
                    // and up_data the stable ones. A stable bit takes its new reading, a changed
                    // bit keeps its old IN_ST value, so a bit enters IN_ST only after reading the
                    // same twice.
                    if (IN_NOW != IN_OLD)
                    {
                        int down_data = IN_NOW ^ IN_OLD;
                        int up_data = ~down_data;
                        int no_edge_data1 = (IN_NOW & up_data);
                        int no_edge_data2 = (IN_ST & down_data);
                        // Example: a bit reading 0, 1, 1 gives IN_ST 0, 0, 1, and a single 1
                        // between two 0 readings never reaches IN_ST.
                        IN_ST = (no_edge_data1 | no_edge_data2);
                    }
                    else
                    {
                        // With no change every bit is stable, so the formula above reduces to the
                        // raw reading.
                        IN_ST = IN_NOW;
                    }
                    IN_OLD = IN_NOW;

                    // RUN, RESET and EMERGENCY are packed at bits 0, 4 and 8.
                    IN_NOW2 = 0;
                    if (MainWindow.m_CommonData.RUNMonitorIO.IO_State) IN_NOW2 = (IN_NOW2 | 1);
                    if (MainWindow.m_CommonData.RESETMonitorIO.IO_State) IN_NOW2 = (IN_NOW2 | 0x0010);
                    if (MainWindow.m_CommonData.EMERGENCYMonitorIO.IO_State) IN_NOW2 = (IN_NOW2 | 0x0100);

                    // ANDing with the previous sample sets a bit only after two consecutive on
                    // readings but clears it on the first off reading, unlike IN_ST, which filters
                    // both directions.
                    IN_ST2 = IN_NOW2 & IN_OLD2;
                    IN_OLD2 = IN_NOW2;
                }
                else
                {
                 
                    IN_ST = 0;
              
                    IN_NOW = 0;
                    IN_OLD = 0;
                    IN_ST2 = 0;
                    IN_NOW2 = 0;
                    IN_OLD2 = 0;
                   
                }
                // Re-read on every call, so a changed T1 or T2 setting takes effect on the next
                // pass; the raw setting is multiplied by 100.
                SET_TIMER1 = (ulong)Common.g_Func_Hardtima.T1_Data * 100;
                SET_TIMER2 = (ulong)Common.g_Func_Hardtima.T2_Data * 100;

                if (PowerON_flag == 1)
                {
                    // Mask edges are computed before the functions and cleared after them, so each
                    // is seen by one pass of Func_Counter, Func_Timer and Func_Serial.
                    Signal_trigger_Check();
                    if (RUN_flag == 1)
                    {
                        Func_Counter();
                        Func_Timer();
                        Func_Serial();

                    }
                    else
                    {
                        // LOG_match_MEMO is held at 0 whenever the functions are not run.
                        LOG_match_MEMO = 0;
                    }
                    Signal_trigger_OFF();
                }
                // Sec5m_Flag reaching 2 marks every second 5 ms tick, so RUN_TIME counts 10 ms
                // units and 100 of them make 1 s per RUN_TIME_SEC step if the tick really is 5 ms.
                // The counts cascade to minutes, hours and days with no upper limit on days.
                if (Sec5m_Flag == 2)
                {
                    if (RUN_flag == 1)
                    {
                        RUN_TIME++;
                        if (RUN_TIME == 100)
                        {
                            RUN_TIME = 0;
                            RUN_TIME_SEC++;
                            if (RUN_TIME_SEC == 60)
                            {
                                RUN_TIME_SEC = 0;
                                RUN_TIME_MIN++;
                               
                                if (RUN_TIME_MIN == 60)
                                {
                                    RUN_TIME_MIN = 0;
                                    RUN_TIME_HOUR++;
                                    if (RUN_TIME_HOUR == 24)
                                    {
                                        RUN_TIME_HOUR = 0;
                                        RUN_TIME_DAY++;
                                    }
                                }
                            }
                        }
                    }

                    // Start-up delay: Timer_Flag advances once per two calls up to 1008, so
                    // PowerON_flag becomes 1 after 2016 calls, about 10 s at 5 ms per call. Until
                    // then PROGRAM does nothing and cmt_cb skips the trigger and function steps.
                    if (PowerON_flag != 1)
                    {
                        Timer_Flag++;
                        if (Timer_Flag == 1008)
                        {
                            PowerON_flag = 1;
                        }
                    }
                    // Reset only on reaching 2, which is why the clock and start-up count step
                    // once per two calls.
                    Sec5m_Flag = 0;
                }
            }
            catch (Exception ex)
            {
                IsSuccess = false;
                Console.WriteLine(ex.Message);
            }
            return IsSuccess;
        }

        /// <summary>
        /// Every timing here is a count of calls, named for a 1 ms period. It advances the function
        /// timers while running, derives 1000-, 100- and 10-call steps from separate counters, and
        /// on the 10-call step runs the user program and the display.
        /// </summary>
        void cmt_1ms()
        {

            if (RUN_flag == 1)
            {
                // Each enabled timer has a three-stage prescaler: TIM_Counter rolls over every 100
                // counted calls, TIM_Counter_sec every 60 of those and TIM_Counter_min every 60 of
                // those. TIM_UNIT 0, 1 or 2 picks the stage that steps Func_TIM: every 100, 6000
                // or 360000 calls, i.e. 0.1 s, 6 s or 6 min at 1 ms per call.
                for (int j = 0; j < Common.Tima_NUM; j++)
                {
                    // リアル動作
                    if (TIM_ENA[j] == 1)
                    {
                        // TIM_match 0 stops counting, and because the later stages are fed only by
                        // TIM_Counter the whole chain holds its position.
                        if (TIM_match[j] != 0)
                        {
                            TIM_Counter[j]++;
                        }
                        if (TIM_Counter[j] >= 100)
                        {
                            TIM_Counter[j] = 0;
                            if (TIM_UNIT[j] == 0)
                            {
                                // TIM_match 1 counts Func_TIM up to at most 99999 and 2 counts it
                                // down to no less than 0; any other nonzero value advances the
                                // prescaler without changing Func_TIM.
                                if (TIM_match[j] == 1)
                                {
                                    if (Func_TIM[j] < 99999)
                                        Func_TIM[j]++;
                                }
                                if (TIM_match[j] == 2)
                                {
                                    if (Func_TIM[j] > 0)
                                        Func_TIM[j]--;
                                }
                            }
                            // Advanced whatever the unit, so the later stages keep counting even
                            // when they do not step Func_TIM.
                            TIM_Counter_sec[j]++;
                        }
                        if (TIM_Counter_sec[j] >= 60)
                        {
                            TIM_Counter_sec[j] = 0;
                            if (TIM_UNIT[j] == 1)
                            {
                                if (TIM_match[j] == 1)
                                {
                                    if (Func_TIM[j] < 99999)
                                        Func_TIM[j]++;
                                }
                                if (TIM_match[j] == 2)
                                {
                                    if (Func_TIM[j] > 0)
                                        Func_TIM[j]--;
                                }
                            }
                            TIM_Counter_min[j]++;
                        }
                        if (TIM_Counter_min[j] >= 60)
                        {
                            TIM_Counter_min[j] = 0;
                            if (TIM_UNIT[j] == 2)
                            {
                                if (TIM_match[j] == 1)
                                {
                                    if (Func_TIM[j] < 99999)
                                        Func_TIM[j]++;
                                }
                                if (TIM_match[j] == 2)
                                {
                                    if (Func_TIM[j] > 0)
                                        Func_TIM[j]--;
                                }
                            }
                        }
                    }
                }
            }
            T1s_CNT++;
            // Every 1000 calls T1s_flag is set and Global_Flag toggles, giving a square wave of
            // 1000 calls high and 1000 low; T1s_flag is not cleared here.
            if (T1s_CNT == 1000)
            {
                T1s_CNT = 0;
                T1s_flag = 1;
                if (Global_Flag == 0)
                {
                    Global_Flag = 1;
                }
                else
                {
                    Global_Flag = 0;
                }

            }

            RS232C_T100ms_CNT++;
            if (RS232C_T100ms_CNT == 100)
            {
                RS232C_T100ms_CNT = 0;
                RS232C_T100ms_flag = 1;


                // Once powered on, every 100 calls RS232_ErrFlag 1, 2 and 4 map to ALM_Con 2, 4
                // and 8; any other value leaves ALM_Con as it was.
                if (PowerON_flag == 1)
                {
                    if (RS232_ErrFlag == 1)
                    {
                        ALM_Con = 2;
                    }
                    else if (RS232_ErrFlag == 2)
                    {
                        ALM_Con = 4;
                    }
                    else if (RS232_ErrFlag == 4)
                    {
                        ALM_Con = 8;
                    }
                }
            }

            // RX_TimeOUT counts calls while SCI_STATUS is 4 and is neither limited nor reset here.
            if (SCI_STATUS == 4)
            {
                RX_TimeOUT++;
            }

            /////////////////// 10ms毎 /////////////////////
            PRG_T10ms_CNT++;
            // The 10-call step: each of the 272 counter and counter1 entries advances by one.
            if (PRG_T10ms_CNT == 10)
            {
                PRG_T10ms_CNT = 0;
                PRG_T10ms_flag = 1;
                for (int m = 0; m < 272; m++)
                {
                    counter[m]++;
                    counter1[m]++;
                }
                // RUN_INI_flag drops on the step after RUN_INI_CNT reaches 0: from 2 the count
                // goes to 1 and 0 over two steps and the flag clears on the third, so the initial
                // period lasts INIT_Timer*10+1 steps.
                if (RUN_INI_CNT > 0)
                {
                    RUN_INI_CNT--;
                }
                else
                {
                    RUN_INI_flag = 0;
                }

                // Each flash channel counts down and, on the step it reaches 0, toggles its flag
                // and reloads with the ON or OFF setting times 10. With ONOFF1_ON = 5 and
                // ONOFF1_OFF = 3, Flash_flag1 is 1 for 50 steps and 0 for 30, 500 ms and 300 ms at
                // 10 ms per step; a setting of 0 toggles the flag every step.
                if (Flash_CNT1 != 0)
                {
                    Flash_CNT1--;
                }
                if (Flash_CNT1 == 0)
                {
                    if (Flash_flag1 == 0)
                    {
                        Flash_flag1 = 1;
                        Flash_CNT1 = (ONOFF1_ON * 10);
                    }
                    else
                    {
                        Flash_flag1 = 0;
                        Flash_CNT1 = (ONOFF1_OFF * 10);
                    }
                }

                // Same pattern as channel 1, using the ONOFF2 settings.
                if (Flash_CNT2 != 0)
                {
                    Flash_CNT2--;
                }
                if (Flash_CNT2 == 0)
                {
                    if (Flash_flag2 == 0)
                    {
                        Flash_flag2 = 1;
                        Flash_CNT2 = (ONOFF2_ON * 10);
                    }
                    else
                    {
                        Flash_flag2 = 0;
                        Flash_CNT2 = (ONOFF2_OFF * 10);
                    }
                }

                // Same pattern as channel 1, using the ONOFF3 settings.
                if (Flash_CNT3 != 0)
                {
                    Flash_CNT3--;
                }
                if (Flash_CNT3 == 0)
                {
                    if (Flash_flag3 == 0)
                    {
                        Flash_flag3 = 1;
                        Flash_CNT3 = (ONOFF3_ON * 10);
                    }
                    else
                    {
                        Flash_flag3 = 0;
                        Flash_CNT3 = (ONOFF3_OFF * 10);
                    }
                }

                // The user program runs only while test_flag is 1, set by PROGRAM from Runflg; the
                // display refresh runs on every step.
                if (test_flag == 1)
                {
                    R_MAIN_UserInit();
                }
                IO_Display();
            }
            // The log timers count calls only while running and restart from 0 at each run.
            if (RUN_flag == 1)
            {
                LOG_Timer1++;
                LOG_Timer2++;
            }
            else
            {
                LOG_Timer1 = 0;
                LOG_Timer2 = 0;
            }
            TP_time++;
        }
        /// <summary>
        /// Builds rising and falling edge masks by comparing each signal with the value saved on
        /// the previous call, then saves the current value. SET_IN takes the filtered IN_ST, not
        /// the raw inputs.
        /// </summary>
        void Signal_trigger_Check()
        {
            ulong down_data;
            int rn;
            SET_IN = (ulong)IN_ST;

            down_data = SET_IN | INPUT_MEMO;
            // The previous value is a subset of the OR, so the subtraction never borrows and
            // equals current AND NOT previous. Example: current 0b0110, previous 0b0011: OR
            // 0b0111, ON edge 0b0100, OFF edge 0b0111 - 0b0110 = 0b0001.
            IN_ON_Edge = down_data - INPUT_MEMO;
            IN_OFF_Edge = down_data - SET_IN;
            INPUT_MEMO = SET_IN;


            // SET_OUTPUT and Relay_OUT are written by R_MAIN_UserInit, so a change made by the
            // user program shows as an edge on the next call of this method.
            down_data = SET_OUTPUT | OUTPUT_MEMO;
            OUT_ON_Edge = down_data - OUTPUT_MEMO;
            OUT_OFF_Edge = down_data - SET_OUTPUT;
            OUTPUT_MEMO = SET_OUTPUT;


            for (rn = 0; rn < 4; rn++)
            {
                down_data = Relay_OUT[rn] | Relay_MEMO[rn];
                Relay_ON_Edge[rn] = down_data - Relay_MEMO[rn];
                Relay_OFF_Edge[rn] = down_data - Relay_OUT[rn];
                Relay_MEMO[rn] = Relay_OUT[rn];
            }


            down_data = Ether_Flag | Ether_MEMO;
            Ether_ON_Edge = down_data - Ether_MEMO;
            Ether_OFF_Edge = down_data - Ether_Flag;
            Ether_MEMO = Ether_Flag;


            for (rn = 0; rn < 4; rn++)
            {
                down_data = TP_IN[rn] | TP_IN_MEMO[rn];
                TP_IN_ON_Edge[rn] = down_data - TP_IN_MEMO[rn];
                TP_IN_OFF_Edge[rn] = down_data - TP_IN[rn];
                TP_IN_MEMO[rn] = TP_IN[rn];
            }

            // Sig_Change reports any input, output or relay edge; Ether and TP_IN edges are not
            // part of it.
            down_data = IN_ON_Edge | IN_OFF_Edge | OUT_ON_Edge | OUT_OFF_Edge;
            for (rn = 0; rn < 4; rn++)
            {
                down_data |= Relay_ON_Edge[rn];
                down_data |= Relay_OFF_Edge[rn];
            }



            if (down_data == 0)
            {
                Sig_Change = 0;
            }
            else
            {
                Sig_Change = 1;
            }


            // RUN, INIT and EMG edges are single flags set to 1 on a change, not masks.
            // Signal_trigger_OFF resets the INIT ones but not RUN_ON_Edge, RUN_OFF_Edge or the EMG
            // edges, so once set these stay 1 unless other code clears them.
            if (RUN_MEMO != RUN_flag)
            {
                if (RUN_flag == 1)
                {
                    RUN_ON_Edge = 1;
                }
                else
                {
                    RUN_OFF_Edge = 1;
                }
                RUN_MEMO = RUN_flag;
            }

            if (INIT_MEMO != RUN_INI_flag)
            {
                if (RUN_INI_flag == 1)
                {
                    INIT_ON_Edge = 1;
                }
                else
                {
                    INIT_OFF_Edge = 1;
                }
                INIT_MEMO = RUN_INI_flag;
            }

            if (EMG_MEMO != EMG_flag)
            {
                if (EMG_flag == 1)
                {
                    EMG_ON_Edge = 1;
                }
                else
                {
                    EMG_OFF_Edge = 1;
                }
                EMG_MEMO = EMG_flag;
            }

        }




        /// <summary>
        /// Clears the mask edges and the INIT edges after the functions in cmt_cb have read them,
        /// so these exist for exactly one pass.
        /// </summary>
        void Signal_trigger_OFF()
        {
            int rn;
            IN_ON_Edge = 0;
            IN_OFF_Edge = 0;
            OUT_ON_Edge = 0;
            OUT_OFF_Edge = 0;
            Ether_ON_Edge = 0;
            Ether_OFF_Edge = 0;
            INIT_ON_Edge = 0;
            INIT_OFF_Edge = 0;
            for (rn = 0; rn < 4; rn++)
            {
                Relay_ON_Edge[rn] = 0;
                Relay_OFF_Edge[rn] = 0;
                TP_IN_ON_Edge[rn] = 0;
                TP_IN_OFF_Edge[rn] = 0;
            }
        }




        /// <summary>
        /// Runs the user program, then publishes its results: SET_OUT2 to SET_OUT5 go to the four
        /// relay words in order, and SET_OUT, cut to its low 16 bits, goes to SET_OUTPUT.
        /// Signal_trigger_Check and MS_State read these copies, so a change made by main_PRG shows
        /// there only after this copy.
        /// </summary>
        void R_MAIN_UserInit()
        {
            main_PRG();

            Relay_OUT[0] = (ulong)SET_OUT2;
            Relay_OUT[1] = (ulong)SET_OUT3;
            Relay_OUT[2] = (ulong)SET_OUT4;
            Relay_OUT[3] = (ulong)SET_OUT5;

            SET_OUTPUT = ((UInt16)SET_OUT);
        }




        /// <summary>
        /// Evaluates each enabled multi-select entry against the current inputs, outputs and relays
        /// and sets or clears that entry's OUT_table bits in temp_SET_multiselect_ONOFF. Bits of
        /// entries that are not enabled keep their previous state, and multiselect_state_inversion
        /// holds the complement of the result.
        /// </summary>
        void MS_State()
        {
            // Cond[0] holds the low 16 bits of SET_IN above the low 16 bits of SET_OUT: SET_IN
            // 0x0005 and SET_OUT 0x0003 give 0x00050003. Cond[1] to Cond[4] hold the relay words
            // in reverse order, Relay_OUT[3] first.
            Current_Value = (UInt16)SET_IN;
            Current_Value <<= 16;
            Current_Value |= (UInt16)SET_OUT;
            Cond[0] = Current_Value;

            Current_Value = (UInt64)Relay_OUT[3];
            Cond[1] = Current_Value;
            Current_Value = (UInt64)Relay_OUT[2];
            Cond[2] = Current_Value;
            Current_Value = (UInt64)Relay_OUT[1];
            Cond[3] = Current_Value;
            Current_Value = (UInt64)Relay_OUT[0];
            Cond[4] = Current_Value;

            

            to_temp_SET_multiselect_ONOFF = temp_SET_multiselect_ONOFF;

            for (int MSnum = 0; MSnum < Common.Multi_NUM; MSnum++)
            {
                if (charPRG_checkbox_ONOFF_ENA[MSnum] == 1)
                {
                    MS_OUT_Temp = OUT_table[MSnum];
                    // The entry's bits are cleared first and set again only if its condition
                    // holds, so a failed or empty condition leaves them 0.
                    to_temp_SET_multiselect_ONOFF &= ~MS_OUT_Temp;

                    // Per word, CB_ONOFF_temp gives the wanted state of each bit: the ON part
                    // keeps bits that are 1 and wanted 1, the OFF part keeps bits that are 0 and
                    // wanted 0. ANDing with UInt64.MaxValue has no effect on a 64-bit value.
                    Comp_With_Chk_ON[0] = Cond[0] & CB_ONOFF_temp[MSnum, 0];
                    Comp_With_Chk_ON[1] = Cond[1] & CB_ONOFF_temp[MSnum, 1];
                    Comp_With_Chk_ON[2] = Cond[2] & CB_ONOFF_temp[MSnum, 2];
                    Comp_With_Chk_ON[3] = Cond[3] & CB_ONOFF_temp[MSnum, 3];
                    Comp_With_Chk_ON[4] = Cond[4] & CB_ONOFF_temp[MSnum, 4];

                    Comp_With_Chk_OFF[0] = ~Cond[0] & UInt64.MaxValue & ~CB_ONOFF_temp[MSnum, 0] & UInt64.MaxValue;
                    Comp_With_Chk_OFF[1] = ~Cond[1] & UInt64.MaxValue & ~CB_ONOFF_temp[MSnum, 1] & UInt64.MaxValue;
                    Comp_With_Chk_OFF[2] = ~Cond[2] & UInt64.MaxValue & ~CB_ONOFF_temp[MSnum, 2] & UInt64.MaxValue;
                    Comp_With_Chk_OFF[3] = ~Cond[3] & UInt64.MaxValue & ~CB_ONOFF_temp[MSnum, 3] & UInt64.MaxValue;
                    Comp_With_Chk_OFF[4] = ~Cond[4] & UInt64.MaxValue & ~CB_ONOFF_temp[MSnum, 4] & UInt64.MaxValue;

                    // charPRG_checkbox_ONOFF selects the bits that take part. The ON and OFF parts
                    // never share a bit, so the addition acts as OR and Calc keeps each selected
                    // bit whose state matches. Example: selection 0b11, wanted 0b01, actual 0b01
                    // gives ON 0b01 and OFF 0b10, so Calc equals the selection.
                    Comp_Current_Value[0] = charPRG_checkbox_ONOFF[MSnum, 0];
                    Calc[0] = Comp_With_Chk_ON[0] & Comp_Current_Value[0];

                    Comp_Current_Value[1] = charPRG_checkbox_ONOFF[MSnum, 1];
                    Calc[1] = Comp_With_Chk_ON[1] & Comp_Current_Value[1];

                    Comp_Current_Value[2] = charPRG_checkbox_ONOFF[MSnum, 2];
                    Calc[2] = Comp_With_Chk_ON[2] & Comp_Current_Value[2];

                    Comp_Current_Value[3] = charPRG_checkbox_ONOFF[MSnum, 3];
                    Calc[3] = Comp_With_Chk_ON[3] & Comp_Current_Value[3];

                    Comp_Current_Value[4] = charPRG_checkbox_ONOFF[MSnum, 4];
                    Calc[4] = Comp_With_Chk_ON[4] & Comp_Current_Value[4];

                    Calc[0] += Comp_With_Chk_OFF[0] & Comp_Current_Value[0];
                    Calc[1] += Comp_With_Chk_OFF[1] & Comp_Current_Value[1];
                    Calc[2] += Comp_With_Chk_OFF[2] & Comp_Current_Value[2];
                    Calc[3] += Comp_With_Chk_OFF[3] & Comp_Current_Value[3];
                    Calc[4] += Comp_With_Chk_OFF[4] & Comp_Current_Value[4];

                    // An entry with no bit selected in any of the five words never sets its
                    // output.
                    if (Comp_Current_Value[0] != 0 || Comp_Current_Value[1] != 0 || Comp_Current_Value[2] != 0 || Comp_Current_Value[3] != 0 || Comp_Current_Value[4] != 0)
                    {
                        // AND requires every selected bit in all five words to match.
                        if (charPRG_checkbox_ONOFF_ANDOR[MSnum] == 0) //AND条件
                        {
                            if (Calc[0] == Comp_Current_Value[0] && Calc[1] == Comp_Current_Value[1] && Calc[2] == Comp_Current_Value[2] && Calc[3] == Comp_Current_Value[3] && Calc[4] == Comp_Current_Value[4])
                            {
                                to_temp_SET_multiselect_ONOFF |= MS_OUT_Temp;
                            }
                            else
                            {
                                to_temp_SET_multiselect_ONOFF |= 0;
                            }
                        }
                        else if (charPRG_checkbox_ONOFF_ANDOR[MSnum] == 1) //OR条件
                        {
                            // OR needs one matching bit in any word; an ANDOR value other than 0
                            // or 1 leaves the output cleared.
                            if (Calc[0] != 0 || Calc[1] != 0 || Calc[2] != 0 || Calc[3] != 0 || Calc[4] != 0)
                            {
                                to_temp_SET_multiselect_ONOFF |= MS_OUT_Temp;
                            }
                            else
                            {
                                to_temp_SET_multiselect_ONOFF |= 0;
                            }
                        }
                    }
                }
                else
                {
                    to_temp_SET_multiselect_ONOFF |= 0;
                }
            }
            temp_SET_multiselect_ONOFF = to_temp_SET_multiselect_ONOFF;
            multiselect_state_inversion = ~to_temp_SET_multiselect_ONOFF;
        }

        /// <summary>
        /// Spreads barcode comparison over several calls, one block of 90 entries per call, driven
        /// by Data_end: 0 means idle, 255 delays the start by one call, 1 to 9 select the block and
        /// reaching 10 ends the pass. Each result lands in a bit of Cmp_Result row 0 or 1, one row
        /// per cut-data set.
        /// </summary>
        void BarCode_check()
        {
            int a;
            int temp_Reg_result1 = 0;
            int temp_Reg_result2 = 0;


            if (Data_end == 0)
            {
                return;
            }
            else if (Data_end == 255)
            {
                // Becomes 1 here, but the first block runs only on the next call.
                Data_end = 1;
                return;
            }
            else if (Data_end == 1)
            {
                // Before the first block, bits 0 to BarCord_MAX-1 of both result rows are cleared.
                // Bit n sits in byte n/8 under mask 1 << n%8: n = 13 gives byte 1, mask 0x20.
                TEMP102 = (Data_end - 1) * 90;
                TEMP101 = 0;
                while (TEMP101 < BarCord_MAX)
                {
                    TEMP104 = TEMP102 / 8;
                    a = (0x00000001 << TEMP102 % 8);
                    Cmp_Result[0, TEMP104] = Cmp_Result[0, TEMP104] & ~a;
                    Cmp_Result[1, TEMP104] = Cmp_Result[1, TEMP104] & ~a;

                    TEMP101++;
                    TEMP102++;
                }

                if (Data_end == 127)
                {
                    Data_end = 0;
                    TEMP101 = 0;
                    while (TEMP101 < Common.OUT_NUM) // バーコードの出力チェック
                    {
                        //検査必要ONの場合はロジック終了を遅らせゆっくり検査させる
                        if (BarCode_ON_OUT[TEMP101] == 1)
                        {
                            BarCode_Next = 1;
                            break;
                        }
                        TEMP101++;
                    }

                    if (BarCode_Next == 0)
                    {
                        TEMP101 = 0;
                        while (TEMP101 < Common.FLG_NUM) // バーコードの出力チェック
                        {
                            //検査必要ONの場合はロジック終了を遅らせゆっくり検査させる
                            if (BarCode_ON_Flag[TEMP101] == 1)
                            {
                                BarCode_Next = 1;
                                break;
                            }
                            TEMP101++;
                        }
                    }
                }
                Bar_Check_CNT = 1;
                TEMP103 = Data_end / 7;
            }
           

            // Block Data_end covers entries (Data_end-1)*90 to that plus 89; Data_end 3 gives 180
            // to 269. TEMP102 runs alongside TEMP101 with the same value, so entry n maps to bit
            // n.
            TEMP103 = (Data_end - 1) * 90;

            TEMP102 = (Data_end - 1) * 90;

            TEMP101 = TEMP103;

            while (TEMP101 < TEMP103 + 90)
            {
                Reg_result = 1;
                TEMP104 = TEMP102 / 8;
                a = (0x00000001 << TEMP102 % 8);

                Regex_ID = 1;      

                // Each enabled cut-data set is tested by Regex, selected through BarSetNum, and
                // its Reg_result is read back afterwards.
                if (Common.g_Func_Barcode.CutDatas[0].IsCut_Ene == 1)
                {
                    BarSetNum = 0;
                    Regex(TEMP101, 1);
                    temp_Reg_result1 = Reg_result;
                }

                if (Common.g_Func_Barcode.CutDatas[1].IsCut_Ene == 1)
                {
                    BarSetNum = 1;
                    Regex(TEMP101, 1);
                    temp_Reg_result2 = Reg_result;
                }

                // A result of 0 counts as a match: the entry's bit is set and B_TEMP1 takes its
                // BarCord_Text_No; any other result clears the bit.
                if (temp_Reg_result1 == 0)
                {
                    Cmp_Result[0, TEMP104] = Cmp_Result[0, TEMP104] | a;
                    B_TEMP1 = BarCord_Text_No[TEMP101];
                }
                else
                {
                    Cmp_Result[0, TEMP104] = Cmp_Result[0, TEMP104] & ~a;
                }
                

                if (temp_Reg_result2 == 0)
                {
                    Cmp_Result[1, TEMP104] = Cmp_Result[1, TEMP104] | a;
                    B_TEMP1 = BarCord_Text_No[TEMP101];
                }
                else
                {
                    Cmp_Result[1, TEMP104] = Cmp_Result[1, TEMP104] & ~a;
                }


                Bar_Check_CNT++;
                TEMP101++;
                TEMP102++;
            }
            Data_end++;
            // After block 9, entries 0 to 809 have been compared, so the pass ends. BarCode_Next
            // becomes 1 if any BarCode_ON_OUT or BarCode_ON_Flag entry is 1, and is not set back
            // to 0 here; BarCode_Scan marks the finished pass.
            if (Data_end == 10)
            {
                Data_end = 0;
                TEMP101 = 0;
                while (TEMP101 < Common.OUT_NUM) // バーコードの出力チェック
                {
                    //検査必要ONの場合はロジック終了を遅らせゆっくり検査させる
                    if (BarCode_ON_OUT[TEMP101] == 1)
                    {
                        BarCode_Next = 1;
                        break;
                    }
                    TEMP101++;
                }

                if (BarCode_Next == 0)
                {
                    TEMP101 = 0;
                    while (TEMP101 < Common.FLG_NUM) // バーコードの出力チェック
                    {
                        //検査必要ONの場合はロジック終了を遅らせゆっくり検査させる
                        if (BarCode_ON_Flag[TEMP101] == 1)
                        {
                            BarCode_Next = 1;
                            break;
                        }
                        TEMP101++;
                    }
                }
                BarCode_Scan = 1;
                Reg_result = 1;
            }
        }




        /// <summary>
        /// Loads block Read_Block of barcode settings, entries Read_Block*630 to that plus 629,
        /// into rows 0 to 629 of BarCode, up to 50 characters each, and records each row's check
        /// type and length. The whole table is cleared first, so rows not loaded read as '\0'.
        /// </summary>
        void R_RSPI_Barcode(int Read_Block)
        {
            int i;
            int ii;
            int j;

            for (i = 0; i < 630; i++)
            {
                for (ii = 0; ii < 50; ii++)
                {
                    BarCode[i, ii] = '\0';
                }
            }


            ii = (Read_Block + 1) * 630;


            j = 0;
            for (i = Read_Block * 630; i < ii; i++)
            {
                int adr2;
                int mojisu;
                int mm;


                adr2 = 0;
                mojisu = 0;

                // Source entries end at index 9999: block 15 starts at 9450, so rows 0 to 549 are
                // loaded and the last 80 stay cleared, with BarCode_Regex and m_Reg_Length not
                // written for them.
                if (i >= 10000)
                {
                    return;
                }



                // mojisu is the write position in the row and runs ahead of mm when one pass
                // writes several characters; the break stops it at 50.
                for (mm = 0; mm < 50; mm++)
                {


                    if (mojisu >= 50)
                    {
                        break;
                    }

                    // Type 2 stores only the first decimal digit of Barcode_Data2 followed by
                    // '\0'; every later position is '\0', and adr2 adds 2 to the recorded length.
                    if (Common.g_Func_Barcode.Data[i].Regex_Check == 2)
                    {
                        if (mm == 0)
                        {
                            if (Common.g_Func_Barcode.Data[i].Regex_Check == 2)
                            {
                                adr2 = 2;
                            }
                            int datasu = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data2);
                            int datasu2 = Convert.ToInt32(datasu.ToString(), 16);
                            string datasu3 = datasu2.ToString();

                            BarCode[j, mojisu] = datasu.ToString()[0];
                            mojisu++;
                            BarCode[j, mojisu] = '\0';
                        }
                        else
                        {
                            BarCode[j, mojisu] = '\0';
                        }
                    }
                    else if (Common.g_Func_Barcode.Data[i].Regex_Check == 6)
                    {
                        // Type 6 writes, at the first position only, two characters each from
                        // Barcode_Data2 and Barcode_Data2_2, then the first decimal digit of each
                        // of the four check values, eight characters in all; the rest of the row
                        // stays '\0'.
                        if (mm == 0)
                        {
                            int datasu = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data2);
                            // Reading the decimal text as hexadecimal and printing it with X2
                            // gives back the decimal digits padded to two: 5 gives "05", and 12
                            // gives 0x12, printed "12". At 100 or more only the first two
                            // characters are kept: 123 gives 0x123, printed "123", stored as '1'
                            // and '2'.
                            int datasu2 = Convert.ToInt32(datasu.ToString(), 16);
                            string datasu3 = datasu2.ToString("X2");
                            BarCode[j, mojisu] = datasu3[0];  // ascii変換後のバーコードがセットされる
                            mojisu++;
                            BarCode[j, mojisu] = datasu3[1];
                            mojisu++;

                            datasu = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data2_2);
                            datasu2 = Convert.ToInt32(datasu.ToString(), 16);
                            datasu3 = datasu2.ToString("X2");
                            BarCode[j, mojisu] = datasu3[0];  // ascii変換後のバーコードがセットされる
                            mojisu++;
                            BarCode[j, mojisu] = datasu3[1];
                            mojisu++;

                            datasu2 = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data3_Check1);
                            BarCode[j, mojisu] = datasu2.ToString()[0];  // ascii変換後のバーコードがセットされる
                            mojisu++;
                            datasu2 = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data3_Check2);
                            BarCode[j, mojisu] = datasu2.ToString()[0];  // ascii変換後のバーコードがセットされる
                            mojisu++;
                            datasu2 = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data3_Check3);
                            BarCode[j, mojisu] = datasu2.ToString()[0];  // ascii変換後のバーコードがセットされる
                            mojisu++;
                            datasu2 = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data3_Check4);
                            BarCode[j, mojisu] = datasu2.ToString()[0];  // ascii変換後のバーコードがセットされる

                        }
                        else
                        {
                            BarCode[j, mojisu] = '\0';
                        }
                    }
                    else if (Common.g_Func_Barcode.Data[i].Regex_Check == 7)
                    {
                        // Type 7 is type 6 without Barcode_Data2_2: two characters, then four
                        // check digits.
                        if (mm == 0)
                        {

                            int datasu = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data2);
                            int datasu2 = Convert.ToInt32(datasu.ToString(), 16);
                            string datasu3 = datasu2.ToString("X2");
                            BarCode[j, mojisu] = datasu3[0];  // ascii変換後のバーコードがセットされる
                            mojisu++;
                            BarCode[j, mojisu] = datasu3[1];
                            mojisu++;

                            datasu2 = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data3_Check1);
                            BarCode[j, mojisu] = datasu2.ToString()[0];  // ascii変換後のバーコードがセットされる
                            mojisu++;
                            datasu2 = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data3_Check2);
                            BarCode[j, mojisu] = datasu2.ToString()[0];  // ascii変換後のバーコードがセットされる
                            mojisu++;
                            datasu2 = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data3_Check3);
                            BarCode[j, mojisu] = datasu2.ToString()[0];  // ascii変換後のバーコードがセットされる
                            mojisu++;
                            datasu2 = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data3_Check4);
                            BarCode[j, mojisu] = datasu2.ToString()[0];  // ascii変換後のバーコードがセットされる

                        }
                        else
                        {
                            BarCode[j, mojisu] = '\0';
                        }
                    }
                    else if (Common.g_Func_Barcode.Data[i].Regex_Check == 3)
                    {
                        // Type 3 puts the two characters from Barcode_Data2 in front of the text
                        // of Barcode_Data, which then starts at position 2 because mojisu runs two
                        // ahead of mm; at most 48 characters of text fit, and adr2 adds the prefix
                        // to the length.
                        if (mm == 0)
                        {
                            int datasu = Convert.ToInt32(Common.g_Func_Barcode.Data[i].Barcode_Data2);
                            Int32 datasu2 = Convert.ToInt32(datasu.ToString(), 16);
                            string datasu3 = datasu2.ToString("X2");

                            BarCode[j, mojisu] = datasu3[0];  // ascii変換後のバーコードがセットされる
                            mojisu++;
                            BarCode[j, mojisu] = datasu3[1];
                            mojisu++;
                            if (Common.g_Func_Barcode.Data[i].Barcode_Data.Length > mm)
                            {
                                BarCode[j, mojisu] = Common.g_Func_Barcode.Data[i].Barcode_Data[mm];
                            }
                            adr2 = 2;
                        }
                        else if (Common.g_Func_Barcode.Data[i].Barcode_Data.Length > mm)
                        {
                            BarCode[j, mojisu] = Common.g_Func_Barcode.Data[i].Barcode_Data[mm];
                        }
                    }
                    else if (Common.g_Func_Barcode.Data[i].Barcode_Data.Length > mm)
                    {
                        // Any other type copies Barcode_Data as it is, up to 50 characters,
                        // padding with '\0'.
                        BarCode[j, mojisu] = Common.g_Func_Barcode.Data[i].Barcode_Data[mm];
                    }
                    else
                    {
                        BarCode[j, mojisu] = '\0';
                    }
                    mojisu++;
                }
                BarCode_Regex[j] = Common.g_Func_Barcode.Data[i].Regex_Check;
                // The length is the text length plus the 2-character prefix for types 2 and 3; for
                // types 6 and 7 it is the text length alone, whatever was written to the row.
                m_Reg_Length[j] = Common.g_Func_Barcode.Data[i].Barcode_Data.Length + adr2;
                j++;
            }
        }
        #endregion












    }
}
