using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Documents;
using System.Xml.Serialization;
using Microsoft.Win32;
using WelvaVia.UserControls;
using static WelvaVia.Common;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms.Integration;
using System.Diagnostics;
using Control = System.Windows.Forms.Control;
using System.Windows.Controls;
using System.Threading.Tasks;
using System.Security.AccessControl;
using System.Windows.Shell;

namespace WelvaVia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region write時の可否チェック
        /// <summary>
        /// ロジックにおいて、エラーとなる項目チェック
        /// </summary>
        /// <returns></returns>
        public List<int>  LogCheck(ProgramData programData, G_Err_Log g_Err_Program)
        {
            // Collects one marker per failed check, so the caller gets an empty list when the
            // program passes. The same marker can appear twice (1 and 6 are both added from two
            // places), so callers should treat the values as tags, not as unique entries.
            List<int> messageListIndex = new List<int>();

            //エラー表示トリガ初期化
            g_Err_Program.Err[0].Set_Err_Message_Ene(false);
            // Only Err[0] and Err[1] are reset here, but the output-item check further down writes
            // to Err[2]. A flag raised in Err[2] by an earlier call therefore stays set until
            // something else clears it.
            g_Err_Program.Err[1].Set_Err_Message_Ene(false);
            //
            if (programData.Enable)
            {
                //選択の条件で、末尾選択はいないので検索除く
                //OFFとなっている場合
                if (programData.selItemOnItem1.nType == 1 || programData.selItemOnItem1.nType == 2 || programData.selItemOnItem1.nType == 3 || programData.selItemOnItem1.nType == 6 || programData.selItemOnItem1.nType == 7 ||
                    programData.selItemOnItem1.nType == 8 || programData.selItemOnItem1.nType == 9)
                {
                    bool bb = false;
                    // nData is an object, and its runtime type name is compared as a string, so a
                    // boxed Int32 is needed before the cast. If nData is null, GetType() throws
                    // before any error is recorded.
                    if (programData.selItemOnItem1.nData.GetType().Name == "Int32")
                    {
                        // For these condition types only the values 1 and 2 count as a valid
                        // ON/OFF choice. Any other integer, or a non-integer value, is reported as
                        // an error.
                        if ((int)programData.selItemOnItem1.nData == 1 || (int)programData.selItemOnItem1.nData == 2)
                        {
                            bb = true;
                        }
                    }
                    if (!bb)
                    {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();
                        err.Err_No = 102;
                        err.Err_Messege = this.FindResource("条件1 ONOFFが設定されていません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
                        g_Err_Program.Err[0].Set_Err_Message_Ene(true);
                        messageListIndex.Add(1);
                    }
                }
                else if (programData.selItemOnItem1.nType == 16)
                {
                    bool bb = false;
                    // Type 16 expects a ValueData_DirectOrHensu payload. Any other payload type
                    // falls through to the else branch and is reported with marker 3 instead of 2.
                    if (programData.selItemOnItem1.nData.GetType().Name == "ValueData_DirectOrHensu")
                    {
                        ValueData_DirectOrHensu v_item = (ValueData_DirectOrHensu)programData.selItemOnItem1.nData;
                        // Type 0 means a direct value, which must lie inside the inclusive range
                        // D_MIN_SHUKITIME to D_MAX_SHUKITIME. Any other Type is treated as a
                        // variable reference, which must be an index below TP_HENSU_NUM.
                        if(v_item.Type==0)
                        {
                            if (v_item.Value >= Common.D_MIN_SHUKITIME && v_item.Value <= Common.D_MAX_SHUKITIME)
                            {
                                bb = true;
                            }
                        }
                        else
                        {
                            // Only the upper bound is checked here, so a negative Id would pass
                            // this test.
                            if (v_item.Id < CommonData.TP_HENSU_NUM)
                            {
                                bb = true;
                            }
                        }
                        if (!bb)
                        {
                            G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();
                            err.Err_No = 103;
                            err.Err_Messege = this.FindResource("条件1 数値設定が正しくありません。").ToString();
                            g_Err_Program.Err[0].err.Add(err);
                            g_Err_Program.Err[0].Set_Err_Message_Ene(true);
                            messageListIndex.Add(2);
                        }
                    }
                    else
                    {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();
                        err.Err_No = 103;
                        err.Err_Messege = this.FindResource("条件1 数値設定が正しくありません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
                        g_Err_Program.Err[0].Set_Err_Message_Ene(true);
                        messageListIndex.Add(3);
                    }
                }
                else if (programData.selItemOnItem1.nType == 0)
                {
                    G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();
                    err.Err_No = 101;
                    err.Err_Messege = this.FindResource("ON条件が設定されていません。").ToString();
                    g_Err_Program.Err[0].err.Add(err);
                    g_Err_Program.Err[0].Set_Err_Message_Ene(true);
                    messageListIndex.Add(1);
                }
                //
                if (programData.selItemOnConnect.nType != 0)
                {
                    // A missing condition 2 and a wrong ON/OFF value in condition 2 both add
                    // marker 6.
                    if (programData.selItemOnItem2.nType == 0)
                    {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();
                        err.Err_No = 104;
                        err.Err_Messege = this.FindResource("ON条件2が設定されていません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
                        g_Err_Program.Err[0].Set_Err_Message_Ene(true);
                        messageListIndex.Add(6);
                    }
                }

                else if (programData.selItemOnConnect.nType == 0 && programData.selItemOnItem2.nType != 0)
                {
                    G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();
                    err.Err_No = 105;
                    err.Err_Messege = this.FindResource("さらに/または が設定されていません。").ToString();
                    g_Err_Program.Err[0].err.Add(err);
                    g_Err_Program.Err[0].Set_Err_Message_Ene(true);
                    messageListIndex.Add(5);
                }

                //選択の条件で、末尾選択はいないので検索除く
                //OFFとなっている場合
                if (programData.selItemOnItem2.nType == 1 || programData.selItemOnItem2.nType == 2 || programData.selItemOnItem2.nType == 3 || programData.selItemOnItem2.nType == 6 || programData.selItemOnItem2.nType == 7 ||
                    programData.selItemOnItem2.nType == 8 || programData.selItemOnItem2.nType == 9)
                {
                    bool bb = false;
                    if (programData.selItemOnItem2.nData.GetType().Name == "Int32")
                    {
                        if ((int)programData.selItemOnItem2.nData == 1 || (int)programData.selItemOnItem2.nData == 2)
                        {
                            bb = true;
                        }
                    }
                    if (!bb)
                    {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();
                        err.Err_No = 106;
                        err.Err_Messege = this.FindResource("ON条件2のONOFFが設定されていません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
                        g_Err_Program.Err[0].Set_Err_Message_Ene(true);
                        messageListIndex.Add(6);
                    }
                    
                }
                else if (programData.selItemOnItem2.nType == 16)
                {
                    bool bb = false;
                    if (programData.selItemOnItem2.nData.GetType().Name == "ValueData_DirectOrHensu")
                    {
                        ValueData_DirectOrHensu v_item = (ValueData_DirectOrHensu)programData.selItemOnItem2.nData;

                        if (v_item.Type==0)
                        {
                            if (v_item.Value >= Common.D_MIN_SHUKITIME && v_item.Value <= Common.D_MAX_SHUKITIME)
                            {
                                bb = true;
                            }
                        }
                        else
                        {
                            if (v_item.Id < CommonData.TP_HENSU_NUM)
                            {
                                bb = true;
                            }
                        }
                        if (!bb)
                        {
                            G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();
                            // Condition 2 errors reuse error number 103 and the condition-1
                            // message text. Only the markers (7 and 8) tell the two conditions
                            // apart.
                            err.Err_No = 103;
                            err.Err_Messege = this.FindResource("条件1 数値設定が正しくありません。").ToString();
                            g_Err_Program.Err[0].err.Add(err);
                            g_Err_Program.Err[0].Set_Err_Message_Ene(true);
                            messageListIndex.Add(7);
                        }
                    }
                    else
                    {
                        G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();
                        err.Err_No = 103;
                        err.Err_Messege = this.FindResource("条件1 数値設定が正しくありません。").ToString();
                        g_Err_Program.Err[0].err.Add(err);
                        g_Err_Program.Err[0].Set_Err_Message_Ene(true);
                        messageListIndex.Add(8);
                    }
                }
                //log　設定1
                if (m_CommonData.LogParaData.Byte < Common.D_MIN_BYTE || m_CommonData.LogParaData.Byte > Common.D_MAX_BYTE)
                {

                    G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();
                    err.Err_No = 101;
                    err.Err_Messege = this.FindResource("バイト数は30～3000のみ設定できます。").ToString();
                    g_Err_Program.Err[1].err.Add(err);
                    g_Err_Program.Err[1].Set_Err_Message_Ene(true);
                    messageListIndex.Add(10);
                }

                // Becomes true as soon as any signal in any output group is selected. Every loop
                // still runs to its end, because the loops do not break early.
                bool _flage = false;
                //log　設定2

                for (int i = 0; i < m_CommonData.logOutSettingData.signalIN.Length; i++)
                {
                    if (m_CommonData.logOutSettingData.signalIN[i].Selected)
                    {
                        _flage = true;
                    }
                }
                for (int i = 0; i < m_CommonData.logOutSettingData.signalOUT.Length; i++)
                {
                    if (m_CommonData.logOutSettingData.signalOUT[i].Selected)
                    {
                        _flage = true;
                    }
                }
                for (int i = 0; i < m_CommonData.logOutSettingData.signalFLAG.Length; i++)
                {
                    if (m_CommonData.logOutSettingData.signalFLAG[i].Selected)
                    {
                        _flage = true;
                    }
                }
                for (int i = 0; i < m_CommonData.logOutSettingData.signalETHER.Length; i++)
                {
                    if (m_CommonData.logOutSettingData.signalETHER[i].Selected)
                    {
                        _flage = true;
                    }
                }
                for (int i = 0; i < m_CommonData.logOutSettingData.signalTP.Length; i++)
                {
                    if (m_CommonData.logOutSettingData.signalTP[i].Selected)
                    {
                        _flage = true;
                    }
                }

                for (int i = 0; i < m_CommonData.logOutSettingData.signalMulti.Length; i++)
                {

                    if (m_CommonData.logOutSettingData.signalMulti[i].Selected)
                    {
                        _flage = true;
                    }
                }

                for (int i = 0; i < m_CommonData.logOutSettingData.signalFREE.Length; i++)
                {
                    if (m_CommonData.logOutSettingData.signalFREE[i].Selected)
                    {
                        _flage = true;
                    }
                }

                for (int i = 0; i < m_CommonData.logOutSettingData.signalTIMER.Length; i++)
                {
                    if (m_CommonData.logOutSettingData.signalTIMER[i].Selected)
                    {
                        _flage = true;
                    }
                }

                for (int i = 0; i < m_CommonData.logOutSettingData.signalCOUNTER.Length; i++)
                {
                    if (m_CommonData.logOutSettingData.signalCOUNTER[i].Selected)
                    {
                        _flage = true;
                    }
                }

                for (int i = 0; i < m_CommonData.logOutSettingData.signalSERIAL.Length; i++)
                {
                    if (m_CommonData.logOutSettingData.signalSERIAL[i].Selected)
                    {
                        _flage = true;
                    }
                }

                for (int i = 0; i < m_CommonData.logOutSettingData.signalBARCODE.Length; i++)
                {
                    if (m_CommonData.logOutSettingData.signalBARCODE[i].Selected)
                    {
                        _flage = true;
                    }
                }

                for (int i = 0; i < m_CommonData.logOutSettingData.signalBARCODETEXT.Length; i++)
                {
                    if (m_CommonData.logOutSettingData.signalBARCODETEXT[i].Selected)
                    {
                        _flage = true;
                    }
                }

                for (int i = 0; i < m_CommonData.logOutSettingData.signalFREETEXT.Length; i++)
                {
                    if (m_CommonData.logOutSettingData.signalFREETEXT[i].Selected)
                    {
                        _flage = true;
                    }
                }

                // This error is filed under Err[2], separate from the logic errors (Err[0]) and
                // the byte-count error (Err[1]).
                if (!_flage)
                {
                    G_Err_Func_Err_Class err = new G_Err_Func_Err_Class();
                    err.Err_No = 101;
                    err.Err_Messege = this.FindResource("出力項目が設定されていません。").ToString();
                    g_Err_Program.Err[2].err.Add(err);
                    g_Err_Program.Err[2].Set_Err_Message_Ene(true);
                    messageListIndex.Add(11);
                }

            }


            return messageListIndex;
        }




#endregion


        #region // 監視row1 Button
        /// <summary>
        /// 監視ボタンを押下時の処理
        /// </summary>
        private async void monitor_btn_Click(object sender, RoutedEventArgs e)
        {
            // bRet becomes true only once the monitor window has been opened. The finally block
            // uses it to keep the main window disabled while the monitor is showing.
            int i; bool bRet = false;
            this.IsEnabled = false;
            try
            {
                //USB-Device確認
                usbAble = false;
                if (!usbAble)
                {
                    // The device is opened only to test that it is present, and the handle is
                    // closed again straight away. ReadtoNext opens it again when it needs it.
                    if (!Common.ctrlUsbDevice.Ready_USB(Common.main.Handle))
                    {
                        usbAble = false;
                        // If the user cancelled the monitor while the USB check failed, the whole
                        // main window closes.
                        if (Common.MonitorCancel)
                        {
                            Common.MonitorCancel = false;
                            this.Close();
                        }
                        return;
                    }
                    Common.ctrlUsbDevice.CloseDeviceHandle();
                    usbAble = true;
                }
#region progressbar更新
                m_CommonData.Max = 100;
                // The progress window is shown through the dispatcher from a worker task, and the
                // call is not awaited. Because of this, it may appear after the read has already
                // started.
                _ = Task.Run(() =>
                {
                    ProcessWindowShow(this.FindResource("読込み中...").ToString());
                });

                #region read記憶ｂ
                // The read runs on a worker task so the UI thread can keep drawing the progress
                // window. The device calls inside it go back to the dispatcher.
                var bRet1 = await Task.Run(() => ReadtoNext());
#endregion
                if (bRet1)
                {
                    bRet1 = false;
                    //データの比較
                    if (!DataCompare(1))
                    {
                        // Invoke blocks until the dialog closes, so bRet1 is already set when the
                        // test below reads it.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            if (MessageBox_Ex_Window(1, 1, this.FindResource("PCの設定とコントローラの設定が異なります。モニタ画面を開きますか？").ToString()))
                            {
                                bRet1 = true;
                            }
                        }));
                    }
                    else
                    {
                        bRet1 = true;
                    }
                    if (bRet1)
                    {

                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            MonitorWindow monitorWin = new MonitorWindow();
                            monitorWin.Resources = this.Resources;
                            MonitorWin = monitorWin;
                            if (monitorWin != null)
                            {
                                // The main window stays disabled while the monitor is open. The
                                // finally block does not re-enable it, because bRet is true.
                                this.IsEnabled = false;
                                monitorWin.Show();
                            }
                        }));

                        bRet = true;
                    }
                }
                    #endregion

