/*
 * Decides whether two full copies of the controller settings match, and returns true only when
 * every compared field in the enabled groups is equal. One pair of copies is the static
 * m_CommonData and m_Comp_CommonData objects. The other is the paired Common.g_Func_X and
 * Common.g_Func_X_Read globals, and all of them must be filled before the call. Four checkbox
 * flags on _class choose which groups are compared, and a version number chosen by the mode
 * argument switches on fields that only count from version 1.2 or 1.3. Most mismatches just clear
 * the result and comparison goes on, with a few places that stop early.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace WelvaVia
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Because the method is static, m_CommonData and m_Comp_CommonData must be static members
        /// shared with the rest of the window. Comp_Mode 1 takes the version from Common.g_CTVer[0]
        /// and 0 takes it from Common.g_FileVersion_double. Any other value leaves the version at
        /// 0, so every check gated on 1.2 or 1.3 is skipped and only the base fields are compared.
        /// </summary>
        private static bool DataCompare(int Comp_Mode)
        {
            // Starts as a match. Each check below can only turn it false, never back to true, so a
            // single difference anywhere decides the result.
            bool ret = true;
            // Version of the data being compared, read below only in >= 1.2 and >= 1.3 tests. For
            // example, a value of 1.25 enables the 1.2 fields but still keeps the 1.3-only fields
            // and extra list entries out of the comparison.
            double g_FileVersion_double = 0;

            if (Comp_Mode == 1)
            {
                // Only element 0 of g_CTVer is read, so that array must hold at least one entry
                // when Comp_Mode is 1.
                g_FileVersion_double = Common.g_CTVer[0];
            }
            else if (Comp_Mode == 0)
            {
                g_FileVersion_double = Common.g_FileVersion_double;
            }

            // First group behind checkbox 1 covers the per-index program rows for outputs and
            // flags. The same checkbox also guards the later function-settings block, which runs
            // after the memo group.
            if (_class.WinComu_cbox1_Check)
            {
                // Common.OUT_NUM bounds both programOutData arrays, so each must hold at least
                // that many rows or the indexing throws.
                for (int i = 0; i < Common.OUT_NUM; i++)
                {
                    // The || chain stops at the first differing field of a row, because one
                    // difference is enough to clear ret. Selection items go through
                    // DataCompare_Program_One, and the three times and the count go through
                    // DataCompare_ValueData_DirectOrHensu. A false from either helper counts as a
                    // difference.
                    if (m_CommonData.programOutData[i].Enable != m_Comp_CommonData.programOutData[i].Enable ||
                        !DataCompare_Program_One(m_CommonData.programOutData[i].selItemOnItem1, m_Comp_CommonData.programOutData[i].selItemOnItem1) ||
                        !DataCompare_Program_One(m_CommonData.programOutData[i].selItemOnConnect, m_Comp_CommonData.programOutData[i].selItemOnConnect) ||
                        !DataCompare_Program_One(m_CommonData.programOutData[i].selItemOnItem2, m_Comp_CommonData.programOutData[i].selItemOnItem2) ||
                        !DataCompare_Program_One(m_CommonData.programOutData[i].selItemOnSituation, m_Comp_CommonData.programOutData[i].selItemOnSituation) ||
                        !DataCompare_Program_One(m_CommonData.programOutData[i].selItemOnTime, m_Comp_CommonData.programOutData[i].selItemOnTime) ||
                        !DataCompare_Program_One(m_CommonData.programOutData[i].selItemOffItem1, m_Comp_CommonData.programOutData[i].selItemOffItem1) ||
                        !DataCompare_Program_One(m_CommonData.programOutData[i].selItemOffConnect, m_Comp_CommonData.programOutData[i].selItemOffConnect) ||
                        !DataCompare_Program_One(m_CommonData.programOutData[i].selItemOffItem2, m_Comp_CommonData.programOutData[i].selItemOffItem2) ||
                        !DataCompare_Program_One(m_CommonData.programOutData[i].selItemOnOffPattern, m_Comp_CommonData.programOutData[i].selItemOnOffPattern) ||
                        !DataCompare_ValueData_DirectOrHensu(m_CommonData.programOutData[i].dTime1, m_Comp_CommonData.programOutData[i].dTime1) ||
                        !DataCompare_ValueData_DirectOrHensu(m_CommonData.programOutData[i].dTime2, m_Comp_CommonData.programOutData[i].dTime2) ||
                        !DataCompare_ValueData_DirectOrHensu(m_CommonData.programOutData[i].dTime3, m_Comp_CommonData.programOutData[i].dTime3) ||
                        !DataCompare_ValueData_DirectOrHensu(m_CommonData.programOutData[i].nCountNum, m_Comp_CommonData.programOutData[i].nCountNum))
                    {
                        // The loop keeps going after a mismatch, so every row is still walked even
                        // when the result is already false.
                        ret = false;
                    }
                }

                // Flag rows repeat the output-row comparison field for field, bounded by
                // Common.FLG_NUM instead.
                for (int i = 0; i < Common.FLG_NUM; i++)
                {
                    if (m_CommonData.programFlgData[i].Enable != m_Comp_CommonData.programFlgData[i].Enable ||
                        !DataCompare_Program_One(m_CommonData.programFlgData[i].selItemOnItem1, m_Comp_CommonData.programFlgData[i].selItemOnItem1) ||
                        !DataCompare_Program_One(m_CommonData.programFlgData[i].selItemOnConnect, m_Comp_CommonData.programFlgData[i].selItemOnConnect) ||
                        !DataCompare_Program_One(m_CommonData.programFlgData[i].selItemOnItem2, m_Comp_CommonData.programFlgData[i].selItemOnItem2) ||
                        !DataCompare_Program_One(m_CommonData.programFlgData[i].selItemOnSituation, m_Comp_CommonData.programFlgData[i].selItemOnSituation) ||
                        !DataCompare_Program_One(m_CommonData.programFlgData[i].selItemOnTime, m_Comp_CommonData.programFlgData[i].selItemOnTime) ||
                        !DataCompare_Program_One(m_CommonData.programFlgData[i].selItemOffItem1, m_Comp_CommonData.programFlgData[i].selItemOffItem1) ||
                        !DataCompare_Program_One(m_CommonData.programFlgData[i].selItemOffConnect, m_Comp_CommonData.programFlgData[i].selItemOffConnect) ||
                        !DataCompare_Program_One(m_CommonData.programFlgData[i].selItemOffItem2, m_Comp_CommonData.programFlgData[i].selItemOffItem2) ||
                        !DataCompare_Program_One(m_CommonData.programFlgData[i].selItemOnOffPattern, m_Comp_CommonData.programFlgData[i].selItemOnOffPattern) ||
                        !DataCompare_ValueData_DirectOrHensu(m_CommonData.programFlgData[i].dTime1, m_Comp_CommonData.programFlgData[i].dTime1) ||
                        !DataCompare_ValueData_DirectOrHensu(m_CommonData.programFlgData[i].dTime2, m_Comp_CommonData.programFlgData[i].dTime2) ||
                        !DataCompare_ValueData_DirectOrHensu(m_CommonData.programFlgData[i].dTime3, m_Comp_CommonData.programFlgData[i].dTime3) ||
                        !DataCompare_ValueData_DirectOrHensu(m_CommonData.programFlgData[i].nCountNum, m_Comp_CommonData.programFlgData[i].nCountNum))
                    {
                        ret = false;
                    }
                }
            }

            // Checkbox 2 compares only the strMemo text of each signal kind, with one loop per
            // kind and its own CommonData count. String != compares contents, not references, so
            // equal memos loaded separately still match, while null and an empty string count as
            // different.
            if (_class.WinComu_cbox2_Check)
            {
                // Both copies' signalIN arrays must hold at least CommonData.IN_NUM entries; each
                // loop below carries the same requirement for its own count.
                for (int i = 0; i < CommonData.IN_NUM; i++)
                {
                    if (m_CommonData.signalIN[i].strMemo != m_Comp_CommonData.signalIN[i].strMemo)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.OUT_NUM; i++)
                {
                    if (m_CommonData.signalOUT[i].strMemo != m_Comp_CommonData.signalOUT[i].strMemo)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.FLAG_NUM; i++)
                {
                    if (m_CommonData.signalFLAG[i].strMemo != m_Comp_CommonData.signalFLAG[i].strMemo)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.TP_NUM; i++)
                {
                    if (m_CommonData.signalTP[i].strMemo != m_Comp_CommonData.signalTP[i].strMemo)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.ETHER_NUM; i++)
                {
                    if (m_CommonData.signalETHER[i].strMemo != m_Comp_CommonData.signalETHER[i].strMemo)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
                {
                    if (m_CommonData.signalMulti[i].strMemo != m_Comp_CommonData.signalMulti[i].strMemo)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.TIMER_NUM; i++)
                {
                    if (m_CommonData.signalTIMER[i].strMemo != m_Comp_CommonData.signalTIMER[i].strMemo)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.COUNTER_NUM; i++)
                {
                    if (m_CommonData.signalCOUNTER[i].strMemo != m_Comp_CommonData.signalCOUNTER[i].strMemo)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.FREE_NUM; i++)
                {
                    if (m_CommonData.signalFREE[i].strMemo != m_Comp_CommonData.signalFREE[i].strMemo)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.SERIAL_NUM; i++)
                {
                    if (m_CommonData.signalSERIAL[i].strMemo != m_Comp_CommonData.signalSERIAL[i].strMemo)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
                {
                    if (m_CommonData.signalJIKOKU[i].strMemo != m_Comp_CommonData.signalJIKOKU[i].strMemo)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
                {
                    if (m_CommonData.signalTPJIKOKU[i].strMemo != m_Comp_CommonData.signalTPJIKOKU[i].strMemo)
                    {
                        ret = false;
                    }
                }
            }

            // Second checkbox-1 block compares the settings kept in Common as a main copy and a
            // _Read copy. It covers Tima, Counta, Multi, Free, Serial, Barcode, INIT, ONOFFroop,
            // Hardtima and Clock, field by field.
            if (_class.WinComu_cbox1_Check)
            {
                // Each Tima entry compares EneDisa, countUPDOWN and Unit, then only element 0 of
                // Count_Data and Reset_Data.
                for (int i = 0; i < Common.Tima_NUM; i++)
                {
                    if (Common.g_Func_Tima[i].EneDisa != Common.g_Func_Tima_Read[i].EneDisa)
                    {
                        ret = false;
                    }
                    if (Common.g_Func_Tima[i].countUPDOWN != Common.g_Func_Tima_Read[i].countUPDOWN)
                    {
                        ret = false;
                    }
                    if (Common.g_Func_Tima[i].Unit != Common.g_Func_Tima_Read[i].Unit)
                    {
                        ret = false;
                    }
                    if (Common.g_Func_Tima[i].Unit != Common.g_Func_Tima_Read[i].Unit)
                    {
                        ret = false;
                    }

                    // Only index 0 of Count_Data is read, so it must hold at least one entry on
                    // both copies.
                    if (Common.g_Func_Tima[i].Count_Data[0].Tag_kind != Common.g_Func_Tima_Read[i].Count_Data[0].Tag_kind)
                    {
                        ret = false;
                    }

                    if (Common.g_Func_Tima[i].Count_Data[0].Tag_Num != Common.g_Func_Tima_Read[i].Count_Data[0].Tag_Num)
                    {
                        ret = false;
                    }

                    if (Common.g_Func_Tima[i].Count_Data[0].ONOFF_Num != Common.g_Func_Tima_Read[i].Count_Data[0].ONOFF_Num)
                    {
                        ret = false;
                    }

                    // Reset_Data adds Chenge_Num to the three fields checked for Count_Data.
                    if (Common.g_Func_Tima[i].Reset_Data[0].Tag_kind != Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_kind)
                    {
                        ret = false;
                    }

                    if (Common.g_Func_Tima[i].Reset_Data[0].Tag_Num != Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_Num)
                    {
                        ret = false;
                    }

                    if (Common.g_Func_Tima[i].Reset_Data[0].ONOFF_Num != Common.g_Func_Tima_Read[i].Reset_Data[0].ONOFF_Num)
                    {
                        ret = false;
                    }

                    if (Common.g_Func_Tima[i].Reset_Data[0].Chenge_Num != Common.g_Func_Tima_Read[i].Reset_Data[0].Chenge_Num)
                    {
                        ret = false;
                    }
                }

                // Each Counta entry compares EneDisa, then its INDEC_Data entries under a version
                // rule, then element 0 of RES_Data.
                for (int i = 0; i < Common.Counta_NUM; i++)
                {
                    if (Common.g_Func_Counta[i].EneDisa != Common.g_Func_Counta_Read[i].EneDisa)
                    {
                        ret = false;
                    }
                    // The loop length comes from the main copy's INDEC_Data, and the _Read list is
                    // indexed with the same j. The _Read list must therefore be at least as long,
                    // or the indexing throws.
                    for (int j = 0; j < Common.g_Func_Counta[i].INDEC_Data.Count; j++)
                    {
                        // From version 1.3 every entry is compared, including INorDEC. Below 1.3
                        // only the first two entries count and INorDEC is left out. With version
                        // 1.2 and four entries, j = 0 and 1 are checked and the loop ends at j =
                        // 2.
                        if (g_FileVersion_double >= 1.3)
                        {
                            if (Common.g_Func_Counta[i].INDEC_Data[j].INorDEC != Common.g_Func_Counta_Read[i].INDEC_Data[j].INorDEC)
                            {
                                ret = false;
                            }

                            if (Common.g_Func_Counta[i].INDEC_Data[j].Tag_kind != Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_kind)
                            {
                                ret = false;
                            }
                            if (Common.g_Func_Counta[i].INDEC_Data[j].Tag_Num != Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_Num)
                            {
                                ret = false;
                            }
                            if (Common.g_Func_Counta[i].INDEC_Data[j].ONOFF_Num != Common.g_Func_Counta_Read[i].INDEC_Data[j].ONOFF_Num)
                            {
                                ret = false;
                            }
                            if (Common.g_Func_Counta[i].INDEC_Data[j].Chenge_Num != Common.g_Func_Counta_Read[i].INDEC_Data[j].Chenge_Num)
                            {
                                ret = false;
                            }
                        }
                        else
                        {
                            // Before 1.3, entries from index 2 on are not part of the comparison,
                            // so the loop stops here rather than skipping one entry.
                            if (j == 2)
                            {
                                break;
                            }
                            if (Common.g_Func_Counta[i].INDEC_Data[j].Tag_kind != Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_kind)
                            {
                                ret = false;
                            }
                            if (Common.g_Func_Counta[i].INDEC_Data[j].Tag_Num != Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_Num)
                            {
                                ret = false;
                            }
                            if (Common.g_Func_Counta[i].INDEC_Data[j].ONOFF_Num != Common.g_Func_Counta_Read[i].INDEC_Data[j].ONOFF_Num)
                            {
                                ret = false;
                            }
                            if (Common.g_Func_Counta[i].INDEC_Data[j].Chenge_Num != Common.g_Func_Counta_Read[i].INDEC_Data[j].Chenge_Num)
                            {
                                ret = false;
                            }
                        }
                    }

                    // RES_Data is read at element 0 only, on both copies, and compares Tag_kind,
                    // Tag_Num, ONOFF_Num and Chenge_Num.
                    if (Common.g_Func_Counta[i].RES_Data[0].Tag_kind != Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind)
                    {
                        ret = false;
                    }

                    if (Common.g_Func_Counta[i].RES_Data[0].Tag_Num != Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num)
                    {
                        ret = false;
                    }
                    if (Common.g_Func_Counta[i].RES_Data[0].ONOFF_Num != Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF_Num)
                    {
                        ret = false;
                    }
                    if (Common.g_Func_Counta[i].RES_Data[0].Chenge_Num != Common.g_Func_Counta_Read[i].RES_Data[0].Chenge_Num)
                    {
                        ret = false;
                    }
                }

                // Each Multi entry compares EneDisa and ANDOR, then two check states per row for
                // every IN, OUT and FLG row. Data_IN, Data_OUT and Data_FLG must hold at least
                // Common.IN_NUM, Common.OUT_NUM and Common.FLG_NUM rows on both copies.
                for (int i = 0; i < Common.Multi_NUM; i++)
                {
                    if (Common.g_Func_Multi[i].EneDisa != Common.g_Func_Multi_Read[i].EneDisa)
                    {
                        ret = false;
                    }
                    if (Common.g_Func_Multi[i].ANDOR != Common.g_Func_Multi_Read[i].ANDOR)
                    {
                        ret = false;
                    }
                   
                    // Rbtn1 and Cbox1 states are walked in separate passes over the same rows. The
                    // result is the same as one combined pass, because a mismatch only clears ret.
                    for (int j = 0; j < Common.IN_NUM; j++)
                    {
                        if (Common.g_Func_Multi[i].Data_IN[j].Func_multi_select_row_Rbtn1_Check != Common.g_Func_Multi_Read[i].Data_IN[j].Func_multi_select_row_Rbtn1_Check)
                        {
                            ret = false;
                        }
                    }

                    for (int j = 0; j < Common.IN_NUM; j++)
                    {
                        if (Common.g_Func_Multi[i].Data_IN[j].Func_multi_select_row_Cbox1_Check != Common.g_Func_Multi_Read[i].Data_IN[j].Func_multi_select_row_Cbox1_Check)
                        {
                            ret = false;
                        }
                    }

                    for (int j = 0; j < Common.OUT_NUM; j++)
                    {
                        if (Common.g_Func_Multi[i].Data_OUT[j].Func_multi_select_row_Rbtn1_Check != Common.g_Func_Multi_Read[i].Data_OUT[j].Func_multi_select_row_Rbtn1_Check)
                        {
                            ret = false;
                        }
                    }

                    for (int j = 0; j < Common.OUT_NUM; j++)
                    {
                        if (Common.g_Func_Multi[i].Data_OUT[j].Func_multi_select_row_Cbox1_Check != Common.g_Func_Multi_Read[i].Data_OUT[j].Func_multi_select_row_Cbox1_Check)
                        {
                            ret = false;
                        }
                    }

                    for (int j = 0; j < Common.FLG_NUM; j++)
                    {
                        if (Common.g_Func_Multi[i].Data_FLG[j].Func_multi_select_row_Rbtn1_Check != Common.g_Func_Multi_Read[i].Data_FLG[j].Func_multi_select_row_Rbtn1_Check)
                        {
                            ret = false;
                        }
                    }

                    for (int j = 0; j < Common.FLG_NUM; j++)
                    {
                        if (Common.g_Func_Multi[i].Data_FLG[j].Func_multi_select_row_Cbox1_Check != Common.g_Func_Multi_Read[i].Data_FLG[j].Func_multi_select_row_Cbox1_Check)
                        {
                            ret = false;
                        }
                    }
                }

                // Each Free entry compares EneDisa first and then its button list.
                for (int i = 0; i < Common.Free_NUM; i++)
                {
                    if (Common.g_Func_Free[i].EneDisa != Common.g_Func_Free_Read[i].EneDisa)
                    {
                        ret = false;
                    }

                    // Button counts are compared first, so the index-by-index loop below never
                    // reads past the end of the _Read list. A count mismatch returns false at
                    // once. That skips the remaining Free entries, the rest of this block and the
                    // checkbox 4 and 5 groups.
                    if (Common.g_Func_Free[i].Btn.Count != Common.g_Func_Free_Read[i].Btn.Count)
                    {
                        ret = false;
                        return ret;
                    }

                    // With equal counts, all seven fields of each button are compared with !=, and
                    // a difference in any of them clears ret.
                    for (int j = 0; j < Common.g_Func_Free[i].Btn.Count; j++)
                    {
                        if (Common.g_Func_Free[i].Btn[j].Tag != Common.g_Func_Free_Read[i].Btn[j].Tag)
                        {
                            ret = false;
                        }

                        if (Common.g_Func_Free[i].Btn[j].Name != Common.g_Func_Free_Read[i].Btn[j].Name)
                        {
                            ret = false;
                        }

                        if (Common.g_Func_Free[i].Btn[j].Ex_Tag != Common.g_Func_Free_Read[i].Btn[j].Ex_Tag)
                        {
                            ret = false;
                        }

                        if (Common.g_Func_Free[i].Btn[j].Tag_kind != Common.g_Func_Free_Read[i].Btn[j].Tag_kind)
                        {
                            ret = false;
                        }

                        if (Common.g_Func_Free[i].Btn[j].Tag_Num != Common.g_Func_Free_Read[i].Btn[j].Tag_Num)
                        {
                            ret = false;
                        }

                        if (Common.g_Func_Free[i].Btn[j].ONOFF != Common.g_Func_Free_Read[i].Btn[j].ONOFF)
                        {
                            ret = false;
                        }

                        if (Common.g_Func_Free[i].Btn[j].ANDOR != Common.g_Func_Free_Read[i].Btn[j].ANDOR)
                        {
                            ret = false;
                        }
                    }
                }

                // g_Func_Serial_Set is a single object. Its base fields below are compared at
                // every version whenever checkbox 1 is set.
                if (Common.g_Func_Serial_Set.Machine_index != Common.g_Func_Serial_Set_Read.Machine_index)
                {
                    ret = false;
                }

                if (Common.g_Func_Serial_Set.Speed_index != Common.g_Func_Serial_Set_Read.Speed_index)
                {
                    ret = false;
                }
                if (Common.g_Func_Serial_Set.DataBit_index != Common.g_Func_Serial_Set_Read.DataBit_index)
                {
                    ret = false;
                }

                if (Common.g_Func_Serial_Set.ParityCheck_index != Common.g_Func_Serial_Set_Read.ParityCheck_index)
                {
                    ret = false;
                }

                if (Common.g_Func_Serial_Set.StopBit_index != Common.g_Func_Serial_Set_Read.StopBit_index)
                {
                    ret = false;
                }

                if (Common.g_Func_Serial_Set.CRLF_index != Common.g_Func_Serial_Set_Read.CRLF_index)
                {
                    ret = false;
                }

                if (Common.g_Func_Serial_Set.TimeOut_sec != Common.g_Func_Serial_Set_Read.TimeOut_sec)
                {
                    ret = false;
                }

                if (Common.g_Func_Serial_Set.Err_ini != Common.g_Func_Serial_Set_Read.Err_ini)
                {
                    ret = false;
                }
                
                if(Common.g_Func_Serial_Set.Machine_type != Common.g_Func_Serial_Set_Read.Machine_type)
                {
                    ret = false;
                }

                // MechaData is a nested object whose Maker, Kind and Model fields are compared one
                // by one.
                if (Common.g_Func_Serial_Set.MechaData.Maker != Common.g_Func_Serial_Set_Read.MechaData.Maker)
                {
                    ret = false;
                }

                if (Common.g_Func_Serial_Set.MechaData.Kind != Common.g_Func_Serial_Set_Read.MechaData.Kind)
                {
                    ret = false;
                }

                if (Common.g_Func_Serial_Set.MechaData.Model != Common.g_Func_Serial_Set_Read.MechaData.Model)
                {
                    ret = false;
                }

                // Mode_index, EndCode, EndCode_Ene and Serial_Timeout count only from version 1.2.
                // With a lower version, differences in them are ignored.
                if (g_FileVersion_double >= 1.2)
                {
                    if (Common.g_Func_Serial_Set.Mode_index != Common.g_Func_Serial_Set_Read.Mode_index)
                    {
                        ret = false;
                    }

                    // NUL characters are stripped from both sides before comparing, so a
                    // NUL-padded value matches its unpadded text: "AB\0\0" and "AB" both become
                    // "AB". Both EndCode values must be non-null, since Replace is called on them.
                    if (Common.g_Func_Serial_Set.EndCode.Replace("\0", "") != Common.g_Func_Serial_Set_Read.EndCode.Replace("\0", ""))
                    {
                        ret = false;
                    }

                    if (Common.g_Func_Serial_Set.EndCode_Ene != Common.g_Func_Serial_Set_Read.EndCode_Ene)
                    {
                        ret = false;
                    }

                    if (Common.g_Func_Serial_Set.Serial_Timeout != Common.g_Func_Serial_Set_Read.Serial_Timeout)
                    {
                        ret = false;
                    }
                }

                // Per-entry Serial settings are compared in two layers: the base fields at every
                // version, and the ClearData, cut and count fields from version 1.2.
                for (int i = 0; i < Common.Serial_NUM ; i++)
                {
                    if(Common.g_Func_Serial[i].EneDisa != Common.g_Func_Serial_Read[i].EneDisa)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Serial[i].Send_Signal_Tag_kind != Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Serial[i].Send_Signal_Tag_Num != Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Serial[i].RecNum != Common.g_Func_Serial_Read[i].RecNum)
                    {
                        ret = false;
                    }
                    if( Common.g_Func_Serial[i].Send_Command_Data != Common.g_Func_Serial_Read[i].Send_Command_Data)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Serial[i].RecBaseData != Common.g_Func_Serial_Read[i].RecBaseData)
                    {
                        ret = false;
                    }
                    if( Common.g_Func_Serial[i].Clip_Ene != Common.g_Func_Serial_Read[i].Clip_Ene)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Serial[i].Clip_Start != Common.g_Func_Serial_Read[i].Clip_Start)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Serial[i].Clip_End != Common.g_Func_Serial_Read[i].Clip_End)
                    {
                        ret = false;
                    }

                    // From 1.2 each entry also compares the three ClearData_Data fields,
                    // Cut_Start_How, Cut_End_How, CountText, CountIndex, EndChar and Count_After.
                    if (g_FileVersion_double >= 1.2)
                    {
                        if (Common.g_Func_Serial[i].ClearData_Data.Tag_Kind != Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Kind)
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Serial[i].ClearData_Data.Tag_Num != Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Num)
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Serial[i].ClearData_Data.ONOFF_Num != Common.g_Func_Serial_Read[i].ClearData_Data.ONOFF_Num)
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Serial[i].Cut_Start_How != Common.g_Func_Serial_Read[i].Cut_Start_How)
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Serial[i].Cut_End_How != Common.g_Func_Serial_Read[i].Cut_End_How)
                        {
                            ret = false;
                        }
                        // CountText and EndChar use the same NUL stripping as EndCode, so padding
                        // differences alone never count as a mismatch.
                        if (Common.g_Func_Serial[i].CountText.Replace("\0", "") != Common.g_Func_Serial_Read[i].CountText.Replace("\0", ""))
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Serial[i].CountIndex != Common.g_Func_Serial_Read[i].CountIndex)
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Serial[i].EndChar.Replace("\0", "") != Common.g_Func_Serial_Read[i].EndChar.Replace("\0", ""))
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Serial[i].Count_After != Common.g_Func_Serial_Read[i].Count_After)
                        {
                            ret = false;
                        }
                    }
                }

                // Barcode Data entries are compared through Barcode_Data_Hikaku, and a false
                // return counts as a difference.
                for (int i = 0; i < Common.Bar_NUM; i++)
                {
                    if(!Barcode_Data_Hikaku(Common.g_Func_Barcode.Data[i], Common.g_Func_Barcode_Read.Data[i]))
                    {
                        ret = false;
                    }

                    // The loop stops once ret is false, whether this loop cleared it or any
                    // earlier check did. The result is already decided, so only later entries are
                    // skipped, and the checks after the loop still run.
                    if(!ret)
                    {
                        break;
                    }
                }

                // Barcode_Timeout and the three ClearData_BarcodeText fields are compared
                // regardless of version.
                if (Common.g_Func_Barcode.Barcode_Timeout != Common.g_Func_Barcode_Read.Barcode_Timeout)
                {
                    ret = false;
                }

                if (Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Kind != Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind)
                {
                    ret = false;
                }

                if (Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num != Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num)
                {
                    ret = false;
                }

                if (Common.g_Func_Barcode.ClearData_BarcodeText.ONOFF_Num != Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF_Num)
                {
                    ret = false;
                }

                // Count() from System.Linq gives the length of the main copy's CutDatas, and the
                // _Read copy is indexed by the same i, so it must be at least as long. Below
                // version 1.3 only entry 0 is compared.
                for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++  )
                {
                    // With version 1.2 the loop checks i = 0 and leaves at i = 1, so cut entries
                    // from index 1 on matter only for 1.3 data.
                    if(!(g_FileVersion_double >= 1.3))
                    {
                        if(i == 1)
                        {
                            break;
                        }
                    }

                    // Each cut entry's ClearData_ScanValue compares Tag_Kind, Tag_Num and
                    // ONOFF_Num.
                    if (Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.Tag_Kind != Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Kind)
                    {
                        ret = false;
                    }

                    if (Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.Tag_Num != Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Num)
                    {
                        ret = false;
                    }

                    if (Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.ONOFF_Num != Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.ONOFF_Num)
                    {
                        ret = false;
                    }
                }

                // ClearData_WriteValue compares its three fields with no version gate.
                if (Common.g_Func_Barcode.ClearData_WriteValue.Tag_Kind != Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Kind)
                {
                    ret = false;
                }

                if (Common.g_Func_Barcode.ClearData_WriteValue.Tag_Num != Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Num)
                {
                    ret = false;
                }

                if (Common.g_Func_Barcode.ClearData_WriteValue.ONOFF_Num != Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF_Num)
                {
                    ret = false;
                }

                // CommonData.BARCODE_WRITE_NUM bounds both Write arrays. Tag_Kind, Tag_Num and
                // ONOFF_Num are compared at every version.
                for (int i = 0; i < CommonData.BARCODE_WRITE_NUM; i++)
                {
                    if (Common.g_Func_Barcode.Write[i].Tag_Kind != Common.g_Func_Barcode_Read.Write[i].Tag_Kind)
                    {
                        ret = false;
                    }

                    if (Common.g_Func_Barcode.Write[i].Tag_Num != Common.g_Func_Barcode_Read.Write[i].Tag_Num)
                    {
                        ret = false;
                    }

                    if (Common.g_Func_Barcode.Write[i].ONOFF_Num != Common.g_Func_Barcode_Read.Write[i].ONOFF_Num)
                    {
                        ret = false;
                    }

                    // KindScan and SerialNum join the comparison from version 1.2.
                    if (g_FileVersion_double >= 1.2)
                    {
                        if (Common.g_Func_Barcode.Write[i].KindScan != Common.g_Func_Barcode_Read.Write[i].KindScan)
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Barcode.Write[i].SerialNum != Common.g_Func_Barcode_Read.Write[i].SerialNum)
                        {
                            ret = false;
                        }
                    }
                }

                // From 1.2, KaigouCode, EndCode and the cut settings in CutDatas are compared.
                // Below 1.2 none of them are, so data older than 1.2 ignores them entirely.
                if(g_FileVersion_double >= 1.2)
                {
                    if(Common.g_Func_Barcode.KaigouCode != Common.g_Func_Barcode_Read.KaigouCode)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Barcode.EndCode.Replace("\0", "") != Common.g_Func_Barcode_Read.EndCode.Replace("\0", ""))
                    {
                        ret = false;
                    }
                    // This loop follows the same version rule as the earlier CutDatas loop. Data
                    // at 1.3 compares every entry plus IsCut_Ene, while older data compares only
                    // entry 0 and leaves out IsCut_Ene.
                    for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++)
                    {
                        if(g_FileVersion_double >= 1.3)
                        {
                            if (Common.g_Func_Barcode.CutDatas[i].IsCut_Ene != Common.g_Func_Barcode_Read.CutDatas[i].IsCut_Ene)
                            {
                                ret = false;
                            }
                        }
                        else
                        {
                            // Below 1.3 the loop leaves before entry 1, so the seven fields below
                            // are compared only for entry 0.
                            if(i == 1)
                            {
                                break;
                            }
                        }

                        // CountText and EndChar below get the same NUL stripping as the serial
                        // strings, so padded and unpadded text compare equal.
                        if (Common.g_Func_Barcode.CutDatas[i].Cut_End_How != Common.g_Func_Barcode_Read.CutDatas[i].Cut_End_How)
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Barcode.CutDatas[i].Cut_Start_How != Common.g_Func_Barcode_Read.CutDatas[i].Cut_Start_How)
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Barcode.CutDatas[i].ReadPosi != Common.g_Func_Barcode_Read.CutDatas[i].ReadPosi)
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Barcode.CutDatas[i].ReadLength != Common.g_Func_Barcode_Read.CutDatas[i].ReadLength)
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Barcode.CutDatas[i].CountIndex != Common.g_Func_Barcode_Read.CutDatas[i].CountIndex)
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Barcode.CutDatas[i].CountText.Replace("\0", "") != Common.g_Func_Barcode_Read.CutDatas[i].CountText.Replace("\0", ""))
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Barcode.CutDatas[i].EndChar.Replace("\0", "") != Common.g_Func_Barcode_Read.CutDatas[i].EndChar.Replace("\0", ""))
                        {
                            ret = false;
                        }
                        if (Common.g_Func_Barcode.CutDatas[i].Count_After != Common.g_Func_Barcode_Read.CutDatas[i].Count_After)
                        {
                            ret = false;
                        }
                    }
                }

                // The next single objects each have a fixed set of fields with no version gate:
                // INIT's Data, three ON_Time/OFF_Time pairs, and T1_Data and T2_Data.
                if (Common.g_Func_INIT.Data != Common.g_Func_INIT_Read.Data)
                {
                    ret = false;
                }

                // Data1, Data2 and Data3 of ONOFFroop each compare ON_Time and OFF_Time
                // separately.
                if (Common.g_Func_ONOFFroop.Data1.ON_Time != Common.g_Func_ONOFFroop_Read.Data1.ON_Time)
                {
                    ret = false;
                }
                if (Common.g_Func_ONOFFroop.Data1.OFF_Time != Common.g_Func_ONOFFroop_Read.Data1.OFF_Time)
                {
                    ret = false;
                }

                if (Common.g_Func_ONOFFroop.Data2.ON_Time != Common.g_Func_ONOFFroop_Read.Data2.ON_Time)
                {
                    ret = false;
                }
                if (Common.g_Func_ONOFFroop.Data2.OFF_Time != Common.g_Func_ONOFFroop_Read.Data2.OFF_Time)
                {
                    ret = false;
                }

                if (Common.g_Func_ONOFFroop.Data3.ON_Time != Common.g_Func_ONOFFroop_Read.Data3.ON_Time)
                {
                    ret = false;
                }
                if (Common.g_Func_ONOFFroop.Data3.OFF_Time != Common.g_Func_ONOFFroop_Read.Data3.OFF_Time)
                {
                    ret = false;
                }

                if (Common.g_Func_Hardtima.T1_Data != Common.g_Func_Hardtima_Read.T1_Data)
                {
                    ret = false;
                }
                if (Common.g_Func_Hardtima.T2_Data != Common.g_Func_Hardtima_Read.T2_Data)
                {
                    ret = false;
                }

                // Each Clock entry compares EneDisa, Type, the Calender_Data date fields,
                // HourMin_Data, MyHour, Xweek_Data, the seven EveryWeek_Data fields and Week, plus
                // ONaccept from version 1.2.
                for (int i = 0; i < Common.Clock_NUM; i++)
                {
                    if(Common.g_Func_Clock[i].EneDisa != Common.g_Func_Clock_Read[i].EneDisa)
                    {
                        ret = false;
                    }

                    if(Common.g_Func_Clock[i].Type != Common.g_Func_Clock_Read[i].Type)
                    {
                        ret = false;
                    }

                    if(Common.g_Func_Clock[i].Calender_Data.MyYear != Common.g_Func_Clock_Read[i].Calender_Data.MyYear)
                    {
                        ret = false;
                    }

                    if(Common.g_Func_Clock[i].Calender_Data.MyYear != Common.g_Func_Clock_Read[i].Calender_Data.MyYear)
                    {
                        ret = false;
                    }

                    if(Common.g_Func_Clock[i].Calender_Data.Year != Common.g_Func_Clock_Read[i].Calender_Data.Year)
                    {
                        ret = false;
                    }

                    if(Common.g_Func_Clock[i].Calender_Data.Month != Common.g_Func_Clock_Read[i].Calender_Data.Month)
                    {
                        ret = false;
                    }

                    if(Common.g_Func_Clock[i].Calender_Data.Day != Common.g_Func_Clock_Read[i].Calender_Data.Day)
                    {
                        ret = false;
                    }

                    if(Common.g_Func_Clock[i].HourMin_Data.Hour != Common.g_Func_Clock_Read[i].HourMin_Data.Hour)
                    {
                        ret = false;
                    }

                    if(Common.g_Func_Clock[i].HourMin_Data.Min != Common.g_Func_Clock_Read[i].HourMin_Data.Min)
                    {
                        ret = false;
                    }

                    if(Common.g_Func_Clock[i].MyHour != Common.g_Func_Clock_Read[i].MyHour)
                    {
                        ret = false;
                    }

                    if(Common.g_Func_Clock[i].Xweek_Data.num != Common.g_Func_Clock_Read[i].Xweek_Data.num)
                    {
                        ret = false;
                    }

                    if(Common.g_Func_Clock[i].Xweek_Data.week != Common.g_Func_Clock_Read[i].Xweek_Data.week)
                    {
                        ret = false;
                    }

                    // Each of the seven EveryWeek_Data fields is a separate comparison, so a
                    // change to any single one of them clears ret.
                    if(Common.g_Func_Clock[i].EveryWeek_Data.Satadenisday != Common.g_Func_Clock_Read[i].EveryWeek_Data.Satadenisday)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Clock[i].EveryWeek_Data.Friday != Common.g_Func_Clock_Read[i].EveryWeek_Data.Friday)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Clock[i].EveryWeek_Data.Thurseday != Common.g_Func_Clock_Read[i].EveryWeek_Data.Thurseday)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Clock[i].EveryWeek_Data.Widonisday != Common.g_Func_Clock_Read[i].EveryWeek_Data.Widonisday)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Clock[i].EveryWeek_Data.Thuseday != Common.g_Func_Clock_Read[i].EveryWeek_Data.Thuseday)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Clock[i].EveryWeek_Data.Manday != Common.g_Func_Clock_Read[i].EveryWeek_Data.Manday)
                    {
                        ret = false;
                    }
                    if(Common.g_Func_Clock[i].EveryWeek_Data.Sunday != Common.g_Func_Clock_Read[i].EveryWeek_Data.Sunday)
                    {
                        ret = false;
                    }
                    // The DateTime constructor throws ArgumentOutOfRangeException when Year, Month
                    // and Day do not form a valid date, for example Month 0. The main copy's
                    // Calender_Data must therefore hold a real date, or the comparison ends with
                    // an exception instead of a result.
                    DateTime dt = new DateTime(Common.g_Func_Clock[i].Calender_Data.Year, Common.g_Func_Clock[i].Calender_Data.Month, Common.g_Func_Clock[i].Calender_Data.Day);

                    // Week is compared directly between the two copies rather than worked out from
                    // the date.
                    if (Common.g_Func_Clock[i].Calender_Data.Week != Common.g_Func_Clock_Read[i].Calender_Data.Week)

                    {
                        ret = false;
                    }

                    if(Common.g_Func_Clock[i].Type != Common.g_Func_Clock_Read[i].Type)
                    {
                        ret = false;
                    }

                    // ONaccept joins the clock comparison only from version 1.2.
                    if (g_FileVersion_double >= 1.2)
                    {
                        if (Common.g_Func_Clock[i].ONaccept != Common.g_Func_Clock_Read[i].ONaccept)
                        {
                            ret = false;
                        }
                    }
                }
            }
        
        // Checkbox 4 compares the log output program and the Selected flag of each signal in the
        // log settings. It also compares LogParaData.Byte and, from version 1.3, the free-text
        // settings.
        if (_class.WinComu_cbox4_Check)
            {
                // Enable is compared with !=, while the three selection items below go through
                // DataCompare_Program_One, where a false return counts as a difference.
                if (m_CommonData.logOutProgram.Enable != m_Comp_CommonData.logOutProgram.Enable)
                {
                    ret = false;
                }

                if (!DataCompare_Program_One(m_CommonData.logOutProgram.selItemOnItem1, m_Comp_CommonData.logOutProgram.selItemOnItem1))
                {
                    ret = false;
                }

                if (!DataCompare_Program_One(m_CommonData.logOutProgram.selItemOnItem2, m_Comp_CommonData.logOutProgram.selItemOnItem2))
                {
                    ret = false;
                }

                if (!DataCompare_Program_One(m_CommonData.logOutProgram.selItemOnConnect, m_Comp_CommonData.logOutProgram.selItemOnConnect))
                {
                    ret = false;
                }
                
                // Each signal kind has its own loop bounded by a CommonData count, and both
                // copies' arrays must hold at least that many entries.
                for (int i = 0; i < CommonData.IN_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalIN[i].Selected != m_Comp_CommonData.logOutSettingData.signalIN[i].Selected)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.OUT_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalOUT[i].Selected != m_Comp_CommonData.logOutSettingData.signalOUT[i].Selected)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.FLAG_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalFLAG[i].Selected != m_Comp_CommonData.logOutSettingData.signalFLAG[i].Selected)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.TP_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalTP[i].Selected != m_Comp_CommonData.logOutSettingData.signalTP[i].Selected)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.ETHER_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalETHER[i].Selected != m_Comp_CommonData.logOutSettingData.signalETHER[i].Selected)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalMulti[i].Selected != m_Comp_CommonData.logOutSettingData.signalMulti[i].Selected)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.TIMER_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalTIMER[i].Selected != m_Comp_CommonData.logOutSettingData.signalTIMER[i].Selected)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.COUNTER_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalCOUNTER[i].Selected != m_Comp_CommonData.logOutSettingData.signalCOUNTER[i].Selected)
                    {
                        ret = false;
                    }
                }

                for (int i = 0; i < CommonData.FREE_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalFREE[i].Selected != m_Comp_CommonData.logOutSettingData.signalFREE[i].Selected)
                    {
                            ret = false;
                    }
                }

                for (int i = 0; i < CommonData.SERIAL_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalSERIAL[i].Selected != m_Comp_CommonData.logOutSettingData.signalSERIAL[i].Selected)
                    {
                        ret = false;
                    }
                }

                // Entry 0 is always compared, and entries from index 1 on only for 1.3 data. With
                // version 1.2 the loop checks i = 0 and breaks at i = 1.
                for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
                {
                    if (i != 0)
                    {
                        if (!(g_FileVersion_double >= 1.3))
                        {
                            break;
                        }
                    }
                    if (m_CommonData.logOutSettingData.signalBARCODE[i].Selected != m_Comp_CommonData.logOutSettingData.signalBARCODE[i].Selected)
                    {
                        ret = false;
                    }
                }

                // BARCODETEXT Selected flags are compared at every version.
                for (int i = 0; i < CommonData.BARCODETEXT_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalBARCODETEXT[i].Selected != m_Comp_CommonData.logOutSettingData.signalBARCODETEXT[i].Selected)
                    {
                        ret = false;
                    }
                }
                // FREETEXT Selected flags count only from version 1.3.
                if (g_FileVersion_double >= 1.3)
                {
                    for (int i = 0; i < CommonData.FREETEXT_NUM; i++)
                    {
                        if (m_CommonData.logOutSettingData.signalFREETEXT[i].Selected != m_Comp_CommonData.logOutSettingData.signalFREETEXT[i].Selected)
                        {
                            ret = false;
                        }
                    }
                }

                // LogParaData.Byte is compared at every version.
                if (m_CommonData.LogParaData.Byte != m_Comp_CommonData.LogParaData.Byte)
                {
                    ret = false;
                }

                if (g_FileVersion_double >= 1.3)
                {
                    for (int i = 0; i < CommonData.FREETEXT_NUM; i++)
                    {
                        if (m_CommonData.logOutSettingData.signalFREETEXT[i].Selected != m_Comp_CommonData.logOutSettingData.signalFREETEXT[i].Selected)
                        {
                            ret = false;
                        }
                    }

                    // Walks FREETEXT_PRO_NUM + FREETEXT_PRO_NUM_MEMOONRY blocks, and every block
                    // compares the three signal_joken fields. The first FREETEXT_PRO_NUM blocks
                    // also compare text_out and the rest compare signal_memo. With, say, 4 and 2,
                    // blocks 0 to 3 compare text_out and blocks 4 and 5 compare signal_memo.
                    for (int i = 0; i < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
                    {
                        if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind)
                        {
                            ret = false;
                        }
                        if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num)
                        {
                            ret = false;
                        }
                        if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num)
                        {
                            ret = false;
                        }
                        if (i < CommonData.FREETEXT_PRO_NUM)
                        {
                            if (m_CommonData.logFreeTextSettingData.set_1block[i].text_out != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].text_out)
                            {
                                ret = false;
                            }
                        }
                        else
                        {
                            // Blocks past FREETEXT_PRO_NUM compare the three signal_memo fields in
                            // place of text_out.
                            if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind)
                            {
                                ret = false;
                            }
                            if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num)
                            {
                                ret = false;
                            }
                            if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.ONOFF_Num != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.ONOFF_Num)
                            {
                                ret = false;
                            }
                        }
                    }
                }
            }

            // Checkbox 5 compares etherData's DHCP, address, mask, gateway, port, name and timeout
            // fields and the three cycleData values. From version 1.3 it also compares
            // Keybord_Layout and the IpLimit settings.
            if (_class.WinComu_cbox5_Check)
            {
                if (m_CommonData.etherData.DHCP != m_Comp_CommonData.etherData.DHCP)
                {
                    ret = false;
                }

                // Each address is stored as four separate parts compared one by one, so a
                // difference in any single part clears ret.
                if (m_CommonData.etherData.IpAdress1 != m_Comp_CommonData.etherData.IpAdress1)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.IpAdress2 != m_Comp_CommonData.etherData.IpAdress2)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.IpAdress3 != m_Comp_CommonData.etherData.IpAdress3)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.IpAdress4 != m_Comp_CommonData.etherData.IpAdress4)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.Port != m_Comp_CommonData.etherData.Port)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.SubnetMask1 != m_Comp_CommonData.etherData.SubnetMask1)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.SubnetMask2 != m_Comp_CommonData.etherData.SubnetMask2)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.SubnetMask3 != m_Comp_CommonData.etherData.SubnetMask3)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.SubnetMask4 != m_Comp_CommonData.etherData.SubnetMask4)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.DefaultGateway1 != m_Comp_CommonData.etherData.DefaultGateway1)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.DefaultGateway2 != m_Comp_CommonData.etherData.DefaultGateway2)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.DefaultGateway3 != m_Comp_CommonData.etherData.DefaultGateway3)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.DefaultGateway4 != m_Comp_CommonData.etherData.DefaultGateway4)
                {
                    ret = false;
                }

                // ControllerName and ProjectName are compared with !=, so for strings their
                // contents decide.
                if (m_CommonData.etherData.ControllerName != m_Comp_CommonData.etherData.ControllerName)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.ProjectName != m_Comp_CommonData.etherData.ProjectName)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.Timeout != m_Comp_CommonData.etherData.Timeout)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.Timeout_Min != m_Comp_CommonData.etherData.Timeout_Min)
                {
                    ret = false;
                }

                if (m_CommonData.etherData.Timeout_Sec != m_Comp_CommonData.etherData.Timeout_Sec)
                {
                    ret = false;
                }

                // cycleData's Serial, Barcode and SD are compared at every version.
                if (m_CommonData.cycleData.Serial != m_Comp_CommonData.cycleData.Serial)
                {
                    ret = false;
                }

                if (m_CommonData.cycleData.Barcode != m_Comp_CommonData.cycleData.Barcode)
                {
                    ret = false;
                }

                if (m_CommonData.cycleData.SD != m_Comp_CommonData.cycleData.SD)
                {
                    ret = false;
                }

                // From version 1.3, barcodeData.Keybord_Layout, IpLimit_Ene, IpLimit_Mode and the
                // matching address list join the comparison.
                if (g_FileVersion_double >= 1.3)
                {
                    if (m_CommonData.barcodeData.Keybord_Layout != m_Comp_CommonData.barcodeData.Keybord_Layout)
                    {
                        ret = false;
                    }

                    if (m_CommonData.etherData.IpLimit_Ene != m_Comp_CommonData.etherData.IpLimit_Ene)
                    {
                        ret = false;
                    }
                    if (m_CommonData.etherData.IpLimit_Mode != m_Comp_CommonData.etherData.IpLimit_Mode)
                    {
                        ret = false;
                    }

                    // The branch follows only the main copy's IpLimit_Mode. Mode 0 compares
                    // IpLimit[0] alone, and any other mode compares every IpScope entry. If the
                    // two modes differ, ret is already false from the check above, so the branch
                    // choice only changes which fields are walked.
                    if (m_CommonData.etherData.IpLimit_Mode == 0)
                    {
                        if (m_CommonData.etherData.IpLimit[0].Ip1 != m_Comp_CommonData.etherData.IpLimit[0].Ip1)
                        {
                            ret = false;
                        }
                        if (m_CommonData.etherData.IpLimit[0].Ip2 != m_Comp_CommonData.etherData.IpLimit[0].Ip2)
                        {
                            ret = false;
                        }
                        if (m_CommonData.etherData.IpLimit[0].Ip3 != m_Comp_CommonData.etherData.IpLimit[0].Ip3)
                        {
                            ret = false;
                        }
                        if (m_CommonData.etherData.IpLimit[0].Ip4 != m_Comp_CommonData.etherData.IpLimit[0].Ip4)
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        // IpScope length is taken from the main copy and the _Read side is indexed
                        // by the same i, so it must hold at least as many entries.
                        for (int i = 0; i < m_CommonData.etherData.IpScope.Count; i++)
                        {
                            if (m_CommonData.etherData.IpScope[i].Ip1 != m_Comp_CommonData.etherData.IpScope[i].Ip1)
                            {
                                ret = false;
                            }
                            if (m_CommonData.etherData.IpScope[i].Ip2 != m_Comp_CommonData.etherData.IpScope[i].Ip2)
                            {
                                ret = false;
                            }
                            if (m_CommonData.etherData.IpScope[i].Ip3 != m_Comp_CommonData.etherData.IpScope[i].Ip3)
                            {
                                ret = false;
                            }
                            if (m_CommonData.etherData.IpScope[i].Ip4 != m_Comp_CommonData.etherData.IpScope[i].Ip4)
                            {
                                ret = false;
                            }
                        }
                    }
                }
            }
            // True only when no enabled group showed a difference. With no checkbox set, nothing
            // is compared and the result is true.
            return ret;
        }

        }
}
