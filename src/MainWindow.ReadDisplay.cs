/*
 * Merges a read or comparison dataset into the open project one section at a time. Each section
 * runs only when its checkbox flag on _class is set, and fields added in later formats are copied
 * only when the data is new enough. Contact names, log and sync selections, program rows and
 * network, cycle and clock settings move from m_Comp_CommonData into m_CommonData. The
 * property-page functions move from the static Common *_Read sets into their working Common sets.
 * That copy runs inside Dispatcher.Invoke: it first resets every working set, then copies, then
 * refreshes the first function panel control. The program-row section that follows reads Set_Text
 * from the timer and calendar sets that the property-page copy has just filled, so it must run
 * after it.
 */
using Microsoft.Win32;
using System;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace WelvaVia
{
    public partial class MainWindow
    {
        /// <summary>
        /// Copies the sections ticked in the read dialog from the comparison data
        /// (m_Comp_CommonData and the Common.*_Read sets) into the working project. Comp_Mode 1
        /// takes the version from the controller, 0 from the project file; any other value leaves
        /// Comp_Ver at 0, so every version-gated branch below behaves as the oldest format. The
        /// method always returns false.
        /// </summary>
        private bool ReadDisplay(int Comp_Mode)
        {
            Boolean ReadProcess = false;
            // Versions are compared as doubles against 1.2 and 1.3, so a version of exactly 1.2
            // takes the "1.2 or later" branches and 1.25 does not take the 1.3 ones.
            double Comp_Ver = 0;

            // Comp_Mode only chooses where the format version comes from. Every section still
            // copies from m_Comp_CommonData and the Common *_Read sets, whatever the mode. Mode 1
            // also gates the controller clock copy near the end of the settings section.
            if (Comp_Mode == 1)
            {
                // Element 0 of Common.g_CTVer is taken as the controller's version. With a value
                // of 1.3, every 1.2 and 1.3 gate below passes.
                Comp_Ver = Common.g_CTVer[0];
            }
            else if (Comp_Mode == 0)
            {
                // For a project file the file's version is used. An older file therefore leaves
                // every later-version field at the value the reset or the project already held.
                Comp_Ver = Common.g_FileVersion_double;
            }

            //接点ページ読み込み
            if (_class.WinComu_cbox2_Check == true)
            {
                //IN名称
                for (int i = 0; i < CommonData.IN_NUM; i++)
                {
                    // Only the memo text of each signal entry is copied, and the other fields of
                    // the working entries stay as they were. Each loop runs up to its CommonData
                    // count, so both arrays of a group must be at least that long.
                    m_CommonData.signalIN[i].strMemo = m_Comp_CommonData.signalIN[i].strMemo;
                }

                //OUT名称
                for (int i = 0; i < CommonData.OUT_NUM; i++)
                {
                    // The same memo-only copy is used for the outputs. The pattern repeats for
                    // every signal group that follows, each group bounded by its own CommonData
                    // constant.
                    m_CommonData.signalOUT[i].strMemo = m_Comp_CommonData.signalOUT[i].strMemo;
                }

                //FLAG名称
                for (int i = 0; i < CommonData.FLAG_NUM; i++)
                {
                    // The flag memos use CommonData.FLAG_NUM, while the property-page and
                    // program-row sections later bound flag rows by Common.FLG_NUM.
                    m_CommonData.signalFLAG[i].strMemo = m_Comp_CommonData.signalFLAG[i].strMemo;
                }

                //TP名称
                for (int i = 0; i < CommonData.TP_NUM; i++)
                {
                    // Nothing is reset before this section, so any signal group not listed here
                    // keeps the project's own memo text.
                    m_CommonData.signalTP[i].strMemo = m_Comp_CommonData.signalTP[i].strMemo;
                }

                //ETHERNET名称
                for (int i = 0; i < CommonData.ETHER_NUM; i++)
                {
                    m_CommonData.signalETHER[i].strMemo = m_Comp_CommonData.signalETHER[i].strMemo;
                }

                //マルチビット出力名称
                for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
                {
                    m_CommonData.signalMulti[i].strMemo = m_Comp_CommonData.signalMulti[i].strMemo;
                }

                //タイマ名称
                for (int i = 0; i < CommonData.TIMER_NUM; i++)
                {
                    // Timer and counter memos are copied here only as names. Their settings are
                    // copied in the property-page section, which has its own checkbox.
                    m_CommonData.signalTIMER[i].strMemo = m_Comp_CommonData.signalTIMER[i].strMemo;
                }

                //カウンタ名称
                for (int i = 0; i < CommonData.COUNTER_NUM; i++)
                {
                    m_CommonData.signalCOUNTER[i].strMemo = m_Comp_CommonData.signalCOUNTER[i].strMemo;
                }

                //フリータイマ名称
                for (int i = 0; i < CommonData.FREE_NUM; i++)
                {
                    // The free-timer memos are copied independently of the free-timer button data,
                    // which comes from Common.g_Func_Free_Read in the property-page section.
                    m_CommonData.signalFREE[i].strMemo = m_Comp_CommonData.signalFREE[i].strMemo;
                }

                //シリアル名称
                for (int i = 0; i < CommonData.SERIAL_NUM; i++)
                {
                    m_CommonData.signalSERIAL[i].strMemo = m_Comp_CommonData.signalSERIAL[i].strMemo;
                }

                //カレンダー名称
                for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
                {
                    // The signalJIKOKU and signalTPJIKOKU groups are copied exactly like the other
                    // groups, with no version gate.
                    m_CommonData.signalJIKOKU[i].strMemo = m_Comp_CommonData.signalJIKOKU[i].strMemo;
                }

                //固定カレンダー
                for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
                {
                    // This section touches only m_CommonData and no UI element, so it runs on the
                    // calling thread without Dispatcher.Invoke.
                    m_CommonData.signalTPJIKOKU[i].strMemo = m_Comp_CommonData.signalTPJIKOKU[i].strMemo;
                }

            }

            //プロパティページ読み込み
            if (_class.WinComu_cbox1_Check == true)
            {
                // The property-page section runs on the UI thread because it calls FindResource
                // and touches FunctionPanel; Invoke blocks the caller until the whole section has
                // finished.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    //初期化
                    //全機能初期化
                    Common.g_Func_Tima = Tima_Reset(9999, Common.g_Func_Tima);
                    // The 9999 argument is passed to each Reset that takes an index; every working
                    // set is reset before copying, so fields that are not copied below (for
                    // example version-gated ones on older data) keep the reset values rather than
                    // stale project values.
                    Common.g_Func_Counta = Counta_Reset(9999, Common.g_Func_Counta);
                    // The result of each Reset is stored back into its Common field, so every copy
                    // below writes into whatever set the Reset returned.
                    Common.g_Func_Multi = Multi_Reset(9999, Common.g_Func_Multi);
                    Common.g_Func_Free = Free_Reset(9999, Common.g_Func_Free);
                    // Serial_Set_Reset, Barcode_Reset_All, INIT_Reset, ONOFFroop_Reset and
                    // Hardtima_Reset take only the set. The list-style resets also take the 9999
                    // argument.
                    Common.g_Func_Serial_Set = Serial_Set_Reset(Common.g_Func_Serial_Set);
                    Common.g_Func_Serial = Serial_Reset(9999, Common.g_Func_Serial);
                    Common.g_Func_Barcode = Barcode_Reset_All(Common.g_Func_Barcode);
                    // g_Func_INIT is reset here even though its Data is replaced as a whole from
                    // the read set further down. Any other fields of the INIT set keep their reset
                    // values.
                    Common.g_Func_INIT = INIT_Reset(Common.g_Func_INIT);
                    Common.g_Func_ONOFFroop = ONOFFroop_Reset(Common.g_Func_ONOFFroop);
                    // T1_Data and T2_Data are later replaced by the read set's objects, so only
                    // the remaining fields of the high-speed timer set show the effect of this
                    // reset.
                    Common.g_Func_Hardtima = Hardtima_Reset(Common.g_Func_Hardtima);
                    // All eleven resets finish before any copy starts. The calendar copy and the
                    // program rows that read its text therefore see only reset or freshly copied
                    // values, never values left from the previous project.
                    Common.g_Func_Clock = Clock_Reset(9999, Common.g_Func_Clock);

                    //①タイマ機能
                    for (int i = 0; i < Common.Tima_NUM; i++)
                    {
                        //行機能有り
                        Common.g_Func_Tima[i].EneDisa = Common.g_Func_Tima_Read[i].EneDisa;
                        // countUPDOWN and Unit come straight from the read row. Unit must be
                        // copied before the switch, which chooses the display text from it.
                        Common.g_Func_Tima[i].countUPDOWN = Common.g_Func_Tima_Read[i].countUPDOWN;
                        Common.g_Func_Tima[i].Unit = Common.g_Func_Tima_Read[i].Unit;

                        //単位セット
                        switch (Common.g_Func_Tima[i].Unit)
                        {
                            // Unit 0, 1 and 2 map to the "sec", "分" and "時" resources; any other
                            // value leaves the main text as the reset set it. FindResource throws
                            // if a key is missing from the resources.
                            case 0:
                                Common.g_Func_Tima[i].SetMain_str(FindResource("sec").ToString());
                                break;
                            case 1:
                                // For example, a timer row read with Unit 1 gets the resource text
                                // under the key "分" as its main text, replacing the reset text.
                                Common.g_Func_Tima[i].SetMain_str(FindResource("分").ToString());
                                break;
                            case 2:
                                Common.g_Func_Tima[i].SetMain_str(FindResource("時").ToString());
                                break;

                        }

                        //ON接点
                        Common.g_Func_Tima[i].Count_Data[0].Tag_kind = Common.g_Func_Tima_Read[i].Count_Data[0].Tag_kind;
                        // Only element 0 of Count_Data and Reset_Data is copied, so each timer
                        // takes a single count contact and a single reset contact from the read
                        // data.
                        Common.g_Func_Tima[i].Count_Data[0].Tag_Num = Common.g_Func_Tima_Read[i].Count_Data[0].Tag_Num;
                        Common.g_Func_Tima[i].Count_Data[0].ONOFF_Num = Common.g_Func_Tima_Read[i].Count_Data[0].ONOFF_Num;
                        //リセット接点
                        Common.g_Func_Tima[i].Reset_Data[0].Tag_kind = Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_kind;
                        Common.g_Func_Tima[i].Reset_Data[0].Tag_Num = Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_Num;
                        Common.g_Func_Tima[i].Reset_Data[0].ONOFF_Num = Common.g_Func_Tima_Read[i].Reset_Data[0].ONOFF_Num;
                        // Chenge_Num is copied for the reset contact but not for the count
                        // contact. The count contact's Chenge_Num keeps the value from Tima_Reset.
                        Common.g_Func_Tima[i].Reset_Data[0].Chenge_Num = Common.g_Func_Tima_Read[i].Reset_Data[0].Chenge_Num;

                        //ダミー
                        Common.g_Func_Tima[i].Count_Data[0].Signal = Common.g_Func_Tima_Read[i].Count_Data[0].Signal;
                        Common.g_Func_Tima[i].Reset_Data[0].Signal = Common.g_Func_Tima_Read[i].Reset_Data[0].Signal;
                        Common.g_Func_Tima[i].Count_Data[0].ONOFF = Common.g_Func_Tima_Read[i].Count_Data[0].ONOFF;
                        Common.g_Func_Tima[i].Reset_Data[0].ONOFF = Common.g_Func_Tima_Read[i].Reset_Data[0].ONOFF;
                        // signalitem is assigned as a whole. The working contact and the read
                        // contact then refer to the same item when it is a reference type.
                        Common.g_Func_Tima[i].Count_Data[0].item_class.signalitem = Common.g_Func_Tima_Read[i].Count_Data[0].item_class.signalitem;
                        Common.g_Func_Tima[i].Reset_Data[0].item_class.signalitem = Common.g_Func_Tima_Read[i].Reset_Data[0].item_class.signalitem;
                    }

                    //アップダウンカウンタ
                    for (int i = 0; i < Common.Counta_NUM; i++)
                    {
                        //行機能有り
                        Common.g_Func_Counta[i].EneDisa = Common.g_Func_Counta_Read[i].EneDisa;
                        //UP,DOWN, 
                        for (int j = 0; j < Common.g_Func_Counta[i].INDEC_Data.Count; j++)
                        {
                            // From 1.3 the up/down direction of each counter input is read; older
                            // data has no direction, so fixed directions are applied by position
                            // instead.
                            if (1.3 <= Comp_Ver)
                            {
                                // At 1.3 or later the direction is taken as stored, and the loop
                                // runs over the full INDEC_Data count of the working counter. The
                                // read counter must therefore have at least as many inputs, or the
                                // index throws.
                                Common.g_Func_Counta[i].INDEC_Data[j].INorDEC = Common.g_Func_Counta_Read[i].INDEC_Data[j].INorDEC;
                            }
                            else
                            {
                                // Positions 0 and 2 count up and 1 counts down; case 3 is never
                                // reached, because the loop stops at j == 2 on older data.
                                switch (j)
                                {
                                    case 0:
                                        Common.g_Func_Counta[i].INDEC_Data[j].INorDEC = (int)COUNTA_INDEC.IN;
                                        break;
                                    case 1:
                                        Common.g_Func_Counta[i].INDEC_Data[j].INorDEC = (int)COUNTA_INDEC.DEC;
                                        break;
                                    case 2:
                                        Common.g_Func_Counta[i].INDEC_Data[j].INorDEC = (int)COUNTA_INDEC.IN;
                                        break;
                                    case 3:
                                        Common.g_Func_Counta[i].INDEC_Data[j].INorDEC = 1;
                                        break;
                                }

                                // On data older than 1.3 the loop breaks at j == 2 before the tag
                                // fields below are copied, so only inputs 0 and 1 receive their
                                // tag, state and signal from the read data; input 2 keeps its
                                // default direction and reset values.
                                if (j == 2)
                                {
                                    break;
                                }
                            }
                            // At 1.3 or later these four copies run for every input. Together with
                            // the signal fields below, they match the copy done for the RES
                            // contact after the loop, which also takes Chenge_Num.
                            Common.g_Func_Counta[i].INDEC_Data[j].Tag_kind = Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_kind;
                            Common.g_Func_Counta[i].INDEC_Data[j].Tag_Num = Common.g_Func_Counta_Read[i].INDEC_Data[j].Tag_Num;
                            Common.g_Func_Counta[i].INDEC_Data[j].ONOFF_Num = Common.g_Func_Counta_Read[i].INDEC_Data[j].ONOFF_Num;
                            Common.g_Func_Counta[i].INDEC_Data[j].Chenge_Num = Common.g_Func_Counta_Read[i].INDEC_Data[j].Chenge_Num;

                            //ダミー
                            Common.g_Func_Counta[i].INDEC_Data[j].Signal = Common.g_Func_Counta_Read[i].INDEC_Data[j].Signal;
                            Common.g_Func_Counta[i].INDEC_Data[j].ONOFF = Common.g_Func_Counta_Read[i].INDEC_Data[j].ONOFF;
                            Common.g_Func_Counta[i].INDEC_Data[j].item_class.signalitem = Common.g_Func_Counta_Read[i].INDEC_Data[j].item_class.signalitem;

                        }

                        //RES接点
                        Common.g_Func_Counta[i].RES_Data[0].Tag_kind = Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind;
                        // The reset contact is copied whatever the version, and only its element
                        // 0.
                        Common.g_Func_Counta[i].RES_Data[0].Tag_Num = Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num;
                        Common.g_Func_Counta[i].RES_Data[0].ONOFF_Num = Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF_Num;
                        Common.g_Func_Counta[i].RES_Data[0].Chenge_Num = Common.g_Func_Counta_Read[i].RES_Data[0].Chenge_Num;
                        //ダミー
                        Common.g_Func_Counta[i].RES_Data[0].Signal = Common.g_Func_Counta_Read[i].RES_Data[0].Signal;
                        Common.g_Func_Counta[i].RES_Data[0].ONOFF = Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF;
                        Common.g_Func_Counta[i].RES_Data[0].item_class.signalitem = Common.g_Func_Counta_Read[i].RES_Data[0].item_class.signalitem;
                    }
             
                    //②マルチビット出力機能
                    for (int i = 0; i < Common.Multi_NUM; i++)
                    {
                        //行機能有り
                        Common.g_Func_Multi[i].EneDisa = Common.g_Func_Multi_Read[i].EneDisa;
                        // ANDOR is a single value per row. The six loops that follow copy the two
                        // selection flags for every input, output and flag position of the row.
                        Common.g_Func_Multi[i].ANDOR = Common.g_Func_Multi_Read[i].ANDOR;

                        //使用信号
                        for (int j = 0; j < Common.IN_NUM; j++)
                        {
                            // The Rbtn1 and Cbox1 flags are copied in separate loops over the same
                            // range. Each loop writes only its own field, so their order does not
                            // affect the result.
                            Common.g_Func_Multi[i].Data_IN[j].Func_multi_select_row_Rbtn1_Check = Common.g_Func_Multi_Read[i].Data_IN[j].Func_multi_select_row_Rbtn1_Check;
                        }
                        for (int j = 0; j < Common.IN_NUM; j++)
                        {
                            Common.g_Func_Multi[i].Data_IN[j].Func_multi_select_row_Cbox1_Check = Common.g_Func_Multi_Read[i].Data_IN[j].Func_multi_select_row_Cbox1_Check;
                        }
                        for (int j = 0; j < Common.OUT_NUM; j++)
                        {
                            Common.g_Func_Multi[i].Data_OUT[j].Func_multi_select_row_Rbtn1_Check = Common.g_Func_Multi_Read[i].Data_OUT[j].Func_multi_select_row_Rbtn1_Check;
                        }
                        for (int j = 0; j < Common.OUT_NUM; j++)
                        {
                            Common.g_Func_Multi[i].Data_OUT[j].Func_multi_select_row_Cbox1_Check = Common.g_Func_Multi_Read[i].Data_OUT[j].Func_multi_select_row_Cbox1_Check;
                        }
                        // The flag loops are bounded by Common.FLG_NUM, so Data_FLG in both the
                        // working and read rows must be at least that long.
                        for (int j = 0; j < Common.FLG_NUM; j++)
                        {
                            Common.g_Func_Multi[i].Data_FLG[j].Func_multi_select_row_Rbtn1_Check = Common.g_Func_Multi_Read[i].Data_FLG[j].Func_multi_select_row_Rbtn1_Check;
                        }
                        for (int j = 0; j < Common.FLG_NUM; j++)
                        {
                            Common.g_Func_Multi[i].Data_FLG[j].Func_multi_select_row_Cbox1_Check = Common.g_Func_Multi_Read[i].Data_FLG[j].Func_multi_select_row_Cbox1_Check;
                        }
                    }

                    //③フリータイマ
                    for (int i = 0; i < Common.Free_NUM; i++)
                    {
                        //行機能有り
                        Common.g_Func_Free[i].EneDisa = Common.g_Func_Free_Read[i].EneDisa;
                        
                        //ボタンデータ
                        for (int j = 0; j < Common.g_Func_Free_Read[i].Btn.Count; j++)
                        {
                            // The read list may be longer than the working list, so missing
                            // buttons are appended rather than indexed. Elements are assigned, not
                            // copied field by field, so both lists then refer to the same button
                            // objects when the elements are reference types. If the working list
                            // is longer, its extra buttons are kept.
                            if (Common.g_Func_Free[i].Btn.Count <= j)
                            {
                                // For example, with 5 read buttons and 3 working buttons, indices
                                // 0 to 2 are replaced and 3 and 4 are appended, leaving 5 buttons.
                                Common.g_Func_Free[i].Btn.Add(Common.g_Func_Free_Read[i].Btn[j]);
                            }
                            else
                            {
                                Common.g_Func_Free[i].Btn[j] = Common.g_Func_Free_Read[i].Btn[j];
                            }
                        }
                    }

                    //④シリアル
                    //初期設定無し
                    //値
                    Common.g_Func_Serial_Set.Machine_index = Common.g_Func_Serial_Set_Read.Machine_index;
                    // The fields up to MechaData are copied for every version. Only the fields
                    // inside the 1.2 gate below depend on the data's version.
                    Common.g_Func_Serial_Set.Speed_index = Common.g_Func_Serial_Set_Read.Speed_index;
                    Common.g_Func_Serial_Set.DataBit_index = Common.g_Func_Serial_Set_Read.DataBit_index;
                    Common.g_Func_Serial_Set.ParityCheck_index = Common.g_Func_Serial_Set_Read.ParityCheck_index;
                    Common.g_Func_Serial_Set.StopBit_index = Common.g_Func_Serial_Set_Read.StopBit_index;
                    Common.g_Func_Serial_Set.CRLF_index = Common.g_Func_Serial_Set_Read.CRLF_index;
                    Common.g_Func_Serial_Set.TimeOut_sec = Common.g_Func_Serial_Set_Read.TimeOut_sec;
                    Common.g_Func_Serial_Set.Err_ini = Common.g_Func_Serial_Set_Read.Err_ini;
                    Common.g_Func_Serial_Set.Machine_name = Common.g_Func_Serial_Set_Read.Machine_name;
                    Common.g_Func_Serial_Set.Machine_type = Common.g_Func_Serial_Set_Read.Machine_type;
                    Common.g_Func_Serial_Set.Machine_Other = Common.g_Func_Serial_Set_Read.Machine_Other;
                    // MechaData is copied part by part, so the working MechaData object is kept
                    // and only its Maker, Kind and Model change.
                    Common.g_Func_Serial_Set.MechaData.Maker = Common.g_Func_Serial_Set_Read.MechaData.Maker;
                    Common.g_Func_Serial_Set.MechaData.Kind = Common.g_Func_Serial_Set_Read.MechaData.Kind;
                    Common.g_Func_Serial_Set.MechaData.Model = Common.g_Func_Serial_Set_Read.MechaData.Model;

                    //Ver「1.2」以上
                    if (1.2 <= Comp_Ver)
                    {
                        // Mode, end code and the serial timeout exist only from 1.2; on older data
                        // they keep the values set by Serial_Set_Reset.
                        Common.g_Func_Serial_Set.Mode_index = Common.g_Func_Serial_Set_Read.Mode_index;
                        Common.g_Func_Serial_Set.EndCode = Common.g_Func_Serial_Set_Read.EndCode;
                        Common.g_Func_Serial_Set.EndCode_Ene = Common.g_Func_Serial_Set_Read.EndCode_Ene;
                        // Serial_Timeout is read only from 1.2 data, while TimeOut_sec above is
                        // copied for every version. The two values can therefore come from
                        // different sources on older data.
                        Common.g_Func_Serial_Set.Serial_Timeout = Common.g_Func_Serial_Set_Read.Serial_Timeout;
                    }

                    //各行のデータ
                    for (int i = 0; i < Common.Serial_NUM; i++)
                    {
                        //行機能有り
                        Common.g_Func_Serial[i].EneDisa = Common.g_Func_Serial_Read[i].EneDisa;

                        //信号
                        Common.g_Func_Serial[i].Send_Signal_Tag_kind = Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind;
                        // The send signal is copied as kind, number and name together. Nothing
                        // here derives the name from kind and number, unlike the free-text section
                        // later on.
                        Common.g_Func_Serial[i].Send_Signal_Tag_Num = Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num;
                        Common.g_Func_Serial[i].Send_Signal = Common.g_Func_Serial_Read[i].Send_Signal;

                        //送信コマンドデータ
                        Common.g_Func_Serial[i].Send_Command_Data = Common.g_Func_Serial_Read[i].Send_Command_Data;
                        //切出し位置の情報
                        Common.g_Func_Serial[i].Clip_Ene = Common.g_Func_Serial_Read[i].Clip_Ene;
                        // Clip_Ene, Clip_Start and Clip_End are copied for every version. The 1.2
                        // gate below adds the newer cut fields on top.
                        Common.g_Func_Serial[i].Clip_Start = Common.g_Func_Serial_Read[i].Clip_Start;
                        Common.g_Func_Serial[i].Clip_End = Common.g_Func_Serial_Read[i].Clip_End;
                        //受信値データ桁数指定
                        Common.g_Func_Serial[i].RecNum = Common.g_Func_Serial_Read[i].RecNum;
                        Common.g_Func_Serial[i].RecBaseData = Common.g_Func_Serial_Read[i].RecBaseData;
                        Common.g_Func_Serial[i].item_class.signalitem = Common.g_Func_Serial_Read[i].item_class.signalitem;
                        // RecNum and RecBaseData are assigned a second time here with the same
                        // values; removing either pair leaves the result unchanged.
                        Common.g_Func_Serial[i].RecNum = Common.g_Func_Serial_Read[i].RecNum;
                        Common.g_Func_Serial[i].RecBaseData = Common.g_Func_Serial_Read[i].RecBaseData;


                        //Ver「1.2」以上
                        if (1.2 <= Comp_Ver)
                        {
                            // The clear signal and the cut-out settings are read only from 1.2; on
                            // older data each row keeps its reset values.
                            Common.g_Func_Serial[i].ClearData_Data.Tag_Kind = Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Kind;
                            Common.g_Func_Serial[i].ClearData_Data.Tag_Num = Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Num;
                            Common.g_Func_Serial[i].ClearData_Data.ONOFF_Num = Common.g_Func_Serial_Read[i].ClearData_Data.ONOFF_Num;

                            //ダミー
                            Common.g_Func_Serial[i].ClearData_Data.ONOFF = Common.g_Func_Serial_Read[i].ClearData_Data.ONOFF;
                            Common.g_Func_Serial[i].ClearData_Data.item_class.signalitem = Common.g_Func_Serial_Read[i].ClearData_Data.item_class.signalitem;
                            // These cut fields match the ones copied per block for the barcode in
                            // its own 1.2 gate, field for field.
                            Common.g_Func_Serial[i].Cut_Start_How = Common.g_Func_Serial_Read[i].Cut_Start_How;
                            Common.g_Func_Serial[i].Cut_End_How = Common.g_Func_Serial_Read[i].Cut_End_How;
                            Common.g_Func_Serial[i].CountText = Common.g_Func_Serial_Read[i].CountText;
                            Common.g_Func_Serial[i].CountIndex = Common.g_Func_Serial_Read[i].CountIndex;
                            Common.g_Func_Serial[i].EndChar = Common.g_Func_Serial_Read[i].EndChar;
                            Common.g_Func_Serial[i].Count_After = Common.g_Func_Serial_Read[i].Count_After;
                        }
                    }

                    //⑤バーコード
                    for (int i = 0; i < Common.Bar_NUM; i++)
                    {
                        //初期設定
                        Common.g_Func_Barcode.Data[i] = Common.g_Func_Barcode_Read.Data[i];

                        //各行データ
                        Common.g_Func_Barcode.ClearData_BarcodeText = Common.g_Func_Barcode_Read.ClearData_BarcodeText;
                    }
                    
                    // The timeout is copied without a version check, unlike the serial timeout.
                    Common.g_Func_Barcode.Barcode_Timeout = Common.g_Func_Barcode_Read.Barcode_Timeout;
                   
                    // Count() here is the System.Linq extension and counts the working cut blocks.
                    // The read set must hold at least as many blocks.
                    for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++)
                    {
                        // Data older than 1.3 holds only one cut block, so only block 0 is copied
                        // and the later blocks keep their reset values.
                        if( 1.3 > Comp_Ver && 1 == i ) { break; }//2以上からスキャンデータ指定が可能になる

                        // The whole clear-signal object is assigned first; the field assignments
                        // below then copy Signal, ONOFF and signalitem from the same source
                        // object.
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue = Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue;

                        //ダミー
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.Signal = Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Signal;
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.ONOFF = Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.ONOFF;
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.item_class.signalitem = Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.item_class.signalitem;
                    }

                    // ClearData_BarcodeText is assigned again after the loops. Its final value
                    // comes from the read set even when Bar_NUM is zero and the loop above never
                    // ran.
                    Common.g_Func_Barcode.ClearData_BarcodeText = Common.g_Func_Barcode_Read.ClearData_BarcodeText;

                    //ダミー
                    Common.g_Func_Barcode.ClearData_BarcodeText.Signal = Common.g_Func_Barcode_Read.ClearData_BarcodeText.Signal;
                    Common.g_Func_Barcode.ClearData_BarcodeText.ONOFF = Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF;
                    Common.g_Func_Barcode.ClearData_BarcodeText.item_class.signalitem = Common.g_Func_Barcode_Read.ClearData_BarcodeText.item_class.signalitem;

                    // The write-value clear signal follows the same pattern: the whole object is
                    // assigned, then its fields are copied, with no version gate.
                    Common.g_Func_Barcode.ClearData_WriteValue = Common.g_Func_Barcode_Read.ClearData_WriteValue;
                    
                    //ダミー
                    Common.g_Func_Barcode.ClearData_WriteValue.Signal = Common.g_Func_Barcode_Read.ClearData_WriteValue.Signal;
                    Common.g_Func_Barcode.ClearData_WriteValue.ONOFF = Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF;
                    Common.g_Func_Barcode.ClearData_WriteValue.item_class.signalitem = Common.g_Func_Barcode_Read.ClearData_WriteValue.item_class.signalitem;

                    // The loop runs over the working Write list, so the read list must have at
                    // least as many entries, or the index throws.
                    for (int i = 0; i < Common.g_Func_Barcode.Write.Count; i++)
                    {
                        // Each Write entry is first replaced by the read entry, so the field
                        // copies below write into the object taken from the read set.
                        Common.g_Func_Barcode.Write[i] = Common.g_Func_Barcode_Read.Write[i];
                       
                        //ダミー
                        Common.g_Func_Barcode.Write[i].Signal = Common.g_Func_Barcode_Read.Write[i].Signal;
                        Common.g_Func_Barcode.Write[i].ONOFF = Common.g_Func_Barcode_Read.Write[i].ONOFF;
                        // KindScan and SerialNum are copied only here, as part of the per-entry
                        // field list, and do not depend on the version.
                        Common.g_Func_Barcode.Write[i].KindScan = Common.g_Func_Barcode_Read.Write[i].KindScan;
                        Common.g_Func_Barcode.Write[i].SerialNum = Common.g_Func_Barcode_Read.Write[i].SerialNum;
                        Common.g_Func_Barcode.Write[i].item_class.signalitem = Common.g_Func_Barcode_Read.Write[i].item_class.signalitem;
                    }

                    //Ver「1.2」以上
                    if (1.2 <= Comp_Ver)
                    {
                        // Mixing code, end code and the cut settings exist only from 1.2.
                        Common.g_Func_Barcode.KaigouCode = Common.g_Func_Barcode_Read.KaigouCode;
                        // KaigouCode and EndCode are set once for the whole barcode before the
                        // per-block cut copy, and only for 1.2 data or later.
                        Common.g_Func_Barcode.EndCode = Common.g_Func_Barcode_Read.EndCode;

                        for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++)
                        {
                            // From 1.3 every block is copied with its cut-enable flag. From 1.2 up
                            // to 1.3 only block 0 is copied, and its cut-enable flag is not read.
                            if (1.3 <= Comp_Ver) { Common.g_Func_Barcode.CutDatas[i].IsCut_Ene = Common.g_Func_Barcode_Read.CutDatas[i].IsCut_Ene; }
                            else if (1 == i) { break; }

                            // Together the two gates mean that a 1.2 file fills only block 0's
                            // scan-value clear signal and cut fields. IsCut_Ene and all later
                            // blocks keep their reset values.
                            Common.g_Func_Barcode.CutDatas[i].Cut_Start_How = Common.g_Func_Barcode_Read.CutDatas[i].Cut_Start_How;
                            Common.g_Func_Barcode.CutDatas[i].ReadPosi = Common.g_Func_Barcode_Read.CutDatas[i].ReadPosi;
                            Common.g_Func_Barcode.CutDatas[i].CountText = Common.g_Func_Barcode_Read.CutDatas[i].CountText;
                            Common.g_Func_Barcode.CutDatas[i].CountIndex = Common.g_Func_Barcode_Read.CutDatas[i].CountIndex;
                            Common.g_Func_Barcode.CutDatas[i].Cut_End_How = Common.g_Func_Barcode_Read.CutDatas[i].Cut_End_How;
                            Common.g_Func_Barcode.CutDatas[i].ReadLength = Common.g_Func_Barcode_Read.CutDatas[i].ReadLength;
                            Common.g_Func_Barcode.CutDatas[i].EndChar = Common.g_Func_Barcode_Read.CutDatas[i].EndChar;
                            Common.g_Func_Barcode.CutDatas[i].Count_After = Common.g_Func_Barcode_Read.CutDatas[i].Count_After;
                        }
                    }

                    //⑥初期設定機能
                    Common.g_Func_INIT.Data = Common.g_Func_INIT_Read.Data;

                    //⑦ONOFFループ
                    //ONOFFループタイマ1
                    Common.g_Func_ONOFFroop.Data1.ON_Time = Common.g_Func_ONOFFroop_Read.Data1.ON_Time;
                    // Each of the three loop timers takes only ON_Time and OFF_Time, so the Data1
                    // to Data3 objects stay the ones from ONOFFroop_Reset.
                    Common.g_Func_ONOFFroop.Data1.OFF_Time = Common.g_Func_ONOFFroop_Read.Data1.OFF_Time;
                    //ONOFFループタイマ2
                    Common.g_Func_ONOFFroop.Data2.ON_Time = Common.g_Func_ONOFFroop_Read.Data2.ON_Time;
                    Common.g_Func_ONOFFroop.Data2.OFF_Time = Common.g_Func_ONOFFroop_Read.Data2.OFF_Time;
                    //ONOFFループタイマ3
                    Common.g_Func_ONOFFroop.Data3.ON_Time = Common.g_Func_ONOFFroop_Read.Data3.ON_Time;
                    Common.g_Func_ONOFFroop.Data3.OFF_Time = Common.g_Func_ONOFFroop_Read.Data3.OFF_Time;

                    //⑧高速タイマ
                    //高速タイマT1設定
                    Common.g_Func_Hardtima.T1_Data = Common.g_Func_Hardtima_Read.T1_Data;
                    //高速タイマT2設定
                    Common.g_Func_Hardtima.T2_Data = Common.g_Func_Hardtima_Read.T2_Data;

                    //⑨カレンダー
                    for (int i = 0; i < Common.Clock_NUM; i++)
                    {
                        //行機能有り
                        Common.g_Func_Clock[i].EneDisa = Common.g_Func_Clock_Read[i].EneDisa;

                        //種別「年月日」
                        Common.g_Func_Clock[i].Type = Common.g_Func_Clock_Read[i].Type;
                        // Year, Month and Day are copied before the DateTime below is built from
                        // them, so the weekday text always matches the copied date.
                        Common.g_Func_Clock[i].Calender_Data.Year = Common.g_Func_Clock_Read[i].Calender_Data.Year;
                        Common.g_Func_Clock[i].Calender_Data.Month = Common.g_Func_Clock_Read[i].Calender_Data.Month;
                        Common.g_Func_Clock[i].Calender_Data.Day = Common.g_Func_Clock_Read[i].Calender_Data.Day;

                        //種別「時刻」
                        Common.g_Func_Clock[i].HourMin_Data.Hour = Common.g_Func_Clock_Read[i].HourMin_Data.Hour;
                        Common.g_Func_Clock[i].HourMin_Data.Min = Common.g_Func_Clock_Read[i].HourMin_Data.Min;
                        // MyHour is copied with the time of day. It is separate from the MyYear
                        // and MyMonth flags that the type switch sets further down.
                        Common.g_Func_Clock[i].MyHour = Common.g_Func_Clock_Read[i].MyHour;

                        //種別「第x○曜日」
                        Common.g_Func_Clock[i].Xweek_Data.num = Common.g_Func_Clock_Read[i].Xweek_Data.num;
                        Common.g_Func_Clock[i].Xweek_Data.week = Common.g_Func_Clock_Read[i].Xweek_Data.week;

                        //種別「×曜日」
                        Common.g_Func_Clock[i].EveryWeek_Data.Satadenisday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Satadenisday;
                        // All seven weekday flags are copied for every calendar type, not only for
                        // the weekly type.
                        Common.g_Func_Clock[i].EveryWeek_Data.Friday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Friday;
                        Common.g_Func_Clock[i].EveryWeek_Data.Thurseday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Thurseday;
                        Common.g_Func_Clock[i].EveryWeek_Data.Widonisday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Widonisday;
                        Common.g_Func_Clock[i].EveryWeek_Data.Thuseday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Thuseday;
                        Common.g_Func_Clock[i].EveryWeek_Data.Manday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Manday;
                        Common.g_Func_Clock[i].EveryWeek_Data.Sunday = Common.g_Func_Clock_Read[i].EveryWeek_Data.Sunday;

                        // The DateTime constructor throws ArgumentOutOfRangeException for an
                        // impossible date, such as month 0 or day 31 in a 30-day month. The read
                        // calendar data must always hold a valid date, even for calendar types
                        // that do not use it.
                        DateTime FormatData = new DateTime(Common.g_Func_Clock[i].Calender_Data.Year, Common.g_Func_Clock[i].Calender_Data.Month, Common.g_Func_Clock[i].Calender_Data.Day);

                        // "dddd" gives the full weekday name in the current culture, so the stored
                        // text depends on the language of the PC.
                        Common.g_Func_Clock[i].Calender_Data.Week = FormatData.ToString("dddd");//曜日をフルスペルで返します(String)

                        // 種別
                        switch (Common.g_Func_Clock[i].Type)
                        {
                            // Sets the MyYear and MyMonth flags from the calendar type; an unknown
                            // type leaves the values from Clock_Reset.
                            case (int)CLOCK_TYPE.MONTH_DAY:
                                // Across the switch, MONTH_DAY uses neither flag, MONTH_DAY_EVERY
                                // uses MyYear only, TIME uses MyMonth only and WDAY uses both.
                                Common.g_Func_Clock[i].Calender_Data.MyYear = (int)MYYEAR_MYMONTH.DONTCARE;
                                Common.g_Func_Clock[i].Calender_Data.MyMonth = (int)MYYEAR_MYMONTH.DONTCARE;
                                break;

                            case (int)CLOCK_TYPE.MONTH_DAY_EVERY:
                                Common.g_Func_Clock[i].Calender_Data.MyYear = (int)MYYEAR_MYMONTH.USE;
                                Common.g_Func_Clock[i].Calender_Data.MyMonth = (int)MYYEAR_MYMONTH.DONTCARE;
                                break;

                            case (int)CLOCK_TYPE.TIME:
                                Common.g_Func_Clock[i].Calender_Data.MyYear = (int)MYYEAR_MYMONTH.DONTCARE;
                                Common.g_Func_Clock[i].Calender_Data.MyMonth = (int)MYYEAR_MYMONTH.USE;
                                break;

                            case (int)CLOCK_TYPE.WDAY:
                                Common.g_Func_Clock[i].Calender_Data.MyYear = (int)MYYEAR_MYMONTH.USE;
                                Common.g_Func_Clock[i].Calender_Data.MyMonth = (int)MYYEAR_MYMONTH.USE;
                                break;

                        }

                        //Ver「1.2」以上
                        if (1.2 <= Comp_Ver)
                        {
                            //ユーザーが選択したか
                            Common.g_Func_Clock[i].ONaccept = Common.g_Func_Clock_Read[i].ONaccept;

                            //片方の変更検知時にもう一方の文章を更新する処理
                            UserControls.Func_Clock_Pro.ONtime_Pro(Common.g_Func_Clock_Read[i]);
                        }

                        //一定時間作動モード　終了・日　時・分
                        Common.g_Func_Clock[i].End_HourMin_Data.Hour = Common.g_Func_Clock_Read[i].End_HourMin_Data.Hour;
                        // The end hour and minute of the fixed-duration mode are copied whatever
                        // the version, after the 1.2 block has run.
                        Common.g_Func_Clock[i].End_HourMin_Data.Min = Common.g_Func_Clock_Read[i].End_HourMin_Data.Min;

                        //出力処理設定値読み込み
                        for (int j = 0; j < Common.OUT_NUM; j++)
                        {
                            // Program rows that point to this calendar entry, through their ON
                            // item or either OFF item, get its current text. If Set_Text is not
                            // refreshed during this copy, the text may be the one left by
                            // Clock_Reset.
                            if (m_CommonData.programOutData[j].selItemOnItem1.nType == (int)enItemKind.ITEM_CLOCK &&
                                m_CommonData.programOutData[j].selItemOnItem1.nID == i)
                            {
                                // A row takes this entry's text only when both its item kind is
                                // ITEM_CLOCK and its nID equals the calendar index i. A row with
                                // the same nID but another kind is left alone.
                                m_CommonData.programOutData[j].selItemOnItem1.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);

                            }
                            // Each OFF item is checked separately, so one program row can receive
                            // the same calendar text in more than one of its three slots.
                            if (m_CommonData.programOutData[j].selItemOffItem1.nType == (int)enItemKind.ITEM_CLOCK &&
                                m_CommonData.programOutData[j].selItemOffItem1.nID == i)
                            {
                                m_CommonData.programOutData[j].selItemOffItem1.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                            }
                            if (m_CommonData.programOutData[j].selItemOffItem2.nType == (int)enItemKind.ITEM_CLOCK &&
                                m_CommonData.programOutData[j].selItemOffItem2.nID == i)
                            {
                                m_CommonData.programOutData[j].selItemOffItem2.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                            }
                        }
                        //フラグ処理
                        for (int j = 0; j < Common.FLG_NUM; j++)
                        {
                            // The flag rows repeat the same three checks over Common.FLG_NUM
                            // entries of programFlgData, so that array must be at least that long.
                            if (m_CommonData.programFlgData[j].selItemOnItem1.nType == (int)enItemKind.ITEM_CLOCK &&
                                m_CommonData.programFlgData[j].selItemOnItem1.nID == i)
                            {
                                m_CommonData.programFlgData[j].selItemOnItem1.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);

                            }
                            if (m_CommonData.programFlgData[j].selItemOffItem1.nType == (int)enItemKind.ITEM_CLOCK &&
                                m_CommonData.programFlgData[j].selItemOffItem1.nID == i)
                            {
                                m_CommonData.programFlgData[j].selItemOffItem1.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                            }
                            if (m_CommonData.programFlgData[j].selItemOffItem2.nType == (int)enItemKind.ITEM_CLOCK &&
                                m_CommonData.programFlgData[j].selItemOffItem2.nID == i)
                            {
                                m_CommonData.programFlgData[j].selItemOffItem2.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                            }
                        }
                    }

                    //プロパティページの表示確認
                    if (FunctionPanel.Children.Count != 0)
                    {
                        //一番最初のUseControlをキャストで呼び出します
                        var control = (UserControls.Main_Function)FunctionPanel.Children[0];

                        // Mulchiリストボックス表示
                        control.Mulchi_lst_Disp();

                        //出力設定のリスト内が変更された時の表示
                        control.Disp_Chenge();
                    }
                }));
            }

            //入力/出力同期設定
            if (_class.WinComu_cbox4_Check == true)
            {
                // The selector items are assigned by reference from the comparison data, not
                // cloned.
                m_CommonData.logOutProgram.Enable = m_Comp_CommonData.logOutProgram.Enable;
                // After these assignments the working and comparison logOutProgram share the same
                // item objects, so a later edit through either side is seen by both.
                m_CommonData.logOutProgram.selItemOnItem1 = m_Comp_CommonData.logOutProgram.selItemOnItem1;
                m_CommonData.logOutProgram.selItemOnItem2 = m_Comp_CommonData.logOutProgram.selItemOnItem2;
                m_CommonData.logOutProgram.selItemOnConnect = m_Comp_CommonData.logOutProgram.selItemOnConnect;

                // Only the Selected flag of each log signal entry is copied, group by group, each
                // group bounded by its CommonData count.
                for (int i = 0; i < CommonData.IN_NUM; i++)
                {
                    m_CommonData.logOutSettingData.signalIN[i].Selected = m_Comp_CommonData.logOutSettingData.signalIN[i].Selected;
                }
                for (int i = 0; i < CommonData.OUT_NUM; i++)
                {
                    m_CommonData.logOutSettingData.signalOUT[i].Selected = m_Comp_CommonData.logOutSettingData.signalOUT[i].Selected;
                }
                for (int i = 0; i < CommonData.FLAG_NUM; i++)
                {
                    m_CommonData.logOutSettingData.signalFLAG[i].Selected = m_Comp_CommonData.logOutSettingData.signalFLAG[i].Selected;
                }
                for (int i = 0; i < CommonData.TP_NUM; i++)
                {
                    m_CommonData.logOutSettingData.signalTP[i].Selected = m_Comp_CommonData.logOutSettingData.signalTP[i].Selected;
                }
                for (int i = 0; i < CommonData.ETHER_NUM; i++)
                {
                    // As with the memo copy, the arrays on both sides must hold at least ETHER_NUM
                    // entries, or the index throws.
                    m_CommonData.logOutSettingData.signalETHER[i].Selected = m_Comp_CommonData.logOutSettingData.signalETHER[i].Selected;
                }
                for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
                {
                    m_CommonData.logOutSettingData.signalMulti[i].Selected = m_Comp_CommonData.logOutSettingData.signalMulti[i].Selected;
                }
                for (int i = 0; i < CommonData.TIMER_NUM; i++)
                {
                    m_CommonData.logOutSettingData.signalTIMER[i].Selected = m_Comp_CommonData.logOutSettingData.signalTIMER[i].Selected;
                }
                for (int i = 0; i < CommonData.COUNTER_NUM; i++)
                {
                    m_CommonData.logOutSettingData.signalCOUNTER[i].Selected = m_Comp_CommonData.logOutSettingData.signalCOUNTER[i].Selected;
                }
                for (int i = 0; i < CommonData.FREE_NUM; i++)
                {
                    m_CommonData.logOutSettingData.signalFREE[i].Selected = m_Comp_CommonData.logOutSettingData.signalFREE[i].Selected;
                }
                for (int i = 0; i < CommonData.SERIAL_NUM; i++)
                {
                    // The serial selections are the last group copied for every version before the
                    // barcode groups.
                    m_CommonData.logOutSettingData.signalSERIAL[i].Selected = m_Comp_CommonData.logOutSettingData.signalSERIAL[i].Selected;
                }

                //2.6 モード255設定値
                for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
                {
                    // The barcode and barcode-text selections are copied whatever the version; the
                    // free-text selection exists only from 1.3.
                    m_CommonData.logOutSettingData.signalBARCODE[i].Selected = m_Comp_CommonData.logOutSettingData.signalBARCODE[i].Selected;
                }
                for (int i = 0; i < CommonData.BARCODETEXT_NUM; i++)
                {
                    m_CommonData.logOutSettingData.signalBARCODETEXT[i].Selected = m_Comp_CommonData.logOutSettingData.signalBARCODETEXT[i].Selected;
                }
                if(1.3 <= Comp_Ver)
                {
                    // Nothing in this section is reset first. Data below 1.3 therefore leaves the
                    // project's own free-text selections untouched instead of clearing them.
                    for (int i = 0; i < CommonData.FREETEXT_NUM; i++)
                    {
                        m_CommonData.logOutSettingData.signalFREETEXT[i].Selected = m_Comp_CommonData.logOutSettingData.signalFREETEXT[i].Selected;
                    }
                }

                // The SD screen is refreshed before LogParaData and the free-text settings below
                // are copied, so it does not show those values. LogPanel.Children[0] must exist
                // and be a UserSD_Read.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    ((UserSD_Read)LogPanel.Children[0]).reflesh();// SD画面をリフレッシュ
                }));

                //使用/未使用変数
                m_CommonData.LogParaData.Byte = m_Comp_CommonData.LogParaData.Byte;

                //3.2 フリーテキスト設定
                if(1.3 <= Comp_Ver)
                {
                    //フリーテキスト出力
                    for (int i = 0; i < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
                    {
                        //条件信号
                        m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind = m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind;
                        // The conversions below take kind and number from the comparison block,
                        // which hold the same values that were just copied into the working block.
                        m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num = m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num;
                        m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num = m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num;
                        // The signal name and signal item are derived again from kind and number
                        // rather than copied, so they follow the current signal table.
                        m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Signal = Common.ctrlUsbDevice.Signal_Swich(
                            m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind, m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num );
                        // Signal_Swich and SignalItem_Convert are called on Common.ctrlUsbDevice.
                        // That object must exist even when a project file is read with Comp_Mode
                        // 0.
                        m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(
                            m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind, m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num);

                        // For example, with FREETEXT_PRO_NUM 4 and FREETEXT_PRO_NUM_MEMOONRY 2,
                        // blocks 0 to 3 copy text_out and blocks 4 and 5 copy the memo signal.
                        if (i < CommonData.FREETEXT_PRO_NUM)
                        {
                            //出力テキスト
                            m_CommonData.logFreeTextSettingData.set_1block[i].text_out = m_Comp_CommonData.logFreeTextSettingData.set_1block[i].text_out;
                        }
                        else
                        {
                            //記憶テキスト
                            m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind = m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind;
                            // The memo signal takes kind and number only, with no ONOFF_Num. Its
                            // name and memo are then read back from the converted item.
                            m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num = m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num;
                            m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(
                                m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind, m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num);
                            // Signal and MEMO must be set after signalitem, because they are read
                            // from the item just converted.
                            m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Signal = m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.signalitem.strName;
                            m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.MEMO = m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.signalitem.strMemo;
                        }
                    }   
                }
            }

            //接点ページ OFF/NORMAL記憶
            if (_class.WinComu_cbox1_Check == true)
            {
                // Indices below OUT_NUM address programOutData, and the rest address
                // programFlgData at i - OUT_NUM. For example, with OUT_NUM 16, i = 17 edits flag
                // row 1. This block runs on the calling thread after the log section.
                for (int i = 0; i < CommonData.OUT_NUM + CommonData.FLAG_NUM; i++)
                {
                    // These new instances are replaced right away by references to the existing
                    // rows; the edits below change the project rows in place.
                    ProgramData tmpData = new ProgramData();
                    ProgramData tmp_Comp_Data = new ProgramData();
                    if (i < CommonData.OUT_NUM)
                    {
                        tmpData = m_CommonData.programOutData[i];
                        tmp_Comp_Data = m_Comp_CommonData.programOutData[i];
                    }
                    else
                    {
                        tmpData = m_CommonData.programFlgData[i - CommonData.OUT_NUM];
                        tmp_Comp_Data = m_Comp_CommonData.programFlgData[i - CommonData.OUT_NUM];
                    }
                    // The ON item object is shared with the comparison data, so the Tima and Clock
                    // text set below also changes the comparison item.
                    tmpData.selItemOnItem1 = tmp_Comp_Data.selItemOnItem1;

                    // タイマ
                    if (0 <= tmpData.selItemOnItem1.nID && tmpData.selItemOnItem1.nID < Common.g_Func_Tima.Count)
                    {
                        // Only the range of nID is checked here, not nType. Any item whose nID
                        // falls within the timer list gets that timer's Set_Text in its Tima
                        // field.
                        tmpData.selItemOnItem1.Tima = Common.g_Func_Tima[tmpData.selItemOnItem1.nID].Set_Text;
                    }

                    // カレンダー
                    if (0 <= tmpData.selItemOnItem1.nID && tmpData.selItemOnItem1.nID < Common.g_Func_Clock.Count)
                    {
                        // The Clock field likewise takes the Set_Text of the calendar entry with
                        // the same index. Because this block shares cbox1 with the property-page
                        // section, that text was filled earlier in this call.
                        tmpData.selItemOnItem1.Clock = Common.g_Func_Clock[tmpData.selItemOnItem1.nID].Set_Text;
                    }
                    //成立 － 論理取出関数
                    tmpData.selItemOnConnect = tmp_Comp_Data.selItemOnConnect;
                    //成立 － 入力信号関数
                    tmpData.selItemOnItem2 = tmp_Comp_Data.selItemOnItem2;
                    //成立 － 状況関数
                    tmpData.selItemOnSituation = tmp_Comp_Data.selItemOnSituation;
                    //成立 － 時間関数
                    tmpData.selItemOnTime = tmp_Comp_Data.selItemOnTime;
                    //不成立 － 入力信号関数
                    tmpData.selItemOffItem1 = tmp_Comp_Data.selItemOffItem1;
                    //不成立 － 論理取出関数
                    tmpData.selItemOffConnect = tmp_Comp_Data.selItemOffConnect;
                    //不成立 － 入力信号もしくは定数
                    tmpData.selItemOffItem2 = tmp_Comp_Data.selItemOffItem2;
                    //時間パーツ　
                    tmpData.selItemOnOffPattern = tmp_Comp_Data.selItemOnOffPattern;
                    //時間パーツ　タイマ①時間
                    tmpData.dTime1 = tmp_Comp_Data.dTime1;
                    //時間パーツ　タイマ②時間
                    tmpData.dTime2 = tmp_Comp_Data.dTime2;
                    //時間パーツ　タイマ③時間
                    tmpData.dTime3 = tmp_Comp_Data.dTime3;
                    //時間パーツ　カウント回数
                    tmpData.nCountNum = tmp_Comp_Data.nCountNum;
                    //使用/未使用
                    tmpData.Enable = tmp_Comp_Data.Enable;
                }
            }

            //各設定読み込み
            if (_class.WinComu_cbox5_Check == true)
            {
                //プロジェクト名
                m_CommonData.etherData.ProjectName = m_Comp_CommonData.etherData.ProjectName;

                //DHCP処理
                m_CommonData.etherData.DHCP = m_Comp_CommonData.etherData.DHCP;

                // "0" means automatic and "1" means manual; any other string leaves both flags
                // unchanged.
                if (m_CommonData.etherData.DHCP == "0")
                {
                    // For example, DHCP "0" sets DHCPAuto true and DHCPManual false. Each branch
                    // sets the two flags as opposite values.
                    m_CommonData.etherData.DHCPAuto = true;
                    m_CommonData.etherData.DHCPManual = false;
                }
                else if (m_CommonData.etherData.DHCP == "1")
                {
                    m_CommonData.etherData.DHCPAuto = false;
                    m_CommonData.etherData.DHCPManual = true;
                }

                //プロジェクト名
                m_CommonData.etherData.ProjectName = m_Comp_CommonData.etherData.ProjectName;
                //IPアドレス
                m_CommonData.etherData.IpAdress1 = m_Comp_CommonData.etherData.IpAdress1;
                // The four parts of the IP address, subnet mask and gateway are copied as separate
                // fields, with no check of their range or format.
                m_CommonData.etherData.IpAdress2 = m_Comp_CommonData.etherData.IpAdress2;
                m_CommonData.etherData.IpAdress3 = m_Comp_CommonData.etherData.IpAdress3;
                m_CommonData.etherData.IpAdress4 = m_Comp_CommonData.etherData.IpAdress4;
                //ポート番号
                m_CommonData.etherData.Port = m_Comp_CommonData.etherData.Port;
                //サブネットマスク
                m_CommonData.etherData.SubnetMask1 = m_Comp_CommonData.etherData.SubnetMask1;
                m_CommonData.etherData.SubnetMask2 = m_Comp_CommonData.etherData.SubnetMask2;
                m_CommonData.etherData.SubnetMask3 = m_Comp_CommonData.etherData.SubnetMask3;
                m_CommonData.etherData.SubnetMask4 = m_Comp_CommonData.etherData.SubnetMask4;
                //デフォルトゲートウェイ
                m_CommonData.etherData.DefaultGateway1 = m_Comp_CommonData.etherData.DefaultGateway1;
                m_CommonData.etherData.DefaultGateway2 = m_Comp_CommonData.etherData.DefaultGateway2;
                m_CommonData.etherData.DefaultGateway3 = m_Comp_CommonData.etherData.DefaultGateway3;
                m_CommonData.etherData.DefaultGateway4 = m_Comp_CommonData.etherData.DefaultGateway4;
                //コントローラ名
                m_CommonData.etherData.ControllerName = m_Comp_CommonData.etherData.ControllerName;

                //タイムアウト設定
                m_CommonData.etherData.Timeout = m_Comp_CommonData.etherData.Timeout;

                // Unlike DHCP, "1" here means enabled and "0" disabled; other strings leave both
                // flags unchanged.
                if (m_CommonData.etherData.Timeout == "1")
                {
                    m_CommonData.etherData.TimeoutOn = true;
                    m_CommonData.etherData.TimeoutOff = false;
                }
                else if (m_CommonData.etherData.Timeout == "0")
                {
                    m_CommonData.etherData.TimeoutOn = false;
                    m_CommonData.etherData.TimeoutOff = true;
                }

                //タイムアウト
                m_CommonData.etherData.Timeout_Min = m_Comp_CommonData.etherData.Timeout_Min;
                // Timeout_Min and Timeout_Sec are copied whatever the Timeout string holds, so
                // they are kept even when the timeout is off.
                m_CommonData.etherData.Timeout_Sec = m_Comp_CommonData.etherData.Timeout_Sec;

                //MACアドレス
                m_CommonData.etherData.MACAddress1 = m_Comp_CommonData.etherData.MACAddress1;
                // The six MAC address parts are copied from the comparison data in order, so the
                // project takes the MAC held by the read source.
                m_CommonData.etherData.MACAddress2 = m_Comp_CommonData.etherData.MACAddress2;
                m_CommonData.etherData.MACAddress3 = m_Comp_CommonData.etherData.MACAddress3;
                m_CommonData.etherData.MACAddress4 = m_Comp_CommonData.etherData.MACAddress4;
                m_CommonData.etherData.MACAddress5 = m_Comp_CommonData.etherData.MACAddress5;
                m_CommonData.etherData.MACAddress6 = m_Comp_CommonData.etherData.MACAddress6;

                //周期処理「Timer」
                m_CommonData.cycleData.Timer = m_Comp_CommonData.cycleData.Timer;
                //周期処理「Counter」
                m_CommonData.cycleData.Counter = m_Comp_CommonData.cycleData.Counter;
                //周期処理「Serial」
                m_CommonData.cycleData.Serial = m_Comp_CommonData.cycleData.Serial;
                //周期処理「Barcode」
                m_CommonData.cycleData.Barcode = m_Comp_CommonData.cycleData.Barcode;
                //周期処理「SD」
                m_CommonData.cycleData.SD = m_Comp_CommonData.cycleData.SD;

                //カレンダ
                if (1 == Comp_Mode)
                {
                    //年
                    m_CommonData.ctData.Year = m_Comp_CommonData.ctData.Year;
                    //月
                    m_CommonData.ctData.Month = m_Comp_CommonData.ctData.Month;
                    //日
                    m_CommonData.ctData.Day = m_Comp_CommonData.ctData.Day;
                    //曜
                    m_CommonData.ctData.Week = m_Comp_CommonData.ctData.Week;
                    //時
                    m_CommonData.ctData.Hour = m_Comp_CommonData.ctData.Hour;
                    //分
                    m_CommonData.ctData.Minutes = m_Comp_CommonData.ctData.Minutes;
                    //秒
                    m_CommonData.ctData.Seconds = m_Comp_CommonData.ctData.Seconds;

                    // Builds the display text with unpadded parts, for example 2024, 5, 3, 9, 7, 0
                    // gives "2024-5-3  9:7:0", with two spaces before the time.
                    m_CommonData.ctData.CTDate = m_CommonData.ctData.Year + "-" +
                                  m_CommonData.ctData.Month + "-" + m_CommonData.ctData.Day + "  " +
                                  m_CommonData.ctData.Hour + ":" +
                                  m_CommonData.ctData.Minutes + ":" + m_CommonData.ctData.Seconds;
                }

                //Ver「1.3」以上
                if (1.3 <= Comp_Ver)
                {
                    //キーボード配列
                    m_CommonData.barcodeData.Keybord_Layout = m_Comp_CommonData.barcodeData.Keybord_Layout;
                    //ipフィルタ許可
                    for (int i = 0; i < m_CommonData.etherData.IpLimit.Count; i++)
                    {
                        // The loop is bounded by the working IpLimit count. The comparison list
                        // must have at least as many entries, and any extra comparison entries are
                        // ignored.
                        m_CommonData.etherData.IpLimit[i].Ip1 = m_Comp_CommonData.etherData.IpLimit[i].Ip1;
                        m_CommonData.etherData.IpLimit[i].Ip2 = m_Comp_CommonData.etherData.IpLimit[i].Ip2;
                        m_CommonData.etherData.IpLimit[i].Ip3 = m_Comp_CommonData.etherData.IpLimit[i].Ip3;
                        m_CommonData.etherData.IpLimit[i].Ip4 = m_Comp_CommonData.etherData.IpLimit[i].Ip4;
                    }
                    //ipフィルタ範囲
                    for (int i = 0; i < m_CommonData.etherData.IpScope.Count; i++)
                    {
                        // IpScope uses the same bound, taken from the working list's count, so the
                        // comparison list must be at least as long.
                        m_CommonData.etherData.IpScope[i].Ip1 = m_Comp_CommonData.etherData.IpScope[i].Ip1;
                        m_CommonData.etherData.IpScope[i].Ip2 = m_Comp_CommonData.etherData.IpScope[i].Ip2;
                        m_CommonData.etherData.IpScope[i].Ip3 = m_Comp_CommonData.etherData.IpScope[i].Ip3;
                        m_CommonData.etherData.IpScope[i].Ip4 = m_Comp_CommonData.etherData.IpScope[i].Ip4;
                    }
                    //ipフィルタ設定有効,無効
                    m_CommonData.etherData.IpLimit_Ene = m_Comp_CommonData.etherData.IpLimit_Ene;
                    //ipフィルタ判定モード
                    m_CommonData.etherData.IpLimit_Mode = m_Comp_CommonData.etherData.IpLimit_Mode;

                    //RTC補正値
                    m_CommonData.ctData.Correction_Value = m_Comp_CommonData.ctData.Correction_Value;
                    //RTC補正モード
                    m_CommonData.ctData.Correction_Mode = m_Comp_CommonData.ctData.Correction_Mode;

                }

            }

            // Errors such as a missing resource key, an impossible calendar date or an index past
            // the end of a read list reach the caller as exceptions, including those raised inside
            // Dispatcher.Invoke. They do not show up in this return value.
            return ReadProcess;
        }
    }
}