#region バーコードリストで選択時ファンクションリストから遷移してきた場合の戻る処理を無効にする
                    // This reset runs whether or not the monitor opened.
                    for (i = 0; i < Common.Bar_NUM; i++)
                    {
                        Common.viewItems_barcode_lst[i].Func_barcode_lst_Row = true;
                    }
#endregion

                    #region FuntionPanelの更新
                    // Clears the function panel's current sub-control and resets the selected
                    // function item to 0,0, so the tree redraws from a known state.
                    if (FunctionPanel.Children.Count != 0)
                    {
                        Main_Function CF_section = (Main_Function)FunctionPanel.Children[0];
                        if (CF_section.pnl_UserControl_Chenge.Children.Count != 0)
                        {
                            CF_section.pnl_UserControl_Chenge.Children.RemoveAt(0);
                        }
                        CF_section.Disp_Tree_Chenge();
                        Common.g_Func_SelectItem[0] = 0;
                        Common.g_Func_SelectItem[1] = 0;
                    }
                    #endregion

                }
            catch (Exception er)
                {
                    Console.WriteLine(er.Message);
                }
                finally
                {
                    // The window is re-enabled only on failure or when the user declines. On
                    // success the monitor window is the active one.
                    if(bRet==false)
                    {
                       this.IsEnabled = true;
                    }
                    System.GC.Collect();
                }

            }

        /// <summary>
        /// ProgressBarがついた子Windowを表示する処理
        /// </summary>
        /// <param name="txt"></param>
        public async void ProcessWindowShow(string txt)
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // Stored in a shared static field so that StopRUN, StartRUN and ReadtoNext can
                    // close it when they finish.
                    Common.windowPrg = new WindowPrg(txt);
                    Common.windowPrg.DataContext = this.DataContext;
                    Common.windowPrg.Owner = this;
                    Common.windowPrg.Show();
                }));
                
            }
            #endregion

            #region **** バックグラウンド処理
            public async Task<bool> StopRUN()
            {
                bool bRet = true;
                int nNum = 0;
                try
                {
                    usbAble = false;
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {

                        // The result of Ready_USB is overwritten right after. bRet and usbAble
                        // both end up true whatever the check returned, so the stop command is
                        // sent anyway.
                        if (!Common.ctrlUsbDevice.Ready_USB(Common.main.Handle))
                        {
                            bRet = false;
                            usbAble = false;
                        }
                        else
                        {
                            usbAble = true;
                        }
                        bRet = true;
                        usbAble = true;
                        #region  Stopコマンド送信処理
                        Stopwatch sw = new Stopwatch();
                        // ForceOutput_0RS(true) forces the outputs off. After that, the loop polls
                        // IsRun until the controller reports state 0 or 2, an IsRun call fails, or
                        // 3000 ms pass.
                        if (Common.ctrlUsbDevice.ForceOutput_0RS(true))
                        {
                            sw.Start();
                            // This loop runs inside Dispatcher.Invoke, so the UI thread is blocked
                            // for up to about 3 seconds while it polls.
                            while (true)
                            {
                                bool bRun = false;
                                if (!Common.ctrlUsbDevice.IsRun(out bRun, out nNum))
                                {
                                    bRet = false;
                                    break;
                                }

                                if (nNum == 2)
                                {
                                    break;
                                }

                                if (nNum == 0)
                                {
                                    break;
                                }

                                if (sw.ElapsedMilliseconds > 3000)
                                {
                                    MessageBox_Ex_Window(1, 2, this.FindResource("強制OFFに失敗しました。").ToString());
                                    bRet = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            bRet = false;
                        }
#endregion
                    }));
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message);
                    bRet = false;
                }
                finally
                {
                    // The handle is closed only if usbAble was set, and the progress window is
                    // closed whether the command succeeded or not.
                    if (usbAble)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            Common.ctrlUsbDevice.CloseDeviceHandle();
                        }));
                        usbAble = false;
                    }

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (Common.windowPrg != null)
                        {
                            Common.windowPrg.Close();
                            m_CommonData.Stop = false;
                        }
                    }));

                }
                return bRet;
            }

            public async Task<bool> StartRUN()
            {
                bool bRet = true;
                try
                {
                    usbAble = false;
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {

                        if (!Common.ctrlUsbDevice.Ready_USB(Common.main.Handle))
                        {
                            bRet = false;
                            usbAble = false;
                        }
                        else
                        {
                            usbAble = true;
                        }
                        bRet = true;
                        usbAble = true;
#region  Startコマンド送信処理
                        // ForceOutput_0RS(false) turns forced output off again. This method does
                        // not wait for the controller to confirm the change.
                        if(!Common.ctrlUsbDevice.ForceOutput_0RS(false))
                        {
                            bRet = false;
                            // This return leaves only the dispatcher lambda. The finally block
                            // still closes the handle and the progress window.
                            return;
                        }
#endregion
                    }));
                }
                catch (Exception er)
                {
                    MessageBox.Show(er.Message);
                    bRet = false;
                }
                finally
                {
                    if (usbAble)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            Common.ctrlUsbDevice.CloseDeviceHandle();
                        }));
                        usbAble = false;
                    }

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (Common.windowPrg != null)
                        {
                            Common.windowPrg.Close();
                            m_CommonData.Stop = false;
                        }
                    }));

                }
                return bRet;
            }
            #endregion

            /// <summary>
            /// 記憶媒体（プログラム部、ロジック、ログ、パラメータ）から読込みを行います。
            /// 読込み完了後に次項目へ遷移します。
            /// </summary>
            /// <returns></returns>
            public async Task<bool> ReadtoNext()
            {
                usbAble = false;
                bool ret = true;
                bool _ret = true;
                // The user's five area checkboxes are saved here, because all five are forced on
                // for this read. The finally block restores them.
                bool C1 = _class.WinComu_cbox1_Check;
                bool C2 = _class.WinComu_cbox2_Check;
                bool C3 = _class.WinComu_cbox3_Check;
                bool C4 = _class.WinComu_cbox4_Check;
                bool C5 = _class.WinComu_cbox5_Check;

                try
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        //CPU 選択コマンド送信処理  USBカーソル処理
                        if (!Common.ctrlUsbDevice.Ready_USB(Handle))
                        {
                            m_CommonData.StatusBarMsg = this.FindResource("通信に失敗しました。").ToString();
                            _ret = false;
                            return;
                        }
                        // If Send0RV_Main or Read_0RD fails, the handle is closed, but execution
                        // goes on to the next step and closes the handle again at the end. _ret
                        // still records the failure.
                        if (!Send0RV_Main(1))
                        {

                            m_CommonData.StatusBarMsg = this.FindResource("書込みに失敗しました。").ToString();
                            Common.ctrlUsbDevice.CloseDeviceHandle();
                            _ret = false;
                        }
                        if (!Common.ctrlUsbDevice.Read_0RD())
                        {

                            m_CommonData.StatusBarMsg = this.FindResource("書込みに失敗しました。").ToString();
                            Common.ctrlUsbDevice.CloseDeviceHandle();
                            _ret = false;
                        }
                        // Clears the status bar even after a failure, so the failure message just
                        // set above does not stay visible.
                        m_CommonData.StatusBarMsg = "";

                        Common.ctrlUsbDevice.CloseDeviceHandle();
                    }));

                    // Stops before any area is read if device selection failed. The finally block
                    // still restores the checkboxes and re-enables the window.
                    if (!_ret)
                    {
                        ret = _ret;
                        return ret;
                    }


                    // All five areas are forced on, so the comparison for the monitor works on a
                    // full read-back whatever the user had ticked.
                    _class.WinComu_cbox1_Check = true;
                    _class.WinComu_cbox2_Check = true;
                    _class.WinComu_cbox3_Check = true;
                    _class.WinComu_cbox4_Check = true;
                    _class.WinComu_cbox5_Check = true;



                    //
                    #region //プログレスバー表示ON
                    m_CommonData.Progress = 0;
                    m_CommonData.Cancel = false;
                    m_CommonData.UnitEnd = 0;
                    m_CommonData.UnitMax = 0;
                    m_CommonData.Per = Visibility.Visible;
                    m_CommonData.Button = Visibility.Collapsed;
                    #endregion

                    // cnt is always 5 here, so each unit gets (int)(1/5*100) = 20 percent of the
                    // bar.
                    int cnt = 0;
                    if (_class.WinComu_cbox1_Check) cnt++;
                    if (_class.WinComu_cbox2_Check) cnt++;
                    if (_class.WinComu_cbox3_Check) cnt++;
                    if (_class.WinComu_cbox4_Check) cnt++;
                    if (_class.WinComu_cbox5_Check) cnt++;


                    // Area 1 runs two reads, each counted as a full unit. With cnt = 5 and four
                    // read branches, UnitEnd reaches 100 only after five units (Read, Read_Pro,
                    // MEMO, Log, PARA). Area 3 is counted in cnt but is not read.
                    if (_class.WinComu_cbox1_Check)
                    {
                        m_CommonData.UnitMax = (int)((double)(1 / (double)cnt) * 100);
                        // Read_Pro runs only when Read succeeded, and both results decide whether
                        // the later areas run.
                        ret = Read();
                        m_CommonData.UnitEnd = m_CommonData.UnitEnd + m_CommonData.UnitMax;

                        m_CommonData.UnitMax = (int)((double)(1 / (double)cnt) * 100);
                        ret = ret && Read_Pro();
                        m_CommonData.UnitEnd = m_CommonData.UnitEnd + m_CommonData.UnitMax;
                    }

                    // A single & is used, so ret is checked without short-circuit. Each later area
                    // is skipped once an earlier read has failed.
                    if (_class.WinComu_cbox2_Check & ret)
                    {
                        m_CommonData.UnitMax = (int)((double)(1 / (double)cnt) * 100);
                        ret = Read_Pro_MEMO();
                        m_CommonData.UnitEnd = m_CommonData.UnitEnd + m_CommonData.UnitMax;
                    }

                    if (_class.WinComu_cbox4_Check & ret)
                    {
                        m_CommonData.UnitMax = (int)((double)(1 / (double)cnt) * 100);
                        ret = Read_Log();
                        m_CommonData.UnitEnd = m_CommonData.UnitEnd + m_CommonData.UnitMax;
                    }

                   if (_class.WinComu_cbox5_Check & ret)
                   {
                        m_CommonData.UnitMax = (int)((double)(1 / (double)cnt) * 100);
                        ret = Read_Pro_PARA();
                        m_CommonData.UnitEnd = m_CommonData.UnitEnd + m_CommonData.UnitMax;
                    }


                    // The bar is set to full even when a read failed, because ret is not checked
                    // here.
                    m_CommonData.Progress = 100;

                }
                catch (Exception er)
                {
                    MessageBox_Ex_Window(1, 0, er.Message);
                    ret = false;
                }
                finally
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (Common.windowPrg != null)
                        {
                            Common.windowPrg.Close();
                            m_CommonData.Stop = false;
                        }

                        // Restores the checkboxes saved on entry, so forcing them on for this read
                        // does not change the user's own selection.
                        _class.WinComu_cbox1_Check = C1;
                        _class.WinComu_cbox2_Check = C2;
                        _class.WinComu_cbox3_Check = C3;
                        _class.WinComu_cbox4_Check = C4;
                        _class.WinComu_cbox5_Check = C5;

                        //
                        this.IsEnabled = true;


#region バーコードリストで選択時ファンクションリストから遷移してきた場合の戻る処理を無効にする
                        for (int i = 0; i < Common.Bar_NUM; i++)
                        {
                            Common.viewItems_barcode_lst[i].Func_barcode_lst_Row = true;
                        }
#endregion

                    }));


                }
                return ret;

        }
    }
}
