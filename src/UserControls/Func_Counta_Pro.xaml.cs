/*
 * Shows and edits one counter entry of the shared Common.g_Func_Counta table, chosen by
 * Common.g_Func_SelectItem[1], as a panel of four input rows, one reset row and eleven error
 * markers. DataSet binds the labels, panels, images and error markers to their parts of that entry
 * and applies the enabled or greyed look. The enable checkbox later switches the same state
 * through Ene_Checked1 or Ene_Checked2 and notifies the owning Main_Function. Clicking a signal
 * label opens a modal WinSigSelect_Func dialog and copies the chosen signal back into the entry;
 * clicking a number label opens a CalculatorWindow2 and stores the entered count. Each click or
 * mouse-down handler writes straight into the shared Common data and ends with
 * MainWindow.undo_redo_setting, and mainFunc must be assigned before any of them runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelvaVia.UserControls
{
    /// <summary> 
    /// Func_Counta_Proの相互作用ロジック
    /// </summary>
    public partial class Func_Counta_Pro : UserControl
    {
        /// <summary>
        /// Binding happens at once from Common.chenge, so Common.g_Func_SelectItem[1] must already
        /// point at a valid counter entry when the control is created; mainFunc is not set here and
        /// has to be assigned by the owner afterwards.
        /// </summary>
        public Func_Counta_Pro()
        {
            InitializeComponent();
            DataSet(Common.chenge);
        }

        /// <summary>
        /// The owning Main_Function supplies the Owner window for all four dialogs opened here and
        /// receives the enable and disable calls for its tree, so a click before it is assigned
        /// ends in a NullReferenceException.
        /// </summary>
        private Main_Function _mainFunc;
        public Main_Function mainFunc
        {
            get { return _mainFunc; }
            set { _mainFunc = value; }
        }

        #region　初期表示
        public void DataSet(Common.DataChenge dataChenge)
        {
            // Every lookup in this control uses Common.g_Func_SelectItem[1] - 1, which turns a
            // 1-based selection into a 0-based position: a selection of 3 reads element 2. The
            // whole entry becomes the UserControl's DataContext, and the assignments below give
            // individual controls narrower contexts.
            this.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1];

            // Only EneDisa == 1 counts as enabled; any other value greys the panel out and is stored
            // as 0.
            if (Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
            {
                // The radio-button state on Common.chenge is set before Ene_Checked1 or
                // Ene_Checked2 applies the matching look and writes EneDisa back.
                Common.chenge.Set_Func_counta_Rbtn1_Check(true);
                Ene_Checked1();
            }
            else
            {
                Common.chenge.Set_Func_counta_Rbtn1_Check(false);
                Ene_Checked2();
            }


            // Signal labels are numbered by screen position, not by data index: labels 1, 2, 4 and
            // 5 show input rows 0 to 3, and label 3 shows the single RES_Data row. The switch in
            // lbl_SigSelect1_MouseDown relies on the same mapping.
            lbl_SigSelect1.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[0].item_class;
            lbl_SigSelect2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[1].item_class;
            lbl_SigSelect4.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[2].item_class;
            lbl_SigSelect5.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[3].item_class;
            lbl_SigSelect3.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].item_class;

            // The panels here and the images further down follow data order directly: panel or
            // image n shows input row n-1.
            pnl_INDEC1.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[0];
            pnl_INDEC2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[1];
            pnl_INDEC3.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[2];
            pnl_INDEC4.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[3];

            // Comment labels 1, 2, 4 and 5 get the input rows; lbl_comment3 receives no context in
            // this method.
            lbl_comment1.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[0];
            lbl_comment2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[1];
            lbl_comment4.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[2];
            lbl_comment5.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[3];

            // As with the signal labels, number label 3 and on/off label 3 show RES_Data[0], and
            // the other four of each show input rows 0 to 3.
            lbl_Num1.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[0];
            lbl_Num2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[1];
            lbl_Num3.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0];
            lbl_Num4.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[2];
            lbl_Num5.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[3];

            lbl_OnOff1.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[0];
            lbl_OnOff2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[1];
            lbl_OnOff3.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0];
            lbl_OnOff4.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[2];
            lbl_OnOff5.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[3];

            image1.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[0];
            image2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[1];
            image3.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[2];
            image4.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[3];

            // The eleven error markers err0 to err10 bind one-to-one to Err[0] through Err[10] of
            // the matching entry in Common.g_Err_Func.g_Err_Func_Counta, indexed with the same
            // selection.
            err0.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[0];
            err1.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[1];
            err2.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[2];
            err3.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[3];
            err4.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[4];
            err5.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[5];
            err6.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[6];
            err7.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[7];
            err8.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[8];
            err9.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[9];
            err10.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[10];
        }
        #endregion

        #region　チェックボックス・ラベルイベント
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so only an explicit true counts as checked; an
            // indeterminate (null) state takes the unchecked path.
            if (((CheckBox)sender).IsChecked == true)
            {
                CheckBox_Checked();
            }
            else
            {
                CheckBox_Unchecked();
            }

            // Called after the entry and tree updates, whichever branch ran.
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Ene_Checked1 first updates the data and the look, then mainFunc.Tree_Ene is called for
        /// the owning tree.
        /// </summary>
        private void CheckBox_Checked()
        {
            Ene_Checked1();
            mainFunc.Tree_Ene();
        }

        /// <summary>
        /// Ene_Checked2 first stores the disabled state and greys the panel, then
        /// mainFunc.Tree_EneNot is called for the owning tree.
        /// </summary>
        private void CheckBox_Unchecked()
        {
            Ene_Checked2();
            mainFunc.Tree_EneNot();
        }

        /// <summary>
        /// Puts the panel in its enabled state and stores EneDisa = 1 in the shared entry. DataSet
        /// also calls it while the constructor is running, before mainFunc is assigned, so it must
        /// not touch mainFunc.
        /// </summary>
        public void Ene_Checked1()
        {
            Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].EneDisa = 1;
            // Fifteen clickable labels (signal, on/off and number for each of the five rows) are
            // re-enabled; the comment labels only change colour below.
            lbl_SigSelect1.IsEnabled = true;
            lbl_SigSelect2.IsEnabled = true;
            lbl_SigSelect3.IsEnabled = true;
            lbl_SigSelect4.IsEnabled = true;
            lbl_SigSelect5.IsEnabled = true;

            lbl_OnOff1.IsEnabled = true;
            lbl_OnOff2.IsEnabled = true;
            lbl_OnOff3.IsEnabled = true;
            lbl_OnOff4.IsEnabled = true;
            lbl_OnOff5.IsEnabled = true;

            lbl_Num1.IsEnabled = true;
            lbl_Num2.IsEnabled = true;
            lbl_Num3.IsEnabled = true;
            lbl_Num4.IsEnabled = true;
            lbl_Num5.IsEnabled = true;

            lbl_SigSelect1.Background = Common.Func_Ene;
            lbl_SigSelect2.Background = Common.Func_Ene;
            lbl_SigSelect3.Background = Common.Func_Ene;
            lbl_SigSelect4.Background = Common.Func_Ene;
            lbl_SigSelect5.Background = Common.Func_Ene;

            lbl_OnOff1.Background = Common.Func_Ene;
            lbl_OnOff2.Background = Common.Func_Ene;
            lbl_OnOff3.Background = Common.Func_Ene;
            lbl_OnOff4.Background = Common.Func_Ene;
            lbl_OnOff5.Background = Common.Func_Ene;

            lbl_Num1.Background = Common.Func_Ene;
            lbl_Num2.Background = Common.Func_Ene;
            lbl_Num3.Background = Common.Func_Ene;
            lbl_Num4.Background = Common.Func_Ene;
            lbl_Num5.Background = Common.Func_Ene;

            // Only the four input rows have images; the reset row has none.
            image1.Visibility = System.Windows.Visibility.Visible;
            image2.Visibility = System.Windows.Visibility.Visible;
            image3.Visibility = System.Windows.Visibility.Visible;
            image4.Visibility = System.Windows.Visibility.Visible;

            // Foreground is reset on all twenty labels, comment labels included, grouped row by
            // row.
            lbl_SigSelect1.Foreground = Common.Func_404040;
            lbl_OnOff1.Foreground = Common.Func_404040;
            lbl_comment1.Foreground = Common.Func_404040;
            lbl_Num1.Foreground = Common.Func_404040;

            lbl_SigSelect2.Foreground = Common.Func_404040;
            lbl_OnOff2.Foreground = Common.Func_404040;
            lbl_comment2.Foreground = Common.Func_404040;
            lbl_Num2.Foreground = Common.Func_404040;

            lbl_SigSelect3.Foreground = Common.Func_404040;
            lbl_OnOff3.Foreground = Common.Func_404040;
            lbl_comment3.Foreground = Common.Func_404040;
            lbl_Num3.Foreground = Common.Func_404040;

            lbl_SigSelect4.Foreground = Common.Func_404040;
            lbl_OnOff4.Foreground = Common.Func_404040;
            lbl_comment4.Foreground = Common.Func_404040;
            lbl_Num4.Foreground = Common.Func_404040;

            lbl_SigSelect5.Foreground = Common.Func_404040;
            lbl_OnOff5.Foreground = Common.Func_404040;
            lbl_comment5.Foreground = Common.Func_404040;
            lbl_Num5.Foreground = Common.Func_404040;
        }

        /// <summary>
        /// Mirror of Ene_Checked1: stores EneDisa = 0, disables the same fifteen labels and
        /// switches them to the grey brushes. Like Ene_Checked1 it is also called from DataSet and
        /// uses no mainFunc.
        /// </summary>
        public void Ene_Checked2()
        {
            Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].EneDisa = 0;
            lbl_SigSelect1.IsEnabled = false;
            lbl_SigSelect2.IsEnabled = false;
            lbl_SigSelect3.IsEnabled = false;
            lbl_SigSelect4.IsEnabled = false;
            lbl_SigSelect5.IsEnabled = false;

            lbl_OnOff1.IsEnabled = false;
            lbl_OnOff2.IsEnabled = false;
            lbl_OnOff3.IsEnabled = false;
            lbl_OnOff4.IsEnabled = false;
            lbl_OnOff5.IsEnabled = false;

            lbl_Num1.IsEnabled = false;
            lbl_Num2.IsEnabled = false;
            lbl_Num3.IsEnabled = false;
            lbl_Num4.IsEnabled = false;
            lbl_Num5.IsEnabled = false;


            lbl_SigSelect1.Background = Common.Func_D9D9D9;
            lbl_SigSelect2.Background = Common.Func_D9D9D9;
            lbl_SigSelect3.Background = Common.Func_D9D9D9;
            lbl_SigSelect4.Background = Common.Func_D9D9D9;
            lbl_SigSelect5.Background = Common.Func_D9D9D9;

            lbl_OnOff1.Background = Common.Func_D9D9D9;
            lbl_OnOff2.Background = Common.Func_D9D9D9;
            lbl_OnOff3.Background = Common.Func_D9D9D9;
            lbl_OnOff4.Background = Common.Func_D9D9D9;
            lbl_OnOff5.Background = Common.Func_D9D9D9;

            lbl_Num1.Background = Common.Func_D9D9D9;
            lbl_Num2.Background = Common.Func_D9D9D9;
            lbl_Num3.Background = Common.Func_D9D9D9;
            lbl_Num4.Background = Common.Func_D9D9D9;
            lbl_Num5.Background = Common.Func_D9D9D9;

            // Hidden rather than Collapsed, so the images keep their layout space and the rows do
            // not shift while the panel is disabled.
            image1.Visibility = System.Windows.Visibility.Hidden;
            image2.Visibility = System.Windows.Visibility.Hidden;
            image3.Visibility = System.Windows.Visibility.Hidden;
            image4.Visibility = System.Windows.Visibility.Hidden;

            // The comment labels stay enabled but take the same dimmed foreground as the rest.
            lbl_SigSelect1.Foreground = Common.Func_A6A6A6;
            lbl_OnOff1.Foreground = Common.Func_A6A6A6;
            lbl_comment1.Foreground = Common.Func_A6A6A6;
            lbl_Num1.Foreground = Common.Func_A6A6A6;

            lbl_SigSelect2.Foreground = Common.Func_A6A6A6;
            lbl_OnOff2.Foreground = Common.Func_A6A6A6;
            lbl_comment2.Foreground = Common.Func_A6A6A6;
            lbl_Num2.Foreground = Common.Func_A6A6A6;

            lbl_SigSelect3.Foreground = Common.Func_A6A6A6;
            lbl_OnOff3.Foreground = Common.Func_A6A6A6;
            lbl_comment3.Foreground = Common.Func_A6A6A6;
            lbl_Num3.Foreground = Common.Func_A6A6A6;

            lbl_SigSelect4.Foreground = Common.Func_A6A6A6;
            lbl_OnOff4.Foreground = Common.Func_A6A6A6;
            lbl_comment4.Foreground = Common.Func_A6A6A6;
            lbl_Num4.Foreground = Common.Func_A6A6A6;

            lbl_SigSelect5.Foreground = Common.Func_A6A6A6;
            lbl_OnOff5.Foreground = Common.Func_A6A6A6;
            lbl_comment5.Foreground = Common.Func_A6A6A6;
            lbl_Num5.Foreground = Common.Func_A6A6A6;
        }

        //「信号選択]ウィンドウ表示 
        private void lbl_SigSelect1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The Tag on the clicked label holds the input-row index 0 to 3, so this one handler
            // serves signal labels 1, 2, 4 and 5. The dialog is seeded with the row's current
            // signal text, tag kind, tag number and on/off values, with signalitem left null.
            int Output_Num = Convert.ToInt32(((Label)sender).Tag);
            Forms.WinSigSelect_Func WinSigSelect = new Forms.WinSigSelect_Func(new Forms.WinSigSelect_Func.sigsele_lst_class() { signalitem = null, WinSigSele_text = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].Signal, Tag_Kind = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].Tag_kind, Tag_Num = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].Tag_Num, ONOFF_Num = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].ONOFF_Num , ONOFF = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].ONOFF} );

            WinSigSelect.Owner = mainFunc.mainwindow;
            // ShowDialog blocks until the dialog closes; the results are read from its signal
            // property afterwards.
            WinSigSelect.ShowDialog();

            // A null signalitem after the dialog closes counts as no selection: the row is left
            // unchanged, yet undo_redo_setting below still runs.
            if (WinSigSelect.signal.signalitem != null)
            {
                // The dialog's signal is stored as item_class and also becomes the DataContext of
                // the label that shows this row.
                Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].item_class = WinSigSelect.signal;

                // Maps data index to screen label: 0 to label 1, 1 to label 2, 2 to label 4 and 3
                // to label 5, the same mapping DataSet uses; label 3 belongs to the reset row.
                switch (Output_Num)
                {
                    case 0:
                        lbl_SigSelect1.DataContext = WinSigSelect.signal;
                        break;
                    case 1:
                        lbl_SigSelect2.DataContext = WinSigSelect.signal;
                        break;
                    case 2:
                        lbl_SigSelect4.DataContext = WinSigSelect.signal;
                        break;
                    case 3:
                        lbl_SigSelect5.DataContext = WinSigSelect.signal;
                        break;
                }

                Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].Signal = WinSigSelect.signal.WinSigSele_text;
                Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].Tag_kind = WinSigSelect.signal.Tag_Kind;
                Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].Tag_Num = WinSigSelect.signal.Tag_Num;
                Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].ONOFF_Num = WinSigSelect.signal.ONOFF_Num;

                // ONOFF_Num picks the display text from the control's resources: 1 gives the ON
                // resource, 2 the OFF resource, and any other value, 0 included, the Hyphen
                // resource. FindResource throws if a key cannot be found.
                if (Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].ONOFF_Num == 1) {
                    Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].ONOFF = this.FindResource("ON").ToString();
                } else if (Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].ONOFF_Num == 2) {
                    Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].ONOFF = this.FindResource("OFF").ToString();
                } else {
                    Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].ONOFF = this.FindResource("Hyphen").ToString();
                }
            }

            MainWindow.undo_redo_setting();
        }

        //「信号選択]ウィンドウ表示 
        private void lbl_SigSelect3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Same flow as lbl_SigSelect1_MouseDown, but fixed on the single reset row RES_Data[0]
            // instead of a Tag-selected input row; the dialog is seeded from that row.
            Forms.WinSigSelect_Func WinSigSelect = new Forms.WinSigSelect_Func(new Forms.WinSigSelect_Func.sigsele_lst_class() { signalitem = null, WinSigSele_text = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].Signal, Tag_Kind = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].Tag_kind, Tag_Num = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].Tag_Num, ONOFF_Num = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].ONOFF_Num, ONOFF = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].ONOFF });
           
            WinSigSelect.Owner = mainFunc.mainwindow;
            WinSigSelect.ShowDialog();

            if (WinSigSelect.signal.signalitem != null)
            {
                Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].item_class = WinSigSelect.signal;
                lbl_SigSelect3.DataContext = WinSigSelect.signal;
                // Unlike the input rows, the reset row also sends its signal text to Common.chenge
                // through the lbl10 setter.
                Common.chenge.Set_Func_counta_lbl10_Text(WinSigSelect.signal.WinSigSele_text);

                Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].Signal = WinSigSelect.signal.WinSigSele_text;
                Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].Tag_kind = WinSigSelect.signal.Tag_Kind;
                Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].Tag_Num = WinSigSelect.signal.Tag_Num;
                Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].ONOFF_Num = WinSigSelect.signal.ONOFF_Num;

                if (Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].ONOFF_Num == 1) {
                    Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].ONOFF = this.FindResource("ON").ToString();
                } else if (Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].ONOFF_Num == 2) {
                    Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].ONOFF = this.FindResource("OFF").ToString();
                } else {
                    Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].ONOFF = this.FindResource("Hyphen").ToString();
                }

                // Sent only after the if/else above has filled ONOFF, so the lbl11 setter gets the
                // resolved resource text rather than the earlier value.
                Common.chenge.Set_Func_counta_lbl11_Text(Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].ONOFF);
            }

            MainWindow.undo_redo_setting();
        }

        //値入力ウィンドウ
        private void lbl_Num1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The Tag gives the input row 0 to 3, but the value goes to Common.chenge through the
            // lbl5 setter whichever row was clicked.
            Label d = (Label)sender;
            int Output_Num = Convert.ToInt32(d.Tag);
            double dbVal1 = 0.0;
            double result;

            // The label's current text seeds the calculator; if Ex_France.TryParseFloat cannot
            // parse it, the calculator starts at 0.0.
            if (Ex_France.TryParseFloat(d.Content.ToString(), out result))
            {
                dbVal1 = result;
            }

            // Opened with the arguments 1 and 99, compared with 0 and 99999 for the reset row in
            // lbl_Num3_MouseDown.
            CalculatorWindow2 Cal = new CalculatorWindow2(dbVal1, false, 1, 99);
            Cal.Owner = mainFunc.mainwindow;
            Cal.ShowDialog();
            // No cancel check follows ShowDialog: whatever selItem holds after the dialog closes
            // is written out.
            Common.chenge.Set_Func_counta_lbl5_Text( Cal.selItem.ToString());

            // selItem's text must parse as a whole number; Convert.ToInt32 throws FormatException
            // on text such as 2.5, and by then the lbl5 setter has already received that text.
            Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[Output_Num].Chenge_Num = Convert.ToInt32(Cal.selItem.ToString());

            MainWindow.undo_redo_setting();
        }

        //値入力ウィンドウ
        private void lbl_Num3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Reset-row counterpart of lbl_Num1_MouseDown: no Tag is read because RES_Data[0] is
            // the only target, and the text goes to the lbl13 setter.
            Label d = (Label)sender;

            double dbVal1 = 0.0;
            double result;

            if (Ex_France.TryParseFloat(d.Content.ToString(), out result))
            {
                dbVal1 = result;
            }

            CalculatorWindow2 Cal = new CalculatorWindow2(dbVal1, false, 0, 99999);
            Cal.Owner = mainFunc.mainwindow;
            Cal.ShowDialog();
            Common.chenge.Set_Func_counta_lbl13_Text(Cal.selItem.ToString());

            // As with the input rows, the value is converted through its text, so a non-integer
            // selItem throws here after the lbl13 setter has run.
            Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].Chenge_Num = Convert.ToInt32(Cal.selItem.ToString());

            MainWindow.undo_redo_setting();
        }

        #region　ラベル背景イベント
        /// <summary>
        /// Hover styling is delegated to static helpers on Main_Function, so these two handlers
        /// work even before mainFunc is assigned.
        /// </summary>
        private void Label_MouseEnter(object sender, MouseEventArgs e)
        {
            Main_Function.Label_Enter((Label)sender);
        }

        private void Label_MouseLeave(object sender, MouseEventArgs e)
        {
            Main_Function.Label_Leave((Label)sender);
        }
        #endregion
        #endregion

        #region　右クリックメニューイベント
        /// <summary>
        /// This handler only calls MainWindow.undo_redo_setting; it reads neither the sender nor
        /// the event arguments.
        /// </summary>
        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.undo_redo_setting();
        }
        #endregion
    }
}
