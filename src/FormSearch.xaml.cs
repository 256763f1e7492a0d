/*
 * Finds where a chosen signal is used in the program's OUT and FLAG rows, timers, counters,
 * multi-selects, free buttons, serial entries, barcode entries and log settings, and can replace
 * it with another signal. A search walks these areas in a fixed order. It highlights matching
 * selectors in yellow or marks tree nodes with Set_Err(2), and adds one ListClass row per matching
 * place to a bound ObservableCollection. A replace, started from Button_Click_3, follows the same
 * walk but rewrites the settings in place, copying SelectedItem data and mapping ON types to OFF
 * or time types. It then reports the places it could not rewrite. The selections, result lists and
 * messages are static, so every instance shares them and they persist between windows; FrmMain
 * must be set before any button handler runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Runtime.InteropServices;
namespace WelvaVia
{
    /// <summary>
    /// FormSearch.xaml の相互作用ロジック
    /// </summary>
    public partial class FormSearch : Window
    {
        // ウィンドウスタイルの変更に使用するコード
        private const int GWL_STYLE = -16;
        /// <summary>
        /// Bit in the window style word. Clearing it removes the window menu and the caption
        /// buttons that belong to it, while every other style bit stays as read.
        /// </summary>
        private const int WS_SYSMENU = 0x80000;  // システムメニューを表示するフラグ

        // アンマネージ メソッドの宣言
        [DllImport("USER32.DLL")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        /// <summary>
        /// Writes the style word back. Both calls must use the same index, GWL_STYLE (-16), so that
        /// the value read and the value written are the same word.
        /// </summary>
        [DllImport("USER32.DLL")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        // ウィンドウを折りたたんだり、画面を閉じたりできなくするコード
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The native window handle exists only once the source has been initialized, so the
            // style change is made here after the base call and not in the constructor, where
            // WindowInteropHelper would not yet give a usable handle.
            base.OnSourceInitialized(e);

            // ウィンドウのハンドルを取得
            var hWnd = new WindowInteropHelper(this).Handle;

            // ウィンドウスタイルを変更
            var style = GetWindowLong(hWnd, GWL_STYLE);
            // Only this one bit is cleared. All other bits from GetWindowLong are written back
            // unchanged, so borders, sizing and caption text keep whatever the XAML set.
            style &= ~(WS_SYSMENU);  // システムメニューを非表示にする
            SetWindowLong(hWnd, GWL_STYLE, style);
            
        }


        /// <summary>
        /// The single binding source for every FormSearch window. Because it is static, its
        /// selections and result texts outlive each window, and each new window's constructor makes
        /// it the DataContext again.
        /// </summary>
        public static Search_Chikann_Data S_C_Data = new Search_Chikann_Data();

        /// <summary>
        /// Holds the three SelectedItem slots and the two result texts. S is the plain-search
        /// signal, CS the signal to be replaced and CC the replacement. Each setter raises
        /// PropertyChanged with its own name so that bound controls refresh.
        /// </summary>
        public class Search_Chikann_Data : INotifyPropertyChanged
        {
            /// <summary>
            /// The change is raised only when a whole SelectedItem is assigned. Changing a member
            /// of the current object, as the constructor and Button_Click_5 do with signalitem,
            /// raises nothing from this class.
            /// </summary>
            public SelectedItem S_selecteditem { get { return this._S_selecteditem; } set { this._S_selecteditem = value; OnPropertyChanged("S_selecteditem"); } }
            public SelectedItem CC_selecteditem { get { return this._CC_selecteditem; } set { this._CC_selecteditem = value; OnPropertyChanged("CC_selecteditem"); } }
            public SelectedItem CS_selecteditem { get { return this._CS_selecteditem; } set { this._CS_selecteditem = value; OnPropertyChanged("CS_selecteditem"); } }

            public string S_ResultMessage { get { return this._S_ResultMessage; } set { this._S_ResultMessage = value; OnPropertyChanged("S_ResultMessage"); } }
            public string C_ResultMessage { get { return this._C_ResultMessage; } set { this._C_ResultMessage = value; OnPropertyChanged("C_ResultMessage"); } }

            /// <summary>
            /// These backing fields are public. Writing them directly skips OnPropertyChanged, so
            /// any binding keeps showing the previous value until a property setter runs.
            /// </summary>
            public SelectedItem _S_selecteditem = new SelectedItem();
            public SelectedItem _CC_selecteditem = new SelectedItem();
            public SelectedItem _CS_selecteditem = new SelectedItem();
            public string _S_ResultMessage = "";
            public string _C_ResultMessage = "";


            // プロパティが変更された時に発生します。
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            // PropertyChangedイベントを発生
            public void RaisePropertyChanged([CallerMemberName] string propertyName = "")
            {
                // プロパティ変更イベントを発生
                if (PropertyChanged != null)
                {
                    // With CallerMemberName, a call without an argument from inside a property
                    // setter passes that property's name. The setters in this class instead pass
                    // literal names to OnPropertyChanged.
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            // PropertyChangedイベントを発生
            private void OnPropertyChanged(string name)
            {
                // Copying the delegate before testing it means that a handler removed between the
                // null test and the call cannot turn into a null invocation.
                PropertyChangedEventHandler handler = this.PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }


            /// <summary>
            /// The four int properties below share one pattern. Each stores the value as given,
            /// with no clamping or range check, and raises PropertyChanged with a literal name that
            /// must match the property name for bindings to update.
            /// </summary>
            private int _Search_tab_pnl3_width_t;
            public int Search_tab_pnl3_width_t
            {
                get { return _Search_tab_pnl3_width_t; }
                set
                {
                    _Search_tab_pnl3_width_t = value;
                    OnPropertyChanged("Search_tab_pnl3_width_t");
                }
            }

            private int _Search_tab_pnl3_width_f;
            public int Search_tab_pnl3_width_f
            {
                get { return _Search_tab_pnl3_width_f; }
                set
                {
                    _Search_tab_pnl3_width_f = value;
                    OnPropertyChanged("Search_tab_pnl3_width_f");
                }
            }
            private int _Search_tab_pnl3_height_t;
            public int Search_tab_pnl3_height_t
            {
                get { return _Search_tab_pnl3_height_t; }
                set
                {
                    _Search_tab_pnl3_height_t = value;
                    OnPropertyChanged("Search_tab_pnl3_height_t");
                }
            }

            private int _Search_tab_pnl3_height_f;
            public int Search_tab_pnl3_height_f
            {
                get { return _Search_tab_pnl3_height_f; }
                set
                {
                    _Search_tab_pnl3_height_f = value;
                    OnPropertyChanged("Search_tab_pnl3_height_f");
                }
            }

        }


        /// <summary>
        /// Static, so search hits stay in the collection after the window closes and show again
        /// when a new FormSearch binds to it. Search_Pro clears it at the start of each plain
        /// search.
        /// </summary>
        public static ObservableCollection<ListClass> _viewItems_lst_Search = new ObservableCollection<ListClass>();

        /// <summary>
        /// Instance wrapper over the static collection so that XAML or code can reach it as a
        /// property. The setter swaps the static field, but Search_lst keeps the collection it was
        /// given in the constructor.
        /// </summary>
        public ObservableCollection<ListClass> viewItems_selitem_lst_Search
        {
            get
            {
                return FormSearch._viewItems_lst_Search;
            }
            set
            {
                FormSearch._viewItems_lst_Search = value;
            }
        }
        /// <summary>
        /// Rows for the replace tab. Button_Click_6 fills it with search hits for the replace
        /// source, and Button_Click_3 clears it and fills it with the places it rewrote.
        /// </summary>
        public static ObservableCollection<ListClass> _viewItems_lst_Chikann = new ObservableCollection<ListClass>();
        public ObservableCollection<ListClass> viewItems_selitem_lst_Chikann
        {
            get
            {
                return FormSearch._viewItems_lst_Chikann;
            }
            set
            {
                FormSearch._viewItems_lst_Chikann = value;
            }
        }


        /// <summary>
        /// One result row. It wraps the SignalItem shown in a list, and assigning signalitem
        /// through the property raises PropertyChanged so the row's bindings update.
        /// </summary>
        public class ListClass : INotifyPropertyChanged
        {
            /// <summary>
            /// Public backing field. Writing it directly bypasses OnPropertyChanged, and
            /// ListClass_Make sets the value through the property instead.
            /// </summary>
            public SignalItem _signalitem = new SignalItem();
            public SignalItem signalitem
            {
                get { return this._signalitem; }
                set { this._signalitem = value; OnPropertyChanged("signalitem"); }
            }

            // プロパティが変更された時に発生します。
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            // PropertyChangedイベントを発生
            private void RaisePropertyChanged([CallerMemberName] string propertyName = "")
            {
                // プロパティ変更イベントを発生
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            // PropertyChangedイベントを発生
            private void OnPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = this.PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }

        /// <summary>
        /// Main window reference. It has only a setter and must be assigned before Search_Pro,
        /// Button_Click_2 or Button_Click_3 run, because each of them calls through it.
        /// </summary>
        private MainWindow FrmMain;
        public MainWindow frmMain
        {
            set
            {
                this.FrmMain = value;
            }
        }
        /// <summary>
        /// Write-only from outside. The byte is stored as given and has no getter.
        /// </summary>
        private byte Disply_Shortcutkey;
        public byte disply_shortcutkey
        {
            set
            {
                this.Disply_Shortcutkey = value;
            }
        }

        /// <summary>
        /// Field initializers such as signalItem_Search_Shoki run before this constructor body, so
        /// the placeholder items already exist when they are assigned below.
        /// </summary>
        public FormSearch()
        {
            InitializeComponent();

            // Only signalitem is reset on the shared selections; their nType, nID and nData stay
            // as an earlier window left them. S and CS are given the same placeholder object.
            FormSearch.S_C_Data.S_selecteditem.signalitem = this.signalItem_Search_Shoki;
            FormSearch.S_C_Data.CS_selecteditem.signalitem = this.signalItem_Search_Shoki;
            FormSearch.S_C_Data.CC_selecteditem.signalitem = this.signalItem_Chikann_Shoki;
            // ItemsSource is set once here. Later results appear only if they are written into
            // these same ObservableCollection instances, which is what Search_Pro and
            // Button_Click_3 do.
            this.Search_lst.ItemsSource = viewItems_selitem_lst_Search;
            this.Chikann_lst.ItemsSource = viewItems_selitem_lst_Chikann;
            this.DataContext = FormSearch.S_C_Data;
        }
        /// <summary>
        /// Placeholder items use command "0000" and a name from Common.main.MessageMake. Because
        /// they are field initializers, Common.main must exist before any FormSearch is
        /// constructed.
        /// </summary>
        public SignalItem signalItem_Search_Shoki = new SignalItem() { strMemo = "", strCommand = "0000", strName = Common.main.MessageMake("SearchSelect").ToString() };
        public SignalItem signalItem_Chikann_Shoki = new SignalItem() { strMemo = "", strCommand = "0000", strName = Common.main.MessageMake("ChikannSelect").ToString() };

        /// <summary>
        /// Fixed labels for result rows that stand for log and barcode settings rather than OUT or
        /// FLAG rows. Their strNo "0" converts to index -1 in Search_Pro, which selects nothing
        /// because these items are in neither signalOUT nor signalFLAG.
        /// </summary>
        public SignalItem signalItem_Log_Jouken = new SignalItem() { strMemo = "", strCommand = "", strNo = "0", strName = Common.main.MessageMake("Log_Jouken_Search").ToString() };
        public SignalItem signalItem_Log_Select = new SignalItem() { strMemo = "", strCommand = "", strNo = "0", strName = Common.main.MessageMake("Log_Select_Search").ToString() };
        /// <summary>
        /// Overwritten by log_checkSetting_Search and log_checkSetting_replace with a name numbered
        /// per free-text block. After a run it holds the last label that was built.
        /// </summary>
        public SignalItem signalItem_Log_FreeText = new SignalItem() { strMemo = "", strCommand = "", strNo = "0", strName = Common.main.MessageMake("自由テキスト").ToString() };

        public SignalItem signalItem_Barcode_Clear = new SignalItem() { strMemo = "", strCommand = "", strNo = "0", strName = Common.main.MessageMake("Function_BarcodeTextClearSignal_P").ToString() };
        public SignalItem signalItem_BarcodeMaster_Clear = new SignalItem() { strMemo = "", strCommand = "", strNo = "0", strName = Common.main.MessageMake("バーコード登録クリア").ToString() };
        /// <summary>
        /// Lets the user pick the plain-search signal in SelItemWindow_All. The dialog works on a
        /// new SelectedItem holding the current values, so the shared selection changes only when
        /// the dialog returns a NewselItem.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button btncommand = (Button)sender;
            // The button stays disabled while ShowDialog blocks. It is enabled again after the
            // dialog closes, so it cannot be clicked twice while the dialog is open.
            btncommand.IsEnabled = false;

            // nType, nID and nData are copied into a new SelectedItem, but signalitem is assigned
            // as the same reference, so the dialog sees the very SignalItem in the shared
            // selection.
            SelectedItem TempCommand_onItem1 = new SelectedItem()
            {
                nType = FormSearch.S_C_Data.S_selecteditem.nType,
                nID = FormSearch.S_C_Data.S_selecteditem.nID,
                nData = FormSearch.S_C_Data.S_selecteditem.nData,
                signalitem = FormSearch.S_C_Data.S_selecteditem.signalitem
            };
            ProgramData data = new ProgramData() { selItemOnItem1 = TempCommand_onItem1 };

            SelItemWindow_All selItemOnWindow = new SelItemWindow_All(SelItemWindow.DispType.OnSelItem1, data, null, this);
            selItemOnWindow.ShowDialog();

            // A null NewselItem leaves the previous selection in place. Assigning through the
            // property raises PropertyChanged, so the bound display shows the new choice.
            if (selItemOnWindow.NewselItem != null)
            {
                FormSearch.S_C_Data.S_selecteditem = selItemOnWindow.NewselItem;
            }
            btncommand.IsEnabled = true;
        }

        /// <summary>
        /// Plain search with the S selection. Type 0 makes Search_Pro write the hit count to
        /// S_ResultMessage and clear only that text.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Search_Pro(Search_lst, S_C_Data.S_selecteditem, viewItems_selitem_lst_Search, 0);
        }
        /// <summary>
        /// Each call gives a new row, so the same SignalItem can appear in several rows when it is
        /// matched in several places.
        /// </summary>
        private ListClass ListClass_Make(SignalItem signalItem)
        {
            return new ListClass()
            {
                signalitem = signalItem
            };
        }

        private void Search_lst_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            return;
        }

        /// <summary>
        /// Calls the main window's colour reset before Close. Search_Pro and Button_Click_3 make
        /// the same call before marking new results.
        /// </summary>
        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            this.FrmMain.Color_Reset_All();
            this.Close();
        }

        /// <summary>
        /// Picks the replace source (CS) the same way Button_Click picks S. It then checks the
        /// source against the current replacement CC, and puts CC back to the placeholder when the
        /// two do not fit together.
        /// </summary>
        private void Button_Click_5(object sender, RoutedEventArgs e)
        {
            Button btncommand = (Button)sender;
            btncommand.IsEnabled = false;

            SelectedItem TempCommand_onItem1 = new SelectedItem()
            {
                nType = FormSearch.S_C_Data.CS_selecteditem.nType,
                nID = FormSearch.S_C_Data.CS_selecteditem.nID,
                nData = FormSearch.S_C_Data.CS_selecteditem.nData,
                signalitem = FormSearch.S_C_Data.CS_selecteditem.signalitem
            };
            ProgramData data = new ProgramData() { selItemOnItem1 = TempCommand_onItem1 };

            SelItemWindow_All selItemOnWindow = new SelItemWindow_All(SelItemWindow.DispType.OnSelItem1, data, null, this);
            selItemOnWindow.ShowDialog();

            if (selItemOnWindow.NewselItem != null)
            {
                FormSearch.S_C_Data.CS_selecteditem = selItemOnWindow.NewselItem;
            }
            btncommand.IsEnabled = true;
            bool res = false;
            // Two groups decide whether CC fits. Types 1, 2, 3, 6, 7, 8 and 9 accept any CC from
            // that same group, so CS 2 with CC 9 keeps CC. The other listed types need a CC of
            // exactly the same type, so CS 10 with CC 11 resets CC. Types with no case, such as 24
            // or 25, leave CC unchanged.
            switch (FormSearch.S_C_Data.CS_selecteditem.nType)
            {
                case 1:
                case 2:
                case 3:
                case 6:
                case 7:
                case 8:
                case 9:
                    // For a source from the first group, a CC outside that group, such as CS 1
                    // with CC 10, falls to default and sets res.
                    switch (FormSearch.S_C_Data.CC_selecteditem.nType)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            break;
                        default:
                            res = true;
                            break;

                    }
                        break;
                case 4:
                        res =  SelectedItem_Comparoson();
                    break;
                case 12:
                    res = SelectedItem_Comparoson();
                    break;
                case 10:
                    res = SelectedItem_Comparoson();
                    break;
                case 11:
                    res = SelectedItem_Comparoson();
                    break;
                case 13:
                    res = SelectedItem_Comparoson();
                    break;
                case 18:
                    res = SelectedItem_Comparoson();
                    break;
                case 20:
                    res = SelectedItem_Comparoson();
                    break;
                case 31:
                    res = SelectedItem_Comparoson();
                    break;
                case 34:
                    res = SelectedItem_Comparoson();
                    break;
                case 19:
                    res = SelectedItem_Comparoson();
                    break;
                case 15:
                    res = SelectedItem_Comparoson();
                    break;
                case 21:
                    res = SelectedItem_Comparoson();
                    break;
                case 14:
                    res = SelectedItem_Comparoson();
                    break;
                case 22:
                    res = SelectedItem_Comparoson();
                    break;
                case 27:
                    res = SelectedItem_Comparoson();
                    break;
                case 26:
                    res = SelectedItem_Comparoson();
                    break;
                case 23:
                    res = SelectedItem_Comparoson();
                    break;
                case 32:
                    res = SelectedItem_Comparoson();
                    break;
                case 33:
                    res = SelectedItem_Comparoson();
                    break;

            }
            // Only the signalitem of the existing CC object is swapped for the placeholder; its
            // nType and nID stay. The assignment is not made through CC_selecteditem, so S_C_Data
            // raises no PropertyChanged for it.
            if (res == true)
            {
                FormSearch.S_C_Data.CC_selecteditem.signalitem = this.signalItem_Chikann_Shoki;
            }
        }
        /// <summary>
        /// True when CS and CC carry different nType values. nID is not compared, so two type-10
        /// items with different IDs count as fitting and CC is kept.
        /// </summary>
        private bool SelectedItem_Comparoson()
        {
            bool res = false;
            int search_type = FormSearch.S_C_Data.CS_selecteditem.nType;
            int chikann_type = FormSearch.S_C_Data.CC_selecteditem.nType;
            if (search_type != chikann_type)
            {
                res = true;
            }
            return res;
        }
        /// <summary>
        /// Picks the replacement (CC). Unlike the other pickers, it passes a second ProgramData
        /// built from CS, so the dialog receives both the current replacement and the replace
        /// source.
        /// </summary>
        private void Button_Click_4(object sender, RoutedEventArgs e)
        {
            Button btncommand = (Button)sender;
            btncommand.IsEnabled = false;

            SelectedItem TempCommand_onItem1 = new SelectedItem()
            {
                nType = FormSearch.S_C_Data.CC_selecteditem.nType,
                nID = FormSearch.S_C_Data.CC_selecteditem.nID,
                nData = FormSearch.S_C_Data.CC_selecteditem.nData,
                signalitem = FormSearch.S_C_Data.CC_selecteditem.signalitem
            };
            ProgramData programData_1 = new ProgramData() { selItemOnItem1 = TempCommand_onItem1 };

            // Same shallow copy as for CC. The values are taken from the replace source, so the
            // dialog gets CS without being able to modify the shared CS object's fields directly.
            SelectedItem TempCommand_Search_onItem1 = new SelectedItem()
            {
                nType = FormSearch.S_C_Data.CS_selecteditem.nType,
                nID = FormSearch.S_C_Data.CS_selecteditem.nID,
                nData = FormSearch.S_C_Data.CS_selecteditem.nData,
                signalitem = FormSearch.S_C_Data.CS_selecteditem.signalitem
            };
            ProgramData programData_Search = new ProgramData() { selItemOnItem1 = TempCommand_Search_onItem1 };
            SelItemWindow_All selItemOnWindow = new SelItemWindow_All(SelItemWindow.DispType.OnSelItem1, programData_1, programData_Search, this);
            selItemOnWindow.ShowDialog();

            if (selItemOnWindow.NewselItem != null)
            {
                FormSearch.S_C_Data.CC_selecteditem = selItemOnWindow.NewselItem;
            }
            btncommand.IsEnabled = true;
        }

        /// <summary>
        /// Searches with the replace source CS and fills the replace-tab list. Type 1 sends the
        /// count to C_ResultMessage. Button_Click_3 clears this list again before it replaces, so
        /// this preview does not affect the replace.
        /// </summary>
        private void Button_Click_6(object sender, RoutedEventArgs e)
        {
            Search_Pro(Search_lst, S_C_Data.CS_selecteditem, viewItems_selitem_lst_Chikann, 1);
        }

        /// <summary>
        /// Replaces CS with CC everywhere it is used. It works through every enabled OUT and FLAG
        /// row, then the function settings, then the log settings. Each area adds a row for each
        /// place it rewrote and reports the places it could not rewrite. Up to three failure
        /// message boxes are shown before the result count.
        /// </summary>
        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            bool Function_tima_check = false;
            bool Function_count_check = false;
            bool Function_multi_Check = false;
            string str_Failure = "";
            string multi_failure_list = "";

            MainWindow.Multi_CommandChange();

            S_C_Data.C_ResultMessage = "";
            viewItems_selitem_lst_Chikann.Clear();

            this.FrmMain.Color_Reset_All();
            // Indices 0 to OUT_NUM - 1 address OUT rows, and the remaining indices address FLAG
            // rows at i - OUT_NUM. Disabled rows are skipped, so their slots keep the old signal
            // and add no row.
            for (int i = 0; i < Common.OUT_NUM + Common.FLG_NUM; i++)
            {
                if (Common.OUT_NUM > i)
                {
                    if (MainWindow.m_CommonData.programOutData[i].Enable == false)
                    {
                        continue;
                    }

                    // The out flag is set only when a row holds the source in an OFF slot and the
                    // replacement has no OFF form (nType_OFFchange gives 99). That slot stays as
                    // it was, while the row's other slots may still be rewritten.
                    inputbox_checkSetting_replace(FormSearch.S_C_Data.CS_selecteditem, FormSearch.S_C_Data.CC_selecteditem, viewItems_selitem_lst_Chikann, MainWindow.m_CommonData.signalOUT[i], out Function_tima_check, MainWindow.m_CommonData.programOutData[i]);
                }
                else
                {
                    if (MainWindow.m_CommonData.programFlgData[i - Common.OUT_NUM].Enable == false)
                    {
                        continue;
                    }
                    inputbox_checkSetting_replace(FormSearch.S_C_Data.CS_selecteditem, FormSearch.S_C_Data.CC_selecteditem, viewItems_selitem_lst_Chikann, MainWindow.m_CommonData.signalFLAG[i - Common.OUT_NUM], out Function_tima_check, MainWindow.m_CommonData.programFlgData[i - Common.OUT_NUM]);
                }
                // Adds one line per failed row, numbered from 1 within its kind. For example, i =
                // OUT_NUM + 2 gives the FLAG resource followed by 3. The flag is then cleared so
                // the next row is judged on its own.
                if (Function_tima_check == true)
                {
                    if (i < Common.OUT_NUM)
                    {    str_Failure = str_Failure + this.FindResource("OUT") + (i + 1).ToString() + "\r"; }
                    else
                    { str_Failure = str_Failure + this.FindResource("FLAG") + (i + 1 - Common.OUT_NUM).ToString() + "\r"; }
                    Function_tima_check = false;
                }
            }
            // The function call reports multi-select failures and a list of their names. The log
            // call reports failures to move a log selection flag. Each feeds its own message
            // below.
            function_checkSetting_replace(FormSearch.S_C_Data.CS_selecteditem, FormSearch.S_C_Data.CC_selecteditem, viewItems_selitem_lst_Chikann, out Function_count_check, out multi_failure_list);
            log_checkSetting_replace(FormSearch.S_C_Data.CS_selecteditem, FormSearch.S_C_Data.CC_selecteditem, viewItems_selitem_lst_Chikann, out Function_multi_Check);

            // Each failure kind has its own message resource, and all three can appear in one run.
            // They are shown before the empty-result check, so a run that rewrote nothing may
            // report failures first.
            if (str_Failure.Length > 0)
            {
                this.FrmMain.MessageBox_Ex_Window(0, 1, this.FindResource("06534").ToString() + "\r\n\r\n" + str_Failure);

            }
            if (Function_count_check == true)
            {
                this.FrmMain.MessageBox_Ex_Window(0, 1, this.FindResource("06531").ToString() + "\r\n\r\n" + multi_failure_list);
            }
            if (Function_multi_Check == true)
            {
                this.FrmMain.MessageBox_Ex_Window(0, 1, this.FindResource("06532").ToString());
            }

            // With nothing rewritten, the method ends after a message, and C_ResultMessage stays
            // empty as set at the start.
            if (viewItems_selitem_lst_Chikann.Count == 0)
            {
                this.FrmMain.MessageBox_Ex_Window(0, 1, this.FindResource("06529").ToString());
                return;
            }
            // This counts rows, not slots. An OUT row with several matching slots adds one entry,
            // and so does a timer matched in both count and reset.
            if (viewItems_selitem_lst_Chikann.Count > 0)
            {
                S_C_Data.C_ResultMessage = viewItems_selitem_lst_Chikann.Count.ToString() + this.FindResource("06530").ToString();
            }
        }

        /// <summary>
        /// Checks one OUT or FLAG row's ProgramData for the selection in ON slots 1 and 2, the ON
        /// time slot and OFF slots 1 and 2. It highlights each matching selector in yellow and adds
        /// one row built from signalItem_out when anything matched. The return value tells the
        /// caller whether the row matched.
        /// </summary>
        public bool inputbox_checkSetting_Search(SelectedItem selectedItem, ProgramData programData, ObservableCollection<ListClass> viewItems, SignalItem signalItem_out)
        {
            bool inputbox_check = false;
            int ListClass_type = selectedItem.nType;
            int ListClass_ID = selectedItem.nID;
            // OFF slots store a different type number for the same signal, so the OFF tests below
            // use the mapped number. For example, a search for type 1 looks for OFF slots of type
            // 2.
            int itemOFF = nType_OFFchange(ListClass_type);
            ListClass list = ListClass_Make(signalItem_out);

            // A match needs both type and ID to be equal; nData is ignored. A matching type with
            // no case below, such as 23, still counts as a match but highlights nothing.
            if (programData.selItemOnItem1.nType == ListClass_type && programData.selItemOnItem1.nID == ListClass_ID)
            {
                switch (ListClass_type)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                        programData.Sel01_1_01 = solidColor_Yellow(programData.Sel01_1_01);
                        break;
                    case 4:
                        programData.Sel01_11_01 = solidColor_Yellow(programData.Sel01_11_01);
                        break;
                    case 10:
                        programData.Sel01_2_01 = solidColor_Yellow(programData.Sel01_2_01);
                        break;
                    case 11:
                        programData.Sel01_3_01 = solidColor_Yellow(programData.Sel01_3_01);
                        break;
                    case 12:
                        programData.Sel01_9_01 = solidColor_Yellow(programData.Sel01_9_01);
                        break;
                    case 13:
                        programData.Sel01_5_01 = solidColor_Yellow(programData.Sel01_5_01);
                        break;
                    case 14:
                        programData.Sel01_4_01 = solidColor_Yellow(programData.Sel01_4_01);
                        break;
                    case 15:
                        programData.Sel01_6_01 = solidColor_Yellow(programData.Sel01_6_01);
                        break;
                    case 22:
                        programData.Sel01_10_01 = solidColor_Yellow(programData.Sel01_10_01);
                        break;


                }



                inputbox_check = true;

            }
            // ON slot 2 is highlighted only for types 1, 2, 3, 6, 7, 8, 9 and 4. Other matching
            // types still set the result without a highlight.
            if (programData.selItemOnItem2.nType == ListClass_type && programData.selItemOnItem2.nID == ListClass_ID)
            {
                switch (ListClass_type)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        programData.Sel01_8_01 = solidColor_Yellow(programData.Sel01_8_01);
                        break;
                    case 4:
                        programData.Sel01_12_01 = solidColor_Yellow(programData.Sel01_12_01);
                        break;
                }


                inputbox_check = true;
            }
            // Types 24 and 25 match on the kind of time condition alone (selItemOnTime.nType 1 or
            // 2), without any ID comparison. A match highlights all three time selectors.
            switch (ListClass_type)
            {
                case 24:
                    if (programData.selItemOnTime.nType == 1)
                    {
                        programData.Sel02_1_02 = solidColor_Yellow(programData.Sel02_1_02);
                        programData.Sel02_2_02 = solidColor_Yellow(programData.Sel02_2_02);
                        programData.Sel02_3_02 = solidColor_Yellow(programData.Sel02_3_02);
                        inputbox_check = true;
                    }
                    break;
                case 25:
                    if (programData.selItemOnTime.nType == 2)
                    {
                        programData.Sel02_1_02 = solidColor_Yellow(programData.Sel02_1_02);
                        programData.Sel02_2_02 = solidColor_Yellow(programData.Sel02_2_02);
                        programData.Sel02_3_02 = solidColor_Yellow(programData.Sel02_3_02);
                        inputbox_check = true;
                    }
                    break;
            }
            // When the search type has no OFF form, itemOFF is 99, and this slot matches only if
            // it holds type 99 with the same ID. The itemOFF values 10 and 11 share the Sel03_3_01
            // selector.
            if (programData.selItemOffItem1.nType == itemOFF && programData.selItemOffItem1.nID == ListClass_ID)
            {
                inputbox_check = true;
                switch (itemOFF)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 8:
                    case 12:
                    case 16:
                    case 17:
                        programData.Sel03_1_01 = solidColor_Yellow(programData.Sel03_1_01);
                        break;
                    case 6:
                        programData.Sel03_10_01 = solidColor_Yellow(programData.Sel03_10_01);
                        break;
                    case 9:
                        programData.Sel03_2_01 = solidColor_Yellow(programData.Sel03_2_01);
                        break;
                    case 10:
                        programData.Sel03_3_01 = solidColor_Yellow(programData.Sel03_3_01);
                        break;
                    case 11:
                        programData.Sel03_3_01 = solidColor_Yellow(programData.Sel03_3_01);
                        break;
                    case 14:
                        programData.Sel03_8_01 = solidColor_Yellow(programData.Sel03_8_01);
                        break;
                    case 15:
                        programData.Sel03_13_01 = solidColor_Yellow(programData.Sel03_13_01);
                        break;

                }

            }
            // The same OFF test for slot 2, which has its own selectors. Here 9 maps to
            // Sel03_6_01, and 10 and 11 both map to Sel03_7_01.
            if (programData.selItemOffItem2.nType == itemOFF && programData.selItemOffItem2.nID == ListClass_ID)
            {
                inputbox_check = true;
                switch (itemOFF)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 8:
                    case 12:
                    case 16:
                    case 17:
                        programData.Sel03_5_01 = solidColor_Yellow(programData.Sel03_5_01);
                        break;
                    case 6:
                        programData.Sel03_11_01 = solidColor_Yellow(programData.Sel03_11_01);
                        break;
                    case 9:
                        programData.Sel03_6_01 = solidColor_Yellow(programData.Sel03_6_01);
                        break;
                    case 10:
                        programData.Sel03_7_01 = solidColor_Yellow(programData.Sel03_7_01);
                        break;
                    case 11:
                        programData.Sel03_7_01 = solidColor_Yellow(programData.Sel03_7_01);
                        break;
                    case 14:
                        programData.Sel03_12_01 = solidColor_Yellow(programData.Sel03_12_01);
                        break;
                    case 15:
                        programData.Sel03_14_01 = solidColor_Yellow(programData.Sel03_14_01);
                        break;
                }
            }


            // The row is added once per call, however many slots of this ProgramData matched.
            if (inputbox_check == true)
            {
                viewItems.Add(list);
            }
            return inputbox_check;
        }

        /// <summary>
        /// Looks for the selection in the function settings held in Common: timers, counters,
        /// multi-selects, free buttons, serial entries and barcode entries. Each hit marks a parent
        /// node and usually a child node in Common.cTreeViewDatas with Set_Err(2) and adds a row.
        /// The return value tells whether anything matched.
        /// </summary>
        public bool function_checkSetting_Search(SelectedItem selectedItem, ObservableCollection<ListClass> viewItems)
        {
            bool res = false;
            int ListClass_type = selectedItem.nType;
            int ListClass_ID = selectedItem.nID;
            // タイマ設定１の処理
            for (int i = 0; i < Common.Tima_NUM; i++)
            {
                // リストクラス設定
                ListClass list = ListClass_Make(MainWindow.m_CommonData.signalTIMER[i]);
                // カウント・リセット　設定へ反映
                if (Common.g_Func_Tima[i].Count_Data[0].item_class.signalitem == selectedItem.signalitem || Common.g_Func_Tima[i].Reset_Data[0].item_class.signalitem == selectedItem.signalitem)
                {
                    // Timers compare SignalItem objects with ==, not type and ID. Tree node 0 and
                    // the timer's child node are marked. A timer that matches in both count and
                    // reset adds only one row, because the test is a single condition.
                    Common.cTreeViewDatas[0].Set_Err(2);
                    Common.cTreeViewDatas[0].Func_tree_childoren[i].Set_Err(2);
                    viewItems.Add(list);
                    res = true;
                }
            }
            // カウンタ設定1の処理
            for (int i = 0; i < Common.Counta_NUM; i++)
            {
                // リストクラス設定
                ListClass list = ListClass_Make(MainWindow.m_CommonData.signalCOUNTER[i]);

                // カウンタ設定へ反映
                if (Common.g_Func_Counta[i].INDEC_Data[0].item_class.signalitem == selectedItem.signalitem
                    || Common.g_Func_Counta[i].INDEC_Data[1].item_class.signalitem == selectedItem.signalitem
                    || Common.g_Func_Counta[i].INDEC_Data[2].item_class.signalitem == selectedItem.signalitem
                    || Common.g_Func_Counta[i].INDEC_Data[3].item_class.signalitem == selectedItem.signalitem
                    || Common.g_Func_Counta[i].RES_Data[0].item_class.signalitem == selectedItem.signalitem)
                {
                    // Counters test four fixed INDEC entries and the first RES entry. Tree node 1
                    // and the counter's child node are marked, with one row per counter.
                    Common.cTreeViewDatas[1].Set_Err(2);
                    Common.cTreeViewDatas[1].Func_tree_childoren[i].Set_Err(2);
                    viewItems.Add(list);
                    res = true;
                }
            }
            // 複数条件選択
            for (int i = 0; i < Common.Multi_NUM; i++)
            {
                // リストクラス設定
                ListClass list = ListClass_Make(MainWindow.m_CommonData.signalMulti[i]);

                // 初期設定へ反映
                switch (ListClass_type)
                {
                    // Multi-selects are matched by type and ID, not by SignalItem. Types 1, 2 and
                    // 3 pick Data_IN, Data_OUT or Data_FLG, and ListClass_ID indexes into that
                    // list, so the ID must lie inside it. All other types are skipped.
                    case 1:
                        if (Common.g_Func_Multi[i].Data_IN[ListClass_ID].Func_multi_select_row_Cbox1_Check == true)
                        {
                            Common.cTreeViewDatas[2].Set_Err(2);
                            Common.cTreeViewDatas[2].Func_tree_childoren[i].Set_Err(2);
                            viewItems.Add(list);
                            res = true;
                        }
                        break;
                    case 2:
                        if (Common.g_Func_Multi[i].Data_OUT[ListClass_ID].Func_multi_select_row_Cbox1_Check == true)
                        {
                            Common.cTreeViewDatas[2].Set_Err(2);
                            Common.cTreeViewDatas[2].Func_tree_childoren[i].Set_Err(2);
                            viewItems.Add(list);
                            res = true;
                        }
                        break;
                    case 3:
                        if (Common.g_Func_Multi[i].Data_FLG[ListClass_ID].Func_multi_select_row_Cbox1_Check == true)
                        {
                            Common.cTreeViewDatas[2].Set_Err(2);
                            Common.cTreeViewDatas[2].Func_tree_childoren[i].Set_Err(2);
                            viewItems.Add(list);
                            res = true;
                        }
                        break;
                    default:
                        break;
                }
            }
            // Free buttons keep a Tag_kind and a 1-based Tag_Num, so the search type goes through
            // Tag_kind_Of and the ID is compared against Tag_Num - 1. For example, ID 4 matches
            // Tag_Num 5.
            for (int i = 0; i < Common.Free_NUM; i++)
            {
                // リストクラス設定
                ListClass list = ListClass_Make(MainWindow.m_CommonData.signalFREE[i]);
                bool res2 = false;
                for (int j = 0; j < Common.g_Func_Free[i].Btn.Count; j++)
                {
                    if (Common.g_Func_Free[i].Btn[j].Tag_kind == Tag_kind_Of(ListClass_type) && Common.g_Func_Free[i].Btn[j].Tag_Num - 1 == ListClass_ID)
                    {
                        Common.cTreeViewDatas[3].Set_Err(2);
                        Common.cTreeViewDatas[3].Func_tree_childoren[i].Set_Err(2);
                        res2 = true;
                        res = true;
                    }
                }
                // One row per free function, however many of its buttons matched.
                if (res2 == true)
                {
                    viewItems.Add(list);
                }
            }
            // Serial entries mark child i + 1 of node 5, not child i, and add one row per matching
            // entry.
            for (int i = 0; i < Common.Serial_NUM; i++)
            {
                ListClass list = ListClass_Make(MainWindow.m_CommonData.signalSERIAL[i]);
                if (Common.g_Func_Serial[i].item_class.signalitem == selectedItem.signalitem)
                {
                    Common.cTreeViewDatas[5].Set_Err(2);
                    Common.cTreeViewDatas[5].Func_tree_childoren[i + 1].Set_Err(2);
                    viewItems.Add(list);
                    res = true;
                }
            }
            // The barcode text clear entry and the write-value clear entry both mark child 1 of
            // node 4. They use the fixed labels created as fields.
            if(Common.g_Func_Barcode.ClearData_BarcodeText.item_class.signalitem == selectedItem.signalitem)
            {
                Common.cTreeViewDatas[4].Set_Err(2);
                Common.cTreeViewDatas[4].Func_tree_childoren[1].Set_Err(2);
                ListClass list = ListClass_Make(this.signalItem_Barcode_Clear);
                viewItems.Add(list);
                res = true;
            }
            if (Common.g_Func_Barcode.ClearData_WriteValue.item_class.signalitem == selectedItem.signalitem)
            {
                Common.cTreeViewDatas[4].Set_Err(2);
                Common.cTreeViewDatas[4].Func_tree_childoren[1].Set_Err(2);
                ListClass list = ListClass_Make(this.signalItem_BarcodeMaster_Clear);
                viewItems.Add(list);
                res = true;
            }
            // A label numbered from 1 is built for every write entry, whether it matches or not,
            // but only matching entries add it as a row.
            for (int i = 0; i < CommonData.BARCODE_WRITE_NUM; i++)
            {
                SignalItem signalItem_barWrite = new SignalItem() { strMemo = "", strCommand = "", strNo = (i + 1).ToString(), strName = Common.main.MessageMake("バーコード登録").ToString()+ (i + 1).ToString() };
                if (Common.g_Func_Barcode.Write[i].item_class.signalitem == selectedItem.signalitem)
                {
                    Common.cTreeViewDatas[4].Set_Err(2);
                    Common.cTreeViewDatas[4].Func_tree_childoren[1].Set_Err(2);
                    ListClass list = ListClass_Make(signalItem_barWrite);
                    viewItems.Add(list);
                    res = true;
                }
            }
            // Scan-timeout clear entries, BARCODE_SET_NUM of them, mark node 6 only, with no child
            // node.
            for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
            {
                SignalItem signalItem_barScan = new SignalItem() { strMemo = "", strCommand = "", strNo = (i + 1).ToString(), strName = Common.main.MessageMake("バーコードスキャン タイムアウト").ToString() + (i + 1).ToString() };
                if (Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.item_class.signalitem == selectedItem.signalitem)
                {
                    Common.cTreeViewDatas[6].Set_Err(2);
                    ListClass list = ListClass_Make(signalItem_barScan);
                    viewItems.Add(list);
                    res = true;
                }
            }
            return res;
        }

        /// <summary>
        /// Looks for the selection in the log settings: the two condition slots of logOutProgram,
        /// the per-type selection arrays of logOutSettingData and the free-text blocks. Each area
        /// adds its own labelled row when it matches.
        /// </summary>
        public bool log_checkSetting_Search(SelectedItem selectedItem, ObservableCollection<ListClass> viewItems)
        {
            bool res = false;
            int ListClass_type = selectedItem.nType;
            int ListClass_ID = selectedItem.nID;
            ListClass list_jouken = ListClass_Make(this.signalItem_Log_Jouken);
            bool Log_Jouken_Founc = false;
            // The condition slots match on type and ID, but only for types 1, 2, 3, 6, 7, 8 and 9.
            // A matching slot of any other type is neither highlighted nor counted.
            if (MainWindow.m_CommonData.logOutProgram.selItemOnItem1.nType == ListClass_type && MainWindow.m_CommonData.logOutProgram.selItemOnItem1.nID == ListClass_ID)
            {
                switch (ListClass_type)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        MainWindow.m_CommonData.logOutProgram.Sel01_1_01 = solidColor_Yellow(MainWindow.m_CommonData.logOutProgram.Sel01_1_01);
                        Log_Jouken_Founc = true;
                        break;
                }
            }
            if (MainWindow.m_CommonData.logOutProgram.selItemOnItem2.nType == ListClass_type && MainWindow.m_CommonData.logOutProgram.selItemOnItem2.nID == ListClass_ID)
            {
                switch (ListClass_type)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        MainWindow.m_CommonData.logOutProgram.Sel01_8_01 = solidColor_Yellow(MainWindow.m_CommonData.logOutProgram.Sel01_8_01);
                        Log_Jouken_Founc = true;
                        break;
                }
            }
            // A single row covers both condition slots, even when both of them matched.
            if (Log_Jouken_Founc == true)
            {
                viewItems.Add(list_jouken);
                res = true;
            }
            bool Log_Select_Founc = false;
            ListClass list_select = ListClass_Make(this.signalItem_Log_Select);
            // Each type picks its own selection array, indexed by nID. Types without a case, such
            // as 24, never match here.
            switch (ListClass_type)
            {
                case 1:
                    if (MainWindow.m_CommonData.logOutSettingData.signalIN[ListClass_ID].Selected == true)
                    {
                        Log_Select_Founc = true;
                    }
                    break;
                case 2:
                    if (MainWindow.m_CommonData.logOutSettingData.signalOUT[ListClass_ID].Selected == true)
                    {
                        Log_Select_Founc = true;
                    }
                    break;
                case 3:
                    if (MainWindow.m_CommonData.logOutSettingData.signalFLAG[ListClass_ID].Selected == true)
                    {
                        Log_Select_Founc = true;
                    }
                    break;
                case 9:
                    if (MainWindow.m_CommonData.logOutSettingData.signalTP[ListClass_ID].Selected == true)
                    {
                        Log_Select_Founc = true;
                    }
                    break;
                case 8:
                    if (MainWindow.m_CommonData.logOutSettingData.signalETHER[ListClass_ID].Selected == true)
                    {
                        Log_Select_Founc = true;
                    }
                    break;
                case 4:
                    if (MainWindow.m_CommonData.logOutSettingData.signalMulti[ListClass_ID].Selected == true)
                    {
                        Log_Select_Founc = true;
                    }
                    break;
                case 12:
                    if (MainWindow.m_CommonData.logOutSettingData.signalFREE[ListClass_ID].Selected == true)
                    {
                        Log_Select_Founc = true;
                    }
                    break;
                case 10:
                    if (MainWindow.m_CommonData.logOutSettingData.signalTIMER[ListClass_ID].Selected == true)
                    {
                        Log_Select_Founc = true;
                    }
                    break;
                case 11:
                    if (MainWindow.m_CommonData.logOutSettingData.signalCOUNTER[ListClass_ID].Selected == true)
                    {
                        Log_Select_Founc = true;
                    }
                    break;
                case 13:
                    if (MainWindow.m_CommonData.logOutSettingData.signalSERIAL[ListClass_ID].Selected == true)
                    {
                        Log_Select_Founc = true;
                    }
                    break;
            }
            // A match highlights only the single SelSetting selector, because the log selection
            // has no per-signal selector in logOutProgram.
            if (Log_Select_Founc == true)
            {
                MainWindow.m_CommonData.logOutProgram.SelSetting = solidColor_Yellow(MainWindow.m_CommonData.logOutProgram.SelSetting);
                viewItems.Add(list_select);
                res = true;
            }
            bool LogFreeText_Founc = false;
            // The blocks number FREETEXT_PRO_NUM plus FREETEXT_PRO_NUM_MEMOONRY. A block matches
            // when its condition or memo SignalItem equals the selection; it then gets Err_Color 2
            // and adds a row named with its 1-based number.
            for (int i = 0; i < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
            {
                this.signalItem_Log_FreeText = new SignalItem() { strMemo = "", strCommand = "", strNo = (i + 1).ToString(), strName = Common.main.MessageMake("自由テキスト").ToString() + Common.main.MessageMake("設定").ToString() + (i + 1).ToString() };

                list_select = ListClass_Make(this.signalItem_Log_FreeText);
                if (MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.signalitem == selectedItem.signalitem)
                {
                    MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].Err.Err_Color = 2;
                    LogFreeText_Founc = true;
                }
                if (MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.signalitem == selectedItem.signalitem)
                {
                    MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].Err.Err_Color = 2;
                    LogFreeText_Founc = true;
                }

                if (LogFreeText_Founc == true)
                {
                    viewItems.Add(list_select);
                    res = true;
                    // The flag is declared outside the loop, so it must be cleared here for each
                    // block to be judged on its own.
                    LogFreeText_Founc = false;
                }
            }
            return res;
        }

        /// <summary>
        /// 選択している内容を置換する（入力ボックスの内容）
        /// </summary>
        /// <param name="searchCommand">置換対象の命令が格納された構造体</param>
        /// <param name="replaceCommand">置換する命令が格納された構造体</param>
        /// <param name="viewItems">置換箇所があった場合にリストに追加する</param>
        /// <param name="replaceFail">置換できなかった場合はTrue</param>
        /// <returns>置換があった場合はTrue、なかった場合はFalse</returns>
        public bool inputbox_checkSetting_replace(SelectedItem searchCommand, SelectedItem replaceCommand, ObservableCollection<ListClass> viewItems, SignalItem signalItem_out, out bool replaceFail, ProgramData programData)
        {
            int ListClass_type = searchCommand.nType;
            int ListClass_ID = searchCommand.nID;
            bool inputbox_check = false;
            // Cleared first, so the flag the caller gets reflects only this ProgramData.
            replaceFail = false;

            // Each target slot gets its own deep copy of the replacement. No two slots, and no
            // slot and the caller's CC, end up holding the same SelectedItem.
            SelectedItem replaceCommandItem2 = new SelectedItem();
            replaceCommandItem2 = CopyHelper.DeepCopy<SelectedItem>(replaceCommand);

            // Three forms of the replacement are prepared: as it is for ON slots, with nType
            // mapped to its OFF number, and with nType mapped to a time kind. For example,
            // replacing with type 2 gives an OFF copy of type 3 and a time copy of type 99.
            int itemOFF = nType_OFFchange(ListClass_type);
            SelectedItem replaceCommandItem2OFF = new SelectedItem();
            replaceCommandItem2OFF = CopyHelper.DeepCopy<SelectedItem>(replaceCommand);
            replaceCommandItem2OFF.nType = nType_OFFchange(replaceCommandItem2OFF.nType);

            SelectedItem replaceCommandItem2Time = new SelectedItem();
            replaceCommandItem2Time = CopyHelper.DeepCopy<SelectedItem>(replaceCommand);
            replaceCommandItem2Time.nType = nType_ONTimechange(replaceCommandItem2Time.nType);

            ListClass list = ListClass_Make(signalItem_out);
            // The slot keeps its own nData; only type, ID and signal come from the replacement.
            // When a type-15 source is replaced by type 21, nData is set to 1 instead.
            if (programData.selItemOnItem1.nType == ListClass_type && programData.selItemOnItem1.nID == ListClass_ID)
            {
                object selitem = programData.selItemOnItem1.nData;
                replaceCommandItem2.nData = selitem;
                if (ListClass_type == 15 && replaceCommandItem2.nType == 21)
                {
                    replaceCommandItem2.nData = 1;
                }
                programData.selItemOnItem1 = replaceCommandItem2;
                inputbox_check = true;
            }
            // A fresh copy is made so that slots 1 and 2 do not hold the same object when both
            // matched.
            if (programData.selItemOnItem2.nType == ListClass_type && programData.selItemOnItem2.nID == ListClass_ID)
            {
                object selitem = programData.selItemOnItem2.nData;
                replaceCommandItem2 = CopyHelper.DeepCopy<SelectedItem>(replaceCommand);
                replaceCommandItem2.nData = selitem;
                programData.selItemOnItem2 = replaceCommandItem2;
                inputbox_check = true;
            }
            // Time slots change only when both the source and the replacement are 24 or 25, and
            // the slot's kind equals the source's. For example, replacing 24 with 25 turns a
            // kind-1 slot into kind 2. The time copy keeps the replacement's nData, not the
            // slot's.
            switch (ListClass_type)
            {
                case 24:
                    if (replaceCommandItem2Time.nType == 1 || replaceCommandItem2Time.nType == 2)
                    {
                        if (programData.selItemOnTime.nType == 1)
                        {
                            programData.selItemOnTime = replaceCommandItem2Time;
                            inputbox_check = true;
                        }
                    }
                    break;
                case 25:
                    if (replaceCommandItem2Time.nType == 1 || replaceCommandItem2Time.nType == 2)
                    {
                        if (programData.selItemOnTime.nType == 2)
                        {
                            programData.selItemOnTime = replaceCommandItem2Time;
                            inputbox_check = true;
                        }
                    }
                    break;
            }
            // Example: a source of type 1 with ID 4 looks for an OFF slot of type 2 with ID 4.
            // Replacing with type 2 ID 0 writes OFF type 3 ID 0 and keeps the slot's old nData. A
            // replacement of type 7 maps to 99, so the slot is left unchanged and replaceFail is
            // set.
            if (programData.selItemOffItem1.nType == itemOFF && programData.selItemOffItem1.nID == ListClass_ID)
            {
                if (replaceCommandItem2OFF.nType == 99)
                {
                    replaceFail = true;
                }
                else
                {
                    object selitem = programData.selItemOffItem1.nData;
                    replaceCommandItem2OFF.nData = selitem;
                    programData.selItemOffItem1 = replaceCommandItem2OFF;
                    inputbox_check = true;
                }
            }
            if (programData.selItemOffItem2.nType == itemOFF && programData.selItemOffItem2.nID == ListClass_ID)
            {
                if (replaceCommandItem2OFF.nType == 99)
                {
                    replaceFail = true;
                }
                else
                {
                    object selitem = programData.selItemOffItem2.nData;
                    // Copied again so that OFF slots 1 and 2 hold separate objects. Any nData set
                    // for slot 1 is then overwritten with slot 2's own.
                    replaceCommandItem2OFF = CopyHelper.DeepCopy<SelectedItem>(replaceCommandItem2OFF);
                    replaceCommandItem2OFF.nData = selitem;
                    programData.selItemOffItem2 = replaceCommandItem2OFF;
                    inputbox_check = true;
                }
            }

            // One row per ProgramData when any slot changed. A row whose only match was a failed
            // OFF slot adds no row.
            if (inputbox_check == true)
            {
                viewItems.Add(list);
            }
            return inputbox_check;
        }

        /// <summary>
        /// Rewrites the function settings that use the source signal. For each matching entry, it
        /// stores the replacement's SignalItem, Tag_kind_Of(nType) as the kind, nID + 1 as Tag_Num,
        /// and a Signal value taken from Common.ctrlUsbDevice.Signal_Swich or, for barcode clear
        /// entries, from the replacement's name. Only multi-selects can fail.
        /// </summary>
        public bool function_checkSetting_replace(SelectedItem searchCommand, SelectedItem replaceCommand, ObservableCollection<ListClass> viewItems, out bool replaceFail, out string multi_failure_list)
        {
            bool res = false;
            int ListClass_type = searchCommand.nType;
            int ListClass_ID = searchCommand.nID;
            multi_failure_list = "";
            replaceFail = false;

            // When the replacement's type is 6 or 7, every block before the free buttons is
            // skipped. Timers, counters, multi-selects, serial and barcode entries then keep the
            // source signal without reporting a failure.
            if (replaceCommand.nType != 6 && replaceCommand.nType != 7)
            {
                // タイマ設定１の処理
                for (int i = 0; i < Common.Tima_NUM; i++)
                {
                    // リストクラス設定
                    ListClass list = ListClass_Make(MainWindow.m_CommonData.signalTIMER[i]);

                    bool Checkbool = false;

                    // カウント　設定へ反映
                    if (Common.g_Func_Tima[i].Count_Data[0].item_class.signalitem == searchCommand.signalitem)
                    {

                        // Tag_Num is 1-based, so a replacement with ID 0 stores 1. Signal is
                        // derived from the Tag_kind and Tag_Num just written, which is why those
                        // two lines must come first.
                        Common.g_Func_Tima[i].Count_Data[0].item_class.signalitem = replaceCommand.signalitem;
                        Common.g_Func_Tima[i].Count_Data[0].Tag_kind = Tag_kind_Of(replaceCommand.nType);
                        Common.g_Func_Tima[i].Count_Data[0].Tag_Num = replaceCommand.nID + 1;
                        Common.g_Func_Tima[i].Count_Data[0].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Tima[i].Count_Data[0].Tag_kind, Common.g_Func_Tima[i].Count_Data[0].Tag_Num);

                        Checkbool = true;
                        res = true;
                    }

                    // リセット　設定へ反映
                    if (Common.g_Func_Tima[i].Reset_Data[0].item_class.signalitem == searchCommand.signalitem)
                    {
                        Common.g_Func_Tima[i].Reset_Data[0].item_class.signalitem = replaceCommand.signalitem;
                        Common.g_Func_Tima[i].Reset_Data[0].Tag_kind = Tag_kind_Of(replaceCommand.nType);
                        Common.g_Func_Tima[i].Reset_Data[0].Tag_Num = replaceCommand.nID + 1;
                        Common.g_Func_Tima[i].Reset_Data[0].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Tima[i].Reset_Data[0].Tag_kind, Common.g_Func_Tima[i].Reset_Data[0].Tag_Num);

                        Checkbool = true;
                        res = true;
                    }
                    // A timer matched in both count and reset still adds only one row.
                    if (Checkbool == true)
                    {
                        viewItems.Add(list);
                    }
                }
                // カウンタ設定1の処理
                for (int i = 0; i < Common.Counta_NUM; i++)
                {
                    // リストクラス設定
                    ListClass list = ListClass_Make(MainWindow.m_CommonData.signalCOUNTER[i]);

                    bool Checkbool = false;
                    // カウンタ設定へ反映
                    for (int j = 0; j < Common.g_Func_Counta[i].INDEC_Data.Count; j++)
                    {
                        if (Common.g_Func_Counta[i].INDEC_Data[j].item_class.signalitem == searchCommand.signalitem)
                        {
                            Common.g_Func_Counta[i].INDEC_Data[j].item_class.signalitem = replaceCommand.signalitem;
                            Common.g_Func_Counta[i].INDEC_Data[j].Tag_kind = Tag_kind_Of(replaceCommand.nType);
                            Common.g_Func_Counta[i].INDEC_Data[j].Tag_Num = replaceCommand.nID + 1;
                            Common.g_Func_Counta[i].INDEC_Data[j].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Counta[i].INDEC_Data[j].Tag_kind, Common.g_Func_Counta[i].INDEC_Data[j].Tag_Num);

                            Checkbool = true;
                            res = true;
                        }
                    }

                    if (Common.g_Func_Counta[i].RES_Data[0].item_class.signalitem == searchCommand.signalitem)
                    {
                        Common.g_Func_Counta[i].RES_Data[0].item_class.signalitem = replaceCommand.signalitem;
                        Common.g_Func_Counta[i].RES_Data[0].Tag_kind = Tag_kind_Of(replaceCommand.nType);
                        Common.g_Func_Counta[i].RES_Data[0].Tag_Num = replaceCommand.nID + 1;
                        Common.g_Func_Counta[i].RES_Data[0].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Counta[i].RES_Data[0].Tag_kind, Common.g_Func_Counta[i].RES_Data[0].Tag_Num);

                        Checkbool = true;
                        res = true;
                    }
                    if (Checkbool == true)
                    {
                        viewItems.Add(list);
                    }
                }

                // 複数条件選択
                for (int i = 0; i < Common.Multi_NUM; i++)
                {
                    // リストクラス設定
                    ListClass list = ListClass_Make(MainWindow.m_CommonData.signalMulti[i]);
                    // 初期設定へ反映
                    switch (ListClass_type)
                    {
                        // Multi-selects whose checkbox for the source is clear are skipped. For a
                        // checked one, the move fails if the replacement's checkbox is already set
                        // or its type is not 1, 2 or 3. A failed multi-select is added to
                        // multi_failure_list, one per line and numbered from 1.
                        case 1:
                            if (Common.g_Func_Multi[i].Data_IN[ListClass_ID].Func_multi_select_row_Cbox1_Check == true)
                            {
                                // 置換したものが登録されていないことを確認する
                                if (multi_replace_chores(Common.g_Func_Multi[i].Data_IN, searchCommand, replaceCommand, i))
                                {
                                    viewItems.Add(list);
                                    res = true;
                                }
                                else
                                {
                                    replaceFail = true;
                                    multi_failure_list = multi_failure_list + this.FindResource("Multi").ToString() + (i + 1).ToString() + "\r\n";
                                }

                            }
                            break;
                        case 2:
                            if (Common.g_Func_Multi[i].Data_OUT[ListClass_ID].Func_multi_select_row_Cbox1_Check == true)
                            {
                                // 置換したものが登録されていないことを確認する
                                if (multi_replace_chores(Common.g_Func_Multi[i].Data_OUT, searchCommand, replaceCommand, i))
                                {
                                    viewItems.Add(list);
                                    res = true;
                                }
                                else
                                {
                                    replaceFail = true;
                                    multi_failure_list = multi_failure_list + this.FindResource("Multi").ToString() + (i + 1).ToString() + "\r\n";
                                }


                            }
                            break;
                        case 3:
                            if (Common.g_Func_Multi[i].Data_FLG[ListClass_ID].Func_multi_select_row_Cbox1_Check == true)
                            {
                                // 置換したものが登録されていないことを確認する
                                if (multi_replace_chores(Common.g_Func_Multi[i].Data_FLG, searchCommand, replaceCommand, i))
                                {
                                    viewItems.Add(list);
                                    res = true;
                                }
                                else
                                {
                                    replaceFail = true;
                                    multi_failure_list = multi_failure_list + this.FindResource("Multi").ToString() + (i + 1).ToString() + "\r\n";
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
                for (int i = 0; i < Common.Serial_NUM; i++)
                {
                    // リストクラス設定
                    ListClass list = ListClass_Make(MainWindow.m_CommonData.signalSERIAL[i]);
                    // Serial entries keep their Send_Signal fields in step with the SignalItem,
                    // using the same 1-based Tag_Num and Signal_Swich as timers.
                    if (Common.g_Func_Serial[i].item_class.signalitem == searchCommand.signalitem)
                    {
                        // 置換設定へ反映
                        Common.g_Func_Serial[i].item_class.signalitem = replaceCommand.signalitem;
                        Common.g_Func_Serial[i].Send_Signal_Tag_kind = Tag_kind_Of(replaceCommand.nType);
                        Common.g_Func_Serial[i].Send_Signal_Tag_Num = replaceCommand.nID + 1;
                        Common.g_Func_Serial[i].Send_Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Serial[i].Send_Signal_Tag_kind, Common.g_Func_Serial[i].Send_Signal_Tag_Num);
                        viewItems.Add(list);
                        res = true;
                    }
                }
                // Barcode clear entries take Signal and MEMO directly from the replacement's
                // strName and strMemo, not from Signal_Swich.
                if (Common.g_Func_Barcode.ClearData_BarcodeText.item_class.signalitem == searchCommand.signalitem)
                {
                    Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Kind = Tag_kind_Of(replaceCommand.nType);
                    Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num = replaceCommand.nID + 1;
                    Common.g_Func_Barcode.ClearData_BarcodeText.Signal = replaceCommand.signalitem.strName;
                    Common.g_Func_Barcode.ClearData_BarcodeText.MEMO = replaceCommand.signalitem.strMemo;
                    Common.g_Func_Barcode.ClearData_BarcodeText.item_class.signalitem = replaceCommand.signalitem;
                    ListClass list = ListClass_Make(this.signalItem_Barcode_Clear);
                    viewItems.Add(list);
                    res = true;
                }
                // Scan-timeout entries are walked up to CutDatas.Count. Each hit adds a label
                // numbered from 1.
                for (int i = 0; i < Common.g_Func_Barcode.CutDatas.Count; i++)
                {
                    if (Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.item_class.signalitem == searchCommand.signalitem)
                    {
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.Tag_Kind = Tag_kind_Of(replaceCommand.nType);
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.Tag_Num = replaceCommand.nID + 1;
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.Signal = replaceCommand.signalitem.strName;
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.MEMO = replaceCommand.signalitem.strMemo;
                        Common.g_Func_Barcode.CutDatas[i].ClearData_ScanValue.item_class.signalitem = replaceCommand.signalitem;
                        SignalItem signalItem_barScan = new SignalItem() { strMemo = "", strCommand = "", strNo = (i + 1).ToString(), strName = Common.main.MessageMake("バーコードスキャン タイムアウト").ToString() + (i + 1).ToString() };
                        ListClass list = ListClass_Make(signalItem_barScan);
                        viewItems.Add(list);
                        res = true;
                    }

                }
                if (Common.g_Func_Barcode.ClearData_WriteValue.item_class.signalitem == searchCommand.signalitem)
                {
                    Common.g_Func_Barcode.ClearData_WriteValue.Tag_Kind = Tag_kind_Of(replaceCommand.nType);
                    Common.g_Func_Barcode.ClearData_WriteValue.Tag_Num = replaceCommand.nID + 1;
                    Common.g_Func_Barcode.ClearData_WriteValue.Signal = replaceCommand.signalitem.strName;
                    Common.g_Func_Barcode.ClearData_WriteValue.MEMO = replaceCommand.signalitem.strMemo;
                    Common.g_Func_Barcode.ClearData_WriteValue.item_class.signalitem = replaceCommand.signalitem;
                    SignalItem signalItem_barScan = new SignalItem() { strMemo = "", strCommand = "", strNo = "0", strName = Common.main.MessageMake("バーコード登録クリア").ToString() };
                    ListClass list = ListClass_Make(signalItem_barScan);
                    viewItems.Add(list);
                    res = true;
                }
                // Write entries are walked up to CommonData.BARCODETEXT_NUM. Each hit adds a label
                // with strNo "0" and a name numbered from 1.
                for (int i = 0; i < CommonData.BARCODETEXT_NUM; i++)
                {
                    SignalItem signalItem_bar = new SignalItem() { strMemo = "", strCommand = "", strNo = "0", strName = Common.main.MessageMake("バーコード登録").ToString() + (i + 1).ToString() };
                    ListClass list = ListClass_Make(signalItem_bar);
                    if (Common.g_Func_Barcode.Write[i].item_class.signalitem == searchCommand.signalitem)
                    {
                        Common.g_Func_Barcode.Write[i].item_class.signalitem = replaceCommand.signalitem;
                        Common.g_Func_Barcode.Write[i].Tag_Kind = Tag_kind_Of(replaceCommand.nType);
                        Common.g_Func_Barcode.Write[i].Tag_Num = replaceCommand.nID + 1;
                        Common.g_Func_Barcode.Write[i].Signal = Common.ctrlUsbDevice.Signal_Swich(Common.g_Func_Barcode.Write[i].Tag_Kind, Common.g_Func_Barcode.Write[i].Tag_Num);
                        viewItems.Add(list);
                        res = true;
                    }
                }
            }

            // Free buttons are matched by Tag_kind and Tag_Num - 1 as in the search, and each
            // button's Name becomes the replacement's strName. This block runs for every
            // replacement type, including 6 and 7.
            for (int i = 0; i < Common.Free_NUM; i++)
            {
                // リストクラス設定
                ListClass list = ListClass_Make(MainWindow.m_CommonData.signalFREE[i]);
                bool check = false;
                for (int j = 0; j < Common.g_Func_Free[i].Btn.Count; j++)
                {
                    if (Common.g_Func_Free[i].Btn[j].Tag_kind == Tag_kind_Of(ListClass_type) && Common.g_Func_Free[i].Btn[j].Tag_Num - 1 == ListClass_ID)
                    {
                        Common.g_Func_Free[i].Btn[j].Name = replaceCommand.signalitem.strName;
                        Common.g_Func_Free[i].Btn[j].Tag_kind = Tag_kind_Of(replaceCommand.nType);
                        Common.g_Func_Free[i].Btn[j].Tag_Num = replaceCommand.nID + 1;
                        check = true;
                        res = true;
                    }
                }
                if (check == true)
                {
                    viewItems.Add(list);
                }
            }
            // When the main window's function panel has children, its first child is cast to
            // Main_Function and refreshed so the rewritten settings show. The cast throws
            // InvalidCastException if that first child is some other type.
            if (this.FrmMain.FunctionPanel.Children.Count != 0)
            {
                WelvaVia.UserControls.Main_Function Main_Function = (WelvaVia.UserControls.Main_Function)this.FrmMain.FunctionPanel.Children[0];
                Main_Function.Mulchi_lst_Disp();
                Main_Function.Disp_Chenge();
            }

            return res;
        }

        /// <summary>
        /// Rewrites the log settings that use the source: the two condition slots of logOutProgram,
        /// the selection flags of logOutSettingData and the free-text blocks. Only moving a
        /// selection flag can fail, and that is reported through replaceFail.
        /// </summary>
        public bool log_checkSetting_replace(SelectedItem searchCommand, SelectedItem replaceCommand, ObservableCollection<ListClass> viewItems, out bool replaceFail)
        {
            bool res = false;
            int ListClass_type = searchCommand.nType;
            int ListClass_ID = searchCommand.nID;
            replaceFail = false;

            bool LogFreeText_Founc = false;
            ListClass list_jouken = ListClass_Make(this.signalItem_Log_Jouken);
            bool Log_Jouken_Founc = false;
            SelectedItem replaceCommandItem2 = new SelectedItem();
            replaceCommandItem2 = CopyHelper.DeepCopy<SelectedItem>(replaceCommand);
            // The condition slots match on type and ID for types 1, 2, 3, 6, 7, 8 and 9 only. The
            // replacement's type is not checked here.
            if (MainWindow.m_CommonData.logOutProgram.selItemOnItem1.nType == ListClass_type && MainWindow.m_CommonData.logOutProgram.selItemOnItem1.nID == ListClass_ID)
            {
                switch (ListClass_type)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        // Each condition slot gets its own copy, and it keeps the replacement's
                        // own nData, unlike the output and flag slots.
                        MainWindow.m_CommonData.logOutProgram.selItemOnItem1 = replaceCommandItem2;
                        Log_Jouken_Founc = true;
                        break;
                }
            }
            if (MainWindow.m_CommonData.logOutProgram.selItemOnItem2.nType == ListClass_type && MainWindow.m_CommonData.logOutProgram.selItemOnItem2.nID == ListClass_ID)
            {
                switch (ListClass_type)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        MainWindow.m_CommonData.logOutProgram.selItemOnItem2 = CopyHelper.DeepCopy<SelectedItem>(replaceCommandItem2);
                        Log_Jouken_Founc = true;
                        break;
                }
            }
            if (Log_Jouken_Founc == true)
            {
                viewItems.Add(list_jouken);
                res = true;
            }
            bool Log_Select_Founc = false;
            ListClass list_select = ListClass_Make(this.signalItem_Log_Select);
            // When the source entry is selected, log_replace_chores moves its flag to the
            // replacement's entry. If the replacement entry is already selected, or its type is
            // not one log_replace_chores handles, the flag stays where it was and replaceFail is
            // set.
            switch (ListClass_type)
            {
                case 1:
                    if (MainWindow.m_CommonData.logOutSettingData.signalIN[ListClass_ID].Selected == true)
                    {
                        // 置換したものが登録されていないことを確認する
                        if (log_replace_chores(MainWindow.m_CommonData.logOutSettingData.signalIN, searchCommand, replaceCommand))
                        {
                            Log_Select_Founc = true;
                        }
                        else
                        {
                            replaceFail = true;
                        }
                    }
                    break;
                case 2:
                    if (MainWindow.m_CommonData.logOutSettingData.signalOUT[ListClass_ID].Selected == true)
                    {
                        if (log_replace_chores(MainWindow.m_CommonData.logOutSettingData.signalOUT, searchCommand, replaceCommand))
                        {
                            Log_Select_Founc = true;
                        }
                        else
                        {
                            replaceFail = true;
                        }
                    }
                    break;
                case 3:
                    if (MainWindow.m_CommonData.logOutSettingData.signalFLAG[ListClass_ID].Selected == true)
                    {
                        if (log_replace_chores(MainWindow.m_CommonData.logOutSettingData.signalFLAG, searchCommand, replaceCommand))
                        {
                            Log_Select_Founc = true;
                        }
                        else
                        {
                            replaceFail = true;
                        }
                    }
                    break;
                case 9:
                    if (MainWindow.m_CommonData.logOutSettingData.signalTP[ListClass_ID].Selected == true)
                    {
                        if (log_replace_chores(MainWindow.m_CommonData.logOutSettingData.signalTP, searchCommand, replaceCommand))
                        {
                            Log_Select_Founc = true;
                        }
                        else
                        {
                            replaceFail = true;
                        }
                    }
                    break;
                case 8:
                    if (MainWindow.m_CommonData.logOutSettingData.signalETHER[ListClass_ID].Selected == true)
                    {
                        if (log_replace_chores(MainWindow.m_CommonData.logOutSettingData.signalETHER, searchCommand, replaceCommand))
                        {
                            Log_Select_Founc = true;
                        }
                        else
                        {
                            replaceFail = true;
                        }
                    }
                    break;
                case 4:
                    if (MainWindow.m_CommonData.logOutSettingData.signalMulti[ListClass_ID].Selected == true)
                    {
                        if (log_replace_chores(MainWindow.m_CommonData.logOutSettingData.signalMulti, searchCommand, replaceCommand))
                        {
                            Log_Select_Founc = true;
                        }
                        else
                        {
                            replaceFail = true;
                        }
                    }
                    break;
                case 12:
                    if (MainWindow.m_CommonData.logOutSettingData.signalFREE[ListClass_ID].Selected == true)
                    {
                        if (log_replace_chores(MainWindow.m_CommonData.logOutSettingData.signalFREE, searchCommand, replaceCommand))
                        {
                            Log_Select_Founc = true;
                        }
                        else
                        {
                            replaceFail = true;
                        }
                    }
                    break;
                case 10:
                    if (MainWindow.m_CommonData.logOutSettingData.signalTIMER[ListClass_ID].Selected == true)
                    {
                        if (log_replace_chores(MainWindow.m_CommonData.logOutSettingData.signalTIMER, searchCommand, replaceCommand))
                        {
                            Log_Select_Founc = true;
                        }
                        else
                        {
                            replaceFail = true;
                        }
                    }
                    break;
                case 11:
                    if (MainWindow.m_CommonData.logOutSettingData.signalCOUNTER[ListClass_ID].Selected == true)
                    {
                        if (log_replace_chores(MainWindow.m_CommonData.logOutSettingData.signalCOUNTER, searchCommand, replaceCommand))
                        {
                            Log_Select_Founc = true;
                        }
                        else
                        {
                            replaceFail = true;
                        }
                    }
                    break;
                case 13:
                    if (MainWindow.m_CommonData.logOutSettingData.signalSERIAL[ListClass_ID].Selected == true)
                    {
                        if (log_replace_chores(MainWindow.m_CommonData.logOutSettingData.signalSERIAL, searchCommand, replaceCommand))
                        {
                            Log_Select_Founc = true;
                        }
                        else
                        {
                            replaceFail = true;
                        }
                    }
                    break;

            }
            // One row covers the whole selection area, whichever type matched.
            if (Log_Select_Founc == true)
            {
                viewItems.Add(list_select);
                res = true;
            }
            // Free-text blocks store the replacement's SignalItem, its Tag_kind_Of kind, a 1-based
            // Tag_Num and its strName as Signal. Condition and memo are tested separately, but
            // together they add at most one row per block.
            for (int i = 0; i < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY; i++)
            {
                if (MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.signalitem == searchCommand.signalitem)
                {
                    MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.signalitem = replaceCommand.signalitem;
                    MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Kind = Tag_kind_Of(replaceCommand.nType);
                    MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Tag_Num = replaceCommand.nID + 1;
                    MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_joken.Signal = replaceCommand.signalitem.strName;
                    LogFreeText_Founc = true;
                }
                if (MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.signalitem == searchCommand.signalitem)
                {
                    MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.signalitem = replaceCommand.signalitem;
                    MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Kind = Tag_kind_Of(replaceCommand.nType);
                    MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Tag_Num = replaceCommand.nID + 1;
                    MainWindow.m_CommonData.logFreeTextSettingData.set_1block[i].signal_memo.Signal = replaceCommand.signalitem.strName;
                    LogFreeText_Founc = true;
                }

                if (LogFreeText_Founc == true)
                {
                    // The label is built only for blocks that changed, whereas the search builds
                    // one for every block.
                    this.signalItem_Log_FreeText = new SignalItem() { strMemo = "", strCommand = "", strNo = (i + 1).ToString(), strName = Common.main.MessageMake("自由テキスト").ToString() + Common.main.MessageMake("設定").ToString() + (i + 1).ToString() };
                    list_select = ListClass_Make(this.signalItem_Log_FreeText);
                    viewItems.Add(list_select);
                    res = true;
                    LogFreeText_Founc = false;
                }
            }
            return res;
        }


        /// <summary>
        /// 複数条件選択の内容を置き換えする際の処理
        /// </summary>
        private bool multi_replace_chores(List<Multi_select> list, SelectedItem searchCommand, SelectedItem replaceCommand, int i)
        {
            // Moves the check within multi-select i from the source row (list indexed by the
            // source ID) to the replacement's row in Data_IN, Data_OUT or Data_FLG. Example:
            // source IN ID 2 with replacement OUT ID 4 unchecked clears IN[2], sets OUT[4] and
            // returns true. Replacing a row with itself fails, because the target is already
            // checked.
            bool res = false;
            switch (replaceCommand.nType)
            {
                case 1:
                    if (Common.g_Func_Multi[i].Data_IN[replaceCommand.nID].Func_multi_select_row_Cbox1_Check == false)
                    {
                        list[searchCommand.nID].Func_multi_select_row_Cbox1_Check = false;
                        Common.g_Func_Multi[i].Data_IN[replaceCommand.nID].Func_multi_select_row_Cbox1_Check = true;
                        res = true;
                    }
                    break;
                case 2:
                    if (Common.g_Func_Multi[i].Data_OUT[replaceCommand.nID].Func_multi_select_row_Cbox1_Check == false)
                    {
                        list[searchCommand.nID].Func_multi_select_row_Cbox1_Check = false;
                        Common.g_Func_Multi[i].Data_OUT[replaceCommand.nID].Func_multi_select_row_Cbox1_Check = true;
                        res = true;
                    }
                    break;
                case 3:
                    if (Common.g_Func_Multi[i].Data_FLG[replaceCommand.nID].Func_multi_select_row_Cbox1_Check == false)
                    {
                        list[searchCommand.nID].Func_multi_select_row_Cbox1_Check = false;
                        Common.g_Func_Multi[i].Data_FLG[replaceCommand.nID].Func_multi_select_row_Cbox1_Check = true;
                        res = true;
                    }
                    break;
            }

            return res;
        }
        /// <summary>
        /// Moves the Selected flag from the source entry of list to the replacement's entry in the
        /// matching logOutSettingData array, but only while that entry is still unselected. The
        /// test repeats Common.Multi_NUM times. After a pass that moves the flag, the target is
        /// selected, so later passes change nothing and res stays true.
        /// </summary>
        private bool log_replace_chores(ListViewItems[] list, SelectedItem searchCommand, SelectedItem replaceCommand)
        {
            bool res = false;
            for (int i = 0; i < Common.Multi_NUM; i++)
            {
                switch (replaceCommand.nType)
                {
                    case 1:
                        if (MainWindow.m_CommonData.logOutSettingData.signalIN[replaceCommand.nID].Selected == false)
                        {
                            list[searchCommand.nID].Selected = false;
                            MainWindow.m_CommonData.logOutSettingData.signalIN[replaceCommand.nID].Selected = true;
                            res = true;
                        }
                        break;
                    case 2:
                        if (MainWindow.m_CommonData.logOutSettingData.signalOUT[replaceCommand.nID].Selected == false)
                        {
                            list[searchCommand.nID].Selected = false;
                            MainWindow.m_CommonData.logOutSettingData.signalOUT[replaceCommand.nID].Selected = true;
                            res = true;
                        }
                        break;
                    case 3:
                        if (MainWindow.m_CommonData.logOutSettingData.signalFLAG[replaceCommand.nID].Selected == false)
                        {
                            list[searchCommand.nID].Selected = false;
                            MainWindow.m_CommonData.logOutSettingData.signalFLAG[replaceCommand.nID].Selected = true;
                            res = true;
                        }
                        break;
                    case 9:
                        if (MainWindow.m_CommonData.logOutSettingData.signalTP[replaceCommand.nID].Selected == false)
                        {
                            list[searchCommand.nID].Selected = false;
                            MainWindow.m_CommonData.logOutSettingData.signalTP[replaceCommand.nID].Selected = true;
                            res = true;
                        }
                        break;
                    case 8:
                        if (MainWindow.m_CommonData.logOutSettingData.signalETHER[replaceCommand.nID].Selected == false)
                        {
                            list[searchCommand.nID].Selected = false;
                            MainWindow.m_CommonData.logOutSettingData.signalETHER[replaceCommand.nID].Selected = true;
                            res = true;
                        }
                        break;
                    case 4:
                        if (MainWindow.m_CommonData.logOutSettingData.signalMulti[replaceCommand.nID].Selected == false)
                        {
                            list[searchCommand.nID].Selected = false;
                            MainWindow.m_CommonData.logOutSettingData.signalMulti[replaceCommand.nID].Selected = true;
                            res = true;
                        }
                        break;
                    case 12:
                        if (MainWindow.m_CommonData.logOutSettingData.signalFREE[replaceCommand.nID].Selected == false)
                        {
                            list[searchCommand.nID].Selected = false;
                            MainWindow.m_CommonData.logOutSettingData.signalFREE[replaceCommand.nID].Selected = true;
                            res = true;
                        }
                        break;
                    case 10:
                        if (MainWindow.m_CommonData.logOutSettingData.signalTIMER[replaceCommand.nID].Selected == false)
                        {
                            list[searchCommand.nID].Selected = false;
                            MainWindow.m_CommonData.logOutSettingData.signalTIMER[replaceCommand.nID].Selected = true;
                            res = true;
                        }
                        break;
                    case 11:
                        if (MainWindow.m_CommonData.logOutSettingData.signalCOUNTER[replaceCommand.nID].Selected == false)
                        {
                            list[searchCommand.nID].Selected = false;
                            MainWindow.m_CommonData.logOutSettingData.signalCOUNTER[replaceCommand.nID].Selected = true;
                            res = true;
                        }
                        break;
                    case 13:
                        if (MainWindow.m_CommonData.logOutSettingData.signalSERIAL[replaceCommand.nID].Selected == false)
                        {
                            list[searchCommand.nID].Selected = false;
                            MainWindow.m_CommonData.logOutSettingData.signalSERIAL[replaceCommand.nID].Selected = true;
                            res = true;
                        }
                        break;
                }
            }
            return res;
        }
        /// <summary>
        /// Marks a selector with a yellow border 5 units thick and returns it. Every caller assigns
        /// the result back to the same property.
        /// </summary>
        private SelColor solidColor_Yellow(SelColor selColor)
        {
            selColor.BorderColor = solidColor_Yellow_Color();
            selColor.BorderThick = new Thickness(5);
            return selColor;
        }

        /// <summary>
        /// Creates a new brush on every call, so no two selectors share a brush instance.
        /// </summary>
        private SolidColorBrush solidColor_Yellow_Color()
        {
            return new SolidColorBrush(Color.FromRgb(255, 255, 0));
        }

        private enum MenuItem
        {
            ー = 0,
            ONの条件 = 1,
            IN = 2,
            OUT = 3,
            FLAG = 4,
            複数選択 = 5,
            RUN = 6,
            時間 = 7,
            T1 = 8,
            T2 = 9,
            Ether = 10,
        }
        private enum 選択しているタブ
        {
            Search = 0,
            Replace = 1,
        }
        /// <summary>
        /// These values are the ones Kind_of_item returns and txtChangeCommand switches on, so the
        /// two must change together.
        /// </summary>
        private enum Kind
        {
            INIT = 1,
            RUN = 2,
            時間 = 3,
            T1 = 4,
            T2 = 5,
            IN = 6,
            OUT = 7,
            FLAG = 8,
            複数選択 = 9,
            Ether = 10,
            新複数選択 = 11,
        }
        private enum Shortcutkey
        {
            F = 0,
            H = 1,
        }
        /// <summary>
        /// Maps an ON-side item type to the number the same kind of item has in OFF slots, for
        /// example 1 to 2, 4 to 6, 22 to 15 and 24 to 10. The value 99 means there is no OFF form;
        /// for a replacement, inputbox_checkSetting_replace treats it as a failure.
        /// </summary>
        private int nType_OFFchange(int _nType_ON)
        {
            int nType_OFF = 0;
            switch (_nType_ON)
            {
                case 1:
                    nType_OFF = 2;
                    break;
                case 2:
                    nType_OFF = 3;
                    break;
                case 3:
                    nType_OFF = 4;
                    break;
                case 4:
                    nType_OFF = 6;
                    break;
                case 6:
                    nType_OFF = 8;
                    break;
                case 7:
                    nType_OFF = 99;
                    break;
                case 8:
                    nType_OFF = 12;
                    break;
                case 9:
                    nType_OFF = 5;
                    break;
                case 10:
                    nType_OFF = 99;
                    break;
                case 11:
                    nType_OFF = 99;
                    break;
                case 12:
                    nType_OFF = 99;
                    break;
                case 13:
                    nType_OFF = 99;
                    break;
                case 14:
                    nType_OFF = 14;
                    break;
                case 15:
                    nType_OFF = 99;
                    break;
                case 28:
                    nType_OFF = 99;
                    break;
                case 35:
                    nType_OFF = 99;
                    break;
                case 29:
                    nType_OFF = 99;
                    break;
                case 30:
                    nType_OFF = 99;
                    break;
                case 21:
                    nType_OFF = 99;
                    break;
                case 33:
                    nType_OFF = 99;
                    break;
                case 32:
                    nType_OFF = 99;
                    break;
                case 22:
                    nType_OFF = 15;
                    break;
                case 23:
                    nType_OFF = 9;
                    break;
                case 24:
                    nType_OFF = 10;
                    break;
                case 25:
                    nType_OFF = 11;
                    break;
                case 26:
                    nType_OFF = 16;
                    break;
                case 27:
                    nType_OFF = 17;
                    break;
                default:
                    nType_OFF = 99;
                    break;
            }
            return nType_OFF;
        }
        /// <summary>
        /// Maps ON types 24 and 25 to time-slot kinds 1 and 2. Any other type gives 99, which no
        /// time test in this class accepts.
        /// </summary>
        private int nType_ONTimechange(int _nType_ON)
        {
            int res = 0;
            switch (_nType_ON)
            {
                case 24:
                    res = 1;
                    break;
                case 25:
                    res = 2;
                    break;
                default:
                    res = 99;
                    break;
            }
            return res;
        }
        /// <summary>
        /// Tag_kind of an item type, in the device numbering of SignalItem_Convert and
        /// Signal_Swich: the kind that MainWindow.ItemSetting_ON reads as that type, and 28 for
        /// TP clock, which ItemSetting_ON does not give back. Types with no kind keep their own
        /// number, as before, so they never match a free button's "-" steps (Tag_kind 0).
        /// </summary>
        private static int Tag_kind_Of(int nType)
        {
            if (nType == SelectedItem.TYPE_tima)
            {
                return 28;
            }
            // Kinds 1 to 14 are tried in order, and the first whose ItemSetting_ON equals nType is
            // returned. If two kinds map to the same type, the lower kind wins.
            for (int kind = 1; kind <= 14; kind++)
            {
                if (MainWindow.ItemSetting_ON(kind) == nType)
                {
                    return kind;
                }
            }
            return nType;
        }
        /// <summary>
        /// Keeps only the digits of the text before the first "(", or of the whole text when there
        /// is no "(". For example, "OUT12(A3)" gives "12" and "FLAG 7" gives "7". Text with no
        /// digits in that part gives an empty string.
        /// </summary>
        private string numberTake(string txt)
        {
            string res = "";
            if (txt.Contains("(") == false)
            {
                res = System.Text.RegularExpressions.Regex.Replace(txt, @"[^0-9]", "");
            }
            if (txt.Contains("(") == true)
            {
                res = txt.Substring(0, txt.IndexOf("("));
                res = System.Text.RegularExpressions.Regex.Replace(res, @"[^0-9]", "");
            }
            return res;
        }
        /// <summary>
        /// Turns an item's display text into a four-digit hexadecimal command. INIT, RUN, time, T1
        /// and T2 get fixed codes; other kinds get the number from numberTake plus an offset per
        /// kind. For example, "OUT12" gives 12 + 100 = 112, written "0070", and "FLAG3" gives 259,
        /// written "0103". Unrecognised text yields an empty string.
        /// </summary>
        private string txtChangeCommand(string txt)
        {
            string res = "";
            int kind = Kind_of_item(txt);
            switch (kind)
            {
                case (int)Kind.INIT:
                    res = "1002";
                    break;
                case (int)Kind.RUN:
                    res = "1001";
                    break;
                case (int)Kind.時間:
                    res = "00D3";
                    break;
                case (int)Kind.T1:
                    res = "FE00";
                    break;
                case (int)Kind.T2:
                    res = "FE01";
                    break;
                case (int)Kind.IN:
                    // int.Parse throws a FormatException when numberTake finds no digits, for
                    // example for a text that is just "IN".
                    res = int.Parse(numberTake(txt)).ToString("X4");
                    break;
                case (int)Kind.OUT:
                    res = (int.Parse(numberTake(txt)) + 100).ToString("X4");
                    break;
                case (int)Kind.FLAG:
                    res = (int.Parse(numberTake(txt)) + 256).ToString("X4");
                    break;
                case (int)Kind.複数選択:
                    res = (int.Parse(numberTake(txt)) + 8192).ToString("X4");
                    break;
                case (int)Kind.Ether:
                    res = (int.Parse(numberTake(txt)) + 4351).ToString("X4");
                    break;
                case (int)Kind.新複数選択:
                    res = (int.Parse(numberTake(txt)) + 8448).ToString("X4");
                    break;
            }
            return res;
        }
        /// <summary>
        /// Classifies text by exact words first, then by substrings in a fixed order, and returns 0
        /// when nothing fits. "INIT" is tested before the "IN" substring so that it is not taken as
        /// an input.
        /// </summary>
        private int Kind_of_item(string txt)
        {
            int res = 0;
            if (txt == "INIT")
            {
                res = 1;
                return res;
            }
            if (txt == "RUN")
            {
                res = 2;
                return res;
            }
            if (txt == "時間" || txt == "D-TIME" || txt == "时间")
            {
                res = 3;
                return res;
            }
            if (txt == "T1")
            {
                res = 4;
                return res;
            }
            if (txt == "T2")
            {
                res = 5;
                return res;
            }
            // Contains is an ordinal, case-sensitive test that matches anywhere in the text. Any
            // text holding "IN" is therefore an input, even if it also holds a later keyword.
            if (txt.Contains("IN"))
            {
                res = 6;
                return res;
            }
            if (txt.Contains("OUT"))
            {
                res = 7;
                return res;
            }
            if (txt.Contains("FLAG"))
            {
                res = 8;
                return res;
            }
            // The new multi-select words are tested before the plain ones, because each plain word
            // is contained in its new counterpart; for example, "New Multi Sel" also contains
            // "Multi Sel".
            if (txt.Contains("新複数選択") || txt.Contains("New Multi Sel") || txt.Contains("新多条件选择"))
            {
                res = 11;
                return res;
            }
            if (txt.Contains("複数選択") || txt.Contains("Multi Sel") || txt.Contains("多条件选择"))
            {
                res = 9;
                return res;
            }
            if (txt.Contains("Ether"))
            {
                res = 10;
                return res;
            }
            return res;
        }
        /// <summary>
        /// Shared search for both tabs. Type 0 clears and writes S_ResultMessage, and any other
        /// value uses C_ResultMessage. It clears the target list and all highlights, searches OUT
        /// and FLAG rows, then function settings, then log settings, and finally selects the hit
        /// rows on the main window.
        /// </summary>
        private void Search_Pro(ListView listview_src, SelectedItem selectedItem, ObservableCollection<ListClass> viewItems, int type)
        {
            if (type == 0)
            {
                FormSearch.S_C_Data.S_ResultMessage = "";
            }
            else
            {
                FormSearch.S_C_Data.C_ResultMessage = "";
            }
            viewItems.Clear();

            // Old highlights are removed from every OUT and FLAG ProgramData and from the log
            // program before searching. Here the rows are split by programOutData.Count(), not by
            // Common.OUT_NUM.
            for (int i = 0; i < (Common.OUT_NUM + Common.FLG_NUM); i++)
            {
                ProgramData data;

                if (i < MainWindow.m_CommonData.programOutData.Count())
                {
                    data = MainWindow.m_CommonData.programOutData[i];
                }
                else
                {
                    data = MainWindow.m_CommonData.programFlgData[i - MainWindow.m_CommonData.programOutData.Count()];
                }
                data.SelColorClear();
            }
            MainWindow.m_CommonData.logOutProgram.SelColorClear();

            this.FrmMain.Color_Reset_All();
            // Every row is searched whether it is enabled or not, unlike the replace loop in
            // Button_Click_3, which skips disabled rows.
            for (int i = 0; i < Common.OUT_NUM + Common.FLG_NUM; i++)
            {
                if (i < Common.OUT_NUM)
                {
                    inputbox_checkSetting_Search(selectedItem, MainWindow.m_CommonData.programOutData[i], viewItems, MainWindow.m_CommonData.signalOUT[i]);
                }
                else
                {
                    inputbox_checkSetting_Search(selectedItem, MainWindow.m_CommonData.programFlgData[i - Common.OUT_NUM], viewItems, MainWindow.m_CommonData.signalFLAG[i - Common.OUT_NUM]);
                }
            }
            function_checkSetting_Search(selectedItem, viewItems);
            log_checkSetting_Search(selectedItem, viewItems);

            // With no hits, a message is shown and the method returns, leaving the result text
            // empty as cleared above.
            if (viewItems.Count == 0)
            {
                this.FrmMain.MessageBox_Ex_Window(0, 0, this.FindResource("No_SearchResult").ToString());
                return;
            }

            for (int hit = 0; hit < viewItems.Count; hit++)
            {
                // strNo is converted for every hit before the membership test, so each hit's strNo
                // must be an integer string, or Convert.ToInt32 throws. Labels with "0" give -1
                // but select nothing, because they are in neither list.
                int listview_srcSelectIndex = Convert.ToInt32(viewItems[hit].signalitem.strNo) - 1;

                // The main list to select in is the one holding the row found: an OUT row selects
                // in lstOut and a FLAG row in lstFlg, other hits move no selection, and later items
                // overwrite earlier ones, so the last match stays selected.
                if (MainWindow.m_CommonData.signalOUT.Contains(viewItems[hit].signalitem))
                {
                    this.FrmMain.lstOut.SelectedIndex = listview_srcSelectIndex;
                }
                else if (MainWindow.m_CommonData.signalFLAG.Contains(viewItems[hit].signalitem))
                {
                    this.FrmMain.lstFlg.SelectedIndex = listview_srcSelectIndex;
                }
            }
            // The count is the number of rows added. For example, a signal used in two OUT rows
            // and one timer gives 3.
            if (viewItems.Count > 0)
            {
                if (type == 0)
                {
                    S_C_Data.S_ResultMessage = viewItems.Count.ToString() + this.FindResource("06510").ToString();
                }
                else
                {
                    S_C_Data.C_ResultMessage = viewItems.Count.ToString() + this.FindResource("06510").ToString();
                }
            }
        }
    }
}
