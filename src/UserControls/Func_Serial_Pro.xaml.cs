/*
 * Edits one serial function entry, the one at index Common.g_Func_SelectItem[1] - 1, so a
 * selection of 3 edits entry 2. DataSet copies the entry's state into the shared Common.chenge
 * object and makes the entry and its error slots the DataContext of the labels, combos and error
 * texts. Each click handler then opens a dialog (signal selector, CalculatorWindow2 or
 * SerialCommandWindow), writes the result back into that entry and calls
 * MainWindow.undo_redo_setting. When the receive mode is UINT_Copy_Serial, clear data is forced
 * on, the clip, signal and command panels are locked, record selection is hidden, and a changed
 * record count is written to every serial entry. Ene_Checked1 and Ene_Checked2 store the enable
 * flag and switch panels, colours and group boxes together. mainFunc must be assigned before any
 * dialog handler runs, because its mainwindow becomes the dialog owner.
 */
using WelvaVia.Class;
using WelvaVia.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;
using static WelvaVia.Forms.WinSigSelect_Func;
using static WelvaVia.CommonData;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Serial_Pro.xaml の相互作用ロジック
    /// </summary>
    public partial class Func_Serial_Pro : UserControl
    {
        /// <summary>
        /// Parent function view. Its mainwindow owns the dialogs opened here, and enabling or
        /// disabling calls Tree_Ene or Tree_EneNot on it, so those handlers need it to be non-null.
        /// </summary>
        private Main_Function _mainFunc;                                // メイン関数
        public Main_Function mainFunc
        {
            get { return _mainFunc; }
            set { _mainFunc = value; }
        }

        /// <summary>
        /// Parent serial view whose bdr_test border is enabled and disabled together with this
        /// function; Ene_Checked1 and Ene_Checked2 skip it while it is null.
        /// </summary>
        private Func_Serial _serial;
        public Func_Serial serial
        {
            get { return _serial; }
            set { _serial = value; }
        }

        //ユーザーコントロールの初期化
        public Func_Serial_Pro()
        {
            // DataSet must run after InitializeComponent because it writes to named XAML elements
            // such as Cut_Ene_pnl and the err labels.
            InitializeComponent();
            DataSet(Common.chenge);
        }

        /// <summary>
        /// Reloads the UI from the currently selected entry; unlike the radio and combo handlers,
        /// it does not check for a selection index below zero before indexing.
        /// </summary>
        public void DataSet(Common.DataChenge dataChenge)
        {
            //機能イネーブルのチェック状態を反映
            if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
            {
                // EneDisa 1 means enabled. The radio state goes through the shared change object,
                // and Ene_Checked1 then stores EneDisa = 1 again and updates panels and colours.
                dataChenge.Set_Func_serial_Rbtn1_Check(true);

                Ene_Checked1();
            }
            else
            {
                dataChenge.Set_Func_serial_Rbtn1_Check(false);

                Ene_Checked2();
            }

            //信号名を描画
            dataChenge.Set_Func_serial_lbl3_Text(Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Signal);

            //2021.10.31 加筆修正ポイント
            dataChenge.Set_Func_serial_lbl6_Text(Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Command_Disp);

            //2022.6.10 切り出し項目のイネーブルボタンのチェック状態を反映
            if (Common.g_Func_Serial_Set.Mode_index == (int)Common.Serial_Receive_Mode_kind.UINT_Copy_Serial)
            {
                //流用シリアルの場合はクリアデータを必ず使用する
                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_Ene = 1;
            }

            // Clip_Ene picks which of radio 5 (clip on) and radio 6 (clip off) is checked, and the
            // two are always set opposite each other.
            if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_Ene == 1)
            {
                dataChenge.Set_Func_serial_Rbtn5_Check(true);
                dataChenge.Set_Func_serial_Rbtn6_Check(false);
            }
            else
            {
                dataChenge.Set_Func_serial_Rbtn5_Check(false);
                dataChenge.Set_Func_serial_Rbtn6_Check(true);
            }

            //2023.10.16 流用シリアルはクリアデータを強制的にありにしているので、クリアデータの選択を不可とする
            if (Common.g_Func_Serial_Set.Mode_index == (int)Common.Serial_Receive_Mode_kind.UINT_Copy_Serial)
            {
                // In copy mode Clip_Ene was just forced to 1, so the clip choice panel is locked
                // to keep it from being switched back to 0.
                Cut_Ene_pnl.IsEnabled = false;
            }
            else
            {
                Cut_Ene_pnl.IsEnabled = true;
            }

            //2022.6.24 シリアル受信レコード数を反映
            lbl_SigSelect1.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].item_class;

            //2023.2.21 シリアル２はレコード選択を非表示にする
            if (Common.g_Func_Serial_Set.Mode_index == (int)Common.Serial_Receive_Mode_kind.UINT_Copy_Serial)
            { Scan_Set_pnl.Visibility = Visibility.Collapsed; }

            //2022.6.26 2022.6.24機能追加の反映 単機能
            lbl_RecCount.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];

            //受信設定の基準
            cmb1.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];

            //最終クリアの信号名とＯＮＯＦＦ
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.item_class.signalitem = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.item_class.signalitem;
            // The last-clear signal label binds to ClearData_Data.item_class, while the ON/OFF
            // label binds to ClearData_Data itself, so each reads properties of a different
            // object.
            lbl_SigSelect_LastClear.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.item_class;
            lbl_OnOff_LastClear.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data;

            //切り出し項目
            cmb_Cut_Start_How1.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
            // These clip and counter controls all take the whole entry as DataContext; the XAML
            // binding on each picks the property it shows.
            cmb_Cut_Start_How3.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
            cmb_Cut_End_How1.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
            cmb_Cut_End_How2.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
            txtReadPosi.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
            txtReadLength.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
            lbl_CountText.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
            lbl_CountIndex.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
            Check_Count.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
            lbl_CountText2.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
            lbl_EndChar.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];

            //流用シリアルのときは送信信号・送信文を触らせない
            if (Common.g_Func_Serial_Set.Mode_index == (int)Common.Serial_Receive_Mode_kind.UINT_Copy_Serial)
            {
                // Copy mode also locks the send signal and send command panels, alongside the clip
                // panel above.
                pnl_signal.IsEnabled = false;
                pnl_command.IsEnabled = false;
            }
            else
            {
                pnl_signal.IsEnabled = true;
                pnl_command.IsEnabled = true;
            }

            //g_Err_Func_Serial.Err[0]  TEST
            //g_Err_Func_Serial.Err[1]  送信
            //g_Err_Func_Serial.Err[2]  送信文
            //g_Err_Func_Serial.Err[3]  受信切り出し ビットの始め
            //g_Err_Func_Serial.Err[4]  切り出し開始 文字数
            //g_Err_Func_Serial.Err[5]  切り出し終了
            //g_Err_Func_Serial.Err[6]  受信データ
            //g_Err_Func_Serial.Err[7]  シリアル信号状態
            //g_Err_Func_Serial.Err[8]  最終クリア
            //g_Err_Func_Serial.Err[9]  カウンタ初期値
            //g_Err_Func_Serial.Err[10] カウンタインデックス
            //g_Err_Func_Serial.Err[11] 終端文
            //g_Err_Func_Serial.Err[12] カウンタ使用

            //エラーメッセージ表記
            err0.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[0];
            // Each error label binds to one slot of this entry's error array (slots 0 to 12,
            // mapped in the list above), so validation code that updates a slot changes the
            // message shown.
            err1.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[1];
            err2.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[2];
            err3.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[3];
            err4.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[4];
            err5.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[5];
            err6.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[6];
            err7.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[7];
            err8.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[8];
            err9.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[9];
            err10.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[10];
            //カウンタ周りのエラーメッセージ追加
            err11.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[11];
            err12.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[12];
        }

        //ラジオボタンの関数
        //イネーブル
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is bool?, so comparing with true sends a null (indeterminate) state to the
            // unchecked branch.
            if (((CheckBox)sender).IsChecked == true)
            {
                CheckBox_Checked();
            }
            else
            {
                CheckBox_Unchecked();
            }
            // Undo/redo state is refreshed after either branch, once the enable flag has been
            // stored.
            MainWindow.undo_redo_setting();
        }

        private void CheckBox_Checked()
        {
            Ene_Checked1();
            // Marks the function as enabled in the parent's tree after the local panels are
            // updated.
            mainFunc.Tree_Ene();
        }

        private void CheckBox_Unchecked()
        {
            Ene_Checked2();
            mainFunc.Tree_EneNot();
        }

        //イネーブル
        // 2022.6.28 単機能の色を　共通処理で置き換え
        public void Ene_Checked1()
        {
            // Storing EneDisa here means any caller, including DataSet, leaves the entry flagged
            // as enabled.
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].EneDisa = 1;
            pnl_set.IsEnabled = true;
            // The null check lets this run before the parent serial view has been assigned, as
            // during construction.
            if (serial != null)
            {
                serial.bdr_test.IsEnabled = true;
            }
            //2022.6.10 リードオンリーの信号名を描画
            // 2022.6.28 色の変更の処理置き換え
            lbl_SigSelect1.Background = Common.Func_Ene;
            lbl_SigSelect2.Background = Common.Func_Ene;
            Func_serial_lbl7.Foreground = Common.Func_404040;
            Func_serial_Rbtn5.Foreground = Common.Func_404040;
            Func_serial_Rbtn6.Foreground = Common.Func_404040;
            //2022.6.10 切り出し項目のイネーブルボタンのチェック状態を反映

            if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_Ene == 1)
            {
                Common.chenge.Set_grpbox_Ene(true);
                Common.chenge.Set_grpbox2_Ene(true);
            }
            else
            {
                Common.chenge.Set_grpbox_Ene(true);
                Common.chenge.Set_grpbox2_Ene(false);
            }
        }

        public void Ene_Checked2()
        {
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].EneDisa = 0;
            // Disabling the settings panel blocks edits to the entry while EneDisa is 0.
            pnl_set.IsEnabled = false;
            if (serial != null)
            {
                serial.bdr_test.IsEnabled = false;
            }
            //2022.6.10 リードオンリーの信号名を描画
            lbl_SigSelect1.Background = Common.Func_D9D9D9;
            lbl_SigSelect2.Background = Common.Func_D9D9D9;
            Func_serial_lbl7.Foreground = Common.Func_A6A6A6;
            Func_serial_Rbtn5.Foreground = Common.Func_A6A6A6;
            Func_serial_Rbtn6.Foreground = Common.Func_A6A6A6;

            //2022.6.10 切り出し項目のイネーブルボタンのチェック状態を反映            
            Common.chenge.Set_grpbox_Ene(false);
        }

        // 2022.6.23 独立化　切り抜き
        private void RadioButtonEne5_Checked(object sender, RoutedEventArgs e)
        {
            // Returns when the selection is 0, since the entry index would then be -1.
            if (Common.g_Func_SelectItem[1] - 1 < 0)
            {
                return;
            }
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_Ene = 1;
            // grpbox2 is enabled only while the function itself is enabled, so choosing clip-on
            // does not unlock controls of a disabled function.
            if (Common.chenge.Func_serial_Rbtn1_Check == true)
            {
                Common.chenge.Set_grpbox2_Ene(true);
            }
            MainWindow.undo_redo_setting();

        }
        // 2022.6.23 独立化
        private void RadioButtonEne6_Checked(object sender, RoutedEventArgs e)
        {
            // Same guard as the clip-on handler, for a selection of 0.
            if (Common.g_Func_SelectItem[1] - 1 < 0)
            {
                return;
            }
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_Ene = 0;
            // Clip-off disables grpbox2 only while the function is enabled; when it is disabled
            // the stored Clip_Ene still changes.
            if (Common.chenge.Func_serial_Rbtn1_Check == true)
            {
                Common.chenge.Set_grpbox2_Ene(false);
            }
            MainWindow.undo_redo_setting();
        }

        //2021.10.26 テストボタン追加項目
        //受信データの行数表示で、バインディングをするための
        //データーコンテクスト、本来ここに記載するようなものではないが、エラーが発生するので再度バインドする
        public void RebindSelectedSerial()
        {
            // Sets the DataContext to the current entry and rebinds RecNum to the label content;
            // SetBinding replaces any earlier binding on that property.
            lbl_RecCount.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
            lbl_RecCount.SetBinding(ContentControl.ContentProperty, "RecNum");
            //受信設定の基準
            cmb1.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
            // Rebinds the combo's SelectedIndex to RecBaseData, the receive base that
            // cmb1_SelectionChanged and Master_Check read.
            cmb1.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedIndexProperty, "RecBaseData");
        }

        //signal名を読み込んで追加
        #region 販売仕様に必要のないコマンド

        //2022.6.8 シリアルの信号名をデーターコンテクストにして書スタイルを変える
        private void lbl_SigSelect1_MouseDown(object sender, MouseButtonEventArgs e)
        {

            // The selector is seeded with the stored send signal text and tag, with signalitem
            // null; a non-null signalitem after the dialog closes is read as a new choice.
            WinSigSelect_Func wft = new WinSigSelect_Func(new sigsele_lst_class
            {
                signalitem = null,
                WinSigSele_text = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Signal,
                Tag_Kind = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Signal_Tag_kind,
                Tag_Num = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Signal_Tag_Num,
            });
            //ON,OFFの非表示
            wft.grid_Ground.Children.Remove(wft.pnl_ONOFF_par);
            wft.Owner = mainFunc.mainwindow;
            wft.ShowDialog();

            // If signalitem is still null, the entry is left unchanged, though undo/redo is
            // refreshed either way.
            if (wft.signal.signalitem != null)
            {
                // Stores the chosen signal object, rebinds the label to it and copies its text,
                // tag kind and tag number into the entry fields that DataSet and the shared change
                // object read.
                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].item_class = wft.signal;
                lbl_SigSelect1.DataContext = wft.signal;
                //2022.5.27 対応する排他処理を記載
                Common.chenge.Set_Func_serial_lbl3_Text(wft.signal.WinSigSele_text);
                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Signal = wft.signal.WinSigSele_text;
                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Signal_Tag_kind = wft.signal.Tag_Kind;
                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Signal_Tag_Num = wft.signal.Tag_Num;
            }
            MainWindow.undo_redo_setting();
        }

        #region 項目に文字が乗ったときは、色を反転

        private void Label_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover colour changes are handled by Main_Function's shared label helpers.
            Main_Function.Label_Enter((Label)sender);
        }

        private void Label_MouseLeave(object sender, MouseEventArgs e)
        {
            Main_Function.Label_Leave((Label)sender);
        }
        #endregion

        #region 文字数カウント

        //制御文字は１文字として数える
        private int MojiCount(string str)
        {
            // Each occurrence of each control-character entry is replaced by a single "A", so it
            // counts as one character; for example, a 4-character entry inside a 10-character
            // string gives a count of 7.
            for (int i = 0; i < Common.D_ASCII_CONTROL_CHARACTOR.Length; i++)
            {
                //制御文字の種類一覧
                str = str.Replace(Common.D_ASCII_CONTROL_CHARACTOR[i], "A");
            }

            return str.Length;
        }
        #endregion

        #endregion



        #region 送信文字列
        //比較値に入力できる文字ストップ
        private void textBoxPrice_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Input is refused once the count of lbl_SigSelect2's content exceeds 50, so typing
            // still goes through while the count is 50 or less.
            if (MojiCount(lbl_SigSelect2.Content.ToString()) > 50)
            {
                e.Handled = true;
            }
        }
        #endregion



        #region 受信データ
        //受信データ
        //テキストボックス
        //比較値に入力できる文字ストップ
        private void lbl_RecCount_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Blocks any composition text that is not all ASCII digits; an empty text also fails
            // the pattern and is blocked.
            e.Handled = !new Regex("^[0-9]+$").IsMatch(e.Text);
        }

        // 2022.6.23 独立化　受信データ
        //受信データ
        private void lbl_RecCount_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //カルキュレータの設定
            double startValue = 0;
            double parsedValue;
            // The calculator starts from the label's current value, or from 0 when the content
            // does not parse.
            if (Ex_France.TryParseFloat(((Label)sender).Content.ToString(), out parsedValue))
            {
                startValue = parsedValue;
            }
            // The calculator is bounded by D_MIN_SERI_REC_NUM and D_MAX_SERI_REC_NUM.
            CalculatorWindow2 cw = new CalculatorWindow2(startValue, false, Common.D_MIN_SERI_REC_NUM, Common.D_MAX_SERI_REC_NUM);
            cw.Owner = mainFunc.mainwindow;
            cw.ShowDialog();

            // The calculator's result is stored as an integer, even when it is the same as the old
            // value.
            Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].RecNum = Convert.ToInt32(cw.selItem.ToString());
            if (Common.g_Func_Serial_Set.Mode_index == (int)Common.Serial_Receive_Mode_kind.UINT_Copy_Serial)
            {
                //2023.02.21 シリアル２は受信データはシリアル１とリンクさせる
                for (int i = 0; i < Common.Serial_NUM; i++)
                {
                    Common.g_Func_Serial[i].RecNum = Convert.ToInt32(cw.selItem.ToString());
                }
            }
            MainWindow.undo_redo_setting();
        }
        #endregion


        //信号名を読み込んで追加

        #region 送信コマンド


        private void lbl_SigSelect2_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // Opens the command editor on the stored command data. A non-null SendCommand replaces
            // it, and only then is undo/redo refreshed.
            SerialCommandWindow commandWindow = new SerialCommandWindow(Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Command_Data, 50, 0);
            commandWindow.ShowDialog();
            if (commandWindow.SendCommand != null)
            {
                //送信文字列を設定
                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Command_Data = commandWindow.SendCommand;

                //2022.5.27 対応する排他処理を記載
                Common.chenge.Set_Func_serial_lbl6_Text(Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Command_Disp);
                MainWindow.undo_redo_setting();
            }
        }
        #endregion


        #region 受信設定

        private void cmb1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Skips all work when no entry is selected, including during control setup.
            if (Common.g_Func_SelectItem[1] - 1 < 0)
            {
                return;
            }

            //比較文の基準を変化していたら、バーコードの役割を変化する
            //1番目の基準がマスター選択であるのかのチェック処理
            if (Master_Check() == false)
            {
                for (int i = 0; i < BARCODE_WRITE_NUM; i++)
                {
                    //バーコードのコールバック
                    if (Common.g_Func_Barcode.Write[i].SerialNum == Common.g_Func_SelectItem[1] - 1)
                    {
                        Common.g_Func_Barcode.Write[i].KindScan = 1;
                    }
                }
            }
            // Undo/redo is refreshed before the output and flag tables below are rewritten.
            MainWindow.undo_redo_setting();

            //シリアル文を変更したら、それを参照する出力・フラグ行の比較テーブルを更新する
            for (int i = 0; i < Common.OUT_NUM + Common.FLG_NUM; i++)
            {
                // Both instances are replaced before use, by the row lookup and by the deep copy.
                ProgramData programRow = new ProgramData();
                ProgramData oldProgramRow = new ProgramData();
                if (i < Common.OUT_NUM)
                {
                    programRow = MainWindow.m_CommonData.programOutData[i];
                }
                else
                {
                    programRow = MainWindow.m_CommonData.programFlgData[i - Common.OUT_NUM];
                }

                //出力仕様に当てはまる出力をサーチする
                if (programRow.selItemOnItem1.nType == 13 || programRow.selItemOnItem1.signalitem.strName.Contains("SER"))
                {
                    // A deep copy of the row is passed to Serial_Barcode_ItemChange, and its
                    // result becomes the row's selItemOnItem1.
                    oldProgramRow = CopyHelper.DeepCopy(programRow);
                    programRow.selItemOnItem1 = CustomInputBox.Serial_Barcode_ItemChange(oldProgramRow);

                }
            }
        }

        /// <summary>
        /// マスター選択項目のチェック処理
        /// </summary>
        /// <returns></returns>
        public bool Master_Check()
        {
            // Starts true and turns false if any slot matches all three conditions, so with no
            // matching slot the result is true.
            bool result = true;
            for (int i = 0; i < BARCODE_WRITE_NUM; i++)
            {
                //1番目の基準がマスター選択であるのかのチェック
                if (Common.g_Func_Barcode.Write[i].KindScan == (int)Common.Barcode_Receive_Base_kind_Onex.UINT_Serial_Master &&
                    Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].RecBaseData != (int)Common.Serial_Rec_Base_kind.UINT_Master &&
                    Common.g_Func_Barcode.Write[i].SerialNum == Common.g_Func_SelectItem[1] - 1)
                {
                    result = false;
                }
            }
            return result;
        }
        #endregion



        //最終クリア時
        private void Label_MouseDown2(object sender, MouseButtonEventArgs e)
        {
            // Unlike the send signal, the last-clear selector is seeded with the full clear data,
            // including ONOFF_Num and the ONOFF text.
            WinSigSelect_Func wft = new WinSigSelect_Func(new sigsele_lst_class
            {
                signalitem = null,
                WinSigSele_text = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.Signal,
                Tag_Kind = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.Tag_Kind,
                Tag_Num = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.Tag_Num,
                ONOFF_Num = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.ONOFF_Num,
                ONOFF = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.ONOFF
            });
            wft.Owner = mainFunc.mainwindow;
            wft.ShowDialog();
            // Nothing is stored and undo/redo is not refreshed when signalitem comes back null.
            if (wft.signal.signalitem != null)
            {
                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.item_class = wft.signal;
                lbl_SigSelect_LastClear.DataContext = wft.signal;

                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.Signal = wft.signal.WinSigSele_text;
                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.Tag_Kind = wft.signal.Tag_Kind;
                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.Tag_Num = wft.signal.Tag_Num;
                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.ONOFF_Num = wft.signal.ONOFF_Num;

                // ONOFF_Num 1 maps to the "ON" resource text, 2 to "OFF", and any other value to
                // "Hyphen"; FindResource throws if a key is missing.
                if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.ONOFF_Num == 1)
                {
                    Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.ONOFF = FindResource("ON").ToString();
                }
                else if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.ONOFF_Num == 2)
                {
                    Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.ONOFF = FindResource("OFF").ToString();
                }
                else
                {
                    Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.ONOFF = FindResource("Hyphen").ToString();
                }

                //2022.5.27 対応する排他処理を記載
                Common.chenge.Func_serial_set_lbl18_Text = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.ONOFF;
                MainWindow.undo_redo_setting();
            }
        }

        #region 切り出し信号終止文

        private void lbl_EndChar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Edits the clip end string EndChar in the command editor; a null SendCommand leaves
            // it unchanged.
            SerialCommandWindow commandWindow = new SerialCommandWindow(Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].EndChar, 10, 0);
            commandWindow.ShowDialog();
            if (commandWindow.SendCommand != null)
            {
                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].EndChar = commandWindow.SendCommand;
                MainWindow.undo_redo_setting();
            }
        }
        #endregion

        #region 切り出し文字位置バイト数
        //切り出し文字位置バイト数
        private void txtTimeout_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //カルキュレータの設定
            double startValue = 0;
            double maxValue = 0;
            double minValue = 0;
            // One handler serves three labels, told apart by their XAML Name.
            Label clickedLabel = (Label)sender;
            double parsedValue;

            if (Ex_France.TryParseFloat(clickedLabel.Content.ToString(), out parsedValue))
            {
                startValue = parsedValue;
            }

            //読み込み位置、読み込み桁数、カウンタインデックスは下限1、上限9999,50,200
            if (clickedLabel.Name == "txtReadPosi")
            {
                maxValue = 9999;
                minValue = 1;
            }
            else if (clickedLabel.Name == "txtReadLength")
            {
                maxValue = 50;
                minValue = 1;
            }
            else if (clickedLabel.Name == "lbl_CountIndex")
            {
                maxValue = 200;
                minValue = 1;
            }

            CalculatorWindow2 cw = new CalculatorWindow2(startValue, false, minValue, maxValue);
            cw.Owner = mainFunc.mainwindow;
            cw.ShowDialog();
            int newValue;
            // Only an integer result is stored; for example "12" is stored, while a result that
            // does not parse as Int32 changes nothing, though undo/redo is still refreshed.
            if (Int32.TryParse(cw.selItem.ToString(), out newValue))
            {
                if (clickedLabel.Name == "txtReadPosi")
                {
                    // txtReadPosi writes Clip_Start, txtReadLength writes Clip_End and
                    // lbl_CountIndex writes CountIndex.
                    Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_Start = newValue;
                }
                else if (clickedLabel.Name == "txtReadLength")
                {
                    Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_End = newValue;
                }
                else if (clickedLabel.Name == "lbl_CountIndex")
                {
                    Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].CountIndex = newValue;
                }
            }
            MainWindow.undo_redo_setting();
        }
        #endregion

        #region カウンタ
        //送信文字列全般と同じ
        //入力文字ストップ
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Uses the same 50-character limit on lbl_SigSelect2's content as the send-text
            // handler.
            if (MojiCount(lbl_SigSelect2.Content.ToString()) > 50)
            {
                e.Handled = true;
            }
        }


        //シリアルカウンタ初期値
        private void lbl_CountText_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Edits the counter start text CountText in the command editor, storing it only when
            // SendCommand is non-null.
            SerialCommandWindow commandWindow = new SerialCommandWindow(Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].CountText, 10, 0);
            commandWindow.ShowDialog();
            if (commandWindow.SendCommand != null)
            {
                Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].CountText = commandWindow.SendCommand;
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// Radio buttons and check boxes bound to a setting call this on Click, so the undo/redo
        /// state is refreshed after each user choice.
        /// </summary>
        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.undo_redo_setting();
        }
        #endregion

    }
}
