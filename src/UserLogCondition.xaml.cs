/*
 * Provides the log output settings panel and its write-to-controller action. In the constructor,
 * the panel binds two radio buttons to one boolean setting, giving one of them a negating
 * converter so the pair always shows opposite states. Its number boxes accept digits only and are
 * checked when they lose focus. The write button handler works in stages. It first checks the USB
 * connection and the entered settings, highlighting any fields that fail. It then confirms with
 * the user and forces the controller's output off. Finally it writes the log and memory on a
 * background task while a progress window is shown and the main window is disabled. Shared state
 * lives in MainWindow.m_CommonData (status text and progress counters) and in the static sTemp,
 * which carries a box's text from GotFocus to LostFocus.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using static WelvaVia.MainWindow;
using WelvaVia.UserControls;

namespace WelvaVia
{
    /// <summary>
    /// UserLogCondition の相互作用ロジック
    /// </summary>
    /// 
    public partial class UserLogCondition : UserControl
    {
        /// <summary>
        /// Static, so one value is shared by every instance of this control; TextBox_GotFocus
        /// stores the focused box's text here, and TextBox_LostFocus_2 puts it back when the new
        /// entry is rejected.
        /// </summary>
        private static string sTemp = "";

        public enum Enabledmode
        {
            Enabled,
            Disabled
        }

        /// <summary>
        /// 言語切り替え後の再描画
        /// </summary>
        public void reflesh()
        {
            // The settings box redraws first; err3 is then rebound from the shared error log, the
            // same way the constructor does it.
            UserLogSeetingBox.Reflesh();
            if (Common.g_Err_Func.g_Err_Log.Err.Count > 0)
            {
                // err3 takes its DataContext from the entry at index 1 of the shared error log
                // list.
                this.err3.DataContext = Common.g_Err_Func.g_Err_Log.Err[1];
            }
        }

        /// <summary>
        /// 言語切り替え後の再描画
        /// </summary>
        public void reflesh_lang()
        {
            // Only the settings box is refreshed here; err3 keeps whatever DataContext it already
            // has.
            UserLogSeetingBox.Reflesh_lang();
        }

        /// <summary>
        /// UserLogCondition：コンストラクタ
        /// </summary>
        public UserLogCondition()
        {
            // InitializeComponent must run first, because it creates UserLogSeetingBox, rdoEnable,
            // rdoDisable and err3, which the following lines use.
            InitializeComponent();
            // 文言再描画
            this.UserLogSeetingBox.DataContext = this.DataContext;
            // バインド設定
            TestSetBinding(rdoEnable,  ToggleButton.IsCheckedProperty, "logOutProgram.Enable", null, null);
            // Both buttons use the relative path logOutProgram.Enable, so it resolves against
            // whatever DataContext this control inherits; through BoolNotConverter, rdoDisable is
            // checked exactly when Enable is false.
            TestSetBinding(rdoDisable, ToggleButton.IsCheckedProperty, "logOutProgram.Enable", null, new BoolNotConverter());

            if (Common.g_Err_Func.g_Err_Log.Err.Count > 0)
            {
                this.err3.DataContext = Common.g_Err_Func.g_Err_Log.Err[1];
            }
        }

        /// <summary>
        /// 指定コントロールにバインドをセットする
        /// </summary>
        /// <param name="p_strControlName">コントロール名</param>
        /// <param name="p_dependency">依存プロパティ</param>
        /// <param name="p_strPath">バインドパス</param>
        /// <param name="p_strFormat">バインド文字列書式</param>
        /// <param name="converter">コンバータ</param>
        public void TestSetBinding(Control p_strControlName, DependencyProperty p_dependency, string p_strPath, string p_strFormat, IValueConverter converter)
        {
            // With the PropertyChanged trigger, each change on the control is written back to the
            // source at once instead of waiting for focus loss.
            Binding binding = new Binding();
            binding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;

            //バインドするパス
            binding.Path = new PropertyPath(p_strPath);
            // A null converter passes the value through unchanged, as with rdoEnable.
            binding.Converter = converter;

            //指定したコントロールにデータをバインドする
            System.Windows.Data.BindingOperations.SetBinding(p_strControlName, p_dependency, binding);
        }

        /// <summary>
        /// 指定コントロールにバインドをセットする
        /// </summary>
        /// <param name="p_strControlName">コントロール名</param>
        /// <param name="p_dependency">依存プロパティ</param>
        /// <param name="p_strPath">バインドパス</param>
        /// <param name="p_strFormat">バインド文字列書式</param>
        /// <param name="converter">コンバータ</param>
        public void TestPanelSetBinding(string p_strControlName, DependencyProperty p_dependency, string p_strPath, string p_strFormat, IValueConverter converter)
        {
            // FindName looks the element up by its XAML name; if the name is not found the result
            // is null and no binding is made, while a found element that is not a StackPanel makes
            // this cast throw.
            StackPanel pnlConst = (StackPanel)this.FindName(p_strControlName);
            if (pnlConst != null)
            {
                Binding binding = new Binding();
                binding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;

                //バインドするパス
                binding.Path = new PropertyPath(p_strPath);
                binding.Converter = converter;
                //指定したコントロールにデータをバインドする
                System.Windows.Data.BindingOperations.SetBinding(pnlConst, p_dependency, binding);
            }
        }

        /// <summary>
        /// uRead Click Function
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Enables Header_OUTPUT; nothing in this control sets it back to disabled.
            Header_OUTPUT.IsEnabled = true;
        }

        /// <summary>
        /// Event to occur when change Enable is done.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void rdoEnable_Checked(object sender, RoutedEventArgs e)
        {
            //元に戻す・やり直し処理
            MainWindow.undo_redo_setting();
        }

        private void btnLogRead_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// [書込み]ボタンダウン時
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">MouseButtonEventArgs</param>
        private void btnWrite_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // bRet is captured by the dispatcher delegates below, both here and inside the
            // background task, so they all read and write this one local.
            bool bRet = false;

            // フォーカスクリア対策：その他ボタンへフォーカス移動
            this.oone.Focus();

            // メインウインドウハンドラ取得
            MainWindow mainWindow = (MainWindow)Window.GetWindow(this);

            // エラーログ初期化
            mainWindow.Err_List_Clear();
            // Errors from an earlier attempt are cleared before this run's checks collect new
            // ones.
            mainWindow.Err_Message_Clear();

            // USB付け外し判定
            bool usbAble = false;

            // The first connection check: if the device is not ready, only the failure text is
            // shown, and no handle needs closing.
            if(Common.ctrlUsbDevice.Ready_USB(mainWindow.Handle) == false)
            {
                MainWindow.m_CommonData.StatusBarMsg = this.FindResource("書込みに失敗しました。").ToString();
                return;
            }

            // On failure the handle opened by Ready_USB is closed before returning, so the device
            // is not left open.
            if(mainWindow.Send0RV_Main((int)OpType_0RV.MainLog) == false)
            {
                // ステータスバーメッセージをセット
                MainWindow.m_CommonData.StatusBarMsg = this.FindResource("書込みに失敗しました。").ToString();
                Common.ctrlUsbDevice.CloseDeviceHandle();
                return;
            }

            // The handle is closed after a successful send because every later step opens it again
            // with Ready_USB.
            Common.ctrlUsbDevice.CloseDeviceHandle();

            // 未入力チェック
            List<int> cLogArry = mainWindow.LogCheck(MainWindow.m_CommonData.logOutProgram, Common.g_Err_Func.g_Err_Log);

            // 入力チェックフラグ
            bool bNoneErr = true;

            // 入力エラーがあった場合
            if (cLogArry.Count > 0)
            {
                // cntErr counts the codes returned by LogCheck, so any returned code marks the
                // input as failed.
                int cntErr = 0;
                // Failing fields get a border in this colour, 2 units thick on every side.
                var color = CustomInputBox.ColorChange_Html("#FFFF5E5E");
                var thickness = new Thickness(2, 2, 2, 2);

                // 色初期化
                MainWindow.m_CommonData.logOutProgram.SelColorClear();

                // SelColorClear above resets earlier highlights. Each code then outlines one
                // field: for example, codes {2, 7} outline Sel01_2_01 and Sel01_4_01. A code
                // outside 1–9 outlines nothing but still counts as an error.
                foreach(int item in cLogArry)
                {
                    cntErr++;

                    switch (item)
                    {
                        case 1: MainWindow.m_CommonData.logOutProgram.Sel01_1_01.BorderColor = color; MainWindow.m_CommonData.logOutProgram.Sel01_1_01.BorderThick = thickness; break;
                        case 2: MainWindow.m_CommonData.logOutProgram.Sel01_2_01.BorderColor = color; MainWindow.m_CommonData.logOutProgram.Sel01_2_01.BorderThick = thickness; break;
                        case 3: MainWindow.m_CommonData.logOutProgram.Sel01_2_02.BorderColor = color; MainWindow.m_CommonData.logOutProgram.Sel01_2_02.BorderThick = thickness; break;
                        case 4: MainWindow.m_CommonData.logOutProgram.Sel01_3_01.BorderColor = color; MainWindow.m_CommonData.logOutProgram.Sel01_3_01.BorderThick = thickness; break;
                        case 5: MainWindow.m_CommonData.logOutProgram.Sel01_7_01.BorderColor = color; MainWindow.m_CommonData.logOutProgram.Sel01_7_01.BorderThick = thickness; break;
                        case 6: MainWindow.m_CommonData.logOutProgram.Sel01_8_01.BorderColor = color; MainWindow.m_CommonData.logOutProgram.Sel01_8_01.BorderThick = thickness; break;
                        case 7: MainWindow.m_CommonData.logOutProgram.Sel01_4_01.BorderColor = color; MainWindow.m_CommonData.logOutProgram.Sel01_4_01.BorderThick = thickness; break;
                        case 8: MainWindow.m_CommonData.logOutProgram.Sel01_4_02.BorderColor = color; MainWindow.m_CommonData.logOutProgram.Sel01_4_02.BorderThick = thickness; break;
                        case 9: MainWindow.m_CommonData.logOutProgram.Sel01_5_01.BorderColor = color; MainWindow.m_CommonData.logOutProgram.Sel01_5_01.BorderThick = thickness; break;
                    }
                }

                if (cntErr > 0)
                {
                    // エラー有とする
                    bNoneErr = false;
                }
            }

            // 出力設定定義有無をチェック
            if (mainWindow.LogSetting_Check() == false)
            {
                // A failed output-definition check blocks the write even when no field was
                // highlighted.
                bNoneErr = false;
            }

            // エラーがあれば、処理を終了する
            if (bNoneErr == false)
            {
                // This runs only after both checks, so field errors and the definition error are
                // reported together.
                mainWindow.Err_Lst_Make();
                return;
            }

            // 条件のRunチェック
            bool bRun = false;

            // The handle opened here is closed by the finally below whenever usbAble is true,
            // including after the early returns inside this try.
            try
            {
                // USB付け外し判定
                usbAble = false;

                // 初期端子情報取得 USBデバイス接続確認
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // USB付け外し判定
                    if (Common.ctrlUsbDevice.Ready_USB(mainWindow.Handle) == false)
                    {
                        // USB付け外し判定
                        usbAble = false;
                        bRet = false;
                        return;
                    }

                    usbAble = true;

                }));

                // These are set after the Invoke returns, and a return inside the delegate leaves
                // only the delegate, so the code after it runs in either case.
                bRet = true;
                usbAble = true;
                // IsRun fills byTemp with the operation state, which the wait loop compares with
                // DiXOperation values.
                int byTemp = 0;

                // RUN中はエラー表示する
                // 初期状態取得
                if (Common.ctrlUsbDevice.IsRun(out bRun, out byTemp) == false)
                {
                    // If the state cannot be read, the handler ends and the finally closes the
                    // device.
                    return;
                }

                // When the controller is running, the user must agree to force it off; declining
                // ends the handler with nothing written.
                if (bRun == true)
                {
                    if (mainWindow.MessageBox_Ex_Window((int)MessageKind.Ask, (int)ConfirmType.UsbFoce, FindResource("コントローラはRUNモードになっています。強制OFFし、登録を続行しますか？").ToString()) == false)
                    {
                        return;
                    }
                }

                // 強制OFF
                if (Common.ctrlUsbDevice.ForceOutput_0RS(true) == true)
                {
                    // OFFになるまで待つ
                    Stopwatch sw = new Stopwatch();
                    // The stopwatch limits how long the loop below waits for the controller to
                    // leave RUN.
                    sw.Start();

                    // The state is polled with no pause. STOP or any state other than RUN ends the
                    // wait. While still RUN after more than 3000 ms, for example at 3001 ms, the
                    // failure message is shown and the handler returns.
                    while (true)
                    {
                        bool bChange = false;

                        // 結果確認
                        if (Common.ctrlUsbDevice.IsRun(out bChange, out byTemp) == false)
                        {
                            // A read failure while waiting ends the handler; the finally still
                            // closes the handle.
                            return;
                        }

                        // OFF
                        if (byTemp == (int)DiXOperation.STOP)
                        {
                            break;
                        }

                        // RUn
                        else if (byTemp == (int)DiXOperation.RUN)
                        {
                            if (sw.ElapsedMilliseconds > 3000)
                            {
                                mainWindow.MessageBox_Ex_Window((int)MessageKind.Ask, (int)ConfirmType.UsbFoceErr, FindResource("強制OFFに失敗しました。").ToString());
                                return;
                            }
                            continue;
                        }
                        else
                        {
                            // A state that is neither STOP nor RUN also ends the wait, and the
                            // write goes ahead.
                            break;
                        }
                    }
                }
                else
                {
                    // If the force-OFF command itself fails, the same failure message is shown as
                    // for a timeout.
                    mainWindow.MessageBox_Ex_Window((int)MessageKind.Ask, (int)ConfirmType.UsbFoceErr, FindResource("強制OFFに失敗しました。").ToString());
                    return;
                }

            }
            catch (Exception ex)
            {
                // Any exception in the checks above is shown to the user, and the finally runs
                // before the return.
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                // Closing is done through the dispatcher, just as the opening was.
                if (usbAble == true)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // USBデバイスを閉じる
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                        usbAble = false;
                    }));
                }
            }

            // 警告メッセージ①
            if (bRun == false)
            {
                // The message reads "Write log settings?"; answering no releases the forced OFF
                // before returning.
                if (mainWindow.MessageBox_Ex_Window((int)MessageKind.Ask, (int)ConfirmType.WriteRegi, FindResource("ログの設定を書き込みます。よろしいですか？").ToString()) == false)
                {
                    // The device was closed in the finally above, so it is opened again to release
                    // the forced OFF; if it is not ready, the forced state stays as it is.
                    if (Common.ctrlUsbDevice.Ready_USB(mainWindow.Handle) == true)
                    {
                        Common.ctrlUsbDevice.ForceOutput_0RS(false);
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                    }
                    return;
                }
            }

            // プログレスバー表示開始
            MainWindow.m_CommonData.Cancel = false;
            // UnitEnd adds up finished units and UnitMax holds the size of the current step. After
            // Write_Log succeeds, UnitEnd becomes 0 + 50 = 50, and Write_Memory is again a 50-unit
            // step, against the Max of 100 set below.
            MainWindow.m_CommonData.UnitEnd = 0;
            MainWindow.m_CommonData.UnitMax = 0;
            MainWindow.m_CommonData.Per = Visibility.Visible;
            MainWindow.m_CommonData.Button = Visibility.Collapsed;

            // Declared outside the delegate so that the background task's finally can close this
            // same window.
            WindowPrg windowPrg = null;

            // The progress window is created on the UI thread and shown modelessly, so this
            // handler keeps going; the main window stays disabled until the task's finally enables
            // it again.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                MainWindow.m_CommonData.Progress = 0;
                windowPrg = new WindowPrg(this.FindResource("書込み中...").ToString());
                windowPrg.DataContext = this.DataContext;

                windowPrg.Owner = mainWindow;
                windowPrg.Show();

                mainWindow.IsEnabled = false;

                MainWindow.m_CommonData.Max = 100;
            }));

            // Sets the size of the first step, Write_Log, before the task starts.
            MainWindow.m_CommonData.UnitMax = 50;

            // プログレス処理用タスク
            Task displayTask = new Task(new Action(() =>
            {
                // The task runs off the UI thread; it creates and closes windows only through
                // Dispatcher.Invoke, while it assigns m_CommonData progress values directly from
                // this thread.
                try
                {
                // If Write_Log fails, the rest of the task is skipped: no status message is set,
                // and the finally only closes the window.
                if (mainWindow.Write_Log() == true)
                {
                    MainWindow.m_CommonData.UnitEnd = MainWindow.m_CommonData.UnitEnd + MainWindow.m_CommonData.UnitMax;
                    MainWindow.m_CommonData.UnitMax = 50;
                    // The second 50-unit step; it is reached only after the log write succeeded.
                    if (mainWindow.Write_Memory() == true)
                    {
                        // VRUN ON
                        try
                        {
                            // USB付け外し判定
                            usbAble = false;

                            // 初期端子情報取得 USBデバイス接続確認
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                // USB付け外し判定
                                if (Common.ctrlUsbDevice.Ready_USB(mainWindow.Handle) == false)
                                {
                                    // USB付け外し判定
                                    usbAble = false;
                                    // Inside the delegate, this return leaves only the delegate;
                                    // the check of bRet after the Invoke is what stops the task.
                                    bRet = false;
                                    return;
                                }

                                usbAble = true;
                            }));

                            // bRet was last set true before the forced OFF, so it is false here
                            // only if the readiness check just above failed.
                            if (bRet == false)
                            {
                                // Returning here skips setting progress to 100 and the completion
                                // message, but the outer finally still closes the window.
                                return;
                            }

                            usbAble = true;

                            bool bTemp = false;
                            int iTemp = 0;

                            // 初期状態取得
                            if (Common.ctrlUsbDevice.IsRun(out bTemp, out iTemp) == false)
                            {
                                return;
                            }

                            // Passing false releases the forced OFF that was applied before
                            // writing began.
                            if (Common.ctrlUsbDevice.ForceOutput_0RS(false) == false)
                            {
                                mainWindow.MessageBox_Ex_Window((int)MessageKind.Ask, (int)ConfirmType.WriteRegi, FindResource("RUN ONに失敗しました。").ToString());
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions in this block are only written to the console, after
                            // which execution goes on to the completion steps below.
                            System.Console.WriteLine(ex.Message);
                        }
                        finally
                        {
                            // Closes the handle opened for the release step, whether that step
                            // worked or not.
                            if (usbAble == true)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    // USBデバイスを閉じる
                                    Common.ctrlUsbDevice.CloseDeviceHandle();
                                    usbAble = false;
                                }));
                            }
                        }

                        // Progress and the completion message are set only when both writes
                        // succeed. On every exit, the finally below closes the window and
                        // re-enables the main window.
                        MainWindow.m_CommonData.Progress = 100;

                        // The status text is set through the dispatcher, unlike Progress just
                        // above.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            MainWindow.m_CommonData.StatusBarMsg = this.FindResource("書込みが完了しました。").ToString();
                        }));
                    }
                }
                }
                finally
                {
                    // Runs on every exit from the task, including the early returns, so the
                    // progress window is always closed and the main window enabled again.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (windowPrg != null)
                        {
                            windowPrg.Close();
                            windowPrg = null;
                        }

                        mainWindow.IsEnabled = true;
                    }));
                }
            }));
            // Start returns at once, so DebugTxtDisplay below runs while the writes may still be
            // in progress on the background thread.
            displayTask.Start();

            // デバッグ用テキストファイル出力
            mainWindow.DebugTxtDisplay();
        }

        /// <summary>
        /// for RadioButton changed false
        /// Event to occur when change Disable is done..
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void rdoDisable_Checked(object sender, RoutedEventArgs e)
        {
            //元に戻す・やり直し処理
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// for TextBox changed, if focus lose.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            //元に戻す・やり直し処理
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// for TextBox changed, if focus lose.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">RoutedEventArgs</param>
        private void TextBox_LostFocus_1(object sender, RoutedEventArgs e)
        {
            //元に戻す・やり直し処理
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Checks the entered text when the box loses focus. Rejected text is replaced by the value
        /// saved in sTemp at focus time.
        /// </summary>
        private void TextBox_LostFocus_2(object sender, RoutedEventArgs e)
        {
            TextBox box = (TextBox)sender;
            // An empty box gets its earlier text back, and the undo flag is left unset.
            if (box.Text == "")
            {
                box.Text = sTemp;
                return;
            }

            // intであるかチェック
            int nTemp = 0;
            // TryParse also fails on numbers too large for int. For example, "99999999999" is
            // rejected here and the old text comes back.
            if (int.TryParse(box.Text, out nTemp) == false)
            {
                box.Text = sTemp;
                return;
            }

            // データ範囲内かどうか。
            if (Convert.ToInt32(box.Text) < Common.D_MIN_BYTE || Common.D_MAX_BYTE < Convert.ToInt32(box.Text))
            {
                // The limits D_MIN_BYTE and D_MAX_BYTE are inclusive. On an out-of-range value the
                // method does not return, so the undo flag below is still set.
                box.Text = sTemp;
            }

            // 元に戻す・やり直し処理
            Common.UndoFlg = true;
        }

        /// <summary>
        /// Each piece of typed text must be made only of digits, so characters such as a minus sign
        /// or a decimal point are never inserted.
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // A new Regex is built on every call, each time text is typed.
            e.Handled = !new Regex("^[0-9]+$").IsMatch(e.Text);
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // The text is saved when the box gains focus, so TextBox_LostFocus_2 can restore it if
            // the new entry is rejected.
            TextBox tb = (TextBox)sender;
            sTemp = tb.Text;

        }

        private void TextBox_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The paste command is marked handled so pasted text never reaches the box this way,
            // since the digit filter above sees only typed input.
            if (e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }
    }
}
