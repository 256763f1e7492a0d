/*
 * Edits one timer entry in the shared Common.g_Func_Tima array, always at index
 * Common.g_Func_SelectItem[1] - 1, so the selection value is treated as 1-based. DataSet runs from
 * the constructor and can be called again. It copies that entry's enable flag, count direction,
 * unit, start/reset signal text and time into the shared Common.chenge state, and sets DataContext
 * on the signal-sign and error labels. Label clicks open modal signal-selection and calculator
 * dialogs owned by mainFunc.mainwindow, then write the results back into the same entry. Checkbox
 * and radio handlers update the entry's flags and the tree view, and most edits end by calling
 * MainWindow.undo_redo_setting().
 */
using System.Windows.Controls;
using System.Windows.Input;
using WelvaVia.Forms;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Tima_Pro.xaml の相互作用ロジック
    /// </summary>
    public partial class Func_Tima_Pro : UserControl
    {
        #region 変数

        /// <summary>
        /// The constructor never assigns this field, so the owner must set mainFunc before any
        /// handler that uses mainwindow, Tree_Ene or Tree_EneNot can run.
        /// </summary>
        Main_Function _mainFunc;
        /// <summary>
        /// Plain pass-through property over _mainFunc with no checks, so assigning null is
        /// accepted.
        /// </summary>
        public Main_Function mainFunc { set { _mainFunc = value; } get { return _mainFunc; } }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 初期動作処理
        /// </summary>
        public Func_Tima_Pro()
        {
            //コンポーネント初期化処理
            this.InitializeComponent();
            //データセットする
            DataSet(Common.chenge);
        }

        #endregion

        #region Data・Func_Tima_Pro

        /// <summary>
        /// データセットする
        /// </summary>
        public void DataSet(Common.DataChenge dataChenge)
        {
            //ﾀｲﾏｰの「Enable」.Disable」ﾃﾞｰﾀを検出
            if (Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
            {
                // Only EneDisa == 1 counts as enabled. Ene_Checked1 writes EneDisa = 1 back into
                // the entry, so on this path it stores the value it just read.
                Common.chenge.Set_Func_tima_Rbtn1_Check(true);
                // Ene_Checked1 sets enabled state, backgrounds and foregrounds together, so
                // loading an enabled entry gives the same look as ticking the checkbox.
                Ene_Checked1();
            }
            else
            {
                // Any EneDisa other than 1 lands here, and Ene_Checked2 then stores 0. For
                // example, a stored 2 becomes 0 as a side effect of merely loading the entry.
                Common.chenge.Set_Func_tima_Rbtn1_Check(false);
                // Loading a disabled entry greys out the controls and turns off the group box
                // through Common.chenge.Set_grpbox_Ene(false).
                Ene_Checked2();
            }

            //ﾀｲﾏｰの「ｶｳﾝﾄｱｯﾌﾟ.ｶｳﾝﾄﾀﾞｳﾝ」ﾃﾞｰﾀを検出
            if (Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].countUPDOWN == 1)
            {
                //「ｶｳﾝﾄｱｯﾌﾟ」パターンとして扱います
                Common.chenge.Set_Func_tima_Rbtn3_Check(true);
                // Both count buttons are set explicitly, so the shared flags are never both true.
                // countUPDOWN == 1 means count up, and every other value is shown as count down.
                Common.chenge.Set_Func_tima_Rbtn4_Check(false);
            }
            else
            {
                //「ｶｳﾝﾄﾀﾞｳﾝ」パターンとして扱います
                Common.chenge.Set_Func_tima_Rbtn3_Check(false);
                // Reached for countUPDOWN 0 and for any unexpected value. The stored value is not
                // rewritten here.
                Common.chenge.Set_Func_tima_Rbtn4_Check(true);
            }

            //ﾀｲﾏｰの「単位：秒.分.時」ﾃﾞｰﾀを検出
            if (Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Unit == 0)
            {
                //「秒」パターンとして扱います
                Common.chenge.Set_Func_tima_Rbtn5_Check(true);
                // Unit 0 selects seconds, and the other two unit flags are cleared so exactly one
                // of Rbtn5–Rbtn7 is true.
                Common.chenge.Set_Func_tima_Rbtn6_Check(false);
                // Clearing Rbtn7 as well matters when switching from an entry whose unit was
                // hours.
                Common.chenge.Set_Func_tima_Rbtn7_Check(false);
            }
            else if (Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Unit == 1)
            {
                //「分」パターンとして扱います
                Common.chenge.Set_Func_tima_Rbtn5_Check(false);
                // Unit 1 selects minutes, with the seconds and hours flags cleared.
                Common.chenge.Set_Func_tima_Rbtn6_Check(true);
                // Same one-of-three rule as the seconds branch.
                Common.chenge.Set_Func_tima_Rbtn7_Check(false);
            }
            else
            {
                //「時」パターンとして扱います
                Common.chenge.Set_Func_tima_Rbtn5_Check(false);
                // Every Unit other than 0 or 1 shows as hours, so both 2 and an out-of-range value
                // such as 5 check Rbtn7.
                Common.chenge.Set_Func_tima_Rbtn6_Check(false);
                // The stored Unit is left as it is here. Only RadioButton7_Checked writes 2.
                Common.chenge.Set_Func_tima_Rbtn7_Check(true);
            }

            //ﾀｲﾏｰの「start」「信号」表示
            Common.chenge.Set_Func_tima_lbl2_Text(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].Signal);
            //ﾀｲﾏｰの「start」「ON.OFF」表示
            Common.chenge.Set_Func_tima_lbl7_Text(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].ONOFF);
            //ﾀｲﾏｰの「Reset」「信号」表示
            Common.chenge.Set_Func_tima_lbl3_Text(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].Signal);
            //ﾀｲﾏｰの「Reset」「ON.OFF」表示
            Common.chenge.Set_Func_tima_lbl9_Text(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].ONOFF);
            //ﾀｲﾏｰの「時間」表示
            Common.chenge.Set_Func_tima_lbl5_Text(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].Chenge_Num.ToString("F1"));
            //ﾀｲﾏｰの「start」「信号のｻｲﾝの色」表示
            lbl_SigSelect1.DataContext = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].item_class;
            //ﾀｲﾏｰの「Reset」「信号のｻｲﾝの色」表示
            lbl_SigSelect2.DataContext = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].item_class;
            //ｴﾗｰﾒｯｾｰｼﾞのﾃｷｽﾄ表示
            err0.DataContext = Common.g_Err_Func.g_Err_Func_Tima[Common.g_Func_SelectItem[1] - 1].Err[0];
            // Each error label binds to the Err element with its own index, from err0 to Err[0]
            // through err5 to Err[5]. The entry's Err array in Common.g_Err_Func.g_Err_Func_Tima
            // must therefore hold at least six items.
            err1.DataContext = Common.g_Err_Func.g_Err_Func_Tima[Common.g_Func_SelectItem[1] - 1].Err[1];
            err2.DataContext = Common.g_Err_Func.g_Err_Func_Tima[Common.g_Func_SelectItem[1] - 1].Err[2];
            err3.DataContext = Common.g_Err_Func.g_Err_Func_Tima[Common.g_Func_SelectItem[1] - 1].Err[3];
            err4.DataContext = Common.g_Err_Func.g_Err_Func_Tima[Common.g_Func_SelectItem[1] - 1].Err[4];
            err5.DataContext = Common.g_Err_Func.g_Err_Func_Tima[Common.g_Func_SelectItem[1] - 1].Err[5];
        }

        #endregion

        #region Label_Func_Tima_Pro

        /// <summary>
        /// ﾀｲﾏｰの「start」「信号」ﾗﾍﾞﾙが左ｸﾘｯｸされた時
        /// 「信号選択」ｳｨﾝﾄﾞｳ起動
        /// </summary>
        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //信号選択ｳｨﾝﾄﾞｳ
            WinSigSelect_Func win = new WinSigSelect_Func(new WinSigSelect_Func.sigsele_lst_class()
                { signalitem = null, WinSigSele_text = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].Signal
                    , Tag_Kind = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].Tag_kind
                    , Tag_Num = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].Tag_Num
                    , ONOFF_Num = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].ONOFF_Num
                    , ONOFF = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].ONOFF});
            // The dialog is seeded with the start signal's current fields and signalitem = null. A
            // null signalitem afterwards is how this handler tells that nothing was chosen. Owner
            // ties the modal dialog to the main window.
            win.Owner = (System.Windows.Window)mainFunc.mainwindow;
            // ShowDialog blocks until the dialog closes, so win.signal is read only afterwards. If
            // signalitem is still null, nothing is stored and no undo step is recorded.
            win.ShowDialog();

            //「信号選択」ｳｨﾝﾄﾞｳで値が代入された場合
            if (win.signal.signalitem != null)
            {
                //ﾀｲﾏｰの「start」「信号の色」を現ﾌﾟﾛの色に変更
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].item_class = win.signal;
                //ﾀｲﾏｰの「start」「信号のｻｲﾝの色」表示
                lbl_SigSelect1.DataContext = win.signal;
                //ﾀｲﾏｰの「start」「信号」に値を代入
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].Signal = win.signal.WinSigSele_text;
                //ﾀｲﾏｰの「start」「信号」の選択の種類に値を代入
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].Tag_kind = win.signal.Tag_Kind;
                //ﾀｲﾏｰの「start」「信号」の選択の個数番号に値を代入
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].Tag_Num = win.signal.Tag_Num;
                //ﾀｲﾏｰの「start」「ONOFF」の選択の番号を代入
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].ONOFF_Num = win.signal.ONOFF_Num;
                //「信号選択」ｳｨﾝﾄﾞｳのONOFF番号に応じて動作を変更
                if (Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].ONOFF_Num == 1)
                {
                    //「信号選択」ｳｨﾝﾄﾞｳのONOFF番号がONの時
                    //"ON"を代入
                    Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].ONOFF = this.FindResource("ON").ToString();
                }
                else if (Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].ONOFF_Num == 2)
                {
                    //「信号選択」ｳｨﾝﾄﾞｳのONOFF番号がOFFの時（OFF
                    //"OFF"を代入
                    Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].ONOFF = this.FindResource("OFF").ToString();
                }
                else
                {
                    //上記以外はOFF指定なし
                    Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].ONOFF = this.FindResource("Hyphen").ToString();
                }
                //ﾀｲﾏｰの「start「ONOFF」に値を代入
                Common.chenge.Set_Func_tima_lbl7_Text(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].ONOFF);
                //Undo,Redo用の設定
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// ﾀｲﾏｰの「Reset」「信号」ﾗﾍﾞﾙが左ｸﾘｯｸされた時
        /// 「信号選択」ｳｨﾝﾄﾞｳ起動
        /// </summary>
        private void Label2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //信号選択ｳｨﾝﾄﾞｳ
            WinSigSelect_Func win = new WinSigSelect_Func(new WinSigSelect_Func.sigsele_lst_class()
                { signalitem = null, WinSigSele_text = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].Signal
                    , Tag_Kind = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].Tag_kind
                    , Tag_Num = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].Tag_Num
                    , ONOFF_Num = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].ONOFF_Num
                    , ONOFF = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].ONOFF});
            // Same flow as the start label, but seeded from and written back to Reset_Data[0] of
            // the selected timer.
            win.Owner = (System.Windows.Window)mainFunc.mainwindow;
            // Blocks until closed. A null signalitem leaves Reset_Data[0] untouched and records no
            // undo step.
            win.ShowDialog();

            //「信号選択」ｳｨﾝﾄﾞｳで値が代入された場合
            if (win.signal.signalitem != null)
            {
                //ﾀｲﾏｰの「Reset」「信号の色」を現ﾌﾟﾛの色に変更
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].item_class = win.signal;
                //ﾀｲﾏｰの「Reset」「信号のｻｲﾝの色」表示
                lbl_SigSelect2.DataContext = win.signal;
                //ﾀｲﾏｰの「Reset」「信号」に値を代入
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].Signal = win.signal.WinSigSele_text;
                //ﾀｲﾏｰの「Reset」「信号」の選択の種類に値を代入
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].Tag_kind = win.signal.Tag_Kind;
                //ﾀｲﾏｰの「Reset」「信号」の選択の個数番号に値を代入
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].Tag_Num = win.signal.Tag_Num;
                //ﾀｲﾏｰの「Reset」「ONOFF」の選択の番号を代入
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].ONOFF_Num = win.signal.ONOFF_Num;
                //「信号選択」ｳｨﾝﾄﾞｳのONOFF番号に応じて動作を変更
                if (Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].ONOFF_Num == 1)
                {
                    //「信号選択」ｳｨﾝﾄﾞｳのONOFF番号がONの時
                    //"ON"を代入
                    Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].ONOFF = this.FindResource("ON").ToString();
                }
                else if (Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].ONOFF_Num == 2)
                {
                    //「信号選択」ｳｨﾝﾄﾞｳのONOFF番号がOFFの時（OFF
                    //"OFF"を代入
                    Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].ONOFF = this.FindResource("OFF").ToString();
                }
                else
                {
                    //上記以外はOFF指定なし
                    Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].ONOFF = this.FindResource("Hyphen").ToString();
                }
                //ﾀｲﾏｰの「Reset「ONOFF」に値を代入
                Common.chenge.Set_Func_tima_lbl9_Text(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].ONOFF);
                //Undo,Redo用の設定
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// ﾀｲﾏｰの「Reset」「経過時間」ﾗﾍﾞﾙが左ｸﾘｯｸされた時
        /// 電卓を起動する
        /// </summary> 
        private void Label3_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //現在値
            double lowerlimit = 0;

            // The calculator opens at the clicked label's current text, parsed with
            // Ex_France.TryParseFloat. For example, "12.5" starts it at 12.5, while text that
            // fails to parse starts it at 0.
            if (Ex_France.TryParseFloat(((Label)sender).Content.ToString(), out double temp) == true)
            {
                // temp is used only when parsing succeeds. Otherwise lowerlimit keeps its initial
                // 0.
                lowerlimit = temp;
            }

            //ウィンドウを開く
            CalculatorWindow2 win2 = new CalculatorWindow2(lowerlimit, true, 0d, 9999.9);
            // The start value is passed along with true, 0d and 9999.9. The calculator is made
            // modal over the main window, like the signal dialogs.
            win2.Owner = (System.Windows.Window)mainFunc.mainwindow;
            // After the dialog closes, the label text is replaced with win2.selItem's string on
            // every close, and an undo step is recorded each time.
            win2.ShowDialog();
            //電卓ウィンドウで値が代入された場合
            Common.chenge.Set_Func_tima_lbl5_Text(win2.selItem.ToString());
            //ﾋﾟｯｸｱｯﾌﾟ選択から、入力に変更時、変更点を表示する
            if (Ex_France.TryParseFloat(win2.selItem.ToString(), out double temp2) == true)
            {
                // Chenge_Num is written only when selItem parses, so unparsable text changes the
                // label but not the stored time. The label shows the raw string while DataSet
                // shows F1, so a selItem of "7" reads "7" now and "7.0" after the next DataSet.
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].Chenge_Num = temp2;
            }
            //Undo,Redo用の設定
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// ﾗﾍﾞﾙにﾏｳｽが入った時
        /// </summary>
        private void Label_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover styling is handled by the static Main_Function.Label_Enter. The cast requires
            // the sender to be a Label.
            Main_Function.Label_Enter((Label)sender);
        }

        /// <summary>
        /// ﾗﾍﾞﾙからﾏｳｽが出た時
        /// </summary>
        private void Label_MouseLeave(object sender, MouseEventArgs e)
        {
            // Main_Function.Label_Leave is the counterpart of Label_Enter. It too needs a Label
            // sender.
            Main_Function.Label_Leave((Label)sender);
        }

        #endregion

        #region CheckBox_Func_Tima_Pro

        /// <summary>
        /// チェックボックスがｸﾘｯｸされた時
        /// </summary>
        private void CheckBox_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //ﾁｪｯｸが入っていたらｲﾍﾞﾝﾄを呼び出す
            if (((CheckBox)sender).IsChecked == true)
                CheckBox_Checked();
            else
                //ﾁｪｯｸが外れていたらｲﾍﾞﾝﾄを呼び出す
                CheckBox_Unchecked();
        }

        /// <summary>
        /// チェックボックスが入っている状態の時
        /// </summary>
        private void CheckBox_Checked()
        {
            //ﾁｪｯｸを入れる
            Ene_Checked1();
            //ﾂﾘｰﾋﾞｭｰに表示する
            mainFunc.Tree_Ene();
            //Undo,Redo用の設定
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// チェックボックスが入っていない状態の時
        /// </summary>
        private void CheckBox_Unchecked()
        {
            //ﾁｪｯｸを外す
            Ene_Checked2();
            //ﾂﾘｰﾋﾞｭｰから消す
            mainFunc.Tree_EneNot();
            //Undo,Redo用の設定
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Code　Eneチェックボックス　Checked
        /// </summary>
        public void Ene_Checked1()
        {
            // EneDisa is stored before any control changes, so the model is updated even if a
            // later UI step fails. This is the only place besides DataSet's call that sets 1.
            Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].EneDisa = 1;
            //機能ﾀｲﾏｰのﾗｼﾞｵﾎﾞﾀﾝの機能を有効にする
            rdio_countUP.IsEnabled = true;      //ｶｳﾝﾄｱｯﾌﾟ
            // The five radio buttons are enabled here and disabled in Ene_Checked2, so the two
            // lists must be kept in step.
            rdio_countDOWN.IsEnabled = true;    //ｶｳﾝﾄﾀﾞｳﾝ
            rdio_sec.IsEnabled = true;          //秒
            rdio_min.IsEnabled = true;          //分
            rdio_hou.IsEnabled = true;          //時
            //機能ﾀｲﾏｰのﾗﾍﾞﾙの機能を有効にする
            lbl_SigSelect1.IsEnabled = true;    //信号(Start
            // Only the five interactive labels get IsEnabled. The comment labels below get a
            // colour change alone.
            lbl_SigSelect2.IsEnabled = true;    //信号(Reset
            lbl_OnOff1.IsEnabled = true;        //ON/OFF(Start
            lbl_OnOff2.IsEnabled = true;        //ON/OFF(Reset
            lbl_reset.IsEnabled = true;         //経過時間
            //機能ﾀｲﾏｰのﾗﾍﾞﾙの機能を有効にする
            lbl_SigSelect1.Background = Common.Func_Ene;  //信号(Start
            // Common.Func_Ene is the enabled background. Ene_Checked2 uses Common.Func_D9D9D9 for
            // the same five labels.
            lbl_SigSelect2.Background = Common.Func_Ene;  //信号(Reset
            lbl_OnOff1.Background = Common.Func_Ene;      //ON/OFF(Start
            lbl_OnOff2.Background = Common.Func_Ene;      //ON/OFF(Reset
            lbl_reset.Background = Common.Func_Ene;       //経過時間
            //機能ﾀｲﾏｰのﾗｼﾞｵﾎﾞﾀﾝの機能を有効にする
            rdio_countUP.Foreground = Common.Func_404040;      //ｶｳﾝﾄｱｯﾌﾟ
            // Common.Func_404040 is the enabled text colour, paired with Common.Func_A6A6A6 in
            // Ene_Checked2.
            rdio_countDOWN.Foreground = Common.Func_404040;    //ｶｳﾝﾄﾀﾞｳﾝ
            rdio_sec.Foreground = Common.Func_404040;          //秒
            rdio_min.Foreground = Common.Func_404040;          //分
            rdio_hou.Foreground = Common.Func_404040;          //時
            //機能ﾀｲﾏｰのﾗﾍﾞﾙの機能を有効にする
            lbl_SigSelect1.Foreground = Common.Func_404040;    //信号(Start
            // lbl_comment1, lbl_comment2_1 and lbl_comment2_2 never have IsEnabled changed, so
            // switching the timer only recolours them.
            lbl_OnOff1.Foreground = Common.Func_404040;        //ON/OFF(Start
            lbl_comment1.Foreground = Common.Func_404040;      //OFF固定(Start
            lbl_SigSelect2.Foreground = Common.Func_404040;    //信号(Reset
            lbl_OnOff2.Foreground = Common.Func_404040;        //ON/OFF(Reset
            lbl_reset.Foreground = Common.Func_404040;         //経過時間
            // Fixed-value labels take part only in the colour switch.
            lbl_comment2_1.Foreground = Common.Func_404040;    //固定値(Reset
            lbl_comment2_2.Foreground = Common.Func_404040;    //「sec」固定
            //機能ﾀｲﾏｰのｸﾞﾙｰﾌﾟﾎﾞｯｸｽの機能を有効にする
            Common.chenge.Set_grpbox_Ene(true);
        }

        /// <summary>
        /// Code　Eneチェックボックス　UnChecked
        /// </summary>
        public void Ene_Checked2()
        {
            // Storing 0 here is also how DataSet normalises any non-1 EneDisa when it loads a
            // disabled entry.
            Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].EneDisa = 0;
            //機能ﾀｲﾏｰのﾗｼﾞｵﾎﾞﾀﾝの機能を無効にする
            rdio_countUP.IsEnabled = false;          //ｶｳﾝﾄｱｯﾌﾟ
            // Every control enabled in Ene_Checked1 is disabled again here, so the radio choices
            // cannot be changed while the timer is off.
            rdio_countDOWN.IsEnabled = false;        //ｶｳﾝﾄﾀﾞｳﾝ
            rdio_sec.IsEnabled = false;              //秒
            rdio_min.IsEnabled = false;              //分
            rdio_hou.IsEnabled = false;              //時
            //機能ﾀｲﾏｰのﾗﾍﾞﾙの機能を無効にする
            lbl_SigSelect1.IsEnabled = false;        //信号(Start
            // Disabling the signal and time labels also stops their MouseDown handlers from
            // opening dialogs.
            lbl_SigSelect2.IsEnabled = false;        //信号(Reset
            lbl_OnOff1.IsEnabled = false;            //ON/OFF(Start
            lbl_OnOff2.IsEnabled = false;            //ON/OFF(Reset
            lbl_reset.IsEnabled = false;             //経過時間
            //機能ﾀｲﾏｰのﾗﾍﾞﾙの機能を無効にする
            lbl_SigSelect1.Background = Common.Func_D9D9D9;  //信号(Start
            // Common.Func_D9D9D9 is the disabled background for the same five labels that
            // Ene_Checked1 colours with Common.Func_Ene.
            lbl_SigSelect2.Background = Common.Func_D9D9D9;  //信号(Reset
            lbl_OnOff1.Background = Common.Func_D9D9D9;      //ON/OFF(Start
            lbl_OnOff2.Background = Common.Func_D9D9D9;      //ON/OFF(Reset
            lbl_reset.Background = Common.Func_D9D9D9;       //経過時間
            //機能ﾀｲﾏｰのﾗｼﾞｵﾎﾞﾀﾝの機能を無効にする
            rdio_countUP.Foreground = Common.Func_A6A6A6;      //ｶｳﾝﾄｱｯﾌﾟ
            // Common.Func_A6A6A6 is the disabled text colour, matching the controls recoloured in
            // Ene_Checked1.
            rdio_countDOWN.Foreground = Common.Func_A6A6A6;    //ｶｳﾝﾄﾀﾞｳﾝ
            rdio_sec.Foreground = Common.Func_A6A6A6;          //秒
            rdio_min.Foreground = Common.Func_A6A6A6;          //分
            rdio_hou.Foreground = Common.Func_A6A6A6;          //時
            //機能ﾀｲﾏｰのﾗﾍﾞﾙの機能を無効にする
            lbl_SigSelect1.Foreground = Common.Func_A6A6A6;    //信号(Start
            // Same label list as the enabled branch, in the same order, including the three
            // comment labels.
            lbl_OnOff1.Foreground = Common.Func_A6A6A6;        //ON/OFF(Start
            lbl_comment1.Foreground = Common.Func_A6A6A6;      //OFF固定(Start
            lbl_SigSelect2.Foreground = Common.Func_A6A6A6;    //信号(Reset
            lbl_OnOff2.Foreground = Common.Func_A6A6A6;        //ON/OFF(Reset
            lbl_reset.Foreground = Common.Func_A6A6A6;         //経過時間
            lbl_comment2_1.Foreground = Common.Func_A6A6A6;    //固定値(Reset
            lbl_comment2_2.Foreground = Common.Func_A6A6A6;    //「sec」固定
            //機能ﾀｲﾏｰのｸﾞﾙｰﾌﾟﾎﾞｯｸｽの機能を無効にする
            Common.chenge.Set_grpbox_Ene(false);
        }

        #endregion

        #region radioButton_Func_Tima_Pro

        /// <summary>
        /// ﾗｼﾞｵﾎﾞﾀﾝ（有効）がｸﾘｯｸされた時
        /// </summary>
        private void RadioButton1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //ﾂﾘｰﾋﾞｭｰに表示する
            mainFunc.Tree_Ene();
        }

        /// <summary>
        /// ﾗｼﾞｵﾎﾞﾀﾝ（無効）がｸﾘｯｸされた時
        /// </summary>
        private void RadioButton2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //ﾂﾘｰﾋﾞｭｰから消す
            mainFunc.Tree_EneNot();
        }

        /// <summary>
        /// ﾗｼﾞｵﾎﾞﾀﾝ（ﾀｲﾏｰ：カウントアップ）がチェックが入った時
        /// </summary>
        private void RadioButton3_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // The handler tests the shared Common.chenge flag rather than the sender, so it writes
            // the model only when the shared state agrees that count up is selected. countUPDOWN 1
            // means up, matching DataSet.
            if (WelvaVia.Common.chenge.Func_tima_Rbtn3_Check == true)
            {
                //「カウントアップ」パターンとして扱います
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].countUPDOWN = 1;
                //Undo,Redo用の設定
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// ﾗｼﾞｵﾎﾞﾀﾝ（ﾀｲﾏｰ：カウントダウン）がチェックが入った時
        /// </summary>
        private void RadioButton4_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Count down stores 0, and DataSet shows any non-1 value as down. An undo step is
            // recorded only when the shared flag is true.
            if (WelvaVia.Common.chenge.Func_tima_Rbtn4_Check == true)
            {
                //「カウントダウン」パターンとして扱います
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].countUPDOWN = 0;
                //Undo,Redo用の設定
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// ﾗｼﾞｵﾎﾞﾀﾝ（単位＝Sec）がチェックが入った時
        /// </summary>
        private void RadioButton5_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Seconds stores Unit 0, the value DataSet maps back to Rbtn5.
            if (WelvaVia.Common.chenge.Func_tima_Rbtn5_Check == true)
            {
                //「秒」パターンとして扱います
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Unit = 0;
                // SetMain_str receives the text of the "sec" resource. FindResource throws if that
                // key cannot be found from this control.
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].SetMain_str(this.FindResource("sec").ToString());
                //Undo,Redo用の設定
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// ﾗｼﾞｵﾎﾞﾀﾝ（単位＝Min）がチェックが入った時
        /// </summary>
        private void RadioButton6_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Minutes stores Unit 1, which DataSet maps back to Rbtn6.
            if (WelvaVia.Common.chenge.Func_tima_Rbtn6_Check == true)
            {
                //「分」パターンとして扱います
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Unit = 1;
                // The "分" resource text is passed to SetMain_str after Unit is set, so both
                // reflect minutes before the undo step is recorded.
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].SetMain_str(this.FindResource("分").ToString());
                //Undo,Redo用の設定
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// ﾗｼﾞｵﾎﾞﾀﾝ（単位＝Hour）がチェックが入った時
        /// </summary>
        private void RadioButton7_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Hours stores Unit 2. DataSet would also show any value other than 0 or 1 as hours.
            if (WelvaVia.Common.chenge.Func_tima_Rbtn7_Check == true)
            {
                //「時」パターンとして扱います
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Unit = 2;
                // The "時" resource text goes to SetMain_str, following the same order as the other
                // unit handlers: Unit, then text, then undo.
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].SetMain_str(this.FindResource("時").ToString());
                //Undo,Redo用の設定
                MainWindow.undo_redo_setting();
            }
        }

        #endregion

    }
}
