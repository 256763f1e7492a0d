/*
 * Moves one flag row to a new position when it is dragged, and shifts every row between the old
 * and new index one place toward the gap. The moved row's program data and memo are saved first.
 * The rows in between are then shifted, and every ON item of nType 3 and OFF item of nType 4 in
 * the outputs, the flag rows and the saved row is renumbered through FlagUp_Drag or FlagDown_Drag.
 * Each simulation set's check states are shifted the same way and its FLG selection entries are
 * rebuilt, then Function_Drop and log_checkSetting_Drop are told the direction. Finally the saved
 * row goes into index_after, the function panel is redrawn and undo_redo_setting runs.
 */
using Microsoft.Win32;
using WelvaVia.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Linq;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        #region ドロップだんだんかわってる

        /// <summary>
        /// ドラッグした時の変更
        /// </summary>
        /// <param name="index_befor">ドラッグ/Control押しながらコピーする前のインデックス</param>
        /// <param name="index_after">ドラッグ/Control押しながらコピーした後のインデックス</param>
        void DropChange_Pro(int index_befor, int index_after)
        {
            //① 変更する行のデータを一時退避
            ProgramData dataBak = CopyHelper.DeepCopy<ProgramData>(m_CommonData.programFlgData[index_befor]);
            // The memo is saved before the shift loop overwrites signalFLAG[index_befor], and is
            // written back to index_after at the end.
            string htmlText_bak = "";
            // index_befor must be a valid row of programFlgData, signalFLAG and every Data_FLG,
            // because the deep copy above reads it before anything is changed.
            htmlText_bak = m_CommonData.signalFLAG[index_befor].strMemo;

            // flg is an out value filled by FlagUp_Drag or FlagDown_Drag on each call. It is read
            // right after that call, before the next call overwrites it.
            bool flg = false; string tempname;

            // Moving up shifts rows index_after to index_befor - 1 down by one, walking from the
            // bottom so that each source row is read before it is overwritten.
            if (index_befor > index_after)
            { //上への入れ替え　上に移動（上矢印）

                //② FLGのメモの入れ替え
                for (int i = index_befor; i > index_after; i--)
                {
                    // The memo is copied only when it differs, so equal neighbours are left alone.
                    if (m_CommonData.signalFLAG[i - 1].strMemo != m_CommonData.signalFLAG[i].strMemo)
                    {
                        // With index_befor 5 and index_after 2, i takes 5, 4, 3, so the memos move
                        // 4→5, 3→4, 2→3. Row 2 gets the saved memo after both branches.
                        tempname = m_CommonData.signalFLAG[i - 1].strMemo;
                        m_CommonData.signalFLAG[i].strMemo = tempname;
                    }
                    //③ FLG(上から下へ行の位置を入れ替え)
                    //行に入っているデータが一緒でないときか、enableが変わっているときのみ更新する
                    if ((m_CommonData.programFlgData[i - 1].Enable != m_CommonData.programFlgData[i].Enable) ||
                        (!ProgramCompareCheck(m_CommonData.programFlgData[i - 1], m_CommonData.programFlgData[i])))
                    {
                        // A deep copy is taken so that row i does not share objects with row i -
                        // 1, which is overwritten in the next pass.
                        ProgramData dataBak1 = CopyHelper.DeepCopy<ProgramData>(m_CommonData.programFlgData[i - 1]);

                        // The row object at i is kept and filled from the copy by DataIn; the
                        // array slot itself is never reassigned.
                        DataIn(m_CommonData.programFlgData[i], dataBak1);

                        // The colour is cleared after DataIn here. In the downward branch it is
                        // cleared before DataIn.
                        m_CommonData.programFlgData[i].SelColorClear();
                    }
                }

                //④ 出力の列の設定
                for (int j = 0; j < Common.OUT_NUM; j++)
                {
                    // Only outputs that have an ON item of nType 3 or an OFF item of nType 4 are
                    // renumbered. Items of other types keep their nID.
                    if (m_CommonData.programOutData[j].selItemOnItem1.nType == 3 ||
                        m_CommonData.programOutData[j].selItemOnItem2.nType == 3 ||
                        m_CommonData.programOutData[j].selItemOffItem1.nType == 4 ||
                        m_CommonData.programOutData[j].selItemOffItem2.nType == 4)
                    {
                        //---------------------------
                        //1項
                        //---------------------------
                        //項Upにしたothersignalitemから現在の値を取得する
                        //  項Upにしたothersignalitemに入力される値は、現在の値から-1した値
                        m_CommonData.programOutData[j].selItemOnItem1 = signalitemIn_On(FlagUp_Drag(index_befor, index_after, m_CommonData.programOutData[j].selItemOnItem1, true, out flg));

                        // Only when FlagUp_Drag reports flg and returns index_befor + 1 is the
                        // reference moved to index_after. For example, dragging row 5 to row 2
                        // sends a matching reference to 2. The item is then passed through
                        // signalitemIn_On again so it matches the new nID.
                        if ((m_CommonData.programOutData[j].selItemOnItem1.nID == index_befor + 1) & flg == true)
                        {
                            m_CommonData.programOutData[j].selItemOnItem1.nID = index_after;
                            m_CommonData.programOutData[j].selItemOnItem1 = signalitemIn_On(m_CommonData.programOutData[j].selItemOnItem1);
                        }

                        //---------------------------
                        //2項
                        //---------------------------
                        m_CommonData.programOutData[j].selItemOnItem2 = signalitemIn_On(FlagUp_Drag(index_befor, index_after, m_CommonData.programOutData[j].selItemOnItem2, true, out flg));
                        // flg here comes from the FlagUp_Drag call on the line above, not from the
                        // first item. & on two bools gives the same result as && because neither
                        // operand has side effects.
                        if ((m_CommonData.programOutData[j].selItemOnItem2.nID == index_befor + 1) & flg == true)
                        {
                            m_CommonData.programOutData[j].selItemOnItem2.nID = index_after;
                            m_CommonData.programOutData[j].selItemOnItem2 = signalitemIn_On(m_CommonData.programOutData[j].selItemOnItem2);
                        }
                        //---------------------------
                        //3項
                        //---------------------------
                        m_CommonData.programOutData[j].selItemOffItem1 = signalitemIn_Off(FlagUp_Drag(index_befor, index_after, m_CommonData.programOutData[j].selItemOffItem1, false, out flg));
                        // The OFF items pass false to FlagUp_Drag and go through signalitemIn_Off,
                        // where the ON items pass true and use signalitemIn_On. The nID match test
                        // is the same.
                        if ((m_CommonData.programOutData[j].selItemOffItem1.nID == index_befor + 1) & flg == true)
                        {
                            m_CommonData.programOutData[j].selItemOffItem1.nID = index_after;
                            m_CommonData.programOutData[j].selItemOffItem1 = signalitemIn_Off(m_CommonData.programOutData[j].selItemOffItem1);
                        }
                        //---------------------------
                        //4項
                        //---------------------------
                        m_CommonData.programOutData[j].selItemOffItem2 = signalitemIn_Off(FlagUp_Drag(index_befor, index_after, m_CommonData.programOutData[j].selItemOffItem2, false, out flg));
                        // All four items are processed once any one of them passes the nType test,
                        // so items of other types in the same output also go through FlagUp_Drag
                        // and the signalitemIn helpers.
                        if ((m_CommonData.programOutData[j].selItemOffItem2.nID == index_befor + 1) & flg == true)
                        {
                            m_CommonData.programOutData[j].selItemOffItem2.nID = index_after;
                            m_CommonData.programOutData[j].selItemOffItem2 = signalitemIn_Off(m_CommonData.programOutData[j].selItemOffItem2);
                        }
                    }
                }

                //⑤ FLGに取り込む（上から入ってきた行以外、FLG_ver2の⑤の設定を行う）
                for (int j = 0; j < Common.FLG_NUM; j++)
                {
                    // The same renumbering as for outputs, applied to every flag row, including
                    // the rows that were just shifted.
                    if (m_CommonData.programFlgData[j].selItemOnItem1.nType == 3 ||
                        m_CommonData.programFlgData[j].selItemOnItem2.nType == 3 ||
                        m_CommonData.programFlgData[j].selItemOffItem1.nType == 4 ||
                        m_CommonData.programFlgData[j].selItemOffItem2.nType == 4)
                    {
                        //---------------------------
                        //1項
                        //---------------------------
                        //項Upにしたothersignalitemから現在の値を取得する
                        //  項Upにしたothersignalitemに入力される値は、現在の値から-1した値
                        m_CommonData.programFlgData[j].selItemOnItem1 = signalitemIn_On(FlagUp_Drag(index_befor, index_after, m_CommonData.programFlgData[j].selItemOnItem1, true, out flg));

                        // Rows index_after + 1 to index_befor already hold their shifted data
                        // here. Row index_after still holds its old content until dataBak is
                        // written into it after both branches, so that row's references are
                        // renumbered here too.
                        if ((m_CommonData.programFlgData[j].selItemOnItem1.nID == index_befor + 1) & flg == true)
                        {
                            m_CommonData.programFlgData[j].selItemOnItem1.nID = index_after;
                            m_CommonData.programFlgData[j].selItemOnItem1 = signalitemIn_On(m_CommonData.programFlgData[j].selItemOnItem1);
                        }

                        //---------------------------
                        //2項
                        //---------------------------
                        m_CommonData.programFlgData[j].selItemOnItem2 = signalitemIn_On(FlagUp_Drag(index_befor, index_after, m_CommonData.programFlgData[j].selItemOnItem2, true, out flg));
                        // Each item tests the flg left by its own FlagUp_Drag call, because every
                        // call overwrites it.
                        if ((m_CommonData.programFlgData[j].selItemOnItem2.nID == index_befor + 1) & flg == true)
                        {
                            m_CommonData.programFlgData[j].selItemOnItem2.nID = index_after;
                            m_CommonData.programFlgData[j].selItemOnItem2 = signalitemIn_On(m_CommonData.programFlgData[j].selItemOnItem2);
                        }
                        //---------------------------
                        //3項
                        //---------------------------
                        m_CommonData.programFlgData[j].selItemOffItem1 = signalitemIn_Off(FlagUp_Drag(index_befor, index_after, m_CommonData.programFlgData[j].selItemOffItem1, false, out flg));
                        // The OFF item of the flag row is renumbered with false and
                        // signalitemIn_Off, as in step ④.
                        if ((m_CommonData.programFlgData[j].selItemOffItem1.nID == index_befor + 1) & flg == true)
                        {
                            m_CommonData.programFlgData[j].selItemOffItem1.nID = index_after;
                            m_CommonData.programFlgData[j].selItemOffItem1 = signalitemIn_Off(m_CommonData.programFlgData[j].selItemOffItem1);
                        }
                        //---------------------------
                        //4項
                        //---------------------------
                        m_CommonData.programFlgData[j].selItemOffItem2 = signalitemIn_Off(FlagUp_Drag(index_befor, index_after, m_CommonData.programFlgData[j].selItemOffItem2, false, out flg));
                        if ((m_CommonData.programFlgData[j].selItemOffItem2.nID == index_befor + 1) & flg == true)
                        {
                            m_CommonData.programFlgData[j].selItemOffItem2.nID = index_after;
                            m_CommonData.programFlgData[j].selItemOffItem2 = signalitemIn_Off(m_CommonData.programFlgData[j].selItemOffItem2);
                        }
                    }
                }

                //⑥ ドラグした値を入れる
                if (dataBak.selItemOnItem1.nType == 3 ||
                    dataBak.selItemOnItem2.nType == 3 ||
                    dataBak.selItemOffItem1.nType == 4 ||
                    dataBak.selItemOffItem2.nType == 4)
                {
                    //---------------------------
                    //1項
                    //---------------------------
                    //項Upにしたothersignalitemから現在の値を取得する
                    //  項Upにしたothersignalitemに入力される値は、現在の値から-1した値
                    dataBak.selItemOnItem1 = signalitemIn_On(FlagUp_Drag(index_befor, index_after, dataBak.selItemOnItem1, true, out flg));

                    // dataBak sits outside programFlgData, so step ⑤ never reaches it. Its
                    // references are renumbered here, before it is written to index_after at the
                    // end.
                    if ((dataBak.selItemOnItem1.nID == index_befor + 1) & flg == true)
                    {
                        dataBak.selItemOnItem1.nID = index_after;
                        dataBak.selItemOnItem1 = signalitemIn_On(dataBak.selItemOnItem1);
                    }
                    //---------------------------
                    //2項
                    //---------------------------
                    dataBak.selItemOnItem2 = signalitemIn_On(FlagUp_Drag(index_befor, index_after, dataBak.selItemOnItem2, true, out flg));
                    // This is the same two-stage update as in steps ④ and ⑤: FlagUp_Drag first,
                    // then a move to index_after when it returns index_befor + 1 with flg set.
                    if ((dataBak.selItemOnItem2.nID == index_befor + 1) & flg == true)
                    {
                        dataBak.selItemOnItem2.nID = index_after;
                        dataBak.selItemOnItem2 = signalitemIn_On(dataBak.selItemOnItem2);
                    }
                    //---------------------------
                    //3項
                    //---------------------------
                    dataBak.selItemOffItem1 = signalitemIn_Off(FlagUp_Drag(index_befor, index_after, dataBak.selItemOffItem1, false, out flg));
                    if ((dataBak.selItemOffItem1.nID == index_befor + 1) & flg == true)
                    {
                        dataBak.selItemOffItem1.nID = index_after;
                        dataBak.selItemOffItem1 = signalitemIn_Off(dataBak.selItemOffItem1);
                    }
                    //---------------------------
                    //4項
                    //---------------------------
                    dataBak.selItemOffItem2 = signalitemIn_Off(FlagUp_Drag(index_befor, index_after, dataBak.selItemOffItem2, false, out flg));
                    if ((dataBak.selItemOffItem2.nID == index_befor + 1) & flg == true)
                    {
                        dataBak.selItemOffItem2.nID = index_after;
                        dataBak.selItemOffItem2 = signalitemIn_Off(dataBak.selItemOffItem2);
                    }
                }

                //⑦ シミュレーションの設定のFLG
                //   ①入れ替えたところにデータが入ってたらそれ使う
                //   ②シミュレーションの変更はまず行っていた状態に近づけるため上から入れ替える
                //   ③ドラグした値を入れる
                bool func_multi_select_row_Cbox1_Check_bak = false, func_multi_select_row_Rbtn1_Check_bak = false;
                // s is set anew for each checked row when the selection list is rebuilt.
                string s = ""; //シミュレーション記録用変数の変更準備
                               //①入れ替えたところにデータが入ってたらそれ使う
                for (int u = 0; u < Common.Multi_NUM; u++)
                {
                    // The dragged row's simulation check states are saved before the shift loop
                    // below overwrites Data_FLG[index_befor], then written to index_after once
                    // every row in between has moved down by one.
                    func_multi_select_row_Cbox1_Check_bak = Common.g_Func_Multi[u].Data_FLG[index_befor].Func_multi_select_row_Cbox1_Check;
                    func_multi_select_row_Rbtn1_Check_bak = Common.g_Func_Multi[u].Data_FLG[index_befor].Func_multi_select_row_Rbtn1_Check;
                    //②シミュレーションの変更はまず行っていた状態に近づけるため上から入れ替える
                    for (int j = index_befor; j > index_after; j--)
                    {
                        // States are copied only when row j - 1 differs from row j in either
                        // check, so a row equal to its upper neighbour is left as it is. Walking
                        // down from index_befor means row j - 1 is still unchanged when it is
                        // read.
                        if (Common.g_Func_Multi[u].Data_FLG[j - 1].Func_multi_select_row_Cbox1_Check != Common.g_Func_Multi[u].Data_FLG[j].Func_multi_select_row_Cbox1_Check ||
                            Common.g_Func_Multi[u].Data_FLG[j - 1].Func_multi_select_row_Rbtn1_Check != Common.g_Func_Multi[u].Data_FLG[j].Func_multi_select_row_Rbtn1_Check
                            )
                        {
                            // The two states of row j - 1 are gathered into a new Multi_select,
                            // then copied field by field into row j. Only row j's fields are
                            // assigned; the element is not replaced.
                            Multi_select multi_select_bak = new Multi_select
                            {
                                Func_multi_select_row_Cbox1_Check = Common.g_Func_Multi[u].Data_FLG[j - 1].Func_multi_select_row_Cbox1_Check,
                                Func_multi_select_row_Rbtn1_Check = Common.g_Func_Multi[u].Data_FLG[j - 1].Func_multi_select_row_Rbtn1_Check
                            };
                            // DeepCopy<bool> is applied to a bool value, so row j ends up with the
                            // same two states as row j - 1.
                            Common.g_Func_Multi[u].Data_FLG[j].Func_multi_select_row_Cbox1_Check = CopyHelper.DeepCopy<bool>(multi_select_bak.Func_multi_select_row_Cbox1_Check);
                            Common.g_Func_Multi[u].Data_FLG[j].Func_multi_select_row_Rbtn1_Check = CopyHelper.DeepCopy<bool>(multi_select_bak.Func_multi_select_row_Rbtn1_Check);
                        }
                    }
                    //③ドラグした値を入れる
                    Common.g_Func_Multi[u].Data_FLG[index_after].Func_multi_select_row_Cbox1_Check = func_multi_select_row_Cbox1_Check_bak;
                    Common.g_Func_Multi[u].Data_FLG[index_after].Func_multi_select_row_Rbtn1_Check = func_multi_select_row_Rbtn1_Check_bak;

                    // Count is read again on every pass, so the loop bound shrinks as entries are
                    // removed. An empty list goes straight to the rebuild.
                    for (int j = 0; j < Common.g_Func_Multi[u].Data_Select_lst.Count; j++)
                    {
                        // Every selection entry whose signal name contains "FLG" is dropped and
                        // then rebuilt from Data_FLG, so the list follows the new row order
                        // instead of being renumbered entry by entry.
                        if (Common.g_Func_Multi[u].Data_Select_lst[j].signalitem.strName.Contains("FLG"))
                        {
                            // The match on the signal name is case-sensitive. Entries without
                            // "FLG" keep their place and their order.
                            Common.g_Func_Multi[u].Data_Select_lst.Remove(Common.g_Func_Multi[u].Data_Select_lst[j]);
                            // Remove shifts the later entries left by one, so j is stepped back to
                            // recheck the same position; without this, an entry right after a
                            // removed one would be skipped.
                            j--;
                        }
                    }

                    // Every row with Cbox1 checked gets a fresh entry carrying the already moved
                    // signalFLAG item and its new row number in Tag_Num.
                    for (int j = 0; j < Common.FLG_NUM; j++)
                    {
                        // Rebuilt entries are appended in row order from 0 to FLG_NUM - 1, after
                        // the entries that were kept. For example, if rows 1 and 4 are checked
                        // after the move, two entries are added, with Tag_Num 1 and then 4.
                        if (Common.g_Func_Multi[u].Data_FLG[j].Func_multi_select_row_Cbox1_Check)
                        {
                            // The ON/OFF text comes from each rebuilt row's own radio state,
                            // after the shift above.
                            if (Common.g_Func_Multi[u].Data_FLG[j].Func_multi_select_row_Rbtn1_Check)
                            {
                                s = "ON";
                            }
                            else
                            {
                                s = "OFF";
                            }

                            // Each entry takes signalFLAG[j], whose memo was already shifted in
                            // step ②, and Tag_Kind 2. Tag_Num is the row index after the move, not
                            // before it.
                            multi_selected_lst_class multi_selected_data_tmp = new multi_selected_lst_class
                            {
                                //signalitemの更新
                                signalitem = m_CommonData.signalFLAG[j],
                                //有効信号のオンオフを更新
                                Func_multi_selected_data_ONOFF = s,
                                Tag_Kind = 2,
                                Tag_Num = j,
                            };

                            Common.g_Func_Multi[u].Data_Select_lst.Add(multi_selected_data_tmp);
                        }
                    }
                }


                // The last argument tells Function_Drop and log_checkSetting_Drop that this is an
                // upward move. The downward branch passes false.
                Function_Drop(index_befor, index_after, true);
                // Both are called only after every piece of data for this direction has been
                // updated, Function_Drop first, with the two indices passed unchanged.
                log_checkSetting_Drop(index_befor, index_after, true);
            }
            else //下への入れ替え　下に移動（下矢印）
            {
                //② FLGのメモの入れ替え
                for (int i = index_befor; i < index_after; i++)
                {
                    // Walking up from index_befor means row i + 1 is still unchanged when it is
                    // read. Dragging row 2 to row 5 moves the memos 3→2, 4→3, 5→4, and row 5 gets
                    // the saved memo afterwards.
                    if (m_CommonData.signalFLAG[i + 1].strMemo != m_CommonData.signalFLAG[i].strMemo)
                    {
                        tempname = m_CommonData.signalFLAG[i + 1].strMemo;
                        m_CommonData.signalFLAG[i].strMemo = tempname;
                    }

                    //③ FLG(下から上へ行の位置を入れ替え)
                    //行に入っているデータが一緒でないときか、enableが変わっているときのみ更新する
                    if ((m_CommonData.programFlgData[i + 1].Enable != m_CommonData.programFlgData[i].Enable) ||
                        (!ProgramCompareCheck(m_CommonData.programFlgData[i + 1], m_CommonData.programFlgData[i])))
                    {
                        // A deep copy is taken so that row i does not share objects with row i +
                        // 1, which is overwritten in the next pass.
                        ProgramData dataBak1 = CopyHelper.DeepCopy<ProgramData>(m_CommonData.programFlgData[i + 1]);
                        m_CommonData.programFlgData[i].SelColorClear();
                        // Row i keeps its object and is filled from the deep copy of row i + 1. A
                        // row that already matches its lower neighbour, with the same Enable, is
                        // skipped.
                        DataIn(m_CommonData.programFlgData[i], dataBak1);
                    }

                }

                //④ 出力の列の設定
                for (int j = 0; j < Common.OUT_NUM; j++)
                {
                    // The downward branch uses the same nType test as the upward one, so an output
                    // with none of these item types is not touched.
                    if (m_CommonData.programOutData[j].selItemOnItem1.nType == 3 ||
                        m_CommonData.programOutData[j].selItemOnItem2.nType == 3 ||
                        m_CommonData.programOutData[j].selItemOffItem1.nType == 4 ||
                        m_CommonData.programOutData[j].selItemOffItem2.nType == 4)
                    {
                        //---------------------------
                        //1項
                        //---------------------------
                        m_CommonData.programOutData[j].selItemOnItem1 = signalitemIn_On(FlagDown_Drag(index_befor, index_after, m_CommonData.programOutData[j].selItemOnItem1, true, out flg));

                        // The mirror of the upward case. Only when FlagDown_Drag reports flg and
                        // returns index_befor - 1 is the reference moved to index_after. For
                        // example, dragging row 2 to row 5 sends a matching reference to 5.
                        if ((m_CommonData.programOutData[j].selItemOnItem1.nID == index_befor - 1) & flg == true)
                        {
                            m_CommonData.programOutData[j].selItemOnItem1.nID = index_after;
                            m_CommonData.programOutData[j].selItemOnItem1 = signalitemIn_On(m_CommonData.programOutData[j].selItemOnItem1);
                        }

                        //---------------------------
                        //2項
                        //---------------------------
                        m_CommonData.programOutData[j].selItemOnItem2 = signalitemIn_On(FlagDown_Drag(index_befor, index_after, m_CommonData.programOutData[j].selItemOnItem2, true, out flg));
                        // As above, each item reads the flg set by its own FlagDown_Drag call. The
                        // expected nID is index_befor - 1 instead of index_befor + 1.
                        if ((m_CommonData.programOutData[j].selItemOnItem2.nID == index_befor - 1) & flg == true)
                        {
                            m_CommonData.programOutData[j].selItemOnItem2.nID = index_after;
                            m_CommonData.programOutData[j].selItemOnItem2 = signalitemIn_On(m_CommonData.programOutData[j].selItemOnItem2);
                        }
                        //---------------------------
                        //3項
                        //---------------------------
                        m_CommonData.programOutData[j].selItemOffItem1 = signalitemIn_Off(FlagDown_Drag(index_befor, index_after, m_CommonData.programOutData[j].selItemOffItem1, false, out flg));
                        // OFF items pass false to FlagDown_Drag and go through signalitemIn_Off.
                        if ((m_CommonData.programOutData[j].selItemOffItem1.nID == index_befor - 1) & flg == true)
                        {
                            m_CommonData.programOutData[j].selItemOffItem1.nID = index_after;
                            m_CommonData.programOutData[j].selItemOffItem1 = signalitemIn_Off(m_CommonData.programOutData[j].selItemOffItem1);
                        }
                        //---------------------------
                        //4項
                        //---------------------------
                        m_CommonData.programOutData[j].selItemOffItem2 = signalitemIn_Off(FlagDown_Drag(index_befor, index_after, m_CommonData.programOutData[j].selItemOffItem2, false, out flg));
                        if ((m_CommonData.programOutData[j].selItemOffItem2.nID == index_befor - 1) & flg == true)
                        {
                            m_CommonData.programOutData[j].selItemOffItem2.nID = index_after;
                            m_CommonData.programOutData[j].selItemOffItem2 = signalitemIn_Off(m_CommonData.programOutData[j].selItemOffItem2);
                        }

                    }
                }

                //⑤ FLGに取り込む
                for (int j = 0; j < Common.FLG_NUM; j++)
                {
                    // Rows index_befor to index_after - 1 already hold the shifted data. Row
                    // index_after still holds its old content, which was copied to index_after -
                    // 1, and is replaced by dataBak after both branches.
                    if (m_CommonData.programFlgData[j].selItemOnItem1.nType == 3 ||
                        m_CommonData.programFlgData[j].selItemOnItem2.nType == 3 ||
                        m_CommonData.programFlgData[j].selItemOffItem1.nType == 4 ||
                        m_CommonData.programFlgData[j].selItemOffItem2.nType == 4)
                    {
                        //---------------------------
                        //1項
                        //---------------------------
                        m_CommonData.programFlgData[j].selItemOnItem1 = signalitemIn_On(FlagDown_Drag(index_befor, index_after, m_CommonData.programFlgData[j].selItemOnItem1, true, out flg));

                        if ((m_CommonData.programFlgData[j].selItemOnItem1.nID == index_befor - 1) & flg == true)
                        {
                            m_CommonData.programFlgData[j].selItemOnItem1.nID = index_after;
                            m_CommonData.programFlgData[j].selItemOnItem1 = signalitemIn_On(m_CommonData.programFlgData[j].selItemOnItem1);
                        }

                        //---------------------------
                        //2項
                        //---------------------------
                        m_CommonData.programFlgData[j].selItemOnItem2 = signalitemIn_On(FlagDown_Drag(index_befor, index_after, m_CommonData.programFlgData[j].selItemOnItem2, true, out flg));
                        if ((m_CommonData.programFlgData[j].selItemOnItem2.nID == index_befor - 1) & flg == true)
                        {
                            m_CommonData.programFlgData[j].selItemOnItem2.nID = index_after;
                            m_CommonData.programFlgData[j].selItemOnItem2 = signalitemIn_On(m_CommonData.programFlgData[j].selItemOnItem2);
                        }
                        //---------------------------
                        //3項
                        //---------------------------
                        m_CommonData.programFlgData[j].selItemOffItem1 = signalitemIn_Off(FlagDown_Drag(index_befor, index_after, m_CommonData.programFlgData[j].selItemOffItem1, false, out flg));
                        if ((m_CommonData.programFlgData[j].selItemOffItem1.nID == index_befor - 1) & flg == true)
                        {
                            m_CommonData.programFlgData[j].selItemOffItem1.nID = index_after;
                            m_CommonData.programFlgData[j].selItemOffItem1 = signalitemIn_Off(m_CommonData.programFlgData[j].selItemOffItem1);
                        }
                        //---------------------------
                        //4項
                        //---------------------------
                        m_CommonData.programFlgData[j].selItemOffItem2 = signalitemIn_Off(FlagDown_Drag(index_befor, index_after, m_CommonData.programFlgData[j].selItemOffItem2, false, out flg));
                        if ((m_CommonData.programFlgData[j].selItemOffItem2.nID == index_befor - 1) & flg == true)
                        {
                            m_CommonData.programFlgData[j].selItemOffItem2.nID = index_after;
                            m_CommonData.programFlgData[j].selItemOffItem2 = signalitemIn_Off(m_CommonData.programFlgData[j].selItemOffItem2);
                        }


                    }
                }

                //⑥ ドラグした値を入れる
                if (dataBak.selItemOnItem1.nType == 3 ||
                    dataBak.selItemOnItem2.nType == 3 ||
                    dataBak.selItemOffItem1.nType == 4 ||
                    dataBak.selItemOffItem2.nType == 4)
                {
                    //---------------------------
                    //1項
                    //---------------------------
                    dataBak.selItemOnItem1 = signalitemIn_On(FlagDown_Drag(index_befor, index_after, dataBak.selItemOnItem1, true, out flg));
                    // This is the same renumbering of the saved row as in the upward step ⑥, using
                    // FlagDown_Drag and index_befor - 1.
                    if ((dataBak.selItemOnItem1.nID == index_befor - 1) & flg == true)
                    {
                        dataBak.selItemOnItem1.nID = index_after;
                        dataBak.selItemOnItem1 = signalitemIn_On(dataBak.selItemOnItem1);
                    }
                    //---------------------------
                    //2項
                    //---------------------------
                    dataBak.selItemOnItem2 = signalitemIn_On(FlagDown_Drag(index_befor, index_after, dataBak.selItemOnItem2, true, out flg));
                    if ((dataBak.selItemOnItem2.nID == index_befor - 1) & flg == true)
                    {
                        dataBak.selItemOnItem2.nID = index_after;
                        dataBak.selItemOnItem2 = signalitemIn_On(dataBak.selItemOnItem2);
                    }
                    //---------------------------
                    //3項
                    //---------------------------
                    dataBak.selItemOffItem1 = signalitemIn_Off(FlagDown_Drag(index_befor, index_after, dataBak.selItemOffItem1, false, out flg));
                    if ((dataBak.selItemOffItem1.nID == index_befor - 1) & flg == true)
                    {
                        dataBak.selItemOffItem1.nID = index_after;
                        dataBak.selItemOffItem1 = signalitemIn_Off(dataBak.selItemOffItem1);
                    }
                    //---------------------------
                    //4項
                    //---------------------------
                    dataBak.selItemOffItem2 = signalitemIn_Off(FlagDown_Drag(index_befor, index_after, dataBak.selItemOffItem2, false, out flg));
                    if ((dataBak.selItemOffItem2.nID == index_befor - 1) & flg == true)
                    {
                        dataBak.selItemOffItem2.nID = index_after;
                        dataBak.selItemOffItem2 = signalitemIn_Off(dataBak.selItemOffItem2);
                    }
                }

                //⑦ シミュレーションの設定のFLG
                //   ①入れ替えたところにデータが入ってたらそれ使う
                //   ②シミュレーションの変更はまず行っていた状態に近づけるため上から入れ替える
                //   ③ドラグした値を入れる
                bool func_multi_select_row_Cbox1_Check_bak = false, func_multi_select_row_Rbtn1_Check_bak = false;
                string s = ""; //シミュレーション記録用変数の変更準備
                               //①入れ替えたところにデータが入ってたらそれ使う
                for (int u = 0; u < Common.Multi_NUM; u++)
                {
                    // The dragged row's check states are saved before row index_befor is
                    // overwritten by the loop below.
                    func_multi_select_row_Cbox1_Check_bak = Common.g_Func_Multi[u].Data_FLG[index_befor].Func_multi_select_row_Cbox1_Check;
                    func_multi_select_row_Rbtn1_Check_bak = Common.g_Func_Multi[u].Data_FLG[index_befor].Func_multi_select_row_Rbtn1_Check;
                    //②シミュレーションの変更はまず行っていた状態に近づけるため上から入れ替える
                    for (int j = index_befor; j < index_after; j++)
                    {
                        // Walking from index_befor up to index_after - 1 means row j + 1 is still
                        // unchanged when it is read, so each row takes its lower neighbour's
                        // states. For example, dragging row 2 to row 5 moves the states 3→2, 4→3,
                        // 5→4 before row 5 gets the saved ones.
                        if (Common.g_Func_Multi[u].Data_FLG[j + 1].Func_multi_select_row_Cbox1_Check != Common.g_Func_Multi[u].Data_FLG[j].Func_multi_select_row_Cbox1_Check ||
                            Common.g_Func_Multi[u].Data_FLG[j + 1].Func_multi_select_row_Rbtn1_Check != Common.g_Func_Multi[u].Data_FLG[j].Func_multi_select_row_Rbtn1_Check
                            )
                        {
                            // Unlike the upward branch, the states are copied straight across
                            // without a temporary Multi_select.
                            Common.g_Func_Multi[u].Data_FLG[j].Func_multi_select_row_Cbox1_Check = Common.g_Func_Multi[u].Data_FLG[j + 1].Func_multi_select_row_Cbox1_Check;
                            Common.g_Func_Multi[u].Data_FLG[j].Func_multi_select_row_Rbtn1_Check = Common.g_Func_Multi[u].Data_FLG[j + 1].Func_multi_select_row_Rbtn1_Check;
                        }
                    }
                    //③ドラグした値を入れる
                    Common.g_Func_Multi[u].Data_FLG[index_after].Func_multi_select_row_Cbox1_Check = func_multi_select_row_Cbox1_Check_bak;
                    // This runs after the shift loop, so the saved states are not overwritten.
                    // When index_befor equals index_after, the loop runs zero times and the row
                    // gets its own states back.
                    Common.g_Func_Multi[u].Data_FLG[index_after].Func_multi_select_row_Rbtn1_Check = func_multi_select_row_Rbtn1_Check_bak;



                    // As in the upward branch, FLG entries are removed and rebuilt from the
                    // reordered Data_FLG. The j-- keeps the index on the entry that moved into the
                    // removed slot.
                    for (int j = 0; j < Common.g_Func_Multi[u].Data_Select_lst.Count; j++)
                    {
                        if (Common.g_Func_Multi[u].Data_Select_lst[j].signalitem.strName.Contains("FLG"))
                        {
                            Common.g_Func_Multi[u].Data_Select_lst.Remove(Common.g_Func_Multi[u].Data_Select_lst[j]);
                            j--;
                        }
                    }

                    // One new entry is added for each row with Cbox1 checked, at the end of the
                    // list and in row order.
                    for (int j = 0; j < Common.FLG_NUM; j++)
                    {
                        if (Common.g_Func_Multi[u].Data_FLG[j].Func_multi_select_row_Cbox1_Check)
                        {
                            if (Common.g_Func_Multi[u].Data_FLG[j].Func_multi_select_row_Rbtn1_Check)
                            {
                                s = "ON";
                            }
                            else
                            {
                                s = "OFF";
                            }

                            // The entry is built the same way as in the upward branch, so both
                            // directions leave the list in the same form.
                            multi_selected_lst_class multi_selected_data_tmp = new multi_selected_lst_class
                            {
                                //signalitemの更新
                                signalitem = m_CommonData.signalFLAG[j],
                                //有効信号のオンオフを更新
                                Func_multi_selected_data_ONOFF = s,
                                Tag_Kind = 2,
                                Tag_Num = j,
                            };

                            Common.g_Func_Multi[u].Data_Select_lst.Add(multi_selected_data_tmp);
                        }
                    }

                }

                // false marks a downward move. A call with index_befor equal to index_after also
                // ends up here.
                Function_Drop(index_befor, index_after, false);
                // In both branches the log step comes after Function_Drop.
                log_checkSetting_Drop(index_befor, index_after, false);
            }

            //選択行と変更行が同じ場所に戻るとき項目がおかしくなるため、以下の変更を行う
            //⑦③4 変更を行った行
            m_CommonData.signalFLAG[index_after].strMemo = htmlText_bak;
            // The colour is cleared before DataIn, so the moved row appears unselected in its new
            // place.
            m_CommonData.programFlgData[index_after].SelColorClear();
            // dataBak now holds references renumbered in step ⑥, so the moved row points at the
            // new positions of the rows it uses.
            DataIn(m_CommonData.programFlgData[index_after], dataBak);
            //機能パネルの表示を更新する
            if (FunctionPanel.Children.Count != 0)
            {
                ((Main_Function)FunctionPanel.Children[0]).Disp_Chenge();
            }

            //15.   Undo/Redoに関する変更
            //①行を変更したらRedo変数を初期化する
            undo_redo_setting();
        }
        #endregion
    }
}
