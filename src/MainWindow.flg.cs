/*
 * Deletes one row from the list of flags and keeps every reference to later flags pointing at the
 * same logic after the rows move up. MenuItem_Delete_Click finds the target row and asks
 * InsertDeleteCheck whether the row is empty and unused; that check shows a message box and
 * refuses at its first hit. On success, the rows below shift up one place and FlagDown renumbers
 * flag references in output and flag programs, which signalitemIn_On and signalitemIn_Off then
 * turn back into display items. The last row is reset, and log_checkSetting_InsertDelete moves log
 * search items, log selections and free-text tags. FlagUp and the two drag variants apply the same
 * renumbering for insertion and for moving a row. All of this works on the shared m_CommonData and
 * the static arrays on Common.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Shell;
using WelvaVia.UserControls;
using Microsoft.Win32;
using System.Runtime.Remoting.Messaging;
using System.Windows.Threading;

namespace WelvaVia
{
    public partial class MainWindow : Window
    {

        /// <summary>
        /// ロジック挿入削除後のチェック設定
        /// </summary>
        /// <param name="flg_num"></param>
        /// <param name="bIns"></param>
        /// <returns></returns>
        public Boolean log_checkSetting_InsertDelete(Int32 flg_num, Boolean bIns)
        {
            // Becomes true only when one of the two log search ON items was renumbered; the
            // selection shift in ② and the free-text updates in ③ never set it, so a caller cannot
            // tell from the result that those moved.
            Boolean bChangeF = false;
            // The same offset is added to every reference beyond the row. Inserting at flag index
            // 5 turns a reference to index 8 into 9, and deleting there turns it into 7.
            Int32 nAdd = 0;
            //挿入なら1、削除なら-1
            if (bIns == true)
            {
                nAdd = 1;
            }
            else
            {
                nAdd = -1;
            }

            //①ロジ>検索条件
            //>挿入　or 削除により移動する

            //ON条件
            if (m_CommonData.logOutProgram.selItemOnItem1.nType == 3 && m_CommonData.logOutProgram.selItemOnItem1.nID > flg_num)
            {
                // nType 3 marks a flag reference with a 0-based nID, and only ids strictly greater
                // than flg_num move. Deleting index 4 turns id 6 into 5, and signalitem is then
                // reloaded from signalFLAG[5] so the shown name follows the row that now sits
                // there.
                m_CommonData.logOutProgram.selItemOnItem1.nID += nAdd;
                //シグナル項目の取得
                m_CommonData.logOutProgram.selItemOnItem1.signalitem = m_CommonData.signalFLAG[m_CommonData.logOutProgram.selItemOnItem1.nID];
                // bChangeF is set only here and for the second ON item below.
                bChangeF = true;
            }
            if (m_CommonData.logOutProgram.selItemOnItem2.nType == 3 && m_CommonData.logOutProgram.selItemOnItem2.nID > flg_num)
            {
                // This gets the same rule as ON item 1, handled separately because the log search
                // holds exactly these two ON slots.
                m_CommonData.logOutProgram.selItemOnItem2.nID += nAdd;
                //シグナル項目の取得
                m_CommonData.logOutProgram.selItemOnItem2.signalitem = m_CommonData.signalFLAG[m_CommonData.logOutProgram.selItemOnItem2.nID];
                bChangeF = true;
            }

            //②　選択（ロジ出力設定　＞　選択の対象はどちらも255固定なのでしない
            //　挿入・削除によって移動する　＞　挿入なら255以外すべてにNoを足し、255は０にする　＞移動元がTureだった場合”False"にする
            //挿入なら、
            if (bIns == true)
            {
                //対象箇所(flgNo)より下のチェックと移動
                for (Int32 i = Common.FLG_NUM - 1; i >= flg_num + 1; i--)
                {
                    // Copying runs from the bottom up so each row reads its upper neighbour before
                    // that neighbour is overwritten. With 256 flags and an insert at 10, row 255
                    // takes 254's value, and so on down to row 11 taking 10's. Row 10 keeps its
                    // old flag, and the old value of row 255 is lost.
                    m_CommonData.logOutSettingData.signalFLAG[i].Selected = CopyHelper.DeepCopy(m_CommonData.logOutSettingData.signalFLAG[i - 1].Selected);
                }
            }
            else
            {
                //対象箇所(flgNo)より下のチェックと移動
                for (Int32 i = flg_num; i < Common.FLG_NUM - 1; i++)
                {
                    // Copying runs from the top down so each row reads row i + 1 before that row
                    // changes. Deleting at 3 gives rows 3..254 the values of 4..255, and row 255
                    // keeps its own value because this loop does not clear it.
                    m_CommonData.logOutSettingData.signalFLAG[i].Selected = CopyHelper.DeepCopy(m_CommonData.logOutSettingData.signalFLAG[i + 1].Selected);
                }
            }

            //③自由テキスト>プロパティ
            //条件データ=flag>挿入　or 削除により移動する
            // Free-text tags number flags from 1, so only those above the deleted flag (flg_num + 1)
            // move, as the log search condition above.

            for (Int32 i = 0; i < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
            {
                //条件データ
                if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind == 3 && m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num > flg_num + 1)
                {
                    // Tag_Num is 1-based here. Deleting index 4 (Tag_Num 5) moves a Tag_Num of 7
                    // to 6. signalitem is rebuilt by SignalItem_Convert from the kind and the new
                    // number, and Signal takes its strName, so the displayed text matches the new
                    // flag.
                    m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num += nAdd;
                    //シグナル項目の取得
                    m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(
                                m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind, m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num);
                    //テキスト更新
                    m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Signal = m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.signalitem.strName;
                }
                //メモデータ
                if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind == 3 && m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num > flg_num + 1)
                {
                    // Memo tags are renumbered in every block here. InsertDeleteCheck, by
                    // contrast, only looks at memo tags in blocks from FREETEXT_PRO_NUM upward.
                    m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num += nAdd;
                    //シグナル項目の取得
                    m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(
                                m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind, m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num);
                    //テキスト更新
                    m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Signal = m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.signalitem.strName;
                }
            }
            // The caller in this file ignores the result.
            return bChangeF;
        }

        /// <summary>
        /// FLG削除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void MenuItem_Delete_Click(object sender, RoutedEventArgs e)
        {
            // A null sender returns before undo_redo_setting, unlike every other path through this
            // handler.
            if (sender == null)
            {
                return;
            }

            CustomInputBox sel_f2;
            // The handler takes either the CustomInputBox itself or a MenuItem whose
            // CommandParameter holds the box. The type is matched by its simple name string. A
            // CommandParameter of any other type throws InvalidCastException on the cast below.
            if (sender.GetType().Name == "CustomInputBox")
            {
                sel_f2 = (CustomInputBox)sender;
            }
            else
            {
                sel_f2 = (CustomInputBox)((MenuItem)sender).CommandParameter;
            }

            // When the event carried no box, the list's current selection is used. With nothing
            // selected the handler returns without touching undo_redo_setting.
            if (sel_f2 == null & sel_f2 == null)
            {
                sel_f2 = (CustomInputBox)this.lstFlg.SelectedItem;
                if (sel_f2 == null)
                {
                    return;
                }
            }

            // nIndex is the 0-based row index and is used both for the check and for every shift
            // below.
            int num = sel_f2.nIndex;
            // When the check refuses, nothing moves, but undo_redo_setting still runs at the end.
            if (InsertDeleteCheck(num, false) == true)
            {
                if (sel_f2.nIndex < Common.FLG_NUM)
                {
                    //指定された項目番号から下の項目を上に１つ移動する
                    for (int nj = sel_f2.nIndex; nj < Common.FLG_NUM - 1; nj++)
                    {
                        // Each row nj takes row nj + 1's program data through DataIn, which
                        // overwrites the fields of the existing object in place rather than
                        // replacing it. The colour is cleared first, and the memo text moves with
                        // the row. Deleting row 3 of 256 fills rows 3..254 from 4..255.
                        ProgramData m_AfterData = CopyHelper.DeepCopy(m_CommonData.programFlgData[nj + 1]);
                        m_CommonData.programFlgData[nj].SelColorClear();
                        DataIn(m_CommonData.programFlgData[nj], m_AfterData);
                        string templ_strMemo = m_CommonData.signalFLAG[nj + 1].strMemo;
                        m_CommonData.signalFLAG[nj].strMemo = templ_strMemo;
                    }
                }
                // Every output program's four item slots go through FlagDown, with On true for the
                // ON slots and false for the OFF slots. signalitemIn_On and signalitemIn_Off then
                // rebuild each signalitem so names follow the new ids. FlagDown also lowers an id
                // equal to the deleted row, but InsertDeleteCheck has already refused any slot
                // that names it.
                for (int ni = 0; ni < Common.OUT_NUM; ni++)
                {
                    m_CommonData.programOutData[ni].selItemOnItem1 = signalitemIn_On(FlagDown(sel_f2.nIndex, m_CommonData.programOutData[ni].selItemOnItem1, true));
                    m_CommonData.programOutData[ni].selItemOnItem2 = signalitemIn_On(FlagDown(sel_f2.nIndex, m_CommonData.programOutData[ni].selItemOnItem2, true));
                    m_CommonData.programOutData[ni].selItemOffItem1 = signalitemIn_Off(FlagDown(sel_f2.nIndex, m_CommonData.programOutData[ni].selItemOffItem1, false));
                    m_CommonData.programOutData[ni].selItemOffItem2 = signalitemIn_Off(FlagDown(sel_f2.nIndex, m_CommonData.programOutData[ni].selItemOffItem2, false));
                }
                // This runs after the row shift, so the references held by the rows that just
                // moved are renumbered as well.
                for (int ni = 0; ni < Common.FLG_NUM; ni++)
                {
                    m_CommonData.programFlgData[ni].selItemOnItem1 = signalitemIn_On(FlagDown(sel_f2.nIndex, m_CommonData.programFlgData[ni].selItemOnItem1, true));
                    m_CommonData.programFlgData[ni].selItemOnItem2 = signalitemIn_On(FlagDown(sel_f2.nIndex, m_CommonData.programFlgData[ni].selItemOnItem2, true));
                    m_CommonData.programFlgData[ni].selItemOffItem1 = signalitemIn_Off(FlagDown(sel_f2.nIndex, m_CommonData.programFlgData[ni].selItemOffItem1, false));
                    m_CommonData.programFlgData[ni].selItemOffItem2 = signalitemIn_Off(FlagDown(sel_f2.nIndex, m_CommonData.programFlgData[ni].selItemOffItem2, false));
                }
                //マルチ選択の修正
                for (int ni = 0; ni < Common.Multi_NUM; ni++)
                {
                    //現在位置より後ろのマルチ選択を前にずらす
                    for (int nj = sel_f2.nIndex; nj < Common.FLG_NUM - 1; nj++)
                    {
                        // For each multi, the checkbox and radio state of every row below the
                        // deleted one moves up one row, in the same top-down order as the program
                        // rows.
                        Multi_select Multi_save = Common.g_Func_Multi[ni].Data_FLG[nj + 1];
                        Common.g_Func_Multi[ni].Data_FLG[nj].Func_multi_select_row_Cbox1_Check = CopyHelper.DeepCopy(Multi_save.Func_multi_select_row_Cbox1_Check);
                        Common.g_Func_Multi[ni].Data_FLG[nj].Func_multi_select_row_Rbtn1_Check = CopyHelper.DeepCopy(Multi_save.Func_multi_select_row_Rbtn1_Check);
                    }
                    //最後の行のクリア
                    m_CommonData.signalFLAG[Common.FLG_NUM - 1].strMemo = "";
                    // The vacated last row of each multi is reset to unchecked with its radio
                    // button set.
                    Common.g_Func_Multi[ni].Data_FLG[Common.FLG_NUM - 1].Func_multi_select_row_Cbox1_Check = false;
                    Common.g_Func_Multi[ni].Data_FLG[Common.FLG_NUM - 1].Func_multi_select_row_Rbtn1_Check = true;
                }

                // The last flag row becomes blank: empty memo, cleared colour, and every field
                // DataIn copies taken from a fresh newProgramData().
                m_CommonData.signalFLAG[Common.FLG_NUM - 1].strMemo = "";
                m_CommonData.programFlgData[Common.FLG_NUM - 1].SelColorClear();
                DataIn(m_CommonData.programFlgData[Common.FLG_NUM - 1], newProgramData());
                // The deleted row index is passed with false, meaning deletion, in the same way as
                // to log_checkSetting_InsertDelete below.
                Function_InsertDelete(sel_f2.nIndex, false);
				
                //①ロジ＞検索条件　②選択　③自由テキスト　を該当行の削除に合わせて変更してもらう関数を追加
                log_checkSetting_InsertDelete(sel_f2.nIndex, false);

                // The cast below assumes the first child of FunctionPanel is a Main_Function. Its
                // multi list and display are redrawn so they show the shifted rows.
                if (FunctionPanel.Children.Count != 0) //Mainのメニュー1が無い時とかのエラー防止
                {
                    UserControls.Main_Function UC = (UserControls.Main_Function)FunctionPanel.Children[0];
                    UC.Mulchi_lst_Disp();
                    UC.Disp_Chenge();
                }
            }
            // This runs whether or not the deletion went ahead.
            undo_redo_setting();
        }
        /// <summary>
        /// 挿入時のチェック→挿入箇所から後の修正（FlagNUMまで全てに＋１）
        /// </summary>
        /// <param name="nflgNo"></param>
        /// <param name="signalItem"></param>
        /// <param name="On"></param>
        /// <returns></returns>
        private SelectedItem FlagUp(int nflgNo, SelectedItem signalItem, Boolean On)
        {
            // FlagFilter decides whether the item names a flag. That is type 3 in an ON slot and
            // type 4 in an OFF slot, which are the codes signalitemIn_On and signalitemIn_Off map
            // to signalFLAG.
            SelectedItem signalItem_Af = signalItem;
            Boolean FlagFilter = false;
            if (On == true)
            {
                //onラジオボタンの場合
                if (signalItem.nType == 3)
                {
                    FlagFilter = true;
                }
            }
            else
            {
                //offラジオボタンの場合
                if (signalItem.nType == 4)
                {
                    FlagFilter = true;
                }
            }
            if (FlagFilter == true)
            {
                // Unlike log_checkSetting_InsertDelete, the range includes nflgNo itself.
                // Inserting at 5 moves id 5 to 6 and id 9 to 10, while ids below 5 and ids of
                // FLG_NUM or more stay as they are.
                if (nflgNo <= signalItem.nID && signalItem.nID < Common.FLG_NUM)
                {
                    Int32 nID = signalItem.nID + 1;
                    signalItem_Af.nID = nID;
                }
            }
            // Only nID changes. signalitem is left for the caller to rebuild with signalitemIn_On
            // or signalitemIn_Off.
            return signalItem_Af;
        }
        /// <summary>
        /// 挿入・削除時のチェック→挿入・削除箇所の次から後の修正
        /// 挿入 → FlagNUMまで全てに＋１
        /// 削除 → FlagNUMまで全てに-１
        /// </summary>
        /// <param name="nflgNo"></param>
        /// <param name="signalItem"></param>
        /// <param name="On"></param>
        /// <returns></returns>
        private SelectedItem FlagDown(int nflgNo, SelectedItem signalItem, Boolean On)
        {
            // This is the mirror of FlagUp. The same type filter applies, and ids from nflgNo up
            // to FLG_NUM - 1 drop by one, so deleting at 5 turns id 9 into 8.
            SelectedItem signalItem_Af = signalItem;
            Boolean FlagFilter = false;



            if (On == true)
            {

                //onラジオボタンの場合
                if (signalItem.nType == 3)
                {
                    FlagFilter = true;
                }
            }
            else
            {
                //offラジオボタンの場合
                if (signalItem.nType == 4)
                {
                    FlagFilter = true;
                }
            }
            if (FlagFilter == true)
            {
                // An id equal to nflgNo would become nflgNo - 1. The delete handler only reaches
                // this after InsertDeleteCheck has refused rows whose program slots name nflgNo.
                if (nflgNo <= signalItem.nID && signalItem.nID < Common.FLG_NUM)
                {
                    Int32 nID = signalItem.nID - 1;
                    signalItem_Af.nID = nID;
                }
            }

            return signalItem_Af;
        }
        /// <summary>
        /// 挿入・削除時のチェック
        /// </summary>
        /// <param name="nflgNo_befor"></param>
        /// <param name="nflgNo_after"></param>
        /// <param name="signalItem"></param>
        /// <param name="On"></param>
        /// <param name="IsRuleFollow"></param>
        /// <returns></returns>
        private SelectedItem FlagUp_Drag(int nflgNo_befor, int nflgNo_after, SelectedItem signalItem, Boolean On, out Boolean IsRuleFollow)
        {
            // This serves a row dragged from nflgNo_befor up to a smaller nflgNo_after. Flag
            // references in the closed range [nflgNo_after, nflgNo_befor] move down the list by
            // one, so with befor 10 and after 3, id 7 becomes 8.
            SelectedItem signalItem_Af = signalItem;
            Boolean FlagFilter = false;
            // IsRuleFollow stays true only when the item is a flag reference inside the range. A
            // non-flag item, or a flag outside the range, reports false and keeps its id.
            IsRuleFollow = true;
            if (On == true)
            {
                //onラジオボタンの場合
                if (signalItem.nType == 3)
                {
                    FlagFilter = true;
                }
            }
            else
            {
                //offラジオボタンの場合
                if (signalItem.nType == 4)
                {
                    FlagFilter = true;
                }
            }
            if (FlagFilter == true)
            {
                if (nflgNo_after <= signalItem.nID && signalItem.nID <= nflgNo_befor)
                {
                    Int32 nID = signalItem.nID + 1;
                    signalItem_Af.nID = nID;
                }
                else
                {
                    IsRuleFollow = false;
                }
            }
            else
            {
                IsRuleFollow = false;
            }
            // This check runs for every item, filtered or not. Any id that ends at FLG_NUM or
            // above is replaced with nflgNo_after.
            if (Common.FLG_NUM <= signalItem_Af.nID)
            {
                signalItem_Af.nID = nflgNo_after;
            }

            return signalItem_Af;
        }
        /// <summary>
        /// 挿入・削除時のチェック
        /// </summary>
        /// <param name="nflgNo_befor"></param>
        /// <param name="nflgNo_after"></param>
        /// <param name="signalItem"></param>
        /// <param name="On"></param>
        /// <param name="IsRuleFollow"></param>
        /// <returns></returns>
        private SelectedItem FlagDown_Drag(int nflgNo_befor, int nflgNo_after, SelectedItem signalItem, Boolean On, out Boolean IsRuleFollow)
        {
            // This is the opposite drag direction, from a smaller nflgNo_befor down to
            // nflgNo_after. Flag ids in [nflgNo_befor, nflgNo_after] drop by one, so with befor 3
            // and after 10, id 5 becomes 4. IsRuleFollow is reported as in FlagUp_Drag.
            SelectedItem signalItem_Af = signalItem;
            Boolean FlagFilter = false;
            IsRuleFollow = true;
            if (On == true)
            {
                //onラジオボタンの場合
                if (signalItem.nType == 3)
                {
                    FlagFilter = true;
                }
            }
            else
            {
                //offラジオボタンの場合
                if (signalItem.nType == 4)
                {
                    FlagFilter = true;
                }
            }
            if (FlagFilter == true)
            {
                if (nflgNo_befor <= signalItem.nID && signalItem.nID <= nflgNo_after)
                {
                    Int32 nID = signalItem.nID - 1;
                    signalItem_Af.nID = nID;
                }
                else
                {
                    IsRuleFollow = false;
                }
            }
            else
            {
                IsRuleFollow = false;
            }
            // A negative result, whether produced here or passed in, is replaced with
            // nflgNo_after.
            if (signalItem_Af.nID < 0)
            {
                signalItem_Af.nID = nflgNo_after;
            }
            return signalItem_Af;
        }

        /// −−−−−−−−−−−−−−−−−−−−−
        /// プログラムの挿入及び削除時のチェック
        /// −−−−−−−−−−−−−−−−−−−−−
        private Boolean InsertDeleteCheck(Int32 nCheckNo, Boolean bIns)
        {
            // This returns true only when the row at nCheckNo passes every check. The first
            // failing check shows one message through MessageBox_Ex_Window(0, 1, ...) and returns
            // false, so later checks are not run and only one reason is reported.
            Boolean bResult = false;
            String cMsg = "";

            //プログラム入力済み
            if (ProgramCompareCheck(m_CommonData.programFlgData[nCheckNo], newProgramData()) == false)
            {
                // The wording is picked by mode and position. An insert aimed at the last row
                // (nCheckNo + 1 == FLG_NUM) gets the insert message, while any other insert falls
                // back to the delete message. The same three-way choice repeats in the checks
                // below.
                if (bIns == true)
                {
                    if ((nCheckNo + 1) == Common.FLG_NUM)
                        cMsg = this.FindResource("FLAG256にプログラムが入力されているため、挿入できません").ToString();
                    else
                        cMsg = this.FindResource("選択したFLAGにプログラムが入力されているため、削除できません").ToString();
                }
                else
                    cMsg = this.FindResource("選択したFLAGにプログラムが入力されているため、削除できません").ToString();

                MessageBox_Ex_Window(0, 1, cMsg);
                return bResult;
            }

            //有効状態
            if (m_CommonData.programFlgData[nCheckNo].Enable != newProgramData().Enable)
            {
                // This compares Enable with a fresh default, because ProgramCompareCheck does not
                // look at Enable.
                if (bIns == true)
                {
                    if ((nCheckNo + 1) == Common.FLG_NUM)
                        cMsg = this.FindResource("FLAG256にプログラムが入力されているため、挿入できません").ToString();
                    else
                        cMsg = this.FindResource("選択したFLAGが有効なため、削除できません").ToString();
                }
                else
                    cMsg = this.FindResource("選択したFLAGが有効なため、削除できません").ToString();
                MessageBox_Ex_Window(0, 1, cMsg);
                return bResult;
            }

            //FLAGメモあり
            if (m_CommonData.signalFLAG[nCheckNo].strMemo != "")
            {
                // Any non-empty memo on the row blocks the operation.
                if (bIns == true)
                {
                    if ((nCheckNo + 1) == Common.FLG_NUM)
                        cMsg = this.FindResource("FLAG256メモが入力されているため、挿入できません").ToString();
                    else
                        cMsg = this.FindResource("選択したFLAGのメモが入力されているため、削除できません").ToString();
                }
                else
                    cMsg = this.FindResource("選択したFLAGのメモが入力されているため、削除できません").ToString();

                MessageBox_Ex_Window(0, 1, cMsg);
                return bResult;
            }

            //OUTが選択
            for (int i = 0; i < Common.OUT_NUM; i++)
            {
                // Program items use a 0-based nID. Only the four item slots can name a flag: type
                // 3 in the On slots, type 4 in the Off slots.
                if ((m_CommonData.programOutData[i].selItemOnItem1.nType == 3 && m_CommonData.programOutData[i].selItemOnItem1.nID == nCheckNo)
                     || (m_CommonData.programOutData[i].selItemOnItem2.nType == 3 && m_CommonData.programOutData[i].selItemOnItem2.nID == nCheckNo)
                     || (m_CommonData.programOutData[i].selItemOffItem1.nType == 4 && m_CommonData.programOutData[i].selItemOffItem1.nID == nCheckNo)
                     || (m_CommonData.programOutData[i].selItemOffItem2.nType == 4 && m_CommonData.programOutData[i].selItemOffItem2.nID == nCheckNo)
                    )
                {
                    //プログラムにFLAGが使用されているため、削除できません
                    if (bIns == true)
                    {
                        // Output programs are checked before flag programs, so a flag used in both
                        // is reported as used by an output.
                        if ((nCheckNo + 1) == Common.FLG_NUM)
                            cMsg = this.FindResource("FLAG256が使用されているため、挿入できません").ToString();
                        else
                            cMsg = this.FindResource("選択したFLAGが使用されているため、削除できません").ToString();
                    }
                    else
                        cMsg = this.FindResource("選択したFLAGが使用されているため、削除できません").ToString();

                    MessageBox_Ex_Window(0, 1, cMsg);
                    return bResult;
                }
            }

            //その他のFLAGが選択
            for (int i = 0; i < Common.FLG_NUM; i++)
            {
                // The flag's own row is also scanned here, so a row whose slots name itself is
                // refused as in use.
                if ((m_CommonData.programFlgData[i].selItemOnItem1.nType == 3 && m_CommonData.programFlgData[i].selItemOnItem1.nID == nCheckNo)
                     || (m_CommonData.programFlgData[i].selItemOnItem2.nType == 3 && m_CommonData.programFlgData[i].selItemOnItem2.nID == nCheckNo)
                     || (m_CommonData.programFlgData[i].selItemOffItem1.nType == 4 && m_CommonData.programFlgData[i].selItemOffItem1.nID == nCheckNo)
                     || (m_CommonData.programFlgData[i].selItemOffItem2.nType == 4 && m_CommonData.programFlgData[i].selItemOffItem2.nID == nCheckNo)
                    )
                {

                    if (bIns == true)
                    {
                        if ((nCheckNo + 1) == Common.FLG_NUM)
                            cMsg = this.FindResource("FLAG256が使用されているため、挿入できません").ToString();
                        else
                            cMsg = this.FindResource("選択したFLAGが使用されているため、削除できません").ToString();
                    }
                    else
                        cMsg = this.FindResource("選択したFLAGが使用されているため、削除できません").ToString();

                    MessageBox_Ex_Window(0, 1, cMsg);
                    return bResult;
                }
            }

            //マルチ
            for (int i = 0; i < Common.Multi_NUM; i++)
            {
                {
                    // A multi whose checkbox is ticked on this row blocks the operation, and the
                    // message names that multi.
                    if (Common.g_Func_Multi[i].Data_FLG[nCheckNo].Func_multi_select_row_Cbox1_Check)
                    {
                        if (bIns == true)
                        {
                            if ((nCheckNo + 1) == Common.FLG_NUM)
                                cMsg = this.FindResource("FLAG256が使用されているため、挿入できません").ToString();
                            else
                                cMsg = this.FindResource("選択したFLAGが使用されているため、削除できません").ToString();
                        }
                        else
                            cMsg = this.FindResource("選択したFLAGが使用されているため、削除できません").ToString();

                        MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + m_CommonData.signalMulti[i].strName);
                        return bResult;
                    }
                }
            }
            //TM
            for (int i = 0; i < Common.Tima_NUM; i++)
            {
                // Timers, counters, serial, barcode and free functions store 1-based Tag_Num with
                // kind 3 for flags, hence nCheckNo + 1. Every earlier branch that sets cMsg
                // returns, so from here cMsg is still empty and the box shows a line break
                // followed by the user's name. Only the first entry of Count_Data and Reset_Data
                // is examined.
                if (Common.g_Func_Tima[i].Count_Data[0].Tag_Num == nCheckNo + 1)
                {
                    if (Common.g_Func_Tima[i].Count_Data[0].Tag_kind == 3)
                    {
                        MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + m_CommonData.signalTIMER[i ].strName);
                        return bResult = false;
                    }
                }
                if (Common.g_Func_Tima[i].Reset_Data[0].Tag_Num == nCheckNo + 1)
                {
                    if (Common.g_Func_Tima[i].Reset_Data[0].Tag_kind == 3)
                    {
                        MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + m_CommonData.signalTIMER[i ].strName);
                        return bResult = false;
                    }
                }
            }
            //CO
            for (int i = 0; i < Common.Tima_NUM; i++)
            {
                // Every entry in a counter's INDEC_Data list is checked, but only the first
                // RES_Data entry.
                for (int k = 0; k < Common.g_Func_Counta[i].INDEC_Data.Count; k++)
                {
                    if (Common.g_Func_Counta[i].INDEC_Data[k].Tag_Num == nCheckNo + 1)
                    {
                        if (Common.g_Func_Counta[i].INDEC_Data[k].Tag_kind == 3)
                        {
                            MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + m_CommonData.signalCOUNTER[i].strName);
                            return bResult = false;
                        }
                    }
                }
                if (Common.g_Func_Counta[i].RES_Data[0].Tag_Num == nCheckNo + 1)
                {
                    if (Common.g_Func_Counta[i].RES_Data[0].Tag_kind == 3)
                    {
                        MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + m_CommonData.signalCOUNTER[i].strName);
                        return bResult = false;
                    }
                }
            }

            //Serial
            for (int i = 0; i < Common.Serial_NUM; i++)
            {
                {
                    // Both the send trigger and the clear-data trigger of each serial entry are
                    // checked.
                    if (Common.g_Func_Serial[i].Send_Signal_Tag_Num == nCheckNo + 1)
                    {
                        if (Common.g_Func_Serial[i].Send_Signal_Tag_kind == 3)
                        {
                            MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + m_CommonData.signalSERIAL[i].strName);
                            return bResult = false;
                        }
                    }
                    if (Common.g_Func_Serial[i].ClearData_Data.Tag_Num == nCheckNo + 1)
                    {
                        if (Common.g_Func_Serial[i].ClearData_Data.Tag_Kind == 3)
                        {
                            MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + m_CommonData.signalSERIAL[i].strName);
                            return bResult = false;
                        }
                    }
                }
            }

            // The barcode function has single clear triggers for text and for write value, each
            // reported with its own resource label.
            if (Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num == nCheckNo + 1)
            {
                if (Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Kind == 3)
                {
                    MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + this.FindResource("バーコードテキストクリア").ToString());
                    return bResult = false;
                }
            }

            if (Common.g_Func_Barcode.ClearData_WriteValue.Tag_Num == nCheckNo + 1)
            {
                if (Common.g_Func_Barcode.ClearData_WriteValue.Tag_Kind == 3)
                {
                    MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + this.FindResource("バーコード登録クリア").ToString());
                    return bResult = false;
                }
            }

            // Each barcode text has its own write trigger.
            for (int i = 0; i < CommonData.BARCODE_WRITE_NUM; i++)
            {
                if (Common.g_Func_Barcode.Write[i].Tag_Num == nCheckNo + 1)
                {
                    if (Common.g_Func_Barcode.Write[i].Tag_Kind == 3)
                    {
                        MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + m_CommonData.signalBARCODETEXT[i].strName);
                        return bResult = false;
                    }
                }
            }

            for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
            {
                // Each cut setting's scan-value clear trigger is checked, and all of them share
                // one label in the message.
                if (Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.Tag_Num == nCheckNo + 1)
                {
                    if (Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.Tag_Kind == 3)
                    {
                        MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + this.FindResource("最終スキャンデータクリア").ToString());
                        return bResult = false;
                    }
                }

            }

            for (int i = 0; i < Common.Free_NUM; i++)
            {
                {
                    // Every button of each free function is checked, and the first match reports
                    // that function's name.
                    for (int k = 0; k < Common.g_Func_Free[i].Btn.Count; k++)
                    {
                        if ((Common.g_Func_Free[i].Btn[k].Tag_kind == 3) && (Common.g_Func_Free[i].Btn[k].Tag_Num == nCheckNo + 1))
                        {
                            MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + m_CommonData.signalFREE[i].strName);
                            return bResult = false;
                        }
                    }
                }
            }
            // The log search items use the 0-based nID like program items, and the message is the
            // empty cMsg followed by the search label.
            if ((m_CommonData.logOutProgram.selItemOnItem1.nType == 3 && m_CommonData.logOutProgram.selItemOnItem1.nID == nCheckNo)
                 || (m_CommonData.logOutProgram.selItemOnItem2.nType == 3 && m_CommonData.logOutProgram.selItemOnItem2.nID == nCheckNo)

                 )
            {
                MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + this.FindResource("Log_Jouken_Search").ToString());
                return bResult;
            }
            // The row's own log-output selection must be off, because
            // log_checkSetting_InsertDelete shifts these selections along with the rows.
            if (m_CommonData.logOutSettingData.signalFLAG[nCheckNo].Selected == true)
            {
                if (bIns == true)
                {
                    if ((nCheckNo + 1) == Common.FLG_NUM)
                        cMsg = this.FindResource("FLAG256が使用されているため、挿入できません").ToString();
                    else
                        cMsg = this.FindResource("選択したFLAGが使用されているため、削除できません").ToString();
                }
                else
                    cMsg = this.FindResource("選択したFLAGが使用されているため、削除できません").ToString();

                MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + this.FindResource("Log_Select_Search").ToString());
                return bResult;
            }
            // Unlike the other checks, this loop scans every block before deciding, then shows one
            // message. Condition tags are checked in all blocks, and memo tags only in blocks at
            // index FREETEXT_PRO_NUM and above.
            Boolean bFreeText = true;
            for (int i = 0; i < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
            {
                //条件チェック
                if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind == 3 && m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num == nCheckNo + 1)
                {
                    bFreeText = false;
                }
                //メモチェック
                if (CommonData.FREETEXT_PRO_NUM <= i)
                {
                    if (m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind == 3 && m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num == nCheckNo + 1)
                    {
                        bFreeText = false;
                    }
                }
            }
            if (bFreeText == false)
            {
                if (bIns == true)
                {
                    if ((nCheckNo + 1) == Common.FLG_NUM)
                        cMsg = this.FindResource("FLAG256が使用されているため、挿入できません").ToString();
                    else
                        cMsg = this.FindResource("選択したFLAGが使用されているため、削除できません").ToString();
                }
                else
                    cMsg = this.FindResource("選択したFLAGが使用されているため、削除できません").ToString();
                MessageBox_Ex_Window(0, 1, cMsg + "\r\n" + this.FindResource("自由テキスト").ToString());
                return bResult;
            }
			
            // Reaching this point means no check matched.
            bResult = true;
            return bResult;
        }

        private Boolean ProgramCompareCheck(ProgramData programData1, ProgramData programData2)
        {
            // This returns true only when all nine selected items and all four value fields match.
            // InsertDeleteCheck calls it against newProgramData() to decide whether a row still
            // holds a program. Enable and signalitem are not part of the comparison.
            Boolean bResult = false;
            //有効
            //条件（On項目1～ON条件）
            //動作（Off項目1～On停止）
            //タイマー（時間1～OnOff判定）
            if (SelectedItemCheck(programData1.selItemOnItem1, programData2.selItemOnItem1) == false
                 || SelectedItemCheck(programData1.selItemOnItem2, programData2.selItemOnItem2) == false
                 || SelectedItemCheck(programData1.selItemOnConnect, programData2.selItemOnConnect) == false
                 || SelectedItemCheck(programData1.selItemOnSituation, programData2.selItemOnSituation) == false
                 || SelectedItemCheck(programData1.selItemOffItem1, programData2.selItemOffItem1) == false
                 || SelectedItemCheck(programData1.selItemOffConnect, programData2.selItemOffConnect) == false
                 || SelectedItemCheck(programData1.selItemOnTime, programData2.selItemOnTime) == false
                 || SelectedItemCheck(programData1.selItemOffItem2, programData2.selItemOffItem2) == false
                 || SelectedItemCheck(programData1.selItemOnOffPattern, programData2.selItemOnOffPattern) == false

                 || ValueData_DirectOrHensuCheck(programData1.dTime1, programData2.dTime1) == false
                 || ValueData_DirectOrHensuCheck(programData1.dTime2, programData2.dTime2) == false
                 || ValueData_DirectOrHensuCheck(programData1.dTime3, programData2.dTime3) == false
                 || ValueData_DirectOrHensuCheck(programData1.nCountNum, programData2.nCountNum) == false
                 )
            {
                bResult = false;
            }
            else
            {
                bResult = true;
            }
            return bResult;
        }

        private static Boolean SelectedItemCheck(SelectedItem selectedItem1, SelectedItem selectedItem2)
        {
            // Items are equal when nID, nType and nData all match. object.Equals treats two nulls
            // as equal, and one null as unequal. The display signalitem is ignored, so items that
            // differ only in their shown name compare equal.
            Boolean bResult = true;
            if (selectedItem1.nID != selectedItem2.nID)
            {
                bResult = false;
            }
            if (selectedItem1.nType != selectedItem2.nType)
            {
                bResult = false;
            }
            if (object.Equals(selectedItem1.nData, selectedItem2.nData) == false)
            {
                bResult = false;
            }
            return bResult;
        }

        private static Boolean ValueData_DirectOrHensuCheck(ValueData_DirectOrHensu data_DirectOrHensu1, ValueData_DirectOrHensu data_DirectOrHensu2)
        {
            // All three of Value, Type and Id must match, and each is compared with the !=
            // operator of its declared type.
            Boolean bResult = true;
            if (data_DirectOrHensu1.Value != data_DirectOrHensu2.Value)
            {
                bResult = false;
            }
            if (data_DirectOrHensu1.Type != data_DirectOrHensu2.Type)
            {
                bResult = false;
            }
            if (data_DirectOrHensu1.Id != data_DirectOrHensu2.Id)
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// This copies the fourteen program fields from data onto m_BeforeData in place, so the
        /// object held in programFlgData stays the same instance while its contents change. Fields
        /// not listed here stay on the target.
        /// </summary>
        public void DataIn(ProgramData m_BeforeData, ProgramData data)
        {
            //プログラムデータを追加(詳細設定以外)
            m_BeforeData.selItemOnItem1 = data.selItemOnItem1;
            m_BeforeData.selItemOnItem2 = data.selItemOnItem2;
            m_BeforeData.selItemOffItem1 = data.selItemOffItem1;
            m_BeforeData.selItemOffItem2 = data.selItemOffItem2;
            m_BeforeData.selItemOnConnect = data.selItemOnConnect;
            m_BeforeData.selItemOnSituation = data.selItemOnSituation;
            m_BeforeData.nCountNum = data.nCountNum;
            m_BeforeData.dTime1 = data.dTime1;
            m_BeforeData.selItemOnTime = data.selItemOnTime;
            m_BeforeData.Enable = data.Enable;
            m_BeforeData.dTime2 = data.dTime2;
            m_BeforeData.dTime3 = data.dTime3;
            m_BeforeData.selItemOffConnect = data.selItemOffConnect;
            m_BeforeData.selItemOnOffPattern = data.selItemOnOffPattern;
        }

        /// <summary>
        /// SignalItemを逆変換　On用
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private SelectedItem signalitemIn_On(SelectedItem data)
        {
            // The copy is returned, and only its signalitem is replaced, chosen by the ON-side
            // type code. Listed indexed types use nID directly as the 0-based array index.
            // Fixed-name types get a new SignalItem with a literal or resource name. Any type code
            // not listed keeps the signalitem that came with the copy.
            SelectedItem return_sitem = CopyHelper.DeepCopy<SelectedItem>(data);

            switch (data.nType)
            {
                case 0:
                    return_sitem.signalitem = new SignalItem() { strName = "-" };
                    break;
                case 6:
                    return_sitem.signalitem = new SignalItem() { strName = "RUN" };
                    break;
                case 7:
                    return_sitem.signalitem = new SignalItem() { strName = "INIT" };
                    break;
                case 1:
                    return_sitem.signalitem = m_CommonData.signalIN[data.nID];
                    break;
                case 2:
                    return_sitem.signalitem = m_CommonData.signalOUT[data.nID];
                    break;
                case 3:
                    return_sitem.signalitem = m_CommonData.signalFLAG[data.nID];
                    break;
                case 9:
                    return_sitem.signalitem = m_CommonData.signalTP[data.nID];
                    break;
                case 8:
                    return_sitem.signalitem = m_CommonData.signalETHER[data.nID];
                    break;
                case 4:
                    return_sitem.signalitem = m_CommonData.signalMulti[data.nID];
                    break;
                case 12:
                    return_sitem.signalitem = m_CommonData.signalFREE[data.nID];
                    break;
                case 10:
                    return_sitem.signalitem = m_CommonData.signalTIMER[data.nID];
                    break;
                case 11:
                    return_sitem.signalitem = m_CommonData.signalCOUNTER[data.nID];
                    break;
                case 13:
                    return_sitem.signalitem = m_CommonData.signalSERIAL[data.nID];
                    break;
                case 14:
                    return_sitem.signalitem = m_CommonData.signalJIKOKU[data.nID];
                    break;
                case 22:
                    return_sitem.signalitem = m_CommonData.signalTPJIKOKU[data.nID];
                    break;
                case 31:
                    return_sitem.signalitem = new SignalItem() { strName = this.FindResource("シリアル受信").ToString() };
                    break;
                // Code 15 is shared. When the current display name contains "SER" the serial array
                // is used, and otherwise the barcode array. This reads data.signalitem, so the
                // incoming item needs one.
                case 15:
                    //バーコード
                    if (data.signalitem.strName.Contains("SER") == false)
                        return_sitem.signalitem = m_CommonData.signalBarcode[data.nID];
                    else
                        return_sitem.signalitem = m_CommonData.signalSERIAL[data.nID];

                    break;
                case 21:
                    return_sitem.signalitem = new SignalItem() { strName = this.FindResource("ﾊﾞｰｺｰﾄﾞｽｷｬﾝ").ToString() };
                    break;
                case 18:
                    return_sitem.signalitem = new SignalItem() { strName = this.FindResource("切出しｴﾗｰ").ToString() };
                    break;
                case 20:
                    return_sitem.signalitem = new SignalItem() { strName = this.FindResource("機器ｱﾗｰﾑ").ToString() };
                    break;
                case 19:
                    return_sitem.signalitem = new SignalItem() { strName = this.FindResource("ﾀｲﾑｱｳﾄｴﾗｰ").ToString() };
                    break;
                case 34:
                    return_sitem.signalitem = new SignalItem() { strName = this.FindResource("シリアル切り出し失敗").ToString() };
                    break;
                case 32:
                    return_sitem.signalitem = new SignalItem() { strName = this.FindResource("ログエラー").ToString() };
                    break;
                case 33:
                    return_sitem.signalitem = new SignalItem() { strName = this.FindResource("バーコード切り出し失敗").ToString() };
                    break;
            }
            return return_sitem;
        }
        /// <summary>
        /// SignalItemを逆変換　Off用
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private SelectedItem signalitemIn_Off(SelectedItem data)
        {
            // The OFF side has its own code table; for example, FLAG is 4 here but 3 on the ON
            // side, and IN is 2 instead of 1. Codes 1, 9, 10, 11, 16 and 17 take the first name
            // from m_CommonData.selItemOffItem1 at the same index. Codes not listed keep the
            // copied signalitem.
            SelectedItem return_sitem = CopyHelper.DeepCopy<SelectedItem>(data);
            switch (data.nType)
            {
                case 0:
                    return_sitem.signalitem = new SignalItem() { strName = "-" };
                    break;
                case 8:
                    return_sitem.signalitem = new SignalItem() { strName = "RUN" };
                    break;
                case 1:
                    return_sitem.signalitem = new SignalItem() { strName = m_CommonData.selItemOffItem1[1].strName[0] };
                    break;
                case 2:
                    return_sitem.signalitem = m_CommonData.signalIN[data.nID];
                    break;
                case 3:
                    return_sitem.signalitem = m_CommonData.signalOUT[data.nID];
                    break;
                case 4:
                    return_sitem.signalitem = m_CommonData.signalFLAG[data.nID];
                    break;
                case 5:
                    return_sitem.signalitem = m_CommonData.signalTP[data.nID];
                    break;
                case 12:
                    return_sitem.signalitem = m_CommonData.signalETHER[data.nID];
                    break;
                case 6:
                    return_sitem.signalitem = m_CommonData.signalMulti[data.nID];
                    break;
                case 13:
                    return_sitem.signalitem = m_CommonData.signalFREE[data.nID];
                    break;
                //PATSEND
                case 17:
                    return_sitem.signalitem = new SignalItem() { strName = m_CommonData.selItemOffItem1[17].strName[0] };
                    break;
                case 14:
                    return_sitem.signalitem = m_CommonData.signalJIKOKU[data.nID];
                    break;
                case 15:
                    return_sitem.signalitem = m_CommonData.signalTPJIKOKU[data.nID];
                    break;
                case 16:
                    return_sitem.signalitem = new SignalItem() { strName = m_CommonData.selItemOffItem1[16].strName[0] };
                    break;
                case 9:
                    return_sitem.signalitem = new SignalItem() { strName = m_CommonData.selItemOffItem1[9].strName[0] };
                    break;
                case 10:
                    return_sitem.signalitem = new SignalItem() { strName = m_CommonData.selItemOffItem1[10].strName[0] };
                    break;
                case 11:
                    return_sitem.signalitem = new SignalItem() { strName = m_CommonData.selItemOffItem1[11].strName[0] };
                    break;

            }
            return return_sitem;
        }
    }
}
