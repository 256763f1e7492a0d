/*
 * Builds a default program record and runs the compare command. The compare command asks in one
 * dialog where the comparison data comes from, and in a second which parts to read. A background
 * task then fills that data either from the USB device, with a progress window, or from a project
 * file. DataCompare_Hikaku runs on the UI thread, and its result goes to a message box and the
 * status bar. The dialogs pass their choices through form.Result and the _class check flags, while
 * m_CommonData carries status and progress across threads.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

using System.Drawing.Printing;

namespace WelvaVia {
    public partial class MainWindow : Window {
        #region 初期データ
        /// <summary>
        /// プログラムデータの初期データ
        /// </summary>
        /// <returns></returns>
        private ProgramData newProgramData() {
            // Every SelectedItem starts with nType 0 except selItemOffItem1, and the record starts
            // with Enable false.
            ProgramData data = new ProgramData();
            data.Enable = false;
            data.selItemOnItem1 = new SelectedItem();
            data.selItemOnItem1.nType = 0;
            data.selItemOnItem2 = new SelectedItem();
            data.selItemOnItem2.nType = 0;
            data.selItemOnSwitch1 = new SelectedItem();
            data.selItemOnSwitch1.nType = 0;
            data.selItemOnSwitch2 = new SelectedItem();
            data.selItemOnSwitch2.nType = 0;
            data.selItemOnConnect = new SelectedItem();
            data.selItemOnConnect.nType = 0;
            data.selItemOnSituation = new SelectedItem();
            data.selItemOnSituation.nType = 0;
            data.selItemOnTime = new SelectedItem();
            data.selItemOnTime.nType = 0;
            //
            data.selItemOffItem1 = new SelectedItem();
            // Off item 1 is the only preset selection, with nType 1, nID 1 and nData 2. Its name
            // is the first name of entry 1 in m_CommonData.selItemOffItem1, so that list must
            // already hold at least two entries.
            data.selItemOffItem1.nType = 1;
            data.selItemOffItem1.nID = 1;
            SignalItem info = new SignalItem();
            info.strName = m_CommonData.selItemOffItem1[1].strName[0];
            data.selItemOffItem1.signalitem = info;
            data.selItemOffItem1.nData = 2;
            //
            data.selItemOffItem2 = new SelectedItem();
            data.selItemOffItem2.nType = 0;
            data.selItemOffSwitch1 = new SelectedItem();
            data.selItemOffSwitch1.nType = 0;
            data.selItemOffSwitch2 = new SelectedItem();
            data.selItemOffSwitch2.nType = 0;
            data.selItemOffConnect = new SelectedItem();
            data.selItemOffConnect.nType = 0;
            data.selItemOnOffPattern = new SelectedItem();
            data.selItemOnOffPattern.nType = 0;
            // Timing defaults all use Type 0. dTime1 is 0, dTime2 and dTime3 are 1, and the count
            // is 1.
            data.dTime1 = new ValueData_DirectOrHensu();
            data.dTime1.Type = 0;
            data.dTime1.Value = 0;
            data.dTime2 = new ValueData_DirectOrHensu();
            data.dTime2.Type = 0;
            data.dTime2.Value = 1;
            data.dTime3 = new ValueData_DirectOrHensu();
            data.dTime3.Type = 0;
            data.dTime3.Value = 1;
            data.dTime3.Id = 0;
            data.nCountNum = new ValueData_DirectOrHensu();
            data.nCountNum.Type = 0;
            data.nCountNum.Value = 1;

            return data;
        }
        #endregion

        /// <summary>
        /// 比較ボタン押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItem_Click(object sender, RoutedEventArgs e) {
            // Focus is put back on SiOXPC both before and after the modal dialog.
            SiOXPC.Focus();
            //---比較の種類を選ぶ
            FormCompar form = new FormCompar();
            form.Owner = Window.GetWindow(this);
            form.Resources = this.Resources;
            form.ShowDialog();
            SiOXPC.Focus();

            // The task sets this to 1 on the device path and 0 on the file path, and reads it
            // later in the same task. Because the lambda captures it, DataCompare_Hikaku sees the
            // value the task assigned.
            int Comp_mode = 0;



            #region "読込みボタン"
            // The caption is stored on _class before WinComu_Select is constructed from it.
            _class.WinComu_btn1_Text = this.FindResource("読込み").ToString();
            #endregion
            WinComu_Select w = new WinComu_Select(_class);
            w.Resources = this.Resources;
            w.Owner = Window.GetWindow(this);
            // A Result of 0 cancels before the selection window is shown. A Result of 1 reads the
            // device and 2 reads a file. Any other value skips both branches with bRet still true,
            // so the comparison runs on the new empty m_Comp_CommonData.
            if (form.Result == 0) {
                //キャンセルされたら
                return;
            }

            w.ShowDialog();
            if (w.Strat == false) {
                return;
            } else {
                #region "ステータスバーを消す"
                Err_Message_Clear();
                #endregion
                #region "色を添付"
                // Indices below programOutData.Count() address output programs and the rest
                // address flag programs. For example, with 3 output entries, i = 3 maps to
                // programFlgData[0]. OUT_NUM + FLG_NUM must not exceed the two counts combined.
                for (int i = 0; i < Common.OUT_NUM + Common.FLG_NUM; i++) {
                    ProgramData pro;
                    if (i < m_CommonData.programOutData.Count()) {
                        pro = m_CommonData.programOutData[i];
                    } else {
                        pro = m_CommonData.programFlgData[i - m_CommonData.programOutData.Count()];
                    }
                    pro.SelColorClear();
                }
                m_CommonData.logOutProgram.SelColorClear();
                #endregion

                // A fresh CommonData is created on every run before the task starts.
                m_Comp_CommonData = new CommonData();

                // The task is created cold and started below, so its body runs on the thread pool.
                // UI work goes through Dispatcher.Invoke, which waits until the delegate finishes,
                // so flags set inside it are visible on the next line.
                Task task = new Task(() => {
                    bool bRet = true;
                    bool bConne = true;

                    if (form.Result == 1) {
                        Comp_mode = 1;
                        // Ready_USB gets the window handle, and the device handle is closed on
                        // every exit after it succeeds. If the connection fails, the task ends. If
                        // the send fails, bRet becomes false, so the progress window still opens
                        // and closes but no read runs and no comparison happens.
                        Application.Current.Dispatcher.Invoke((Action)(() => {
                            //---reset
                            usbAble = false;
                            if (!Common.ctrlUsbDevice.Ready_USB(this.Handle)) {
                                bConne = false;
                                m_CommonData.StatusBarMsg = this.FindResource("読込みに失敗しました。").ToString();
                                return;
                            }
                            if (!Send0RV_Main(0)) {
                                bRet = false;
                                m_CommonData.StatusBarMsg = this.FindResource("読込みに失敗しました。").ToString();
                                Common.ctrlUsbDevice.CloseDeviceHandle();
                                return;
                            }
                            m_CommonData.StatusBarMsg = "";

                            Common.ctrlUsbDevice.CloseDeviceHandle();
                            return;
                        }));

                        if (!bConne) {//---
                            return;
                        }
                        #region "読み込み処理"
                        // Progress fields are reset before the progress window binds to them
                        // through the shared DataContext.
                        m_CommonData.Stop = false;
                        m_CommonData.Progress = 0;
                        m_CommonData.Cancel = false;
                        m_CommonData.UnitEnd = 0;
                        m_CommonData.UnitMax = 0;
                        m_CommonData.Per = Visibility.Visible;
                        m_CommonData.Button = Visibility.Collapsed;

                        // The progress window is created on the UI thread, and the main window
                        // stays disabled until the final dispatcher call re-enables it.
                        WindowPrg prg = null;
                        Application.Current.Dispatcher.Invoke((Action)(() => {
                            prg = new WindowPrg(this.FindResource("読込み中...").ToString());
                            prg.DataContext = this.DataContext;
                            prg.Owner = this;
                            prg.Show();
                            this.IsEnabled = false;

                            m_CommonData.Max = 100;
                        }));

                        // The check for cbox1 adds 1 twice, matching the two reads it drives. For
                        // example, with cbox1 and cbox4 checked, cboxcnt is 3 and each UnitMax is
                        // (int)(100/3) = 33, so UnitEnd reaches 99. When nothing is checked, no
                        // read block runs, so the zero count is never used.
                        int cboxcnt = 0;
                        if (_class.WinComu_cbox1_Check) cboxcnt += 1;
                        if (_class.WinComu_cbox2_Check) cboxcnt += 1;
                        if (_class.WinComu_cbox1_Check) cboxcnt += 1;
                        if (_class.WinComu_cbox4_Check) cboxcnt += 1;
                        if (_class.WinComu_cbox5_Check) cboxcnt += 1;

                        //---本体ROM
                        if (_class.WinComu_cbox1_Check & bRet) {
                            m_CommonData.UnitMax = (int)((double)(((double)1 / cboxcnt) * 100));
                            bRet = Read();
                            m_CommonData.UnitEnd += m_CommonData.UnitMax;
                        }
                        //---メモリアッシー
                        if (_class.WinComu_cbox2_Check & bRet) {
                            m_CommonData.UnitMax = (int)((double)(((double)1 / cboxcnt) * 100));
                            bRet = Read_Pro_MEMO();
                            m_CommonData.UnitEnd += m_CommonData.UnitMax;
                        }
                        //---程序COM
                        if (_class.WinComu_cbox1_Check & bRet) {
                            m_CommonData.UnitMax = (int)((double)(((double)1 / cboxcnt) * 100));
                            bRet = Read_Pro();
                            m_CommonData.UnitEnd += m_CommonData.UnitMax;
                        }
                        //---Log
                        if (_class.WinComu_cbox4_Check & bRet) {
                            m_CommonData.UnitMax = (int)((double)(((double)1 / cboxcnt) * 100));
                            bRet = Read_Log();
                            m_CommonData.UnitEnd += m_CommonData.UnitMax;
                        }
                        //---本体PARA
                        if (_class.WinComu_cbox5_Check & bRet) {
                            m_CommonData.UnitMax = (int)((double)(((double)1 / cboxcnt) * 100));
                            bRet = Read_Pro_PARA();
                            m_CommonData.UnitEnd += m_CommonData.UnitMax;
                        }
                        #region "プログレスバー終了"
                        // Progress is set to 100 whatever the rounding or read outcome was.
                        m_CommonData.Progress = 100;
                        #endregion

                        // The progress window is closed on the UI thread because it was created
                        // there.
                        Application.Current.Dispatcher.Invoke((Action)(() => {
                            #region "プログレスバークローズ"
                            if (prg != null) {
                                prg.Close();
                            }
                            m_CommonData.Stop = false;
                            #endregion
                            #region "ログ"
                            //ログ
                            DebugTxtDisplay();
                            #endregion
                        }));
                        #endregion
                    } else if (form.Result == 2) {
                        Comp_mode = 0;
                        #region ファイル
                        // The reader is opened by ReadProjectFile_PROGRAM and is always closed in
                        // finally, including on the early return after a ReadFileTwin failure.
                        string strPro;
                        StreamReader sr2 = null;
                        try {
                            bRet = ReadProjectFile_PROGRAM(out strPro, out sr2);

                            if (bRet && sr2 != null) {
                                //---ファイル展開
                                bRet = ReadFileTwin(sr2, strPro, 1, 2);
                                // A failed expansion shows the error and leaves the task without
                                // comparing. The main window was never disabled on this path.
                                if (bRet == false) {
                                    //---エラー表示
                                    Application.Current.Dispatcher.Invoke((Action)(() => {
                                        MessageBox_Ex_Window(0, 2, this.FindResource("読込みエラーが発生しました。").ToString());
                                        m_CommonData.StatusBarMsg = this.FindResource("読込みに失敗しました。").ToString();
                                    }));
                                    return;
                                }
                            }
                        } catch (Exception ex) {
                            Console.WriteLine(ex.Message);
                            bRet = false;
                        } finally {
                            if (sr2 != null) {
                                sr2.Close();
                            }
                        }
                        #endregion
                    }
                    // The comparison only runs when the chosen read path succeeded. A false return
                    // picks the different message and status text, and true picks the same one.
                    if (bRet) {
                        #region "比較"
                        Application.Current.Dispatcher.Invoke((Action)(() => {
                            if (DataCompare_Hikaku(Comp_mode) == false) {
                                //失敗
                                MessageBox_Ex_Window(0, 1, this.FindResource("異なります。").ToString());
                                m_CommonData.StatusBarMsg = this.FindResource("異なります。").ToString();
                            } else {
                                //成功
                                MessageBox_Ex_Window(0, 0, this.FindResource("同じです。").ToString());
                                m_CommonData.StatusBarMsg = this.FindResource("同じです。").ToString();
                            }
                        }));
                        #endregion
                    }
                    // Reached on every path except the two early returns: a failed connection and
                    // a failed file expansion.
                    Application.Current.Dispatcher.Invoke((Action)(() => {
                        //---以下処理終了する
                        this.IsEnabled = true;
                    }));
                });
                task.Start();

            }
        }

        /// <summary>
        /// Returns whether Ex_France.TryParseFloat accepts the text. The parsed value itself is
        /// discarded.
        /// </summary>
        bool DoubleChenge(string txt) {
            double d;
            if (Ex_France.TryParseFloat(txt, out d) == false) {
                return false;
            }
            return true;
        }
    }
}
