/*
 * Edits one unit of Common.g_Func_Multi, the one at index Common.g_Func_SelectItem[1] - 1, through
 * tabs of IN, OUT and FLG rows and a list of selected signals. DataSet fills the shared
 * MainWindow.m_CommonData view lists from that unit. Later handlers write each change both to
 * those lists and back to the unit. Ticking a row adds or removes an entry in
 * viewItems_multi_selected_lst and in the unit's Data_Select_lst, and List_Organize then rebuilds
 * both lists in one shared order. select_multi_tab decides which row set a row handler touches.
 * Most editing handlers finish with MainWindow.undo_redo_setting, and Common.UndoFlg is lowered
 * while bulk changes run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Multi.xaml の相互作用ロジック
    /// </summary>
    public partial class Func_Multi : UserControl
    {
        /// <summary>
        /// Parent Main_Function. The enable checkbox, the name and memo dialogs and the reset icon
        /// all dereference it with no null check (Tree_Ene, Tree_EneNot, mainwindow,
        /// pnl_UserControl_Chenge), so it has to be assigned before those controls are used.
        /// </summary>
        Main_Function _mainFunc;
        public Main_Function mainFunc { get { return _mainFunc; } set { _mainFunc = value; } }

        /// <summary>
        /// Current tab: 0 is IN, 1 is OUT and 2 is FLG, the same codes stored as Tag_Kind in
        /// selected entries. It starts at 0 and only TabControl_SelectionChanged changes it. The
        /// row-level handlers read it to choose between Data_IN, Data_OUT and Data_FLG and between
        /// signalIN, signalOUT and signalFLAG.
        /// </summary>
        int select_multi_tab = 0;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Func_Multi()
        {
            InitializeComponent();
            // The name text box binds to the shared MainWindow.m_CommonData object rather than to
            // the unit itself.
            name_txt.DataContext = MainWindow.m_CommonData;
            // DataSet runs after InitializeComponent because it sets DataContext on the named list
            // controls and error fields, which exist only once the XAML is loaded.
            DataSet();
            // Each of the three bulk ON/OFF combo boxes gets a visible placeholder built from the
            // ON and OFF resources joined by ' / '. cmb_SelectionChanged hides the placeholder on
            // the current tab once a pick is made.
            Common.chenge.Set_Func_multi_cmb_in_text(this.FindResource("ON").ToString() + " / " + this.FindResource("OFF").ToString());
            Common.chenge.Set_Func_multi_cmb_in_text_Visi(true);
            Common.chenge.Set_Func_multi_cmb_out_text(this.FindResource("ON").ToString() + " / " + this.FindResource("OFF").ToString());
            Common.chenge.Set_Func_multi_cmb_out_text_Visi(true);
            Common.chenge.Set_Func_multi_cmb_flg_text(this.FindResource("ON").ToString() + " / " + this.FindResource("OFF").ToString());
            Common.chenge.Set_Func_multi_cmb_flg_text_Visi(true);
        }

        /// <summary>
        /// データの代入
        /// </summary>
        public void DataSet()
        {
            // All four shared lists are emptied first. Without this, a repeated call would append
            // this unit's rows and selections after the ones already shown.
            MainWindow.m_CommonData.viewItems_multi_selected_lst.Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_IN.Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_OUT.Clear();
            MainWindow.m_CommonData.viewItems_multi_lst_FLG.Clear();
            // The row lists show copies of the unit's rows (Ene_Checked1/2 and Disp_Chenge index
            // them; Disp_Chenge writes into them, so they must not be another unit's rows).
            Common.G_Func_Multi unit = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1];
            // Because the rows are copies, the handlers below set the same flag on the view row
            // and on the unit's Data_IN, Data_OUT or Data_FLG row, which keeps the two in step.
            unit.Data_IN.ForEach(r => MainWindow.m_CommonData.viewItems_multi_lst_IN.Add(CopyHelper.DeepCopy(r)));
            unit.Data_OUT.ForEach(r => MainWindow.m_CommonData.viewItems_multi_lst_OUT.Add(CopyHelper.DeepCopy(r)));
            unit.Data_FLG.ForEach(r => MainWindow.m_CommonData.viewItems_multi_lst_FLG.Add(CopyHelper.DeepCopy(r)));

            // The ListView's DataContext is view_multi_lst_IN, whose Source is the row list, not
            // the list itself. OUT and FLG are wired the same way below.
            MainWindow.m_CommonData.view_multi_lst_IN.Source = MainWindow.m_CommonData.viewItems_multi_lst_IN;
            this.lstMulti_IN.DataContext = MainWindow.m_CommonData.view_multi_lst_IN;

            lstMulti_IN.SelectedIndex = -1;
            lstMulti_IN.SelectedItem = -1;

            MainWindow.m_CommonData.view_multi_lst_OUT.Source = MainWindow.m_CommonData.viewItems_multi_lst_OUT;
            this.lstMulti_OUT.DataContext = MainWindow.m_CommonData.view_multi_lst_OUT;
            

            MainWindow.m_CommonData.view_multi_lst_FLG.Source = MainWindow.m_CommonData.viewItems_multi_lst_FLG;
            this.lstMulti_FLG.DataContext = MainWindow.m_CommonData.view_multi_lst_FLG;

            // Selected entries are added by reference, not copied, so this list and the unit's
            // Data_Select_lst share objects. The removals below pass a view-list element to
            // Data_Select_lst.Remove, which can find it there when the two lists share the object.
            for (int intLp = 0; intLp < Common.g_Func_Multi[Common.g_Func_SelectItem[1]-1].Data_Select_lst.Count; intLp++)
            {
                MainWindow.m_CommonData.viewItems_multi_selected_lst.Add(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst[intLp]);
            }

            // The list view is bound to the plain list here. selected_List_Add_Remove rebinds it
            // to view_multi_selected_lst, and List_Organize binds the plain list again.
            selected_lst.DataContext = MainWindow.m_CommonData.viewItems_multi_selected_lst;

            // The check-all boxes are restored from the unit's ALLCheck flags, which
            // CheckBox_IN_Click, CheckBox_OUT_Click and CheckBox_FLG_Click keep up to date.
            Common.chenge.Set_Func_multi_in_check_all(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_IN);
            Common.chenge.Set_Func_multi_out_check_all(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_OUT);
            Common.chenge.Set_Func_multi_flg_check_all(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_FLG);

            // EneDisa 1 means enabled, and any other value takes the disabled branch. Ene_Checked1
            // and Ene_Checked2 write EneDisa themselves, so a stored 2, for example, becomes 0
            // here. They also index every view row, which is why they run only after the row lists
            // above are filled.
            if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
            {
                Common.chenge.Set_Func_multi_Rbtn1_Check(true);
                Common.chenge.Set_Func_multi_Rbtn2_Check(false);
                this.Ene_Checked1();
            }
            else
            {
                Common.chenge.Set_Func_multi_Rbtn1_Check(false);
                Common.chenge.Set_Func_multi_Rbtn2_Check(true);
                this.Ene_Checked2();
            }

            // ANDOR 0 checks radio button 3, and any other value checks button 4. The radio
            // handlers store 0 or 1 back.
            if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ANDOR == 0)
            {
                Common.chenge.Set_Func_multi_Rbtn3_Check(true);
                Common.chenge.Set_Func_multi_Rbtn4_Check(false);
            }
            else
            {
                Common.chenge.Set_Func_multi_Rbtn3_Check(false);
                Common.chenge.Set_Func_multi_Rbtn4_Check(true);
            }

            // The three error displays bind to this unit's Make, Select and Count entries in
            // Common.g_Err_Func. They therefore follow the unit whose index is current when
            // DataSet runs.
            err0.DataContext = Common.g_Err_Func.g_Err_Func_Multi[Common.g_Func_SelectItem[1] - 1].Err[(int)Common.Err_Func_Multi.Make];
            err1.DataContext = Common.g_Err_Func.g_Err_Func_Multi[Common.g_Func_SelectItem[1] - 1].Err[(int)Common.Err_Func_Multi.Select];
            err2.DataContext = Common.g_Err_Func.g_Err_Func_Multi[Common.g_Func_SelectItem[1] - 1].Err[(int)Common.Err_Func_Multi.Count];
        }

        /// <summary>
        /// Checkboxのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so comparing it with true sends both false and null to
            // the disable path.
            if (((CheckBox)sender).IsChecked == true)
            {
                CheckBox_Checked();
            }
            else
            {
                CheckBox_Unchecked();
            }
            // One undo step is recorded for the enable change, after both the unit and the tree
            // have been updated.
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// チェックボックスをオンにしたとき
        /// </summary>
        private void CheckBox_Checked()
        {
            // The unit and panel are switched on first, and then the parent updates the tree entry
            // for this unit.
            Ene_Checked1();
            mainFunc.Tree_Ene();
        }

        /// <summary>
        /// チェックボックスをオフにしたとき
        /// </summary>
        private void CheckBox_Unchecked()
        {
            this.Ene_Checked2();
            mainFunc.Tree_EneNot();
        }

        /// <summary>
        /// Switches the unit on: stores EneDisa = 1, enables the settings panel and the AND/OR box,
        /// and paints them with the active brushes. It also sets colour flag 1 on each IN, OUT and
        /// FLG view row. The loops run to Common.IN_NUM, OUT_NUM and FLG_NUM, so each view list has
        /// to hold at least that many rows or the indexer throws. DataSet fills the lists before it
        /// calls this.
        /// </summary>
        public void Ene_Checked1()
        {
            Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].EneDisa = 1;
            pnl_set.IsEnabled = true;
            bdr_andor.IsEnabled = true;

            tab_set.Background = Common.Func_Ene;
            tab_set.BorderBrush = Common.Func_4472C4;
            this.selected_lst.Background = Common.Func_Ene;
            this.selected_bdr.Background = Common.Func_Ene;
            for (int intLp = 0; intLp < Common.IN_NUM; intLp++)
            {
                MainWindow.m_CommonData.viewItems_multi_lst_IN[intLp].Set_Func_multi_select_row_Rbtn1_Color(1);
            }
            for (int intLp = 0; intLp < Common.OUT_NUM; intLp++)
            {
                MainWindow.m_CommonData.viewItems_multi_lst_OUT[intLp].Set_Func_multi_select_row_Rbtn1_Color(1);
            }
            for (int intLp = 0; intLp < Common.FLG_NUM; intLp++)
            {
                MainWindow.m_CommonData.viewItems_multi_lst_FLG[intLp].Set_Func_multi_select_row_Rbtn1_Color(1);
            }
            // The shared group box state follows the enable flag as well.
            Common.chenge.Set_grpbox_Ene(true);
        }

        /// <summary>
        /// Reverse of Ene_Checked1: stores EneDisa = 0, disables the panel and the AND/OR box, and
        /// paints them grey. It sets colour flag 0 on each view row, with the same row-count
        /// requirement.
        /// </summary>
        public void Ene_Checked2()
        {
            Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].EneDisa = 0;
            this.pnl_set.IsEnabled = false;
            this.bdr_andor.IsEnabled = false;
            this.tab_set.Background = Common.Func_D9D9D9;
            this.tab_set.BorderBrush = Common.Func_A6A6A6;
            selected_lst.Background = Common.Func_D9D9D9;
            selected_bdr.Background = Common.Func_D9D9D9;
            for (int intLp = 0; intLp < Common.IN_NUM; intLp++)
            {
                MainWindow.m_CommonData.viewItems_multi_lst_IN[intLp].Set_Func_multi_select_row_Rbtn1_Color(0);
            }
            for (int intLp = 0; intLp < Common.OUT_NUM; intLp++)
            {
                MainWindow.m_CommonData.viewItems_multi_lst_OUT[intLp].Set_Func_multi_select_row_Rbtn1_Color(0);
            }
            for (int intLp = 0; intLp < Common.FLG_NUM; intLp++)
            {
                MainWindow.m_CommonData.viewItems_multi_lst_FLG[intLp].Set_Func_multi_select_row_Rbtn1_Color(0);
            }
            Common.chenge.Set_grpbox_Ene(false);
        }

        /// <summary>
        /// Decides from the bound flag Common.chenge.Func_multi_Rbtn3_Check, not from the sender:
        /// true stores ANDOR 0 and false stores 1. This matches how DataSet maps ANDOR back to the
        /// buttons.
        /// </summary>
        private void RadioButtonEne3_Checked(object sender, RoutedEventArgs e)
        {
            if (Common.chenge.Func_multi_Rbtn3_Check)
            {
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ANDOR = 0;
            }
            else
            {
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ANDOR = 1;
            }
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Mirror of RadioButtonEne3_Checked for button 4: true stores ANDOR 1 and false stores 0.
        /// Both handlers record an undo step.
        /// </summary>
        private void RadioButtonEne4_Checked(object sender, RoutedEventArgs e)
        {
            if (Common.chenge.Func_multi_Rbtn4_Check)
            {
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ANDOR = 1;
            }
            else
            {
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ANDOR = 0;
            }
            MainWindow.undo_redo_setting();
        }



        /// <summary>
        /// Sets the ON or OFF text of the selected entry for signal num on the current tab. The
        /// index is found by Tag_Kind and Tag_Num in the unit's Data_Select_lst but applied to
        /// viewItems_multi_selected_lst, so both lists must be in the same order, as List_Organize
        /// leaves them. A signal that is not selected has no entry, and the method returns without
        /// change. For example, num 5 on the IN tab returns early when no IN entry has Tag_Num 5.
        /// </summary>
        public void ONOFF_Chenge(int num, bool onoff)
        {
            int tagnum = 0;
            int tab = this.select_multi_tab;
            bool serch = true;

            for (int intLp = 0; intLp < Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Count; intLp++)
            {
                if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst[intLp].Tag_Kind == tab && Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst[intLp].Tag_Num == num)
                {
                    tagnum = intLp;
                    serch = false;
                    break;
                }
            }
            // serch is still true only when no entry matched.
            if (serch)
            {
                return;
            }
            // Only the view entry is written. The add paths in this file put the same object into
            // both lists, so the unit's entry carries the text as well.
            if (onoff)
            {
                MainWindow.m_CommonData.viewItems_multi_selected_lst[tagnum].Func_multi_selected_data_ONOFF = (this.FindResource("ON").ToString());
            }
            else
            {
                MainWindow.m_CommonData.viewItems_multi_selected_lst[tagnum].Func_multi_selected_data_ONOFF = (this.FindResource("OFF").ToString());
            }
        }

        /// <summary>
        /// Adds or removes the selected-list entry for zero-based row Num on the current tab after
        /// its checkbox was toggled; CheckBox_Click_lst passes the label number minus one. For
        /// example, ticking OUT row 3 gives Num 2 and a new entry with Tag_Kind 1, Tag_Num 2 and
        /// signalOUT[2]. Each path also sets the unit row's checkbox flag. List_Organize at the end
        /// moves a new entry from the end of the list into its sorted place.
        /// </summary>
        public void selected_List_Add_Remove(int Num)
        {
            string str = "";
            switch (select_multi_tab)
            {
                case 0:
                    // The row's Rbtn1 flag picks the ON or OFF resource text for the entry.
                    // MenuItem_Click_1 later compares against the same ON text.
                    if (MainWindow.m_CommonData.viewItems_multi_lst_IN[Num].Func_multi_select_row_Rbtn1_Check)
                    {
                        string str2 = (this.FindResource("IN").ToString() + (Num + 1).ToString());
                        str = (this.FindResource("ON").ToString());
                    }
                    else
                    {
                        string str2 = (this.FindResource("IN").ToString() + (Num + 1).ToString());
                        str = (this.FindResource("OFF").ToString());
                    }
                    // The view row already shows the new checkbox state, so checked means add and
                    // unchecked means remove.
                    if (MainWindow.m_CommonData.viewItems_multi_lst_IN[Num].Func_multi_select_row_Cbox1_Check)
                    {
                        // The same object goes into both the view list and Data_Select_lst, so
                        // later text changes on one are seen in the other.
                        multi_selected_lst_class x = new multi_selected_lst_class
                        {
                            signalitem = MainWindow.m_CommonData.signalIN[Num],
                            Func_multi_selected_data_ONOFF = str,
                            Tag_Kind = 0,
                            Tag_Num = Num
                        };
                        MainWindow.m_CommonData.viewItems_multi_selected_lst.Add(x);
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[Num].Func_multi_select_row_Cbox1_Check = true;
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Add(x);
                        // The selected list view is rebound to view_multi_selected_lst after each
                        // change on this path.
                        MainWindow.m_CommonData.view_multi_selected_lst.Source = MainWindow.m_CommonData.viewItems_multi_selected_lst;
                        selected_lst.DataContext = MainWindow.m_CommonData.view_multi_selected_lst;
                    }
                    else
                    {
                        // Finds the entry for this IN row by Tag_Kind 0 and Tag_Num.
                        int idx = 0;
                        for (int intLp = 0; intLp < MainWindow.m_CommonData.viewItems_multi_selected_lst.Count; intLp++)
                        {
                            if (MainWindow.m_CommonData.viewItems_multi_selected_lst[intLp].Tag_Kind == 0 && MainWindow.m_CommonData.viewItems_multi_selected_lst[intLp].Tag_Num == Num)
                            {
                                idx = intLp;
                                break;
                            }
                        }
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[Num].Func_multi_select_row_Cbox1_Check = false;
                        // Data_Select_lst drops the object before the view list does. In the other
                        // order, idx would already point at the next entry and the wrong object
                        // would be looked up.
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[idx]);
                        MainWindow.m_CommonData.viewItems_multi_selected_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[idx]);
                        MainWindow.m_CommonData.view_multi_selected_lst.Source = MainWindow.m_CommonData.viewItems_multi_selected_lst;
                        selected_lst.DataContext = MainWindow.m_CommonData.view_multi_selected_lst;
                    }
                    break;
                // OUT rows: same steps with signalOUT, Tag_Kind 1 and Data_OUT.
                case 1:
                    if (MainWindow.m_CommonData.viewItems_multi_lst_OUT[Num].Func_multi_select_row_Rbtn1_Check)
                    {
                        string str2 = (this.FindResource("OUT").ToString() + (Num + 1).ToString());
                        str = (this.FindResource("ON").ToString());
                    }
                    else
                    {
                        string str2 = (this.FindResource("OUT").ToString() + (Num + 1).ToString());
                        str = (this.FindResource("OFF").ToString());
                    }
                    if (MainWindow.m_CommonData.viewItems_multi_lst_OUT[Num].Func_multi_select_row_Cbox1_Check)
                    {
                        multi_selected_lst_class x = new multi_selected_lst_class
                        {
                            signalitem = MainWindow.m_CommonData.signalOUT[Num],
                            Func_multi_selected_data_ONOFF = str,
                            Tag_Kind = 1,
                            Tag_Num = Num
                        };
                        MainWindow.m_CommonData.viewItems_multi_selected_lst.Add(x);
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[Num].Func_multi_select_row_Cbox1_Check = true;
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Add(x);
                        MainWindow.m_CommonData.view_multi_selected_lst.Source = MainWindow.m_CommonData.viewItems_multi_selected_lst;
                        selected_lst.DataContext = MainWindow.m_CommonData.view_multi_selected_lst;
                    }
                    else
                    {
                        int idx2 = 0;
                        for (int intLp = 0; intLp < MainWindow.m_CommonData.viewItems_multi_selected_lst.Count; intLp++)
                        {
                            if (MainWindow.m_CommonData.viewItems_multi_selected_lst[intLp].Tag_Kind == 1 && MainWindow.m_CommonData.viewItems_multi_selected_lst[intLp].Tag_Num == Num)
                            {
                                idx2 = intLp;
                                break;
                            }
                        }
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[Num].Func_multi_select_row_Cbox1_Check = false;
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[idx2]);
                        MainWindow.m_CommonData.viewItems_multi_selected_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[idx2]);
                        MainWindow.m_CommonData.view_multi_selected_lst.Source = MainWindow.m_CommonData.viewItems_multi_selected_lst;
                        selected_lst.DataContext = MainWindow.m_CommonData.view_multi_selected_lst;
                    }
                    break;
                // FLG rows: same steps with signalFLAG, Tag_Kind 2 and Data_FLG.
                case 2:
                    if (MainWindow.m_CommonData.viewItems_multi_lst_FLG[Num].Func_multi_select_row_Rbtn1_Check)
                    {
                        string str2 = (this.FindResource("FLAG").ToString() + (Num + 1).ToString());
                        str = (this.FindResource("ON").ToString());
                    }
                    else
                    {
                        string str2 = (this.FindResource("FLAG").ToString() + (Num + 1).ToString());
                        str = (this.FindResource("OFF").ToString());
                    }
                    if (MainWindow.m_CommonData.viewItems_multi_lst_FLG[Num].Func_multi_select_row_Cbox1_Check)
                    {
                        multi_selected_lst_class x = new multi_selected_lst_class
                        {
                            signalitem = MainWindow.m_CommonData.signalFLAG[Num],
                            Func_multi_selected_data_ONOFF = str,
                            Tag_Kind = 2,
                            Tag_Num = Num
                        };
                        MainWindow.m_CommonData.viewItems_multi_selected_lst.Add(x);
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[Num].Func_multi_select_row_Cbox1_Check = true;
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Add(x);
                        MainWindow.m_CommonData.view_multi_selected_lst.Source = MainWindow.m_CommonData.viewItems_multi_selected_lst;
                        selected_lst.DataContext = MainWindow.m_CommonData.view_multi_selected_lst;
                    }
                    else
                    {
                        int idx = 0;
                        for (int intLp = 0; intLp < MainWindow.m_CommonData.viewItems_multi_selected_lst.Count; intLp++)
                        {
                            if (MainWindow.m_CommonData.viewItems_multi_selected_lst[intLp].Tag_Kind == 2 && MainWindow.m_CommonData.viewItems_multi_selected_lst[intLp].Tag_Num == Num)
                            {
                                idx = intLp;
                                break;
                            }
                        }
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[Num].Func_multi_select_row_Cbox1_Check = false;
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[idx]);
                        MainWindow.m_CommonData.viewItems_multi_selected_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[idx]);
                        MainWindow.m_CommonData.view_multi_selected_lst.Source = MainWindow.m_CommonData.viewItems_multi_selected_lst;
                        selected_lst.DataContext = MainWindow.m_CommonData.view_multi_selected_lst;
                    }
                    break;
            }
            // Runs for every tab, so both lists end up grouped as IN, OUT, FLG and sorted by
            // number.
            List_Organize();
        }

        /// <summary>
        /// Check-all for IN. Common.UndoFlg is lowered while up to IN_NUM rows change and raised at
        /// the end, with a single undo_redo_setting call after the list is reorganised. Checking
        /// ticks every row in unit and view and adds entries only for rows not ticked before.
        /// Unchecking removes each ticked row's entry and then unticks all rows.
        /// </summary>
        private void CheckBox_IN_Click(object sender, RoutedEventArgs e)
        {
            Common.UndoFlg = false;
            string str;
            // Checks starts all false, with one slot per IN row.
            bool[] Checks = Enumerable.Repeat<bool>(false, Common.IN_NUM).ToArray();
            if (((CheckBox)sender).IsChecked == true)
            {
                // The first pass records in Checks which unit rows were already ticked, then ticks
                // all of them.
                for (int intLp = 0; intLp < Common.IN_NUM; intLp++)
                {
                    if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[intLp].Func_multi_select_row_Cbox1_Check)
                    {
                        Checks[intLp] = true;
                    }
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[intLp].Func_multi_select_row_Cbox1_Check = true;
                    MainWindow.m_CommonData.viewItems_multi_lst_IN[intLp].Func_multi_select_row_Cbox1_Check = true;
                }
                // The second pass adds an entry only where Checks is false, so signals already
                // selected are not added twice. For example, with IN_NUM 4 and rows 1 and 3
                // already ticked, Checks is {false, true, false, true} and entries are added for
                // rows 0 and 2.
                for (int intLp = 0; intLp < Common.IN_NUM; intLp++)
                {
                    if (Checks[intLp]==false)
                    {
                        if (MainWindow.m_CommonData.viewItems_multi_lst_IN[intLp].Func_multi_select_row_Rbtn1_Check)
                        {
                            string str2 = (this.FindResource("IN").ToString() + (intLp + 1).ToString());
                            str = (this.FindResource("ON").ToString());
                        }
                        else
                        {
                            string str2 = (this.FindResource("IN").ToString() + (intLp + 1).ToString());
                            str = (this.FindResource("OFF").ToString());
                        }
                        multi_selected_lst_class x = new multi_selected_lst_class
                        {
                            signalitem = MainWindow.m_CommonData.signalIN[intLp],
                            Func_multi_selected_data_ONOFF = str,
                            Tag_Kind = 0,
                            Tag_Num = intLp
                        };
                        MainWindow.m_CommonData.viewItems_multi_selected_lst.Add(x);
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Add(x);
                    }
                }
                // ALLCheck_IN is stored so that DataSet can restore the check-all box.
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_IN = true;
            }
            else
            {
                // Unchecking: for each row the unit marks as ticked, the entry with Tag_Kind 0 and
                // that Tag_Num is looked up. It is removed from Data_Select_lst first and then
                // from the view list.
                int idx = 0;
                for (int intLp = 0; intLp < Common.IN_NUM; intLp++)
                {
                    for (int intLpl = 0; intLpl < MainWindow.m_CommonData.viewItems_multi_selected_lst.Count; intLpl++)
                    {
                        if (MainWindow.m_CommonData.viewItems_multi_selected_lst[intLpl].Tag_Kind == 0 && MainWindow.m_CommonData.viewItems_multi_selected_lst[intLpl].Tag_Num == intLp)
                        {
                            idx = intLpl;
                            break;
                        }
                    }
                    // From here on, Checks holds the unit row's current ticked state.
                    Checks[intLp] = true;
                    if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[intLp].Func_multi_select_row_Cbox1_Check == false)
                    {
                        Checks[intLp] = false;
                    }
                    if (Checks[intLp])
                    {
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[idx]);
                        MainWindow.m_CommonData.viewItems_multi_selected_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[idx]);
                    }
                }
                // All rows are unticked only after the entries are removed, because the loop above
                // reads the unit flags to decide what to remove.
                for (int intLp = 0; intLp < Common.IN_NUM; intLp++)
                {
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[intLp].Func_multi_select_row_Cbox1_Check = false;
                    MainWindow.m_CommonData.viewItems_multi_lst_IN[intLp].Func_multi_select_row_Cbox1_Check = false;
                }
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_IN = false;
            }
            // Dispatcher.Invoke called on the UI thread runs List_Organize at once, before UndoFlg
            // is raised again.
            this.selected_lst.View.Dispatcher.Invoke((Action)List_Organize);
            Common.UndoFlg = true;
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Check-all for OUT: the same two paths as CheckBox_IN_Click, over OUT_NUM rows with
        /// Tag_Kind 1, signalOUT and ALLCheck_OUT. List_Organize is called directly.
        /// </summary>
        private void CheckBox_OUT_Click(object sender, RoutedEventArgs e)
        {
            Common.UndoFlg = false;
            string str;
            bool[] Checks = Enumerable.Repeat<bool>(false, Common.OUT_NUM).ToArray();
            if (((CheckBox)sender).IsChecked == true)
            {
                for (int intLp = 0; intLp < Common.OUT_NUM; intLp++)
                {
                    if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[intLp].Func_multi_select_row_Cbox1_Check)
                    {
                        Checks[intLp] = true;
                    }
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[intLp].Func_multi_select_row_Cbox1_Check = true;
                    MainWindow.m_CommonData.viewItems_multi_lst_OUT[intLp].Func_multi_select_row_Cbox1_Check = true;
                }
                // Entries are added only for OUT rows that were not ticked before the first pass.
                for (int intLp = 0; intLp < Common.OUT_NUM; intLp++)
                {
                    if (Checks[intLp] == false)
                    {
                        if (MainWindow.m_CommonData.viewItems_multi_lst_OUT[intLp].Func_multi_select_row_Rbtn1_Check)
                        {
                            string str2 = (this.FindResource("OUT").ToString() + (intLp + 1).ToString());
                            str = (this.FindResource("ON").ToString());
                        }
                        else
                        {
                            string str2 = (this.FindResource("OUT").ToString() + (intLp + 1).ToString());
                            str = (this.FindResource("OFF").ToString());
                        }
                        multi_selected_lst_class x = new multi_selected_lst_class
                        {
                            signalitem = MainWindow.m_CommonData.signalOUT[intLp],
                            Func_multi_selected_data_ONOFF = str,
                            Tag_Kind = 1,
                            Tag_Num = intLp
                        };
                        MainWindow.m_CommonData.viewItems_multi_selected_lst.Add(x);
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Add(x);
                    }
                }
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_OUT = true;
            }
            else
            {
                // Unchecking removes the entries of ticked OUT rows, then unticks all rows.
                int idx = 0;
                for (int intLp = 0; intLp < Common.OUT_NUM; intLp++)
                {
                    for (int intLpl = 0; intLpl < MainWindow.m_CommonData.viewItems_multi_selected_lst.Count; intLpl++)
                    {
                        if (MainWindow.m_CommonData.viewItems_multi_selected_lst[intLpl].Tag_Kind == 1 && MainWindow.m_CommonData.viewItems_multi_selected_lst[intLpl].Tag_Num == intLp)
                        {
                            idx = intLpl;
                            break;
                        }
                    }
                    Checks[intLp] = true;
                    if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[intLp].Func_multi_select_row_Cbox1_Check == false)
                    {
                        Checks[intLp] = false;
                    }
                    if (Checks[intLp])
                    {
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[idx]);
                        MainWindow.m_CommonData.viewItems_multi_selected_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[idx]);
                    }
                }
                for (int intLp = 0; intLp < Common.OUT_NUM; intLp++)
                {
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[intLp].Func_multi_select_row_Cbox1_Check = false;
                    MainWindow.m_CommonData.viewItems_multi_lst_OUT[intLp].Func_multi_select_row_Cbox1_Check = false;
                }
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_OUT = false;
            }
            List_Organize();
            Common.UndoFlg = true;
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Check-all for FLG: the same as the IN and OUT versions, over FLG_NUM rows with Tag_Kind
        /// 2, signalFLAG and ALLCheck_FLG.
        /// </summary>
        private void CheckBox_FLG_Click(object sender, RoutedEventArgs e)
        {
            Common.UndoFlg = false;
            string str;
            bool[] Checks = Enumerable.Repeat<bool>(false, Common.FLG_NUM).ToArray();
            if (((CheckBox)sender).IsChecked == true)
            {
                for (int intLp = 0; intLp < Common.FLG_NUM; intLp++)
                {
                    if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[intLp].Func_multi_select_row_Cbox1_Check)
                    {
                        Checks[intLp] = true;
                    }
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[intLp].Func_multi_select_row_Cbox1_Check = true;
                    MainWindow.m_CommonData.viewItems_multi_lst_FLG[intLp].Func_multi_select_row_Cbox1_Check = true;
                }
                // Entries are added only for flag rows that were not ticked before.
                for (int intLp = 0; intLp < Common.FLG_NUM; intLp++)
                {
                    if (Checks[intLp] == false)
                    {
                        if (MainWindow.m_CommonData.viewItems_multi_lst_FLG[intLp].Func_multi_select_row_Rbtn1_Check)
                        {
                            string str2 = (this.FindResource("FLAG").ToString() + (intLp + 1).ToString());
                            str = (this.FindResource("ON").ToString());
                        }
                        else
                        {
                            string str2 = (this.FindResource("FLAG").ToString() + (intLp + 1).ToString());
                            str = (this.FindResource("OFF").ToString());
                        }
                        multi_selected_lst_class x = new multi_selected_lst_class
                        {
                            signalitem = MainWindow.m_CommonData.signalFLAG[intLp],
                            Func_multi_selected_data_ONOFF = str,
                            Tag_Kind = 2,
                            Tag_Num = intLp
                        };
                        MainWindow.m_CommonData.viewItems_multi_selected_lst.Add(x);
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Add(x);
                    }
                }
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_FLG = true;
            }
            else
            {
                // Removal reads the unit flags before the unticking loop below clears them.
                int idx = 0;
                for (int intLp = 0; intLp < Common.FLG_NUM; intLp++)
                {
                    for (int intLpl = 0; intLpl < MainWindow.m_CommonData.viewItems_multi_selected_lst.Count; intLpl++)
                    {
                        if (MainWindow.m_CommonData.viewItems_multi_selected_lst[intLpl].Tag_Kind == 2 && MainWindow.m_CommonData.viewItems_multi_selected_lst[intLpl].Tag_Num == intLp)
                        {
                            idx = intLpl;
                            break;
                        }
                    }
                    Checks[intLp] = true;
                    if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[intLp].Func_multi_select_row_Cbox1_Check == false)
                    {
                        Checks[intLp] = false;
                    }
                    if (Checks[intLp])
                    {
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[idx]);
                        MainWindow.m_CommonData.viewItems_multi_selected_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[idx]);
                    }
                }
                for (int intLp = 0; intLp < Common.FLG_NUM; intLp++)
                {
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[intLp].Func_multi_select_row_Cbox1_Check = false;
                    MainWindow.m_CommonData.viewItems_multi_lst_FLG[intLp].Func_multi_select_row_Cbox1_Check = false;
                }
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_FLG = false;
            }
            // List_Organize runs before UndoFlg is raised and the single undo step is recorded.
            List_Organize();
            Common.UndoFlg = true;
            MainWindow.undo_redo_setting();
        }



        /// <summary>
        /// Rebuilds viewItems_multi_selected_lst and the unit's Data_Select_lst in one order: IN
        /// entries first, then OUT, then FLG, each group by ascending Tag_Num. Both lists are
        /// cleared and refilled with the same objects in the same order. ONOFF_Chenge and
        /// MenuItem_Click_1 rely on this when they use an index from one list on the other. An
        /// entry whose Tag_Kind is not 0, 1 or 2 goes into no group and so is not added back.
        /// </summary>
        private void List_Organize()
        {
            List<multi_selected_lst_class> oldlist = new List<multi_selected_lst_class>();

            List<multi_selected_lst_class> listIN = new List<multi_selected_lst_class>();
            List<multi_selected_lst_class> listOUT = new List<multi_selected_lst_class>();
            List<multi_selected_lst_class> listFLG = new List<multi_selected_lst_class>();

            //Tag_Kindで分けて、それぞれソートしてからリスト化する


            for (int index = 0; index < MainWindow.m_CommonData.viewItems_multi_selected_lst.Count;index++)
            {
                oldlist.Add(MainWindow.m_CommonData.viewItems_multi_selected_lst[index]);
                // Entries are split by Tag_Kind, keeping their current relative order within each
                // group.
                if (MainWindow.m_CommonData.viewItems_multi_selected_lst[index].Tag_Kind == 0)
                {
                    listIN.Add(MainWindow.m_CommonData.viewItems_multi_selected_lst[index]);
                }
                else if (MainWindow.m_CommonData.viewItems_multi_selected_lst[index].Tag_Kind == 1)
                {
                    listOUT.Add(MainWindow.m_CommonData.viewItems_multi_selected_lst[index]);
                }
                else if (MainWindow.m_CommonData.viewItems_multi_selected_lst[index].Tag_Kind == 2)
                {
                    listFLG.Add(MainWindow.m_CommonData.viewItems_multi_selected_lst[index]);
                }
            }

            // Both lists are emptied only after the groups hold the entries, so nothing is lost
            // between clearing and refilling.
            MainWindow.m_CommonData.viewItems_multi_selected_lst.Clear();


            Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Clear();

            // The IN group is ordered by sorting its Tag_Num values, then moving the entry with
            // each sorted number to that position by Remove and Insert. For example, Tag_Nums 5,
            // 2, 7 sort to 2, 5, 7. At i = 0 the entry 2 moves to the front, giving 2, 5, 7, and
            // the later positions remove and reinsert their entry in place.
            List<int> inTagNums = new List<int>();

            for (int i = 0; i < listIN.Count; i++)
            {
                inTagNums.Add(listIN[i].Tag_Num);
            }
            inTagNums.Sort();
            for (int i = 0; i < listIN.Count; i++)
            {
                for (int j = 0; j < listIN.Count; j++)
                {
                    if (inTagNums[i] == listIN[j].Tag_Num)
                    {
                        multi_selected_lst_class a = listIN[j];
                        listIN.Remove(listIN[j]);
                        listIN.Insert(i,a);
                    }
                }
            }

            // IN entries are appended to both lists first, so in the rebuilt lists they come
            // before OUT and FLG.
            for (int i = 0; i < listIN.Count; i++)
            {
                MainWindow.m_CommonData.viewItems_multi_selected_lst.Add(listIN[i]);
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Add(listIN[i]);
            }


            // The OUT group is ordered the same way and appended after IN.
            List<int> outTagNums = new List<int>();

            for (int i = 0; i < listOUT.Count; i++)
            {
                outTagNums.Add(listOUT[i].Tag_Num);
            }
            outTagNums.Sort();
            for (int i = 0; i < listOUT.Count; i++)
            {
                for (int j = 0; j < listOUT.Count; j++)
                {
                    if (outTagNums[i] == listOUT[j].Tag_Num)
                    {
                        multi_selected_lst_class a = listOUT[j];
                        listOUT.Remove(listOUT[j]);
                        listOUT.Insert(i, a);
                    }
                }
            }

            for (int i = 0; i < listOUT.Count; i++)
            {
                MainWindow.m_CommonData.viewItems_multi_selected_lst.Add(listOUT[i]);
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Add(listOUT[i]);
            }
            
            // FLG entries are ordered the same way and go last.
            List<int> flgTagNums = new List<int>();

            for (int i = 0; i < listFLG.Count; i++)
            {
                flgTagNums.Add(listFLG[i].Tag_Num);
            }
            flgTagNums.Sort();
            for (int i = 0; i < listFLG.Count; i++)
            {
                for (int j = 0; j < listFLG.Count; j++)
                {
                    if (flgTagNums[i] == listFLG[j].Tag_Num)
                    {
                        multi_selected_lst_class a = listFLG[j];
                        listFLG.Remove(listFLG[j]);
                        listFLG.Insert(i, a);
                    }
                }
            }

            for (int i = 0; i < listFLG.Count; i++)
            {
                MainWindow.m_CommonData.viewItems_multi_selected_lst.Add(listFLG[i]);
                Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Add(listFLG[i]);
            }
            

            // The list view is bound back to the plain list, which is also what DataSet uses.
            selected_lst.DataContext = MainWindow.m_CommonData.viewItems_multi_selected_lst;
        }

        /// <summary>
        /// SelectionChanged bubbles up from the combo boxes and list views inside the tabs. The
        /// OriginalSource test ignores those, so only a tab switch updates select_multi_tab.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource is TabControl)
            {
                TabControl tab = (TabControl)sender;
                select_multi_tab = tab.SelectedIndex;
            }
        }

        /// <summary>
        /// Hover highlight on the name-edit icon; MouseLeave restores the normal image.
        /// </summary>
        private void Image_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Common.chenge.Set_Func_multi_img1_Image(Common.bmpImage_Name_ON);
        }

        private void Image_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Common.chenge.Set_Func_multi_img1_Image(Common.bmpImage_Name_Nomal);
        }

        /// <summary>
        /// Opens the name dialog modally with the current label text. After it closes, the result
        /// becomes the unit's memo in signalMulti and the label text. If it is not empty, it is
        /// then wrapped in parentheses for the tree caption, which is Multi_Abb + unit number +
        /// name. For example, unit 3 named Pump gives Multi_Abb followed by 3(Pump), and an empty
        /// name gives Multi_Abb followed by 3.
        /// </summary>
        private void Image_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Func_Name_Win Name_Win = new Func_Name_Win(MainWindow.m_CommonData.Func_multi_lbl_name_Text);
            Name_Win.Owner = mainFunc.mainwindow;
            Name_Win.ShowDialog();
            MainWindow.m_CommonData.signalMulti[Common.g_Func_SelectItem[1] - 1].strMemo = Name_Win.str_Text;
            MainWindow.m_CommonData.Set_Func_multi_lbl_name_Text(Name_Win.str_Text);
            if (Name_Win.str_Text != "")
            {
                Name_Win.str_Text = "(" + Name_Win.str_Text + ")";
            }
            List<Common.CTreeViewData> Child = new List<Common.CTreeViewData>();
            Child = Common.cTreeViewDatas[(int)Common.TreeChild.Multi].Func_tree_childoren;
            // The tree child for this unit sits at the same zero-based index as the unit in
            // g_Func_Multi.
            Child[Common.g_Func_SelectItem[1]-1].Set_Func_tree(Common.Multi_Abb + Common.g_Func_SelectItem[1].ToString() + Name_Win.str_Text);
        }

        /// <summary>
        /// Context menu action that removes one selected entry. The entry is the ContextMenu's
        /// DataContext, the row the menu was opened on. Entries matching its Tag_Kind and Tag_Num
        /// are dropped from Data_Select_lst and then from the view list, and the matching row
        /// checkbox is cleared in view and unit. No reordering is done, since removal keeps the
        /// order of the others.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            multi_selected_lst_class x = (multi_selected_lst_class)((e.Source as MenuItem).Parent as ContextMenu).DataContext;

            for (int index = 0; index < MainWindow.m_CommonData.viewItems_multi_selected_lst.Count; index++)
            {
                if (MainWindow.m_CommonData.viewItems_multi_selected_lst[index].Tag_Kind == x.Tag_Kind && MainWindow.m_CommonData.viewItems_multi_selected_lst[index].Tag_Num == x.Tag_Num)
                {
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[index]);
                    MainWindow.m_CommonData.viewItems_multi_selected_lst.Remove(MainWindow.m_CommonData.viewItems_multi_selected_lst[index]);
                }
            }

            // Tag_Kind selects which row set's checkbox is cleared, and Tag_Num is the zero-based
            // row.
            switch(x.Tag_Kind)
            {
                case 0:
                    MainWindow.m_CommonData.viewItems_multi_lst_IN[x.Tag_Num].Func_multi_select_row_Cbox1_Check = false;
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[x.Tag_Num].Func_multi_select_row_Cbox1_Check = false;
                    break;
                case 1:
                    MainWindow.m_CommonData.viewItems_multi_lst_OUT[x.Tag_Num].Func_multi_select_row_Cbox1_Check = false;
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[x.Tag_Num].Func_multi_select_row_Cbox1_Check = false;
                    break;
                case 2:
                    MainWindow.m_CommonData.viewItems_multi_lst_FLG[x.Tag_Num].Func_multi_select_row_Cbox1_Check = false;
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[x.Tag_Num].Func_multi_select_row_Cbox1_Check = false;
                    break;
            }
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Row checkbox click. The row label holds the one-based signal number, for example 4,
        /// which is converted and passed as row 3 to selected_List_Add_Remove. A label that is not
        /// a number makes Convert.ToInt32 throw.
        /// </summary>
        private void CheckBox_Click_lst(object sender, RoutedEventArgs e)
        {
            int num = Convert.ToInt32(((Multi_select)((CheckBox)sender).DataContext).Func_multi_select_row_lbl1_Text);
            selected_List_Add_Remove(num - 1);
            switch (select_multi_tab)
            {
                case 0:
                    if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[num - 1].Func_multi_select_row_Cbox1_Check == false)
                    {
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[num - 1].Func_multi_select_row_Cbox1_Check = false;
                    }
                    else
                    {
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[num - 1].Func_multi_select_row_Cbox1_Check = true;
                    }
                    break;
                case 1:
                    if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[num - 1].Func_multi_select_row_Cbox1_Check == false)
                    {
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[num - 1].Func_multi_select_row_Cbox1_Check = false;
                    }
                    else
                    {
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[num - 1].Func_multi_select_row_Cbox1_Check = true;
                    }
                    break;
                case 2:
                    if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[num - 1].Func_multi_select_row_Cbox1_Check == false)
                    {
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[num - 1].Func_multi_select_row_Cbox1_Check = false;
                    }
                    else
                    {
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[num - 1].Func_multi_select_row_Cbox1_Check = true;
                    }
                    break;
            }
            // One undo step is recorded per row click.
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Context menu action that flips an entry between ON and OFF. Text equal to the ON
        /// resource becomes OFF, with onoff false and combo index 1. Any other text becomes ON,
        /// with onoff true and index 0. This is the same index-to-state mapping the row combo boxes
        /// use.
        /// </summary>
        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {
            multi_selected_lst_class x = (multi_selected_lst_class)((e.Source as MenuItem).Parent as ContextMenu).DataContext;

            bool onoff=false;
            int index=0;
            if (x.Func_multi_selected_data_ONOFF == this.FindResource("ON").ToString())
            {
                onoff = false;
                index = 1;
            }
            else
            {
                onoff = true;
                index = 0;
            }
            // Matching entries are updated at index i in both lists, which needs Data_Select_lst
            // to share the view list's order, as List_Organize leaves it.
            for (int i = 0; i < MainWindow.m_CommonData.viewItems_multi_selected_lst.Count; i++)
            {
                if (MainWindow.m_CommonData.viewItems_multi_selected_lst[i].Tag_Kind == x.Tag_Kind && MainWindow.m_CommonData.viewItems_multi_selected_lst[i].Tag_Num == x.Tag_Num)
                {
                    if (onoff)
                    {
                        MainWindow.m_CommonData.viewItems_multi_selected_lst[i].Func_multi_selected_data_ONOFF = (this.FindResource("ON").ToString());
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst[i].Func_multi_selected_data_ONOFF = (this.FindResource("ON").ToString());
                    }
                    else
                    {
                        MainWindow.m_CommonData.viewItems_multi_selected_lst[i].Func_multi_selected_data_ONOFF = (this.FindResource("OFF").ToString());
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst[i].Func_multi_selected_data_ONOFF = (this.FindResource("OFF").ToString());
                    }
                }
            }
            // The unit row's Rbtn1 flag and the view row's combo index are then set, so the row on
            // its tab shows the new state.
            switch (x.Tag_Kind)
            {
                case 0:
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[x.Tag_Num].Func_multi_select_row_Rbtn1_Check = onoff;
                    MainWindow.m_CommonData.viewItems_multi_lst_IN[x.Tag_Num].Func_multi_select_row_Rbtn1_Index = index;
                    break;
                case 1:
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[x.Tag_Num].Func_multi_select_row_Rbtn1_Check = onoff;
                    MainWindow.m_CommonData.viewItems_multi_lst_OUT[x.Tag_Num].Func_multi_select_row_Rbtn1_Index = index;
                    break;
                case 2:
                    Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[x.Tag_Num].Func_multi_select_row_Rbtn1_Check = onoff;
                    MainWindow.m_CommonData.viewItems_multi_lst_FLG[x.Tag_Num].Func_multi_select_row_Rbtn1_Index = index;
                    break;
            }
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Visibility of a list view scroll bar. Sb_IsVisibleChanged sets it, and it is read when
        /// the third column is resized.
        /// </summary>
        bool scroll = false;
        /// <summary>
        /// Stretches the third grid column over the width left by the first two. Nothing is done
        /// until the first two columns have a measured width, or when 100 pixels or less would
        /// remain. The column gets the leftover width minus 27 when the scroll bar is shown and
        /// minus 10 otherwise. For example, a 400-pixel list with columns of 80 and 120 leaves 200;
        /// since 200 - 100 &gt; 0, column 2 becomes 190, or 173 with the scroll bar.
        /// </summary>
        private void selected_lst_LayoutUpdated(object sender, EventArgs e)
        {
            GridView gv = selected_lst.View as GridView;
            if (gv.Columns[0].ActualWidth == 0 && gv.Columns[1].ActualWidth == 0)
            {
                return;
            }
            if (scroll == true)
            {
                if (selected_lst.ActualWidth - gv.Columns[0].ActualWidth - gv.Columns[1].ActualWidth - 100 > 0)
                {
                    gv.Columns[2].Width = selected_lst.ActualWidth - gv.Columns[0].ActualWidth - gv.Columns[1].ActualWidth - 27;
                }
            }
            else
            {
                if (selected_lst.ActualWidth - gv.Columns[0].ActualWidth - gv.Columns[1].ActualWidth - 100 > 0)
                {
                    gv.Columns[2].Width = selected_lst.ActualWidth - gv.Columns[0].ActualWidth - gv.Columns[1].ActualWidth - 10;
                }
            }
        }

        /// <summary>
        /// Bulk ON/OFF combo for the current tab: the first item (index 0) means ON and any other
        /// item means OFF. For every row on the tab it sets the view combo index and the unit row's
        /// Rbtn1 flag. It also updates the selected entry's text through ONOFF_Chenge, which does
        /// nothing for unselected rows. The tab's placeholder text is hidden, and UndoFlg stays
        /// lowered until all rows are done, followed by one undo_redo_setting call.
        /// </summary>
        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Common.UndoFlg = false;
            ComboBox cmb = (ComboBox)sender;
            int tab = this.select_multi_tab;
            switch (tab)
            {
                case 0:
                    Common.chenge.Set_Func_multi_cmb_in_text_Visi(false);
                    for (int intLp = 0; intLp < Common.IN_NUM; intLp++)
                    {
                        if (cmb.Items.IndexOf(cmb.SelectedItem) == 0)
                        {
                            // Index 0 stands for ON for the view row, the selected entry and the
                            // unit row alike.
                            MainWindow.m_CommonData.viewItems_multi_lst_IN[intLp].Func_multi_select_row_Rbtn1_Index = 0;
                            ONOFF_Chenge(intLp, true);
                            Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[intLp].Set_Func_multi_select_row_Rbtn1_Check(true);
                        }
                        else
                        {
                            MainWindow.m_CommonData.viewItems_multi_lst_IN[intLp].Func_multi_select_row_Rbtn1_Index = 1;
                            ONOFF_Chenge(intLp, false);
                            Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[intLp].Set_Func_multi_select_row_Rbtn1_Check(false);
                        }
                    }
                    break;
                case 1:
                    // Same loop over the OUT_NUM rows of the OUT tab.
                    Common.chenge.Set_Func_multi_cmb_out_text_Visi(false);
                    for (int intLp = 0; intLp < Common.OUT_NUM; intLp++)
                    {
                        if (cmb.Items.IndexOf(cmb.SelectedItem) == 0)
                        {
                            MainWindow.m_CommonData.viewItems_multi_lst_OUT[intLp].Func_multi_select_row_Rbtn1_Index = 0;
                            ONOFF_Chenge(intLp, true);
                            Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[intLp].Set_Func_multi_select_row_Rbtn1_Check(true);
                        }
                        else
                        {
                            MainWindow.m_CommonData.viewItems_multi_lst_OUT[intLp].Func_multi_select_row_Rbtn1_Index = 1;
                            ONOFF_Chenge(intLp, false);
                            Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[intLp].Set_Func_multi_select_row_Rbtn1_Check(false);
                        }
                    }
                    break;
                case 2:
                    // Same loop over the FLG_NUM rows of the FLG tab.
                    Common.chenge.Set_Func_multi_cmb_flg_text_Visi(false);
                    for (int intLp = 0; intLp < Common.FLG_NUM; intLp++)
                    {
                        if (cmb.Items.IndexOf(cmb.SelectedItem) == 0)
                        {
                            MainWindow.m_CommonData.viewItems_multi_lst_FLG[intLp].Func_multi_select_row_Rbtn1_Index = 0;
                            ONOFF_Chenge(intLp, true);
                            Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[intLp].Set_Func_multi_select_row_Rbtn1_Check(true);
                        }
                        else
                        {
                            MainWindow.m_CommonData.viewItems_multi_lst_FLG[intLp].Func_multi_select_row_Rbtn1_Index = 1;
                            ONOFF_Chenge(intLp, false);
                            Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[intLp].Set_Func_multi_select_row_Rbtn1_Check(false);
                        }
                    }
                    break;
            }
            Common.UndoFlg = true;
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Per-row ON/OFF combo. Events raised by nested elements are ignored. So is a container
        /// whose DataContext prints as {DisconnectedItem}, the placeholder WPF leaves on a row
        /// detached from its item. Requiring IsMouseOver limits the handler to a user's pick on
        /// this combo. Selection changes made while the pointer is elsewhere, such as the index
        /// writes in cmb_SelectionChanged and MenuItem_Click_1, are skipped.
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.OriginalSource is ComboBox)
            {
                ComboBox cmb = (ComboBox)sender;
                if (cmb.DataContext.ToString() == "{DisconnectedItem}")
                {
                    return;
                }
                if (!(cmb.IsMouseOver))
                {
                    return;
                }
                Multi_select Select = (Multi_select)cmb.DataContext;
                
                // The label gives the one-based number, and combo index 0 means ON while anything
                // else means OFF. Zero-based row num - 1 is then updated in the selected entry and
                // in the unit.
                int num = Convert.ToInt32(Select.Func_multi_select_row_lbl1_Text);
                bool onoff = true;
                if (cmb.Items.IndexOf(cmb.SelectedItem) == 0)
                {
                    onoff = true;
                }
                else
                {
                    onoff = false;
                }
                ONOFF_Chenge(num - 1, onoff);
                switch (select_multi_tab)
                {
                    case 0:
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[num - 1].Set_Func_multi_select_row_Rbtn1_Check(onoff);
                        break;
                    case 1:
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[num - 1].Set_Func_multi_select_row_Rbtn1_Check(onoff);
                        break;
                    case 2:
                        Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[num - 1].Set_Func_multi_select_row_Rbtn1_Check(onoff);
                        break;
                }
                MainWindow.undo_redo_setting();
            }
        }
        /// <summary>
        /// Hooks visibility tracking only onto scroll bars that belong to a list view's
        /// ScrollViewer template, so scroll reflects only list scroll bars. The handler is added
        /// each time such a bar raises Loaded.
        /// </summary>
        private void ScrollBar_Loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Primitives.ScrollBar sb = (System.Windows.Controls.Primitives.ScrollBar)sender;
            if (sb.TemplatedParent is ScrollViewer)
            {
                if (((ScrollViewer)sb.TemplatedParent).TemplatedParent is ListView)
                {
                    sb.IsVisibleChanged += new DependencyPropertyChangedEventHandler(Sb_IsVisibleChanged);
                }
            }
        }
        /// <summary>
        /// Copies the bar's visibility into scroll, which selected_lst_LayoutUpdated uses on its
        /// next run to pick the 27- or 10-pixel margin.
        /// </summary>
        private void Sb_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            System.Windows.Controls.Primitives.ScrollBar sb = (System.Windows.Controls.Primitives.ScrollBar)sender;
            scroll = sb.IsVisible;
        }
        /// <summary>
        /// Subscribes Sv_ScrollChanged only for ScrollViewers inside a list view template.
        /// </summary>
        private void ScrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollViewer sv = (ScrollViewer)sender;
            if (sv.TemplatedParent is ListView)
            {
                sv.ScrollChanged += new ScrollChangedEventHandler(Sv_ScrollChanged);
            }
        }
        private void Sv_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }

        /// <summary>
        /// Edits the memo of one signal from the current tab. The row label gives the one-based
        /// number; for example, 2 on the FLG tab selects signalFLAG[1]. Its memo seeds the modal
        /// dialog, and the dialog's text is written back to the same signal in
        /// MainWindow.m_CommonData, not to the unit.
        /// </summary>
        private void Image_MouseDown_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            int index = Convert.ToInt32(((Multi_select)((System.Windows.Controls.Image)sender).DataContext).Func_multi_select_row_lbl1_Text);
            string strRef = "";
            switch (select_multi_tab)
            {
                case 0:
                    strRef = MainWindow.m_CommonData.signalIN[index - 1].strMemo;
                    break;
                case 1:
                    strRef = MainWindow.m_CommonData.signalOUT[index - 1].strMemo;
                    break;
                case 2:
                    strRef = MainWindow.m_CommonData.signalFLAG[index - 1].strMemo;
                    break;
            }
            Func_Name_Win Name_Win = new Func_Name_Win(strRef);
            Name_Win.Owner = mainFunc.mainwindow;
            Name_Win.ShowDialog();
            switch (select_multi_tab)
            {
                case 0:
                    MainWindow.m_CommonData.signalIN[index - 1].strMemo = Name_Win.str_Text;
                    break;
                case 1:
                    MainWindow.m_CommonData.signalOUT[index - 1].strMemo = Name_Win.str_Text;
                    break;
                case 2:
                    MainWindow.m_CommonData.signalFLAG[index - 1].strMemo = Name_Win.str_Text;
                    break;
            }
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Hover highlight for a row's memo icon, set on the row's data object; MouseLeave below
        /// restores the normal image.
        /// </summary>
        private void Image_MouseEnter_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
           Multi_select Select = (Multi_select)((System.Windows.Controls.Image)sender).DataContext;
            int num = Convert.ToInt32(Select.Func_multi_select_row_lbl1_Text);
            Select.Set_Func_multi_select_row_img1_Image(Common.bmpImage_Name_ON);
        }

        private void Image_MouseLeave_1(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Multi_select Select = (Multi_select)((System.Windows.Controls.Image)sender).DataContext;
            int num = Convert.ToInt32(Select.Func_multi_select_row_lbl1_Text);
            Select.Set_Func_multi_select_row_img1_Image(Common.bmpImage_Name_Nomal);
        }

        /// <summary>
        /// Resets the current unit after confirmation. Declining the dialog returns with nothing
        /// changed.
        /// </summary>
        private void Image_MouseDown_Reset(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (!mainFunc.mainwindow.MessageBox_Ex_Window((int)Common.msg_kind.KIast_DLG, (int)Common.msg_kind.KNongouser,
                this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()))
            {
                return;
            }

            // Multi_Reset gets the zero-based unit index and the whole array, and its return value
            // is assigned back to Common.g_Func_Multi. The unit's errors are cleared next.
            Common.g_Func_Multi = Common.main.Multi_Reset(Common.g_Func_SelectItem[1] - 1, Common.g_Func_Multi);

            Common.main.Multi_Err_Clear(Common.g_Func_SelectItem[1] - 1);

            //表示切り替え
            if (mainFunc.pnl_UserControl_Chenge.Children.Count != 0)
            {
                // The displays are rebuilt only when the parent panel holds a control. UndoFlg is
                // lowered during Disp_Chenge and Disp_Tree_Chenge, and one undo_redo_setting call
                // follows.
                Common.UndoFlg = false;
                mainFunc.Disp_Chenge();
                mainFunc.Disp_Tree_Chenge();
                Common.UndoFlg = true;
                MainWindow.undo_redo_setting();
            }
        }
    }
}
