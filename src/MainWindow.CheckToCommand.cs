/*
 * Encodes signal selections into hex command strings and also holds a set of main-window menu,
 * dialog and list handlers. CheckToCommand_0Re and CheckToCommand_LogCheck both write each signal
 * group into a binary string with the highest index first. They then turn that string into
 * fixed-width hex words, appended in a fixed group order. Log_CommandChange stores the log version
 * in Common.g_logCheck_List. The dialog helpers give each child window this window's Resources so
 * resource-keyed text resolves there too. The output and flag lists share the Notnull guard so
 * that selecting in one clears the other, and the flag list drop handler only acts while bOK is
 * true.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using System.IO.Ports;
using System.Windows.Interop;
using System.Windows.Threading;
using System.Xml.Serialization;
using System.Linq.Expressions;
using Microsoft.Win32;
using System.Windows.Forms.Integration;

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// Builds the hex command for entry i of Common.g_Func_Multi: IN as one X4 word, OUT as one
        /// X4 word, then flags as one X8 word per 32 flags, all joined with no separators. Each
        /// value from CtrlUsbDevice.Multi_Change must be binary digits, because the joined text
        /// goes through Convert.ToInt32(..., 2), which throws FormatException otherwise.
        /// </summary>
        public static string CheckToCommand_0Re(int i)
        {
            string str = "";
            string[] IN_String = new string[Common.IN_NUM];
            string[] OUT_String = new string[Common.OUT_NUM];
            string[] FLG_String = new string[Common.FLG_NUM];
            string check = "";

            int buf = 0;
            int cnt = 0;
            int cnt32 = 0;

            // cnt walks the array backwards while lpcnt walks the source forwards, so source
            // element 0 lands at the end of the string and becomes the least significant bit. For
            // example, sources [1,0,0] give "001", value 1, written "0001".
            cnt = Common.IN_NUM - 1;
            for (int lpcnt = 0; lpcnt < Common.IN_NUM; lpcnt++)
            {
                IN_String[cnt] = CtrlUsbDevice.Multi_Change(Common.g_Func_Multi[i].Data_IN[lpcnt]);
                // cnt reaches 0 only on the last pass, so the group is joined and encoded once,
                // after every slot has been filled.
                if (cnt == 0)
                {
                    for(int j = 0; j < IN_String.Length; j++)
                    {
                        check += IN_String[j];
                    }
                    buf = Convert.ToInt32(check, 2);
                    str += buf.ToString("X4");
                    // check is cleared so the next group starts from an empty string instead of
                    // appending to this one.
                    check = "";
                }
                cnt--;
            }

            cnt = Common.OUT_NUM -1;
            for (int lpcnt = 0; lpcnt < Common.OUT_NUM; lpcnt++)
            {
                OUT_String[cnt] = CtrlUsbDevice.Multi_Change(Common.g_Func_Multi[i].Data_OUT[lpcnt]);
                if (cnt == 0)
                {
                    for (int j = 0; j < OUT_String.Length; j++)
                    {
                        check += OUT_String[j];
                    }
                    buf = Convert.ToInt32(check, 2);
                    str += buf.ToString("X4");
                    check = "";
                }
                cnt--;
            }

            cnt = Common.FLG_NUM -1;
            for (int lpcnt = 0; lpcnt < Common.FLG_NUM; lpcnt++)
            {
                FLG_String[cnt] = CtrlUsbDevice.Multi_Change(Common.g_Func_Multi[i].Data_FLG[lpcnt]);
                if (cnt == 0)
                {
                    for (int j = 0; j < FLG_String.Length; j++)
                    {
                        check += FLG_String[j];
                    }
                    // Each time j hits a multiple of 32, the preceding 32 digits are parsed. So 64
                    // flags give two X8 words (16 hex characters), with the highest-numbered flags
                    // in the first word. Digits past the last full 32 produce no output.
                    for (int j = 1; j <= check.Length; j++)
                    {
                        if (j % 32 == 0)
                        {
                            // A chunk whose first digit is 1 parses to a negative int, and X8 then
                            // prints its two's complement bits, so every word is still exactly 8
                            // hex digits.
                            buf = Convert.ToInt32(check.Substring(cnt32 * 32, 32), 2);
                            str += buf.ToString("X8");
                            cnt32++;
                        }
                    }
                    cnt32 = 0;
                    check = "";
                }
                cnt--;
            }
            return str;
        }

        /// <summary>
        /// Builds the log-output selection command from m_CommonData.logOutSettingData with the
        /// same reverse-then-pack scheme as CheckToCommand_0Re. Groups are appended in this order:
        /// IN and OUT as X4; flags and the Multi through Counter groups as X8 words; serials as two
        /// X8 words; barcode text as X4; one hex digit per barcode set; then free text as X4.
        /// </summary>
        public static string CheckToCommand_LogCheck()
        {
            string str = "";
            string[] IN_String = new string[Common.IN_NUM];
            string[] OUT_String = new string[Common.OUT_NUM];
            string[] FLG_String = new string[Common.FLG_NUM];
            string[] MULTI_String = new string[Common.Multi_NUM];
            string[] FREE_String = new string[Common.Free_NUM];
            string[] TP_String = new string[Common.TP_NUM];
            string[] ETHER_String = new string[Common.Ether_NUM];
            string[] TIMER_String = new string[Common.Tima_NUM];
            string[] COUNT_String = new string[Common.Counta_NUM];
            string[] SERIAL_String = new string[Common.Serial_NUM];
            string[] BTXT_String = new string[CommonData.BARCODETEXT_NUM];

            string check = "";

            int buf = 0;
            int cnt = 0;
            int cnt32 = 0;

            cnt = Common.IN_NUM - 1;
            for (int lpcnt = 0; lpcnt < Common.IN_NUM; lpcnt++)
            {
                // Convert.ToInt32 on a bool gives 1 or 0, so each slot holds a single binary digit
                // and the binary parse below cannot fail on content.
                IN_String[cnt] = Convert.ToInt32(m_CommonData.logOutSettingData.signalIN[lpcnt].Selected).ToString();
                if (cnt == 0)
                {
                    for (int j = 0; j < IN_String.Length; j++)
                    {
                        check += IN_String[j];
                    }
                    buf = Convert.ToInt32(check, 2);
                    str += buf.ToString("X4");
                    check = "";
                }
                cnt--;
            }

            cnt = Common.OUT_NUM - 1;
            for (int lpcnt = 0; lpcnt < Common.OUT_NUM; lpcnt++)
            {
                OUT_String[cnt] = Convert.ToInt32(m_CommonData.logOutSettingData.signalOUT[lpcnt].Selected).ToString();
                if (cnt == 0)
                {
                    for (int j = 0; j < OUT_String.Length; j++)
                    {
                        check += OUT_String[j];
                    }
                    buf = Convert.ToInt32(check, 2);
                    str += buf.ToString("X4");
                    check = "";
                }
                cnt--;
            }

            cnt = Common.FLG_NUM - 1;
            for (int lpcnt = 0; lpcnt < Common.FLG_NUM; lpcnt++)
            {
                FLG_String[cnt] = Convert.ToInt32(m_CommonData.logOutSettingData.signalFLAG[lpcnt].Selected).ToString();
                if (cnt == 0)
                {
                    for (int j = 0; j < FLG_String.Length; j++)
                    {
                        check += FLG_String[j];
                    }
                    for (int j = 1; j <= check.Length; j++)
                    {
                        if (j % 32 == 0)
                        {
                            buf = Convert.ToInt32(check.Substring(cnt32 * 32, 32), 2);
                            str += buf.ToString("X8");
                            cnt32++;
                        }
                    }
                    // Resetting cnt32 matters here because the later groups reuse it for their own
                    // chunk offsets; without it, the next group's Substring would start past the
                    // end of its string and throw.
                    cnt32 = 0;
                    check = "";
                }
                cnt--;
            }

            // This group and the ones after it up to Counter use the same 32-bit word split as the
            // flags.
            cnt = Common.Multi_NUM - 1;
            for (int lpcnt = 0; lpcnt < Common.Multi_NUM; lpcnt++)
            {
                MULTI_String[cnt] = Convert.ToInt32(m_CommonData.logOutSettingData.signalMulti[lpcnt].Selected).ToString();
                if (cnt == 0)
                {
                    for (int j = 0; j < MULTI_String.Length; j++)
                    {
                        check += MULTI_String[j];
                    }
                    for (int j = 1; j <= check.Length; j++)
                    {
                        if (j % 32 == 0)
                        {
                            buf = Convert.ToInt32(check.Substring(cnt32 * 32, 32), 2);
                            str += buf.ToString("X8");
                            cnt32++;
                        }
                    }
                    cnt32 = 0;
                    check = "";
                }
                cnt--;
            }
            cnt = Common.Free_NUM - 1;
            for (int lpcnt = 0; lpcnt < Common.Free_NUM; lpcnt++)
            {
                FREE_String[cnt] = Convert.ToInt32(m_CommonData.logOutSettingData.signalFREE[lpcnt].Selected).ToString();
                if (cnt == 0)
                {
                    for (int j = 0; j < FREE_String.Length; j++)
                    {
                        check += FREE_String[j];
                    }
                    for (int j = 1; j <= check.Length; j++)
                    {
                        if (j % 32 == 0)
                        {
                            buf = Convert.ToInt32(check.Substring(cnt32 * 32, 32), 2);
                            str += buf.ToString("X8");
                            cnt32++;
                        }
                    }
                    cnt32 = 0;
                    check = "";
                }
                cnt--;
            }
            cnt = Common.TP_NUM - 1;
            for (int lpcnt = 0; lpcnt < Common.TP_NUM; lpcnt++)
            {
                TP_String[cnt] = Convert.ToInt32(m_CommonData.logOutSettingData.signalTP[lpcnt].Selected).ToString();
                if (cnt == 0)
                {
                    for (int j = 0; j < TP_String.Length; j++)
                    {
                        check += TP_String[j];
                    }
                    for (int j = 1; j <= check.Length; j++)
                    {
                        if (j % 32 == 0)
                        {
                            buf = Convert.ToInt32(check.Substring(cnt32 * 32, 32), 2);
                            str += buf.ToString("X8");
                            cnt32++;
                        }
                    }
                    cnt32 = 0;
                    check = "";
                }
                cnt--;
            }
            cnt = Common.Ether_NUM - 1;
            for (int lpcnt = 0; lpcnt < Common.Ether_NUM; lpcnt++)
            {
                ETHER_String[cnt] = Convert.ToInt32(m_CommonData.logOutSettingData.signalETHER[lpcnt].Selected).ToString();
                if (cnt == 0)
                {
                    for (int j = 0; j < ETHER_String.Length; j++)
                    {
                        check += ETHER_String[j];
                    }
                    for (int j = 1; j <= check.Length; j++)
                    {
                        if (j % 32 == 0)
                        {
                            buf = Convert.ToInt32(check.Substring(cnt32 * 32, 32), 2);
                            str += buf.ToString("X8");
                            cnt32++;
                        }
                    }
                    cnt32 = 0;
                    check = "";
                }
                cnt--;
            }
            cnt = Common.Tima_NUM - 1;
            for (int lpcnt = 0; lpcnt < Common.Tima_NUM; lpcnt++)
            {
                TIMER_String[cnt] = Convert.ToInt32(m_CommonData.logOutSettingData.signalTIMER[lpcnt].Selected).ToString();
                if (cnt == 0)
                {
                    for (int j = 0; j < TIMER_String.Length; j++)
                    {
                        check += TIMER_String[j];
                    }
                    for (int j = 1; j <= check.Length; j++)
                    {
                        if (j % 32 == 0)
                        {
                            buf = Convert.ToInt32(check.Substring(cnt32 * 32, 32), 2);
                            str += buf.ToString("X8");
                            cnt32++;
                        }
                    }
                    cnt32 = 0;
                    check = "";
                }
                cnt--;
            }
            cnt = Common.Counta_NUM - 1;
            for (int lpcnt = 0; lpcnt < Common.Counta_NUM; lpcnt++)
            {
                COUNT_String[cnt] = Convert.ToInt32(m_CommonData.logOutSettingData.signalCOUNTER[lpcnt].Selected).ToString();
                if (cnt == 0)
                {
                    for (int j = 0; j < COUNT_String.Length; j++)
                    {
                        check += COUNT_String[j];
                    }
                    for (int j = 1; j <= check.Length; j++)
                    {
                        if (j % 32 == 0)
                        {
                            buf = Convert.ToInt32(check.Substring(cnt32 * 32, 32), 2);
                            str += buf.ToString("X8");
                            cnt32++;
                        }
                    }
                    cnt32 = 0;
                    check = "";
                }
                cnt--;
            }
            cnt = Common.Serial_NUM - 1;
            for (int lpcnt = 0; lpcnt < Common.Serial_NUM; lpcnt++)
            {
                SERIAL_String[cnt] = Convert.ToInt32(m_CommonData.logOutSettingData.signalSERIAL[lpcnt].Selected).ToString();
                if (cnt == 0)
                {
                    for (int j = 0; j < SERIAL_String.Length; j++)
                    {
                        check += SERIAL_String[j];
                    }
                    // Serials 50..33 (18 bits) and then 32..1, each as one X8 word: always 16
                    // characters, which Multi_Change3 splits 8 + 8 on restore.
                    buf = Convert.ToInt32(check.Substring(0, Common.Serial_NUM - 32), 2);
                    str += buf.ToString("X8");
                    buf = Convert.ToInt32(check.Substring(Common.Serial_NUM - 32, 32), 2);
                    str += buf.ToString("X8");
                    check = "";
                }
                cnt--;
            }

            // Barcode text selections are packed into one X4 word, the same way as IN and OUT.
            cnt = CommonData.BARCODETEXT_NUM - 1;
            for (int lpcnt = 0; lpcnt < CommonData.BARCODETEXT_NUM; lpcnt++)
            {
                BTXT_String[cnt] = Convert.ToInt32(m_CommonData.logOutSettingData.signalBARCODETEXT[lpcnt].Selected).ToString();
                if (cnt == 0)
                {
                    for (int j = 0; j < BTXT_String.Length; j++)
                    {
                        check += BTXT_String[j];
                    }
                    buf = Convert.ToInt32(check, 2);
                    str += buf.ToString("X4");
                    check = "";
                }
                cnt--;
            }

            // Barcode sets are not packed into bits: each selection is written as its own hex
            // digit, 0 or 1, in ascending index order, so this section is BARCODE_SET_NUM
            // characters long.
            for(int lpcnt = 0; lpcnt < CommonData.BARCODE_SET_NUM; lpcnt++)
            {
                str += Convert.ToInt32(m_CommonData.logOutSettingData.signalBARCODE[lpcnt].Selected).ToString("X1");
            }  

            // Free-text selections are written into BTXT_String, and the whole buffer,
            // BARCODETEXT_NUM slots long, is joined and written as one X4 word.
            cnt = CommonData.FREETEXT_NUM - 1;
            for (int lpcnt = 0; lpcnt < CommonData.FREETEXT_NUM; lpcnt++)
            {
                BTXT_String[cnt] = Convert.ToInt32(m_CommonData.logOutSettingData.signalFREETEXT[lpcnt].Selected).ToString();
                if (cnt == 0)
                {
                    for (int j = 0; j < BTXT_String.Length; j++)
                    {
                        check += BTXT_String[j];
                    }
                    buf = Convert.ToInt32(check, 2);
                    str += buf.ToString("X4");
                    check = "";
                }
                cnt--;
            }

            return str;
        }

        /// <summary>
        /// Rebuilds the command from the current log settings and stores it in
        /// Common.g_logCheck_List, replacing the previous string.
        /// </summary>
        public static void Log_CommandChange()
        {
            Common.g_logCheck_List = CheckToCommand_LogCheck();
        }

        private void MenuItem_Click_1(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The undo menu item reuses the undo picture's click logic; null sender and arguments are
        /// passed, so picUndo_Click must not depend on them.
        /// </summary>
        private void MenuUndo_Click(object sender, RoutedEventArgs e)
        {
            picUndo_Click(null, null);
        }

        /// <summary>
        /// Shows a modal MessageBoxEX owned by this window and returns true only when the dialog's
        /// takeout is true after it closes. OKCancel, Err and str are passed through unchanged in
        /// Message_class.
        /// </summary>
        public bool MessageBox_Ex_Window(int OKCancel, int Err,string str)
        {

            bool bOk = false;

            MessageBoxEX msgBox = new MessageBoxEX(new MessageBoxEX.Message_class()
            {
                OKCancel_Type = OKCancel,
                Err_Type = Err,
                Message = str
            });

            // Sharing this window's Resources lets the dialog resolve the same resource keys as
            // the main window.
            msgBox.Resources = Resources;
            msgBox.Owner = GetWindow(this);
            // ShowDialog blocks until the dialog closes, so takeout is read only after the user
            // has answered.
            msgBox.ShowDialog();

            if (msgBox.takeout == false)
            {
                bOk = false;
            }
            else
            {
                bOk = true;
            }
            return bOk;

        }

        /// <summary>
        /// Same flow as MessageBox_Ex_Window, but it also hands a second message and an image to
        /// the dialog.
        /// </summary>
        public bool MessageBox_Ex_Window_Update(int OKCancel, int Err, string str, string str2, ImageSource image)
        {

            bool bOk = false;

            MessageBoxEX msgBox = new MessageBoxEX(new MessageBoxEX.Message_class()
            {
                OKCancel_Type = OKCancel,
                Err_Type = Err,
                Message = str,
                Message2 = str2,
                Image1 = image
            });

            msgBox.Resources = Resources;
            msgBox.Owner = GetWindow(this);
            msgBox.ShowDialog();

            if (msgBox.takeout == false)
            {
                bOk = false;
            }
            else
            {
                bOk = true;
            }
            return bOk;

        }

        public void MenuItem_Click_Search(object sender, RoutedEventArgs e)
        {
            Search_Chikan_Disp(0);
        }

        public void MenuItem_Click_Chikan(object sender, RoutedEventArgs e)
        {
            Search_Chikan_Disp(1);
        }

        /// <summary>
        /// Opens the search window on the given tab: 0 from the search menu, 1 from the Chikan
        /// menu.
        /// </summary>
        private void Search_Chikan_Disp(int index)
        {
            // Only one FormSearch may be owned at a time. If one is already open, the call does
            // nothing and the requested tab is not switched.
            foreach (System.Windows.Window childwindow in this.OwnedWindows)
            {
                if (childwindow.GetType() == typeof(FormSearch))
                {
                    return;
                }
            }
            //検索画面表示
            var wnd = new FormSearch();
            wnd.Resources = Resources;
            // Initial item names are looked up here with FindResource, which throws if either key
            // is missing.
            wnd.signalItem_Search_Shoki.strName = FindResource("SearchSelect").ToString();
            wnd.signalItem_Chikann_Shoki.strName = FindResource("ChikannSelect").ToString();

            wnd.frmMain = this;
            wnd.SC_tab.SelectedIndex = index;
            wnd.Owner = this;
            // Show is modeless, so the main window stays usable; setting Owner first places the
            // window in OwnedWindows for the check above.
            wnd.Show();
        }

        //全フォームの色を赤から黒に変更
        public void Color_Reset_All()
        {
            // Clears the selection colour on every output and flag program entry, then on the log
            // output program, with the error messages reset in between.
            for (int i = 0; i < Common.OUT_NUM; i++)
            {
                m_CommonData.programOutData[i].SelColorClear();
            }
            for (int i = 0; i < Common.FLG_NUM; i++)
            {
                m_CommonData.programFlgData[i].SelColorClear();
            }
            //エラーメッセージ初期化
            Err_Message_Clear();
            m_CommonData.logOutProgram.SelColorClear();
        }

        private void MenuItem_Click_2(object sender, RoutedEventArgs e)
        {
            // The menu item's Tag holds a percentage as an integer; for example, Tag 120 sets the
            // font size to 120 and shows "120%" in FontSize_Combo.
            MenuItem menu = (MenuItem)sender;
            FontSize_Chenge(Convert.ToInt32(menu.Tag));
            FontSize_Combo.Text = menu.Tag.ToString() + "%";
        }

        private void lstOut_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Notnull guards against reentry. Clearing lstFlg's selection fires
            // lstFlg_SelectionChanged, which sees Notnull true and leaves lstOut alone. Without
            // the guard, the two handlers would clear each other's selection in turn.
            if (Notnull == false)
            {
                Notnull = true;
                lstFlg.SelectedItem = null;
                Notnull = false;
            }
        }

        private void lstFlg_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Mirror of lstOut_SelectionChanged: selecting a flag clears any output selection.
            if (Notnull == false)
            {
                Notnull = true;
                lstOut.SelectedItem = null;
                Notnull = false;
            }
        }

        private void MenuItem_Click_3(object sender, RoutedEventArgs e)
        {

        }
        
        public void MenuItem_Click_4(object sender, RoutedEventArgs e)
        {
            Select_Value_Set();
        }

        private void MenuItem_Click_5(object sender, RoutedEventArgs e)
        {
            // The help file is looked for in the folder of the running executable, taken from the
            // first command-line argument.
            string path = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(System.Environment.GetCommandLineArgs()[0]));
            string filetype = ""; 

            // Now_Langage 0 selects the SIOX_m* file pattern, and any other value selects
            // SIOX-E_m*.
            if (Now_Langage == 0)
            {
                filetype = "SIOX_m*";
            }
            else
            {
                filetype = "SIOX-E_m*";
            }

            string[] files = System.IO.Directory.GetFiles(path,filetype);

            if (files.Length != 0)
            {
                System.Diagnostics.Process p = new System.Diagnostics.Process();

                // Only the first matching file is opened.
                p.StartInfo.FileName = files[0];

                try
                {
                    // Start returning false and a Win32Exception, such as when no program can open
                    // the file, both end in the same status bar message instead of an unhandled
                    // error.
                    if (p.Start() == false)
                    {
                        m_CommonData.StatusBarMsg = FindResource("Adobe Readerをインストールしてください").ToString(); 
                    }
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    m_CommonData.StatusBarMsg = FindResource("Adobe Readerをインストールしてください").ToString();
                }
            }
            else
            {
                // No matching file is reported with a different status bar message.
                m_CommonData.StatusBarMsg = FindResource("ヘルプファイルが壊れています").ToString();
            }
        }

        private void MenuItem_Click_6(object sender, RoutedEventArgs e)
        {
            // Shows the update window modally, with this window's resources so its keyed text
            // resolves.
            var wnd = new UpdateWindow();
            wnd.Resources = Resources;
            wnd.ShowDialog();
        }

        private void MenuItem_Click_7(object sender, RoutedEventArgs e)
        {
            // Tag holds the language number. LanguageSwitch runs first and LangUpdate after it, so
            // the update sees the new language.
            MenuItem menu = (MenuItem)sender;
            Language_SelectionChanged(Convert.ToInt32(menu.Tag));
        }

        private void Language_SelectionChanged(int a)
        {
            LanguageSwitch(a);
            LangUpdate();
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // The log panel's first child must be a UserSD_Read, or the cast throws
            // InvalidCastException. It gets the window's Resources before reflesh_lang so it
            // resolves text from them.
            var SUD = (UserSD_Read)LogPanel.Children[0];
            SUD.Resources = Resources;
            SUD.reflesh_lang();
        }

        /// <summary>
        /// Looks up a resource string by key from any thread: Dispatcher.Invoke runs the lookup on
        /// the UI thread and waits, so str is filled in before it is returned.
        /// </summary>
        public string MessageMake(string key)
        {
            var str="";  
            Application.Current.Dispatcher.Invoke(delegate
            {
                str = FindResource(key).ToString();
            });
            return str;
        }

        public void FlgListBox_Drop(object sender, DragEventArgs e)
        {
            // The drop is handled only while bOK is true. Every path through this method leaves
            // bOK false, so a later drop needs bOK set again.
            if (bOK == true)
            {
                //ドロップ位置の特定
                Point point = e.GetPosition(lstFlg);
                // Only ListBoxItem payloads are handled; any other data ends the drop with no
                // move.
                var data = e.Data.GetData(typeof(ListBoxItem)) as ListBoxItem;

                if (data == null)
                {
                    bOK = false;
                    return;
                }

                //現在位置の決定
                var vm = data.DataContext as CustomInputBox;
                // The source index is found through the item's CustomInputBox DataContext in
                // FlgItems.
                var OldItem = FlgItems.IndexOf(vm);

                //移動先の決定(Listの中でマウスより上なら移動先が見つかる)
                var count = FlgItems.Count;

                // The target is the first item whose vertical midpoint, in lstFlg coordinates,
                // lies below the drop point. With midpoints at 10, 30 and 50, a drop at y 35 moves
                // the item to index 2, and a drop at y 5 moves it to index 0. Items with no
                // generated container are skipped.
                for (int i = 0; i < count; i++)
                {
                    var item = lstFlg.ItemContainerGenerator.ContainerFromIndex(i) as ListBoxItem;
                    if (item != null)
                    {
                        var cpoint = lstFlg.PointFromScreen(item.PointToScreen(new Point(0, item.ActualHeight / 2)));
                        if (point.Y < cpoint.Y)
                        {
                            bOK = false;
                            DropChange_Pro(OldItem, i);
                            return;
                        }
                    }
                }
                //移動先がなかったらリストの最後
                var maxpoint = count-1;
                // A drop below every midpoint, such as at y 60 in the example above, goes to the
                // last index, count - 1.
                DropChange_Pro(OldItem, maxpoint);
            }
            bOK = false;
            Console.WriteLine(bOK == true);
        }
    }
}
