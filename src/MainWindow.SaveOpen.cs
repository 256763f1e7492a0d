/*
 * Runs the main window's file and device commands: test-write menu entries, a stepwise USB
 * auto-scan, tab switching, saving and opening a project file, and title text. Test entries set
 * test_num and tint btn_write only while Write_Pro runs. Scan steps go through Scan_Thread2 on the
 * UI thread and share _usbAble, which records whether a device handle is open and must be closed.
 * Saving validates free-input entries, collects control values, asks for a file name, writes, then
 * updates the title and clears selection colours. Opening suspends undo recording and forces the
 * five WinComu checkbox flags on while the file loads, then restores them in a finally block.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;

//ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : s ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ
using System.Windows.Threading;
//ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : e ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ


namespace WelvaVia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region テスト処理
        private void MenuItem_Click_Test_W_Barcode(object sender, RoutedEventArgs e)
        {
            // test_num is 6 only for the duration of Write_Pro and is set back to 0 afterwards, so
            // later writes run with 0; btn_write stays LightCoral meanwhile and is then returned
            // to gray (221,221,221).
            test_num = 6;
            btn_write.Background = Brushes.LightCoral;
            Write_Pro();
            btn_write.Background = new SolidColorBrush(Color.FromArgb(255, 221, 221, 221));
            test_num = 0;
        }

        private void MenuItem_Click_Test_W_Para(object sender, RoutedEventArgs e)
        {
            // Same pattern as the barcode test, with test_num 7 during Write_Pro.
            test_num = 7;
            btn_write.Background = Brushes.LightCoral;
            Write_Pro();
            btn_write.Background = new SolidColorBrush(Color.FromArgb(255, 221, 221, 221));
            test_num = 0;
        }

        private void MenuItem_Click_Test_W_Clock(object sender, RoutedEventArgs e)
        {
            // Same pattern, with test_num 10 during Write_Pro.
            test_num = 10;
            btn_write.Background = Brushes.LightCoral;
            Write_Pro();
            btn_write.Background = new SolidColorBrush(Color.FromArgb(255, 221, 221, 221));
            test_num = 0;
        }

        private void MenuItem_Click_Test_W_MEMO(object sender, RoutedEventArgs e)
        {
            // Same pattern, with test_num 20 during Write_Pro.
            test_num = 20;
            btn_write.Background = Brushes.LightCoral;
            Write_Pro();
            btn_write.Background = new SolidColorBrush(Color.FromArgb(255, 221, 221, 221));
            test_num = 0;
        }
        ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : s ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ
        public void Scan_Thread2(int a)
        {
            // The whole step runs through Dispatcher.Invoke, so it can be called from another
            // thread, and the caller blocks until the UI thread finishes it. a selects the step: 1
            // start, 2 poll, 3 cancel, 4 device not found, 5 finished. Any other value does
            // nothing.
            this.Dispatcher.Invoke(new Action(() =>
            {
                switch (a)
                {
                    case 1://Auto Scan 開始
                        //vCommonLib_500
                        Common.chenge.Set_Func_serial_set_lbl7_Text(FindResource("スキャン中").ToString());
                        // Lets the label repaint before Scan_Pro1 opens the device and issues
                        // Read_0DE(0).
                        DoEvents();
                        Scan_Pro1();
                        break;
                    case 2://Auto Scan スキャン中処理
                        // Common.end keeps the poll result. Results of 0 and 2 also clear AS_MODE.
                        // Any other value leaves AS_MODE as it was.
                        Common.end = Scan_Pro2();
                        if (Common.end == 0)
                        {
                            Common.AS_MODE = false;
                            // This return only leaves the dispatched lambda, not the caller of
                            // Scan_Thread2.
                            return;
                        }
                        else if (Common.end == 2)
                        {
                            //キャンセル時は何もしない
                            Common.AS_MODE = false;
                            return;
                        }
                        break;
                    case 3://Auto Scan キャンセル
                        // Sends Read_0DE(2) before closing the handle. Cases 4 and 5 close the
                        // handle without sending it.
                        Scan_Pro4_2();
                        MessageBox_Ex_Window(0, 1, FindResource("スキャンキャンセルしました。").ToString());
                        //vCommonLib_500
                        Common.chenge.Set_Func_serial_set_lbl7_Text(FindResource("オートスキャン").ToString());
                        DoEvents();
                        // Cases 3, 4 and 5 all end with Common.end = 1.
                        Common.end = 1;
                        break;
                    case 4:
                        Scan_Pro4_1();
                        MessageBox_Ex_Window(0, 1, (FindResource("シリアル機器が見つかりませんでした。").ToString()));
                        Common.end = 1;
                        break;
                    case 5:
                        // Reads the scan result and refreshes the function panel before closing
                        // the handle and showing the completion message.
                        Scan_Pro3();
                        Scan_Pro4_1();
                        MessageBox_Ex_Window(0, 0, FindResource("完了しました。").ToString());
                        Common.end = 1;
                        break;
                }
            }));
        }


        public void Scan_Pro1()
        {
            // _usbAble is cleared first, so a failed Ready_USB leaves it false and the close steps
            // skip CloseDeviceHandle. Read_0DE(0) is issued only after the device is ready. Invoke
            // from the UI thread, as when called from Scan_Thread2, runs the lambda directly.
            this.Dispatcher.Invoke(new Action(() =>
            {
                Common.chenge.Set_Func_serial_set_lbl7_Text(FindResource("スキャン中").ToString());
                _usbAble = false;
                if (!Common.ctrlUsbDevice.Ready_USB(Handle))
                {
                    _usbAble = false;
                    return;
                }
                _usbAble = true;
                Common.ctrlUsbDevice.Read_0DE(0);
            }));
        }
        public int Scan_Pro2()
        {
            // No dispatcher wrap here, yet it calls FindResource and updates the label, so callers
            // must already be on the UI thread, as Scan_Thread2 case 2 is. A code of 0 also puts
            // the label back to the auto-scan text.
            int int_End_Code = Common.ctrlUsbDevice.Read_0DE(1);
            if (int_End_Code == 0)
            {
                Common.chenge.Set_Func_serial_set_lbl7_Text(FindResource("オートスキャン").ToString());
                DoEvents();
            }

            return int_End_Code;
        }
        public void Scan_Pro3()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                // The panel is refreshed only when Read_0DD returns true. The cast assumes
                // FunctionPanel's first child exists and is a Main_Function.
                if (!Common.ctrlUsbDevice.Read_0DD())
                {
                    return;
                }
                ((UserControls.Main_Function)FunctionPanel.Children[0]).Disp_Chenge();
            }));
        }
        public void Scan_Pro4_1()
        {
            // The handle is closed only if Scan_Pro1 opened it. Clearing _usbAble makes a second
            // call a no-op.
            if (_usbAble)
            {
                Common.ctrlUsbDevice.CloseDeviceHandle();
                _usbAble = false;
            }
        }
        public void Scan_Pro4_2()
        {
            // Read_0DE(2) is sent whether or not a handle is open. Only the close depends on
            // _usbAble.
            Common.ctrlUsbDevice.Read_0DE(2);
            if (_usbAble)
            {
                Common.ctrlUsbDevice.CloseDeviceHandle();
                _usbAble = false;
            }
        }
        #endregion

       

        ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : s ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ
        private void DoEvents()
        {
            // Pushes a nested dispatcher frame that keeps processing queued work. The callback is
            // queued at Background priority, below input and render, so it runs only after
            // higher-priority pending work. When it runs, it sets Continue to false and PushFrame
            // returns.
            DispatcherFrame frame = new DispatcherFrame();
           DispatcherOperationCallback callBack = new DispatcherOperationCallback((obj) =>
           {

               ((DispatcherFrame)obj).Continue = false;
                return null;
           });
           Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, (Delegate)callBack, frame);
            Dispatcher.PushFrame(frame);
           
        }
        private void tab_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Tab index 2 refreshes the function tree when the panel has a child. Index 4 focuses
            // SiOXPC, refreshes the date and starts the timer. Every other index stops the timer,
            // so it runs only while tab 4 is shown.
            var tabControl = (TabControl)sender;
            if (tabControl.SelectedIndex == 2)
            {
                if (FunctionPanel.Children.Count != 0)
                {
                    ((UserControls.Main_Function)FunctionPanel.Children[0]).Disp_Tree_Chenge();
                }
            }
            if (tabControl.SelectedIndex == 4)
            {
                SiOXPC.Focus();
                parametar.nowdate_update();
                timer.Start();
            }
            else
            {
                timer.Stop();
            }
        }
        ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : e ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ

        #region 保存処理

        public void btn_save_Click(object sender, RoutedEventArgs e)
        {
            // Keyboard focus moves to SiOXPC before any values are checked or read.
            SiOXPC.Focus();
            ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : s ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ
            for (int i = 0; i < Common.Free_NUM; i++)
            {
                // Every free-input entry up to Common.Free_NUM must pass Free_Check. The first
                // failure aborts before values are collected or a file dialog appears.
                if (Free_Check(i) == false)
                {
                    MessageBox_Ex_Window(0, 2, (FindResource("自由入力に問題があるため保存に失敗しました。").ToString()));
                    return;
                }
            }
            ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : e ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ

            string strReadFile = "";
            // FileWrite2 does the writing, and FileStreams supplies the save dialog. Both carry
            // the project name as their title.
            FileWrite2 write = new FileWrite2();
            write.MainWindowEdit = this;
            write.TitleEdit = m_CommonData.etherData.ProjectName;

            FileStreams stream = new FileStreams();//Local_Lib_010升
            stream.TitleEdit = m_CommonData.etherData.ProjectName;
            //コントロールの値を取得
            write.SaveDataGet();
            // Control values are gathered before the dialog opens. The chosen name becomes
            // FileNameEdit, and SavePosData returns the name actually used through the same
            // variable.
            strReadFile = stream.FileNameSelectSave_txt();

            write.FileNameEdit = strReadFile;

            // On success, the title comes from the name returned by SavePosData, via g_FileName
            // and FileName_Changed(0).
            if (write.SavePosData(out strReadFile))
            {
                Err_Message_Clear();//vProgrammerLib_010
                m_CommonData.StatusBarMsg = FindResource("保存を完了しました。").ToString();
                Common.g_FileName = Path.GetFileName(strReadFile);
                FileName_Changed(0);//vProgrammerLib_170
                                    ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : s ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ
                for (int i = 0; i < Common.OUT_NUM + Common.FLG_NUM; i++)
                {
                    // The index covers output rows then flag rows. For example, with OUT_NUM 8, i
                    // = 8 maps to programFlgData[0]. Each row's selection colour is cleared after
                    // a successful save.
                    ProgramData chk = new ProgramData();
                    ProgramData chkCompare = new ProgramData();
                    if (i < Common.OUT_NUM)
                    {
                        chk = m_CommonData.programOutData[i];
                        chkCompare = m_Comp_CommonData.programOutData[i];
                    }
                    else
                    {
                        chk = m_CommonData.programFlgData[i - Common.OUT_NUM];
                        chkCompare = m_Comp_CommonData.programFlgData[i - Common.OUT_NUM];
                    }
                       chk.SelColorClear();
                }
                ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : e ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ

            }
            else
            {
                MessageBox_Ex_Window(0, 1, (FindResource("保存を中止しました。").ToString()));//vProgrammerLib_160
            }
            // A collection is forced whether the save succeeded or was stopped.
            GC.Collect();
        }
        #endregion


        #region プログラム情報

        /// <summary>
        /// バージョン取得処理
        /// </summary>
        /// <returns></returns>
        public static string VersionSet_title()
        {

            return Convert.ToInt32(Assembly.GetExecutingAssembly().GetName().Version.Major).ToString() +
                "." + Convert.ToInt32(Assembly.GetExecutingAssembly().GetName().Version.Minor).ToString("D2") +
                "." + Convert.ToInt32(Assembly.GetExecutingAssembly().GetName().Version.Build).ToString() +
                "." + Convert.ToInt32(Assembly.GetExecutingAssembly().GetName().Version.Revision).ToString("D2");
        }


        /// <summary>
        /// ファイルを読み込み時にタイトルに反映する処理 vProgrammerLib_170
        /// </summary>
        /// <param name="nReadof"></param>
        public void FileName_Changed(int nReadof)
        {
            // Mode 1 shows the project name and leaves the title unchanged when that name is
            // empty. Mode 0 shows g_FileName, or falls back to D_TITLE when it is empty. Mode 2
            // always resets. Named titles are set on m_CommonData.main, and resets on this
            // window's Title. Other modes do nothing.
            switch (nReadof)
            {

                case 1://SIOXPC取得
                    if (m_CommonData.etherData.ProjectName != "")
                        m_CommonData.main.Title = Common.D_TITLE + "  [" + m_CommonData.etherData.ProjectName + "]";
                  break;
                case 0://ファイルを開く
                    if (Common.g_FileName != "")
                        m_CommonData.main.Title = Common.D_TITLE + "  [" + Common.g_FileName + "]";
                    else
                    {
                        Title = Common.D_TITLE;
                    }

                    break;
                case 2:
                    Title = Common.D_TITLE;
                    break;

            }
        }
        #endregion

        #region 読込処理
        /// <summary>
        /// 読み込み処理呼び出し
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btn_open_Click(object sender, RoutedEventArgs e)
        {
            SiOXPC.Focus();
            string strReadFile = "";
            StreamReader sr = null;
            bool result = true;
            // The five checkbox flags are saved here, forced true for the load, and restored in
            // the finally block on every exit path.
            bool bComu1Chk = _class.WinComu_cbox1_Check;
            bool bComu2Chk = _class.WinComu_cbox2_Check;
            bool bComu3Chk = _class.WinComu_cbox3_Check;
            bool bComu4Chk = _class.WinComu_cbox4_Check;
            bool bComu5Chk = _class.WinComu_cbox5_Check;
            _class.WinComu_cbox1_Check = true;
            _class.WinComu_cbox2_Check = true;
            _class.WinComu_cbox3_Check = true;
            _class.WinComu_cbox4_Check = true;
            _class.WinComu_cbox5_Check = true;
            Err_Message_Clear();//vProgrammerLib_010
            Err_Message_Clear();//vProgrammerLib_010


            ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : s ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ
            for (int i = 0; i < Common.OUT_NUM + Common.FLG_NUM; i++)
            {
                // Uses the same output-then-flag index mapping as the save loop. Each row's
                // selection colour is cleared before loading, and logOutProgram is cleared below.
                ProgramData chk = new ProgramData();
                ProgramData chkCompare = new ProgramData();
                if (i < Common.OUT_NUM)
                {
                    chk = m_CommonData.programOutData[i];
                    chkCompare = m_Comp_CommonData.programOutData[i];
                }
                else
                {
                    chk = m_CommonData.programFlgData[i - Common.OUT_NUM];
                    chkCompare = m_Comp_CommonData.programFlgData[i - Common.OUT_NUM];
                }

                chk.SelColorClear();
            }
            m_CommonData.logOutProgram.SelColorClear();
            // Undo recording is suspended while the file loads and re-enabled in the finally
            // block; a snapshot is taken only when loading succeeds.
            Common.UndoFlg = false;
            ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : e ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ
            try
            {
                // Shows the open dialog. The result is false when no name is chosen or no reader
                // could be made, and the finally block then reports nothing.
                result = ReadProjectFile_PROGRAM(out strReadFile, out sr);       // ファイル読込み   vProgrammerLib_180

                if ((result) && (null != sr))
                {
                    // On a parse failure, the return still runs the finally block. result is false
                    // there, so the failure status text is not overwritten.
                    result = ReadFileTwin(sr, strReadFile, 1, 1);   // コントロールへ表示   vProgrammerLib_180
                    if (false == result)
                    {
                        MessageBox_Ex_Window(0, 2, (FindResource("読込みエラーが発生しました。").ToString()));
                        m_CommonData.StatusBarMsg = (FindResource("読込みに失敗しました。").ToString());
                        return;
                    }

                    bool Disp = true;
                    // A false result means the loaded data differs from what is displayed, so the
                    // user is asked first. When it matches, no prompt appears and the flow goes to
                    // the finally block with result true.
                    if (false == DataCompare(0))                   // 表示エリアの更新チェック         vProgrammerLib_310
                    {
                        // The prompt runs through the application dispatcher. Its answer is passed
                        // out through Disp.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            if (false == MessageBox_Ex_Window(1, 0, (FindResource("表示されているデータと異なります。よろしいですか？").ToString())))
                            {
                                Disp = false;
                            }
                        }));
                        try
                        {
                            if (Disp)
                            {
                                ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : s ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ
                                Common.UndoFlg = false;
                                // ReadDisplay runs with undo recording off. Undo is then
                                // re-enabled and undo_redo_setting is called, and the finally
                                // block calls it again.
                                ReadDisplay(0);
                                Common.g_FileName = Path.GetFileName(strReadFile);
                                FileName_Changed(0);//vProgrammerLib_170
                                Common.UndoFlg = true;
                                undo_redo_setting();
                                ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : e ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ
                            }
                            else
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    // When the user declines, the window is re-enabled and the
                                    // status text cleared. result is set false, so the finally
                                    // block does not report the read as completed.
                                    IsEnabled = true;           // 自身をIsEnabledに true を返す vProgrammerLib_181
                                }));

                                m_CommonData.StatusBarMsg = "";   // vProgrammerLib_182
                                result = false;
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception while displaying is only shown in a message box. result
                            // stays true, so the finally block still refreshes the panel and
                            // reports the read as completed.
                            MessageBox.Show(ex.Message);
                        }   //vProgrammerLib_170
                    }
                }
            }
            catch (Exception ex)
            {

                // A read exception is only written to the console, and the read counts as failed,
                // so the finally block does not report it as completed.
                Console.WriteLine(ex.Message);													//vProgrammerLib_190
                result = false;

            }
            finally
            {

                if (null != sr)
                {
                    // The reader is closed here on every path, including early returns and
                    // exceptions.
                    sr.Close();                                         //ファイルクローズ		    //vProgrammerLib_190
                }
                _class.WinComu_cbox1_Check = bComu1Chk;
                _class.WinComu_cbox2_Check = bComu2Chk;
                _class.WinComu_cbox3_Check = bComu3Chk;
                _class.WinComu_cbox4_Check = bComu4Chk;
                _class.WinComu_cbox5_Check = bComu5Chk;
                if (result)
                {
                    // After a successful read, the function panel's list, display and tree are
                    // refreshed, but only if the panel has a child.
                    if (FunctionPanel.Children.Count != 0)
                    {
                        UserControls.Main_Function m_f = (UserControls.Main_Function)FunctionPanel.Children[0];
                        m_f.Mulchi_lst_Disp();
                        m_f.Disp_Chenge();
                        m_f.Disp_Tree_Chenge();
                    }
                    GC.Collect();
                    m_CommonData.StatusBarMsg = (FindResource("読込みが完了しました。").ToString());
                    ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : s ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ
                    Common.UndoFlg = true;
                    undo_redo_setting();
                    ////ｷｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ ALDEREL_1030 : e ｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰｰ
                }
                Common.UndoFlg = true;      // also after a cancelled or failed read
            }
        }
 
        /// <summary>
        /// ファイルを開く処理
        /// </summary>
        /// <param name="p_strReadFile">読込んだファイルのオブジェクト</param>
        /// <param name="sr">読込んだファイルの配列</param>
        /// <returns>処理結果</returns>ダイアログ表示もここで実施
        public bool ReadProjectFile_PROGRAM(out string p_strReadFile, out StreamReader sr)//vProgrammerLib_180
        {
            // An empty name from the dialog returns false with sr null. Otherwise the reader is
            // made from this FileStreams instance.
            FileStreams stream = new FileStreams();//Local_Lib_010升
            stream.TitleEdit = "";

            sr = null;

            p_strReadFile = "";
            p_strReadFile = stream.FileNameSelectOpen();
            if (p_strReadFile == "") return false;

            return _ReadProjectFile_PROGRAM(p_strReadFile, stream, out sr); // vProgrammerLib_180
        }
        /// <summary>
        /// ファイルを開く処理
        /// </summary>
        /// <param name="p_strReadFile">読込んだファイルのオブジェクト</param>
        /// <param name="sr">読込んだファイルの配列</param>
        /// <returns>処理結果</returns>
        public bool ReadProjectFile_MatchTEXT(out string p_strReadFile, out StreamReader sr)//vProgrammerLib_180
        {
            // Same as ReadProjectFile_PROGRAM, except the file is chosen through the CSV open
            // dialog.
            FileStreams stream = new FileStreams();//Local_Lib_010升
            stream.TitleEdit = "";

            sr = null;

            p_strReadFile = "";
            p_strReadFile = stream.FileNameSelectOpen_csv();
            if (p_strReadFile == "") return false;

            return _ReadProjectFile_PROGRAM(p_strReadFile, stream, out sr); // vProgrammerLib_180
        }

        /// <summary>
        /// ファイルを開く処理
        /// </summary>
        /// <param name="p_strFileName">読込んだファイルのオブジェクト</param>
        /// <param name="sr">読込んだファイルの配列</param>
        /// <returns>処理結果</returns>
        private bool _ReadProjectFile_PROGRAM(string p_strFileName, FileStreams fileStream, out StreamReader sr)//vProgrammerLib_180
        {

            sr = null;


            //--ファイルの読込みストリームを作成
            sr = fileStream.streamReaderMake();				//    // vLocalLib_010/C/T010
            // A null reader returns false. A non-null reader belongs to the caller, which must
            // close it, as btn_open_Click does in its finally block.
            if (null == sr) return false;

            return true;
        }
        #endregion

    }
}
