/*
 * Manages a palette window of bookmarked monitor signals. The static IOList holds each bookmark as
 * a name string such as "RUN" or "IN5", and the shared Monitor_Palette.viewItems_BookMark_lst
 * holds one UC_MonitorPalette control per bookmark. On construction, BookMark_Start rebuilds the
 * controls from IOList by resolving each name to a SignalItem and then to a label and MonitorIO.
 * The move, remove, clear and sort handlers edit both lists in step, so a name's position in
 * IOList is expected to match its control's position in the view list. Closing only hides the
 * window unless Close_flg is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace WelvaVia
{
    public partial class MonitorPaletteWindow : Window
    {
        public enum IO_Type
        {
            In,
            Out,
            Flag,
            Multi,
            Run,
            Init,
            Ether,
            TP,
            Timer,
            Counter,
            Free,
            Num
        }
        /// <summary>
        /// Read by MonitorPaletteWindow_Closing: while this stays false a close request is
        /// cancelled and the window is hidden, and only when it is true does the window actually
        /// close.
        /// </summary>
        public bool  Close_flg = false; //画面の終了：false　hideのみ：true
        private IO_Type _io_type; //ｴﾃﾞｨｯﾄ画面情報用

        #region <Items>
        //ﾘｽﾄボックス title text 用
        private ObservableCollection<MonitorPalettelist> _Items = new ObservableCollection<MonitorPalettelist>();

        /// <summary>
        /// Wraps one palette control as an entry for the Items collection.
        /// </summary>
        public class MonitorPalettelist
        {
            public UC_MonitorPalette PaletteObject { get; set; }
        }

        #endregion

        #region "Data"

        private MonitorWindow _Monitorwindow;

        public MonitorWindow Monitorwindow
        {
            get { return _Monitorwindow; }
            set { _Monitorwindow = value; }
        }

        public ObservableCollection<MonitorPalettelist> Items
        {
            set { _Items = value; }
            get { return _Items; }
        }

        //　新しいﾀﾌﾞ管理ﾓﾆﾀｰビュー保存
        private static List <string> _IOList  = new List<string>();

        /// <summary>
        /// Static, so every instance of this window shares one bookmark list. Entries are
        /// IO_name_origin strings built in BookMark_Start, such as "RUN" or "IN5", and they are
        /// what Name_SignalItem_Cange parses.
        /// </summary>
        public static List<string> IOList 
        {
            get { return MonitorPaletteWindow._IOList; }
            set { MonitorPaletteWindow._IOList = value; }
        }
        //以下ロジック画面用信号出力
        public IO_Type io_type
        {
            get { return _io_type; }
            set { _io_type = value; }
        }

        //SignalItem class item
        SignalItem item_RUN = new SignalItem { strName = "RUN" };
        /// <summary>
        /// Together with item_RUN above, these fixed items carry only a strName.
        /// Name_SignalItem_Cange returns them for the unnumbered names, so Signal_Ana can classify
        /// them by that strName.
        /// </summary>
        SignalItem item_INIT = new SignalItem { strName = "INIT" };
        SignalItem item_SER_ERR1 = new SignalItem { strName = "SER_ERR1" };
        SignalItem item_SER_ERR2 = new SignalItem { strName = "SER_ERR2" };
        SignalItem item_SER_ERR3 = new SignalItem { strName = "SER_ERR3" };
        SignalItem item_SER_ERR4 = new SignalItem { strName = "SER_ERR4" };
        SignalItem item_BAR_ERR1 = new SignalItem { strName = "BAR_ERR1" };
        SignalItem item_BAR_ERR2 = new SignalItem { strName = "BAR_ERR2" };
        SignalItem item_BAR_ERR3 = new SignalItem { strName = "BAR_ERR3" };
        SignalItem item_BAR_ERR4 = new SignalItem { strName = "BAR_ERR4" };
        SignalItem item_BAR_ERR5 = new SignalItem { strName = "BAR_ERR5" };
        SignalItem item_LOG_ERR1 = new SignalItem { strName = "LOG_ERR1" };
        #endregion

        /// <summary>
        /// The window reuses the main window's resources, so FindResource lookups such as the
        /// localized labels in Signal_Ana resolve against them. It binds to the shared
        /// Monitor_Palette data and adds the tab view. It then rebuilds the bookmark controls from
        /// IOList.
        /// </summary>
        public MonitorPaletteWindow(MonitorWindow _Monitorwindow_)
        {
            InitializeComponent();

            //古いデータ使用不可のため
            this.Resources = MainWindow.m_CommonData.main.Resources;

            _Monitorwindow = _Monitorwindow_;

            // The DataContext is the shared Monitor_Palette object whose viewItems_BookMark_lst
            // BookMark_Start fills, so every instance works on the same bookmark collection.
            this.DataContext = MainWindow.m_CommonData.Monitor_Palette;

            MonitorPaletteTab a = new MonitorPaletteTab(this, Monitorwindow);
            Tab_Monitor_Pnl.Children.Add(a);
            // Runs after the DataContext is set so the rebuilt controls land in the collection
            // this window shows. Each call appends one control per IOList entry and does not clear
            // the list first.
            BookMark_Start();
            Signal_All_Expander.Collapsed += Signal_All_Expander_Collapsed;
        }


        /// <summary>
        /// For each IOList name, builds one UC_MonitorPalette and appends it to
        /// viewItems_BookMark_lst in IOList order, so control index i matches IOList[i]. The
        /// display label, origin name, number and MonitorIO all come from Signal_Ana, applied to
        /// the SignalItem that Name_SignalItem_Cange resolves.
        /// </summary>
        private void BookMark_Start()
        {
            for (int i = 0; i < IOList.Count; i++)
            {
                string  strLabel = "";
                string strLabel_        = "";
                int nNumber_Num         = 0;
                MonitorIO    monitorIO_ = null; //monitorio共通クラス

                SignalItem item = new SignalItem();
                // Resolves the stored string, for example "IN5", to its SignalItem. If parsing or
                // the array lookup fails, a fresh SignalItem is returned instead.
                item = Name_SignalItem_Cange(IOList[i]);
                // Classification uses the resolved item's strName and strNo, not the IOList string
                // itself. nNumber_Num comes back as 0 for the unnumbered kinds.
                Signal_Ana(item.strName, item.strNo, out strLabel, out strLabel_, out nNumber_Num, out monitorIO_);

                UC_MonitorPalette  uc  = new UC_MonitorPalette();

                // The error signals use the same "IN_IO_Lump" checkbox style as inputs.
                if (item.strName == "SER_ERR1" ||
                    item.strName == "SER_ERR2" ||
                    item.strName == "SER_ERR3" ||
                    item.strName == "SER_ERR4" ||
                    item.strName == "BAR_ERR1" ||
                    item.strName == "BAR_ERR2" ||
                    item.strName == "BAR_ERR3" ||
                    item.strName == "BAR_ERR4" ||
                    item.strName == "BAR_ERR5" ||
                    item.strName == "LOG_ERR1")
                {
                    uc.IO_Lump_CheckBox.Style = (Style)uc.FindResource("IN_IO_Lump");
                }

                // Also applies the input style to names containing "IN". INIT and TP names are
                // excluded because they contain that text without being input signals.
                if (item.strName.Contains("IN") && !item.strName.Contains("INIT") && !item.strName.Contains("TP"))
                {
                    uc.IO_Lump_CheckBox.Style = (Style)uc.FindResource("IN_IO_Lump");
                }

                //管理保存ﾃﾞｰﾀ
                uc.IO_name = strLabel + " " + nNumber_Num.ToString(); //一括処理用
                 
                // Builds names from the numbers. For label "IN" and number 5, IO_name becomes "IN
                // 5", the visible text "IN 5" and IO_name_origin "IN5". For RUN (number 0) the
                // origin is just "RUN". IO_name_origin is the exact string the move, remove and
                // sort handlers search for in IOList.
                if (nNumber_Num == 0)
                {
                    uc.IO_name_origin = strLabel_;
                    uc.IO_Name_Text.Text = strLabel; //インジ、タイマー、カウンター時にコメントを表示
                }
                else
                {
                    uc.IO_Name_Text.Text = strLabel + " " + nNumber_Num.ToString(); //インジ、タイマー、カウンター時にコメントを表示
                    uc.IO_name_origin = strLabel_ + nNumber_Num.ToString(); //intの場合は数値も加算
                }

                // Sort_Allocation reads Signal_Index as the secondary sort key within a signal
                // kind.
                uc.Signal_Index = nNumber_Num;

                
                //textに
                string strComment = item.strMemo;

                //RUN　INIT入力動作はなし
                if (!item.strName.Contains("RUN") && !item.strName.Contains("INIT"))
                {
                    // The item's memo is appended to the visible text for every kind except RUN
                    // and INIT.
                    uc.IO_Name_Text.Text += strComment;
                }

                //一括形状変更用
                uc.IO_Lump_CheckBox.DataContext     = monitorIO_;


                //ListViewに追加 
                MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Add(uc);

            }
        }

        /// <summary>
        /// Moves the selected bookmark up one place in both the view list and IOList. Moving the
        /// first item is refused.
        /// </summary>
        private void ListBox_Up_Click(object sender, RoutedEventArgs e)
        {
            //何も選択されていなければ抜ける

            if (MonitorPalette_ListBox.SelectedItems.Count == 0)
            {
                return;
            }

            //先頭には移動させない
            if (MonitorPalette_ListBox.SelectedIndex == 0)
            {
                return;
            }

            //先に項目を保存
            object obj = MonitorPalette_ListBox.SelectedItem;
            int a = MonitorPalette_ListBox.SelectedIndex;

            UC_MonitorPalette uc = MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst[a];

            // The IOList position is looked up by name rather than reusing the view index. IndexOf
            // and Remove both act on the first matching name.
            int c = 0;

            //登録番号を変更
            c = IOList.IndexOf(uc.IO_name_origin);

            //選択項目の削除
            MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.RemoveAt(a);

            // Removing before inserting is what makes the insert at c - 1 land one place earlier.
            IOList.Remove(uc.IO_name_origin);

            //タイトルバージョン
            //リスト項目を挿入
            MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Insert(a - 1, (UC_MonitorPalette)obj);
            
            // Example: with IOList ["RUN","IN1","OUT2"] and OUT2 selected at index 2, c is 2.
            // Removal leaves ["RUN","IN1"], and inserting at 1 gives ["RUN","OUT2","IN1"].
            IOList.Insert(c - 1,uc.IO_name_origin );

            //上に詰めて再選択させる
            MonitorPalette_ListBox.SelectedIndex = a - 1;
        }

        /// <summary>
        /// Mirrors ListBox_Up_Click but moves the selection one place down. Moving the last item is
        /// refused.
        /// </summary>
        private void ListBox_Down_Click(object sender, RoutedEventArgs e)
        {

            if (MonitorPalette_ListBox.SelectedItems.Count == 0)
            {
                return;
            }

            //末尾には移動させない
            if (MonitorPalette_ListBox.SelectedIndex == MonitorPalette_ListBox.Items.Count - 1)
            {
                return;
            }

            //先に項目を保存
            object obj = MonitorPalette_ListBox.SelectedItem;
            int a = MonitorPalette_ListBox.SelectedIndex;

      
            UC_MonitorPalette uc = MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst[a];

            int c = 0;

            //登録番号を変更
            c = IOList.IndexOf(uc.IO_name_origin);

            //選択項目の削除
            MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.RemoveAt(a);

            IOList.Remove(uc.IO_name_origin);

            //タイトルバージョン
            //リスト項目を挿入
            MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Insert(a + 1, (UC_MonitorPalette)obj);

            // After the removal, index c + 1 is one past the old slot. Example:
            // ["RUN","IN1","OUT2"] with RUN at c = 0 becomes ["IN1","OUT2"], and inserting at 1
            // gives ["IN1","RUN","OUT2"].
            IOList.Insert(c + 1, uc.IO_name_origin);


            //下に移動して再選択させる
            MonitorPalette_ListBox.SelectedIndex = a + 1;
        }

        /// <summary>
        /// Deletes the selected bookmark from both the view list and IOList. Nothing happens when
        /// no item is selected.
        /// </summary>
        private void OneClear_Click(object sender, RoutedEventArgs e)
        {
            //何も選択されていなければ抜ける
            if (MonitorPalette_ListBox.SelectedItems.Count == 0)
            {
                return;
            }

            int a = MonitorPalette_ListBox.SelectedIndex;

      
            UC_MonitorPalette uc = MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst[a];

            //選択項目の削除
            MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.RemoveAt(a);

            // Removes only the first IOList entry whose name matches the control's origin name.
            IOList.Remove(uc.IO_name_origin);

        }

        /// <summary>
        /// Keeps the window alive for reuse. Unless Close_flg is true the close is cancelled and
        /// the window is only hidden.
        /// </summary>
        protected virtual void MonitorPaletteWindow_Closing(object sender, CancelEventArgs e)
        {
            if (!Close_flg)
            {
                e.Cancel = true; 
                Hide(); //hideのみ
            }
        }


        /// <summary>
        /// Asks for confirmation in a modal MessageBoxEX using this window's resources. If
        /// confirmed, it empties both the bookmark controls and IOList.
        /// </summary>
        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MessageBoxEX mz = new MessageBoxEX(new MessageBoxEX.Message_class
            {
                OKCancel_Type = 1,
                Err_Type = 0,
                Message = this.FindResource("初期化します。よろしいですか？").ToString(),
            });

            mz.Resources = this.Resources;
            mz.Owner = GetWindow(this);     //ｵｰﾅｰ別PCで表示

            // ShowDialog blocks until the box closes. takeout is then false on cancel, and the
            // lists are left untouched.
            mz.ShowDialog();

            //メッセージ選択画面ｷｬﾝｾﾙ
            if (mz.takeout == false)
            {
                return;
            }


            // Both lists are cleared together so they stay the same length.
            MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Clear();

            IOList.Clear();
        }

    
        #region <SignalItem共通変換処理>　
                /// <summary>
                /// Maps a bookmark name string to a SignalItem. Fixed names return the matching
                /// item_ field. Numbered names strip the keyword, parse the rest as a 1-based
                /// number, and return that element of the shared signal array. Any exception from
                /// parsing or indexing is swallowed, and the freshly constructed SignalItem is
                /// returned instead.
                /// </summary>
                private SignalItem Name_SignalItem_Cange(string strName)
                {
                    SignalItem outSignalItem = new SignalItem();

                    try
                    {
                        int index = 0;

                        //監視ﾊﾟﾚｯﾄ
                        string ss = switchStrings.FirstOrDefault(s => strName.ToUpper().Contains(s));
                        // The keyword is the first switchStrings entry contained in the
                        // upper-cased name, so the order of that array decides overlaps. "INIT" is
                        // tested before "IN", and "TP_CLK" before both "CLK" and "TP". A name
                        // containing "-" matches the first entry, "-", which has no case and falls
                        // to default.
                        switch (ss)
                        {
                            //特殊
                            case "RUN":
                                outSignalItem = item_RUN;
                                break;
                            case "INIT":
                                outSignalItem = item_INIT;
                                break;
                            case "SER_ERR1":
                                outSignalItem = item_SER_ERR1;
                                break;
                            case "SER_ERR2":
                                outSignalItem = item_SER_ERR2;
                                break;
                            case "SER_ERR3":
                                outSignalItem = item_SER_ERR3;
                                break;
                            case "SER_ERR4":
                                outSignalItem = item_SER_ERR4;
                                break;
                            case "BAR_ERR1":
                                outSignalItem = item_BAR_ERR1;
                                break;
                            case "BAR_ERR2":
                                outSignalItem = item_BAR_ERR2;
                                break;
                            case "BAR_ERR3":
                                outSignalItem = item_BAR_ERR3;
                                break;
                            case "BAR_ERR4":
                                outSignalItem = item_BAR_ERR4;
                                break;
                            case "BAR_ERR5":
                                outSignalItem = item_BAR_ERR5;
                                break;
                            case "LOG_ERR1":
                                outSignalItem = item_LOG_ERR1;
                                break;

                            //直値(作画名をindex番号に変更)
                            case "IN":
                                // Example: "IN5" becomes "5", so index is 5 and signalIN[4] is
                                // returned. Replace works on the original casing of strName, while
                                // the keyword match used the upper-cased copy.
                                index = Convert.ToInt32(strName.Replace("IN", ""));
                                outSignalItem = MainWindow.m_CommonData.signalIN[index - 1];
                                break;
                            case "OUT":
                                index = Convert.ToInt32(strName.Replace("OUT", ""));
                                outSignalItem = MainWindow.m_CommonData.signalOUT[index - 1];
                                break;
                            case "FLG":
                                index = Convert.ToInt32(strName.Replace("FLG", ""));
                                outSignalItem = MainWindow.m_CommonData.signalFLAG[index - 1];
                                break;
                            case "MULTI":
                                index = Convert.ToInt32(strName.Replace("MULTI", ""));
                                outSignalItem = MainWindow.m_CommonData.signalMulti[index - 1];
                                break;
                            case "FREE":
                                index = Convert.ToInt32(strName.Replace("FREE", ""));
                                outSignalItem = MainWindow.m_CommonData.signalFREE[index - 1];
                                break;
                            case "ETHER":
                                index = Convert.ToInt32(strName.Replace("ETHER", ""));
                                outSignalItem = MainWindow.m_CommonData.signalETHER[index - 1];
                                break;

                            // "TP_CLK3" reaches this case instead of CLK or TP because of the
                            // switchStrings order. Stripping "TP_CLK" leaves "3", which selects
                            // signalTPJIKOKU[2].
                            case "TP_CLK":
                                index = Convert.ToInt32(strName.Replace("TP_CLK", ""));
                                outSignalItem = MainWindow.m_CommonData.signalTPJIKOKU[index - 1];
                                break;
                            case "CLK":
                                index = Convert.ToInt32(strName.Replace("CLK", ""));
                                outSignalItem = MainWindow.m_CommonData.signalJIKOKU[index - 1];
                                break;
                            case "TP":
                                index = Convert.ToInt32(strName.Replace("TP", ""));
                                outSignalItem = MainWindow.m_CommonData.signalTP[index - 1];
                                break;

                            // Unmatched names, including those caught by "-", keep the freshly
                            // constructed SignalItem.
                            default:
                                break;
                        }

                    }
                    catch (Exception)
                    {
                    }
                    // If an exception is swallowed after index was set, this still returns the
                    // initial new SignalItem, because the assignment to outSignalItem comes after
                    // the array access.
                    return outSignalItem;
                }
 
        /// <summary>
        /// 今の所：文字列前段処理用大域変数(定数)
        /// </summary>
        public static string[] switchStrings = {
                                                    "-",
                                                     "RUN",
                                                     "INIT",
                                                     "TP_CLK",
                                                     "SER_ERR1",
                                                     "SER_ERR2",
                                                     "SER_ERR3",
                                                     "SER_ERR4",

                                                     "BAR_ERR1", "BAR_ERR2",  "BAR_ERR3",  "BAR_ERR4",  "BAR_ERR5",  "LOG_ERR1", "IN", "OUT", "FLG", "MULTI", "FREE", "ETHER", "CLK", "TP"
                                                 };
        #endregion



        //登録順番号
        class Sort_Item
        {
            /// <summary>
            /// Sort key for one bookmark. Signal receives a Sort_Order rank and Index the signal
            /// number, both filled by Sort_Allocation in Sort_Pro.
            /// </summary>
            private int _Id;
            private int _Signal;
            private int _Index;

            public int Id
            {
                get { return _Id; }
                set { _Id = value; }
            }


            public int Signal
            {
                get { return _Signal; }
                set { _Signal = value; }
            }


            public int Index
            {
                get { return _Index; }
                set { _Index = value; }
            }


        }
        /// <summary>
        /// Ranks used as the primary sort key: RUN is 0, INIT 1, SER_ERR1 to SER_ERR4 are 2 to 5,
        /// BAR_ERR1 to BAR_ERR5 are 6 to 10, IN 11, OUT 12, FLAG 13, ETHER 14, TP 15, MULTI 16,
        /// FREE 17, CLK 18 and TP_CLK 19.
        /// </summary>
        private enum Sort_Order
        {
            RUN,
            INIT,
            SER_ERR1,
            SER_ERR2 ,
            SER_ERR3 ,
            SER_ERR4,
            BAR_ERR1 ,
            BAR_ERR2 , 
            BAR_ERR3 , 
            BAR_ERR4 , 
            BAR_ERR5 , 
            IN ,  
            OUT ,
            FLAG ,
            ETHER,
            TP,
            MULTI,
            FREE ,
            CLK ,
            TP_CLK
        };


        /// <summary>
        /// Switches off automatic sizing and enforces a 1200 minimum width while the all-signals
        /// expander is open.
        /// </summary>
        private void Signal_All_Expander_Expanded(object sender, RoutedEventArgs e)
        {
            #region <画面サイズ整調のため>　
                SizeToContent = SizeToContent.Manual;
            //　ｴｷｽﾊﾟﾝﾀﾞの時
                this.MinWidth = 1200;

            #endregion
        }
        /// <summary>
        /// Shrinks the window back to 440 wide when the expander closes. This is skipped when
        /// Monitor_Palette.Signal_All is set.
        /// </summary>
        private void Signal_All_Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            #region <画面サイズ整調のため>　
            //ｴｷｽﾊﾟﾝﾀﾞ解除時
                //previewの時は解除のみ
                if(MainWindow.m_CommonData.Monitor_Palette.Signal_All )
                {
                    // With Signal_All set, the current width and minimum width are kept.
                    return;
                }

                // MinWidth is lowered before Width so the 440 width is not held back by the 1200
                // minimum set on expand.
                this.MinWidth = 440;
                this.Width = 440;

                #endregion
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }
        #region <信号のアナライズ処理>　
        /// <summary>
        /// Derives the display label, the origin name stored in IOList, the 1-based number and the
        /// shared MonitorIO for one signal. The outputs default to empty strings, 0 and null, which
        /// is what unmatched names get. Keyword lookup follows the same switchStrings order as
        /// Name_SignalItem_Cange. For numbered kinds, strNo is parsed and the MonitorIO array is
        /// indexed at number - 1, and neither step is guarded here, so a bad number propagates to
        /// the caller.
        /// </summary>
        private void Signal_Ana(string strName,
                                string strNo,
                                out string label, 
                                out string label_origin,
                                out int number_num,
                               out  MonitorIO monitorIO)
        {
            label = "";
            label_origin = "";
            number_num = 0;
            monitorIO = null;

            

            //監視ﾊﾟﾚｯﾄ
            string ss = switchStrings.FirstOrDefault(s => strName.ToUpper().Contains(s));
            // Unnumbered kinds leave number_num at 0, which BookMark_Start uses to omit the number
            // from names.
            switch (ss)
            {
                case "RUN":
                    monitorIO = MainWindow.m_CommonData.RUNMonitorIO;

                    label = "RUN";
                    label_origin = "RUN";
                    break;
                case "INIT":
                    monitorIO = MainWindow.m_CommonData.INITMonitorIO;

                    label = "INIT";
                    label_origin = "INIT";
                    break;
                case "SER_ERR1":
                    

                    monitorIO = MainWindow.m_CommonData.SerialCutMonitorIO;
    
                    label = this.FindResource("切出しｴﾗｰ").ToString();

                    label_origin = "SER_ERR1";
                    break;
                case "SER_ERR2":
                    

                    monitorIO = MainWindow.m_CommonData.SerialMechaMonitorIO ;

                    label = this.FindResource("機器ｱﾗｰﾑ").ToString();
                   
                    label_origin = "SER_ERR2";
                    break;
                case "SER_ERR3":
                    

                    monitorIO = MainWindow.m_CommonData.SerialTimeoutMonitorIO;

                    label = this.FindResource("ﾀｲﾑｱｳﾄｴﾗｰ").ToString();

                    label_origin = "SER_ERR3";
                    break;
                case "SER_ERR4":

                    
                    monitorIO = MainWindow.m_CommonData.SerialCutErrMonitorIO;

                    label = this.FindResource("シリアル切り出し失敗").ToString();
                    label_origin = "SER_ERR4";
                    break;
                    //バーコード
                case "BAR_ERR1":  //一段目シリアル
                    
                    // BAR_ERR1, BAR_ERR2, BAR_ERR3 and BAR_ERR5 all bind to
                    // BarcodeTimeoutErrMonitorIO, so their checkboxes share one data context. Only
                    // BAR_ERR4 has its own.
                    monitorIO = MainWindow.m_CommonData.BarcodeTimeoutErrMonitorIO ;

                    label = this.FindResource("最新スキャン値クリア").ToString() + "1";

                    label_origin = "BAR_ERR1";
                    break;
                // Shares BAR_ERR1's resource text but ends with "2" instead of "1", so the two
                // labels differ.
                case "BAR_ERR5":
                    
                    monitorIO = MainWindow.m_CommonData.BarcodeTimeoutErrMonitorIO;

                    label = this.FindResource("最新スキャン値クリア").ToString() + "2";
                    label_origin = "BAR_ERR5";
                    break;
                case "BAR_ERR2":
                  
                    monitorIO = MainWindow.m_CommonData.BarcodeTimeoutErrMonitorIO ;

                    label = this.FindResource("バーコードテキストクリア").ToString();

                    label_origin = "BAR_ERR2";
                    break;
                case "BAR_ERR3":
                    

                    monitorIO = MainWindow.m_CommonData.BarcodeTimeoutErrMonitorIO ;

                    label = this.FindResource("バーコード登録クリア").ToString();
                    label_origin = "BAR_ERR3";
                    break;
                case "BAR_ERR4":
                    
                    monitorIO = MainWindow.m_CommonData.BarcodeCutErrMonitorIO;  

                    label = this.FindResource("バーコード切り出し失敗").ToString();

                    label_origin = "BAR_ERR4";
                    break;
                case "LOG_ERR1":

                    
                    monitorIO = MainWindow.m_CommonData.LogErrMonitorIO;  //logerr共通クラス

                    label = this.FindResource("ログエラー").ToString();

                    label_origin = "LOG_ERR1";
                    break;

                //時計

                case "TP_CLK":
                    //文字列から数字を取る
                    number_num = Convert.ToInt32(strNo);

                    
                    // Example: strNo "3" gives number_num 3 and TPJikokuMonitorIO[2]. The label is
                    // "TP_" followed by the localized clock text.
                    monitorIO = MainWindow.m_CommonData.TPJikokuMonitorIO [number_num - 1];

                    label = "TP_" + this.FindResource("Jikoku").ToString();
                    label_origin = "TP_CLK";
                    break;
                case "CLK":
                    //文字列から数字を取る
                    number_num = Convert.ToInt32(strNo);

                    

                     monitorIO = MainWindow.m_CommonData.DateMonitorIO[number_num - 1];

                    label = this.FindResource("Jikoku").ToString();
                    label_origin = "CLK";                   
                    break;
                case "TP":
                    //文字列から数字を取る
                    number_num = Convert.ToInt32(strNo);

                    
                    monitorIO = MainWindow.m_CommonData.TPMonitorIO [number_num - 1];

                    label = "TP";
                    label_origin = "TP";
                    break;
                case "IN":
                    //文字列から数字を取る
                    number_num = Convert.ToInt32(strNo);

                    monitorIO = MainWindow.m_CommonData.INMonitorIO [number_num - 1];

                    label = "IN";
                    label_origin = "IN";
                    break;
                case "OUT":
                    //文字列から数字を取る
                    number_num = Convert.ToInt32(strNo);
                    monitorIO = MainWindow.m_CommonData.OUTMonitorIO [number_num - 1];
                    label = "OUT";
                    label_origin = "OUT";
                    break;
                case "FLG":
                    //文字列から数字を取る
                    number_num = Convert.ToInt32(strNo);

                
                    monitorIO = MainWindow.m_CommonData.FLAGMonitorIO [number_num - 1];

                    label = "FLG";
                    label_origin = "FLG";
                    break;
                case "MULTI":
                    //文字列から数字を取る
                    number_num = Convert.ToInt32(strNo);

                    
                    monitorIO = MainWindow.m_CommonData.MultiMonitorIO [number_num - 1];

                    label = this.FindResource("Multi").ToString();
                    label_origin = "MULTI";
                    break;
                case "FREE":
                    //文字列から数字を取る
                    number_num = Convert.ToInt32(strNo);

                    
                    monitorIO = MainWindow.m_CommonData.FreeMonitorIO[number_num - 1];

                    label = this.FindResource("Free").ToString();
                    label_origin = "FREE";
                    break;
                case "ETHER":
                    //文字列から数字を取る
                    number_num = Convert.ToInt32(strNo);

                    
                    monitorIO = MainWindow.m_CommonData.EtherMonitorIO[number_num - 1];

                    label = "Ether";
                    label_origin = "ETHER";
                    break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Sorts the bookmark list on demand.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Sort_Pro();
        }

        //個別処理関数

        private void Sort_Pro()
        {
            // Reorders viewItems_BookMark_lst in place by the keys from Sort_Allocation and
            // repeats every move in IOList at the same index, which relies on the two lists being
            // in the same order. The method walks j from the last index down. For each j it
            // compares the item at j with earlier items at j - p and moves the item at j forward
            // to j - p whenever it ranks lower.
            int Signal;
            int Index;
            int p;
            bool change = false;

            // Example: [IN2, IN1] at j = 1 with p = 1 compares IN1 against IN2. Index 1 is lower
            // than 2, so IN1 moves to 0, giving [IN1, IN2]. IOList gets the same move.
            for (int j = MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Count - 1; j >= 0; j--)
            {
                p = 0;

                // Runs until j - p drops below 0. change is always reset to false before that
                // break, so no flag carries over to the next j.
                while (true)
                {
                    p++;

                    // After a move, p++ followed by p-- keeps the same gap. That re-compares the
                    // item that shifted into slot j with the one just moved, instead of skipping
                    // ahead.
                    if (change)
                    {
                        p--;
                    }
                
                    change = false;


                    //jの値を超えないように
                    if ((j - p) < 0)
                    {
                        break;
                    }
                    Sort_Item A = new Sort_Item();
                    Sort_Item B = new Sort_Item();

                    // Keys are compared as Id, then Signal rank, then Index. For example, "IN3"
                    // has Signal 11 and Index 3, so it sorts before "OUT1" with Signal 12, and
                    // "IN1" sorts before "IN3".
                    Sort_Allocation(MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst[j], out Signal, out Index);
                    A.Signal = Signal;
                    A.Index = Index;

                    Sort_Allocation(MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst[j - p], out Signal, out Index);
                    B.Signal = Signal;
                    B.Index = Index;


               

                    //並び替え
                    if (A.Id < B.Id)
                    {
                        change = true;
                    }
                    else if (A.Id == B.Id)
                    {
                        //同じRUN＝＞INIT＝＞IN001＝＞IN002の様に並び替え
                        if (A.Signal < B.Signal)
                        {
                            change = true;
                        }
                        else if (A.Signal == B.Signal)
                        {
                            if (A.Index < B.Index)
                            {
                                change = true;
                            }
                        }
                    }

                    // Remove followed by Insert at j - p shifts the items from j - p to j - 1 one
                    // place later, so the new item at j is the old item at j - 1.
                    if (change)
                    {
                        UC_MonitorPalette uc = MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst[j];

                        MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Remove(uc);
                        MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Insert(j - p, uc);


                        // IOList is edited by name and then indexed by the view position, so the
                        // two stay aligned only while their orders already match.
                        IOList.Remove(uc.IO_name_origin);

                        IOList.Insert(j - p,uc.IO_name_origin );
                    }
                }
            }




        }
        /// <summary>
        /// Converts a palette control into sort keys. The kind is taken from IO_name_origin with
        /// the same switchStrings lookup, Signal is set to the Sort_Order rank, and Index to the
        /// control's Signal_Index for numbered kinds. Unnumbered kinds keep Index 0.
        /// </summary>
        private void Sort_Allocation(UC_MonitorPalette palette, out int Signal, out int Index)
        {
            Signal = 0;
            Index = 0;

            // Because the lookup follows switchStrings order, "TP_CLK2" gets rank 19 rather than
            // the CLK or TP rank.
            string ss = switchStrings.FirstOrDefault(s => palette.IO_name_origin.ToUpper().Contains(s));

            switch (ss)
            {
                case "RUN":
                    Signal = (int)Sort_Order.RUN;
                    break;
                case "INIT":
                    Signal = (int)Sort_Order.INIT;
                    break;
                case "SER_ERR1":
                    Signal = (int)Sort_Order.SER_ERR1;
                    break;
                case "SER_ERR2":
                    Signal = (int)Sort_Order.SER_ERR2;
                    break;
                case "SER_ERR3":
                    Signal = (int)Sort_Order.SER_ERR3;
                    break;
                case "SER_ERR4":
                    Signal = (int)Sort_Order.SER_ERR4;
                    break;

                case "BAR_ERR1":
                    Signal = (int)Sort_Order.BAR_ERR1;
                    break;
                case "BAR_ERR2":
                    Signal = (int)Sort_Order.BAR_ERR2;
                    break;
                case "BAR_ERR3":
                    Signal = (int)Sort_Order.BAR_ERR3;
                    break;
                case "BAR_ERR4":
                    Signal = (int)Sort_Order.BAR_ERR4;
                    break;
                case "BAR_ERR5":
                    Signal = (int)Sort_Order.BAR_ERR5;
                    break;

                case "IN":
                    Signal = (int)Sort_Order.IN;
                    Index = palette.Signal_Index;
                    break;
                case "OUT":
                    Signal = (int)Sort_Order.OUT;
                    Index = palette.Signal_Index;
                    break;
                case "FLG":
                    Signal = (int)Sort_Order.FLAG;
                    Index = palette.Signal_Index;
                    break;
                case "ETHER":
                    Signal = (int) Sort_Order.ETHER ;
                    Index = palette.Signal_Index;
                    break;
                case "TP_CLK":
                    Signal = (int)Sort_Order.TP_CLK;
                    Index = palette.Signal_Index;
                    break;
                case "TP":
                    Signal = (int)Sort_Order.TP;
                    Index = palette.Signal_Index;
                    break;
                case "MULTI":
                    Signal = (int)Sort_Order.MULTI;
                    Index = palette.Signal_Index;
                    break;
                case "FREE":
                    Signal = (int)Sort_Order.FREE;
                    Index = palette.Signal_Index;
                    break;
                case "CLK":
                    Signal = (int)Sort_Order.CLK;
                    Index = palette.Signal_Index;
                    break;
                // Names with no case here, such as LOG_ERR1 or anything containing "-", keep
                // Signal 0 and Index 0, which is the same key as RUN.
                default:
                    break;
            }
        }
    }
}
