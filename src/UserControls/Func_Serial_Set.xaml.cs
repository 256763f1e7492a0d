/*
 * Edits the shared serial-communication settings object Common.g_Func_Serial_Set and mirrors it on
 * screen. DataSet copies the stored option indexes into the combo boxes, binds panels to the
 * shared object and to Common.chenge, looks up the machine name and locks or unlocks the
 * manual-settings group; it is re-run after every step that replaces the machine. Picking a
 * machine copies that machine's serial parameters into the shared object and, if the user
 * confirms, its command templates into the Common.g_Func_Serial slots, then refreshes the tree,
 * this view and the optional Func_Serial_Pro view. Edit handlers write straight into the shared
 * state and then call MainWindow.undo_redo_setting. Registering a machine packs the current
 * settings into a MachineAddClass, saves it and reloads the user machine list before switching to
 * that machine.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using WelvaVia.Forms;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Serial_Set.xaml の相互作用ロジック
    /// </summary>
    public partial class Func_Serial_Set : System.Windows.Controls.UserControl
    {

        /// <summary>
        /// Host Main_Function. Label_MouseDown, lbl_sec_MouseDown, txtTimeout_MouseDown and
        /// Image_MouseDown_Reset use it for the dialog owner, the panel check and the tree redraw,
        /// so it must be set before those can fire; only txt_err_ini_TextChanged checks it for
        /// null.
        /// </summary>
        private Main_Function _mainFunc;
        public Main_Function mainFunc
        {
            get { return _mainFunc; }
            set { _mainFunc = value; }
        }

        //------------------------------
        // コンストラクタ
        //------------------------------
        public Func_Serial_Set()
        {
            // Must run before DataSet, because DataSet reads and sets the named controls that this
            // call creates.
            InitializeComponent();

            this.DataSet();
        }

        /// <summary>
        /// Optional second view of the same settings. After a machine is picked, its
        /// DataSet(Common.chenge) is called so it shows the new values; while it is null that
        /// refresh is skipped.
        /// </summary>
        private Func_Serial_Pro _serial_pro;
        public Func_Serial_Pro serial_pro
        {
            get { return _serial_pro; }
            set { _serial_pro = value; }
        }

        //------------------------------
        // データセット
        //------------------------------
        private void DataSet()
        {


            // Rebuilds the view from shared state. The five combo boxes get their stored indexes
            // directly, while the other controls receive a DataContext so their XAML bindings read
            // the shared object. Runs from the constructor, after a machine is picked and after a
            // machine is registered.
            cmb1.SelectedIndex = Common.g_Func_Serial_Set.Speed_index;
            cmb2.SelectedIndex = Common.g_Func_Serial_Set.DataBit_index;
            cmb3.SelectedIndex = Common.g_Func_Serial_Set.ParityCheck_index;
            cmb4.SelectedIndex = Common.g_Func_Serial_Set.StopBit_index;
            cmb5.SelectedIndex = Common.g_Func_Serial_Set.CRLF_index;
            this.cmb6.DataContext = Common.g_Func_Serial_Set;
            this.Scan_Set_pnl.DataContext = Common.g_Func_Serial_Set;
            this.txtTimeout.DataContext = Common.g_Func_Serial_Set;
            this.rdb1_1.DataContext = Common.g_Func_Serial_Set;
            this.rdb1_2.DataContext = Common.g_Func_Serial_Set;
            this.Timeout_Set_pnl.DataContext = Common.g_Func_Serial_Set;
            // This panel binds to Common.chenge, the object that holds the display texts set
            // through its Set_Func_serial_set_* methods, not to the settings object.
            this.Timeout_Set_pnl2.DataContext = Common.chenge;

            // Machine_type 0 means a built-in machine, found by Index in Common.Machine_lst. Any
            // other type is matched in Common.Machine_u_lst on three fields: MechaData.Maker
            // against Kind, MechaData.Kind against Type and MechaData.Model against Name. This is
            // the same pairing Label_MouseDown uses when it stores a selection.
            if (Common.g_Func_Serial_Set.Machine_type == 0)
            {
                // There is no break, so if several built-in entries share the index the last one
                // supplies the name. If none matches, Machine_name keeps its previous value.
                for (int i = 0; i < Common.Machine_lst.Count; i++)
                {
                    if (Common.Machine_lst[i].Index == Common.g_Func_Serial_Set.Machine_index)
                    {
                        Common.g_Func_Serial_Set.Machine_name = Common.Machine_lst[i].Name;
                    }
                }
            }
            else
            {
                // The loop stops at the first user entry that matches all three fields. If none
                // matches, Machine_name keeps its previous value.
                for (int i = 0; i < Common.Machine_u_lst.Count; i++)
                {
                    if (Common.Machine_u_lst[i].Kind == Common.g_Func_Serial_Set.MechaData.Maker
                     && Common.Machine_u_lst[i].Type == Common.g_Func_Serial_Set.MechaData.Kind
                     && Common.Machine_u_lst[i].Name == Common.g_Func_Serial_Set.MechaData.Model)
                    {
                        Common.g_Func_Serial_Set.Machine_name = Common.Machine_u_lst[i].Name;
                        break;
                    }
                }
            }
            // The name is pushed to the display after the lookup, so the label shows the resolved
            // name.
            Common.chenge.Set_Func_serial_set_lbl8_Text(Common.g_Func_Serial_Set.Machine_name);

            // Manual parameters are locked when a specific built-in machine is chosen (index not
            // 0) or any user machine is chosen, and Machine_Other records 0. For example, type 0
            // with index 3 locks them, type 0 with index 0 leaves them editable with Machine_Other
            // 1, and type 1 with any index locks them.
            if ((Common.g_Func_Serial_Set.Machine_index != 0 && Common.g_Func_Serial_Set.Machine_type == 0)
                 || Common.g_Func_Serial_Set.Machine_type == 1)
            {
                Common.g_Func_Serial_Set.Machine_Other = 0;
                // Locked state: the group is disabled and it, its labels and every option text are
                // painted with the grey Func_A6A6A6 brush.
                this.grp_set.IsEnabled = false;
                this.grp_set.Foreground = Common.Func_A6A6A6;
                this.grp_set.Background = Common.Func_D9D9D9;
                this.cmb1_lbl.Foreground = Common.Func_A6A6A6;
                this.cmb2_lbl.Foreground = Common.Func_A6A6A6;
                this.cmb3_lbl.Foreground = Common.Func_A6A6A6;
                this.cmb4_lbl.Foreground = Common.Func_A6A6A6;
                this.cmb5_lbl.Foreground = Common.Func_A6A6A6;
                this.cmb1_1.Foreground = Common.Func_A6A6A6;
                this.cmb1_2.Foreground = Common.Func_A6A6A6;
                this.cmb1_3.Foreground = Common.Func_A6A6A6;
                this.cmb1_4.Foreground = Common.Func_A6A6A6;
                this.cmb1_5.Foreground = Common.Func_A6A6A6;
                this.cmb2_1.Foreground = Common.Func_A6A6A6;
                this.cmb2_2.Foreground = Common.Func_A6A6A6;
                this.cmb3_1.Foreground = Common.Func_A6A6A6;
                this.cmb3_2.Foreground = Common.Func_A6A6A6;
                this.cmb3_3.Foreground = Common.Func_A6A6A6;
                this.cmb4_1.Foreground = Common.Func_A6A6A6;
                this.cmb4_2.Foreground = Common.Func_A6A6A6;
                this.cmb5_1.Foreground = Common.Func_A6A6A6;
                this.cmb5_2.Foreground = Common.Func_A6A6A6;
                this.lbl_TestStart.Foreground = Common.Func_A6A6A6;
            }
            else
            {
                Common.g_Func_Serial_Set.Machine_Other = 1;
                // Editable state: the group is enabled on a white background and its texts use the
                // dark Func_404040 brush.
                this.grp_set.IsEnabled = true;
                this.grp_set.Foreground = Common.Func_404040;
                this.grp_set.Background = Brushes.White;
                this.cmb1_lbl.Foreground = Common.Func_404040;
                this.cmb2_lbl.Foreground = Common.Func_404040;
                this.cmb3_lbl.Foreground = Common.Func_404040;
                this.cmb4_lbl.Foreground = Common.Func_404040;
                this.cmb5_lbl.Foreground = Common.Func_404040;
                this.cmb1_1.Foreground = Common.Func_404040;
                this.cmb1_2.Foreground = Common.Func_404040;
                this.cmb1_3.Foreground = Common.Func_404040;
                this.cmb1_4.Foreground = Common.Func_404040;
                this.cmb1_5.Foreground = Common.Func_404040;
                this.cmb2_1.Foreground = Common.Func_404040;
                this.cmb2_2.Foreground = Common.Func_404040;
                this.cmb3_1.Foreground = Common.Func_404040;
                this.cmb3_2.Foreground = Common.Func_404040;
                this.cmb3_3.Foreground = Common.Func_404040;
                this.cmb4_1.Foreground = Common.Func_404040;
                this.cmb4_2.Foreground = Common.Func_404040;
                this.cmb5_1.Foreground = Common.Func_404040;
                this.cmb5_2.Foreground = Common.Func_404040;
                // The test-start label turns white only here; in the locked state it is grey like
                // the rest.
                this.lbl_TestStart.Foreground = Common.Func_FFFFFF;
            }

            // Timeout seconds and the error command text are shown through Common.chenge and not
            // bound directly.
            Common.chenge.Set_Func_serial_set_lbl_sec_Text(Common.g_Func_Serial_Set.TimeOut_sec.ToString());
            Common.chenge.Set_Func_serial_set_txt3_Text(Common.g_Func_Serial_Set.Err_ini);
            // Binds the twelve error indicators to Err[0]..Err[11], with err10_2 taking Err[11].
            // The Err collection must hold at least twelve entries or this throws.
            this.err0.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[0];
            this.err1.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[1];
            this.err2.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[2];
            this.err3.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[3];
            this.err4.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[4];
            this.err5.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[5];
            this.err6.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[6];
            this.err7.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[7];
            this.err8.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[8];
            this.err9.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[9];
            this.err10.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[10];
            this.err10_2.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[11];
        }

        //------------------------------
        // マシン選択ボタン押下イベント
        //------------------------------
        private void Label_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A first selection window is built, shown at Opacity 0 and closed at once, so it
            // never becomes visible. Only the second instance below is used for the choice.
            Func_Serial_set_MachinSelect_Window win_tmp = new Func_Serial_set_MachinSelect_Window(Common.g_Func_Serial_Set.Machine_index, this);
            win_tmp.Opacity = 0;
            win_tmp.Show();
            win_tmp.Close();

            // The real dialog gets this control, the main window as owner and the application
            // resources, then blocks in ShowDialog until it closes.
            Func_Serial_set_MachinSelect_Window win = new Func_Serial_set_MachinSelect_Window(Common.g_Func_Serial_Set.Machine_index, this);
            win.Func_serial = this;//アップのために
            win.Owner = (Window)this.mainFunc.mainwindow;
            win.Resources = Common.main.Resources;
            win.ShowDialog();

            // Only a confirmed choice changes settings. On cancel, control goes straight to the
            // enable/grey block at the end of this method.
            if (win.ok)
            {
                // Stores the machine's identity with the same field pairing that DataSet uses for
                // the user-list lookup.
                Common.g_Func_Serial_Set.MechaData.Maker = win.takeout.Kind;
                Common.g_Func_Serial_Set.MechaData.Kind = win.takeout.Type;
                Common.g_Func_Serial_Set.MechaData.Model = win.takeout.Name;
                Common.g_Func_Serial_Set.Machine_type   = win.takeout.DefOrUser;

                // Each option index is found by comparing the machine's text with each option's
                // display text in Common.chenge. The comb2_1..comb2_5 texts give Speed_index 0..4,
                // so a Speed equal to the comb2_3 text gives index 2. The ifs are independent:
                // with no match the old index stays, and with two equal texts the later one wins.
                if (Common.chenge.Func_serial_set_comb2_1_Text == win.takeout.machine_Lst_Set.Speed)
                {
                    Common.g_Func_Serial_Set.Speed_index = 0;

                }
                if (Common.chenge.Func_serial_set_comb2_2_Text == win.takeout.machine_Lst_Set.Speed)
                {
                    Common.g_Func_Serial_Set.Speed_index = 1;
                }
                if (Common.chenge.Func_serial_set_comb2_3_Text == win.takeout.machine_Lst_Set.Speed)
                {
                    Common.g_Func_Serial_Set.Speed_index = 2;
                }
                if (Common.chenge.Func_serial_set_comb2_4_Text == win.takeout.machine_Lst_Set.Speed)
                {
                    Common.g_Func_Serial_Set.Speed_index = 3;
                }
                if (Common.chenge.Func_serial_set_comb2_5_Text == win.takeout.machine_Lst_Set.Speed)
                {
                    Common.g_Func_Serial_Set.Speed_index = 4;
                }
                // The same text matching follows for the other options: data bit (two options),
                // parity (three), stop bit (two) and line ending (two).
                if (Common.chenge.Func_serial_set_comb3_1_Text == win.takeout.machine_Lst_Set.DataBit)
                {
                    Common.g_Func_Serial_Set.DataBit_index = 0;
                }
                if (Common.chenge.Func_serial_set_comb3_2_Text == win.takeout.machine_Lst_Set.DataBit)
                {
                    Common.g_Func_Serial_Set.DataBit_index = 1;
                }
                if (Common.chenge.Func_serial_set_comb4_1_Text == win.takeout.machine_Lst_Set.ParityCheck)
                {
                    Common.g_Func_Serial_Set.ParityCheck_index = 0;
                }
                if (Common.chenge.Func_serial_set_comb4_2_Text == win.takeout.machine_Lst_Set.ParityCheck)
                {
                    Common.g_Func_Serial_Set.ParityCheck_index = 1;
                }
                if (Common.chenge.Func_serial_set_comb4_3_Text == win.takeout.machine_Lst_Set.ParityCheck)
                {
                    Common.g_Func_Serial_Set.ParityCheck_index = 2;
                }
                if (Common.chenge.Func_serial_set_comb5_1_Text == win.takeout.machine_Lst_Set.StopBit)
                {
                    Common.g_Func_Serial_Set.StopBit_index = 0;
                }
                if (Common.chenge.Func_serial_set_comb5_2_Text == win.takeout.machine_Lst_Set.StopBit)
                {
                    Common.g_Func_Serial_Set.StopBit_index = 1;
                }
                if (Common.chenge.Func_serial_set_comb6_1_Text == win.takeout.machine_Lst_Set.CRLF)
                {
                    Common.g_Func_Serial_Set.CRLF_index = 0;
                }
                if (Common.chenge.Func_serial_set_comb6_2_Text == win.takeout.machine_Lst_Set.CRLF)
                {
                    Common.g_Func_Serial_Set.CRLF_index = 1;
                }

                // EndCode is copied even when empty, and an empty code first sets EndCode_Ene to
                // 0. A non-empty EndCode_Ene text below still overrides this: EndCode "" with
                // EndCode_Ene "1" ends with EndCode_Ene 1.
                Common.g_Func_Serial_Set.EndCode = win.takeout.machine_Lst_Set.EndCode;
                if (win.takeout.machine_Lst_Set.EndCode == "")
                {
                    Common.g_Func_Serial_Set.EndCode_Ene = 0;
                }

                int mode_index;
                // When parsing fails, TryParse leaves 0, so an empty or non-numeric Mode_index is
                // stored as 0.
                int.TryParse(win.takeout.machine_Lst_Set.Mode_index, out mode_index);
                Common.g_Func_Serial_Set.Mode_index = mode_index;

                //マシン追加時はwin.takeout.machine_Lst_Set.Serial_Timeoutが空欄の場合があるため、チェックを入れる
                if (win.takeout.machine_Lst_Set.Serial_Timeout != "")
                {
                    // A timeout text that Ex_France.TryParseFloat cannot read is stored as 0,
                    // while an empty text leaves the previous timeout in place.
                    double sTimeout = 0;
                    double tempdata;
                    if (Ex_France.TryParseFloat(win.takeout.machine_Lst_Set.Serial_Timeout, out tempdata))
                    {
                        sTimeout = tempdata;
                    }
                    Common.g_Func_Serial_Set.Serial_Timeout = sTimeout;
                }

                if (win.takeout.machine_Lst_Set.EndCode_Ene != "")
                {
                    int endCodeEne;
                    // A non-numeric EndCode_Ene text parses to 0 and disables the end code.
                    int.TryParse(win.takeout.machine_Lst_Set.EndCode_Ene, out endCodeEne);
                    Common.g_Func_Serial_Set.EndCode_Ene = endCodeEne;
                }

                if (win.takeout.machine_Lst_Set.EndCode != "")
                {
                    Common.g_Func_Serial_Set.EndCode = win.takeout.machine_Lst_Set.EndCode;
                }

                if (win.takeout.machine_Lst_Set.CRLF != "")
                {
                    Common.g_Func_Serial_Set.Err_ini = win.takeout.machine_Lst_Set.CRLF;
                }

                // The prompt is looked up by its Japanese resource key. FindResource throws if the
                // key is missing. If the user declines, the machine's serial parameters stay
                // applied but the command slots are left untouched.
                object tmp1 = this.FindResource("選択した機器用のテンプレート設定を行います。よろしいですか？");
                if (Common.main.MessageBox_Ex_Window(1, 0, tmp1.ToString()))
                {
                    // Template i fills serial slot i: memo name, the EneDisa flag reset to 0, send
                    // command and receive count. Convert.ToInt32 throws on non-numeric text, which
                    // stops the loop with earlier slots already overwritten.
                    for (int i = 0; i < win.takeout.machine_Lst_Temps.Count; i++)
                    {
                        MainWindow.m_CommonData.signalSERIAL[i].strMemo = win.takeout.machine_Lst_Temps[i].DataName;
                        Common.g_Func_Serial[i].EneDisa = 0;

                        Common.g_Func_Serial[i].Send_Command_Data = win.takeout.machine_Lst_Temps[i].Command;
                        Common.g_Func_Serial[i].RecNum = Convert.ToInt32(win.takeout.machine_Lst_Temps[i].RecCommandNum);

                        // Clipping is off only when both CutPoint and CutCount are exactly "0".
                        // For example, "0" and "5" turn it on with Clip_Start 0 and Clip_End 5.
                        // When it is off, the other clip fields keep their previous values.
                        if (win.takeout.machine_Lst_Temps[i].CutPoint == "0" && win.takeout.machine_Lst_Temps[i].CutCount == "0")
                        {
                            Common.g_Func_Serial[i].Clip_Ene = 0;
                        }
                        else
                        {
                            Common.g_Func_Serial[i].Clip_Ene = 1;
                            Common.g_Func_Serial[i].Clip_Start = Convert.ToInt32(win.takeout.machine_Lst_Temps[i].CutPoint);
                            Common.g_Func_Serial[i].Clip_End = Convert.ToInt32(win.takeout.machine_Lst_Temps[i].CutCount);
                            Common.g_Func_Serial[i].Cut_Start_How = Convert.ToInt32(win.takeout.machine_Lst_Temps[i].Cut_Start_How);
                            Common.g_Func_Serial[i].Cut_End_How = Convert.ToInt32(win.takeout.machine_Lst_Temps[i].Cut_End_How);
                            Common.g_Func_Serial[i].CountText = win.takeout.machine_Lst_Temps[i].CountText;
                            Common.g_Func_Serial[i].CountIndex = Convert.ToInt32(win.takeout.machine_Lst_Temps[i].CountIndex);
                            Common.g_Func_Serial[i].Count_After = Convert.ToInt32(win.takeout.machine_Lst_Temps[i].Count_After);
                            Common.g_Func_Serial[i].EndChar = win.takeout.machine_Lst_Temps[i].EndChar;
                        }

                        // The conversion base is set whether or not clipping is enabled.
                        Common.g_Func_Serial[i].RecBaseData = Convert.ToInt32(win.takeout.machine_Lst_Temps[i].Conversion);
                    }

                    // Slots after the last template, up to Common.Serial_NUM, are cleared. With 3
                    // templates and 10 slots, slots 3 to 9 get an empty memo and are reset by
                    // Serial_Reset, whose returned array replaces Common.g_Func_Serial.
                    for (int i = win.takeout.machine_Lst_Temps.Count; i < Common.Serial_NUM; i++)
                    {
                        MainWindow.m_CommonData.signalSERIAL[i].strMemo = "";
                        Common.g_Func_Serial = Common.main.Serial_Reset(i, Common.g_Func_Serial);
                    }
                }

                //TreeView再描画
                this.mainFunc.Disp_Tree_Chenge();

                // Re-running DataSet after the index updates moves the combo boxes, the machine
                // label and the lock state to the new machine.
                this.DataSet();

                //このUSERCのセットを行い右側も再表示する
                if (this._serial_pro != null)
                {
                    // This passes the same Common.chenge display object, so the second view reads
                    // the texts DataSet just set.
                    this._serial_pro.DataSet(Common.chenge);
                }

                //アンドゥ設定
                MainWindow.undo_redo_setting();
            }


            // Runs after both confirm and cancel and reapplies the lock rule: editable only for
            // built-in index 0. Unlike DataSet, it does not change Machine_Other or the group
            // background.
            if (Common.g_Func_Serial_Set.Machine_index == 0 && Common.g_Func_Serial_Set.Machine_type == 0)
            {
                this.grp_set.IsEnabled = true;
                this.cmb1_lbl.Foreground = Common.Func_404040;
                this.cmb2_lbl.Foreground = Common.Func_404040;
                this.cmb3_lbl.Foreground = Common.Func_404040;
                this.cmb4_lbl.Foreground = Common.Func_404040;
                this.cmb5_lbl.Foreground = Common.Func_404040;
                this.cmb1_1.Foreground = Common.Func_404040;
                this.cmb1_2.Foreground = Common.Func_404040;
                this.cmb1_3.Foreground = Common.Func_404040;
                this.cmb1_4.Foreground = Common.Func_404040;
                this.cmb1_5.Foreground = Common.Func_404040;
                this.cmb2_1.Foreground = Common.Func_404040;
                this.cmb2_2.Foreground = Common.Func_404040;
                this.cmb3_1.Foreground = Common.Func_404040;
                this.cmb3_2.Foreground = Common.Func_404040;
                this.cmb3_3.Foreground = Common.Func_404040;
                this.cmb4_1.Foreground = Common.Func_404040;
                this.cmb4_2.Foreground = Common.Func_404040;
                this.cmb5_1.Foreground = Common.Func_404040;
                this.cmb5_2.Foreground = Common.Func_404040;
                this.lbl_TestStart.Foreground = Common.Func_FFFFFF;
            }
            else
            {
                this.grp_set.IsEnabled = false;
                this.cmb1_lbl.Foreground = Common.Func_A6A6A6;
                this.cmb2_lbl.Foreground = Common.Func_A6A6A6;
                this.cmb3_lbl.Foreground = Common.Func_A6A6A6;
                this.cmb4_lbl.Foreground = Common.Func_A6A6A6;
                this.cmb5_lbl.Foreground = Common.Func_A6A6A6;
                this.cmb1_1.Foreground = Common.Func_A6A6A6;
                this.cmb1_2.Foreground = Common.Func_A6A6A6;
                this.cmb1_3.Foreground = Common.Func_A6A6A6;
                this.cmb1_4.Foreground = Common.Func_A6A6A6;
                this.cmb1_5.Foreground = Common.Func_A6A6A6;
                this.cmb2_1.Foreground = Common.Func_A6A6A6;
                this.cmb2_2.Foreground = Common.Func_A6A6A6;
                this.cmb3_1.Foreground = Common.Func_A6A6A6;
                this.cmb3_2.Foreground = Common.Func_A6A6A6;
                this.cmb3_3.Foreground = Common.Func_A6A6A6;
                this.cmb4_1.Foreground = Common.Func_A6A6A6;
                this.cmb4_2.Foreground = Common.Func_A6A6A6;
                this.cmb5_1.Foreground = Common.Func_A6A6A6;
                this.cmb5_2.Foreground = Common.Func_A6A6A6;
                this.lbl_TestStart.Foreground = Common.Func_A6A6A6;
            }


        }

        //------------------------------
        //「速度」コンボボックス
        //------------------------------
        private void ComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The selected item's position in Items becomes the stored index. If the item is not
            // in the list, IndexOf gives -1.
            System.Windows.Controls.ComboBox cb = (System.Windows.Controls.ComboBox)sender;
            Common.g_Func_Serial_Set.Speed_index = cb.Items.IndexOf(cb.SelectedItem);

            // Called after the write, so the undo state is taken from the updated value. Each
            // combo handler below follows this order.
            MainWindow.undo_redo_setting();
        }

        //------------------------------
        //「データビット」コンボボックス
        //------------------------------
        private void ComboBox_SelectionChanged_1(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox cb = (System.Windows.Controls.ComboBox)sender;
            // Data-bit selection is stored the same way as speed.
            Common.g_Func_Serial_Set.DataBit_index = cb.Items.IndexOf(cb.SelectedItem);

            MainWindow.undo_redo_setting();
        }

        //------------------------------
        //「パリティチェック」コンボボックス
        //------------------------------
        private void ComboBox_SelectionChanged_2(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox cb = (System.Windows.Controls.ComboBox)sender;
            // Parity selection is stored the same way as speed.
            Common.g_Func_Serial_Set.ParityCheck_index = cb.Items.IndexOf(cb.SelectedItem);

            MainWindow.undo_redo_setting();
        }

        //------------------------------
        //「ストップビット」コンボボックス
        //------------------------------
        private void ComboBox_SelectionChanged_3(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox cb = (System.Windows.Controls.ComboBox)sender;
            // Stop-bit selection is stored the same way as speed.
            Common.g_Func_Serial_Set.StopBit_index = cb.Items.IndexOf(cb.SelectedItem);

            MainWindow.undo_redo_setting();
        }

        //------------------------------
        //「改行制御」コンボボックス
        //------------------------------
        private void cmb5_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            System.Windows.Controls.ComboBox cb = (System.Windows.Controls.ComboBox)sender;
            // Line-ending selection comes from cmb5 and is stored as CRLF_index.
            Common.g_Func_Serial_Set.CRLF_index = cb.Items.IndexOf(cb.SelectedItem);

            MainWindow.undo_redo_setting();
        }

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            // Writes no setting itself; it only records the undo state after a button click.
            MainWindow.undo_redo_setting();
        }

        //------------------------------
        //ボタン押下イベント
        //------------------------------
        private void Label_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover highlighting is handled by Main_Function. The sender must be a Label, or the
            // cast throws.
            Main_Function.Label_Enter((Label)sender);
        }

        private void Label_MouseLeave(object sender, MouseEventArgs e)
        {
            // Removes the hover highlight the same way; the sender must again be a Label.
            Main_Function.Label_Leave((Label)sender);
        }

        //------------------------------
        // 異常時送信コマンドの設定
        //------------------------------
        private void txt_err_ini_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Drops any typed text that contains a character other than letters, digits or % $ * +
            // / -. The trailing - in the class is a literal. Pasting does not raise
            // PreviewTextInput, so LostFocus checks the whole value again.
            e.Handled = !new Regex("^[0-9a-zA-Z%$*+/-]+$").IsMatch(e.Text);
        }
        private void txt_err_ini_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            //初回画面時に呼ばれないように（歯車のダイアログでは切り離した mainFunc なので表示後かで見る）
            if (this.mainFunc == null || this.mainFunc.pnl_UserControl_Chenge.Children.Count != 0 || this.IsLoaded)
            {
                // Writes the text to Err_ini at once and updates the live character count, so
                // "AB+1" shows 4.
                System.Windows.Controls.TextBox txt = (System.Windows.Controls.TextBox)sender;
                Common.g_Func_Serial_Set.Err_ini = txt.Text;

                Common.chenge.Set_Func_serial_set_txt3_char_limit_Text
                    (txt.Text.Length.ToString());
            }
        }
        private void txt_err_ini_GotFocus(object sender, RoutedEventArgs e)
        {
            // On focus, the counter is filled from the stored value and made visible. LostFocus
            // hides it again.
            Common.chenge.Set_Func_serial_set_txt3_char_limit_Text
                (Common.g_Func_Serial_Set.Err_ini.Length.ToString());
            Common.chenge.Set_Func_serial_set_txt3_char_limit_Bool(true);
        }
        private void txt_err_ini_LostFocus(object sender, RoutedEventArgs e)
        {
            Common.chenge.Set_Func_serial_set_txt3_char_limit_Bool(false);

            // An empty command is allowed; otherwise the whole string must match the allowed set.
            // For example, a pasted "AB#" shows an error and clears both the stored and the
            // displayed text.
            if (Common.g_Func_Serial_Set.Err_ini != ""
                && !new Regex("^[0-9a-zA-Z%$*+/-]+$").IsMatch(Common.g_Func_Serial_Set.Err_ini))
            {
                Object tmp1 = this.FindResource("範囲外の文字が入力されています。");
                Common.main.MessageBox_Ex_Window(0, 0, tmp1.ToString());
                Common.g_Func_Serial_Set.Err_ini = "";
                Common.chenge.Set_Func_serial_set_txt3_Text("");
            }

            //アンドゥ設定
            MainWindow.undo_redo_setting();
        }

        //------------------------------
        //「タイムアウト」クリック時イベント
        //------------------------------
        private void lbl_sec_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Starts the keypad from the label's current number; text that cannot be parsed starts
            // it at 0.
            double dataNumber = 0;
            double tempdata;
            if (Ex_France.TryParseFloat(((System.Windows.Controls.Label)sender).Content.ToString(), out tempdata))
            {
                dataNumber = tempdata;
            }

            CalculatorWindow2
                win = new CalculatorWindow2(dataNumber, false, 1, 60);//1~60秒
            win.Owner = (Window)this.mainFunc.mainwindow;
            win.ShowDialog();

            // Convert.ToInt32 needs whole-number text, so a result such as "2.5" throws a
            // FormatException here.
            Common.g_Func_Serial_Set.TimeOut_sec = Convert.ToInt32(win.selItem.ToString());
            Common.chenge.Set_Func_serial_set_lbl_sec_Text
                (win.selItem.ToString());
            // An int always prints as digits, possibly with a leading minus, so this check fires
            // only for negative values: -5 shows an error, stores 0 and clears the label.
            if (Common.g_Func_Serial_Set.TimeOut_sec.ToString() != ""
                && !new Regex("^[0-9]+$").IsMatch(Common.g_Func_Serial_Set.TimeOut_sec.ToString()))
            {
                Object tmp1 = this.FindResource("範囲外の文字が入力されています。");
                Common.main.MessageBox_Ex_Window(0, 0, tmp1.ToString());
                Common.g_Func_Serial_Set.TimeOut_sec = 0;
                Common.chenge.Set_Func_serial_set_lbl_sec_Text("");
            }

            //アンドゥ設定
            MainWindow.undo_redo_setting();
        }
        private void lbl_sec_MouseEnter(object sender, MouseEventArgs e)
        {
            // Same hover handling as Label_MouseEnter, for the seconds label.
            Main_Function.Label_Enter((System.Windows.Controls.Label)sender);
        }
        private void lbl_sec_MouseLeave(object sender, MouseEventArgs e)
        {
            // Same hover handling as Label_MouseLeave, for the seconds label.
            Main_Function.Label_Leave((System.Windows.Controls.Label)sender);
        }

        //------------------------------
        //「ゴミ箱」クリック時イベント
        //------------------------------
        private void Image_MouseDown_Reset(object sender, MouseButtonEventArgs e)
        {
            object tmp1 = this.FindResource("設定中のデータは破棄されます。よろしいですか？");
            // Declining leaves every setting unchanged.
            if (!MainWindow.m_CommonData.main.MessageBox_Ex_Window(1, 1, tmp1.ToString()))
            {
                return;
            }

            // Serial_Set_Reset returns the settings object that replaces the shared one, and the
            // serial-settings errors are cleared after it.
            Common.g_Func_Serial_Set = Common.main.Serial_Set_Reset(Common.g_Func_Serial_Set);
            Common.main.Serial_Set_Err_Clear();

            //右枠再描画
            if (this.mainFunc.pnl_UserControl_Chenge.Children.Count != 0)
            {
                // The redraw runs only while the right-hand panel holds a control; otherwise the
                // handler ends after the reset.
                this.mainFunc.Disp_Chenge();
                this.mainFunc.Disp_Tree_Chenge();
            }
        }

        //------------------------------
        // マシン登録
        //------------------------------
        public class MachineAddClass
        {
            /// <summary>
            /// Carries the current serial settings as text into UserMashine_Add or
            /// UserMashine_Edit. Every property starts as "", so any value not set is empty rather
            /// than null. ExitCode holds the error-command text.
            /// </summary>
            private string _Speed = "";
            public string Speed
            {
                get { return _Speed; }
                set { _Speed = value; }
            }

            private string _Databit = "";
            public string Databit
            {
                get { return _Databit; }
                set { _Databit = value; }
            }

            private string _Parity = "";
            public string Parity
            {
                get { return _Parity; }
                set { _Parity = value; }
            }

            private string _Stopbit = "";
            public string Stopbit
            {
                get { return _Stopbit; }
                set { _Stopbit = value; }
            }

            private string _ExitCode = "";
            public string ExitCode
            {
                get { return _ExitCode; }
                set { _ExitCode = value; }
            }

            private string _EndCode = "";
            public string EndCode
            {
                get { return _EndCode; }
                set { _EndCode = value; }
            }

            private string _EndCode_Ene = "";
            public string EndCode_Ene
            {
                get { return _EndCode_Ene; }
                set { _EndCode_Ene = value; }
            }

            private string _Serial_Timeout = "";
            public string Serial_Timeout
            {
                get { return _Serial_Timeout; }
                set { _Serial_Timeout = value; }
            }

            private string _Mode_index = "";
            public string Mode_index
            {
                get { return _Mode_index; }
                set { _Mode_index = value; }
            }
        }
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The export dialog runs first. The settings are collected afterwards in any case but
            // are used only when the dialog returns data.
            SerialMachineExport win = new SerialMachineExport();

            win.Resources = Common.main.Resources;
            win.Owner = Window.GetWindow(this);
            win.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            win.ShowDialog();

            string msg = "";
            MachineAddClass t = new MachineAddClass();
            // Each option text is read from the selected item. The item must be a ComboBoxItem
            // whose Content is a Label, and an item must be selected, or these casts fail.
            t.Speed = ((Label)((ComboBoxItem)this.cmb1.SelectedItem).Content).Content.ToString();
            t.Stopbit = ((Label)((ComboBoxItem)this.cmb4.SelectedItem).Content).Content.ToString();
            t.Databit = ((Label)((ComboBoxItem)this.cmb2.SelectedItem).Content).Content.ToString();
            t.Parity = ((Label)((ComboBoxItem)this.cmb3.SelectedItem).Content).Content.ToString();
            t.ExitCode = this.txt_err_ini.Text;
            // The end code is exported only while it is enabled. With EndCode_Ene 0, a stored code
            // is sent as "".
            if (Common.g_Func_Serial_Set.EndCode_Ene == 1)
            {
                t.EndCode = Common.g_Func_Serial_Set.EndCode;
            }
            else
            {
                t.EndCode = "";
            }
            t.Serial_Timeout = Common.g_Func_Serial_Set.Serial_Timeout.ToString();
            t.Mode_index = Common.g_Func_Serial_Set.Mode_index.ToString();
            t.EndCode_Ene = Common.g_Func_Serial_Set.EndCode_Ene.ToString();

            // A null RetData is treated as cancel and nothing is saved. Otherwise m_Update picks
            // between adding a new machine and editing the one held in win.temp.
            if (win.RetData != null)
            {
                if (win.m_Update == false)
                {
                    Common.main.UserMashine_Add(win.temp, t);
                    msg = this.FindResource("機器が追加されました。").ToString();
                }
                else
                {
                    Common.main.UserMashine_Edit(win.temp, 0, 0, "", t);
                    msg = this.FindResource("機器情報を更新しました。").ToString();
                }

                // The user machine file is reloaded so that DataSet can find the saved entry in
                // Common.Machine_u_lst.
                MainWindow.Read_File_User_SerialMachines();

                // Switches to the saved user machine. Because the type is 1, the DataSet call
                // below locks the manual-settings group.
                Common.g_Func_Serial_Set.Machine_type = 1;
                Common.g_Func_Serial_Set.MechaData.Maker = win.temp.Maker;
                Common.g_Func_Serial_Set.MechaData.Kind = win.temp.Kind;
                Common.g_Func_Serial_Set.MechaData.Model = win.temp.Model;

                this.DataSet();

                // The success message is shown after the view has been refreshed.
                Common.main.MessageBox_Ex_Window(0, 0, msg);
            }
        }

        private void txtTimeout_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // Each keystroke may contain only digits and dots: "1.5" is accepted and "," is
            // dropped.
            e.Handled = !new Regex("^[0-9.]+$").IsMatch(e.Text);
        }

        /// <summary>
        /// シリアル通信 タイムアウト時間「秒」
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void txtTimeout_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Starts the keypad from the label's current number, or from 0 when the text cannot be
            // parsed. The keypad range here is 15 to 1000.
            double dataNumber = 0;
            double tempdata;
            if (Ex_France.TryParseFloat(((System.Windows.Controls.Label)sender).Content.ToString(), out tempdata))
            {
                dataNumber = tempdata;
            }

            CalculatorWindow2 win = new CalculatorWindow2(dataNumber, false, 15, 1000);
            win.Owner = (Window)this.mainFunc.mainwindow;
            win.ShowDialog();

            double Ex_France_dataNumber;
            // The result is stored only if it parses; otherwise the old timeout stays. The undo
            // state is recorded either way.
            if (Ex_France.TryParseFloat(win.selItem.ToString(), out Ex_France_dataNumber))
            {
                Common.g_Func_Serial_Set.Serial_Timeout = Ex_France_dataNumber;
            }

            //アンドゥ設定
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// コマンド終了文字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbl_EndCode_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SerialCommandWindow win = new SerialCommandWindow(Common.g_Func_Serial_Set.EndCode, 10, 0);
            win.ShowDialog();

            // A null SendCommand is treated as cancel: the end code and the undo state are left
            // unchanged.
            if (win.SendCommand != null)
            {
                Common.g_Func_Serial_Set.EndCode = win.SendCommand;

                //アンドゥ設定
                MainWindow.undo_redo_setting();
            }
        }
    }

}
