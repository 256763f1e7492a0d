/*
 * Compares the settings being edited with a second copy loaded for comparison, and marks each
 * field that differs. The one method, DataCompare_Hikaku, runs up to five blocks, each chosen by a
 * _class.WinComu_cbox check flag: per-button program data and the function settings (both under
 * cbox1), input/output memos (cbox2), the log program settings (cbox4) and the network and cycle
 * parameters (cbox5). Live values come from m_CommonData and the Common.g_Func_* globals.
 * Comparison values come from m_Comp_CommonData and the matching *_Read globals. Each difference
 * switches on a border highlight, an error entry or a tree-view node, raises a group flag, and
 * makes the method return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace WelvaVia
{
    public partial class MainWindow
    {
        //1個ずつ比較
        private bool DataCompare_Hikaku(int Comp_Mode)
        {
            // Ret starts true and is only ever set to false, so the method returns true exactly
            // when no enabled check found a difference. With every check flag off, it returns true
            // and switches on no marker. Apart from SelColorClear on each program button and the
            // blanking of parameter error texts, this method only switches markers on, so a marker
            // set by an earlier call stays set even when the field now matches.
            bool Ret = true;
            // fileVer decides which version-dependent fields are compared. Comp_Mode 1 reads
            // Common.g_CTVer[0] and Comp_Mode 0 reads Common.g_FileVersion_double. Any other mode
            // leaves 0, which fails every >= 1.2 and >= 1.3 test and takes every below-1.3 path.
            // Example: with fileVer 1.2, the serial, barcode and clock 1.2 fields are compared,
            // but counter INorDEC, barcode IsCut_Ene and the second barcode cut block are not.
            double fileVer = 0;

            // Comp_Mode is only tested against 1 and 0. Any other value falls through both
            // branches with fileVer still 0.
            if (Comp_Mode == 1)
            {
                fileVer = Common.g_CTVer[0];
            }
            else if (Comp_Mode == 0)
            {
                fileVer = Common.g_FileVersion_double;
            }

            // Holds one flag per group of settings, in this order: 0 program buttons, 1
            // input/output memos, 2 function settings, 3 log program settings, 4 parameters. The
            // flags are collected locally and copied into m_CommonData.Tab_err_color only by the
            // last loop. An exception thrown part way through therefore leaves Tab_err_color
            // exactly as it was.
            bool[] tab_err = new bool[5] { false, false, false, false, false };

            //Begin:黒表示以外の背景色を取ってくる

            SelColor SelColor = new SelColor();

            // The highlight value is a single SelColor that combines the border color converted
            // from this HTML color string with the thickness set next. The same SelColor is
            // assigned to every differing program-button field, and its color and thickness are
            // copied into the log program's OUT_Enabled. The memo borders in the cbox2 block call
            // ColorChange_Html again with the same string, so all highlights share one color.
            SelColor.BorderColor = CustomInputBox.ColorChange_Html("#F08080");

            // The thickness is 2.0 on all four sides. It matches the uniform Thickness(2.0) that
            // the memo comparisons below set directly, so program and memo highlights look alike.
            SelColor.BorderThick = new Thickness(2.0, 2.0, 2.0, 2.0);


            //End:黒表示以外の背景色を取ってくる

            if (_class.WinComu_cbox1_Check)
            { //プログラムをチェック
                //ボタン数ループ

                for (int btn_i = 0; btn_i < Common.OUT_NUM + Common.FLG_NUM; btn_i++)
                {
                    // The loop visits Common.OUT_NUM output buttons first, then Common.FLG_NUM
                    // flag buttons, so both the live and the comparison arrays must hold at least
                    // that many entries. Both branches below replace the two new ProgramData
                    // objects with array elements. All comparisons therefore read, and all
                    // highlights land on, the objects stored in m_CommonData and
                    // m_Comp_CommonData.
                    ProgramData type = new ProgramData();
                    ProgramData comp_type = new ProgramData();
                    //差出はProgramOutData
                    if (btn_i < Common.OUT_NUM)
                    {
                        // An index below OUT_NUM addresses programOutData directly, with the same
                        // index in both copies, so the button at position n is compared only with
                        // position n.
                        type = m_CommonData.programOutData[btn_i];
                        comp_type = m_Comp_CommonData.programOutData[btn_i];
                    }
                    //　差出用のフラグ5ボタン
                    else
                    {
                        // Flag buttons are stored in their own array, so the shared loop index is
                        // shifted down by OUT_NUM. Example: if OUT_NUM were 16, btn_i 16 reads
                        // programFlgData[0] and btn_i 17 reads programFlgData[1].
                        type = m_CommonData.programFlgData[btn_i - Common.OUT_NUM];
                        comp_type = m_Comp_CommonData.programFlgData[btn_i - Common.OUT_NUM];
                    }

                    // Runs before any Sel property of this button is assigned in this pass, so
                    // whatever it resets cannot wipe out the highlights set below. It is called on
                    // the live item only, never on comp_type. Moving it after the comparisons
                    // would erase this button's new highlights.
                    type.SelColorClear();

                    // The Enable test is independent of the item tests that follow, so one button
                    // can collect several highlights in a single pass, for example both
                    // OUT_Enabled and Sel01_7_01.
                    if (type.Enable != comp_type.Enable)
                    {
                        //差異アリ
                        type.OUT_Enabled = SelColor;
                        // Every difference branch sets Ret false and tab_err[0] true, and nothing
                        // in the call resets either one. A later matching field cannot undo an
                        // earlier difference.
                        Ret = false;
                        tab_err[0] = true;
                    }
                    // DataCompare_Program_One decides whether the first ON item differs as a
                    // whole. Only after a difference is reported does the live item's nType pick
                    // which control gets the highlight. In most branches a different nType
                    // highlights the branch's type selector, a different nID highlights an ID
                    // selector, and anything else highlights that type's value field.
                    if (!DataCompare_Program_One(type.selItemOnItem1, comp_type.selItemOnItem1))
                    {
                        //差異アリ
                        if (type.selItemOnItem1.nType == Common.TYPE_event_1Time)
                        {
                            // Worked example for a one-time item. If the live nType is
                            // TYPE_event_1Time and the comparison is TYPE_event_Counter,
                            // Sel01_2_01 is highlighted. If the types are equal but the nID values
                            // are 3 and 4, Sel01_2_01 is highlighted as well. If type and ID are
                            // both equal, the difference DataCompare_Program_One reported must lie
                            // in some other part of the item, so the time field Sel01_2_03_Time is
                            // highlighted.
                            if (type.selItemOnItem1.nType != comp_type.selItemOnItem1.nType)
                            {
                                type.Sel01_2_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else if (type.selItemOnItem1.nID != comp_type.selItemOnItem1.nID)
                            {
                                type.Sel01_2_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else
                            {
                                type.Sel01_2_03_Time = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }

                        }
                        else if (type.selItemOnItem1.nType == Common.TYPE_event_Counter)
                        {
                            // Counter items use the same three-way split. A type mismatch
                            // highlights Sel01_3_01, an ID mismatch highlights Sel01_2_01, and
                            // anything else highlights the counter value field Sel01_3_03_Counter.
                            if (type.selItemOnItem1.nType != comp_type.selItemOnItem1.nType)
                            {
                                type.Sel01_3_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else if (type.selItemOnItem1.nID != comp_type.selItemOnItem1.nID)
                            {
                                // Counter, serial and FREE items send an ID mismatch to
                                // Sel01_2_01, the same control the one-time branch uses, rather
                                // than to their own type selector.
                                type.Sel01_2_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else
                            {
                                type.Sel01_3_03_Counter = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                        }
                        else if (type.selItemOnItem1.nType == Common.TYPE_event_Serial)
                        {
                            // Serial items follow the same pattern. A type mismatch highlights
                            // Sel01_5_01, an ID mismatch highlights Sel01_2_01, and anything else
                            // highlights Sel01_5_03_Serial.
                            if (type.selItemOnItem1.nType != comp_type.selItemOnItem1.nType)
                            {
                                type.Sel01_5_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else if (type.selItemOnItem1.nID != comp_type.selItemOnItem1.nID)
                            {
                                type.Sel01_2_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else
                            {
                                type.Sel01_5_03_Serial = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                        }
                        else if (type.selItemOnItem1.nType == Common.TYPE_event_FREE)
                        {
                            // FREE items highlight Sel01_6_01 for a type mismatch, Sel01_2_01 for
                            // an ID mismatch, and Sel01_6_03_value otherwise.
                            if (type.selItemOnItem1.nType != comp_type.selItemOnItem1.nType)
                            {
                                type.Sel01_6_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else if (type.selItemOnItem1.nID != comp_type.selItemOnItem1.nID)
                            {
                                type.Sel01_2_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else
                            {
                                type.Sel01_6_03_value = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                        }
                        else if (type.selItemOnItem1.nType == Common.TYPE_event_MULTI)
                        {
                            // MULTI items send both a type mismatch and an ID mismatch to
                            // Sel01_9_01. Only a difference with equal type and ID reaches
                            // Sel01_9_02.
                            if (type.selItemOnItem1.nType != comp_type.selItemOnItem1.nType)
                            {
                                type.Sel01_9_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else if (type.selItemOnItem1.nID != comp_type.selItemOnItem1.nID)
                            {
                                type.Sel01_9_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else
                            {
                                type.Sel01_9_02 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                        }
                        else if (type.selItemOnItem1.nType == Common.TYPE_event_ONOFF)
                        {
                            // ON/OFF items behave like MULTI items. Type or ID mismatches go to
                            // Sel01_11_01, and any other difference goes to Sel01_11_02.
                            if (type.selItemOnItem1.nType != comp_type.selItemOnItem1.nType)
                            {
                                type.Sel01_11_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else if (type.selItemOnItem1.nID != comp_type.selItemOnItem1.nID)
                            {
                                type.Sel01_11_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else
                            {
                                type.Sel01_11_02 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                        }
                        else if (type.selItemOnItem1.nType == Common.TYPE_event_ClockCounter)
                        {
                            // For clock-counter items, a type mismatch and an ID mismatch both
                            // highlight Sel01_4_01 on the live item.
                            if (type.selItemOnItem1.nType != comp_type.selItemOnItem1.nType)
                            {
                                type.Sel01_4_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else if (type.selItemOnItem1.nID != comp_type.selItemOnItem1.nID)
                            {
                                type.Sel01_4_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else
                            {
                                comp_type.Sel01_4_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                        }
                        else if (type.selItemOnItem1.nType == Common.TYPE_event_FreeText)
                        {
                            // Free-text items have a single control. Any reported difference
                            // highlights Sel01_10_01 without looking at type or ID.
                            type.Sel01_10_01 = SelColor;
                            Ret = false;
                            tab_err[0] = true;
                        }
                        else
                        {
                            // Any live nType not matched above falls back to the generic selector
                            // Sel01_1_01. This also covers a live type that differs from every
                            // listed constant.
                            type.Sel01_1_01 = SelColor;
                            Ret = false;
                            tab_err[0] = true;
                        }
                    }
                    // The connect setting between the two ON items is compared as one unit. Any
                    // difference highlights only Sel01_7_01, whatever its type.
                    if (!DataCompare_Program_One(type.selItemOnConnect, comp_type.selItemOnConnect))
                    {
                        //差異アリ
                        type.Sel01_7_01 = SelColor;
                        Ret = false;
                        tab_err[0] = true;
                    }
                    // For the second ON item, only TYPE_event_ONOFF gets the type, ID and value
                    // split: type or ID mismatches go to Sel01_12_01, and anything else goes to
                    // Sel01_12_02. Every other live type falls back to Sel01_8_01.
                    if (!DataCompare_Program_One(type.selItemOnItem2, comp_type.selItemOnItem2))
                    {
                        //差異アリ
                        if (type.selItemOnItem2.nType == Common.TYPE_event_ONOFF)
                        {
                            if (type.selItemOnItem2.nType != comp_type.selItemOnItem2.nType)
                            {
                                type.Sel01_12_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else if (type.selItemOnItem2.nID != comp_type.selItemOnItem2.nID)
                            {
                                type.Sel01_12_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else
                            {
                                type.Sel01_12_02 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                        }
                        else
                        {
                            type.Sel01_8_01 = SelColor;
                            Ret = false;
                            tab_err[0] = true;
                        }
                    }


                    //※実行タイミング
                    if (
                        !DataCompare_Program_One(type.selItemOnSituation, comp_type.selItemOnSituation) || //どのタイミングを動かすか（オンディレイ、オフディレイ）
                        !DataCompare_Program_One(type.selItemOnTime, comp_type.selItemOnTime) || //秒、単位
                        !DataCompare_ValueData_DirectOrHensu(type.nCountNum, comp_type.nCountNum) || //カウント数
                        !DataCompare_ValueData_DirectOrHensu(type.dTime1, comp_type.dTime1)) //時間
                    {
                        // The outer test fires when the situation item, the time unit item, the
                        // count or the first time differs. The live situation's nType then chooses
                        // which controls to check one by one. Values 0 and 1 check situation, unit
                        // and dTime1. Only value 2 also checks nCountNum. With any other nType
                        // nothing is highlighted and Ret is not changed here. A count difference
                        // under nType 0 or 1 enters the outer block but matches no inner test.
                        if (type.selItemOnSituation.nType == 0)
                        {
                            //すべてのタイミング
                            //差異アリ
                            if (!DataCompare_Program_One(type.selItemOnSituation, comp_type.selItemOnSituation))
                            {
                                type.Sel02_1_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            // Inside this block the unit is compared by nType alone, not through
                            // DataCompare_Program_One. A difference elsewhere in selItemOnTime
                            // opens the outer block without highlighting Sel02_1_02.
                            if (type.selItemOnTime.nType != comp_type.selItemOnTime.nType)
                            {
                                type.Sel02_1_02 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }

                            // dTime1 goes through DataCompare_ValueData_DirectOrHensu, the same
                            // helper the outer test used for it and for nCountNum, dTime2 and
                            // dTime3.
                            if (!DataCompare_ValueData_DirectOrHensu(type.dTime1, comp_type.dTime1))
                            {
                                type.Sel02_1_03 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                        }
                        else if (type.selItemOnSituation.nType == 1)
                        {
                            //ONディレイ
                            //差異アリ
                            if (!DataCompare_Program_One(type.selItemOnSituation, comp_type.selItemOnSituation))
                            {
                                // The nType 1 branch uses the same three checks as nType 0, but
                                // writes to the Sel02_2 controls. A given difference therefore
                                // lights a different set of fields depending on the live
                                // situation.
                                type.Sel02_2_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            if (type.selItemOnTime.nType != comp_type.selItemOnTime.nType)
                            {
                                type.Sel02_2_02 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }

                            if (!DataCompare_ValueData_DirectOrHensu(type.dTime1, comp_type.dTime1))
                            {
                                type.Sel02_2_03 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }

                        }
                        else if (type.selItemOnSituation.nType == 2)
                        {
                            //ONコインディレイ
                            //差異アリ
                            if (!DataCompare_Program_One(type.selItemOnSituation, comp_type.selItemOnSituation))
                            {
                                // The nType 2 branch is the only one that compares the count. A
                                // count mismatch highlights Sel02_3_05, next to the situation,
                                // unit and time controls Sel02_3_01 to Sel02_3_03.
                                type.Sel02_3_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            if (!DataCompare_ValueData_DirectOrHensu(type.nCountNum, comp_type.nCountNum))
                            {
                                // The count check sits between the situation and unit checks, but
                                // each test only sets flags, so the order of the four tests does
                                // not change the result.
                                type.Sel02_3_05 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }

                            if (type.selItemOnTime.nType != comp_type.selItemOnTime.nType)
                            {
                                type.Sel02_3_02 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }

                            if (!DataCompare_ValueData_DirectOrHensu(type.dTime1, comp_type.dTime1))
                            {
                                type.Sel02_3_03 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                        }
                    }

                    //キャンセル
                    if (
                        !DataCompare_Program_One(type.selItemOffItem1, comp_type.selItemOffItem1) || //値
                        !DataCompare_ValueData_DirectOrHensu(type.dTime2, comp_type.dTime2)) //時間
                    {
                        // The cancel condition opens when selItemOffItem1 or dTime2 differs, and
                        // the live nType then picks the control. TYPE_event_Direct checks its type
                        // and dTime2 separately. Timer and counter share Sel03_3_01. The literal
                        // 14 and TYPE_event_FREE each have a single control. The literal 6 gets a
                        // type, ID and value split. Anything else falls back to Sel03_1_01.
                        if (type.selItemOffItem1.nType == Common.TYPE_event_Direct)
                        {
                            //1回押した時
                            //差異アリ
                            if (type.selItemOffItem1.nType != comp_type.selItemOffItem1.nType)
                            {
                                // A Direct item whose type matches but whose other item data
                                // differs, with dTime2 equal, passes both inner tests, so no
                                // control is highlighted and Ret is not changed by this branch.
                                type.Sel03_2_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }

                            if (!DataCompare_ValueData_DirectOrHensu(type.dTime2, comp_type.dTime2))
                            {
                                type.Sel03_2_02 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                        }
                        else if (type.selItemOffItem1.nType == Common.TYPE_event_1Time || type.selItemOffItem1.nType == Common.TYPE_event_Counter)
                        {
                            //タイマー
                            //カウンタ
                            //差異アリ
                            type.Sel03_3_01 = SelColor;
                            // Timer and counter items are not split further. Even when only dTime2
                            // differed, the shared Sel03_3_01 control is highlighted.
                            Ret = false;
                            tab_err[0] = true;
                        }
                        else if (type.selItemOffItem1.nType == 14)
                        {
                            //シリアル
                            //差異アリ
                            type.Sel03_8_01 = SelColor;
                            // The literal 14 is compared directly instead of through a Common
                            // constant. A change to the matching constant elsewhere would not be
                            // followed here.
                            Ret = false;
                            tab_err[0] = true;
                        }
                        else if (type.selItemOffItem1.nType == Common.TYPE_event_FREE)
                        {
                            //変数設定
                            //差異アリ
                            type.Sel03_13_01 = SelColor;
                            // For TYPE_event_FREE, any cancel difference, including a dTime2-only
                            // difference, highlights Sel03_13_01.
                            Ret = false;
                            tab_err[0] = true;
                        }
                        else if (type.selItemOffItem1.nType == 6)
                        {
                            //マルチフィルタ
                            //差異アリ
                            if (type.selItemOffItem1.nType != comp_type.selItemOffItem1.nType)
                            {
                                // For literal type 6, type and ID mismatches share Sel03_10_01.
                                // Only a difference with equal type and ID, for example in dTime2,
                                // reaches Sel03_10_02.
                                type.Sel03_10_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else if (type.selItemOffItem1.nID != comp_type.selItemOffItem1.nID)
                            {
                                type.Sel03_10_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else
                            {
                                type.Sel03_10_02 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }

                        }
                        else
                        {
                            //また押した時
                            //差異アリ
                            type.Sel03_1_01 = SelColor;
                            // Any other live type, including the case where the cancel item's own
                            // type is not in the list, highlights Sel03_1_01.
                            Ret = false;
                            tab_err[0] = true;
                        }
                    }
                    // The connect between the two cancel items is compared as a unit. Any
                    // difference highlights only Sel03_4_01.
                    if (!DataCompare_Program_One(type.selItemOffConnect, comp_type.selItemOffConnect))
                    {
                        //連結キャンセル
                        //差異アリ
                        type.Sel03_4_01 = SelColor;
                        Ret = false;
                        tab_err[0] = true;
                    }
                    // The second cancel item mirrors the first, using dTime3 and the Sel03_5, 6,
                    // 7, 11, 12 and 14 controls. The branch is still chosen by the live item's
                    // nType, with the same literals 14 and 6.
                    if (!DataCompare_Program_One(type.selItemOffItem2, comp_type.selItemOffItem2) || //値
                        !DataCompare_ValueData_DirectOrHensu(type.dTime3, comp_type.dTime3))  //時間
                    {
                        //どちらかは見ていれば、見ていることになる
                        if (type.selItemOffItem2.nType == Common.TYPE_event_Direct)
                        {
                            //1回押した時
                            //差異アリ

                            if (type.selItemOffItem2.nType != comp_type.selItemOffItem2.nType)
                            {
                                // As with the first cancel item, under Direct only a type mismatch
                                // or a dTime3 mismatch is highlighted. Other differences in the
                                // item open the block but match neither test.
                                type.Sel03_6_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }

                            if (!DataCompare_ValueData_DirectOrHensu(type.dTime3, comp_type.dTime3))
                            {
                                type.Sel03_6_02 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                        }
                        else if (type.selItemOffItem2.nType == Common.TYPE_event_1Time || type.selItemOffItem2.nType == Common.TYPE_event_Counter)
                        {
                            //タイマー
                            //カウンタ
                            //差異アリ
                            type.Sel03_7_01 = SelColor;
                            // Timer and counter share Sel03_7_01 here, the second-item counterpart
                            // of Sel03_3_01.
                            Ret = false;
                            tab_err[0] = true;
                        }
                        else if (type.selItemOffItem2.nType == 14)
                        {
                            //シリアル
                            //差異アリ
                            type.Sel03_12_01 = SelColor;
                            Ret = false;
                            tab_err[0] = true;
                        }
                        else if (type.selItemOffItem2.nType == Common.TYPE_event_FREE)
                        {
                            //変数設定
                            //差異アリ
                            type.Sel03_14_01 = SelColor;
                            Ret = false;
                            tab_err[0] = true;
                        }
                        else if (type.selItemOffItem2.nType == 6)
                        {
                            //マルチフィルタ
                            //差異アリ
                            if (type.selItemOffItem2.nType != comp_type.selItemOffItem2.nType)
                            {
                                // For literal type 6, type and ID mismatches share Sel03_11_01,
                                // and the remaining differences go to Sel03_11_02.
                                type.Sel03_11_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else if (type.selItemOffItem2.nID != comp_type.selItemOffItem2.nID)
                            {
                                type.Sel03_11_01 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }
                            else
                            {
                                type.Sel03_11_02 = SelColor;
                                Ret = false;
                                tab_err[0] = true;
                            }

                        }
                        else
                        {
                            //また押した時
                            //差異アリ
                            type.Sel03_5_01 = SelColor;
                            Ret = false;
                            tab_err[0] = true;
                        }
                    }


                    // The ON/OFF pattern is compared as one item. Any difference highlights
                    // Sel04_0_01, the last per-button check before the next button.
                    if (!DataCompare_Program_One(type.selItemOnOffPattern, comp_type.selItemOnOffPattern))
                    {
                        //パターン
                        //差異アリ
                        type.Sel04_0_01 = SelColor;
                        Ret = false;
                        tab_err[0] = true;
                    }
                }
            }

            // Compares the memo text of every signal group. strMemo uses C# string inequality,
            // which is ordinal and case-sensitive and treats null and an empty string as
            // different. A difference sets the signal's own BorderColor and BorderThick instead of
            // using SelColor, and raises flag 1. Nothing in this block clears a border set by an
            // earlier call.
            if (_class.WinComu_cbox2_Check)
            { //入力出力をチェック

                //入力
                for (int btn_i = 0; btn_i < CommonData.IN_NUM; btn_i++)
                {
                    // Loop bounds here come from CommonData constants, while the program loop uses
                    // Common constants. Both m_CommonData and m_Comp_CommonData must hold at least
                    // IN_NUM input signals.
                    if (m_CommonData.signalIN[btn_i].strMemo != m_Comp_CommonData.signalIN[btn_i].strMemo)
                    {
                        // ColorChange_Html is called again for each difference with the same
                        // string as SelColor, so these borders get the same color as the program
                        // highlights.
                        m_CommonData.signalIN[btn_i].BorderColor = CustomInputBox.ColorChange_Html("#F08080");
                        m_CommonData.signalIN[btn_i].BorderThick = new Thickness(2.0);
                        Ret = false;
                        tab_err[1] = true;
                    }
                }

                // The output signal memos follow, bounded by CommonData.OUT_NUM. Like every memo
                // loop, each one compares position n with position n only.
                for (int btn_i = 0; btn_i < CommonData.OUT_NUM; btn_i++)
                {
                    if (m_CommonData.signalOUT[btn_i].strMemo != m_Comp_CommonData.signalOUT[btn_i].strMemo)
                    {
                        m_CommonData.signalOUT[btn_i].BorderColor = CustomInputBox.ColorChange_Html("#F08080");
                        m_CommonData.signalOUT[btn_i].BorderThick = new Thickness(2.0);
                        Ret = false;
                        tab_err[1] = true;
                    }
                }

                // Flag memos are compared in their own loop. Their count, CommonData.FLAG_NUM, is
                // separate from the Common.FLG_NUM used in the program loop.
                for (int btn_i = 0; btn_i < CommonData.FLAG_NUM; btn_i++)
                {
                    if (m_CommonData.signalFLAG[btn_i].strMemo != m_Comp_CommonData.signalFLAG[btn_i].strMemo)
                    {
                        m_CommonData.signalFLAG[btn_i].BorderColor = CustomInputBox.ColorChange_Html("#F08080");
                        m_CommonData.signalFLAG[btn_i].BorderThick = new Thickness(2.0);
                        Ret = false;
                        tab_err[1] = true;
                    }
                }

                for (int btn_i = 0; btn_i < CommonData.TP_NUM; btn_i++)
                {
                    if (m_CommonData.signalTP[btn_i].strMemo != m_Comp_CommonData.signalTP[btn_i].strMemo)
                    {
                        m_CommonData.signalTP[btn_i].BorderColor = CustomInputBox.ColorChange_Html("#F08080");
                        m_CommonData.signalTP[btn_i].BorderThick = new Thickness(2.0);
                        Ret = false;
                        tab_err[1] = true;
                    }
                }

                //窓口
                for (int btn_i = 0; btn_i < CommonData.ETHER_NUM; btn_i++)
                {
                    // Every group from here on uses the same test and marking. Only the array and
                    // its CommonData count change, so a new signal group needs one more copy of
                    // this loop.
                    if (m_CommonData.signalETHER[btn_i].strMemo != m_Comp_CommonData.signalETHER[btn_i].strMemo)
                    {
                        m_CommonData.signalETHER[btn_i].BorderColor = CustomInputBox.ColorChange_Html("#F08080");
                        m_CommonData.signalETHER[btn_i].BorderThick = new Thickness(2.0);
                        Ret = false;
                        tab_err[1] = true;
                    }
                }

                //マルチビット
                for (int btn_i = 0; btn_i < CommonData.MULTI_BIT_NUM; btn_i++)
                {
                    // Multi-bit memos compare position by position. A reordered list counts as a
                    // difference at every moved position.
                    if (m_CommonData.signalMulti[btn_i].strMemo != m_Comp_CommonData.signalMulti[btn_i].strMemo)
                    {
                        m_CommonData.signalMulti[btn_i].BorderColor = CustomInputBox.ColorChange_Html("#F08080");
                        m_CommonData.signalMulti[btn_i].BorderThick = new Thickness(2.0);
                        Ret = false;
                        tab_err[1] = true;
                    }
                }
                //シリアル
                for (int btn_i = 0; btn_i < CommonData.SERIAL_NUM; btn_i++)
                {
                    // The serial memo count is CommonData.SERIAL_NUM, independent of
                    // Common.Serial_NUM used later for the serial function settings.
                    if (m_CommonData.signalSERIAL[btn_i].strMemo != m_Comp_CommonData.signalSERIAL[btn_i].strMemo)
                    {
                        m_CommonData.signalSERIAL[btn_i].BorderColor = CustomInputBox.ColorChange_Html("#F08080");
                        m_CommonData.signalSERIAL[btn_i].BorderThick = new Thickness(2.0);
                        Ret = false;
                        tab_err[1] = true;
                    }
                }
                //プログラム毎タイマー
                for (int btn_i = 0; btn_i < CommonData.TIMER_NUM; btn_i++)
                {
                    // Per-program timer memos are compared separately from the timer function
                    // settings in the next block. A timer can differ here, there, or in both
                    // places.
                    if (m_CommonData.signalTIMER[btn_i].strMemo != m_Comp_CommonData.signalTIMER[btn_i].strMemo)
                    {
                        m_CommonData.signalTIMER[btn_i].BorderColor = CustomInputBox.ColorChange_Html("#F08080");
                        m_CommonData.signalTIMER[btn_i].BorderThick = new Thickness(2.0);
                        Ret = false;
                        tab_err[1] = true;
                    }
                }
                //カウンタ
                for (int btn_i = 0; btn_i < CommonData.COUNTER_NUM; btn_i++)
                {
                    // Counter memos, bounded by CommonData.COUNTER_NUM.
                    if (m_CommonData.signalCOUNTER[btn_i].strMemo != m_Comp_CommonData.signalCOUNTER[btn_i].strMemo)
                    {
                        m_CommonData.signalCOUNTER[btn_i].BorderColor = CustomInputBox.ColorChange_Html("#F08080");
                        m_CommonData.signalCOUNTER[btn_i].BorderThick = new Thickness(2.0);
                        Ret = false;
                        tab_err[1] = true;
                    }
                }

                //変数
                for (int btn_i = 0; btn_i < CommonData.FREE_NUM; btn_i++)
                {
                    // Variable memos, bounded by CommonData.FREE_NUM.
                    if (m_CommonData.signalFREE[btn_i].strMemo != m_Comp_CommonData.signalFREE[btn_i].strMemo)
                    {
                        m_CommonData.signalFREE[btn_i].BorderColor = CustomInputBox.ColorChange_Html("#F08080");
                        m_CommonData.signalFREE[btn_i].BorderThick = new Thickness(2.0);
                        Ret = false;
                        tab_err[1] = true;
                    }
                }

                //自己点灯
                for (int btn_i = 0; btn_i < CommonData.JIKOKU_NUM; btn_i++)
                {
                    // The JIKOKU memos use their own count, CommonData.JIKOKU_NUM.
                    if (m_CommonData.signalJIKOKU[btn_i].strMemo != m_Comp_CommonData.signalJIKOKU[btn_i].strMemo)
                    {
                        m_CommonData.signalJIKOKU[btn_i].BorderColor = CustomInputBox.ColorChange_Html("#F08080");
                        m_CommonData.signalJIKOKU[btn_i].BorderThick = new Thickness(2.0);
                        Ret = false;
                        tab_err[1] = true;
                    }
                }

                //タッチショートカット
                for (int btn_i = 0; btn_i < CommonData.TPJIKOKU_NUM; btn_i++)
                {
                    // The TPJIKOKU memos are the last group. Each difference still raises only
                    // flag 1, never a tree node.
                    if (m_CommonData.signalTPJIKOKU[btn_i].strMemo != m_Comp_CommonData.signalTPJIKOKU[btn_i].strMemo)
                    {
                        m_CommonData.signalTPJIKOKU[btn_i].BorderColor = CustomInputBox.ColorChange_Html("#F08080");
                        m_CommonData.signalTPJIKOKU[btn_i].BorderThick = new Thickness(2.0);
                        Ret = false;
                        tab_err[1] = true;
                    }
                }
            }

            // This second cbox1 block compares the function settings kept in Common globals, each
            // g_Func_X against its g_Func_X_Read copy. Each difference sets Ret false, raises flag
            // 2, clears the section's tf and switches on an entry of Common.g_Err_Func with the
            // text of the "Diff" resource. FindResource throws when the key cannot be found, which
            // would end the method before the group flags are copied.
            if (_class.WinComu_cbox1_Check)
            {
                //タイマー
                for (int i = 0; i < Common.Tima_NUM; i++)
                {
                    // tf starts true for each timer, so one timer's difference does not mark
                    // another timer's tree child.
                    bool tf = true;

                    // Timer error slots: 0 enable, 1 up/down direction, 2 unit, 3 count input
                    // (kind, number and ON/OFF share it), 4 reset input (kind, number and ON/OFF),
                    // 5 reset Chenge_Num. Several fields share one slot, so the slot shows that
                    // something in its group differs, not which field.
                    if (Common.g_Func_Tima[i].EneDisa != Common.g_Func_Tima_Read[i].EneDisa)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[0].Set_Err_Message_Ene(true);
                        // Each call sets the same "Diff" text. A slot set by several differing
                        // fields ends up with one message, not several.
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Tima[i].countUPDOWN != Common.g_Func_Tima_Read[i].countUPDOWN)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[1].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[1].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Tima[i].Unit != Common.g_Func_Tima_Read[i].Unit)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[2].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    // Only element 0 of Count_Data and Reset_Data is compared. Further elements of
                    // those lists are not looked at in this method.
                    if (Common.g_Func_Tima[i].Count_Data[0].Tag_kind != Common.g_Func_Tima_Read[i].Count_Data[0].Tag_kind)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[3].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[3].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Tima[i].Count_Data[0].Tag_Num != Common.g_Func_Tima_Read[i].Count_Data[0].Tag_Num)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[3].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[3].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Tima[i].Count_Data[0].ONOFF_Num != Common.g_Func_Tima_Read[i].Count_Data[0].ONOFF_Num)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[3].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[3].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Tima[i].Reset_Data[0].Tag_kind != Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_kind)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[4].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[4].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Tima[i].Reset_Data[0].Tag_Num != Common.g_Func_Tima_Read[i].Reset_Data[0].Tag_Num)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[4].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[4].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Tima[i].Reset_Data[0].ONOFF_Num != Common.g_Func_Tima_Read[i].Reset_Data[0].ONOFF_Num)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[4].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[4].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Tima[i].Reset_Data[0].Chenge_Num != Common.g_Func_Tima_Read[i].Reset_Data[0].Chenge_Num)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[5].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err[5].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    // Tree root 0 holds the timers, and child i is timer i. Func_tree_childoren[0]
                    // must therefore have at least Common.Tima_NUM entries. The root is marked
                    // once for each differing timer, not once overall.
                    if (!tf)
                    {
                        Common.cTreeViewDatas[0].Set_Err(1);
                        Common.cTreeViewDatas[0].Func_tree_childoren[i].Set_Err(1);
                    }
                }


                //カウンタ
                for (int i = 0; i < Common.Counta_NUM; i++)
                {
                    // Counters use the same per-item tf and the g_Err_Func_Counta slots. Err[0] is
                    // the enable flag, Err[5] and Err[6] belong to the reset data, and the entries
                    // in between are filled by the INDEC loop.
                    bool tf = true;

                    if (Common.g_Func_Counta[i].EneDisa != Common.g_Func_Counta_Read[i].EneDisa)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Counta[i].Err[0].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Counta[i].Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    // The loop runs over the live counter's INDEC_Data count, so the read copy
                    // must have at least as many entries. Kind, number, ON/OFF and, from 1.3,
                    // INorDEC go to Err[1 + t*2], while Chenge_Num goes to Err[2 + t*2]. Example:
                    // t = 0 uses Err[1] and Err[2], and t = 1 uses Err[3] and Err[4].
                    for (int t = 0; t < Common.g_Func_Counta[i].INDEC_Data.Count; t++)
                    {
                        // From 1.3 on, the increment/decrement choice is compared. Below 1.3 it is
                        // skipped and the loop stops when t reaches 2, so only entries 0 and 1 are
                        // compared.
                        if (fileVer >= 1.3)
                        {
                            if (Common.g_Func_Counta[i].INDEC_Data[t].INorDEC != Common.g_Func_Counta_Read[i].INDEC_Data[t].INorDEC)
                            {
                                Ret = false;
                                tab_err[2] = true;
                                tf = false;
                                Common.g_Err_Func.g_Err_Func_Counta[i].Err[1 + t * 2].Set_Err_Message_Ene(true);
                                Common.g_Err_Func.g_Err_Func_Counta[i].Err[1 + t * 2].Set_Err_Message_Text(FindResource("Diff").ToString());
                            }
                        }
                        else
                        {
                            // The break comes before the field comparisons, so for older files
                            // entry 2 and later are not compared at all, not even for kind or
                            // number.
                            if (2 == t)
                            {
                                break;
                            }
                        }

                        if (Common.g_Func_Counta[i].INDEC_Data[t].Tag_kind != Common.g_Func_Counta_Read[i].INDEC_Data[t].Tag_kind)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Counta[i].Err[1 + t * 2].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Counta[i].Err[1 + t * 2].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }

                        if (Common.g_Func_Counta[i].INDEC_Data[t].Tag_Num != Common.g_Func_Counta_Read[i].INDEC_Data[t].Tag_Num)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Counta[i].Err[1 + t * 2].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Counta[i].Err[1 + t * 2].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }

                        if (Common.g_Func_Counta[i].INDEC_Data[t].ONOFF_Num != Common.g_Func_Counta_Read[i].INDEC_Data[t].ONOFF_Num)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Counta[i].Err[1 + t * 2].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Counta[i].Err[1 + t * 2].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }

                        if (Common.g_Func_Counta[i].INDEC_Data[t].Chenge_Num != Common.g_Func_Counta_Read[i].INDEC_Data[t].Chenge_Num)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Counta[i].Err[2 + t * 2].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Counta[i].Err[2 + t * 2].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }
                    }

                    // Reset data uses only element 0 of RES_Data. Kind, number and ON/OFF share
                    // Err[5], and Chenge_Num gets Err[6].
                    if (Common.g_Func_Counta[i].RES_Data[0].Tag_kind != Common.g_Func_Counta_Read[i].RES_Data[0].Tag_kind)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Counta[i].Err[5].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Counta[i].Err[5].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Counta[i].RES_Data[0].Tag_Num != Common.g_Func_Counta_Read[i].RES_Data[0].Tag_Num)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Counta[i].Err[5].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Counta[i].Err[5].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Counta[i].RES_Data[0].ONOFF_Num != Common.g_Func_Counta_Read[i].RES_Data[0].ONOFF_Num)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Counta[i].Err[5].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Counta[i].Err[5].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Counta[i].RES_Data[0].Chenge_Num != Common.g_Func_Counta_Read[i].RES_Data[0].Chenge_Num)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Counta[i].Err[6].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Counta[i].Err[6].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (!tf)
                    {
                        // Tree root 1 holds the counters, with child i for counter i.
                        Common.cTreeViewDatas[1].Set_Err(1);
                        Common.cTreeViewDatas[1].Func_tree_childoren[i].Set_Err(1);
                    }
                }

                //機能：マルチフィルタ
                for (int i = 0; i < Common.Multi_NUM; i++)
                {
                    // Multi-filter slots: Err[0] enable, Err[1] the AND/OR choice, and Err[2] for
                    // any row selection across all six loops below.
                    bool tf = true;

                    if (Common.g_Func_Multi[i].EneDisa != Common.g_Func_Multi_Read[i].EneDisa)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Multi[i].Err[0].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Multi[i].Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Multi[i].ANDOR != Common.g_Func_Multi_Read[i].ANDOR)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Multi[i].Err[1].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Multi[i].Err[1].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    // Each of the six loops compares one check property of one signal group: radio
                    // and check box for inputs, outputs and flags. A mismatch in any of them lands
                    // on the same Err[2], so the entry shows that some selection differs, not
                    // which. Data_IN, Data_OUT and Data_FLG must be at least Common.IN_NUM,
                    // OUT_NUM and FLG_NUM long.
                    for (int a = 0; a < Common.IN_NUM; a++)
                    {
                        if (Common.g_Func_Multi[i].Data_IN[a].Func_multi_select_row_Rbtn1_Check !=
                            Common.g_Func_Multi_Read[i].Data_IN[a].Func_multi_select_row_Rbtn1_Check)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }
                    }

                    // The check-box pass over the inputs repeats the index walk of the radio pass.
                    // The same input can set Err[2] twice, which has the same effect as setting it
                    // once.
                    for (int a = 0; a < Common.IN_NUM; a++)
                    {
                        if (Common.g_Func_Multi[i].Data_IN[a].Func_multi_select_row_Cbox1_Check !=
                            Common.g_Func_Multi_Read[i].Data_IN[a].Func_multi_select_row_Cbox1_Check)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }
                    }

                    // The output rows use Common.OUT_NUM, the same count the program-button loop
                    // uses for output buttons.
                    for (int a = 0; a < Common.OUT_NUM; a++)
                    {
                        if (Common.g_Func_Multi[i].Data_OUT[a].Func_multi_select_row_Rbtn1_Check !=
                            Common.g_Func_Multi_Read[i].Data_OUT[a].Func_multi_select_row_Rbtn1_Check)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }
                    }

                    for (int a = 0; a < Common.OUT_NUM; a++)
                    {
                        if (Common.g_Func_Multi[i].Data_OUT[a].Func_multi_select_row_Cbox1_Check !=
                            Common.g_Func_Multi_Read[i].Data_OUT[a].Func_multi_select_row_Cbox1_Check)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }

                    }

                    // Flag rows use Common.FLG_NUM, again the same count as the flag buttons in
                    // the program loop.
                    for (int a = 0; a < Common.FLG_NUM; a++)
                    {
                        if (Common.g_Func_Multi[i].Data_FLG[a].Func_multi_select_row_Rbtn1_Check !=
                            Common.g_Func_Multi_Read[i].Data_FLG[a].Func_multi_select_row_Rbtn1_Check)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }

                    }

                    for (int a = 0; a < Common.FLG_NUM; a++)
                    {
                        if (Common.g_Func_Multi[i].Data_FLG[a].Func_multi_select_row_Cbox1_Check !=
                            Common.g_Func_Multi_Read[i].Data_FLG[a].Func_multi_select_row_Cbox1_Check)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Multi[i].Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }

                    }

                    if (!tf)
                    {
                        // Tree root 2 holds the multi filters, with child i for filter i.
                        Common.cTreeViewDatas[2].Set_Err(1);
                        Common.cTreeViewDatas[2].Func_tree_childoren[i].Set_Err(1);
                    }
                }


                //変数
                for (int i = 0; i < Common.Free_NUM; i++)
                {
                    // For variables, only the enable flag goes to g_Err_Func_Free. Per-button
                    // differences are marked on each button's own Err, and no message text is set
                    // for them.
                    bool tf = true;

                    if (Common.g_Func_Free[i].EneDisa != Common.g_Func_Free_Read[i].EneDisa)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Free[i].Err[0].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Free[i].Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    // The loop count comes from the read copy's Btn list, so the live Btn list
                    // must have at least as many entries. Extra live buttons beyond that count are
                    // not compared.
                    for (int t = 0; t < Common.g_Func_Free_Read[i].Btn.Count; t++)
                    {
                        if (Common.g_Func_Free[i].Btn[t].Tag != Common.g_Func_Free_Read[i].Btn[t].Tag) 
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;

                            // Tag, name, Ex_Tag, kind, number, ON/OFF and AND/OR all switch on the
                            // same Err of button t, so the marker shows only that this button
                            // differs somewhere.
                            Common.g_Func_Free[i].Btn[t].Err.Set_Err_Message_Ene(true);

                        }

                        // 文字列に改行が入っている対応
                        string check_text = Common.g_Func_Free[i].Btn[t].Name;
                        // Only the part of the live name before its first newline is compared. For
                        // example, a live name "A\nB" matches a read name "A". The test is > 0, so
                        // a newline at index 0 is not removed and the whole string is compared.
                        if (Common.g_Func_Free[i].Btn[t].Name.IndexOf("\n") > 0)
                        {
                            check_text = Common.g_Func_Free[i].Btn[t].Name.Remove(Common.g_Func_Free[i].Btn[t].Name.IndexOf("\n"));
                        }

                        // Only the live name is cut at the newline. A read name that itself
                        // contains a newline is compared in full against the shortened live text.
                        if (check_text != Common.g_Func_Free_Read[i].Btn[t].Name)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Func_Free[i].Btn[t].Err.Set_Err_Message_Ene(true);
                        }


                        if (Common.g_Func_Free[i].Btn[t].Ex_Tag != Common.g_Func_Free_Read[i].Btn[t].Ex_Tag)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;

                            Common.g_Func_Free[i].Btn[t].Err.Set_Err_Message_Ene(true);
                        }

                        if (Common.g_Func_Free[i].Btn[t].Tag_kind != Common.g_Func_Free_Read[i].Btn[t].Tag_kind)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;

                            Common.g_Func_Free[i].Btn[t].Err.Set_Err_Message_Ene(true);
                        }

                        if (Common.g_Func_Free[i].Btn[t].Tag_Num != Common.g_Func_Free_Read[i].Btn[t].Tag_Num)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;

                            Common.g_Func_Free[i].Btn[t].Err.Set_Err_Message_Ene(true);
                        }

                        if (Common.g_Func_Free[i].Btn[t].ONOFF != Common.g_Func_Free_Read[i].Btn[t].ONOFF)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;

                            Common.g_Func_Free[i].Btn[t].Err.Set_Err_Message_Ene(true);
                        }
                        if (Common.g_Func_Free[i].Btn[t].ANDOR != Common.g_Func_Free_Read[i].Btn[t].ANDOR)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;

                            Common.g_Func_Free[i].Btn[t].Err.Set_Err_Message_Ene(true);
                        }
                    }
                    if (!tf)
                    {
                        // Tree root 3 holds the variables, with child i for variable i.
                        Common.cTreeViewDatas[3].Set_Err(1);
                        Common.cTreeViewDatas[3].Func_tree_childoren[i].Set_Err(1);
                    }
                }



                //シリアル設定
                {
                    // The serial port settings are a single object with no loop. Fields map to
                    // g_Err_Func_Serial_Set slots 0 to 8 in the order tested, and from 1.2 on also
                    // to slots 9 to 11. The machine-name pair and the maker/kind/model trio reuse
                    // Err[0].
                    bool tf = true;

                    if (Common.g_Func_Serial_Set.Machine_index !=
                        Common.g_Func_Serial_Set_Read.Machine_index)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        // Machine_index, Machine_name with Machine_Other, and MechaData all report
                        // through Err[0], so one slot covers every way the selected machine can
                        // differ.
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[0].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());

                    }

                    if (Common.g_Func_Serial_Set.Speed_index !=
                        Common.g_Func_Serial_Set_Read.Speed_index)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[1].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[1].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial_Set.DataBit_index !=
                        Common.g_Func_Serial_Set_Read.DataBit_index)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[2].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial_Set.ParityCheck_index !=
                        Common.g_Func_Serial_Set_Read.ParityCheck_index)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[3].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[3].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial_Set.StopBit_index !=
                        Common.g_Func_Serial_Set_Read.StopBit_index)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[4].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[4].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial_Set.CRLF_index !=
                        Common.g_Func_Serial_Set_Read.CRLF_index)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[5].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[5].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial_Set.TimeOut_sec !=
                        Common.g_Func_Serial_Set_Read.TimeOut_sec)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[6].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[6].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial_Set.Err_ini !=
                        Common.g_Func_Serial_Set_Read.Err_ini)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[7].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[7].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial_Set.Mode_index !=
                        Common.g_Func_Serial_Set_Read.Mode_index)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[8].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[8].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }


                    // This name test fires only when both Machine_name and Machine_Other differ. A
                    // change in just one of them is not flagged by this condition.
                    if (Common.g_Func_Serial_Set.Machine_name != Common.g_Func_Serial_Set_Read.Machine_name &&
                    Common.g_Func_Serial_Set.Machine_Other != Common.g_Func_Serial_Set_Read.Machine_Other)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[0].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());
                        //機種が違う
                    }

                    // Here a difference in any one of maker, kind or model is enough to switch on
                    // Err[0].
                    if (Common.g_Func_Serial_Set.MechaData.Maker != Common.g_Func_Serial_Set_Read.MechaData.Maker ||
                         Common.g_Func_Serial_Set.MechaData.Kind != Common.g_Func_Serial_Set_Read.MechaData.Kind ||
                          Common.g_Func_Serial_Set.MechaData.Model != Common.g_Func_Serial_Set_Read.MechaData.Model)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[0].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());
                        //機種が違う
                    }

                    //v1.2よりの追加設定
                    if (fileVer >= 1.2)
                    {
                        // The serial timeout, end-code enable and end code are compared only when
                        // fileVer is 1.2 or higher, matching the other version-dependent sections.
                        if (Common.g_Func_Serial_Set.Serial_Timeout != Common.g_Func_Serial_Set_Read.Serial_Timeout)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[9].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[9].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }


                        if (Common.g_Func_Serial_Set.EndCode_Ene != Common.g_Func_Serial_Set_Read.EndCode_Ene)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[10].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[10].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }

                        // Null characters are removed from both end codes before comparing, so
                        // text padded with \0 matches the same text without padding. For example,
                        // "AB\0\0" matches "AB". Neither EndCode may be null, because Replace is
                        // called on both.
                        if (Common.g_Func_Serial_Set.EndCode.Replace("\0", "") != Common.g_Func_Serial_Set_Read.EndCode.Replace("\0", ""))
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[11].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Serial_Set.Err[11].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }
                    }

                    if (!tf)
                    {

                        // Tree root 5 holds the serial section. Child 0 is these port settings,
                        // and serial channels follow at child i + 1.
                        Common.cTreeViewDatas[5].Set_Err(1);
                        Common.cTreeViewDatas[5].Func_tree_childoren[0].Set_Err(1);
                    }



                }



                //シリアル
                for (int i = 0; i < Common.Serial_NUM; i++)
                {
                    bool tf = true;

                    // Serial channel slots: 0 enable, 1 send signal (kind and number), 2 command
                    // data, 3 clip enable, 4 clip start, 5 clip end, 6 RecNum, 7 RecBaseData. From
                    // 1.2 on: 9 CountText, 10 CountIndex, 11 EndChar, 12 Count_After.
                    if (Common.g_Func_Serial[i].EneDisa != Common.g_Func_Serial_Read[i].EneDisa)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[0].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial[i].Send_Signal_Tag_kind != Common.g_Func_Serial_Read[i].Send_Signal_Tag_kind)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[1].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[1].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial[i].Send_Signal_Tag_Num != Common.g_Func_Serial_Read[i].Send_Signal_Tag_Num)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[1].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[1].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial[i].Send_Command_Data != Common.g_Func_Serial_Read[i].Send_Command_Data)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[2].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial[i].Clip_Ene != Common.g_Func_Serial_Read[i].Clip_Ene)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[3].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[3].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial[i].Clip_Start != Common.g_Func_Serial_Read[i].Clip_Start)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[4].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[4].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial[i].Clip_End != Common.g_Func_Serial_Read[i].Clip_End)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[5].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[5].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial[i].RecNum != Common.g_Func_Serial_Read[i].RecNum)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[6].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[6].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Serial[i].RecBaseData != Common.g_Func_Serial_Read[i].RecBaseData)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[7].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial[i].Err[7].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    //v1.2よりの追加設定
                    if (fileVer >= 1.2)
                    {
                        if (Common.g_Func_Serial[i].Cut_Start_How != Common.g_Func_Serial_Read[i].Cut_Start_How)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            // A changed start method highlights the fields the live method uses.
                            // Value 1 switches on Err[4], the clip start slot. Any other value
                            // switches on Err[9] and Err[10], the count-text and count-index
                            // slots. Example: live 0 against read 1 marks Err[9] and Err[10], not
                            // Err[4].
                            if (Common.g_Func_Serial[i].Cut_Start_How == 1)
                            {
                                Common.g_Err_Func.g_Err_Func_Serial[i].Err[4].Set_Err_Message_Ene(true);
                                Common.g_Err_Func.g_Err_Func_Serial[i].Err[4].Set_Err_Message_Text(FindResource("Diff").ToString());
                            }
                            else
                            {
                                Common.g_Err_Func.g_Err_Func_Serial[i].Err[9].Set_Err_Message_Ene(true);
                                Common.g_Err_Func.g_Err_Func_Serial[i].Err[9].Set_Err_Message_Text(FindResource("Diff").ToString());
                                Common.g_Err_Func.g_Err_Func_Serial[i].Err[10].Set_Err_Message_Ene(true);
                                Common.g_Err_Func.g_Err_Func_Serial[i].Err[10].Set_Err_Message_Text(FindResource("Diff").ToString());
                            }
                        }

                        if (Common.g_Func_Serial[i].Cut_End_How != Common.g_Func_Serial_Read[i].Cut_End_How)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            // A changed end method follows the same rule. Live value 1 marks
                            // Err[5], the clip end slot, and any other value marks Err[11], the
                            // EndChar slot.
                            if (Common.g_Func_Serial[i].Cut_End_How == 1)
                            {
                                Common.g_Err_Func.g_Err_Func_Serial[i].Err[5].Set_Err_Message_Ene(true);
                                Common.g_Err_Func.g_Err_Func_Serial[i].Err[5].Set_Err_Message_Text(FindResource("Diff").ToString());
                            }
                            else
                            {
                                Common.g_Err_Func.g_Err_Func_Serial[i].Err[11].Set_Err_Message_Ene(true);
                                Common.g_Err_Func.g_Err_Func_Serial[i].Err[11].Set_Err_Message_Text(FindResource("Diff").ToString());
                            }
                        }

                        // CountText is compared with nulls removed, like EndCode, so fixed-width
                        // padding does not count as a difference. Both strings must be non-null.
                        if (Common.g_Func_Serial[i].CountText.Replace("\0", "") != Common.g_Func_Serial_Read[i].CountText.Replace("\0", ""))
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[9].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[9].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }

                        if (Common.g_Func_Serial[i].CountIndex != Common.g_Func_Serial_Read[i].CountIndex)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[10].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[10].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }

                        if (Common.g_Func_Serial[i].EndChar.Replace("\0", "") != Common.g_Func_Serial_Read[i].EndChar.Replace("\0", ""))
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[11].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[11].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }

                        if (Common.g_Func_Serial[i].Count_After != Common.g_Func_Serial_Read[i].Count_After)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[12].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Serial[i].Err[12].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }
                    }


                    // Only fields compared before this point can clear tf and mark tree root 5 and
                    // child i + 1.
                    if (!tf)
                    {

                        Common.cTreeViewDatas[5].Set_Err(1);
                        Common.cTreeViewDatas[5].Func_tree_childoren[i + 1].Set_Err(1);
                    }

                    // The clear-data test runs after the tree update above, so by itself it
                    // reaches only Ret, flag 2 and Err[8] of the shared port settings slots, not a
                    // per-channel slot.
                    if (Common.g_Func_Serial[i].ClearData_Data.Tag_Kind != Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Kind ||
                       Common.g_Func_Serial[i].ClearData_Data.Tag_Num != Common.g_Func_Serial_Read[i].ClearData_Data.Tag_Num ||
                       Common.g_Func_Serial[i].ClearData_Data.ONOFF_Num != Common.g_Func_Serial_Read[i].ClearData_Data.ONOFF_Num)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[8].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Serial_Set.Err[8].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }
                }


                //バーコード
                bool is_Chenge = true;
                // Barcode_Data_Hikaku returns false when entry i differs. The marker goes on
                // Common.viewItems_barcode_lst[i] rather than g_Err_Func. Any such difference
                // marks tree root 4 and its child 0 after the loop.
                for (int i = 0; i < Common.Bar_NUM; i++)
                {
                    if (!Barcode_Data_Hikaku(Common.g_Func_Barcode.Data[i], Common.g_Func_Barcode_Read.Data[i]))
                    {
                        Ret = false;
                        tab_err[2] = true;
                        is_Chenge = false;
                        Common.viewItems_barcode_lst[i].Err.Set_Err_Message_Ene(true);
                    }
                }

                if (!is_Chenge)
                {
                    Common.cTreeViewDatas[4].Set_Err(1);
                    Common.cTreeViewDatas[4].Func_tree_childoren[0].Set_Err(1);
                }

                //バーコード
                is_Chenge = true;
                // is_Chenge is reset here and now collects differences in the cut-data clear
                // settings, the timeout and the 1.2 barcode fields. After the write-command loop,
                // it marks tree root 6.
                for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++)
                {
                    // Below 1.3 only cut block 0 is compared. Block 0 reports to Err[2], and any
                    // later block reports to Err[19].
                    if (fileVer < 1.3)
                    {
                        if (i == 1)
                        {
                            break;
                        }
                    }

                    if (Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.Tag_Kind != Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Kind ||
                     Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.Tag_Num != Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.Tag_Num ||
                      Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.ONOFF_Num != Common.g_Func_Barcode_Read.CutDatas[i].ClearData_ScanValue.ONOFF_Num)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        is_Chenge = false;

                        if (i == 0)
                        {
                            Common.g_Err_Func.g_Err_Func_Barcode.Err[2].Set_Err_Message_Ene(true);
                        }
                        else
                        {
                            Common.g_Err_Func.g_Err_Func_Barcode.Err[19].Set_Err_Message_Ene(true);
                        }
                    }

                }

                #region　バーコードテキスト

                // A barcode-text clear setting difference marks tree root 4 and its child 1
                // immediately, not through is_Chenge, and switches on Err[3].
                if (Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Kind != Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Kind ||
                     Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num != Common.g_Func_Barcode_Read.ClearData_BarcodeText.Tag_Num ||
                      Common.g_Func_Barcode.ClearData_BarcodeText.ONOFF_Num != Common.g_Func_Barcode_Read.ClearData_BarcodeText.ONOFF_Num)
                {
                    Ret = false;
                    tab_err[2] = true;
                    Common.cTreeViewDatas[4].Func_tree_childoren[1].Set_Err(1);
                    Common.cTreeViewDatas[4].Set_Err(1);

                    Common.g_Err_Func.g_Err_Func_Barcode.Err[3].Set_Err_Message_Ene(true);
                }

                // A write-value clear difference switches on Err[4] and marks child 1 of tree root
                // 4. This test itself does not mark root 4.
                if (Common.g_Func_Barcode.ClearData_WriteValue.Tag_Kind !=
                    Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Kind ||
                     Common.g_Func_Barcode.ClearData_WriteValue.Tag_Num !=
                    Common.g_Func_Barcode_Read.ClearData_WriteValue.Tag_Num ||
                      Common.g_Func_Barcode.ClearData_WriteValue.ONOFF_Num != Common.g_Func_Barcode_Read.ClearData_WriteValue.ONOFF_Num)
                {
                    Ret = false;
                    tab_err[2] = true;
                    Common.cTreeViewDatas[4].Func_tree_childoren[1].Set_Err(1);
                    Common.g_Err_Func.g_Err_Func_Barcode.Err[4].Set_Err_Message_Ene(true);
                }

                #endregion


                // A timeout difference switches on Err[1] and clears is_Chenge, which sends it to
                // tree root 6 rather than root 4.
                if (Common.g_Func_Barcode.Barcode_Timeout != Common.g_Func_Barcode_Read.Barcode_Timeout)
                {
                    Ret = false;
                    tab_err[2] = true;
                    is_Chenge = false;

                    Common.g_Err_Func.g_Err_Func_Barcode.Err[1].Set_Err_Message_Ene(true);
                }

                //v1.2よりの追加設定
                if (fileVer >= 1.2)
                {
                    // KaigouCode goes to Err[5] and EndCode to Err[8]. Unlike the serial EndCode,
                    // this one is compared without removing nulls.
                    if (Common.g_Func_Barcode.KaigouCode != Common.g_Func_Barcode_Read.KaigouCode)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        is_Chenge = false;
                        Common.g_Err_Func.g_Err_Func_Barcode.Err[5].Set_Err_Message_Ene(true);
                    }

                    if (Common.g_Func_Barcode.EndCode != Common.g_Func_Barcode_Read.EndCode)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        is_Chenge = false;

                        Common.g_Err_Func.g_Err_Func_Barcode.Err[8].Set_Err_Message_Ene(true);
                    }

                    // The cut blocks are visited again, this time for their read settings. From
                    // 1.3 on every block is compared, starting with IsCut_Ene. Below 1.3 the loop
                    // breaks at block 1. Block 0 and later blocks use separate slots: position
                    // 6/13, length 7/17, count text 9/14, count index 10/15, count-after 12/16,
                    // end char 11/18.
                    for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count(); i++)
                    {
                        if (fileVer >= 1.3)
                        {
                            if (Common.g_Func_Barcode.CutDatas[i].IsCut_Ene != Common.g_Func_Barcode_Read.CutDatas[i].IsCut_Ene)
                            {
                                Ret = false;
                                tab_err[2] = true;
                                is_Chenge = false;

                                if (i == 0)
                                {
                                    Common.g_Err_Func.g_Err_Func_Barcode.Err[6].Set_Err_Message_Ene(true);
                                }
                                else
                                {
                                    Common.g_Err_Func.g_Err_Func_Barcode.Err[13].Set_Err_Message_Ene(true);
                                }
                            }
                        }
                        else
                        {
                            if (i == 1)
                            {
                                break;
                            }
                        }

                        // ReadPosi shares its slot with IsCut_Ene (6 or 13), so either difference
                        // lights the same entry.
                        if (Common.g_Func_Barcode.CutDatas[i].ReadPosi != Common.g_Func_Barcode_Read.CutDatas[i].ReadPosi)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            is_Chenge = false;

                            if (i == 0)
                            {
                                Common.g_Err_Func.g_Err_Func_Barcode.Err[6].Set_Err_Message_Ene(true);
                            }
                            else
                            {
                                Common.g_Err_Func.g_Err_Func_Barcode.Err[13].Set_Err_Message_Ene(true);
                            }
                        }

                        if (Common.g_Func_Barcode.CutDatas[i].ReadLength != Common.g_Func_Barcode_Read.CutDatas[i].ReadLength)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            is_Chenge = false;
                            if (i == 0)
                            {
                                Common.g_Err_Func.g_Err_Func_Barcode.Err[7].Set_Err_Message_Ene(true);
                            }
                            else
                            {
                                Common.g_Err_Func.g_Err_Func_Barcode.Err[17].Set_Err_Message_Ene(true);
                            }
                        }

                        // A changed start method marks the fields the live method uses. For block
                        // 0, value 1 marks Err[6] (position) and any other value marks Err[9] and
                        // Err[10] (count text and index). Later blocks use Err[13], or Err[14] and
                        // Err[15].
                        if (Common.g_Func_Barcode.CutDatas[i].Cut_Start_How != Common.g_Func_Barcode_Read.CutDatas[i].Cut_Start_How)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            is_Chenge = false;
                            if (i == 0)
                            {
                                if (Common.g_Func_Barcode.CutDatas[i].Cut_Start_How == 1)
                                {
                                    Common.g_Err_Func.g_Err_Func_Barcode.Err[6].Set_Err_Message_Ene(true);
                                }
                                else
                                {
                                    Common.g_Err_Func.g_Err_Func_Barcode.Err[9].Set_Err_Message_Ene(true);
                                    Common.g_Err_Func.g_Err_Func_Barcode.Err[10].Set_Err_Message_Ene(true);
                                }

                            }
                            else
                            {
                                if (Common.g_Func_Barcode.CutDatas[i].Cut_Start_How == 1)
                                {
                                    Common.g_Err_Func.g_Err_Func_Barcode.Err[13].Set_Err_Message_Ene(true);
                                }
                                else
                                {
                                    Common.g_Err_Func.g_Err_Func_Barcode.Err[14].Set_Err_Message_Ene(true);
                                    Common.g_Err_Func.g_Err_Func_Barcode.Err[15].Set_Err_Message_Ene(true);
                                }
                            }
                        }

                        // A changed end method follows the same pattern. For block 0, value 1
                        // marks Err[7] (length) and any other value marks Err[11] (end char).
                        // Later blocks use Err[17] or Err[18].
                        if (Common.g_Func_Barcode.CutDatas[i].Cut_End_How != Common.g_Func_Barcode_Read.CutDatas[i].Cut_End_How)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            is_Chenge = false;
                            if (i == 0)
                            {
                                if (Common.g_Func_Barcode.CutDatas[i].Cut_End_How == 1)
                                {
                                    Common.g_Err_Func.g_Err_Func_Barcode.Err[7].Set_Err_Message_Ene(true);
                                }
                                else
                                {
                                    Common.g_Err_Func.g_Err_Func_Barcode.Err[11].Set_Err_Message_Ene(true);
                                }
                            }
                            else
                            {
                                if (Common.g_Func_Barcode.CutDatas[i].Cut_End_How == 1)
                                {
                                    Common.g_Err_Func.g_Err_Func_Barcode.Err[17].Set_Err_Message_Ene(true);
                                }
                                else
                                {
                                    Common.g_Err_Func.g_Err_Func_Barcode.Err[18].Set_Err_Message_Ene(true);
                                }
                            }
                        }

                        // Count text is compared with nulls removed on both sides, so neither
                        // string may be null.
                        if (Common.g_Func_Barcode.CutDatas[i].CountText.Replace("\0", "") !=
                           Common.g_Func_Barcode_Read.CutDatas[i].CountText.Replace("\0", ""))
                        {
                            Ret = false;
                            tab_err[2] = true;
                            is_Chenge = false;
                            if (i == 0)
                            {
                                Common.g_Err_Func.g_Err_Func_Barcode.Err[9].Set_Err_Message_Ene(true);
                            }
                            else
                            {
                                Common.g_Err_Func.g_Err_Func_Barcode.Err[14].Set_Err_Message_Ene(true);
                            }
                        }

                        if (Common.g_Func_Barcode.CutDatas[i].CountIndex != Common.g_Func_Barcode_Read.CutDatas[i].CountIndex)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            is_Chenge = false;
                            if (i == 0)
                            {
                                Common.g_Err_Func.g_Err_Func_Barcode.Err[10].Set_Err_Message_Ene(true);
                            }
                            else
                            {
                                Common.g_Err_Func.g_Err_Func_Barcode.Err[15].Set_Err_Message_Ene(true);
                            }
                        }

                        if (Common.g_Func_Barcode.CutDatas[i].Count_After != Common.g_Func_Barcode_Read.CutDatas[i].Count_After)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            is_Chenge = false;
                            if (i == 0)
                            {
                                Common.g_Err_Func.g_Err_Func_Barcode.Err[12].Set_Err_Message_Ene(true);
                            }
                            else
                            {
                                Common.g_Err_Func.g_Err_Func_Barcode.Err[16].Set_Err_Message_Ene(true);
                            }
                        }

                        // The end character is compared with nulls removed, like the count text.
                        // Block 0 reports to Err[11] and later blocks to Err[18], the same slots a
                        // changed end method uses.
                        if (Common.g_Func_Barcode.CutDatas[i].EndChar.Replace("\0", "") !=
                           Common.g_Func_Barcode_Read.CutDatas[i].EndChar.Replace("\0", ""))
                        {
                            Ret = false;
                            tab_err[2] = true;
                            is_Chenge = false;
                            if (i == 0)
                            {
                                Common.g_Err_Func.g_Err_Func_Barcode.Err[11].Set_Err_Message_Ene(true);
                            }
                            else
                            {
                                Common.g_Err_Func.g_Err_Func_Barcode.Err[18].Set_Err_Message_Ene(true);
                            }
                        }

                    }
                }


                //バーコードリード時コマンド
                for (int i = 0; i < Common.g_Func_Barcode.Write.Count(); i++)
                {
                    // Each write command compares kind, number, ON/OFF, scan kind and serial
                    // number, and reports to its own slot Err[i]. g_Err_Func_Barcode_Write.Err
                    // must therefore have at least Write.Count entries, and the read list at least
                    // as many commands as the live one.
                    if (Common.g_Func_Barcode.Write[i].Tag_Kind != Common.g_Func_Barcode_Read.Write[i].Tag_Kind ||
                                     Common.g_Func_Barcode.Write[i].Tag_Num != Common.g_Func_Barcode_Read.Write[i].Tag_Num ||
                                      Common.g_Func_Barcode.Write[i].ONOFF_Num != Common.g_Func_Barcode_Read.Write[i].ONOFF_Num ||

                                       Common.g_Func_Barcode.Write[i].KindScan != Common.g_Func_Barcode_Read.Write[i].KindScan ||

                                        Common.g_Func_Barcode.Write[i].SerialNum != Common.g_Func_Barcode_Read.Write[i].SerialNum)
                    {
                        Ret = false;
                        tab_err[2] = true;

                        Common.cTreeViewDatas[4].Func_tree_childoren[1].Set_Err(1);
                        Common.cTreeViewDatas[4].Set_Err(1);
                        Common.g_Err_Func.g_Err_Func_Barcode_Write.Err[i].Set_Err_Message_Ene(true);

                    }
                }
                // Tree root 6 collects the is_Chenge results of this section: cut-data clear
                // settings, timeout and the 1.2 barcode fields. It has no per-child marking.
                if (!is_Chenge)
                {
                    Common.cTreeViewDatas[6].Set_Err(1);
                }

                //初期化設定
                {
                    bool tf = true;

                    // The initialisation data is compared as a whole with !=. A difference
                    // switches on Err[0] and marks tree root 7.
                    if (Common.g_Func_INIT.Data != Common.g_Func_INIT_Read.Data)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_INIT.Err[0].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_INIT.Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());


                    }

                    if (!tf)
                    {

                        Common.cTreeViewDatas[7].Set_Err(1);
                    }
                }

                //ON-OFFループ
                {
                    bool tf = true;

                    // The ON/OFF loop has three ON/OFF time pairs, mapped in order to Err[0] to
                    // Err[5]. Example: a differing Data2.OFF_Time switches on Err[3]. Any of the
                    // six marks tree root 8.
                    if (Common.g_Func_ONOFFroop.Data1.ON_Time !=
                        Common.g_Func_ONOFFroop_Read.Data1.ON_Time)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[0].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());

                    }
                    if (Common.g_Func_ONOFFroop.Data1.OFF_Time !=
                        Common.g_Func_ONOFFroop_Read.Data1.OFF_Time)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[1].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[1].Set_Err_Message_Text(FindResource("Diff").ToString());

                    }

                    if (Common.g_Func_ONOFFroop.Data2.ON_Time !=
                        Common.g_Func_ONOFFroop_Read.Data2.ON_Time)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[2].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }
                    if (Common.g_Func_ONOFFroop.Data2.OFF_Time !=
                        Common.g_Func_ONOFFroop_Read.Data2.OFF_Time)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[3].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[3].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_ONOFFroop.Data3.ON_Time !=
                        Common.g_Func_ONOFFroop_Read.Data3.ON_Time)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[4].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[4].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }
                    if (Common.g_Func_ONOFFroop.Data3.OFF_Time !=
                        Common.g_Func_ONOFFroop_Read.Data3.OFF_Time)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[5].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[5].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }


                    if (!tf)
                    {

                        Common.cTreeViewDatas[8].Set_Err(1);
                    }
                }

                //出力上限以外の初期設定
                {
                    bool tf = true;

                    // T1_Data and T2_Data both report to Err[0] of g_Err_Func_HardTima, so the
                    // entry cannot tell which timer differs. Either one marks tree root 9.
                    if (Common.g_Func_Hardtima.T1_Data !=
                        Common.g_Func_Hardtima_Read.T1_Data)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_HardTima.Err[0].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_HardTima.Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Hardtima.T2_Data !=
                        Common.g_Func_Hardtima_Read.T2_Data)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_HardTima.Err[0].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_HardTima.Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }


                    if (!tf)
                    {

                        Common.cTreeViewDatas[9].Set_Err(1);
                    }
                }

                //関数_Clock
                for (int i = 0; i < Common.Clock_NUM; i++)
                {
                    // Clock slots: 0 enable, 1 type, 2 year/month/day, 3 hour and MyHour, 4
                    // minute, 5 week number, 6 weekday of that week, 7 MyYear, 8 any weekly day
                    // flag, and from 1.2 on, 9 ONaccept. Every field is compared whatever the
                    // clock type, so a field unused by the current type can still raise a
                    // difference.
                    bool tf = true;

                    if (Common.g_Func_Clock[i].EneDisa !=
                        Common.g_Func_Clock_Read[i].EneDisa)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[0].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[0].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Clock[i].Type !=
                        Common.g_Func_Clock_Read[i].Type)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[1].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[1].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }


                    //日付
                    if (Common.g_Func_Clock[i].Calender_Data.MyYear !=
                         Common.g_Func_Clock_Read[i].Calender_Data.MyYear)
                    {
                        // MyYear reports to Err[7], apart from the Year, Month and Day fields,
                        // which share Err[2].
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[7].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[7].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Clock[i].Calender_Data.MyYear !=
                     Common.g_Func_Clock_Read[i].Calender_Data.MyYear)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[7].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[7].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Clock[i].Calender_Data.Year != Common.g_Func_Clock_Read[i].Calender_Data.Year)
                    {
                        // Year, Month and Day share Err[2]. A change in any part of the date
                        // lights one entry.
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[2].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Clock[i].Calender_Data.Month != Common.g_Func_Clock_Read[i].Calender_Data.Month)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[2].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Clock[i].Calender_Data.Day != Common.g_Func_Clock_Read[i].Calender_Data.Day)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[2].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[2].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    //時間

                    if (Common.g_Func_Clock[i].HourMin_Data.Hour != Common.g_Func_Clock_Read[i].HourMin_Data.Hour)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[3].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[3].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    // Minute has its own slot, Err[4], while the hour shares Err[3] with MyHour.
                    if (Common.g_Func_Clock[i].HourMin_Data.Min != Common.g_Func_Clock_Read[i].HourMin_Data.Min)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[4].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[4].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }


                    if (Common.g_Func_Clock[i].MyHour !=
                            Common.g_Func_Clock_Read[i].MyHour)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[3].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[3].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    //X番目の曜日

                    if (Common.g_Func_Clock[i].Xweek_Data.num != Common.g_Func_Clock_Read[i].Xweek_Data.num)
                    {
                        // The week number and the weekday within it are separate slots, Err[5] and
                        // Err[6].
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[5].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[5].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Clock[i].Xweek_Data.week != Common.g_Func_Clock_Read[i].Xweek_Data.week)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[6].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[6].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    //曜日の場合

                    //曜日

                    if (Common.g_Func_Clock[i].EveryWeek_Data.Satadenisday !=
                        Common.g_Func_Clock_Read[i].EveryWeek_Data.Satadenisday)
                    {
                        // All seven weekday flags report to Err[8], so the entry shows that the
                        // weekly pattern differs, not which day.
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Clock[i].EveryWeek_Data.Friday !=
                        Common.g_Func_Clock_Read[i].EveryWeek_Data.Friday)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Clock[i].EveryWeek_Data.Thurseday !=
                        Common.g_Func_Clock_Read[i].EveryWeek_Data.Thurseday)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Clock[i].EveryWeek_Data.Widonisday !=
                        Common.g_Func_Clock_Read[i].EveryWeek_Data.Widonisday)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Clock[i].EveryWeek_Data.Thuseday !=
                        Common.g_Func_Clock_Read[i].EveryWeek_Data.Thuseday)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Clock[i].EveryWeek_Data.Manday !=
                        Common.g_Func_Clock_Read[i].EveryWeek_Data.Manday)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    if (Common.g_Func_Clock[i].EveryWeek_Data.Sunday !=
                        Common.g_Func_Clock_Read[i].EveryWeek_Data.Sunday)
                    {
                        Ret = false;
                        tab_err[2] = true;
                        tf = false;
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Ene(true);
                        Common.g_Err_Func.g_Err_Func_Clock[i].Err[8].Set_Err_Message_Text(FindResource("Diff").ToString());
                    }

                    //v1.2よりの追加設定
                    if (fileVer >= 1.2)
                    {
                        // ONaccept is compared only for files at 1.2 or higher, like the other
                        // version-dependent clock setting.
                        if (Common.g_Func_Clock[i].ONaccept !=
                           Common.g_Func_Clock_Read[i].ONaccept)
                        {
                            Ret = false;
                            tab_err[2] = true;
                            tf = false;
                            Common.g_Err_Func.g_Err_Func_Clock[i].Err[9].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Clock[i].Err[9].Set_Err_Message_Text(FindResource("Diff").ToString());
                        }
                    }

                    DateTime dt = new DateTime(
                        Common.g_Func_Clock[i].Calender_Data.Year,
                        Common.g_Func_Clock[i].Calender_Data.Month,
                        Common.g_Func_Clock[i].Calender_Data.Day);

                    if (Common.g_Func_Clock[i].Type !=
                       Common.g_Func_Clock_Read[i].Type)
                    {
                        Ret = false;
                    }

                    if (!tf)
                    {
                        // Tree root 10 holds the clocks, with child i for clock i.
                        Common.cTreeViewDatas[10].Set_Err(1);
                        Common.cTreeViewDatas[10].Func_tree_childoren[i].Set_Err(1);
                    }
                }


            }

            // The log program settings are compared much like a program button, but each
            // difference also raises m_CommonData.Tab_err_color_Log[1] next to flag 3. Unlike the
            // button loop, SelColorClear is not called here first.
            if (_class.WinComu_cbox4_Check)
            { //プログラム追加設定をチェック

                //ｵﾝﾃﾞｨﾚｲなどは差出ﾃﾞｰﾀを転用
                if (m_CommonData.logOutProgram.Enable != m_Comp_CommonData.logOutProgram.Enable)
                {
                    //差異アリ
                    m_CommonData.logOutProgram.OUT_Enabled.BorderThick = SelColor.BorderThick;
                    // For Enable, SelColor's thickness and color are copied into OUT_Enabled's own
                    // properties, so OUT_Enabled keeps its own object and only its border changes.
                    m_CommonData.logOutProgram.OUT_Enabled.BorderColor = SelColor.BorderColor;
                    Ret = false;

                    m_CommonData.Tab_err_color_Log[1] = true;
                    tab_err[3] = true;
                }

                // The literal 16 and Common.TYPE_log_DATA pick the control. Under 16, a type
                // mismatch highlights Sel01_2_01 and anything else Sel01_2_02. TYPE_log_DATA
                // highlights Sel01_3_01, and every other live type highlights Sel01_1_01.
                if (!DataCompare_Program_One(m_CommonData.logOutProgram.selItemOnItem1, m_Comp_CommonData.logOutProgram.selItemOnItem1))
                {
                    //差異アリ
                    if (m_CommonData.logOutProgram.selItemOnItem1.nType ==
                        16)
                    {//TYPE_log_Code(16)

                        Ret = false;

                        if (m_CommonData.logOutProgram.selItemOnItem1.nType !=
                            m_Comp_CommonData.logOutProgram.selItemOnItem1.nType)
                        {
                            m_CommonData.logOutProgram.Sel01_2_01 = SelColor;
                            Ret = false;
                            m_CommonData.Tab_err_color_Log[1] = true;
                            tab_err[3] = true;
                        }
                        else
                        {
                            m_CommonData.logOutProgram.Sel01_2_02 = SelColor;
                            Ret = false;
                            m_CommonData.Tab_err_color_Log[1] = true;
                            tab_err[3] = true;
                        }

                    }
                    else if (m_CommonData.logOutProgram.selItemOnItem1.nType == Common.TYPE_log_DATA)
                    {
                        m_CommonData.logOutProgram.Sel01_3_01 = SelColor;
                        Ret = false;
                        m_CommonData.Tab_err_color_Log[1] = true;
                        tab_err[3] = true;
                    }//TYPE_log_DATA(17)
                    else
                    {
                        m_CommonData.logOutProgram.Sel01_1_01 = SelColor;
                        Ret = false;
                        m_CommonData.Tab_err_color_Log[1] = true;
                        tab_err[3] = true;
                    }
                }

                // The log connect setting is compared as a unit and highlights Sel01_7_01, the
                // same field name the program buttons use for their connect.
                if (!DataCompare_Program_One(m_CommonData.logOutProgram.selItemOnConnect, m_Comp_CommonData.logOutProgram.selItemOnConnect))
                {
                    //差異アリ
                    m_CommonData.logOutProgram.Sel01_7_01 = SelColor;
                    Ret = false;
                    m_CommonData.Tab_err_color_Log[1] = true;
                    tab_err[3] = true;
                }

                // The second log item mirrors the first. Under literal 16, a type mismatch
                // highlights Sel01_4_01 and anything else Sel01_4_02. TYPE_log_DATA highlights
                // Sel01_5_01, and other types highlight Sel01_8_01.
                if (!DataCompare_Program_One(m_CommonData.logOutProgram.selItemOnItem2, m_Comp_CommonData.logOutProgram.selItemOnItem2))
                {
                    //差異アリ
                    if (m_CommonData.logOutProgram.selItemOnItem2.nType ==
                        16)
                    {
                        //差異
                        Ret = false;
                        m_CommonData.Tab_err_color_Log[1] = true;
                        tab_err[3] = true;
                        if (m_CommonData.logOutProgram.selItemOnItem2.nType !=
                            m_Comp_CommonData.logOutProgram.selItemOnItem2.nType)
                        {
                            m_CommonData.logOutProgram.Sel01_4_01 = SelColor;
                        }
                        else
                        {
                            m_CommonData.logOutProgram.Sel01_4_02 = SelColor;
                        }
                    }
                    else if (m_CommonData.logOutProgram.selItemOnItem2.nType == Common.TYPE_log_DATA)
                    {
                        //差異
                        m_CommonData.logOutProgram.Sel01_5_01 = SelColor;
                        Ret = false;
                        m_CommonData.Tab_err_color_Log[1] = true;
                        tab_err[3] = true;
                    }
                    else
                    {
                        m_CommonData.logOutProgram.Sel01_8_01 = SelColor;
                        Ret = false;
                        m_CommonData.Tab_err_color_Log[1] = true;
                        tab_err[3] = true;
                    }

                }


                // This is_Chenge is a local of this block only. The selection loops below only
                // clear it and do not touch Ret or the flags. It is not reset before the free-text
                // region, whose test then sets Ret false and raises flag 3, so a selection
                // difference alone still makes the method return false.
                bool is_Chenge = true;
                //ON送りを1bitでも判定する，IN選択
                for (int i = 0; i < CommonData.IN_NUM; i++)
                {
                    // Each group compares the Selected flag position by position. Thirteen loops
                    // cover inputs, outputs, flags, TP, Ethernet, multi-bit, timers, counters,
                    // variables, serial, barcode, barcode text and free text. Each array must be
                    // at least its CommonData count long in both copies.
                    if (m_CommonData.logOutSettingData.signalIN[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalIN[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }

                //ON送りを1bitでも判定する，OUT選択
                for (int i = 0; i < CommonData.OUT_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalOUT[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalOUT[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }

                //ON送りを1bitでも判定する，FLAG選択
                for (int i = 0; i < CommonData.FLAG_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalFLAG[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalFLAG[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }

                //ON送りを1bitでも判定する，TP選択
                for (int i = 0; i < CommonData.TP_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalTP[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalTP[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }

                //ON送りを1bitでも判定する，ETHER選択
                for (int i = 0; i < CommonData.ETHER_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalETHER[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalETHER[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }

                //ON送りを1bitでも判定する，SIRious用 伝送 マルチビット選択
                for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalMulti[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalMulti[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }

                //ON送りを1bitでも判定する，プログラム毎タイマー選択
                for (int i = 0; i < CommonData.TIMER_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalTIMER[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalTIMER[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }


                //ON送りを1bitでも判定する，カウンタ選択
                for (int i = 0; i < CommonData.COUNTER_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalCOUNTER[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalCOUNTER[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }

                //ON送りを1bitでも判定する，変数選択
                for (int i = 0; i < CommonData.FREE_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalFREE[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalFREE[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }

                //ON送りを1bitでも判定する，シリアル選択
                for (int i = 0; i < CommonData.SERIAL_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalSERIAL[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalSERIAL[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }

                //ON送りを1bitでも判定する，バーコード選択
                for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalBARCODE[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalBARCODE[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }

                //ON送りを1bitでも判定する，バーコードテキスト選択
                for (int i = 0; i < CommonData.BARCODETEXT_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalBARCODETEXT[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalBARCODETEXT[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }


                //ON送りを1bitでも判定する，自由テキスト選択
                for (int i = 0; i < CommonData.FREETEXT_NUM; i++)
                {
                    if (m_CommonData.logOutSettingData.signalFREETEXT[i].Selected !=
                      m_Comp_CommonData.logOutSettingData.signalFREETEXT[i].Selected)
                    {
                        is_Chenge = false;
                    }
                }


                //差異アリ
                if (!is_Chenge)
                {
                    // Any selection difference highlights only the single SelSetting control, so
                    // the user sees that the selection differs but not which signal.
                    m_CommonData.logOutProgram.SelSetting = SelColor;
                    m_CommonData.Tab_err_color_Log[1] = true;
                    tab_err[3] = true;
                }

                #region 自由テキストログ 
                {
                    // err is per block and marks only the differing free-text block. is_Chenge
                    // keeps the overall result across blocks and across the selection loops above.
                    bool err = false;

                    // The first FREETEXT_PRO_NUM blocks compare text_out, and the remaining
                    // FREETEXT_PRO_NUM_MEMOONRY blocks compare signal_memo. All blocks compare
                    // signal_joken. Example: with 4 text blocks and 2 memory blocks, i runs from 0
                    // to 5. Blocks 0 to 3 check text_out, and blocks 4 and 5 check signal_memo.
                    for (int i = 0; i <
                        CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
                    {
                        if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind)
                        {
                            is_Chenge = false;
                            err = true;
                        }

                        if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num)
                        {
                            is_Chenge = false;
                            err = true;
                        }

                        if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.ONOFF_Num)
                        {
                            is_Chenge = false;
                            err = true;
                        }

                        if (i < CommonData.FREETEXT_PRO_NUM)
                        {
                            if (m_CommonData.logFreeTextSettingData.set_1block[i].text_out != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].text_out)
                            {
                                is_Chenge = false;
                                err = true;
                            }
                        }

                        else
                        {
                            if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind)
                            {
                                is_Chenge = false;
                                err = true;
                            }

                            if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num)
                            {
                                is_Chenge = false;
                                err = true;
                            }

                            if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.ONOFF_Num != m_Comp_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.ONOFF_Num)
                            {
                                is_Chenge = false;
                                err = true;
                            }
                        }


                        // Sets Err_Color to 1 on the differing block and raises
                        // Tab_err_color_Log[2], then resets err so the next block starts clean.
                        // Without the reset, every block after the first difference would be
                        // marked.
                        if (err)
                        {
                            m_CommonData.Tab_err_color_Log[2] = true;
                            m_CommonData.logFreeTextSettingData.set_1block[i].Err.Err_Color = 1;
                            err = false;
                        }
                    }

                    // This is the only place in the block where a selection or free-text
                    // difference turns into Ret false and flag 3.
                    if (!is_Chenge)
                    {
                        Ret = false;
                        tab_err[3] = true;
                    }
                }

                #endregion


                //ON送りを1bitでも判定する，Byte位置の選択
                if (m_CommonData.LogParaData.Byte !=
                  m_Comp_CommonData.LogParaData.Byte)
                {
                    //差異アリ
                    m_CommonData.logOutProgram.SelByte = SelColor;
                    // A Byte difference highlights SelByte and makes the method return false.
                    Ret = false;
                }
            }

            // The parameter block covers the network settings, the cycle settings and, from 1.3
            // on, the keyboard layout and the IP limit lists. Every check writes to
            // g_Err_Func_Para or to an IP entry's own error object, and raises flag 4.
            if (_class.WinComu_cbox5_Check)
            {
                {

                    //エラー初期化
                    for (int i = 0; i < Common.g_Err_Func.g_Err_Func_Para.Err.Count(); i++)
                    {
                        // Blanks every parameter error text before comparing. Only the texts are
                        // reset: Ene flags set by an earlier call stay on. No check below sets a
                        // text, so after this block every parameter entry has empty text.
                        Common.g_Err_Func.g_Err_Func_Para.Err[i].Set_Err_Message_Text("");
                    }

                    //プロジェクト名
                    if (m_CommonData.etherData.ProjectName != m_Comp_CommonData.etherData.ProjectName)
                    {
                        // Slot map: 0 project name, 1 or 2 DHCP, 3 to 6 IP octets, 7 to 10 subnet
                        // octets, 11 to 14 gateway octets, 15 port, 16 controller name, 17 or 18
                        // timeout, 19 minutes, 20 seconds, 23 to 25 cycle settings, 27 to 32 the
                        // 1.3 settings.
                        Common.g_Err_Func.g_Err_Func_Para.Err[0].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //IPｱﾄﾞﾚｽの取得 0:固定IP 1:自動取得
                    if (m_CommonData.etherData.DHCP != m_Comp_CommonData.etherData.DHCP)
                    {
                        // DHCP is stored as a string. The live value "1" lights Err[1] and any
                        // other live value lights Err[2], so the highlighted entry depends on the
                        // mode now selected, not on the comparison copy.
                        if (m_CommonData.etherData.DHCP == "1")
                        {
                            Common.g_Err_Func.g_Err_Func_Para.Err[1].Set_Err_Message_Ene(true);
                        }
                        else
                        {
                            Common.g_Err_Func.g_Err_Func_Para.Err[2].Set_Err_Message_Ene(true);
                        }

                        Ret = false;
                        tab_err[4] = true;
                    }

                    //IPｱﾄﾞﾚｽ 1
                    if (m_CommonData.etherData.IpAdress1 != m_Comp_CommonData.etherData.IpAdress1)
                    {
                        // Each IP octet is compared and marked on its own. For example, only the
                        // third octet differing lights Err[5] alone.
                        Common.g_Err_Func.g_Err_Func_Para.Err[3].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //IPｱﾄﾞﾚｽ 2
                    if (m_CommonData.etherData.IpAdress2 != m_Comp_CommonData.etherData.IpAdress2)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[4].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //IPｱﾄﾞﾚｽ 3
                    if (m_CommonData.etherData.IpAdress3 != m_Comp_CommonData.etherData.IpAdress3)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[5].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //IPｱﾄﾞﾚｽ 4
                    if (m_CommonData.etherData.IpAdress4 != m_Comp_CommonData.etherData.IpAdress4)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[6].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }



                    //ｻﾌﾞﾈｯﾄﾏｽｸ 1
                    if (m_CommonData.etherData.SubnetMask1 != m_Comp_CommonData.etherData.SubnetMask1)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[7].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //ｻﾌﾞﾈｯﾄﾏｽｸ 2
                    if (m_CommonData.etherData.SubnetMask2 != m_Comp_CommonData.etherData.SubnetMask2)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[8].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //ｻﾌﾞﾈｯﾄﾏｽｸ 3
                    if (m_CommonData.etherData.SubnetMask3 != m_Comp_CommonData.etherData.SubnetMask3)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[9].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //ｻﾌﾞﾈｯﾄﾏｽｸ 4
                    if (m_CommonData.etherData.SubnetMask4 != m_Comp_CommonData.etherData.SubnetMask4)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[10].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }




                    //ﾃﾞﾌｫﾙﾄｹﾞｰﾄｳｪｲ 1
                    if (m_CommonData.etherData.DefaultGateway1 != m_Comp_CommonData.etherData.DefaultGateway1)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[11].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //ﾃﾞﾌｫﾙﾄｹﾞｰﾄｳｪｲ 2
                    if (m_CommonData.etherData.DefaultGateway2 != m_Comp_CommonData.etherData.DefaultGateway2)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[12].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //ﾃﾞﾌｫﾙﾄｹﾞｰﾄｳｪｲ 3
                    if (m_CommonData.etherData.DefaultGateway3 != m_Comp_CommonData.etherData.DefaultGateway3)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[13].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //ﾃﾞﾌｫﾙﾄｹﾞｰﾄｳｪｲ 4
                    if (m_CommonData.etherData.DefaultGateway4 != m_Comp_CommonData.etherData.DefaultGateway4)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[14].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }



                    //ﾎﾟｰﾄ番号
                    if (m_CommonData.etherData.Port != m_Comp_CommonData.etherData.Port)
                    {
                        // Port and controller name are compared with !=. Whatever their types, a
                        // difference lights Err[15] or Err[16].
                        Common.g_Err_Func.g_Err_Func_Para.Err[15].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //コントローラ名
                    if (m_CommonData.etherData.ControllerName != m_Comp_CommonData.etherData.ControllerName)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[16].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //タイムアウト時間
                    if (m_CommonData.etherData.Timeout != m_Comp_CommonData.etherData.Timeout)
                    {
                        //タイムアウトの0の時
                        if (m_CommonData.etherData.Timeout == "0")
                        {
                            // Timeout is a string. A live value of "0" lights Err[17], and any
                            // other live value lights Err[18].
                            Common.g_Err_Func.g_Err_Func_Para.Err[17].Set_Err_Message_Ene(true);
                        }
                        else
                        {
                            Common.g_Err_Func.g_Err_Func_Para.Err[18].Set_Err_Message_Ene(true);
                        }

                        Ret = false;
                        tab_err[4] = true;
                    }

                    //タイムアウト時：分
                    if (m_CommonData.etherData.Timeout_Min != m_Comp_CommonData.etherData.Timeout_Min)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[19].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //タイムアウト時：秒
                    if (m_CommonData.etherData.Timeout_Sec != m_Comp_CommonData.etherData.Timeout_Sec)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[20].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    #region サイクル処理で使うとこ
                    //シリアル送出時ｻｲｸﾙ間隔
                    if (m_CommonData.cycleData.Serial != m_Comp_CommonData.cycleData.Serial)
                    {
                        // The cycle values for serial sending, barcode reading and the SD mode go
                        // to Err[23], Err[24] and Err[25].
                        Common.g_Err_Func.g_Err_Func_Para.Err[23].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //バーコードリード時ｻｲｸﾙ間隔
                    if (m_CommonData.cycleData.Barcode != m_Comp_CommonData.cycleData.Barcode)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[24].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    //SD動作モード
                    if (m_CommonData.cycleData.SD != m_Comp_CommonData.cycleData.SD)
                    {
                        Common.g_Err_Func.g_Err_Func_Para.Err[25].Set_Err_Message_Ene(true);
                        Ret = false;
                        tab_err[4] = true;
                    }

                    #endregion

                    // The keyboard layout and IP limit settings are compared only for files at 1.3
                    // or higher.
                    if (fileVer >= 1.3)
                    {
                        //バーコードのキーボード
                        if (m_CommonData.barcodeData.Keybord_Layout !=
                            m_Comp_CommonData.barcodeData.Keybord_Layout)
                        {
                            // A keyboard-layout difference lights two entries, Err[27] and
                            // Err[28]. The IP limit enable and mode each light a pair as well.
                            Common.g_Err_Func.g_Err_Func_Para.Err[27].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Para.Err[28].Set_Err_Message_Ene(true);
                            Ret = false;
                            tab_err[4] = true;
                        }

                        //IP制限
                        if (m_CommonData.etherData.IpLimit_Ene !=
                            m_Comp_CommonData.etherData.IpLimit_Ene)
                        {
                            Common.g_Err_Func.g_Err_Func_Para.Err[29].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Para.Err[30].Set_Err_Message_Ene(true);
                            Ret = false;
                            tab_err[4] = true;
                        }
                        if (m_CommonData.etherData.IpLimit_Mode !=
                        m_Comp_CommonData.etherData.IpLimit_Mode)
                        {
                            Common.g_Err_Func.g_Err_Func_Para.Err[31].Set_Err_Message_Ene(true);
                            Common.g_Err_Func.g_Err_Func_Para.Err[32].Set_Err_Message_Ene(true);
                            Ret = false;
                            tab_err[4] = true;
                        }


                        // The live mode picks the list: 0 compares IpLimit, and anything else
                        // compares IpScope. Each loop runs over the live list's Count, so the
                        // comparison list must be at least as long. Differences set
                        // Err_Message_Ene on each octet's own Ip1_Err to Ip4_Err directly, not
                        // through g_Err_Func_Para.
                        if (m_CommonData.etherData.IpLimit_Mode == 0)
                        {
                            for (int i = 0; i < m_CommonData.etherData.IpLimit.Count; i++)
                            {
                                if (m_CommonData.etherData.IpLimit[i].Ip1 !=
                                    m_Comp_CommonData.etherData.IpLimit[i].Ip1)
                                {
                                    m_CommonData.etherData.IpLimit[i].Ip1_Err.Err_Message_Ene = true;
                                    Ret = false;
                                    tab_err[4] = true;
                                }
                                if (m_CommonData.etherData.IpLimit[i].Ip2 !=
                                  m_Comp_CommonData.etherData.IpLimit[i].Ip2)
                                {
                                    m_CommonData.etherData.IpLimit[i].Ip2_Err.Err_Message_Ene = true;
                                    Ret = false;
                                    tab_err[4] = true;
                                }
                                if (m_CommonData.etherData.IpLimit[i].Ip3 !=
                                  m_Comp_CommonData.etherData.IpLimit[i].Ip3)
                                {
                                    m_CommonData.etherData.IpLimit[i].Ip3_Err.Err_Message_Ene = true;
                                    Ret = false;
                                    tab_err[4] = true;
                                }
                                if (m_CommonData.etherData.IpLimit[i].Ip4 !=
                                  m_Comp_CommonData.etherData.IpLimit[i].Ip4)
                                {
                                    m_CommonData.etherData.IpLimit[i].Ip4_Err.Err_Message_Ene = true;
                                    Ret = false;
                                    tab_err[4] = true;
                                }

                            }
                        }
                        else
                        {
                            // The scope list is checked with the same four-octet pattern as
                            // IpLimit. Only one of the two lists is compared per call.
                            for (int i = 0; i < m_CommonData.etherData.IpScope.Count; i++)
                            {
                                if (m_CommonData.etherData.IpScope[i].Ip1 !=
                                    m_Comp_CommonData.etherData.IpScope[i].Ip1)
                                {
                                    m_CommonData.etherData.IpScope[i].Ip1_Err.Err_Message_Ene = true;
                                    Ret = false;
                                    tab_err[4] = true;
                                }
                                if (m_CommonData.etherData.IpScope[i].Ip2 !=
                                  m_Comp_CommonData.etherData.IpScope[i].Ip2)
                                {
                                    m_CommonData.etherData.IpScope[i].Ip2_Err.Err_Message_Ene = true;
                                    Ret = false;
                                    tab_err[4] = true;
                                }
                                if (m_CommonData.etherData.IpScope[i].Ip3 !=
                                  m_Comp_CommonData.etherData.IpScope[i].Ip3)
                                {
                                    m_CommonData.etherData.IpScope[i].Ip3_Err.Err_Message_Ene = true;
                                    Ret = false;
                                    tab_err[4] = true;
                                }
                                if (m_CommonData.etherData.IpScope[i].Ip4 !=
                                  m_Comp_CommonData.etherData.IpScope[i].Ip4)
                                {
                                    m_CommonData.etherData.IpScope[i].Ip4_Err.Err_Message_Ene = true;
                                    Ret = false;
                                    tab_err[4] = true;
                                }

                            }
                        }
                    }

                }
            }


            //エラーの色を見つけ、赤色を表示する
            for (int i = 0; i < tab_err.Length; i++)
            {
                // Only true flags are copied, so a group flagged by an earlier call stays flagged
                // even when it now matches. Nothing here sets a Tab_err_color entry back to false.
                if (tab_err[i])
                {
                    m_CommonData.Tab_err_color[i] = true;

                }



            }
            // Returns true only when no enabled check found a difference. The per-field markers
            // set above tell where each difference is.
            return Ret;
        }

    }
}
