/*
 * Builds the error list panel and resets the per-function error stores it reads from. Each clear
 * method refills a shared store in Common.g_Err_Func (or a related object) with fresh entries
 * whose Err_Message_Ene is false, and resets tree or tab error markers; the stores are laid out by
 * position, such as outputs first and then flags. Err_Message_Clear runs all of these resets and
 * then redraws the function panel. Err_Lst_Make later walks the same stores in a fixed order and
 * turns every stored message into one row, labelled only on the first row of its group. It binds
 * the rows to a shared view and attaches a new list control to err_pnl.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms.Integration;
using WinForms = System.Windows.Forms;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        //エラーメッセージリスト表示用
        public void Err_Lst_Make() //エラーリスト作成
        {
            // A new list control is made on every call; it is only added to err_pnl near the end
            // of the method, after its data context has been set.
            UserControls.Err_lst err_Lst1 = new UserControls.Err_lst();

            // Gives the control a reference back to this window.
            err_Lst1.mainwindow = this;

            // The panel binds to the window's shared data object, so bindings inside err_pnl
            // resolve against m_CommonData.
            err_pnl.DataContext = m_CommonData;

            // The row collection is shared and rebuilt from scratch, so it is emptied first;
            // without this, rows from an earlier call would stay in front of the new ones.
            Common.viewItems_err_lst.Clear();

            // Out_Flg_Here holds the label for the current group, Count counts the rows already
            // added for that group, and Boder_Ene marks a group's first row. All three are reset
            // at the start of every group below.
            string Out_Flg_Here = "";
            int Count = 0;
            bool Boder_Ene = false;
            //出力＆フラグ
            for (int i = 0; i < Common.OUT_NUM + Common.FLG_NUM; i++)
            {
                // The program error store puts the outputs at indices 0 to OUT_NUM-1 and the flags
                // after them. Labels are numbered from 1, so with OUT_NUM = 4, i = 2 gives "OUT 3"
                // and i = 5 gives "FLAG 2".
                if (i < Common.OUT_NUM)
                {
                    Out_Flg_Here = (this.FindResource("OUT").ToString()) + " " + ((i + 1).ToString());
                }
                else
                {
                    Out_Flg_Here = (this.FindResource("FLAG").ToString()) + " " + ((i - CommonData.OUT_NUM + 1).ToString());
                }
                // Resetting here makes the first message of each output or flag carry the label
                // and the border.
                Count = 0;
                Boder_Ene = true;

                // Each entry in Err is one error slot, and each slot holds its own list of
                // messages. Every message becomes one row. A group whose slots hold no messages
                // adds no rows, so its label never appears.
                for (int j = 0; j < Common.g_Err_Func.g_Err_Program[i].Err.Count; j++)
                { 
                    for(int k = 0;k < Common.g_Err_Func.g_Err_Program[i].Err[j].err.Count;k++)
                    {
                        // From the second row of a group on, the label is blanked and the border
                        // is turned off. A group with three messages therefore gives ("OUT 1", m1,
                        // true), ("", m2, false), ("", m3, false).
                        if (Count != 0)
                        {
                            Out_Flg_Here = "";
                            Boder_Ene = false;
                        }
                        //エラー有の項目の数分データ追加
                        Common.err_lst_class viewItem = new Common.err_lst_class()
                        {
                            err_Here = Out_Flg_Here,
                            err_Content = Common.g_Err_Func.g_Err_Program[i].Err[j].err[k].Err_Messege,
                            err_border = Boder_Ene
                        };
                        // The row is appended in walk order, and that order is the order shown in
                        // the list.
                        Common.viewItems_err_lst.Add(viewItem);
                        // Only rows that were actually added move the counter, so empty slots
                        // earlier in the group do not stop the next message from getting the
                        // label.
                        Count++;
                    }
                }

            }
            //ログ
            Out_Flg_Here = (this.FindResource("Log").ToString());
            // The log is a single group, so its label carries no number and the reset happens
            // once.
            Count = 0;
            Boder_Ene = true;

            // The same two-level walk as for outputs: slots first, then the messages inside each
            // slot.
            for (int i = 0; i < Common.g_Err_Func.g_Err_Log.Err.Count; i++)
            {
                for (int k = 0; k < Common.g_Err_Func.g_Err_Log.Err[i].err.Count; k++)
                {
                    if (Count != 0)
                    {
                        Out_Flg_Here = "";
                        Boder_Ene = false;
                    }
                    //エラー有の項目の数分データ追加
                    Common.err_lst_class viewItem = new Common.err_lst_class()
                    {
                        err_Here = Out_Flg_Here,
                        err_Content = Common.g_Err_Func.g_Err_Log.Err[i].err[k].Err_Messege,
                        err_border = Boder_Ene
                    };
                    Common.viewItems_err_lst.Add(viewItem);
                    Count++;
                }
            }
                
            //タイマー
            for (int tima_count = 0;tima_count < Common.Tima_NUM;tima_count++)
            { 
                // Each timer is its own group, labelled with its 1-based number.
                Out_Flg_Here = (this.FindResource("TMR").ToString()) + " " + ((tima_count + 1).ToString());
                Count = 0;
                Boder_Ene = true;

                // g_Err_Func_Tima must already have Tima_NUM entries, as Tima_Err_Clear builds
                // them; a shorter list throws here.
                for (int j = 0; j < Common.g_Err_Func.g_Err_Func_Tima[tima_count].Err.Count; j++)
                {
                    for (int k = 0; k < Common.g_Err_Func.g_Err_Func_Tima[tima_count].Err[j].err.Count; k++)
                    {
                        if (Count != 0)
                        {
                            Out_Flg_Here = "";
                            Boder_Ene = false;
                        }
                        //エラー有の項目の数分データ追加
                        Common.err_lst_class viewItem = new Common.err_lst_class()
                        {
                            err_Here = Out_Flg_Here,
                            err_Content = Common.g_Err_Func.g_Err_Func_Tima[tima_count].Err[j].err[k].Err_Messege,
                            err_border = Boder_Ene
                        };
                        Common.viewItems_err_lst.Add(viewItem);
                        Count++;
                    }
                }
            }
            //カウンター
            for (int counta_count = 0; counta_count < Common.Counta_NUM; counta_count++)
            {
                // Counters follow the same pattern, one labelled group per counter index.
                Out_Flg_Here = (this.FindResource("CNT").ToString()) + " " + ((counta_count + 1).ToString());
                Count = 0;
                Boder_Ene = true;

                // The indexing relies on Counta_Err_Clear having built Counta_NUM entries.
                for (int j = 0; j < Common.g_Err_Func.g_Err_Func_Counta[counta_count].Err.Count; j++)
                {
                    for (int k = 0; k < Common.g_Err_Func.g_Err_Func_Counta[counta_count].Err[j].err.Count; k++)
                    {
                        if (Count != 0)
                        {
                            Out_Flg_Here = "";
                            Boder_Ene = false;
                        }
                        //エラー有の項目の数分データ追加
                        Common.err_lst_class viewItem = new Common.err_lst_class()
                        {
                            err_Here = Out_Flg_Here,
                            err_Content = Common.g_Err_Func.g_Err_Func_Counta[counta_count].Err[j].err[k].Err_Messege,
                            err_border = Boder_Ene
                        };
                        Common.viewItems_err_lst.Add(viewItem);
                        Count++;
                    }
                }
            }
            //マルチ
            for (int multi_count = 0; multi_count < Common.Multi_NUM; multi_count++)
            {
                // Multi groups follow the same pattern, one per index below Multi_NUM.
                Out_Flg_Here = (this.FindResource("MLT").ToString()) + " " + ((multi_count + 1).ToString());
                Count = 0;
                Boder_Ene = true;

                for (int j = 0; j < Common.g_Err_Func.g_Err_Func_Multi[multi_count].Err.Count; j++)
                {
                    for (int k = 0; k < Common.g_Err_Func.g_Err_Func_Multi[multi_count].Err[j].err.Count; k++)
                    {
                        if (Count != 0)
                        {
                            Out_Flg_Here = "";
                            Boder_Ene = false;
                        }
                        //エラー有の項目の数分データ追加
                        Common.err_lst_class viewItem = new Common.err_lst_class()
                        {
                            err_Here = Out_Flg_Here,
                            err_Content = Common.g_Err_Func.g_Err_Func_Multi[multi_count].Err[j].err[k].Err_Messege,
                            err_border = Boder_Ene
                        };
                        Common.viewItems_err_lst.Add(viewItem);
                        Count++;
                    }
                }
            }
            //自由
            for (int free_count = 0; free_count < Common.Free_NUM; free_count++)
            {
                // The label of each free group is numbered from 1.
                Out_Flg_Here = (this.FindResource("FREE").ToString()) + " " + ((free_count + 1).ToString());
                Count = 0;
                Boder_Ene = true;

                // For free groups the rows come from each button's own Err in g_Func_Free, not
                // from g_Err_Func.g_Err_Func_Free. There is one Err per button, so there is one
                // loop level less above the messages.
                for (int j = 0; j < Common.g_Func_Free[free_count].Btn.Count; j++)
                {
                    for (int k = 0; k < Common.g_Func_Free[free_count].Btn[j].Err.err.Count; k++)
                    {
                        if (Count != 0)
                        {
                            Out_Flg_Here = "";
                            Boder_Ene = false;
                        }
                        //エラー有の項目の数分データ追加
                        Common.err_lst_class viewItem = new Common.err_lst_class()
                        {
                            err_Here = Out_Flg_Here,
                            err_Content = Common.g_Func_Free[free_count].Btn[j].Err.err[k].Err_Messege,
                            err_border = Boder_Ene
                        };
                        Common.viewItems_err_lst.Add(viewItem);
                        Count++;
                    }
                }
            }
            //通信
            for (int Serial_count = 0; Serial_count < Common.Serial_NUM; Serial_count++)
            {
                // Serial groups, one per index below Serial_NUM, are read from g_Err_Func_Serial.
                Out_Flg_Here = (this.FindResource("SER").ToString()) + " " + ((Serial_count + 1).ToString());
                Count = 0;
                Boder_Ene = true;

                // Only g_Err_Func_Serial is read here; the entries that Serial_Set_Err_Clear
                // rebuilds in g_Err_Func_Serial_Set do not feed this list.
                for (int i = 0; i < Common.g_Err_Func.g_Err_Func_Serial[Serial_count].Err.Count; i++)
                {
                    for (int k = 0; k < Common.g_Err_Func.g_Err_Func_Serial[Serial_count].Err[i].err.Count; k++)
                    {
                        if (Count != 0)
                        {
                            Out_Flg_Here = "";
                            Boder_Ene = false;
                        }
                        //エラー有の項目の数分データ追加
                        Common.err_lst_class viewItem = new Common.err_lst_class()
                        {
                            err_Here = Out_Flg_Here,
                            err_Content = Common.g_Err_Func.g_Err_Func_Serial[Serial_count].Err[i].err[k].Err_Messege,
                            err_border = Boder_Ene
                        };
                        Common.viewItems_err_lst.Add(viewItem);
                        Count++;
                    }
                }
            }

            //バーコード読み取り１行目
            for (int Bar_Count = 0; Bar_Count < Common.Bar_NUM; Bar_Count++)
            {
                // Each barcode line is its own group; the label joins the barcode resource, the
                // 1-based line number and the line-suffix resource, with no space before the
                // suffix.
                Out_Flg_Here = (this.FindResource("バーコード").ToString()) + " " + ((Bar_Count + 1).ToString() + this.FindResource("行目").ToString());
                Count = 0;
                Boder_Ene = true;

                // Each barcode line holds a single Err, so only its message list is walked.
                for (int k = 0; k < Common.viewItems_barcode_lst[Bar_Count].Err.err.Count; k++)
                {
                    if (Count != 0)
                    {
                        Out_Flg_Here = "";
                        Boder_Ene = false;
                    }
                    //エラー有の項目の数分データ追加
                    Common.err_lst_class viewItem = new Common.err_lst_class()
                    {
                        err_Here = Out_Flg_Here,
                        err_Content = Common.viewItems_barcode_lst[Bar_Count].Err.err[k].Err_Messege,
                        err_border = Boder_Ene
                    };
                    Common.viewItems_err_lst.Add(viewItem);
                    Count++;
                }
            }
            //バーコード
            Out_Flg_Here = (this.FindResource("バーコード").ToString()) + (this.FindResource("設定").ToString());
            // Barcode settings form one group, labelled by two joined resources.
            Count = 0;
            Boder_Ene = true;

            for (int i = 0; i < Common.g_Err_Func.g_Err_Func_Barcode.Err.Count; i++)
            {
                for (int k = 0; k < Common.g_Err_Func.g_Err_Func_Barcode.Err[i].err.Count; k++)
                {
                    if (Count != 0)
                    {
                        Out_Flg_Here = "";
                        Boder_Ene = false;
                    }
                    // Messages in slot 1 get an extra " BarScan設定" suffix. On a later row the
                    // label was just blanked, so it becomes only the suffix with a leading space.
                    // If slot 1 holds the group's first row, the suffix follows the group label.
                    // The label is rebuilt per row, so the suffix never stacks.
                    if (i == 1)
                    {
                        Out_Flg_Here = Out_Flg_Here + " " + this.FindResource("BarScan").ToString() + (this.FindResource("設定").ToString());
                        // Building the list also writes the generic error text back into slot 1 of
                        // the stored barcode errors, once for each of its messages.
                        Common.g_Err_Func.g_Err_Func_Barcode.Err[i].Err_Message_Text = (this.FindResource("※エラーがあります").ToString());
                    }
                    //エラー有の項目の数分データ追加
                    Common.err_lst_class viewItem = new Common.err_lst_class()
                    {
                        err_Here = Out_Flg_Here,
                        err_Content = Common.g_Err_Func.g_Err_Func_Barcode.Err[i].err[k].Err_Messege,
                        err_border = Boder_Ene
                    };
                    Common.viewItems_err_lst.Add(viewItem);
                    Count++;
                }
            }
            //バーコード照合(文字合せ)
            Out_Flg_Here = (this.FindResource("照合テキスト").ToString());
            // The match-text group is one flat group, walked like the log.
            Count = 0;
            Boder_Ene = true;

            for (int i = 0; i < Common.g_Err_Func.g_Err_Func_Barcode_Write.Err.Count; i++)
            {
                for (int k = 0; k < Common.g_Err_Func.g_Err_Func_Barcode_Write.Err[i].err.Count; k++)
                {
                    if (Count != 0)
                    {
                        Out_Flg_Here = "";
                        Boder_Ene = false;
                    }
                    //エラー有の項目の数分データ追加
                    Common.err_lst_class viewItem = new Common.err_lst_class()
                    {
                        err_Here = Out_Flg_Here,
                        err_Content = Common.g_Err_Func.g_Err_Func_Barcode_Write.Err[i].err[k].Err_Messege,
                        err_border = Boder_Ene
                    };
                    Common.viewItems_err_lst.Add(viewItem);
                    Count++;
                }

            }

            //INIT
            Out_Flg_Here = (this.FindResource("INIT").ToString());
            // The INIT group has one unnumbered label.
            Count = 0;
            Boder_Ene = true;

            for (int i = 0; i < Common.g_Err_Func.g_Err_Func_INIT.Err.Count; i++)
            {
                for (int k = 0; k < Common.g_Err_Func.g_Err_Func_INIT.Err[i].err.Count; k++)
                {
                    if (Count != 0)
                    {
                        Out_Flg_Here = "";
                        Boder_Ene = false;
                    }
                    //エラー有の項目の数分データ追加
                    Common.err_lst_class viewItem = new Common.err_lst_class()
                    {
                        err_Here = Out_Flg_Here,
                        err_Content = Common.g_Err_Func.g_Err_Func_INIT.Err[i].err[k].Err_Messege,
                        err_border = Boder_Ene
                    };
                    Common.viewItems_err_lst.Add(viewItem);
                    Count++;
                }

            }

            //ONOFFroop
            Out_Flg_Here = (FindResource("ONOFF繰り返し").ToString());
            // The ON/OFF repeat group has one unnumbered label.
            Count = 0;
            Boder_Ene = true;

            for (int i = 0; i < Common.g_Err_Func.g_Err_Func_ONOFFroop.Err.Count; i++)
            {
                for (int k = 0; k < Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[i].err.Count; k++)
                {
                    if (Count != 0)
                    {
                        Out_Flg_Here = "";
                        Boder_Ene = false;
                    }
                    //エラー有の項目の数分データ追加
                    Common.err_lst_class viewItem = new Common.err_lst_class()
                    {
                        err_Here = Out_Flg_Here,
                        err_Content = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[i].err[k].Err_Messege,
                        err_border = Boder_Ene
                    };
                    Common.viewItems_err_lst.Add(viewItem);
                    Count++;
                }

            }

            //HardTima
            Out_Flg_Here = (this.FindResource("ハードタイマ").ToString());
            // The hardware timer group has one unnumbered label.
            Count = 0;
            Boder_Ene = true;

            for (int i = 0; i < Common.g_Err_Func.g_Err_Func_HardTima.Err.Count; i++)
            {
                for (int k = 0; k < Common.g_Err_Func.g_Err_Func_HardTima.Err[i].err.Count; k++)
                {
                    if (Count != 0)
                    {
                        Out_Flg_Here = "";
                        Boder_Ene = false;
                    }
                    //エラー有の項目の数分データ追加
                    Common.err_lst_class viewItem = new Common.err_lst_class()
                    {
                        err_Here = Out_Flg_Here,
                        err_Content = Common.g_Err_Func.g_Err_Func_HardTima.Err[i].err[k].Err_Messege,
                        err_border = Boder_Ene
                    };
                    Common.viewItems_err_lst.Add(viewItem);
                    Count++;
                }

            }
            //ｸﾛｯｸ
            for (int clock_count = 0; clock_count < Common.Clock_NUM; clock_count++)
            {
                // Clocks are numbered groups, one per index below Clock_NUM.
                Out_Flg_Here = (this.FindResource("CLK").ToString()) + " " + ((clock_count + 1).ToString());
                Count = 0;
                Boder_Ene = true;

                for (int j = 0; j < Common.g_Err_Func.g_Err_Func_Clock[clock_count].Err.Count; j++)
                {
                    for (int k = 0; k < Common.g_Err_Func.g_Err_Func_Clock[clock_count].Err[j].err.Count; k++)
                    {
                        if (Count != 0)
                        {
                            Out_Flg_Here = "";
                            Boder_Ene = false;
                        }
                        //エラー有の項目の数分データ追加
                        Common.err_lst_class viewItem = new Common.err_lst_class()
                        {
                            err_Here = Out_Flg_Here,
                            err_Content = Common.g_Err_Func.g_Err_Func_Clock[clock_count].Err[j].err[k].Err_Messege,
                            err_border = Boder_Ene
                        };
                        Common.viewItems_err_lst.Add(viewItem);
                        Count++;
                    }
                }
            }
            //Para
            Out_Flg_Here = (this.FindResource("Parameter").ToString());
            // Parameter errors come last. Their store has a fixed number of slots, built by
            // Para_Err_Clear.
            Count = 0;
            Boder_Ene = true;

            for (int i = 0; i < Common.g_Err_Func.g_Err_Func_Para.Err.Count; i++)
            {
                for (int k = 0; k < Common.g_Err_Func.g_Err_Func_Para.Err[i].err.Count; k++)
                {
                    if (Count != 0)
                    {
                        Out_Flg_Here = "";
                        Boder_Ene = false;
                    }
                    //エラー有の項目の数分データ追加
                    Common.err_lst_class viewItem = new Common.err_lst_class()
                    {
                        err_Here = Out_Flg_Here,
                        err_Content = Common.g_Err_Func.g_Err_Func_Para.Err[i].err[k].Err_Messege,
                        err_border = Boder_Ene
                    };
                    Common.viewItems_err_lst.Add(viewItem);
                    Count++;
                }

            }
            //Masterソースへ紐づけ
            Common.view_err_lst.Source = Common.viewItems_err_lst;
            //view_err_lstにバインド
            err_Lst1.Err_Lst.DataContext = Common.view_err_lst;
            //ｸﾞﾘｯﾄﾞｽﾌﾟﾘｯﾀｰ生成
            System.Windows.Controls.GridSplitter GS_0 = new System.Windows.Controls.GridSplitter()
            {
                Background = Common.Func_4472C4,
                Height = 10
            };
            // Only now does the list control enter the visual tree, already carrying its data
            // context.
            err_pnl.Children.Add(err_Lst1);

            // The second error row gets a star weight of 5. It is shared with the first row
            // according to their star weights.
            Err_RowDefinition2.Height = new GridLength(5, GridUnitType.Star); ;

            m_CommonData.Set_err_for1(true);

            // If the error row is not Auto sized, any height is replaced by a star weight of 150.
            // An Auto row is instead restored from lastRowHeight.
            if (Err_RowDefinition.Height != GridLength.Auto)
            {
                Err_RowDefinition.Height = new GridLength(150, GridUnitType.Star);
            }
            else
            {
                Err_RowDefinition.Height = lastRowHeight;
            }
        }

        /// <summary>
        /// Resets every error store, then refreshes the function panel so that the cleared state is
        /// drawn. The tag-based clearers receive 1 + 9000 = 9001. Because they test tag &gt; 9000,
        /// this picks their rebuild-everything branch instead of resetting a single index.
        /// </summary>
        public void Err_Message_Clear() //エラーのTrueをクリアする
        {
            // These resets run before the panel refresh below, so the refresh reads the new, empty
            // stores.
            MainTab_Err_Clear();
            Pro_Err_Clear();//全体設定_エラーをクリア
            Log_Err_Clear();//ログをクリア
            Log_FreeText_Err_Clear();//ログの自由記述をクリア

            // 9001 passes the "> 9000" test, so every timer, counter, multi, free, serial and
            // clock entry is rebuilt.
            Tima_Err_Clear(1 + 9000);
            Counta_Err_Clear(1 + 9000);
            Multi_Err_Clear(1 + 9000);
            Free_Err_Clear(1 + 9000);
            Serial_Set_Err_Clear();
            Serial_Err_Clear(1 + 9000);
            Barcode_Err_Clear();//バーコード
            Barcode_Write_Err_Clear();
            INIT_Err_Clear();//INIT
            ONOFFroop_Err_Clear();//ONOFF
            Hardtima_Err_Clear();//HardTima

            Clock_Err_Clear(1 + 9000);
            Memo_Err_Clear();//Memo
            // Para_Err_Clear both refills the parameter slots and re-points the controls of the
            // given panel at them.
            Para_Err_Clear(parametar);//Parameter
            // The refresh runs only when the function panel has a child. That first child is cast
            // to Main_Function, and the cast throws if another control type sits there.
            if (FunctionPanel.Children.Count != 0)
            {
                UserControls.Main_Function Main_Fun = (UserControls.Main_Function)FunctionPanel.Children[0];
                Main_Fun.Disp_Chenge();
                Main_Fun.Disp_Tree_Chenge();
            }
        }


        /// <summary>
        /// Rebuilds the program error store with OUT_NUM output entries followed by FLG_NUM flag
        /// entries, three slots each. This is the same index split that Err_Lst_Make uses for
        /// labels.
        /// </summary>
        public void Pro_Err_Clear()//全体設定エラークリア
        {
            // The list is cleared first so that the Add calls below put entry i at index i;
            // otherwise the indexing in the loops would hit old entries.
            Common.g_Err_Func.g_Err_Program.Clear();

            for (int i = 0; i < Common.OUT_NUM; i++)
            {
                Common.G_Err_Program g_Err_Work = new Common.G_Err_Program();
                Common.g_Err_Func.g_Err_Program.Add(g_Err_Work);

                // Each output gets exactly three slots, each showing the generic error text and
                // not enabled.
                for (int j = 0; j < 3; j++)
                {
                    Common.Err_Message_class err_Work = new Common.Err_Message_class()
                    {
                        Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                        Err_Message_Ene = false
                    };
                    Common.g_Err_Func.g_Err_Program[i].Err.Add(err_Work);
                }

            }
            // Flags are appended after all outputs, so flag i ends up at index i + OUT_NUM. With
            // OUT_NUM = 4, flag 0 is at index 4.
            for (int i = 0; i < Common.FLG_NUM; i++)
            {
                Common.G_Err_Program g_Err_Work = new Common.G_Err_Program();
                Common.g_Err_Func.g_Err_Program.Add(g_Err_Work);

                for (int j = 0; j < 3; j++)
                {
                    Common.Err_Message_class err_Work = new Common.Err_Message_class()
                    {
                        Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                        Err_Message_Ene = false
                    };
                    // The offset places the slots into the flag entry just added, not into an
                    // output entry.
                    Common.g_Err_Func.g_Err_Program[i + Common.OUT_NUM].Err.Add(err_Work);
                }

            }


        }
        /// <summary>
        /// Replaces the log error object with a new one instead of clearing it. Anything still
        /// holding the old object keeps seeing the old slots. It then adds three fresh slots and
        /// resets the three log tab colour flags.
        /// </summary>
        public void Log_Err_Clear()//ログエラークリア
        {
            Common.g_Err_Func.g_Err_Log = new Common.G_Err_Log();

            for (int j = 0; j < 3; j++)
            {
                Common.Err_Message_class err_Work = new Common.Err_Message_class()
                {
                    Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                    Err_Message_Ene = false
                };
                Common.g_Err_Func.g_Err_Log.Err.Add(err_Work);
                // ｴﾗｰの中身がなくなったらLogは元のColorに戻す
                m_CommonData.Tab_err_color_Log[j] = false;
            }

            // The condition view is refreshed only if the log panel has a child. That child is
            // cast to UserSD_Read, and the cast throws for any other type.
            if (LogPanel.Children.Count > 0)
            {
                UserSD_Read wk = ((UserSD_Read)LogPanel.Children[0]);
                wk.logCondition.reflesh();
            }
        }
        public void Log_FreeText_Err_Clear()//ログ自由記述クリア
        {
            // One fresh error object is made for each free-text block, normal and memory blocks
            // together. set_1block must have at least FREETEXT_PRO_NUM + FREETEXT_PRO_NUM_MEMOONRY
            // entries.
            for (int i = 0; i < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
            {
                Common.Err_Message_class err_Work = new Common.Err_Message_class()
                {
                    Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                    Err_Message_Ene = false,
                    Err_Color = 0       //0:エラーなし　1：エラーあり
                };

                // Each block gets its own new object; no instance is shared between blocks.
                m_CommonData.logFreeTextSettingData.set_1block[i].Err = err_Work;
            }

            // Resets the same tab flag at index 2 that Log_Err_Clear resets in its loop.
            m_CommonData.Tab_err_color_Log[2] = false;
        }

        /// <summary>
        /// Refills the parameter store with 35 new slots, then binds the panel's error controls to
        /// them by fixed index. The slots are new objects, so the controls must be re-pointed;
        /// otherwise they would keep showing the discarded entries. Indices 21, 22 and 26 get no
        /// control here.
        /// </summary>
        public void Para_Err_Clear(Parameter para)//パラメータ設定エラークリア
        {
            // Clearing before adding keeps the list at exactly 35 entries, which is what the fixed
            // indices below expect.
            Common.g_Err_Func.g_Err_Func_Para.Err.Clear();

            for (int i = 0; i < 35; i++)
            {
                Common.Err_Message_class err_Work = new Common.Err_Message_class()
                {
                    Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                    Err_Message_Ene = false
                };
                Common.g_Err_Func.g_Err_Func_Para.Err.Add(err_Work);
            }
            //全体設定_ﾊﾟﾗﾒｰﾀ
            para.err_Pro.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[0];//全体設定_ﾊﾟﾗﾒｰﾀ
                                                                                //Autoﾊﾟﾗﾒｰﾀ
            para.err_Auto.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[1];//Auto画面設定欄
                                                                                 //Manualﾊﾟﾗﾒｰﾀ
            para.err_Manual.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[2];//Manual画面設定欄
                                                                                   //extendﾊﾟﾗﾒｰﾀ
            para.err_IP1.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[3];
            // Slots 3 to 6 are the four IP fields, 7 to 10 the subnet fields and 11 to 14 the
            // default fields. Each group is ordered by field position.
            para.err_IP2.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[4];
            para.err_IP3.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[5];
            para.err_IP4.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[6];
            para.err_Subnet1.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[7];
            para.err_Subnet2.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[8];
            para.err_Subnet3.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[9];
            para.err_Subnet4.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[10];
            para.err_Default1.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[11];
            para.err_Default2.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[12];
            para.err_Default3.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[13];
            para.err_Default4.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[14];
            // Slots 15 to 20 are the port, name and timeout controls.
            para.err_Port.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[15];
            para.err_ContName.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[16];
            para.err_Timeout_Ena.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[17];
            para.err_Timeout_DisEna.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[18];
            para.err_Timeout_Min.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[19];
            para.err_Timeout_Sec.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[20];
            // The numbering jumps from 20 to 23; slots 21 and 22 exist in the list but no control
            // is bound to them here.
            para.err_Cycle_Serial.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[23];
            para.err_Cycle_Barcode.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[24];
            para.err_Cycle_SD.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[25];
            // Slot 26 is skipped the same way; 27 to 34 cover the remaining controls.
            para.err_Bar_Lang1.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[27];
            para.err_Bar_Lang2.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[28];
            para.err_IsIP_Ene.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[29];
            para.err_IsIP_DisEne.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[30];
            para.err_Limit.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[31];
            para.err_Scope.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[32];
            para.err_CorrectionValue.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[33];
            para.err_CorrectionMode.DataContext = Common.g_Err_Func.g_Err_Func_Para.Err[34];

            // 新規設定ｴﾗｰの情報削除
            for (int i = 0; i < m_CommonData.etherData.IpLimit.Count; i++)
            {
                m_CommonData.etherData.IpLimit[i].Ip1_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpLimit[i].Ip1_Err.Err_Message_Ene = false;
                m_CommonData.etherData.IpLimit[i].Ip2_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpLimit[i].Ip2_Err.Err_Message_Ene = false;
                m_CommonData.etherData.IpLimit[i].Ip3_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpLimit[i].Ip3_Err.Err_Message_Ene = false;
                m_CommonData.etherData.IpLimit[i].Ip4_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpLimit[i].Ip4_Err.Err_Message_Ene = false;
            }
            // 新規設定ｴﾗｰの情報削除
            for (int i = 0; i < m_CommonData.etherData.IpScope.Count; i++)
            {
                m_CommonData.etherData.IpScope[i].Ip1_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpScope[i].Ip1_Err.Err_Message_Ene = false;
                m_CommonData.etherData.IpScope[i].Ip2_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpScope[i].Ip2_Err.Err_Message_Ene = false;
                m_CommonData.etherData.IpScope[i].Ip3_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpScope[i].Ip3_Err.Err_Message_Ene = false;
                m_CommonData.etherData.IpScope[i].Ip4_Err.Err_Message_Text = "";
                m_CommonData.etherData.IpScope[i].Ip4_Err.Err_Message_Ene = false;
            }
        }
        /// <summary>
        /// A tag above 9000 rebuilds all timer entries and clears the whole timer tree group. Any
        /// other tag is a 0-based index; only that timer's entry and tree child are reset. It must
        /// be below both counts, or the indexing throws.
        /// </summary>
        public void Tima_Err_Clear(int tag)//タイマーエラークリア
        {
            if (tag > 9000)
            {
                // The list is cleared and refilled in order, so index i lines up with tree child i
                // and with the loops in Err_Lst_Make.
                Common.g_Err_Func.g_Err_Func_Tima.Clear();
                // Tree node 0 is the timer group. It and each child get Set_Err(0).
                Common.cTreeViewDatas[0].Set_Err(0);
                for (int i = 0; i < Common.Tima_NUM; i++)
                {
                    (Common.cTreeViewDatas[0].Func_tree_childoren)[i].Set_Err(0);
                    Common.G_Err_Func_Tima g_Err_Func_Work = new Common.G_Err_Func_Tima();
                    Common.g_Err_Func.g_Err_Func_Tima.Add(g_Err_Func_Work);

                    for (int j = 0; j < Common.Tima_Err_NUM; j++)
                    {
                        Common.Err_Message_class err_Work = new Common.Err_Message_class()
                        {
                            Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                            Err_Message_Ene = false
                        };
                        Common.g_Err_Func.g_Err_Func_Tima[i].Err.Add(err_Work);
                    }
                }
            }
            else
            {
                (Common.cTreeViewDatas[0].Func_tree_childoren)[tag].Set_Err(0);
                Common.G_Err_Func_Tima tima_Work = new Common.G_Err_Func_Tima();
                // Removing and then inserting at the same index swaps in an empty entry while
                // keeping every other timer at its position. With tag = 2 only the third entry is
                // replaced.
                Common.g_Err_Func.g_Err_Func_Tima.Remove(Common.g_Err_Func.g_Err_Func_Tima[tag]);
                Common.g_Err_Func.g_Err_Func_Tima.Insert(tag, tima_Work);

                for (int i = 0; i < Common.Tima_Err_NUM; i++)
                {
                    Common.Err_Message_class err_Work = new Common.Err_Message_class()
                    {
                        Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                        Err_Message_Ene = false
                    };
                    // The new entry gets Tima_Err_NUM fresh slots, the same count the full rebuild
                    // gives each timer.
                    Common.g_Err_Func.g_Err_Func_Tima[tag].Err.Add(err_Work);
                }

            }
        }

        /// <summary>
        /// The counter version of the timer reset. It uses tree node 1, Counta_NUM entries and
        /// Counta_Err_NUM slots per entry.
        /// </summary>
        public void Counta_Err_Clear(int tag)//カウンタエラークリア
        {
            if (tag > 9000)
            {
                Common.g_Err_Func.g_Err_Func_Counta.Clear();
                Common.cTreeViewDatas[1].Set_Err(0);
                for (int i = 0; i < Common.Counta_NUM; i++)
                {
                    (Common.cTreeViewDatas[1].Func_tree_childoren)[i].Set_Err(0);
                    Common.G_Err_Func_Counta g_Err_Func_Work = new Common.G_Err_Func_Counta();
                    Common.g_Err_Func.g_Err_Func_Counta.Add(g_Err_Func_Work);

                    for (int j = 0; j < Common.Counta_Err_NUM; j++)
                    {
                        Common.Err_Message_class err_Work = new Common.Err_Message_class()
                        {
                            Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                            Err_Message_Ene = false
                        };
                        Common.g_Err_Func.g_Err_Func_Counta[i].Err.Add(err_Work);
                    }
                }
            }
            else
            {
                (Common.cTreeViewDatas[1].Func_tree_childoren)[tag].Set_Err(0);
                Common.G_Err_Func_Counta counta_Work = new Common.G_Err_Func_Counta();
                // Remove and then Insert keep the other counters at their indices, so only the
                // entry at tag changes.
                Common.g_Err_Func.g_Err_Func_Counta.Remove(Common.g_Err_Func.g_Err_Func_Counta[tag]);
                Common.g_Err_Func.g_Err_Func_Counta.Insert(tag, counta_Work);

                for (int i = 0; i < Common.Counta_Err_NUM; i++)
                {
                    Common.Err_Message_class err_Work = new Common.Err_Message_class()
                    {
                        Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                        Err_Message_Ene = false
                    };
                    Common.g_Err_Func.g_Err_Func_Counta[tag].Err.Add(err_Work);
                }
            }
        }

        /// <summary>
        /// The multi version of the same reset. It uses tree node 2, Multi_NUM entries and
        /// Multi_Err_NUM slots per entry.
        /// </summary>
        public void Multi_Err_Clear(int tag)//ﾏﾙﾁｶｳﾝﾀエラークリア
        {
            if (tag > 9000)
            {
                Common.g_Err_Func.g_Err_Func_Multi.Clear();
                Common.cTreeViewDatas[2].Set_Err(0);
                for (int i = 0; i < Common.Multi_NUM; i++)
                {
                    (Common.cTreeViewDatas[2].Func_tree_childoren)[i].Set_Err(0);
                    Common.G_Err_Func_Multi g_Err_Func_Work = new Common.G_Err_Func_Multi();
                    Common.g_Err_Func.g_Err_Func_Multi.Add(g_Err_Func_Work);

                    for (int j = 0; j < Common.Multi_Err_NUM; j++)
                    {
                        Common.Err_Message_class err_Work = new Common.Err_Message_class()
                        {
                            Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                            Err_Message_Ene = false
                        };
                        Common.g_Err_Func.g_Err_Func_Multi[i].Err.Add(err_Work);
                    }
                }
            }
            else
            {
                (Common.cTreeViewDatas[2].Func_tree_childoren)[tag].Set_Err(0);
                Common.G_Err_Func_Multi multi_Work = new Common.G_Err_Func_Multi();
                // The entry at tag is swapped for an empty one, and the positions of all others
                // stay the same.
                Common.g_Err_Func.g_Err_Func_Multi.Remove(Common.g_Err_Func.g_Err_Func_Multi[tag]);
                Common.g_Err_Func.g_Err_Func_Multi.Insert(tag, multi_Work);

                for (int i = 0; i < Common.Multi_Err_NUM; i++)
                {
                    Common.Err_Message_class err_Work = new Common.Err_Message_class()
                    {
                        Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                        Err_Message_Ene = false
                    };
                    Common.g_Err_Func.g_Err_Func_Multi[tag].Err.Add(err_Work);
                }
            }
        }

        /// <summary>
        /// The free version, on tree node 3. Each entry gets three group slots. Every button in the
        /// matching g_Func_Free entry also gets a new default error object; these button objects
        /// are what Err_Lst_Make reads for free rows.
        /// </summary>
        public void Free_Err_Clear(int tag)//自由応答エラークリア
        {
            if (tag > 9000)
            {
                Common.g_Err_Func.g_Err_Func_Free.Clear();
                Common.cTreeViewDatas[3].Set_Err(0);
                for (int i = 0; i < Common.Free_NUM; i++)
                {
                    (Common.cTreeViewDatas[3].Func_tree_childoren)[i].Set_Err(0);
                    Common.G_Err_Func_Free g_Err_Func_Work = new Common.G_Err_Func_Free();
                    Common.g_Err_Func.g_Err_Func_Free.Add(g_Err_Func_Work);

                    // The free groups use a fixed count of three slots.
                    for (int j = 0; j < 3; j++)
                    {
                        Common.Err_Message_class err_Work = new Common.Err_Message_class()
                        {
                            Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                            Err_Message_Ene = false
                        };
                        Common.g_Err_Func.g_Err_Func_Free[i].Err.Add(err_Work);
                    }

                    //Freeのボタン１つ１つのクリア
                    for (int j = 0; j < Common.g_Func_Free[i].Btn.Count; j++)
                    {
                        // Button errors are made with no text or flag set, unlike the group slots
                        // above, which carry the generic message.
                        Common.Err_Message_class err_Work = new Common.Err_Message_class();

                        Common.g_Func_Free[i].Btn[j].Err = err_Work;

                    }

                }
            }
            else
            {
                (Common.cTreeViewDatas[3].Func_tree_childoren)[tag].Set_Err(0);
                Common.G_Err_Func_Free free_Work = new Common.G_Err_Func_Free();
                // Only the entry at tag is swapped. It must also be a valid index into g_Func_Free
                // below.
                Common.g_Err_Func.g_Err_Func_Free.Remove(Common.g_Err_Func.g_Err_Func_Free[tag]);
                Common.g_Err_Func.g_Err_Func_Free.Insert(tag, free_Work);

                for (int i = 0; i < 3; i++)
                {
                    Common.Err_Message_class err_Work = new Common.Err_Message_class()
                    {
                        Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                        Err_Message_Ene = false
                    };
                    Common.g_Err_Func.g_Err_Func_Free[tag].Err.Add(err_Work);
                }

                //Freeのボタン１つ１つのクリア
                for (int i = 0; i < Common.g_Func_Free[tag].Btn.Count; i++)
                {
                    Common.Err_Message_class err_Work = new Common.Err_Message_class();

                    Common.g_Func_Free[tag].Btn[i].Err = err_Work;

                }
            }
        }

        /// <summary>
        /// Resets the overall serial settings: it clears the first child under tree node 5 and
        /// refills the settings store with Serial_Set_Err_NUM new slots.
        /// </summary>
        public void Serial_Set_Err_Clear()//通信全体エラークリア
        {
            // Clearing first keeps the store at exactly Serial_Set_Err_NUM entries after the loop.
            Common.g_Err_Func.g_Err_Func_Serial_Set.Err.Clear();

            (Common.cTreeViewDatas[5].Func_tree_childoren)[0].Set_Err(0);
            for (int i = 0; i < Common.Serial_Set_Err_NUM; i++)
            {
                Common.Err_Message_class err_Work = new Common.Err_Message_class()
                {
                    Err_Message_Text = (this.FindResource("※エラーがあります").ToString()),
                    Err_Message_Ene = false
                };
                Common.g_Err_Func.g_Err_Func_Serial_Set.Err.Add(err_Work);
            }
        }
    }

}
