/*
 * Writes edited controller data to a USB-connected controller: the control program, stored memos,
 * LED (log) settings and communication settings. ButtonWrite_Click asks which sections to write
 * and reads reference information from the controller. It then validates the selected sections and
 * marks faulty fields, forces the controller off and sets the switch number. After that it runs
 * the writes on a background task behind a progress window, commits them with Write_Memory, and
 * finally releases the forced-off state and resets the switch number. WriteAll runs the same write
 * chain with all five section flags forced on, then restores the user's choices. Every USB step
 * must open the device with Ready_USB and close it with CloseDeviceHandle; usbAble tells each
 * finally block whether a handle is open. Progress is shared through m_CommonData.UnitMax and
 * UnitEnd.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Interop;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 書込み
        /// <summary>
        /// Handles the write button: validate the selected sections, stop a running controller,
        /// write each selected section on a background task, then put the controller back in run
        /// mode. Each USB step opens and closes its own device handle.
        /// </summary>
        private void ButtonWrite_Click(object sender, RoutedEventArgs e)
        {
            SiOXPC.Focus();
            // The confirmation dialog is built from _class, so its first button caption is set
            // through _class before the dialog is created.
            _class.WinComu_btn1_Text = this.FindResource("書込み").ToString();

            //確認画面
            WinComu_Select win = new WinComu_Select(_class);
            // Sharing the window's resource dictionary lets the dialog resolve the same localized
            // strings through FindResource.
            win.Resources = this.Resources;
            // Setting Owner keeps the modal dialog above this window while it is open.
            win.Owner = Window.GetWindow(this);
            win.ShowDialog();
            // Strat is read only after ShowDialog returns. When it is false, nothing has been
            // validated, opened or written, so returning here leaves the controller untouched.
            if (!win.Strat)
            {
                return;
            }

            // Errors listed by an earlier write attempt are dropped first, so the list built later
            // holds only this run's errors.
            Err_List_Clear();   //前回エラーリストクリア

            // Two flags with similar names are used from here on. _bRet gathers validation results
            // only. bRet tracks USB and write results.
            bool _bRet = true;

            //エラー表示をクリア
            Err_Message_Clear();
            // The outputs come first, then the flags. The index moves into programFlgData once it
            // passes the count of programOutData.
            for (int i = 0; i < Common.OUT_NUM + Common.FLG_NUM; i++)
            {
                ProgramData _ProgramData;
                if (i < m_CommonData.programOutData.Count())
                    _ProgramData = m_CommonData.programOutData[i];
                else
                    _ProgramData = m_CommonData.programFlgData[i - m_CommonData.programOutData.Count()];
                // Field highlights from the previous run are cleared before the new check marks
                // fresh ones.
                _ProgramData.SelColorClear();
            }
            // The log settings form is cleared separately because the log check below marks its
            // fields on logOutProgram, not on the per-output and per-flag data.
            m_CommonData.logOutProgram.SelColorClear();

            bool bRet = true;

            #region 初回判断
            // The first pass opens USB only to read reference information from the controller. It
            // closes the handle again before validation starts.
            usbAble = false;
            // Ready_USB takes this window's handle. If the device cannot be readied, the handler
            // stops with the failure message before any validation or write.
            if (!Common.ctrlUsbDevice.Ready_USB(this.Handle))
            {
                m_CommonData.StatusBarMsg = this.FindResource("書込みに失敗しました。").ToString();
                return;
            }

            //'参考情報取得
            if (!Send0RV_Main(2))
            {
                // This first pass has no try/finally, so each failure path closes the device
                // handle itself before returning.
                bRet = false;
                m_CommonData.StatusBarMsg = this.FindResource("書込みに失敗しました。").ToString();
                Common.ctrlUsbDevice.CloseDeviceHandle();
                return;
            }
            // Send0RV_Main(2) and Read_0RD must both succeed before validation starts. The failure
            // path closes the handle before returning, as above.
            if (!Common.ctrlUsbDevice.Read_0RD())
            {
                bRet = false;
                m_CommonData.StatusBarMsg = this.FindResource("書込みに失敗しました。").ToString();
                Common.ctrlUsbDevice.CloseDeviceHandle();
                return;
            }
            else
            {
                // On success the status bar is cleared and the handle is closed again. Every later
                // USB step opens its own session.
                m_CommonData.StatusBarMsg = "";
                Common.ctrlUsbDevice.CloseDeviceHandle();
                // bRet is always true at this point, so this branch is never taken.
                if (!bRet)
                {
                    m_CommonData.StatusBarMsg = this.FindResource("書込みに失敗しました。").ToString();
                    return;
                }
            }

            // Validation runs only for sections whose box is checked in the confirmation dialog.
            // All errors are gathered before returning, so every faulty field gets marked at once.
            if (_class.WinComu_cbox1_Check)
            {
                // Err_Lists is indexed by output first, then flag, in the same order as the loop.
                // The codes in each inner list map to one input field each, 1 through 46.
                List<List<int>> Err_Lists = ProgramCheck();
                // Once Err_Lists is non-empty, the loop below indexes it with every i from 0 to
                // OUT_NUM + FLG_NUM - 1. ProgramCheck must therefore return one inner list per
                // output and flag, even when an inner list is empty.
                if (Err_Lists.Count > 0)
                {
                    // cou counts every error code across all outputs and flags. Any count above
                    // zero blocks the write.
                    int cou = 0; //エラー数カウント用変数
                    // One brush and one thickness are created once and shared by every field
                    // marked in this pass.
                    SolidColorBrush wC = CustomInputBox.ColorChange_Html("#FFFF5E5E");
                    Thickness wThickness = new Thickness(2, 2, 2, 2);
                    for (int i = 0; i < Common.OUT_NUM + Common.FLG_NUM; i++)
                    {
                        ProgramData _ProgramData;
                        if (i < m_CommonData.programOutData.Count())
                            _ProgramData = m_CommonData.programOutData[i];
                        else
                            _ProgramData = m_CommonData.programFlgData[i - m_CommonData.programOutData.Count()];

                        // A code with no matching case still counts toward cou, but no field is
                        // marked for it.
                        foreach (int a in Err_Lists[i])
                        {
                            cou++;

                            // The codes are not in field-name order. For example, code 3 marks
                            // Sel01_2_03_Time, code 16 marks Sel01_1_01, code 18 marks Sel01_9_03
                            // and code 19 marks Sel01_9_02. Check this table when adding a code to
                            // ProgramCheck.
                            switch (a)
                            {
                                case 1:
                                    _ProgramData.Sel01_2_01.BorderColor = wC;
                                    _ProgramData.Sel01_2_01.BorderThick = wThickness;
                                    break;
                                case 2:
                                    _ProgramData.Sel01_2_02.BorderColor = wC;
                                    _ProgramData.Sel01_2_02.BorderThick = wThickness;
                                    break;
                                case 3:
                                    _ProgramData.Sel01_2_03_Time.BorderColor = wC;
                                    _ProgramData.Sel01_2_03_Time.BorderThick = wThickness;
                                    break;
                                case 4:
                                    _ProgramData.Sel01_3_01.BorderColor = wC;
                                    _ProgramData.Sel01_3_01.BorderThick = wThickness;
                                    break;
                                case 5:
                                    _ProgramData.Sel01_3_02.BorderColor = wC;
                                    _ProgramData.Sel01_3_02.BorderThick = wThickness;
                                    break;
                                case 6:
                                    _ProgramData.Sel01_3_03_Counter.BorderColor = wC;
                                    _ProgramData.Sel01_3_03_Counter.BorderThick = wThickness;
                                    break;
                                case 7:
                                    _ProgramData.Sel01_4_01.BorderColor = wC;
                                    _ProgramData.Sel01_4_01.BorderThick = wThickness;
                                    break;
                                case 8:
                                    _ProgramData.Sel01_4_02.BorderColor = wC;
                                    _ProgramData.Sel01_4_02.BorderThick = wThickness;
                                    break;
                                case 9:
                                    _ProgramData.Sel01_5_01.BorderColor = wC;
                                    _ProgramData.Sel01_5_01.BorderThick = wThickness;
                                    break;
                                case 10:
                                    _ProgramData.Sel01_5_02.BorderColor = wC;
                                    _ProgramData.Sel01_5_02.BorderThick = wThickness;
                                    break;
                                case 11:
                                    _ProgramData.Sel01_5_03_Serial.BorderColor = wC;
                                    _ProgramData.Sel01_5_03_Serial.BorderThick = wThickness;
                                    break;
                                case 12:
                                    _ProgramData.Sel01_6_01.BorderColor = wC;
                                    _ProgramData.Sel01_6_01.BorderThick = wThickness;
                                    break;
                                case 13:
                                    _ProgramData.Sel01_6_02.BorderColor = wC;
                                    _ProgramData.Sel01_6_02.BorderThick = wThickness;
                                    break;
                                case 14:
                                    _ProgramData.Sel01_6_03_value.BorderColor = wC;
                                    _ProgramData.Sel01_6_03_value.BorderThick = wThickness;
                                    break;
                                case 15:
                                    _ProgramData.Sel01_6_04.BorderColor = wC;
                                    _ProgramData.Sel01_6_04.BorderThick = wThickness;
                                    break;
                                case 16:
                                    _ProgramData.Sel01_1_01.BorderColor = wC;
                                    _ProgramData.Sel01_1_01.BorderThick = wThickness;
                                    break;
                                case 17:
                                    _ProgramData.Sel01_9_01.BorderColor = wC;
                                    _ProgramData.Sel01_9_01.BorderThick = wThickness;
                                    break;
                                case 18:
                                    _ProgramData.Sel01_9_03.BorderColor = wC;
                                    _ProgramData.Sel01_9_03.BorderThick = wThickness;
                                    break;
                                case 19:
                                    _ProgramData.Sel01_9_02.BorderColor = wC;
                                    _ProgramData.Sel01_9_02.BorderThick = wThickness;
                                    break;
                                case 20:
                                    _ProgramData.Sel01_7_01.BorderColor = wC;
                                    _ProgramData.Sel01_7_01.BorderThick = wThickness;
                                    break;
                                case 21:
                                    _ProgramData.Sel01_8_01.BorderColor = wC;
                                    _ProgramData.Sel01_8_01.BorderThick = wThickness;
                                    break;
                                case 22:
                                    _ProgramData.Sel02_1_01.BorderColor = wC;
                                    _ProgramData.Sel02_1_01.BorderThick = wThickness;
                                    break;
                                case 23:
                                    _ProgramData.Sel02_1_02.BorderColor = wC;
                                    _ProgramData.Sel02_1_02.BorderThick = wThickness;
                                    break;
                                case 24:
                                    _ProgramData.Sel02_1_03.BorderColor = wC;
                                    _ProgramData.Sel02_1_03.BorderThick = wThickness;
                                    break;
                                case 25:
                                    _ProgramData.Sel02_2_02.BorderColor = wC;
                                    _ProgramData.Sel02_2_02.BorderThick = wThickness;
                                    break;
                                case 26:
                                    _ProgramData.Sel02_2_03.BorderColor = wC;
                                    _ProgramData.Sel02_2_03.BorderThick = wThickness;
                                    break;
                                case 27:
                                    _ProgramData.Sel02_2_01.BorderColor = wC;
                                    _ProgramData.Sel02_2_01.BorderThick = wThickness;
                                    break;
                                case 28:
                                    _ProgramData.Sel02_3_05.BorderColor = wC;
                                    _ProgramData.Sel02_3_05.BorderThick = wThickness;
                                    break;
                                case 29:
                                    _ProgramData.Sel02_3_01.BorderColor = wC;
                                    _ProgramData.Sel02_3_01.BorderThick = wThickness;
                                    break;
                                case 30:
                                    _ProgramData.Sel02_3_02.BorderColor = wC;
                                    _ProgramData.Sel02_3_02.BorderThick = wThickness;
                                    break;
                                case 31:
                                    _ProgramData.Sel02_3_03.BorderColor = wC;
                                    _ProgramData.Sel02_3_03.BorderThick = wThickness;
                                    break;
                                case 32:
                                    _ProgramData.Sel03_1_01.BorderColor = wC;
                                    _ProgramData.Sel03_1_01.BorderThick = wThickness;
                                    break;
                                case 33:
                                    _ProgramData.Sel03_2_01.BorderColor = wC;
                                    _ProgramData.Sel03_2_01.BorderThick = wThickness;
                                    break;
                                case 34:
                                    _ProgramData.Sel03_2_02.BorderColor = wC;
                                    _ProgramData.Sel03_2_02.BorderThick = wThickness;
                                    break;
                                case 35:
                                    _ProgramData.Sel03_3_01.BorderColor = wC;
                                    _ProgramData.Sel03_3_01.BorderThick = wThickness;
                                    break;
                                case 36:
                                    _ProgramData.Sel03_9_01.BorderColor = wC;
                                    _ProgramData.Sel03_9_01.BorderThick = wThickness;
                                    break;
                                case 37:
                                    _ProgramData.Sel03_9_03.BorderColor = wC;
                                    _ProgramData.Sel03_9_03.BorderThick = wThickness;
                                    break;
                                case 38:
                                    _ProgramData.Sel03_9_02.BorderColor = wC;
                                    _ProgramData.Sel03_9_02.BorderThick = wThickness;
                                    break;
                                case 39:
                                    _ProgramData.Sel03_8_01.BorderColor = wC;
                                    _ProgramData.Sel03_8_01.BorderThick = wThickness;
                                    break;
                                case 40:
                                    _ProgramData.Sel03_8_02.BorderColor = wC;
                                    _ProgramData.Sel03_8_02.BorderThick = wThickness;
                                    break;
                                case 41:
                                    _ProgramData.Sel03_4_01.BorderColor = wC;
                                    _ProgramData.Sel03_4_01.BorderThick = wThickness;
                                    break;
                                case 42:
                                    _ProgramData.Sel03_5_01.BorderColor = wC;
                                    _ProgramData.Sel03_5_01.BorderThick = wThickness;
                                    break;
                                case 43:
                                    _ProgramData.Sel03_6_01.BorderColor = wC;
                                    _ProgramData.Sel03_6_01.BorderThick = wThickness;
                                    break;
                                case 44:
                                    _ProgramData.Sel03_6_02.BorderColor = wC;
                                    _ProgramData.Sel03_6_02.BorderThick = wThickness;
                                    break;
                                case 45:
                                    _ProgramData.Sel03_7_01.BorderColor = wC;
                                    _ProgramData.Sel03_7_01.BorderThick = wThickness;
                                    break;
                                case 46:
                                    _ProgramData.Sel04_0_01.BorderColor = wC;
                                    _ProgramData.Sel04_0_01.BorderThick = wThickness;
                                    break;
                            }
                        }
                    }

                    // An error does not stop the loop, so every output and flag with errors still
                    // gets its fields marked before the handler decides to stop.
                    if (cou > 0)
                        _bRet = false;
                }

                // Writte_Content_Check runs even when field errors were found, so its errors are
                // also gathered into the same error list.
                if (!Writte_Content_Check())
                    _bRet = false;
            }
            if (_class.WinComu_cbox4_Check)
            {
                // This empty list is replaced at once by the result of LogCheck.
                List<int> Err_List = new List<int>();

                // The log error codes 1 through 9 use their own field mapping, which differs from
                // the program codes above.
                Err_List = LogCheck(m_CommonData.logOutProgram, Common.g_Err_Func.g_Err_Log);
                // LogCheck receives the shared log error table Common.g_Err_Func.g_Err_Log along
                // with the log form data.
                if (Err_List.Count > 0)
                {
                    int cou = 0; //エラー数カウント用変数
                    SolidColorBrush wC = CustomInputBox.ColorChange_Html("#FFFF5E5E");
                    Thickness wThickness = new Thickness(2, 2, 2, 2);
                    foreach (int a in Err_List)
                    {
                        cou++;

                        // The log codes use their own table. For example, code 5 marks Sel01_7_01
                        // and code 7 marks Sel01_4_01.
                        switch (a)
                        {
                            case 1:
                                m_CommonData.logOutProgram.Sel01_1_01.BorderColor = wC;
                                m_CommonData.logOutProgram.Sel01_1_01.BorderThick = wThickness;
                                break;
                            case 2:
                                m_CommonData.logOutProgram.Sel01_2_01.BorderColor = wC;
                                m_CommonData.logOutProgram.Sel01_2_01.BorderThick = wThickness;
                                break;
                            case 3:
                                m_CommonData.logOutProgram.Sel01_2_02.BorderColor = wC;
                                m_CommonData.logOutProgram.Sel01_2_02.BorderThick = wThickness;
                                break;
                            case 4:
                                m_CommonData.logOutProgram.Sel01_3_01.BorderColor = wC;
                                m_CommonData.logOutProgram.Sel01_3_01.BorderThick = wThickness;
                                break;
                            case 5:
                                m_CommonData.logOutProgram.Sel01_7_01.BorderColor = wC;
                                m_CommonData.logOutProgram.Sel01_7_01.BorderThick = wThickness;
                                break;
                            case 6:
                                m_CommonData.logOutProgram.Sel01_8_01.BorderColor = wC;
                                m_CommonData.logOutProgram.Sel01_8_01.BorderThick = wThickness;
                                break;
                            case 7:
                                m_CommonData.logOutProgram.Sel01_4_01.BorderColor = wC;
                                m_CommonData.logOutProgram.Sel01_4_01.BorderThick = wThickness;
                                break;
                            case 8:
                                m_CommonData.logOutProgram.Sel01_4_02.BorderColor = wC;
                                m_CommonData.logOutProgram.Sel01_4_02.BorderThick = wThickness;
                                break;
                            case 9:
                                m_CommonData.logOutProgram.Sel01_5_01.BorderColor = wC;
                                m_CommonData.logOutProgram.Sel01_5_01.BorderThick = wThickness;
                                break;
                        }
                    }

                    // As with the program check, any log code marks the run as failed, while the
                    // remaining codes are still marked.
                    if (cou > 0)
                        _bRet = false;
                }

                // LogSetting_Check runs regardless of the field codes above, so both kinds of log
                // errors are reported together.
                if (LogSetting_Check() == false)
                    _bRet = false;
            }
            // Only boxes 1, 4 and 5 have validation here. Boxes 2 and 3 are written, or skipped,
            // without a check.
            if (_class.WinComu_cbox5_Check)
            {
                if (Para_Check() == false)
                    _bRet = false;
            }

            // The status bar is cleared before either outcome.
            m_CommonData.StatusBarMsg = "";
            // On any validation error the write stops before touching the controller, and the
            // error list is built for the user.
            if (_bRet == false)
            {
                //エラーリスト作成
                Err_Lst_Make();
                // This return happens before the controller is stopped or opened a second time. A
                // validation failure never changes the controller's state.
                return;
            }

            //'停止か確認
            bool IsRun = false;
            // retState is filled by each IsRun call and drives the forced-off wait below.
            int retState = 0;
            // Each USB session from here on is wrapped in try/finally, with usbAble deciding in
            // finally whether the handle must be closed.
            try
            {
                usbAble = false;
                // The click handler already runs on the UI thread, so Dispatcher.Invoke runs this
                // delegate at once and synchronously.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (!Common.ctrlUsbDevice.Ready_USB(this.Handle))
                    {
                        usbAble = false;
                        bRet = false;
                    }
                    else
                    {
                        usbAble = true;
                    }

                });
                // This assignment discards the result of Ready_USB set inside the Invoke. The code
                // goes on to IsRun even if opening the device failed.
                bRet = true;

                // usbAble is true from here, so any return or exception below reaches the finally
                // block, which closes the handle.
                usbAble = true;
                // If the run state cannot be read, the handler returns without a message. The
                // finally block still closes the handle.
                if (!Common.ctrlUsbDevice.IsRun(out IsRun, out retState))
                {
                    return;
                }

                // The user is asked only when the controller reports run mode. A stopped
                // controller goes straight to the forced stop.
                if (IsRun)
                {
                    // MessageBox_Ex_Window returns false when the user declines. The handler then
                    // returns and the finally block closes the handle, leaving the controller
                    // running.
                    if (!MessageBox_Ex_Window(MessageBoxButton_FO.Button_YesNo_YESDef, MessageBoxImage_FO.IconQuestion_PIC,
                            this.FindResource("コントローラはRUNモードになっています。強制OFFし、登録を続行しますか？").ToString()))
                    {
                        return;//登録を中断します。
                    }
                }

                //'停止させる
                if (Common.ctrlUsbDevice.ForceOutput_0RS(true))
                {
                    //強制OFFになったかを確認する
                    Stopwatch StopWatch1 = new Stopwatch();
                    // The stopwatch times the whole wait for the forced-off state, not each poll.
                    StopWatch1.Start();
                    // The loop ends in one of three ways: a break on state 2 or 0, a silent return
                    // when IsRun fails, or a return with a message after the 3000 ms timeout.
                    while (true)
                    {

                        bool rUnitRPGM = false;
                        // A separate flag receives the run state here. Only retState decides
                        // whether the loop ends.
                        if (!Common.ctrlUsbDevice.IsRun(out rUnitRPGM, out retState)) return;
                        // Both state 2 and state 0 end the wait. Any other state counts as still
                        // switching off.
                        if (retState == 2)
                        {

                            break;
                        }
                        else if (retState != 0)
                        {

                            // The loop keeps polling while the state is neither 0 nor 2. It gives
                            // up only once 3000 ms have passed, and there is no delay between
                            // polls.
                            if (StopWatch1.ElapsedMilliseconds > 3000)
                            {

                                // After the timeout the user is told that the forced-off failed,
                                // and the write is abandoned. The finally block still closes the
                                // handle.
                                MessageBox_Ex_Window(MessageBoxButton_FO.Button_OK_OKDef, MessageBoxImage_FO.IconInformation_PIC,
                                 this.FindResource("強制OFFに失敗しました。").ToString());
                                return;
                            }
                        }
                        else
                        {

                            break;
                        }
                    }
                }
                else
                {
                    // A rejected ForceOutput_0RS(true) request shows the same failure message and
                    // abandons the write.
                    MessageBox_Ex_Window(MessageBoxButton_FO.Button_OK_OKDef, MessageBoxImage_FO.IconInformation_PIC,
                     this.FindResource("強制OFFに失敗しました。").ToString());
                    return;
                }

            }
            catch (System.Exception se)
            {
                // Any exception from the stop sequence is shown in a plain message box, and the
                // write is abandoned. The finally block runs before the handler returns.
                MessageBox.Show(se.Message);
                return;
            }
            finally
            {
                // usbAble is set to true just before the USB calls, so the handle is closed even
                // if an exception or early return happens after that point.
                if (usbAble)
                {
                    // The handle is closed through the Dispatcher, matching the way it was opened.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();

                    });
                    // Clearing usbAble stops a later finally block from closing a handle that this
                    // session already closed.
                    usbAble = false;
                }
            }

            //'設定切替機能'
            try
            {
                // A new, separate USB session sets the switch number before the write task starts.
                usbAble = false;
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (!Common.ctrlUsbDevice.Ready_USB(this.Handle))
                    {
                        usbAble = false;
                        bRet = false;
                    }
                    else
                    {
                        usbAble = true;
                    }

                });
                bRet = true;

                usbAble = true;
                // The switch number is sent only when the controller version is at least 1.2.
                // Before the write it is set to 1, and after a successful write it is set back to
                // 0.
                if (1.2 <= Common.g_CTVer[0] && !Common.ctrlUsbDevice.Send_0RB(1))  //切替番号
                {
                    bRet = false;
                    // Returning from inside the try still runs the finally block, so the handle is
                    // closed. No message is shown in this case.
                    return;
                }

            }
            catch (System.Exception se)
            {
                MessageBox.Show(se.Message);
                return;
            }
            finally
            {
                if (usbAble)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();

                    });
                    usbAble = false;
                }
            }
            #endregion

            #region 書込み開始
            // bRet is reset to false before the task starts. The task reads and writes this same
            // captured variable.
            bRet = false;

            //プレビューボタンの表示変更
            btn_write.Background = Brushes.LightCoral;

            // Cancel and both progress counters are reset, so the progress bar starts at zero. Per
            // and Button switch the progress display on and the button area off.
            m_CommonData.Cancel = false;
            m_CommonData.UnitEnd = 0;
            m_CommonData.UnitMax = 0;
            m_CommonData.Per = Visibility.Visible;
            m_CommonData.Button = Visibility.Collapsed;
            // windowPrg is created inside the Invoke below and captured by the task, which closes
            // it when the writes end.
            WindowPrg windowPrg = null;

            // Stop is cleared here and again at the end of a task run that does not return early.
            m_CommonData.Stop = false;
            Application.Current.Dispatcher.Invoke(() =>
            {
                //プログレスバー表示
                m_CommonData.Max = 100;
                // Max is fixed at 100, so UnitMax and UnitEnd below are percentages of the bar.
                m_CommonData.Progress = 0;

                windowPrg = new WindowPrg(this.FindResource("書込み中...").ToString());
                // The progress window shares this window's DataContext, so it binds to the same
                // progress values that the task updates.
                windowPrg.DataContext = this.DataContext;
                windowPrg.Owner = this;
                // Show is non-modal, so the handler goes on to build and start the task while the
                // window is open.
                windowPrg.Show();
                // The main window is disabled until the task re-enables it in the Invoke below.
                // That Invoke always runs, whether the write succeeded or failed.
                this.IsEnabled = false;
            });
            // nAll is the number of progress steps. For example, with boxes 1 and 5 checked, nAll
            // = 1 + 2 + 1 = 4, so each step is worth 25.
            int nAll = 0;
            // This starts at 1 so the final Write_Memory step also gets a progress share. Each
            // checked box then adds its own steps, two for the control program box.
            nAll++;     //比較表示するため1足しておく
            if (_class.WinComu_cbox1_Check)
            {
                nAll++;//制御プログラム
                nAll++;//格納メモ(制御プログラム)
            }
            if (_class.WinComu_cbox2_Check)
            {
                nAll++;//格納メモ(その他)
            }
            if (_class.WinComu_cbox4_Check)
            {
                nAll++;//LED設定書込み(ネット用)
            }
            if (_class.WinComu_cbox5_Check)
            {
                nAll++;//通信設定書込み
            }
            // sDhcp is filled inside the task by the pre-write read of the network settings, then
            // passed to the read-back after Write_Memory.
            string sDhcp = "";
            // The writes run on a background task so the progress window stays responsive. Every
            // UI or USB-open call is marshalled back through the Dispatcher.
            Task task = new Task(() => //'=============書込み開始
            {
                // bRet holds only the last step's result, while bWriteOk ANDs every step. Because
                // bRet starts as false, a run with no section box checked skips Write_Memory and
                // reports failure.
                bool bWriteOk = true;
                if (_class.WinComu_cbox1_Check)//制御プログラム
                {
                    // Every step gets an equal integer share of 100. For example, nAll = 6 gives
                    // (int)(100/6) = 16 per step, so UnitEnd ends at 96 rather than 100 when all
                    // steps run.
                    m_CommonData.UnitMax = (int)((1.0 / nAll) * 100);
                    // Write and Write_Pro both belong to box 1, which is why that box adds two
                    // progress steps.
                    bRet = Write();
                    bWriteOk &= bRet;
                    // UnitEnd moves forward even when a step fails, so the bar keeps advancing
                    // through the remaining steps.
                    m_CommonData.UnitEnd += m_CommonData.UnitMax;

                    m_CommonData.UnitMax = (int)((1.0 / nAll) * 100);
                    bRet = Write_Pro();
                    bWriteOk &= bRet;
                    m_CommonData.UnitEnd += m_CommonData.UnitMax;
                }

                if (_class.WinComu_cbox2_Check)
                {//格納メモ(その他)
                    m_CommonData.UnitMax = (int)((1.0 / nAll) * 100);
                    // Box 2 writes the other stored memos as one step.
                    bRet = Write_Pro_MEMO();
                    bWriteOk &= bRet;
                    m_CommonData.UnitEnd += m_CommonData.UnitMax;
                }

                if (_class.WinComu_cbox4_Check)
                {
                    //LED設定書込み
                    m_CommonData.UnitMax = (int)((1.0 / nAll) * 100);
                    // Box 4 writes the LED (log) settings as one step.
                    bRet = Write_Log();
                    bWriteOk &= bRet;
                    m_CommonData.UnitEnd += m_CommonData.UnitMax;

                }
                if (_class.WinComu_cbox5_Check)
                {
                    // The current network settings are read before writing so that the DHCP value
                    // from before the write can be passed to the read-back after Write_Memory.
                    Read_Para_AfterWrite(true, "");
                    sDhcp = m_Comp_CommonData.etherData.DHCP;
                    m_CommonData.UnitMax = (int)((1.0 / nAll) * 100);
                    // The communication settings are written with the argument true here. WriteAll
                    // passes false.
                    bRet = Write_Para(true);
                    bWriteOk &= bRet;
                    m_CommonData.UnitEnd += m_CommonData.UnitMax;
                }

                // Write_Memory runs only when every section write that ran succeeded.
                if (bRet == true && bWriteOk)
                {
                    // Write_Memory is the common commit step, and it gets its own progress share.
                    m_CommonData.UnitMax = (int)((1.0 / nAll) * 100);
                    bRet = Write_Memory(); //共通
                    m_CommonData.UnitEnd += m_CommonData.UnitMax;
                    // The network settings are read back only when the commit succeeded and box 5
                    // was written, using the DHCP value captured before the write.
                    if (bRet && _class.WinComu_cbox5_Check)
                    {
                        //通信設定を読み込む
                        bRet = Read_Para_AfterWrite(false, sDhcp);
                    }
                    // The result of Write_SecretPara is combined with the results of Write_Memory
                    // and Read_Para_AfterWrite.
                    bRet &= Write_SecretPara();
                }

                // This UI cleanup runs after every write attempt, successful or not, before the
                // run-mode handshake. The task blocks until the cleanup has finished.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    if (windowPrg != null)
                        windowPrg.Close();
                    this.IsEnabled = true;

                    // The btn_read and btn_write backgrounds are set to the same color. This
                    // undoes the highlight put on btn_write before the task started.
                    btn_read.Background = new SolidColorBrush(Color.FromArgb(255, 221, 221, 221));
                    DebugTxtDisplay();

                    //エラー表示をリセットする
                    if (err_pnl.Children.Count > 0)
                        err_pnl.Children.RemoveRange(0, err_pnl.Children.Count);

                    //エラーリストの窓を閉じる。
                    if (Common.winFunc != null)
                        Common.winFunc.Close();
                    // Error messages are cleared after the error list window is closed, so no
                    // error display is left over from the earlier validation.
                    Err_Message_Clear();
                    btn_write.Background = new SolidColorBrush(Color.FromArgb(255, 221, 221, 221));
                    DebugTxtDisplay();

                    //エラーセルの色をのクリア
                    for (int i = 0; i < Common.OUT_NUM + Common.FLG_NUM; i++)
                    {
                        // Each row is cleared again through the edited data, so no highlight
                        // survives the write.
                        ProgramData _data = new ProgramData();
                        ProgramData _comp_data = new ProgramData();
                        // Here the split uses Common.OUT_NUM instead of programOutData.Count().
                        // The two must match for the flag rows to line up.
                        if (i < Common.OUT_NUM)
                        {
                            _data = m_CommonData.programOutData[i];
                            _comp_data = m_Comp_CommonData.programOutData[i];
                        }
                        else
                        {
                            _data = m_CommonData.programFlgData[i - Common.OUT_NUM];
                            _comp_data = m_Comp_CommonData.programFlgData[i - Common.OUT_NUM];
                        }
                        _data.SelColorClear();
                    }

                });


                // The run-mode handshake and the switch-number reset happen only when the whole
                // write chain reported success. On failure the controller stays forced off.
                if (bRet)
                {
                    try
                    {
                        usbAble = false;
                        // Invoke from the background task blocks the task until the UI thread has
                        // run the delegate, so usbAble and bRet are set before the check below.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            if (!Common.ctrlUsbDevice.Ready_USB(this.Handle))
                            {
                                usbAble = false;
                                bRet = false;
                                // This return leaves only the delegate. The task sees the failure
                                // through bRet just after.
                                return;
                            }
                            else
                            {
                                usbAble = true;
                            }

                        });
                        // Returning here leaves the task without setting a status message or
                        // clearing m_CommonData.Stop.
                        if (!bRet) return;

                        usbAble = true;
                        // Passing false releases the forced-off state set before the write, which
                        // puts the controller back in run mode. This runs only when the write
                        // sequence reported success.
                        if (!Common.ctrlUsbDevice.ForceOutput_0RS(false))
                        {
                            // When run mode cannot be restored, a warning is shown and the task
                            // ends. The switch number and the status bar are not touched.
                            MessageBox_Ex_Window(MessageBoxButton_FO.Button_OK_OKDef, MessageBoxImage_FO.IconWarning_PIC,
                                   this.FindResource("RUN ONに失敗しました。").ToString());
                            return;
                        }

                    }
                    catch (Exception ex)
                    {
                        // Exceptions in this session are written only to the console, and the task
                        // goes on to the switch-number reset.
                        Console.WriteLine(ex.Message);
                    }
                    finally
                    {
                        if (usbAble)
                        {
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                Common.ctrlUsbDevice.CloseDeviceHandle();

                            });
                            usbAble = false;
                        }
                        // DebugTxtDisplay runs after this session whether it succeeded or not.
                        DebugTxtDisplay();
                    }

                    try
                    {
                        usbAble = false;
                        // A third session opens the device again to reset the switch number.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            if (!Common.ctrlUsbDevice.Ready_USB(this.Handle))
                            {
                                usbAble = false;
                                bRet = false;
                            }
                            else
                            {
                                usbAble = true;
                            }

                        });
                        bRet = true;

                        usbAble = true;
                        // Resetting the switch number to 0 requires version 1.3, which is higher
                        // than the 1.2 needed to set it to 1 before the write.
                        if (1.3 <= Common.g_CTVer[0] && true != Common.ctrlUsbDevice.Send_0RB(0))  //切替番号
                        {
                            bRet = false;
                            // This return ends the whole task body after the finally block closes
                            // the handle.
                            return;
                        }

                    }
                    catch (System.Exception se)
                    {
                        // An exception here is shown in a message box. The task then continues to
                        // FileName_Changed and the completion message.
                        MessageBox.Show(se.Message);
                    }
                    finally
                    {
                        if (usbAble)
                        {
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                Common.ctrlUsbDevice.CloseDeviceHandle();

                            });
                            usbAble = false;
                        }
                    }

                    // FileName_Changed(1) runs on the UI thread after a successful write.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        FileName_Changed(1);
                    });

                    // The completion message is set only on the success path. Any failure before
                    // this point leaves the failure message or an earlier message.
                    m_CommonData.StatusBarMsg = this.FindResource("書込みが完了しました。").ToString();
                }
                else
                {
                    m_CommonData.StatusBarMsg = this.FindResource("書込みに失敗しました。").ToString();
                }

                // Stop is cleared only when the task reaches its end without an early return.
                m_CommonData.Stop = false;
            });
            //フォームの表示が完了後、タスクを開始する
            task.Start();
            #endregion
        }
        #endregion

        #region 全て一度に実行の流れ
        /// <summary>
        /// AIN用ソフト全て一度に実行する流れ。
        /// </summary>
        /// <returns></returns>
        public async Task<bool> WriteAll()
        {
            // WriteAll does no validation, no forced-off or run-mode handshake and no
            // switch-number send. It goes straight from reference information to the writes.
            usbAble = false;
            bool _ret = true;
            // Only Send0RV_Main(2) is used for the reference information here. Read_0RD is not
            // called.
            Application.Current.Dispatcher.Invoke(() =>
            {
                //1．参考情報取得
                if (!Common.ctrlUsbDevice.Ready_USB(this.Handle))
                {
                    m_CommonData.StatusBarMsg = this.FindResource("通信に失敗しました。").ToString();


                    // _ret is captured by the delegate. Invoke is synchronous, so the value is set
                    // before it is tested below.
                    _ret = false;
                    return;
                }
                if (!Send0RV_Main(2))
                {
                    m_CommonData.StatusBarMsg = this.FindResource("書込みに失敗しました。").ToString();
                    Common.ctrlUsbDevice.CloseDeviceHandle();
                    _ret = false;
                    return;
                }
                m_CommonData.StatusBarMsg = "";
                // The handle is closed on success, so every write step below works with the device
                // as closed.
                Common.ctrlUsbDevice.CloseDeviceHandle();

            });
            // A failed open or reference read ends WriteAll before any flag is changed or any
            // write runs.
            if (!_ret)
                return false;

            // The user's checkbox choices are saved here and restored in the final Invoke. The
            // sections for boxes 1 to 5 all read these flags while the writes run.
            bool wC1 = _class.WinComu_cbox1_Check;
            bool wC2 = _class.WinComu_cbox2_Check;
            bool wC3 = _class.WinComu_cbox3_Check;
            bool wC4 = _class.WinComu_cbox4_Check;
            bool wC5 = _class.WinComu_cbox5_Check;

            // Forcing all five flags on makes every conditional write below run, whatever the user
            // last chose in the dialog.
            _class.WinComu_cbox1_Check = true;
            _class.WinComu_cbox2_Check = true;
            _class.WinComu_cbox3_Check = true;
            _class.WinComu_cbox4_Check = true;
            _class.WinComu_cbox5_Check = true;


            //プログレスバー分量設定
            int count_everything = 0;
            // This counts one extra step for the final Write_Memory. Box 3 also gets a share here,
            // but no write in this method uses it, so each step's share is smaller.
            count_everything++;//全画面読込用変数(Map_Para_Read実行時)１件目
            // With all flags forced on, count_everything = 1 + 5 = 6, so each step's share is
            // (int)(100 / 6) = 16. The six steps actually run (Write, Write_Pro, the memos, the
            // log, the parameters and the memory commit) add up to 96.
            if (_class.WinComu_cbox1_Check)
            {
                count_everything++;//制御プログラム
            }
            if (_class.WinComu_cbox2_Check)
            {
                count_everything++;//格納メモ(その他)
            }
            if (_class.WinComu_cbox3_Check)
            {
                count_everything++;
            }
            if (_class.WinComu_cbox4_Check)
            {
                count_everything++;//LED設定書込み(ネット用)
            }
            if (_class.WinComu_cbox5_Check)
            {
                count_everything++;//通信設定書込み
            }
            //3．「制御プログラム」、「格納メモ(制御プログラム)」書込み
            string sDhcp = "";
            // Box 1 is forced on, so ret is always first set by Write(). Every later step ANDs
            // into it, and one failure blocks the commit.
            bool ret = false;
            if (_class.WinComu_cbox1_Check)//制御プログラム
            {
                m_CommonData.UnitMax = (int)((1.0 / count_everything) * 100);
                // Unlike ButtonWrite_Click, this path counts one progress step for box 1 but still
                // gives each of its two writes a full share.
                ret = Write();
                m_CommonData.UnitEnd += m_CommonData.UnitMax;

                m_CommonData.UnitMax = (int)((1.0 / count_everything) * 100);
                ret &= Write_Pro();
                m_CommonData.UnitEnd += m_CommonData.UnitMax;
            }

            //4．「格納メモ(その他)」
            if (_class.WinComu_cbox2_Check)
            {//格納メモ(その他)
                m_CommonData.UnitMax = (int)((1.0 / count_everything) * 100);
                ret &= Write_Pro_MEMO();
                m_CommonData.UnitEnd += m_CommonData.UnitMax;
            }

            //5．「LED設定」
            if (_class.WinComu_cbox4_Check)
            {
                //LED設定書込み
                m_CommonData.UnitMax = (int)((1.0 / count_everything) * 100);
                ret &= Write_Log();
                m_CommonData.UnitEnd += m_CommonData.UnitMax;
            }
            //6．「通信設定」
            if (_class.WinComu_cbox5_Check)
            {
                // As in ButtonWrite_Click, the current network settings are read first so that the
                // pre-write DHCP value can be passed to the read-back.
                Read_Para_AfterWrite(true, "");
                sDhcp = m_Comp_CommonData.etherData.DHCP;

                m_CommonData.UnitMax = (int)((1.0 / count_everything) * 100);
                // The communication settings are written with false here, while ButtonWrite_Click
                // passes true.
                ret &= Write_Para(false);
                m_CommonData.UnitEnd += m_CommonData.UnitMax;
            }

            // Write_Memory runs only when every section write succeeded.
            if (ret == true)
            {
                m_CommonData.UnitMax = (int)((1.0 / count_everything) * 100);
                // The commit replaces ret, so a successful Write_Memory alone does not hide
                // earlier results. Those results were already required to reach this point.
                ret = Write_Memory();
                m_CommonData.UnitEnd += m_CommonData.UnitMax;
                if (ret && _class.WinComu_cbox5_Check)
                {
                    //通信設定を読み込む
                    ret = Read_Para_AfterWrite(false, sDhcp);
                }
                // As in ButtonWrite_Click, this result is combined with the Write_Memory and
                // read-back results.
                ret &= Write_SecretPara();
            }

            // Flag restoration and window cleanup run on the UI thread after all writes, whatever
            // the result.
            Application.Current.Dispatcher.Invoke(() =>
            {
                // This closes the shared progress window from Common.windowPrg, not a local window
                // as in ButtonWrite_Click. Stop is cleared only if that window exists.
                if (Common.windowPrg != null)
                {
                    Common.windowPrg.Close();
                    m_CommonData.Stop = false;
                }

                // Restoring the saved flags returns the dialog's checkboxes to the user's last
                // choices.
                _class.WinComu_cbox1_Check = wC1;
                _class.WinComu_cbox2_Check = wC2;
                _class.WinComu_cbox3_Check = wC3;
                _class.WinComu_cbox4_Check = wC4;
                _class.WinComu_cbox5_Check = wC5;

                // The main window is enabled again in the same UI call that restores the flags.
                this.IsEnabled = true;

                // Each barcode row flag is set to true after the write, for indexes 0 to Bar_NUM -
                // 1.
                for (int i = 0; i < Common.Bar_NUM; i++)
                {
                    Common.viewItems_barcode_lst[i].Func_barcode_lst_Row = true;
                }
            }
            );
            // The result is true only when every write, the commit, the read-back (when it ran)
            // and Write_SecretPara all succeeded.
            return ret;
        }
        #endregion

    }
}
