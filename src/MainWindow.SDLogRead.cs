/*
 * Resets the free-text logging settings, reads the controller's SD card log over USB into a table,
 * and loads the default and user serial-machine lists from XML. SDdata_Read_All opens the USB
 * device, asks the user to confirm, forces the controller's output and waits for its mode to
 * settle, then closes the handle and calls SDdata_Read. SDdata_Read reopens the device, checks
 * card presence and size, and runs the transfer behind a progress window. Back in SDdata_Read_All
 * the comma-separated lines become equal-length rows for the table, and a final step reopens the
 * device to release the forced output. The shared usbAble flag records whether a handle is
 * currently open, so each cleanup closes only what was opened. Both XML loaders build
 * Common.Machine_Lst records and pass command and end-code strings through the same three-table
 * character substitution that ASCII_Change performs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using System.Diagnostics;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Selects the machine-list language file in Read_File_SerialMachines: 1 loads the English
        /// list, and any other value loads the Japanese one.
        /// </summary>
        public static int Now_Langage = 0;


        /// <summary>
        /// ロギングフリーテキストの初期化
        /// </summary>
        public void Log_FreeTextClear()
        {
            // Text blocks occupy the first FREETEXT_PRO_NUM slots of set_1block. Index is 1-based,
            // so slot 0 gets Index 1, slot 1 gets Index 2, and so on.
            for (int iLoop = 0; iLoop < CommonData.FREETEXT_PRO_NUM; iLoop++)
            {
                //index
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].Index = iLoop + 1;
                //テキスト
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].text_out = "";
                //テキストかメモか
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].IsText = true;

                //フリーテキスト
                //メモ
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_joken.MEMO = "";
                //ブロック
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_joken.Tag_Kind = 0;
                //TAG
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_joken.Tag_Num = 0;
                //信号選択
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_joken.Signal = "";
                // Every block points its signal item at the shared initial value from Common
                // rather than creating its own.
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_joken.signalitem = Common.item_shoki;
                //ONOFF条件
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_joken.ONOFF_Num = 1;
            }


            // Memo blocks follow the text blocks in the same array and continue the numbering. The
            // array must hold at least FREETEXT_PRO_NUM + FREETEXT_PRO_NUM_MEMOONRY entries, or
            // indexing past its end throws.
            for (int iLoop = CommonData.FREETEXT_PRO_NUM; iLoop < (CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY); iLoop++)
            {
                //index
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].Index = iLoop + 1;
                //テキスト
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].text_out = "";
                //テキストかメモか
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].IsText = false;

                //フリーテキスト
                //メモ
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_joken.MEMO = "";
                //ブロック
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_joken.Tag_Kind = 0;
                //TAG
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_joken.Tag_Num = 0;
                //信号選択
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_joken.Signal = "";
                // Memo blocks reset a second condition set, signal_memo, in addition to
                // signal_joken, with the same defaults: tag kind and number 0, and ON/OFF
                // condition 1.
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_joken.signalitem = Common.item_shoki;
                //ONOFF条件
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_joken.ONOFF_Num = 1;

                //メモ
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_memo.MEMO = "";
                //ブロック
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_memo.Tag_Kind = 0;
                //TAG
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_memo.Tag_Num = 0;
                //信号選択
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_memo.Signal = "";
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_memo.signalitem = Common.item_shoki;
                //ONOFF条件
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_memo.ONOFF_Num = 1;
                // This overwrites the empty Signal set a few lines above. Memo blocks therefore
                // start with the localized memo-selection prompt from the application resources,
                // while text blocks keep an empty signal.
                m_CommonData.logFreeTextSettingData.set_1block[iLoop].signal_memo.Signal = Application.Current.FindResource("メモ選択").ToString();
            }
        }

        /// <summary>
        /// The handler runs on PreviewMouseDown, so Read_Log starts as soon as the button is
        /// pressed, before any Click handling.
        /// </summary>
        private void btnSimurate_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            //リードへ
            Read_Log();
        }

        /// <summary>
        /// Pressing this button starts Write_Log, also on PreviewMouseDown.
        /// </summary>
        private void btnMonitor_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            //ライトへ
            Write_Log();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            // The handler shows only a fixed "Copy" message box and changes no state.
            MessageBox.Show("Copy");
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// SDデータ読み取り（リードボタン操作）
        /// </summary>
        /// <param name="userSD_Read"></param>
        public void SDdata_Read_All(UserSD_Read     userSD_Read, UserSD_Read.ReadNo  readNo)
        {
            // strReceiveData and nByte are filled by SDdata_Read through its out parameters in the
            // second try block. bRun receives the controller's run state in the first block.
            List<string> strReceiveData = new List<string>();
            long nByte = 0;
            bool bRun = false;
            // bOk becomes true only when SDdata_Read succeeds and the rows reach the table without
            // an exception. It alone decides whether the completion message is shown at the end.
            bool bOk = false;

            try
            {
                // usbAble is cleared before the open attempt so the finally block closes the
                // handle only if Ready_USB actually succeeded.
                usbAble = false;
                bool bRet = true;

                // Dispatcher.Invoke runs each USB and dialog step on the application's UI thread
                // and waits for it. The bRet flag set inside the delegate is therefore up to date
                // when it is checked on the next line.
                Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    //USBデバイスへのアクセス要求
                    if (!Common.ctrlUsbDevice.Ready_USB(this.Handle))
                    {
                        usbAble = false;
                        bRet = false;
                        return;
                    }
                    usbAble = true;
                }));
                // Returning from inside this first try ends the whole method. The finally below
                // still closes the handle, but SDdata_Read and the output-restore step are not
                // reached.
                if (!bRet)
                    return;

                bRet = true;
                usbAble = true;

                Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    //コントローラがRUNモードがどうか
                    int nMode = 0;
                    // IsRun fills bRun, which decides which confirmation dialog is shown. The mode
                    // value is not used at this stage.
                    if (!Common.ctrlUsbDevice.IsRun(out bRun, out nMode))
                    {
                        bRet = false;
                        return;
                    }
                }));

                if (!bRet)
                    return;

                bRet = true;

                // A controller in RUN mode gets a warning that it will be forced off. Otherwise
                // the user confirms the read itself. A negative answer to either dialog ends the
                // method.
                if (bRun)
                {
                    Application.Current.Dispatcher.Invoke(new System.Action(() =>
                    {
                        if (!MessageBox_Ex_Window(1, 1, this.FindResource("コントローラはRUNモードになっています。").ToString() + "\r\n" + this.FindResource("強制OFFし、読込みを続行しますか？").ToString()))
                        {
                            bRet = false;
                            return;
                        }
                    }));


                    if (!bRet)
                        return;
                }
                else
                {
                    // bCancel plays the same role as bRet in the RUN branch: the dialog's answer
                    // is carried out of the dispatcher delegate into this method.
                    bool bCancel = false;
                    Application.Current.Dispatcher.Invoke(new System.Action(() =>
                    {
                        if (!MessageBox_Ex_Window(1, 0, this.FindResource("SDカードのデータを読込みます。").ToString()))
                        {
                            bCancel = true;
                            return;
                        }
                    }));
                    if (bCancel)
                    {
                        return;
                    }
                }

                //強制出力ON
                if (Common.ctrlUsbDevice.ForceOutput_0RS(true))
                {
                    // The stopwatch bounds the wait below to 3000 ms. If ForceOutput_0RS returns
                    // false, the whole wait is skipped and execution goes straight to the read.
                    Stopwatch sw = new Stopwatch();
                    sw.Start();

                    //ロードが完了するのを待つ
                    while (true)
                    {
                        //コントローラがRUNモードがどうか
                        bool bRunNow = false;
                        int nMode = 0;
                        // Each pass re-polls the controller's mode. A failed poll ends the method,
                        // with the handle closed by the finally.
                        if (!Common.ctrlUsbDevice.IsRun(out bRunNow, out nMode))
                            return;

                        //0Rからの応答
                        //0:RUN状態
                        //1:PRG状態
                        //2:ロード処理中
                        //3:データ通信中
                        if (nMode == 2)
                        {
                            // Mode 2 (load in progress) ends the wait, the same as mode 0 does.
                            break;
                        }
                        else if (nMode == 0)
                        {
                            break;
                        }
                        else
                        {
                            //3秒までロード完了を待つ
                            if (sw.ElapsedMilliseconds > 3000)
                            {
                                // Modes 1 and 3 keep the loop polling without any delay. Once 3000
                                // ms have passed, a failure message is shown and the method
                                // returns without reading.
                                MessageBox_Ex_Window(1, 2, this.FindResource("強制OFFに失敗しました。").ToString());
                                return;
    
                            }
                        }
                    }
                }
            }
            catch (Exception ez)
            {
                // An exception in the preparation steps is shown to the user, after which
                // execution continues into the read block below.
                MessageBox.Show(ez.Message);
            }
            finally
            {
                // The handle is closed here because SDdata_Read opens its own through Ready_USB.
                if (usbAble)
                {
                    Application.Current.Dispatcher.Invoke(new System.Action(() =>
                    {
                        //クローズ
                        Common.ctrlUsbDevice.CloseDeviceHandle();
                    }));
                    usbAble = false;
                }
            }

            // This second stage runs only if the first stage did not return. Its finally block
            // always attempts to reopen the device and release the forced output, even when the
            // read or the parsing fails.
            try
            {
                //SDカードのデータ取得
                if (SDdata_Read(out strReceiveData, out nByte, readNo))
                {
                    // An empty result still counts as success. The table is cleared instead of
                    // filled, and bOk is still set.
                    if (strReceiveData.Count > 0)
                    {
                        ObservableCollection<string[]> Records = new ObservableCollection<string[]>();
                        ObservableCollection<string[]> s = new ObservableCollection<string[]>();
                        int maxLen = 0;


                        // The first pass splits each line on commas and records the widest row.
                        // Example: lines "a,b,c" and "d" give maxLen 3.
                        for (int iLoop = 0; iLoop < strReceiveData.Count; iLoop++)
                        {
                            string[] split = strReceiveData[iLoop].Split(',');
                            s.Add(split);

                            if (maxLen < split.Length)
                            {
                                maxLen = split.Length;
                            }
                        }

                        // Every row is copied into an array of exactly maxLen cells, so the table
                        // gets a uniform column count. In the example, "d" becomes ["d", null,
                        // null] with null padding at the end.
                        for (int iLoop = 0; iLoop < s.Count; iLoop++)
                        {
                            //行のデータ配列
                            string[] arrTmpData = new string[maxLen];

                            for (int jLoop = 0; jLoop < s[iLoop].Length; jLoop++)
                            {
                                arrTmpData[jLoop] = s[iLoop][jLoop];
                            }

                            Records.Add(arrTmpData);
                        }


                        //取得データを表示
                        Application.Current.Dispatcher.Invoke(new System.Action(() =>
                        {
                            // The table is built on the UI thread. The raw lines are then kept on
                            // userSD_Read as well, for later image writing.
                            userSD_Read.CollectionToDataTable(Records);
                        }));


                        //画像を書き込むための元データをセット
                        userSD_Read.strReceiveData = strReceiveData;
                    }
                    else
                    {
                        // A successful read that returned no lines clears whatever the table
                        // showed before.
                        Application.Current.Dispatcher.Invoke(new System.Action(() =>
                        {
                            //未消去の場合
                            userSD_Read.ClearTable();
                        }));
                    }
                    // nByte is the size reported by Send_0BG inside SDdata_Read. It is turned into
                    // a readable size string for display.
                    m_CommonData.SDByte = UserSD_Read.ToReadableSize(nByte);
                    bOk = true;

                }
            }
            catch (Exception ez)
            {
                // Parsing or display errors are only written to the console. bOk stays false, so
                // the completion message is suppressed.
                Console.WriteLine(ez.Message);
            }
            finally
            {
                // The device is opened again here because SDdata_Read closed its handle on exit.
                // ForceOutput_0RS(false) undoes the forced output set before the read.
                Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    // If the device cannot be opened, the delegate returns and the forced output
                    // is left as it is.
                    if (!Common.ctrlUsbDevice.Ready_USB(this.Handle))
                    {
                        usbAble = false;
                        return;
                    }
                    usbAble = true;

                    //終了から完了までの間は、何があっても強制ONにする
                    if (!Common.ctrlUsbDevice.ForceOutput_0RS(false))
                    {
                        // A failed release is reported and the delegate returns at this point,
                        // before the close step below.
                        MessageBox_Ex_Window(1, 0, this.FindResource("RUN ONに失敗しました。").ToString());
                        return;
                    }
                    if (usbAble)
                    {
                        // The code is already inside a dispatcher delegate. Invoking the
                        // dispatcher from its own thread runs this nested delegate immediately,
                        // inline.
                        Application.Current.Dispatcher.Invoke(new System.Action(() =>
                        {
                            //クローズ
                            Common.ctrlUsbDevice.CloseDeviceHandle();
                        }));
                        usbAble = false;
                    }
                }));
            }

            // The completion message appears only when the whole read reached its end. Earlier
            // failures have already shown their own messages.
            if (bOk)
            {
                Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    MessageBox_Ex_Window(0, 0, this.FindResource("読出しが完了しました。").ToString());
                }));
            }


        }

        /// <summary>
        /// SDデータ読み取り
        /// </summary>
        /// <param name="strReceiveData"></param>
        public bool SDdata_Read(out List<string> strReceiveData, out long nByte, UserSD_Read.ReadNo readNo)
        {
            // bRet starts true so that only a failed Ready_USB turns the first step into an abort.
            bool bRet = true;
            nByte = 0;
            // Both out parameters get values before the try block, so every path, including an
            // exception, returns an empty list and a size of 0 unless the transfer fills them.
            strReceiveData = new List<string>();
            try
            {
                // As in SDdata_Read_All, usbAble tracks whether this method opened a handle, so
                // its finally closes only that handle.
                usbAble = false;

                Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    //USBデバイスへのアクセス要求
                    if (!Common.ctrlUsbDevice.Ready_USB(this.Handle))
                    {
                        usbAble = false;
                        bRet = false;
                        return;
                    }
                    usbAble = true;
                }));
                // This early return still runs the finally below, which shows the read-aborted
                // message. It skips DebugTxtDisplay at the end of the method.
                if (!bRet)
                    return bRet;

                bRet = false;

                //SDカード挿入状態
                int nMode = 0;
                // Send_0BE reports the card state in nMode. If the call itself fails, bRet is
                // false and the later steps are skipped.
                bRet = Common.ctrlUsbDevice.Send_0BE(out nMode);
                if (bRet)
                {
                    // Mode 1 alone sets bRet to true. Modes 0 and 2 show a specific message and
                    // set it false. Any other value leaves bRet as Send_0BE returned it.
                    switch (nMode)
                    {
                        //未挿入
                        case 0:
                            Application.Current.Dispatcher.Invoke(new System.Action(() =>
                            {
                                MessageBox_Ex_Window(0, 0, this.FindResource("SDカードが挿入されていません。").ToString());
                            }));
                            // A missing card produces two messages: the one above, then the
                            // read-aborted message from the finally block.
                            bRet = false;
                            break;
                        //挿入済み
                        case 1:
                            bRet = true;
                            break;
                        //挿入&アクセス
                        case 2:
                            Application.Current.Dispatcher.Invoke(new System.Action(() =>
                            {
                                MessageBox_Ex_Window(0, 0, this.FindResource("SDカードのアクセス中にエラーが発生しました。").ToString());
                            }));
                            bRet = false;
                            break;
                    }
                }
                if (bRet)
                {
                    //SDカード残容量
                    bRet = false;
                    // Send_0BG fills nByte, the value SDdata_Read_All later shows as the SD data
                    // size. A failed query skips the transfer.
                    bRet = Common.ctrlUsbDevice.Send_0BG(out nByte);

                    if (bRet)
                    {
                        //ここまで来たら読込みを行う
                        //2000バイトずつうけとって配列に格納
                        //nextFlg=0 → 受信中
                        //nextFlg=1 → 受信完了
                        //nextFlg=2 → SDカード残量なしでデータ転送
                        //終了するまでループ(終了とは、0Zが2回続いた場合）
                        bRet = false;

                        //キャンセルデータをクリア
                        m_CommonData.Cancel = false;

                        // The progress window is created on the UI thread and kept in this local
                        // so the finally below can close it. It receives this window's DataContext
                        // and has this window as its Owner.
                        WindowPrg windowPrg = null;
                        Application.Current.Dispatcher.Invoke(new System.Action(() =>
                        {
                            // Progress, Per and Button on the shared data object are reset before
                            // the progress window is created with the same DataContext.
                            m_CommonData.Progress = 0;
                            m_CommonData.Per = Visibility.Collapsed;
                            m_CommonData.Button = Visibility.Visible;
                            windowPrg = new WindowPrg(this.FindResource("読込み中...").ToString());
                            windowPrg.DataContext = this.DataContext;
                            windowPrg.Owner = this;
                            windowPrg.Show();
                            //Controllerの親の動作をできない
                            this.IsEnabled = false;
                        }));
                        // This inner try ensures that the progress window is closed and the main
                        // window re-enabled even if Send_0BA throws. The exception then reaches
                        // the outer catch.
                        try
                        {
                            // Send_0BA replaces strReceiveData with the received lines. Its result
                            // becomes the method's result, and readNo selects what is read.
                            bRet = Common.ctrlUsbDevice.Send_0BA(out strReceiveData, readNo);
                        }
                        finally
                        {
                            Application.Current.Dispatcher.Invoke(new System.Action(() =>
                            {
                                if (windowPrg != null)
                                {
                                    windowPrg.Close();
                                }
                                //Controllerの親を戻す
                                this.IsEnabled = true;
                            }));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception from the USB calls is shown to the user and turned into a false
                // result, which also triggers the aborted message in the finally.
                MessageBox.Show(ex.Message);
                bRet = false;
            }
            finally
            {
                // The aborted message is shown for every failed path, including card-state
                // failures that already showed their own message.
                Application.Current.Dispatcher.Invoke(new System.Action(() =>
                {
                    if (!bRet)
                    {
                        //SDカードデータを取得するのにエラーが発生した場合
                        MessageBox_Ex_Window(0, 1, this.FindResource("読出しを中止しました。").ToString());
                    }
                }));
                //クローズ
                if (usbAble)
                {
                    // The handle is closed directly, without the dispatcher.
                    Common.ctrlUsbDevice.CloseDeviceHandle();
                    usbAble = false;
                }
            }

            // The debug display is refreshed on the UI thread after the handle is closed, on every
            // path that does not return early.
            Application.Current.Dispatcher.Invoke(new System.Action(() =>
            {
                DebugTxtDisplay();
            }));

            return bRet;
        }

        private void btnLogRead_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// XMLファイルを読込む
        /// </summary>
        public static void Read_File_SerialMachines()
        {
            // The list is rebuilt from scratch on each call. Element 0 is always the localized
            // "Other" entry, and machines from the file follow it.
            Common.Machine_lst.Clear();

            // cnt is incremented before use, so the first machine in the file gets Index 1. That
            // matches its position in Machine_lst, after the "Other" entry at 0.
            int cnt = 0;

            // The "Other" entry takes the same localized text for Kind, Type and Name, with
            // DefOrUser 0 like the machines from the default file.
            Common.Machine_Lst macro_rec = new Common.Machine_Lst();
            macro_rec.Index = 0;
            macro_rec.Kind = Common.main.FindResource("Other").ToString();
            macro_rec.Type = Common.main.FindResource("Other").ToString();
            macro_rec.Name = Common.main.FindResource("Other").ToString();
            macro_rec.DefOrUser = 0;

            Common.Machine_lst.Add(macro_rec);


            //ファイル名
            string StartupPath = Path.GetDirectoryName(Path.GetFullPath(Environment.GetCommandLineArgs()[0]));
            // The folder comes from the directory of the executable path in the command line, not
            // from the current working directory.
            string filepath = StartupPath + "\\MachineList\\MachineList_ja.xml";
            if (Now_Langage == 1)
            {
                filepath = StartupPath + "\\MachineList\\MachineList_en.xml";
            }


            //XMLファイルを読込む
            XElement element = XElement.Load(filepath);

            List<Common.Machine_Lst> mlist;
            mlist = new List<Common.Machine_Lst>();

            //メーカー一覧
            IEnumerable<XElement> element_M_list = from item in element.Elements("Machine") select item;
            // There is no try block here, so a missing file, malformed XML or a missing required
            // element throws to the caller after Machine_lst has already been cleared.
            foreach (XElement item_Machine in element_M_list)
            {
                //今読み込んでいる機種
                cnt++;
                Common.Machine_Lst macr_lst = new Common.Machine_Lst();
                // Element returns null when a child is missing, so Name, Kind and Maker are
                // required. Reading .Value on a missing child throws before the ?? fallback can
                // apply.
                macr_lst.Name = item_Machine.Element("Name").Value ?? "";
                // The field names cross over: Type receives the XML Kind element, and Kind
                // receives the Maker element.
                macr_lst.Type = item_Machine.Element("Kind").Value ?? "";
                macr_lst.Kind = item_Machine.Element("Maker").Value ?? "";
                macr_lst.Index = cnt;
                macr_lst.DefOrUser = 0;


                // mlist[cnt - 1] below always refers to this same object, because cnt and mlist
                // grow together by one per machine.
                mlist.Add(macr_lst);

                //厳密に言えば、TemplateとCommSettingsそれぞれが1つしか存在しない仕様でXMLが作成されているため、
                //そうとなれば、FirstOrDefaultを使用すべきではある。
                //しかしながら、複数パターンを作成する可能性も否定できないので、仕様はこのままとする。

                //テンプレート
                IEnumerable<XElement> element_T_list = from item in item_Machine.Elements("Template") select item;
                foreach (var item_Template in element_T_list)
                {
                    Common.Machine_Lst_Temp mlt = new Common.Machine_Lst_Temp();
                    mlt.DataName = item_Template.Element("AcquiredDataName").Value ?? "";
                    // SendCommand is converted inline with the same three passes as ASCII_Change.
                    string temstr = item_Template.Element("SendCommand").Value;

                    // For each character found in the control table, Replace changes every
                    // occurrence in the whole string, not only this position, to the byte at the
                    // same table index.
                    for (int strLoop = 0; strLoop < temstr.Length; strLoop++)
                    {
                        if (Common.D_ASCII_CONTROL_CHARACTOR_CONV.Contains(temstr[strLoop].ToString()))
                        {
                            for (int byteLoop = 0; byteLoop < Common.D_ASCII_CONTROL_CHARACTOR_CONV.Count(); byteLoop++)
                            {
                                // The inner loop compares the character at strLoop after any
                                // earlier replacement in this loop. Once it has been replaced,
                                // later table entries are compared against the new character.
                                if (Common.D_ASCII_CONTROL_CHARACTOR_CONV[byteLoop] == temstr[strLoop].ToString())
                                {
                                    //置き換え
                                    temstr = temstr.Replace(temstr[strLoop], (char)(Common.D_ASCII_CONTROL_CHARACTOR_byte[byteLoop]));
                                }
                            }
                        }

                    }

                    // The symbol pass scans the output of the control pass. A character produced
                    // there can therefore be substituted again if it also appears in the symbol
                    // table.
                    for (int strLoop = 0; strLoop < temstr.Length; strLoop++)
                    {
                        if (Common.D_ASCII_SYMBOL_CHARACTOR_CONV.Contains(temstr[strLoop].ToString()))
                        {
                            for (int byteLoop = 0; byteLoop < Common.D_ASCII_SYMBOL_CHARACTOR_CONV.Count(); byteLoop++)
                            {
                                if (Common.D_ASCII_SYMBOL_CHARACTOR_CONV[byteLoop] == temstr[strLoop].ToString())
                                {
                                    //置き換え
                                    temstr = temstr.Replace(temstr[strLoop], (char)(Common.D_ASCII_SYMBOL_CHARACTOR_byte[byteLoop]));
                                }
                            }
                        }

                    }


                    // The third table is read with an offset of 127. Entry k of the conversion
                    // list pairs with byte k + 127 of its byte array.
                    for (int strLoop = 0; strLoop < temstr.Length; strLoop++)
                    {
                        if (Common.D_ASCII_Ather_CHARACTOR_CONV.Contains(temstr[strLoop].ToString()))
                        {
                            for (int byteLoop = 0; byteLoop < Common.D_ASCII_Ather_CHARACTOR_CONV.Count(); byteLoop++)
                            {
                                if (Common.D_ASCII_Ather_CHARACTOR_CONV[byteLoop] == temstr[strLoop].ToString())
                                {
                                    //置き換え
                                    temstr = temstr.Replace(temstr[strLoop], (char)(Common.D_ASCII_Ather_CHARACTOR_byte[byteLoop + 127]));
                                }
                            }
                        }

                    }



                    // The converted string is stored as the command. temstr is never null here, so
                    // the ?? fallback has no effect.
                    mlt.Command = temstr ?? "";
                    mlt.RecCommandNum = item_Template.Element("ReceiveCommand").Value ?? "";
                    mlt.CutPoint = item_Template.Element("CuttingPosition").Value ?? "";
                    mlt.CutCount = item_Template.Element("CharactersCutNumber").Value ?? "";
                    mlt.Conversion = item_Template.Element("Conversion").Value ?? "";

                    // The cut and count fields are read only when Cut_Start_How exists. A file
                    // without it leaves Cut_End_How, CountText, CountIndex, Count_After and
                    // EndChar at their defaults even if they are present.
                    if (item_Template.Element("Cut_Start_How") != null)
                    {
                        // This repeats the check of the enclosing if and always passes.
                        if (item_Template.Element("Cut_Start_How") != null)
                            mlt.Cut_Start_How = item_Template.Element("Cut_Start_How").Value ?? "";
                        if (item_Template.Element("Cut_End_How") != null)
                            mlt.Cut_End_How = item_Template.Element("Cut_End_How").Value ?? "";
                        if (item_Template.Element("CountText") != null)
                        {
                            //変換
                            mlt.CountText = ASCII_Change(item_Template.Element("CountText").Value) ?? "";
                        }
                        if (item_Template.Element("CountIndex") != null)
                            mlt.CountIndex = item_Template.Element("CountIndex").Value ?? "";
                        if (item_Template.Element("Count_After") != null)
                            mlt.Count_After = item_Template.Element("Count_After").Value ?? "";
                        if (item_Template.Element("EndChar") != null)
                        {
                            //変換
                            mlt.EndChar = ASCII_Change(item_Template.Element("EndChar").Value) ?? "";
                        }
                    }
                    // Remarks is optional and independent of the Cut_Start_How group.
                    if (item_Template.Element("Remarks") != null)
                        mlt.Remarks = item_Template.Element("Remarks").Value ?? "";

                    // Templates accumulate, so a machine with several Template elements keeps all
                    // of them, in file order.
                    mlist[cnt - 1].machine_Lst_Temps.Add(mlt);

                }


                //接続設定
                IEnumerable<XElement> element_C_list = from item in item_Machine.Elements("CommSettings") select item;
                foreach (var item_Comm in element_C_list)
                {
                    // Unlike templates, each CommSettings element replaces the previous one, so
                    // only the last one in the file is kept.
                    Common.Machine_Lst_Set mls = new Common.Machine_Lst_Set();
                    mls.Speed = item_Comm.Element("CommSpeed").Value ?? "";
                    mls.DataBit = item_Comm.Element("DataBitLength").Value ?? "";
                    mls.ParityCheck = item_Comm.Element("ParityCheck").Value ?? "";
                    mls.StopBit = item_Comm.Element("StopBitLength").Value ?? "";
                    mls.CRLF = item_Comm.Element("ExitCode").Value ?? "";
                    // The receive-mode fields and their optional children are read only when
                    // ReceiveMode exists. EndCode goes through the same character conversion as
                    // the commands.
                    if (item_Comm.Element("ReceiveMode")!=null)
                    {
                        mls.Mode_index = item_Comm.Element("ReceiveMode").Value ?? "";
                        if (item_Comm.Element("EndCode_Ene") != null)
                        {
                            mls.EndCode_Ene = item_Comm.Element("EndCode_Ene").Value ?? "";
                        }
                        if (item_Comm.Element("EndCode") != null)
                        {
                            mls.EndCode = ASCII_Change(item_Comm.Element("EndCode").Value);
                        }
                        if (item_Comm.Element("Serial_Timeout") != null)
                        {
                            mls.Serial_Timeout = item_Comm.Element("Serial_Timeout").Value ?? "";
                        }
                    }


                    mlist[cnt - 1].machine_Lst_Set = mls;
                }

                // The machine joins the shared list only after its templates and settings are
                // attached.
                Common.Machine_lst.Add(mlist[cnt - 1]);
            }
        }

        /// <summary>
        /// デフォルトコピーファイルを読込む
        /// </summary>
        public static void Read_File_User_SerialMachines()
        {
            // Unlike the default-list loader, every failure here is caught and shown.
            // Machine_u_lst then keeps whatever machines were added before the failure.
            try
            {
                Common.Machine_u_lst.Clear();

                // Here cnt starts at 0 and is incremented after each machine, so user entries are
                // indexed from 0 and mlist[cnt] is the machine just added.
                int cnt = 0;


                //ファイル名
                string filepath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // The user list lives under a fixed subfolder of the roaming application-data
                // folder, so each Windows user gets a separate copy.
                filepath = filepath + "\\EVRELIO\\SiOX_Programmer\\" + Common.D_XML_MASHINE_FOLDER;
                // On first use the folder is created and seeded with a copy of the list file.
                // Later calls read the user's copy and never recopy it.
                if (!File.Exists(filepath + "\\" + Common.D_XML_MASHINE))
                {
                    Directory.CreateDirectory(filepath);
                    // The seed file is taken from the current working directory, whereas the
                    // default list is located from the executable's path.
                    string strSourceFile = Environment.CurrentDirectory + "\\" + Common.D_XML_MASHINE;
                    string strOutputFile = filepath + "\\" + Common.D_XML_MASHINE;
                    // The overwrite flag is passed as true, although this branch runs only when
                    // the target file does not exist.
                    System.IO.File.Copy(strSourceFile, strOutputFile, true);
                }


                filepath = filepath + "\\" + Common.D_XML_MASHINE;

                //XMLファイルを読込む
                XElement element = XElement.Load(filepath);

                List<Common.Machine_Lst> mlist;
                mlist = new List<Common.Machine_Lst>();

                //メーカー一覧
                IEnumerable<XElement> element_M_list = from item in element.Elements("Machine") select item;
                foreach (XElement item_Machine in element_M_list)
                {
                    Common.Machine_Lst macr_lst = new Common.Machine_Lst();
                    macr_lst.Name = item_Machine.Element("Name").Value ?? "";
                    macr_lst.Type = item_Machine.Element("Kind").Value ?? "";
                    macr_lst.Kind = item_Machine.Element("Maker").Value ?? "";
                    macr_lst.Index = cnt;
                    // DefOrUser 1 marks these entries as user-defined, in contrast to 0 for the
                    // default list and the "Other" entry.
                    macr_lst.DefOrUser = 1;

                    mlist.Add(macr_lst);

                    //テンプレート
                    IEnumerable<XElement> element_T_list = from item in item_Machine.Elements("Template") select item;
                    foreach (var item_Template in element_T_list)
                    {
                        Common.Machine_Lst_Temp mlt = new Common.Machine_Lst_Temp();
                        mlt.DataName = item_Template.Element("AcquiredDataName").Value ?? "";
                        // Here SendCommand goes through ASCII_Change, which applies the same three
                        // passes written out inline in the default loader.
                        mlt.Command = ASCII_Change(item_Template.Element("SendCommand").Value) ?? "";
                        mlt.RecCommandNum = item_Template.Element("ReceiveCommand").Value ?? "";
                        mlt.CutPoint = item_Template.Element("CuttingPosition").Value ?? "";
                        mlt.CutCount = item_Template.Element("CharactersCutNumber").Value ?? "";
                        mlt.Conversion = item_Template.Element("Conversion").Value ?? "";
                        // As in the default loader, the cut and count group depends on the
                        // presence of Cut_Start_How.
                        if (item_Template.Element("Cut_Start_How") != null)
                        {
                            if (item_Template.Element("Cut_Start_How") != null)
                                mlt.Cut_Start_How = item_Template.Element("Cut_Start_How").Value ?? "";
                            if (item_Template.Element("Cut_End_How") != null)
                                mlt.Cut_End_How = item_Template.Element("Cut_End_How").Value ?? "";
                            if (item_Template.Element("CountText") != null)
                            {
                                //変換
                                mlt.CountText = ASCII_Change(item_Template.Element("CountText").Value) ?? "";
                            }
                            if (item_Template.Element("CountIndex") != null)
                                mlt.CountIndex = item_Template.Element("CountIndex").Value ?? "";
                            if (item_Template.Element("Count_After") != null)
                                mlt.Count_After = item_Template.Element("Count_After").Value ?? "";
                            if (item_Template.Element("EndChar") != null)
                            {
                                //変換
                                mlt.EndChar = ASCII_Change(item_Template.Element("EndChar").Value) ?? "";
                            }
                        }
                        if (item_Template.Element("Remarks") != null)
                            mlt.Remarks = item_Template.Element("Remarks").Value ?? "";

                        mlist[cnt].machine_Lst_Temps.Add(mlt);

                    }


                    //接続設定
                    IEnumerable<XElement> element_C_list = from item in item_Machine.Elements("CommSettings") select item;
                    // Each CommSettings element replaces the previous one, so only the last one is
                    // kept.
                    foreach (var item_Comm in element_C_list)
                    {
                        Common.Machine_Lst_Set mls = new Common.Machine_Lst_Set();
                        mls.Speed = item_Comm.Element("CommSpeed").Value ?? "";
                        mls.DataBit = item_Comm.Element("DataBitLength").Value ?? "";
                        mls.ParityCheck = item_Comm.Element("ParityCheck").Value ?? "";
                        mls.StopBit = item_Comm.Element("StopBitLength").Value ?? "";
                        mls.CRLF = item_Comm.Element("ExitCode").Value ?? "";
                        if (item_Comm.Element("ReceiveMode") != null)
                        {
                            mls.Mode_index = item_Comm.Element("ReceiveMode").Value ?? "";
                            if (item_Comm.Element("EndCode_Ene") != null)
                            {
                                mls.EndCode_Ene = item_Comm.Element("EndCode_Ene").Value ?? "";
                            }
                            if (item_Comm.Element("EndCode") != null)
                            {
                                mls.EndCode = ASCII_Change(item_Comm.Element("EndCode").Value);
                            }
                            if (item_Comm.Element("Serial_Timeout") != null)
                            {
                                mls.Serial_Timeout = item_Comm.Element("Serial_Timeout").Value ?? "";
                            }
                        }

                        mlist[cnt].machine_Lst_Set = mls;
                    }

                    // The machine is published after its templates and settings are attached. cnt
                    // is advanced afterwards so the next machine's Index and mlist position agree.
                    Common.Machine_u_lst.Add(mlist[cnt]);

                    cnt++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Substitutes characters listed in the three conversion tables with their paired byte
        /// values, in the order control, symbol, other. Each pass reads the previous pass's output.
        /// The argument must not be null, since str.Length is read first.
        /// </summary>
        private static string ASCII_Change(string str)
        {
            // Replace changes every occurrence of the matched character at once, so a single hit
            // converts all copies of that character in the string.
            for (int strLoop = 0; strLoop < str.Length; strLoop++)
            {
                if (Common.D_ASCII_CONTROL_CHARACTOR_CONV.Contains(str[strLoop].ToString()))
                {
                    for (int byteLoop = 0; byteLoop < Common.D_ASCII_CONTROL_CHARACTOR_CONV.Count(); byteLoop++)
                    {
                        if (Common.D_ASCII_CONTROL_CHARACTOR_CONV[byteLoop] == str[strLoop].ToString())
                        {
                            //置き換え
                            str = str.Replace(str[strLoop], (char)(Common.D_ASCII_CONTROL_CHARACTOR_byte[byteLoop]));
                        }
                    }
                }

            }

            // The symbol pass runs on the already converted string, so characters produced by the
            // control pass are checked again here.
            for (int strLoop = 0; strLoop < str.Length; strLoop++)
            {
                if (Common.D_ASCII_SYMBOL_CHARACTOR_CONV.Contains(str[strLoop].ToString()))
                {
                    for (int byteLoop = 0; byteLoop < Common.D_ASCII_SYMBOL_CHARACTOR_CONV.Count(); byteLoop++)
                    {
                        if (Common.D_ASCII_SYMBOL_CHARACTOR_CONV[byteLoop] == str[strLoop].ToString())
                        {
                            //置き換え
                            str = str.Replace(str[strLoop], (char)(Common.D_ASCII_SYMBOL_CHARACTOR_byte[byteLoop]));
                        }
                    }
                }

            }


            // The other-character pass pairs entry k of its conversion list with byte k + 127.
            for (int strLoop = 0; strLoop < str.Length; strLoop++)
            {
                if (Common.D_ASCII_Ather_CHARACTOR_CONV.Contains(str[strLoop].ToString()))
                {
                    for (int byteLoop = 0; byteLoop < Common.D_ASCII_Ather_CHARACTOR_CONV.Count(); byteLoop++)
                    {
                        if (Common.D_ASCII_Ather_CHARACTOR_CONV[byteLoop] == str[strLoop].ToString())
                        {
                            //置き換え
                            str = str.Replace(str[strLoop], (char)(Common.D_ASCII_Ather_CHARACTOR_byte[byteLoop + 127]));
                        }
                    }
                }

            }
            // The string is returned with all three passes applied. Input containing none of the
            // table characters comes back unchanged.
            return str;

        }

        /// <summary>
        /// Both eTop and eBottom load the file through ReadFileHex; neither changes g_FileName
        /// (the name ReadFileHex takes from the file is put back), so the caller names the file
        /// only when it shows its data. Any other kind or mode returns true without reading
        /// anything. The reader is always closed on exit, so the caller must not use sr afterwards.
        /// </summary>
        private bool ReadFileTwin(StreamReader sr, string p_FileName, int file_kind, int file_mode)
        {
            // ret stays true for every case not handled in the switch, so an unhandled kind or
            // mode counts as success.
            bool ret = true;
            // The global file name is saved before ReadFileHex can change it, and restored in the
            // finally block.
            string shownName = Common.g_FileName;
            try
            {
                // Only the edit kind is handled. For it, eTop and eBottom make the same
                // ReadFileHex call, and other modes fall through to the success return.
                if (file_kind == (int)Common.EditKind.eEdit)
                {
                    switch (file_mode)
                    {
                        case (int)Common.FileMode.eTop:
                            // A false result from ReadFileHex returns immediately. The finally
                            // block still restores the name and closes the reader.
                            if (!ReadFileHex(sr))
                            {
                                ret = false;
                                return ret;
                            }

                            break;
                        case (int)Common.FileMode.eBottom:
                            if (!ReadFileHex(sr))
                            {
                                ret = false;
                                return ret;
                            }

                            break;
                    }
                }
                // Reached for a successful read and for every kind or mode that the switch does
                // not handle.
                return ret;
            }
            catch (Exception ex)
            {
                // Exceptions from ReadFileHex are written to the console and returned as false, so
                // callers see only the boolean result.
                Console.WriteLine(ex.Message);
                ret = false;
                return ret;
            }
            finally
            {
                // The restore runs on all three exits: success, a false ReadFileHex result, and an
                // exception.
                Common.g_FileName = shownName;
                if (sr != null)
                {
                    sr.Close();
                }
            }

        }
    }
}
