/*
 * Loads saved data files into the main window and exchanges program and log data with a USB
 * device. It also keeps the window's position and size between sessions. A file reaches the window
 * by one of two paths: readSioFile opens picFilePass through FileStreams and hands the stream to
 * sioFileContentsRead, while EnableDragDrop reacts to a dropped file and dispatches on its
 * extension to ReadFileTwin or to a CSV parser that fills Common.g_Func_Barcode. The USB methods
 * share the usbAble field: each sets it once Ready_USB succeeds on the UI thread and clears it
 * after closing the device handle. btnRead_MouseDown and btnWrite_MouseDown choose between program
 * and log transfers by the selected tab.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Input;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Interop;


namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        #region sio読込み用関数
        /****************************************************************************/
        /// <summary>
        /// sioのファイルを開いて、読込む
        /// </summary>
        /// <returns>読込み成功 true/ 失敗 false</returns>
        /// <remarks>読込む
        ///         </remarks>
        /****************************************************************************/
        private bool readSioFile()
        {
            // sr starts as null, so the close at the end of the method only runs when the open
            // step actually produced a reader.
            System.IO.StreamReader sr = null;//CSV読込み用ファイルストリーム
            bool retBool = false;
            bool retBool1 = false;
            bool retBool2 = false;


            // 【STEP1】
            //          sio用ファイルを開く、
            if (readSioFileStreamMake(picFilePass, out sr) == false)
            {
                // The open step failed, so there is no stream to close and the method returns
                // false at once.
                retBool = false;
                return retBool;
            }

            retBool = true;


            // 【STEP2】
            //          オープンしたファイルを読込んで、各色の各項目についてのデータを内部配列に代入
            if (retBool == true)
            {
                // picFilePass is passed as the path, which is also the value sioFileContentsRead
                // hands on to ReadFileTwin, so both refer to the same file.
                retBool1 = sioFileContentsRead(sr, picFilePass);
            }


            // The result of sioFileContentsRead becomes the method's return value unchanged.
            if (retBool1 == false)
            {
                retBool2 = false;
            }
            else
            {
                retBool2 = true;
            }

            // The stream is closed after reading whether or not the read succeeded; it is non-null
            // here because a failed open returned earlier.
            if (sr != null)
            {
                sr.Close();
            }

            return retBool2;
        }


        /****************************************************************************/
        /// <summary>
        /// sioファイルをオープンして、ストリームを作成
        /// </summary>
        /// <param name="sioFilePass"></param>
        /// <param name="sr"></param>
        /// <returns></returns>
        /// <remarks>
        /// </remarks>
        /****************************************************************************/
        private bool readSioFileStreamMake(string sioFilePass, out System.IO.StreamReader sr)
        {
            // FileStreams builds the reader from the name assigned to FileNameEdit, so the name
            // must be set before streamReaderMake is called.
            FileStreams fs = new FileStreams();
            bool retBool;

            sr = null;

            fs.FileNameEdit = sioFilePass;                     //Sioファイルを格納
            sr = fs.streamReaderMake();                       //FileNameEditで、指定したファイル名でストリームを作る。
            // A null reader is the only failure signal checked; the out parameter then stays null
            // for the caller.
            if (sr == null)                                  //オープンに失敗した場合の処理
            {
                retBool = false;
                return retBool;
            }

            retBool = true;
            return retBool;
        }

        /****************************************************************************/
        /// <summary>
        /// sioファイルから各色の情報を抽出して機能ごっとのデータを取得する
        /// </summary>
        /// <param name="sr"></param>
        /// <param name="sioFilePass"></param>
        /// <remarks>
        /// </remarks>
        /****************************************************************************/
        private bool sioFileContentsRead(StreamReader sr, string sioFilePass)
        {
            /***************************/
            // *.siox内データの読込み
            /***************************/
            if (ReadFileTwin(sr, picFilePass, 1, 1) == false)//failなら
            {
                // The status bar text is looked up as a window resource whose key is the Japanese
                // message, and the method reports failure without touching g_FileName.
                m_CommonData.StatusBarMsg = this.FindResource("読込みに失敗しました。").ToString();
                return false;
            }
            else
            {
                // The file is named only once its data is shown.
                Common.g_FileName = System.IO.Path.GetFileName(sioFilePass);
                try
                {
                    // UndoFlg is false while ReadDisplay rebuilds the view and is set back to true
                    // only if ReadDisplay returns normally; after an exception it is left false.
                    Common.UndoFlg = false;
                    // All five WinComu check flags are forced on before ReadDisplay(0) and are
                    // left on afterward; the drag-and-drop path instead saves and restores them.
                    _class.WinComu_cbox1_Check = true;
                    _class.WinComu_cbox2_Check = true;
                    _class.WinComu_cbox3_Check = true;
                    _class.WinComu_cbox4_Check = true;
                    _class.WinComu_cbox5_Check = true;//ラベル
                    ReadDisplay((byte)0);

                    Common.UndoFlg = true;
                }
                catch (Exception ex)
                {
                    // An exception during display is shown in a message box and swallowed, so the
                    // method still returns true once ReadFileTwin succeeded.
                    System.Windows.MessageBox.Show(ex.Message);
                }
            }

       

                return true;
        }



        /// <summary>
        /// ウィンドウが閉じる前に呼び出され、終了の前処理を行う
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // The bounds are saved before the base handler raises Closing, so they are stored even
            // if a Closing handler later cancels the close.
            SaveWindowBounds();
            base.OnClosing(e);
        }
        /// <summary>
        /// 現在のウィンドウの位置とサイズを保存する
        /// </summary>
        private void SaveWindowBounds()
        {
            //プロパティに値を保存
            Properties.Settings settings = WelvaVia.Properties.Settings.Default;
            settings.WindowMaximized = this.WindowState == System.Windows.WindowState.Maximized;
            settings.WindowLeft = this.Left;
            settings.WindowTop = this.Top;
            settings.WindowWidth = this.Width;
            settings.WindowHeight = this.Height;
            // Save persists the settings; without it the values set above would last only for this
            // session.
            settings.Save();
        }

        /// <summary>
        /// 保存した位置・サイズに基づいてウィンドウを復元する
        /// </summary>
        private void RecoverWindowBounds()
        {
            Properties.Settings settings = WelvaVia.Properties.Settings.Default;

            // Each coordinate is restored only if the saved window fits on that axis of the
            // virtual screen; for example a left of 1800 with width 300 on a screen 1920 wide is
            // rejected because 2100 is not below 1920, and the window keeps its current position.
            if (settings.WindowLeft >= 0 && settings.WindowLeft + settings.WindowWidth < SystemParameters.VirtualScreenWidth)
            {
                this.Left = settings.WindowLeft;
            }

            if (settings.WindowTop >= 0 && settings.WindowTop + settings.WindowHeight < SystemParameters.VirtualScreenHeight)
            {
                this.Top = settings.WindowTop;
            }

            // Width and height are checked against the primary work area rather than the virtual
            // screen, so a saved size larger than that area is dropped and the current size kept.
            if (settings.WindowWidth > 0 && settings.WindowWidth <= SystemParameters.WorkArea.Width)
            {
                this.Width = settings.WindowWidth;
            }

            if (settings.WindowHeight > 0 && settings.WindowHeight <= SystemParameters.WorkArea.Height)
            {
                this.Height = settings.WindowHeight;
            }

            if (settings.WindowMaximized)
            {
                // Maximizing is deferred to the Loaded event, so the normal bounds above are
                // applied first and the window then maximizes once it is shown.
                this.Loaded += (o, e) => this.WindowState = System.Windows.WindowState.Maximized;
            }
        }

        /// <summary>
        /// ドラッグアンドドロップを有効化する
        /// </summary>
        /// <param name="control"></param>
        public void EnableDragDrop(System.Windows.Controls.Control control)
        {
            // bRet is captured by the PreviewDrop lambda and reset at the start of each drop; the
            // finally block reads it to decide whether the undo setup and completion message run.
            Boolean bRet = true;

            control.AllowDrop = true;

            // The handler is attached to PreviewDrop, so it runs before the control's own Drop
            // handling.
            control.PreviewDrop += (s, e) =>
            {
                bRet = true;
                //ファイルがドロップされた場合だけ、ドロップイベントが起こります
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    // Only the first dropped path is used; any further files in the same drop are
                    // ignored.
                    string[] Formats = (string[])e.Data.GetData(DataFormats.FileDrop);

                    System.IO.StreamReader sr = null;//CSV読込み用ファイルストリーム

                    FileStreams fs = new FileStreams();       //ファイル読込み用

                    // The five check flags are saved here and restored in finally, so forcing them
                    // on for the load leaves them unchanged once the drop is handled, whatever
                    // branch ran.
                    bool savedProgramCheck = _class.WinComu_cbox1_Check;
                    bool savedMemoCheck = _class.WinComu_cbox2_Check;
                    bool savedCbox3Check = _class.WinComu_cbox3_Check;
                    bool savedLogCheck = _class.WinComu_cbox4_Check;
                    bool savedParameterCheck = _class.WinComu_cbox5_Check;


                    try
                    {
                        // The comparison is exact and case-sensitive against the extension
                        // Path.GetExtension returns, dot included, so only names matching
                        // Common.D_TXT or Common.D_SIOX text take this branch.
                        if ((System.IO.Path.GetExtension(Formats[0]) == Common.D_TXT) || (System.IO.Path.GetExtension(Formats[0]) == Common.D_SIOX))//読込み可能な拡張子の場合ば
                        {
                            fs.FileNameEdit = Formats[0];


                            _class.WinComu_cbox1_Check = true;
                            _class.WinComu_cbox2_Check = true;
                            _class.WinComu_cbox3_Check = true;
                            _class.WinComu_cbox4_Check = true;
                            _class.WinComu_cbox5_Check = true;//ラベル

                            Err_Message_Clear();
                            Err_Message_Clear();

                            // Indices below Common.OUT_NUM address programOutData and the next
                            // Common.FLG_NUM indices address programFlgData; for example with
                            // OUT_NUM 8 and FLG_NUM 4, Cnt 9 selects programFlgData[1].
                            for (int Cnt = 0; Cnt < Common.OUT_NUM + Common.FLG_NUM; Cnt++)
                            {
                                ProgramData Edit = new ProgramData();
                                ProgramData Edit_Comp = new ProgramData();

                                if (Cnt < Common.OUT_NUM)
                                {

                                    Edit = m_CommonData.programOutData[Cnt];
                                    Edit_Comp = m_Comp_CommonData.programOutData[Cnt];
                                }
                                else
                                {

                                    Edit = m_CommonData.programFlgData[Cnt - Common.OUT_NUM];
                                    Edit_Comp = m_Comp_CommonData.programFlgData[Cnt - Common.OUT_NUM];

                                }

                                // Selection colors are cleared on each entry of the current data
                                // before the dropped file is read.
                                Edit.SelColorClear();
                            }


                            // _ReadProjectFile_PROGRAM receives the FileStreams instance and
                            // returns the reader through sr, which the outer finally closes.
                            if (_ReadProjectFile_PROGRAM(Formats[0], fs, out sr) == true)
                            {
                                if (sr != null)
                                {

                                    // The read goes through the same ReadFileTwin call with the
                                    // same trailing arguments used by sioFileContentsRead.
                                    if (ReadFileTwin(sr, Formats[0], 1, 1) == false)
                                    {
                                        bRet = false;
                                        MessageBox_Ex_Window(0,2, this.FindResource("読み込みエラーが発生しました。").ToString());
                                        m_CommonData.StatusBarMsg = this.FindResource("読込みに失敗しました。").ToString();
                                    }
                                    else
                                    {
                                        // Only a false result from DataCompare(0) leads to the
                                        // prompt and a redraw; when it returns true the display is
                                        // not rebuilt and the drop still ends as a success.
                                        if (DataCompare(0) == false)
                                        {

                                            bool Disp = true;

                                      
                                                // Dispatcher.Invoke blocks until the dialog closes,
                                                // so Disp already holds the user's answer when the
                                                // try below reads it.
                                                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                                                { 
                                                        if (MessageBox_Ex_Window(1, 0, this.FindResource("表示されているデータと異なります。よろしいですか？").ToString()) ==false)
                                                        {
                                                            Disp = false;
                                                        }
                                        
                                                }));

                                            try
                                            {
                                                if (Disp == true)
                                                {
                                                    // UndoFlg is held false across ReadDisplay and the
                                                    // file-name update, then set true before
                                                    // undo_redo_setting runs.
                                                    Common.UndoFlg = false;

                                                    ReadDisplay(0);

                                                    //File名を表示名に反映
                                                    Common.g_FileName = System.IO.Path.GetFileName(Formats[0]);
                                                    // FileName_Changed(0) is called after g_FileName is
                                                    // assigned so it sees the new name.
                                                    FileName_Changed(0);

                                                    Common.UndoFlg = true;

                                                    undo_redo_setting();

                                                }
                                                else
                                                {

                                                    //読み込まない場合
                                                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                                                    {
                                                        // Declining re-enables the window and returns; the
                                                        // outer finally still closes the stream, refreshes
                                                        // the function panel and restores the check flags,
                                                        // but with bRet false it skips the completion
                                                        // message.
                                                        this.IsEnabled = true;
                                                    }));
                                                    bRet = false;
                                                    m_CommonData.StatusBarMsg = "";
                                                    return;
                                                }

                                            }
                                            catch (Exception ex)
                                            {

                                                System.Windows.MessageBox.Show(ex.Message);
                                            }

                                        }
                                    }
                                }


                            }



                        }
                        else if((System.IO.Path.GetExtension(Formats[0]) == Common.D_CSV))
                        {

                            // The confirmation goes through the first FunctionPanel child cast to
                            // UserControls.Main_Function; declining returns before the barcode
                            // table is reset, and the outer finally still runs.
                            if (((UserControls.Main_Function)FunctionPanel.Children[0]).mainwindow.MessageBox_Ex_Window(1,1, "-" + this.FindResource("照合テキスト").ToString() + "-\n" + this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()) == false)
                            {
                                return;
                            }

                            // The reader is opened outside the inner try, so a failure to open is
                            // caught by the outer catch, which marks the drop as failed.
                            StreamReader reader = new StreamReader(Formats[0]);

                            try
                            {
                                // The barcode table is reset and its errors cleared before any row
                                // is parsed, so rows absent from the file keep the reset values.
                                Common.g_Func_Barcode = Common.main.BarcodeTxt_Reset(Common.g_Func_Barcode);
                                Common.main.Barcode_Err_Clear();
                                int index = 0;

                                while (!reader.EndOfStream)
                                {
                                    string line = reader.ReadLine();

                                    List<string> values = new List<string>();

                                    values = Escape(line);

                                    // A line at index 0 whose first field contains both No and
                                    // Text is treated as a header and skipped; index is not
                                    // advanced for it.
                                    if (index == 0 && values[0].Contains("No") && values[0].Contains("Text"))//１行目はスキップ
                                    {

                                    }
                                    else
                                    {
                                        int value;
                                        // Rows whose first field is not an integer are ignored,
                                        // though they still advance index.
                                        if (int.TryParse(values[0], out value))
                                        {
                                            // Row numbers are one-based, so No 1 writes Data[0];
                                            // the first number above Common.Bar_NUM stops reading
                                            // all later lines.
                                            if (Common.Bar_NUM < value)
                                            {
                                                break;
                                            }

                                            Common.g_Func_Barcode.Data[value-1].Barcode_Data = values[1];
                                            // The third and fourth columns go through
                                            // Convert.ToInt32; a conversion or index failure lands
                                            // in the catch, which keeps rows already stored and
                                            // marks the read as failed.
                                            Common.g_Func_Barcode.Data[value-1].Regex_Check = Convert.ToInt32(values[2]);
                                            Common.g_Func_Barcode.Data[value-1].Barcode_Data4_index = Convert.ToInt32(values[3]);

                                        }

                                        index++;
                                    }
                                }
                            }
                            catch 
                            {
                                bRet = false;
                                m_CommonData.StatusBarMsg = this.FindResource("読込みに失敗しました。").ToString();
                            }
                            finally
                            {
                                // The reader is closed whether or not parsing succeeded.
                                reader.Close();
                            }                          


                        }       
                        else
                        {
                            // Any other extension is refused with a message box and a failure
                            // status.
                            bRet = false;
                            MessageBox_Ex_Window(0,2, this.FindResource("sioxファイルを読み込んでください。").ToString());
                            m_CommonData.StatusBarMsg = this.FindResource("読込みに失敗しました。").ToString();
                        }

                    }
                    catch (Exception ex)
                    {
                        // Exceptions not handled inside a branch are written to the console and
                        // mark the drop as failed, with no message box.
                        bRet = false;
                        Console.WriteLine(ex.Message);
                    }
                    finally
                    {
                        if (sr != null)
                        {
                            sr.Close();
                        }

                        // The function panel is refreshed after every drop with a matching data
                        // format, including declined and failed ones, as long as a panel child
                        // exists.
                        if (FunctionPanel.Children.Count != 0)
                        {
                            UserControls.Main_Function function;
                            function = (UserControls.Main_Function)FunctionPanel.Children[0];
                            function.Mulchi_lst_Disp();

                            function.Disp_Chenge();
                            function.Disp_Tree_Chenge();
                        }

                        System.GC.Collect();

                        _class.WinComu_cbox1_Check = savedProgramCheck;
                        _class.WinComu_cbox2_Check = savedMemoCheck;
                        _class.WinComu_cbox3_Check = savedCbox3Check;
                        _class.WinComu_cbox4_Check = savedLogCheck;
                        _class.WinComu_cbox5_Check = savedParameterCheck;

                        // Undo setup and the completion message run only for drops that kept bRet
                        // true.
                        if (bRet == true)
                        {
                            undo_redo_setting();
                            m_CommonData.StatusBarMsg = this.FindResource("読込みが完了しました。").ToString();

                        }
                    }



                }
            };

        }


        /// <summary>
        /// Splits one CSV line into fields: the list starts with one empty field and each comma
        /// opens another, so a,,b gives a, an empty field and b, and an empty line gives one empty
        /// field.
        /// </summary>
        public List<string> Escape(string line)
        {
            List<string> values = new List<string>();
            values.Add("");

            // The alternatives match a comma, a line break, an unquoted run that does not start
            // with a quote, or a quoted run in which doubled quotes may appear.
            Regex r = new Regex(",|\\r?\\n|[^,\"\\r\\n][^,\\r\\n]*|\"(?:[^\"]|\"\")*\"");
            // A single trailing line break is stripped before matching.
            line = Regex.Replace(line, "\\r?\\n$", "");

            foreach (Match m in r.Matches(line))
            {
                string s = m.Value;
                switch (s)
                {
                    case ",":
                        values.Add("");
                        break;
                    case "\r\n":
                    case "\n":
                        // A line break inside the text starts the field list over, so only the
                        // fields after the last such break are returned.
                        values = new List<string>();
                        values.Add("");
                        break;
                    default:
                        if (s.StartsWith("\""))
                        {
                            // A quoted match loses its outer quotes and each doubled quote becomes
                            // one, so the field "x""y" yields x"y.
                            values[values.Count - 1] = s.Substring(1, s.Length - 2).Replace("\"\"", "\"");
                        }
                        else
                        {
                            // An unquoted run replaces the current field as it stands, spaces
                            // included.
                            values[values.Count - 1] = s;
                        }
                        break;
                }
            }

            return values;
        }
        #endregion

        private void MenuNew_Click(object sender, RoutedEventArgs e)
        {

        }



        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {

        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }



        private void btnRead_MouseDown(object sender, MouseButtonEventArgs e)
        {

            // Tab index 0 reads program data and index 3 reads log data; other tabs do nothing on
            // this click.
            if (tabAll.SelectedIndex == 0)
            {
                Read();
            }
            else if (tabAll.SelectedIndex == 3)
            {
                Read_Log();
            }


        }

        public void btnWrite_MouseDown(object sender, MouseButtonEventArgs e)
        {


            if (tabAll.SelectedIndex == 0)
            {
                Write();
            }
            else if (tabAll.SelectedIndex == 3)
            {
                Write_Log();
            }

            // DebugTxtDisplay runs after every write click, whatever the tab or the transfer
            // result.
            DebugTxtDisplay();



        }
        public IntPtr Handle
        {
            get
            {
                // A new WindowInteropHelper is made on each access; before the native window
                // exists its Handle is IntPtr.Zero.
                WindowInteropHelper wih = new WindowInteropHelper(this);
                return wih.Handle;
            }
        }

        //00ロム書込み
        public bool Write_Memory()
        {
            Boolean bRet = true;
         

            try
            {
                // usbAble is cleared before opening, so finally closes the device only if
                // Ready_USB succeeded.
                usbAble = false;

                // Ready_USB runs on the UI thread through the blocking Dispatcher.Invoke, so bRet
                // and usbAble are already set when the check below runs.
                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    if (Common.ctrlUsbDevice.Ready_USB(Handle) == false)
                    {
                        usbAble = false;
                        bRet = false;
                        // This return leaves only the lambda; the bRet check after Invoke carries
                        // the failure out of the method.
                        return;
                    }

                    usbAble = true;

                }));

                if (bRet == false)
                {
                    // Returning inside try still runs finally, where usbAble is false, so no close
                    // is attempted.
                    return bRet;
                }

                usbAble = true;

                bRet = true;

                //パターンデータ書込み
                if (!Common.ctrlUsbDevice.Send_0PA())
                {
                    bRet = false;
                }

            }
            catch (Exception ex)
            {

                System.Windows.MessageBox.Show(ex.Message);
                bRet = false;
            }
            finally
            {
                if (usbAble == true)
                {

                    // The device handle is closed on the UI thread through Dispatcher.Invoke, the
                    // same thread that ran Ready_USB.
                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                    {

                        Common.ctrlUsbDevice.CloseDeviceHandle();

                    }));

                    usbAble = false;
                }
            }

            return bRet;
        }

        //0Rライタ制御書込み
        public bool Write_SecretPara()
        {
            // The same open, send and close sequence as Write_Memory, with Send_0RE as the single
            // transfer.
            Boolean bRet = true;



            try
            {
                usbAble = false;

                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    if (Common.ctrlUsbDevice.Ready_USB(Handle) == false)
                    {
                        usbAble = false;
                        bRet = false;
                        return;
                    }

                    usbAble = true;

                }));

                if (bRet == false)
                {
                    return bRet;
                }

                usbAble = true;

                bRet = true;

                //パラメータデータ書込み
                if (!Common.ctrlUsbDevice.Send_0RE())
                {
                    bRet = false;
                }

            }
            catch (Exception ex)
            {

                System.Windows.MessageBox.Show(ex.Message);
                bRet = false;
            }
            finally
            {
                if (usbAble == true)
                {

                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                    {

                        Common.ctrlUsbDevice.CloseDeviceHandle();

                    }));

                    usbAble = false;
                }
            }

            return bRet;
        }

        /// <summary>
        /// 書込み
        /// </summary>
        /// <returns></returns>
        private bool Write()
        {
            Boolean bRet = true;
          
     
            
            try
            {
                usbAble = false;

                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                        if (Common.ctrlUsbDevice.Ready_USB(Handle) == false)
                        {
                            usbAble = false;
                            bRet = false;
                            return;
                        }

                        usbAble = true;

                }));

                if (bRet == false)
                {
                    return bRet;
                }
                    

                bRet = true;

                usbAble = true;
                // The result of Send_0NA becomes the return value directly.
                bRet = Common.ctrlUsbDevice.Send_0NA();


            }
            catch (Exception ex)
            {

                System.Windows.MessageBox.Show(ex.Message);
                bRet = false;
            }
            finally
            {
                if (usbAble == true)
                {

                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                    {

                        Common.ctrlUsbDevice.CloseDeviceHandle();

                    }));

                    usbAble = false;
                }
            }

            return bRet;
        }



        /// <summary>
        /// 読込み
        /// </summary>
        /// <returns></returns>
        private bool Read()
        {

            Boolean bRet = true;

            try
            {

                usbAble = false;

                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {

                    if (Common.ctrlUsbDevice.Ready_USB(Handle) == false)
                    {
                        usbAble = false;
                        bRet = false;
                        return;
                    }

                    usbAble = true;

                }));

                if (bRet == false)
                {
                    return bRet;
                }

                bRet = true;


                //Flw
                List<string> program = new List<string>();
                List<string> valueCondition = new List<string>();
                // Send_0NB fills two lists read in parallel: entry i of program pairs with entry i
                // of valueCondition in the loop below.
                bRet= Common.ctrlUsbDevice.Send_0NB(out program, out valueCondition);


                //変換処理 //programData
                //--------------------------------------
                for (int i = 0; i < program.Count; i++)
                {
                    // CommandConvert_Read is given the current pair before CommandRead handles
                    // index i.
                    CommandConvert_Read.Command_Pro = program[i];
                    CommandConvert_Read.Command_Value = valueCondition[i];
                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        // Invoke runs this lambda synchronously before the loop advances, so it
                        // sees the current value of i.
                        CommandRead(i, program[i], valueCondition[i], 1);


                    }));
                }
                //---------------------------------------


            }
            catch (Exception ex)
            {

                System.Windows.MessageBox.Show(ex.Message);
                bRet = false;
            }
            finally
            {

                if (usbAble == true)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();

                    }));
                    usbAble = false;
                }

                // DebugTxtDisplay runs in finally, after the device is closed, whatever the
                // outcome.
                DebugTxtDisplay();
            }

            return bRet;
        }



        /// <summary>
        /// Log 書込み
        /// </summary>
        /// <returns></returns>
        public bool Write_Log()
        {
            Boolean bRet = true;


            try
            {
                usbAble = false;

                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    if (Common.ctrlUsbDevice.Ready_USB(Handle) == false)
                    {
                        usbAble = false;
                        bRet = false;
                        return;
                    }

                    usbAble = true;

                }));

                if (bRet == false)
                {
                    return bRet;
                }

                bRet = false;   // true only when 0IA, 0IC and 0PE all succeed

                usbAble = true;
          
                if (Common.ctrlUsbDevice.Send_0IA())//Log最高
                {
                    // Progress advances in thirds of UnitMax above UnitEnd; with UnitEnd 100 and
                    // UnitMax 30 it becomes 110, 120 and then 130.
                    m_CommonData.Progress = m_CommonData.UnitEnd + (int)((1 / 3.0) * m_CommonData.UnitMax);
                    if (Common.ctrlUsbDevice.Send_0IC())// Log
                    {
                        m_CommonData.Progress = m_CommonData.UnitEnd + (int)((2 / 3.0) * m_CommonData.UnitMax);
                        if (Common.ctrlUsbDevice.Send_0PE())// ロム情報
                        {
                            m_CommonData.Progress = m_CommonData.UnitEnd + (int)((3 / 3.0) * m_CommonData.UnitMax);
                            bRet = true;
                        }

                    }

                    // Send_0IE is sent whenever Send_0IA succeeded, even if a later step failed,
                    // and its result does not change the return value.
                    Common.ctrlUsbDevice.Send_0IE();

                }


            }
            catch (Exception ex)
            {

                System.Windows.MessageBox.Show(ex.Message);
                bRet = false;
            }
            finally
            {

                if (usbAble == true)
                {

                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                    {

                        Common.ctrlUsbDevice.CloseDeviceHandle();

                    }));

                    usbAble = false;
                }
            }

            return bRet;
        }


        /// <summary>
        /// Log 読込み
        /// </summary>
        /// <returns></returns>
        private bool Read_Log()
        {

            Boolean bRet = true;

            try
            {

                usbAble = false;

                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {

                    if (Common.ctrlUsbDevice.Ready_USB(Handle) == false)
                    {
                        usbAble = false;
                        bRet = false;
                        return;
                    }

                    usbAble = true;

                }));

                if (bRet == false)
                {
                    return bRet;
                }

                bRet = false;   // true only when 0IB, 0ID and both conversions succeed


                //Flw
                String program = "";
                String item = "";
                // Send_0ID is called only after Send_0IB succeeds, because && short-circuits.
                if (Common.ctrlUsbDevice.Send_0IB(out program) && Common.ctrlUsbDevice.Send_0ID(out item))//Log情報　//デバイス情報
                {

                    // Both strings are converted on the UI thread; bRet becomes true only if both
                    // conversions return true, and CommandRead_Log_item is skipped when the first
                    // fails.
                    System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        //変換処理 //Log画面
                        //--------------------------------------
                        if(CommandRead_Log_pro(program) && CommandRead_Log_item(item, 1))
                        {
                            bRet = true;
                        }
                        //---------------------------------------
                    }));

                    // Read_0IF is issued only when the first Common.g_CTVer entry is at least
                    // 1.30, and its failure makes the result false even after successful
                    // conversions.
                    if (1.30 <= Common.g_CTVer[0])
                    {
                        if (Common.ctrlUsbDevice.Read_0IF())//CT情報
                        {

                        }
                        else bRet = false;
                    }


                }


                // Progress is set to UnitEnd plus UnitMax even when the transfers failed, as long
                // as no exception was thrown.
                m_CommonData.Progress = m_CommonData.UnitEnd + m_CommonData.UnitMax; 



            }
            catch (Exception ex)
            {

                System.Windows.MessageBox.Show(ex.Message);
                bRet = false;
            }
            finally
            {

                // Here both the usbAble check and its reset run inside the dispatched lambda.
                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                {

                    if (usbAble == true)
                    {
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                        usbAble = false;
                    }

                }));
            }

            return bRet;
        }


        #region その他
        /// <summary>
        /// Copies characters nStartNo through nEndNo inclusive, so stringCut(1, 3, "abcde") gives
        /// bcd; an index outside the string throws IndexOutOfRangeException, and an end before the
        /// start gives an empty string.
        /// </summary>
        static string stringCut(int nStartNo, int nEndNo, string str)
        {

            StringBuilder sb = new StringBuilder();
            for (int i = nStartNo; i <= nEndNo; i++)
            {
                sb.Append(str[i]);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Turns a one-based number into a zero-based one, clamped at zero: 5 gives 4, while 1, 0
        /// and any negative value give 0.
        /// </summary>
        static int NoCheck(int nNum)
        {
            if (nNum - 1 < 0)
                nNum = 0;
            else
                nNum--;
            return nNum;
        }
        #endregion

    }
}
