/*
 * Reads data from a controller over USB when the read button is clicked, and compares program
 * items field by field. The click handler clears row highlights and shows a selection dialog, then
 * prepares the USB device, runs the 0RV and 0RD exchanges and closes the handle. It then shows a
 * progress window and starts a background task that runs each checked read step in turn.
 * Afterwards the read data is compared with what is displayed, and the user can choose to replace
 * it. The comparison helpers are static and share no state.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.IO.Ports;
using System.Runtime.Remoting.Contexts;
using System.Media;
using System.Windows.Interop;
using Microsoft.Win32;


namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>

    public partial class MainWindow : Window
    {
        private void ButtonRead_Click(object sender, RoutedEventArgs e)
        {
            // A fresh comparison container is made on every click; the final colour-clearing loop
            // indexes into it.
            m_Comp_CommonData = new CommonData();
            SiOXPC.Focus();
            // The dialog's button caption is set on the shared _class before the dialog is built
            // from it.
            _class.WinComu_btn1_Text = this.FindResource("読込み").ToString();

            WinComu_Select win2 = new WinComu_Select(_class);
            win2.Resources = this.Resources;
            win2.Owner = Window.GetWindow(this);
            Err_Message_Clear();

            //一旦、色クリア
            for (int i = 0; i < (Common.OUT_NUM + Common.FLG_NUM); i++)
            {
                ProgramData selectedItem = new ProgramData();
                // Indices below the output count pick output rows, and the rest pick flag rows at
                // an offset. For example, with 10 output rows, i = 12 selects programFlgData[2].
                if (i < m_CommonData.programOutData.Count())
                {
                    selectedItem = m_CommonData.programOutData[i];
                }
                else
                {
                    selectedItem = m_CommonData.programFlgData[i - m_CommonData.programOutData.Count()];
                }
                selectedItem.SelColorClear();
            }
            m_CommonData.logOutProgram.SelColorClear();

            // ShowDialog blocks until the dialog closes. If Strat is false, the handler returns
            // before any device access or state reset.
            win2.ShowDialog();

            if (!win2.Strat)
            {
                //スタート
                return;
            }

            //正常終了判定
            bool bRet = true;

            //共通データ初期化
            m_CommonData.Stop = false;
            // Progress counters and flags are reset before any device work. Per becomes visible
            // and Button collapses, so the progress display replaces the buttons.
            m_CommonData.Progress = 0;
            m_CommonData.Cancel = false;
            m_CommonData.UnitEnd = 0;
            m_CommonData.UnitMax = 0;
            m_CommonData.Per = Visibility.Visible;
            m_CommonData.Button = Visibility.Collapsed;
            usbAble = false;

            //読込み準備
            if (!Common.ctrlUsbDevice.Ready_USB(this.Handle))
            {
                // If Ready_USB fails, the handler returns without calling CloseDeviceHandle.
                m_CommonData.StatusBarMsg = this.FindResource("読込みに失敗しました。").ToString();
                return;
            }
            if (!Send0RV_Main(0))
            {
                // On a failed 0RV or 0RD exchange, the handle is closed before returning, so the
                // click ends with no open device.
                bRet = false;
                m_CommonData.StatusBarMsg = this.FindResource("読込みに失敗しました。").ToString();
                Common.ctrlUsbDevice.CloseDeviceHandle();
                return;
            }
            //0RD
            if (!Common.ctrlUsbDevice.Read_0RD())
            {
                bRet = false;
                m_CommonData.StatusBarMsg = this.FindResource("読込みに失敗しました。").ToString();
                Common.ctrlUsbDevice.CloseDeviceHandle();
                return;
            }

            m_CommonData.StatusBarMsg = "";
            // The handle is closed once the preliminary exchanges have succeeded and before the
            // read task starts.
            Common.ctrlUsbDevice.CloseDeviceHandle();

            //dllの時、読込み中...ウィンドウを出す
            WindowPrg winPrg = null;
            // This Invoke is made from the UI thread, so it runs synchronously and winPrg is set
            // before the task below captures it. The main window stays disabled until the task
            // re-enables it.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                m_CommonData.Progress = 0;
                winPrg = new WindowPrg(this.FindResource("読込み中...").ToString());
                winPrg.DataContext = this.DataContext;
                winPrg.Owner = this;
                winPrg.Show();

                this.IsEnabled = false;

                m_CommonData.Max = 100;

            }));

            // nAll counts the progress units: checkbox 1 counts twice because it drives both Read
            // and Read_Pro. If no box is checked, nAll stays 0, but then no step computes UnitMax.
            int nAll = 0;
            if (_class.WinComu_cbox1_Check) { nAll++; nAll++; }//Xml2行分
            if (_class.WinComu_cbox2_Check) { nAll++; }
            if (_class.WinComu_cbox4_Check) { nAll++; }
            if (_class.WinComu_cbox5_Check) { nAll++; }

            // The task is created here and started at the end of the handler. The click returns at
            // once while reading continues off the UI thread, which is why every UI change inside
            // goes through the Dispatcher.
            Task taskWrite = new Task(new Action(() =>
            {

                //読出し
                if (_class.WinComu_cbox1_Check)
                {
                    // Each step is given an equal share of 100. With all four boxes checked, nAll
                    // is 5, so each share is 20 and UnitEnd reaches 100. With boxes 1 and 2
                    // checked, nAll is 3, each share truncates to 33, and UnitEnd ends at 99.
                    m_CommonData.UnitMax = (int)((1d / nAll) * 100);
                    bRet = Read();
                    m_CommonData.UnitEnd += m_CommonData.UnitMax;

                    m_CommonData.UnitMax = (int)((1d / nAll) * 100);
                    // Read_Pro runs only if Read() succeeded, and both must succeed for the
                    // later steps to run.
                    bRet = bRet && Read_Pro();
                    m_CommonData.UnitEnd += m_CommonData.UnitMax;

                }
                // Each later step runs only while bRet is still true, so the first failure skips
                // every remaining step.
                if (_class.WinComu_cbox2_Check & bRet)
                {
                    m_CommonData.UnitMax = (int)((1d / nAll) * 100);
                    //0PROM MEMO
                    bRet = Read_Pro_MEMO();
                    m_CommonData.UnitEnd += m_CommonData.UnitMax;

                }

                if (_class.WinComu_cbox4_Check & bRet)
                {
                    m_CommonData.UnitMax = (int)((1d / nAll) * 100);
                    //0LOG
                    bRet = Read_Log();
                    m_CommonData.UnitEnd += m_CommonData.UnitMax;
                }

                if (_class.WinComu_cbox5_Check & bRet)
                {
                    m_CommonData.UnitMax = (int)((1d / nAll) * 100);
                    //0PARA
                    bRet = Read_Pro_PARA();
                    m_CommonData.UnitEnd += m_CommonData.UnitMax;
                }

                //dllの時、読込み中...ウィンドウを閉じる
                m_CommonData.Progress = 100;
                // Progress is set to 100 before the progress window is closed on the UI thread.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {

                    if (winPrg != null) { winPrg.Close(); }
                    m_CommonData.Stop = false;

                    DebugTxtDisplay();

                }));


                //表示データ比較
                if (bRet)
                {
                    // When DataCompare(1) returns true, the data matches and nothing is
                    // redisplayed; only a mismatch asks the user.
                    if (!DataCompare(1))
                    {
                        bool Disp = true;
                        // The question is asked synchronously on the UI thread, and its answer is
                        // passed back through the captured Disp.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            if (!MessageBox_Ex_Window(1, 0, this.FindResource("表示されているデータと異なります。よろしいですか？").ToString()))
                            {
                                Disp = false;
                            }
                        }));
                        try
                        {
                            if (Disp)
                            {
                                //データ表示
                                Common.UndoFlg = false;
                                // UndoFlg is false while the read data is displayed and is set
                                // back to true afterwards. The new state is then stored for undo
                                // and redo.
                                ReadDisplay(1);
                                Common.UndoFlg = true;

                                //Undo,Redo データ格納
                                undo_redo_setting();
                            }
                            else
                            {
                                // If the user declines, the window is re-enabled and the task
                                // returns early. This skips FileName_Changed, the completion
                                // message and the final colour clearing.
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    this.IsEnabled = true;
                                }));
                                m_CommonData.StatusBarMsg = "";
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }

                // This final UI pass runs after a successful read, after a failed one, and after
                // the user accepts the redisplay.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {

                    FileName_Changed(1);

                    if (!bRet)
                    {
                        m_CommonData.StatusBarMsg = this.FindResource("読出しに失敗しました。").ToString();
                    }
                    else
                    {
                        m_CommonData.StatusBarMsg = this.FindResource("読出しが完了しました。").ToString();
                    }

                    this.IsEnabled = true;

                    //一旦、色クリア
                    for (int i = 0; i < (Common.OUT_NUM + Common.FLG_NUM); i++)
                    {
                        ProgramData selectedItem = new ProgramData();
                        ProgramData selectedItem2 = new ProgramData();
                        // Unlike the earlier loop, this one splits rows at Common.OUT_NUM rather
                        // than at the count of programOutData.
                        if (i < Common.OUT_NUM)
                        {
                            selectedItem = m_CommonData.programOutData[i];
                            selectedItem2 = m_Comp_CommonData.programOutData[i];
                        }
                        else
                        {
                            selectedItem = m_CommonData.programFlgData[i - Common.OUT_NUM];
                            selectedItem2 = m_Comp_CommonData.programFlgData[i - Common.OUT_NUM];
                        }
                        selectedItem.SelColorClear();
                    }

                }));

            }));


            taskWrite.Start();
        }
        /// <summary>
        /// Clears the error panel and collapses both error rows to zero star height.
        /// </summary>
        public void Err_List_Clear()
        {
            err_pnl.Children.Clear();
            m_CommonData.Set_err_for1(false);
            // The current height is kept in lastRowHeight before the row is collapsed and the
            // value is lost.
            lastRowHeight = Err_RowDefinition.Height;
            Err_RowDefinition.Height = new GridLength(0, GridUnitType.Star);
            Err_RowDefinition2.Height = new GridLength(0, GridUnitType.Star);
        }
        /// <summary>
        /// Returns true only if the type, ID and payload of both items all match. The payload
        /// comparison is chosen by the runtime type name of nData.
        /// </summary>
        static bool DataCompare_Program_One(SelectedItem selectedItem1, SelectedItem selectedItem2)
        {
            bool bRet = true;

            // A type or ID mismatch records false, but the payload comparison still runs.
            if (selectedItem1.nType != selectedItem2.nType) { bRet = false; }
            else
            {
                if (selectedItem1.nID != selectedItem2.nID) { bRet = false; }
            }


            // If the payload type names differ, the result is false. Payloads whose equal type
            // names are not one of the three handled below add no further check.
            if (selectedItem1.nData.GetType().Name == selectedItem2.nData.GetType().Name)
            {
                if (selectedItem1.nData.GetType().Name == "Int32")
                {
                    // Object.Equals compares the boxed Int32 values by value.
                    if (!Object.Equals(selectedItem1.nData, selectedItem2.nData))
                    {
                        bRet = false;
                    }
                }
                else if (selectedItem1.nData.GetType().Name == "ValueData")
                {
                    // With type 15, nData is compared as BarcodeData (ValueData derives from it).
                    if (selectedItem1.nType == 15)
                    {
                        //停電時の設定のみBarcode
                        if (((BarcodeData)selectedItem1.nData).StrName != ((BarcodeData)selectedItem2.nData).StrName) { bRet = false; }
                        // For type 15, Symbol, StrName and both operands are compared, but Not and
                        // Symbol2 are not.
                        if (((BarcodeData)selectedItem1.nData).Symbol != ((BarcodeData)selectedItem2.nData).Symbol) { bRet = false; }
                        if (!DataCompare_ValueData_DirectOrHensu((((BarcodeData)selectedItem1.nData).Value1), (((BarcodeData)selectedItem2.nData).Value1))) { bRet = false; }
                        if (!DataCompare_ValueData_DirectOrHensu((((BarcodeData)selectedItem1.nData).Value2), (((BarcodeData)selectedItem2.nData).Value2))) { bRet = false; }
                    }
                    else
                    {
                        // For other types, both symbols, both operands and the Not flag are
                        // compared as well as the name.
                        if (((ValueData)selectedItem1.nData).StrName != ((ValueData)selectedItem2.nData).StrName) { bRet = false; }
                        if (((ValueData)selectedItem1.nData).Symbol1 != ((ValueData)selectedItem2.nData).Symbol1) { bRet = false; }
                        if (((ValueData)selectedItem1.nData).Symbol2 != ((ValueData)selectedItem2.nData).Symbol2) { bRet = false; }
                        if (!DataCompare_ValueData_DirectOrHensu((((ValueData)selectedItem1.nData).Value1), (((ValueData)selectedItem2.nData).Value1))) { bRet = false; }
                        if (!DataCompare_ValueData_DirectOrHensu((((ValueData)selectedItem1.nData).Value2), (((ValueData)selectedItem2.nData).Value2))) { bRet = false; }
                        if (((ValueData)selectedItem1.nData).Not != ((ValueData)selectedItem2.nData).Not) { bRet = false; }
                    }

                }
                else if (selectedItem1.nData.GetType().Name == "ValueData_DirectOrHensu")
                {
                    // A bare operand payload is compared with the operand rule below.
                    if (!DataCompare_ValueData_DirectOrHensu(((ValueData_DirectOrHensu)selectedItem1.nData), (((ValueData_DirectOrHensu)selectedItem2.nData)))) { bRet = false; }
                }
            }
            else
            {
                bRet = false;
            }

            return bRet;
        }
        /// <summary>
        /// The branch is chosen by the first argument's Type alone. If the Types differ, both
        /// branches return false at their first check, so argument order does not change the
        /// result.
        /// </summary>
        static bool DataCompare_ValueData_DirectOrHensu(ValueData_DirectOrHensu valueData_DirectOrHensu1, ValueData_DirectOrHensu valueData_DirectOrHensu2)
        {
            bool bRet = true;

            if (valueData_DirectOrHensu1.Type == 0)//定数
            {

                // Constants compare Type, Id, Plus and Value in order and stop at the first
                // difference. For example, two constants whose only difference is Value give false
                // at the last check.
                if (valueData_DirectOrHensu1.Type != valueData_DirectOrHensu2.Type) { bRet = false; }
                else if (valueData_DirectOrHensu1.Id != valueData_DirectOrHensu2.Id) { bRet = false; }
                else if (valueData_DirectOrHensu1.Plus != valueData_DirectOrHensu2.Plus) { bRet = false; }
                else if (valueData_DirectOrHensu1.Value != valueData_DirectOrHensu2.Value) { bRet = false; }

            }
            else//変数
            {
                // Variables compare only Type and Id, so differences in Plus or Value are ignored.
                if (valueData_DirectOrHensu1.Type != valueData_DirectOrHensu2.Type) { bRet = false; }
                else if (valueData_DirectOrHensu1.Id != valueData_DirectOrHensu2.Id) { bRet = false; }
            }

            return bRet;
        }
    }
}
