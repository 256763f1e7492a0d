/*
 * Dialog for choosing the condition item of an OFF setting. The constructor reads selItemOffItem1
 * or selItemOffItem2 from ProgramData. It builds one row collection per signal kind and gives each
 * collection to two list controls, then marks the current item. A row click reaches SeleChanged,
 * which rewrites _NewselItem's nType, nID, nData and signalitem, and CkeckChanged feeds the ON/OFF
 * radios into nData. Favourite lists sit in columns of grdSelection; the column and shown flag of
 * each list live in the shared Common.m_lstSelection_OFF and Common.m_lstSelection_b_OFF, which
 * LeftMove, RightMove and Display update. OK leaves the edited item in NewselItem, Cancel sets it
 * to null, and pencil clicks edit signal memos kept in MainWindow.m_CommonData.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Interop;
using System.Runtime.InteropServices;

/// <summary>
/// SelItemWindow_off.xaml の相互作用ロジック
/// </summary>
namespace WelvaVia
{
    public partial class SelItemWindow_off : Window
    {
        /// <summary>
        /// Index passed to GetWindowLong and SetWindowLong to select the window style word.
        /// </summary>
        const int GWL_STYLE = -16;
        /// <summary>
        /// Style bit for the window menu; without it the caption also loses the buttons that depend
        /// on it, such as close.
        /// </summary>
        const int WS_SYSMENU = 0x00080000;

        /// <summary>
        /// ウインドウ内のシステムメニュー削除
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The HWND only exists once the source is initialized, so the style can be changed
            // here but not in the constructor; base runs first so the handle is ready.
            base.OnSourceInitialized(e);
            // WindowInteropHelper gives the native handle of this WPF window for the user32 calls
            // below.
            IntPtr handle = new WindowInteropHelper(this).Handle;
            // Read-modify-write: only the WS_SYSMENU bit is cleared and every other style bit is
            // written back unchanged, so a style of 0x00CF0000 becomes 0x00C70000.
            int style = GetWindowLong(handle, GWL_STYLE);
            style = style & ~WS_SYSMENU;
            SetWindowLong(handle, GWL_STYLE, style);
        }

        /// <summary>
        /// Win32 functions from user32 that read and write a window's long values; with GWL_STYLE
        /// they act on the style bits.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        
        /// <summary>
        /// 一覧選択項目
        /// </summary>
        public enum lstCountOff
        {
            /// <summary>
            /// Number each list reports to SeleChanged as ItemListCount and that SelectedReset
            /// takes as nNo: Run 0, In 1, Out 2, Flg 3, TP 4, Ether 5, Time 6, MultiSel 7, Next 8,
            /// Jikoku 9, TPJikoku 10. Values 0 to 9 also match the favourite indices used by
            /// IconVisible, SelectionDisplay and Icon_Delete.
            /// </summary>
            Run,
            In,
            Out,
            Flg,
            TP,
            Ether,
            Time,
            MultiSel,
            Next,
            Jikoku,
            TPJikoku,
            Border,
            Num
        };

        /// <summary>
        /// Same order as lstCountOff but without TPJikoku, so from Border on each value is one
        /// lower: Border is 10 here and 11 in lstCountOff.
        /// </summary>
        public enum lstNumOff
        {
            Run,
            In,
            Out,
            Flg,
            TP,
            Ether,
            Time,
            MultiSel,
            Next,
            Jikoku,
            Border,
            Num
        };
        
        /// <summary>
        /// 設定項目
        /// </summary>
        private SelectedItem _NewselItem;
        /// <summary>
        /// Result the caller reads after the dialog closes. It reads and writes the same
        /// _NewselItem field, so it holds the edited item after any close except Cancel, which sets
        /// it to null.
        /// </summary>
        public SelectedItem NewselItem
        {
            get { return _NewselItem; }
            set { _NewselItem = value; }
        }

        private SelectedItem _selItem = new SelectedItem();

        /// <summary>
        /// False until the constructor has restored the saved tab. tabAll_SelectedChanged stores
        /// the tab index only when this is true, so tab changes made while the window is being
        /// built do not overwrite Common.m_nTab_Selection_off.
        /// </summary>
        private bool m_ConstFlg;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_dispType"></param>
        /// <param name="_programData"></param>
        /// <param name="box"></param>
        public SelItemWindow_off(SelItemWindow.DispType _dispType, ProgramData _programData, CustomInputBox box)
        {
            InitializeComponent();
            // The resources of the window holding box are taken over before any FindResource call
            // below, so that keys such as "ONCond", "RUN", "T1" and "次のシリアル" can be found.
            this.Resources = Window.GetWindow(box).Resources;
            // Saved width, height and maximized state are applied before the window is first
            // shown.
            RecoverWindowBounds();

            SelectedItem selItem;
            // OffSelItem1 reads selItemOffItem1; every other display type falls through to
            // selItemOffItem2.
            switch (_dispType)
            {
                case SelItemWindow.DispType.OffSelItem1:
                    selItem = _programData.selItemOffItem1;
                    break;
                default:
                    selItem = _programData.selItemOffItem2;
                    break;
            }
            // Edits from here on go to _NewselItem, the result of CopyHelper.DeepCopy. selItem
            // itself is only read again at the end of the constructor for its nType.
            _NewselItem = CopyHelper.DeepCopy(selItem);

            // Each list is an ObservableCollection of SelItemWindow2.bindClass, and the same
            // collection instance goes to both controls, lstList_X and lstList_X_. A change made
            // to a row object, such as its memo, therefore shows in both. A row's position is the
            // index later passed to SeleChanged.
            ObservableCollection<SelItemWindow2.bindClass> lstRun_ = new ObservableCollection<SelItemWindow2.bindClass>();
            SelItemWindow2.bindClass runRow = new SelItemWindow2.bindClass();
            // The RUN list has three name-only rows in this order: "-", the ONCond text and RUN.
            // SeleChanged compares the clicked position with SelItemWindow.Off_lst values, so this
            // order has to agree with them.
            runRow.LabelText = "-";
            runRow.OnlyName = true;
            lstRun_.Add(runRow);

            runRow = new SelItemWindow2.bindClass();
            runRow.LabelText = this.FindResource("ONCond").ToString();
            runRow.OnlyName = true;
            // The ONCond row is disabled when the ON situation has nType 2, or when either ON item
            // has nType 21 or 31. For example, ON item1 with nType 21 and item2 with nType 5
            // disables it.
            if (_programData.selItemOnSituation.nType == 2)
            {
             runRow.ItemEnabled = false;
            }
            if (_programData.selItemOnItem1.nType == 21 || _programData.selItemOnItem2.nType == 21 ||
             _programData.selItemOnItem1.nType == 31 || _programData.selItemOnItem2.nType == 31)
            {
             runRow.ItemEnabled = false;
            }
            lstRun_.Add(runRow);

            runRow = new SelItemWindow2.bindClass();
            runRow.LabelText = this.FindResource("RUN").ToString();
            runRow.OnlyName = true;
            lstRun_.Add(runRow);
            // SelListItems and SelListItem are different property names on the two control types,
            // but both receive the same collection.
            lstList_RUN.SelListItems = lstRun_;
            lstList_RUN_.SelListItem = lstRun_;

            ObservableCollection<SelItemWindow2.bindClass> lstIn_ = new ObservableCollection<SelItemWindow2.bindClass>();
            // Signal lists share one pattern. No is the zero-based index into the matching
            // MainWindow.m_CommonData array, and No_Disp is one-based, so index 0 shows as "1:".
            // The CommonData count must not exceed the array's length.
            for (int i = 0; i < CommonData.IN_NUM; i++)
            {
                SelItemWindow2.bindClass row = new SelItemWindow2.bindClass();
                row.No = i;
                row.No_Disp = (i + 1) + ":";
                // Memo and name are read at build time; PicPencil_MouseDown later updates
                // LabelMemo on the row object to keep it in step with the array.
                row.LabelMemo = MainWindow.m_CommonData.signalIN[i].strMemo;
                row.LabelText = MainWindow.m_CommonData.signalIN[i].strName;
                lstIn_.Add(row);
            }
            lstList_IN.SelListItems = lstIn_;
            lstList_IN_.SelListItem = lstIn_;

            ObservableCollection<SelItemWindow2.bindClass> lstOut_ = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int i = 0; i < CommonData.OUT_NUM; i++)
            {
                SelItemWindow2.bindClass row = new SelItemWindow2.bindClass();
                row.No = i;
                row.No_Disp = (i + 1) + ":";
                row.LabelMemo = MainWindow.m_CommonData.signalOUT[i].strMemo;
                row.LabelText = MainWindow.m_CommonData.signalOUT[i].strName;
                lstOut_.Add(row);
            }
            lstList_OUT.SelListItems = lstOut_;
            lstList_OUT_.SelListItem = lstOut_;

            ObservableCollection<SelItemWindow2.bindClass> lstFlg_ = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int i = 0; i < CommonData.FLAG_NUM; i++)
            {
                SelItemWindow2.bindClass row = new SelItemWindow2.bindClass();
                row.No = i;
                row.No_Disp = (i + 1) + ":";
                row.LabelMemo = MainWindow.m_CommonData.signalFLAG[i].strMemo;
                row.LabelText = MainWindow.m_CommonData.signalFLAG[i].strName;
                lstFlg_.Add(row);
            }
            lstList_FLAG.SelListItems = lstFlg_;
            lstList_FLAG_.SelListItem = lstFlg_;

            ObservableCollection<SelItemWindow2.bindClass> lstTP_ = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int i = 0; i < CommonData.TP_NUM; i++)
            {
                SelItemWindow2.bindClass row = new SelItemWindow2.bindClass();
                row.No = i;
                row.No_Disp = (i + 1) + ":";
                row.LabelMemo = MainWindow.m_CommonData.signalTP[i].strMemo;
                row.LabelText = MainWindow.m_CommonData.signalTP[i].strName;
                lstTP_.Add(row);
            }
            lstList_TP.SelListItems = lstTP_;
            lstList_TP_.SelListItem = lstTP_;

            ObservableCollection<SelItemWindow2.bindClass> lstEther_ = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int i = 0; i < CommonData.ETHER_NUM; i++)
            {
                SelItemWindow2.bindClass row = new SelItemWindow2.bindClass();
                row.No = i;
                row.No_Disp = (i + 1) + ":";
                row.LabelMemo = MainWindow.m_CommonData.signalETHER[i].strMemo;
                row.LabelText = MainWindow.m_CommonData.signalETHER[i].strName;
                lstEther_.Add(row);
            }
            lstList_Ether.SelListItems = lstEther_;
            lstList_Ether_.SelListItem = lstEther_;

            ObservableCollection<SelItemWindow2.bindClass> lstTime_ = new ObservableCollection<SelItemWindow2.bindClass>();
            SelItemWindow2.bindClass ItemT = new SelItemWindow2.bindClass();
            ItemT.LabelText = this.FindResource("時間").ToString();
            ItemT.OnlyName = true;
            // All three time rows (time, T1, T2) are disabled together when the OFF connection
            // item has nType 1.
            if (_programData.selItemOffConnect.nType == 1)
            {
                ItemT.ItemEnabled = false;
            }
            lstTime_.Add(ItemT);

            ItemT = new SelItemWindow2.bindClass();
            ItemT.LabelText = this.FindResource("T1").ToString();
            ItemT.OnlyName = true;
            if (_programData.selItemOffConnect.nType == 1)
            {
                ItemT.ItemEnabled = false;
            }
            lstTime_.Add(ItemT);

            ItemT = new SelItemWindow2.bindClass();
            ItemT.LabelText = this.FindResource("T2").ToString();
            ItemT.OnlyName = true;
            if (_programData.selItemOffConnect.nType == 1)
            {
                ItemT.ItemEnabled = false;
            }
            lstTime_.Add(ItemT);
            lstList_TIME.SelListItems = lstTime_;
            lstList_TIME_.SelListItem = lstTime_;

            ObservableCollection<SelItemWindow2.bindClass> lstMulti_ = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
            {
                SelItemWindow2.bindClass row = new SelItemWindow2.bindClass();
                row.No = i;
                row.No_Disp = (i + 1) + ":";
                row.LabelMemo = MainWindow.m_CommonData.signalMulti[i].strMemo;
                row.LabelText = MainWindow.m_CommonData.signalMulti[i].strName;
                lstMulti_.Add(row);
            }
            lstList_MULTI.SelListItems = lstMulti_;
            lstList_MULTI_.SelListItem = lstMulti_;
            // Both multi-bit list controls are disabled only for display type OnSelItem2.
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
            {
                lstList_MULTI.IsEnabled = false;
                lstList_MULTI_.IsEnabled = false;
            }

            ObservableCollection<SelItemWindow2.bindClass> lstNext_ = new ObservableCollection<SelItemWindow2.bindClass>();
            SelItemWindow2.bindClass nextRow = new SelItemWindow2.bindClass();
            nextRow.LabelText = this.FindResource("次のﾊﾞｰｺｰﾄﾞ").ToString();
            nextRow.OnlyName = true;
            // The next-barcode row stays enabled only when ON item1 has nType 15 and its signal
            // name does not contain "SER". For example, nType 15 with the name "SER1" disables it.
            if (_programData.selItemOnItem1.nType != 15)
            {
                nextRow.ItemEnabled = false;
            }
            if (_programData.selItemOnItem1.signalitem.strName.Contains("SER"))
            {
                nextRow.ItemEnabled = false;
            }
            lstNext_.Add(nextRow);

            nextRow = new SelItemWindow2.bindClass();
            nextRow.LabelText = this.FindResource("次のシリアル").ToString();
            nextRow.OnlyName = true;
            // The next-serial row is enabled when ON item1 has nType 13, 18, 19 or 20, or when its
            // signal name contains "SER". nType 15 with a name containing "SER" therefore enables
            // this row while the barcode row above is disabled.
            if (_programData.selItemOnItem1.nType != 13 && _programData.selItemOnItem1.nType != 18 && _programData.selItemOnItem1.nType != 20 
                && _programData.selItemOnItem1.nType != 19
                && !_programData.selItemOnItem1.signalitem.strName.Contains("SER"))
            {
                nextRow.ItemEnabled = false;
            }
            lstNext_.Add(nextRow);
            lstList_NEXT.SelListItems = lstNext_;
            lstList_NEXT_.SelListItem = lstNext_;

            ObservableCollection<SelItemWindow2.bindClass> lstJikoku_ = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
            {
                SelItemWindow2.bindClass row = new SelItemWindow2.bindClass();
                row.No = i;
                row.No_Disp = (i + 1) + ":";
                row.LabelMemo = MainWindow.m_CommonData.signalJIKOKU[i].strMemo;
                row.LabelText = MainWindow.m_CommonData.signalJIKOKU[i].strName;
                lstJikoku_.Add(row);
            }
            lstList_JIKOKU.SelListItems = lstJikoku_;
            lstList_JIKOKU_.SelListItem = lstJikoku_;

            ObservableCollection<SelItemWindow2.bindClass> lstTPJikoku_ = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
            {
                SelItemWindow2.bindClass row = new SelItemWindow2.bindClass();
                row.No = i;
                row.No_Disp = (i + 1) + ":";
                row.LabelMemo = MainWindow.m_CommonData.signalTPJIKOKU[i].strMemo;
                row.LabelText = MainWindow.m_CommonData.signalTPJIKOKU[i].strName;
                lstTPJikoku_.Add(row);
            }
            lstList_TPJIKOKU.SelListItems = lstTPJikoku_;
            lstList_TPJIKOKU_.SelListItem = lstTPJikoku_;

            // The current item is marked first and the favourite columns are laid out next; only
            // then are the saved tab selected and the stars set.
            SelectedIndexDisplay();
            SelectionDisplay();
            tabAll.SelectedIndex = Common.m_nTab_Selection_off;
            IconVisible();

            // Raised last, so selecting the saved tab just above does not write it back through
            // tabAll_SelectedChanged.
            m_ConstFlg = true;

            // The ON/OFF panel starts disabled when the item being edited has one of the kinds
            // SelectedIndexDisplay marks as time (9), T1 (10), T2 (11), clock time (14), next
            // barcode (16) or next serial (17), or has nType 15. SeleChanged later re-enables the
            // panel only for kinds with an ON/OFF state.
            if (selItem.nType == 10 || selItem.nType == 11 || selItem.nType == 9 ||
                selItem.nType == 14 || selItem.nType == 16 || selItem.nType == 15 ||
                selItem.nType == 17
                )
            {
                pnlONOFF.IsEnabled = false;
            }
        }

        void Window_ContentRendered(object sender, EventArgs e)
        {
            // SelectedIndexDisplay already ran in the constructor; it runs again once the content
            // has been rendered, so the marks are set on the rendered list controls.
            SelectedIndexDisplay();
        }

        /// <summary>
        /// アイコン表示確認
        /// </summary>
        private void IconVisible()
        {
            // Each list whose favourite flag in Common.m_lstSelection_b_OFF is set shows its star,
            // and every other list collapses it. The loop count comes from
            // Common.m_lstSelection_OFF, so the two shared lists must be the same length.
            for (int i = 0; i < Common.m_lstSelection_OFF.Count; i++)
            {
                CustomSelectlist list = new CustomSelectlist();
                switch (i)
                {
                    case 0:
                        list = lstList_RUN;
                        break;
                    case 1:
                        list = lstList_IN;
                        break;
                    case 2:
                        list = lstList_OUT;
                        break;
                    case 3:
                        list = lstList_FLAG;
                        break;
                    case 5:
                        list = lstList_Ether;
                        break;
                    case 4:
                        list = lstList_TP;
                        break;
                    case 7:
                        list = lstList_MULTI;
                        break;
                    case 6:
                        list = lstList_TIME;
                        break;
                    case 8:
                        list = lstList_NEXT;
                        break;
                    case 9:
                        list = lstList_JIKOKU;
                        break;
                }
                
                if (Common.m_lstSelection_b_OFF[i])
                {
                    list.StarEnabled = Visibility.Visible;
                }
                else
                {
                    list.StarEnabled = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// 設定項目表示
        /// </summary>
        private void SelectedIndexDisplay()
        {
            // Does nothing when _NewselItem is null. The radios are set only when nData is a boxed
            // int: 1 checks ON, 2 checks OFF, and any other value or type leaves both radios as
            // they are.
            if (this._NewselItem != null)
            {
                if (this._NewselItem.nData.GetType().Name == "Int32")
                {
                    if ((int)this._NewselItem.nData == 1)
                    {
                        rdoON.IsChecked = true;
                    }
                    else if ((int)this._NewselItem.nData == 2)
                    {
                        rdoOFF.IsChecked = true;
                    }
                }

                // nType picks which list pair gets the mark. Fixed-row kinds (none, RUN, ON
                // condition, time, T1, T2, barcode, serial) pass an Off_lst position; signal kinds
                // pass nID as the row index. Any other nType marks nothing.
                switch (_NewselItem.nType)
                {
                    case 0: //なし
                        lstList_RUN.txtSet((int)SelItemWindow.Off_lst.Lst_None);
                        lstList_RUN_.txtSet((int)SelItemWindow.Off_lst.Lst_None);
                        break;
                    case 8: //RUN

                        lstList_RUN.txtSet((int)SelItemWindow.Off_lst.Lst_Run);
                        lstList_RUN_.txtSet((int)SelItemWindow.Off_lst.Lst_Run);
                        break;
                    case 1: //ONの条件
                        lstList_RUN.txtSet((int)SelItemWindow.Off_lst.Lst_Run_jyouken);
                        lstList_RUN_.txtSet((int)SelItemWindow.Off_lst.Lst_Run_jyouken);
                        break;
                    case 2: //IN
                        lstList_IN.txtSet(_NewselItem.nID);
                        lstList_IN_.txtSet(_NewselItem.nID);
                        break;
                    case 3: //OUT
                        lstList_OUT.txtSet(_NewselItem.nID);
                        lstList_OUT_.txtSet(_NewselItem.nID);
                        break;
                    case 4: //FLG
                        lstList_FLAG.txtSet(_NewselItem.nID);
                        lstList_FLAG_.txtSet(_NewselItem.nID);
                        break;
                    case 5: //TP
                        lstList_TP.txtSet(_NewselItem.nID);
                        lstList_TP_.txtSet(_NewselItem.nID);
                        break;
                    case 12: //Ether
                        lstList_Ether.txtSet(_NewselItem.nID);
                        lstList_Ether_.txtSet(_NewselItem.nID);
                        break;
                    case 14: //時刻
                        lstList_JIKOKU.txtSet(_NewselItem.nID);
                        lstList_JIKOKU_.txtSet(_NewselItem.nID);
                        break;
                    case 9: //時間
                        lstList_TIME.txtSet((int)SelItemWindow.Off_lst.Lst_Time_Time);
                        lstList_TIME_.txtSet((int)SelItemWindow.Off_lst.Lst_Time_Time);
                        break;
                    case 10:
                        lstList_TIME.txtSet((int)SelItemWindow.Off_lst.Lst_Time_T1);
                        lstList_TIME_.txtSet((int)SelItemWindow.Off_lst.Lst_Time_T1);
                        break;
                    case 11:
                        lstList_TIME.txtSet((int)SelItemWindow.Off_lst.Lst_Time_T2);
                        lstList_TIME_.txtSet((int)SelItemWindow.Off_lst.Lst_Time_T2);
                        break;
                    case 6: //複数bit
                        lstList_MULTI.txtSet(_NewselItem.nID);
                        lstList_MULTI_.txtSet(_NewselItem.nID);
                        break;
                    case 16: //バーコード
                        lstList_NEXT.txtSet((int)SelItemWindow.Off_lst.Lst_Next_Bar);
                        lstList_NEXT_.txtSet((int)SelItemWindow.Off_lst.Lst_Next_Bar);
                        break;
                    case 17: //シリアル
                        lstList_NEXT.txtSet((int)SelItemWindow.Off_lst.Lst_Next_Serial);
                        lstList_NEXT_.txtSet((int)SelItemWindow.Off_lst.Lst_Next_Serial);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 一覧表示項目
        /// </summary>
        private void SelectionDisplay()
        {
            // Becomes true when any list is a favourite, which decides at the end whether the
            // placeholder column 10 is shown.
            bool nFlg = false;

            //お気に入りチェック項目表示
            for (int i = 0; i < Common.m_lstSelection_OFF.Count; i++)
            {
                Grid grid = new Grid();
                // For each favourite index i, the matching Addlst grid is moved to the column
                // stored in Common.m_lstSelection_OFF[i], and that column is widened to 1*.
                // Columns of lists not flagged keep whatever width they already have.
                if (Common.m_lstSelection_b_OFF[i])
                {
                    switch (i)
                    {
                        case 0:
                            grid = AddlstRun;
                            break;
                        case 1:
                            grid = AddlstIN;
                            break;
                        case 2:
                            grid = AddlstOUT;
                            break;
                        case 3:
                            grid = AddlstFLG;
                            break;
                        case 5:
                            grid = AddlstEther;
                            break;
                        case 4:
                            grid = AddlstTP;
                            break;
                        case 6:
                            grid = AddlstTIME;
                            break;
                        case 7:
                            grid = AddlstMULTI;
                            break;
                        case 8:
                            grid = AddlstNEXT;
                            break;
                        case 9:
                            grid = AddlstJIKOKU;
                            break;
                    }

                    // Grid.Column is set as an attached property on the child, which is what
                    // GetControlInGridCokumn later searches by.
                    grid.SetValue(Grid.ColumnProperty, Common.m_lstSelection_OFF[i]);

                    if (Common.m_lstSelection_b_OFF[i])
                    {
                        grdSelection.
                            ColumnDefinitions[Common.m_lstSelection_OFF[i]].Width =
                            new GridLength(
                                1,
                                GridUnitType.Star
                            );

                        nFlg = true;
                    }
                }
            }

            // By default selBorder is visible and column 10 gets 0.3*. As soon as one favourite
            // list is shown, the border is hidden and column 10 shrinks to 0*.
            selBorder.Visibility = Visibility.Visible;
            grdSelection.
                ColumnDefinitions[10].Width =
                new GridLength(
                    0.3,
                    GridUnitType.Star
                );
            if (nFlg)
            {
                selBorder.Visibility = Visibility.Hidden;
                grdSelection.
                    ColumnDefinitions[10].Width =
                    new GridLength(
                        0,
                        GridUnitType.Star
                    );
            }
        }

        /// <summary>
        /// フォームエレメントの取得
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private static UIElement GetControlInGridCokumn(Grid grid, int column)
        {
            // Returns the first child whose attached Grid.Column equals column, or null if there
            // is none. A child with no column set counts as column 0.
            foreach (UIElement control in grid.Children)
            {
                if (Grid.GetColumn(control) == column)
                {
                    return control;
                }
            }
            return null;
        }

        /// <summary>
        /// アイコンをリスト前に移動
        /// </summary>
        /// <param name="customBookmarklist"></param>
        public void LeftMove(CustomBookmarklist customBookmarklist)
        {
            // nCol is the grid column of the clicked favourite, and gridA is the nearest Grid
            // above the bookmark control, the one that gets moved.
            int nCol = Common.m_lstSelection_OFF[customBookmarklist.ItemNo];
            Grid gridA = VisualTreeHelperWrapper.FindAncestor<Grid>(customBookmarklist);

            //１＞０
            int m = -1;
            GridLength gl = new GridLength(0, GridUnitType.Star);
            // Walks left to the nearest column whose width is not 0*, which is the nearest shown
            // favourite; hidden columns are skipped. For example, an item in column 3, with column
            // 2 at 0* and column 1 at 1*, gives m = 1. If every column to the left is 0*, m stays
            // -1 and nothing moves.
            for (int i = nCol - 1; i >= 0; i--)
            {
                if (grdSelection.ColumnDefinitions[i].Width != gl)
                {
                    m = i;
                    break;
                }
            }

            if (m != -1)
            {
                // The grid already in the target column; if none is found there, nothing is
                // swapped.
                Grid gridB = GetControlInGridCokumn(grdSelection, m) as Grid;

                if (gridB != null)
                {
                    // The two grids trade columns, and the shared map is then updated to match.
                    gridA.SetValue(Grid.ColumnProperty, m);
                    gridB.SetValue(Grid.ColumnProperty, nCol);

                    // The entry that held nCol now holds m, and the entry that held m now holds
                    // nCol. In the example above, the values 3 and 1 trade places and every other
                    // entry is unchanged.
                    for (int j = 0; j < Common.m_lstSelection_OFF.Count; j++)
                    {
                        if (Common.m_lstSelection_OFF[j] == nCol)
                        {
                            Common.m_lstSelection_OFF[j] = m;
                        }
                        else if (Common.m_lstSelection_OFF[j] == m)
                        {
                            Common.m_lstSelection_OFF[j] = nCol;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// アイコンをリスト後に移動
        /// </summary>
        /// <param name="customBookmarklist"></param>
        public void RightMove(CustomBookmarklist customBookmarklist)
        {
            // Mirror of LeftMove: the search starts at nCol + 1 and stops before the column equal
            // to Common.m_lstSelection_OFF.Count. The swap of grids and map entries then works the
            // same way.
            int nCol = Common.m_lstSelection_OFF[customBookmarklist.ItemNo];
            Grid gridA = VisualTreeHelperWrapper.FindAncestor<Grid>(customBookmarklist);

            int m = -1;
            GridLength gl = new GridLength(0, GridUnitType.Star);
            // Example: an item in column 2, with column 3 at 0* and column 4 at 1*, gives m = 4,
            // so the items in columns 2 and 4 trade places.
            for (int i = nCol + 1; i < Common.m_lstSelection_OFF.Count; i++)
            {
                if (grdSelection.ColumnDefinitions[i].Width != gl)
                {
                    m = i;
                    break;
                }
            }

            if (m != -1)
            {
                Grid gridB = GetControlInGridCokumn(grdSelection, m) as Grid;

                if (gridB != null)
                {
                    gridA.SetValue(Grid.ColumnProperty, m);
                    gridB.SetValue(Grid.ColumnProperty, nCol);

                    for (int j = 0; j < Common.m_lstSelection_OFF.Count; j++)
                    {
                        if (Common.m_lstSelection_OFF[j] == nCol)
                        {
                            Common.m_lstSelection_OFF[j] = m;
                        }
                        else if (Common.m_lstSelection_OFF[j] == m)
                        {
                            Common.m_lstSelection_OFF[j] = nCol;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// リストの表示有無を確認
        /// </summary>
        public void Display(int nNo, bool bVis)
        {
            // The flag is stored first. The list's column is then sized with
            // Convert.ToInt32(bVis): true gives 1* and false gives 0*, the same width LeftMove and
            // RightMove treat as hidden.
            Common.m_lstSelection_b_OFF[nNo] = bVis;
            grdSelection.ColumnDefinitions[Common.m_lstSelection_OFF[nNo]].Width = new GridLength(Convert.ToInt32(bVis), GridUnitType.Star);
            // The placeholder is first shown at 0.3* and hidden again if any flag is still set, so
            // hiding the last favourite brings selBorder back.
            selBorder.Visibility = Visibility.Visible;
            grdSelection.ColumnDefinitions[10].Width = new GridLength(0.3, GridUnitType.Star);
            for (int i = 0; i < Common.m_lstSelection_b_OFF.Count; i++)
            {
                if (Common.m_lstSelection_b_OFF[i])
                {
                    selBorder.Visibility = Visibility.Hidden;
                    grdSelection.ColumnDefinitions[10].Width = new GridLength(0, GridUnitType.Star);
                    break;
                }
            }
        }

        /// <summary>
        /// Enter処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // Enter anywhere in the window acts as OK while btnOK is enabled; PreviewKeyDown runs
            // before the focused control handles the key.
            base.OnPreviewKeyDown(e);

            if (e.Key == Key.Return && btnOK.IsEnabled == true)
            {
                // BtnOK_Click does not use its arguments, so nulls are passed.
                BtnOK_Click(null, null);
            }
        }

        /// <summary>
        /// アイコン削除
        /// </summary>
        public void Icon_Delete(CustomBookmarklist customBookmarklist)
        {
            // FavoriteReturn clears the flag and collapses the column. The matching list is then
            // picked with the same index order as IconVisible, and its star is hidden.
            FavoriteReturn(customBookmarklist.ItemNo);
            CustomSelectlist list = new CustomSelectlist();
            switch (customBookmarklist.ItemNo)
            {
                case 0:
                    list = lstList_RUN;
                    break;
                case 1:
                    list = lstList_IN;
                    break;
                case 2:
                    list = lstList_OUT;
                    break;
                case 3:
                    list = lstList_FLAG;
                    break;
                case 4:
                    list = lstList_TP;
                    break;
                case 5:
                    list = lstList_Ether;
                    break;
                case 6:
                    list = lstList_TIME;
                    break;
                case 7:
                    list = lstList_MULTI;
                    break;
                case 8:
                    list = lstList_NEXT;
                    break;
                case 9:
                    list = lstList_JIKOKU;
                    break;
            }
            // Collapsing the star keeps the list's star in step with the cleared flag in
            // Common.m_lstSelection_b_OFF.
            list.StarEnabled = Visibility.Collapsed;
        }

        /// <summary>
        /// チェックを外す
        /// </summary>
        /// <param name="nDelNo"></param>
        public void FavoriteReturn(int nDelNo)
        {
            // Display with false sets the column to 0* and brings back the placeholder once no
            // favourite is left.
            this.Display(nDelNo, false);
        }

        /// <summary>
        /// タブ選択時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabAll_SelectedChanged(object sender, RoutedEventArgs e)
        {
            // SelectionChanged bubbles up from selectors inside the tabs, such as list views; only
            // events raised by the TabControl itself are handled here.
            if (e.OriginalSource is TabControl)
            {
                // The current item is marked again on the newly shown tab.
                SelectedIndexDisplay();
                if (m_ConstFlg == true)
                {
                    // The chosen tab is remembered for the next opening, but only after
                    // construction has finished.
                    Common.m_nTab_Selection_off = tabAll.SelectedIndex;
                }
            }
        }

        /// <summary>
        /// 一覧連携
        /// </summary>
        /// <param name="ItemListCount"></param>
        /// <param name="n_SelectedIndex"></param>
        public void SeleChanged(int ItemListCount, int n_SelectedIndex)
        {
            // m_OK stays false for kinds without an ON/OFF state (none, time, next, clock time, TP
            // clock time) and becomes true for the ON condition, RUN and signal kinds. At the end
            // it decides whether pnlONOFF is enabled.
            bool m_OK = false;

            // An index of -1 means no selection and changes nothing, not even the panel.
            if (n_SelectedIndex != -1)
            {
                //無し
                if (ItemListCount == (int)lstCountOff.Run)
                {
                    if (n_SelectedIndex == (int)SelItemWindow.Off_lst.Lst_None)
                    {
                        // None clears the item to type None, nID 0 and nData 0, with a signal item
                        // named by the "-" resource.
                        SignalItem ss = new SignalItem { strName = this.FindResource("-").ToString() };
                        this._NewselItem.nType = (int)SelItemWindow.Off_type.None;
                        this._NewselItem.nID = 0;
                        this._NewselItem.nData = 0;
                        this._NewselItem.signalitem = ss;
                    }
                    else if (n_SelectedIndex == (int)SelItemWindow.Off_lst.Lst_Run_jyouken)
                    {
                        SignalItem ss = new SignalItem { strName = this.FindResource("ONの条件").ToString() };
                        this._NewselItem.signalitem = ss;
                        this._NewselItem.nType = (int)SelItemWindow.Off_type.Run_jyouken;
                        this._NewselItem.nID = (int)SelItemWindow.Nid.Said;
                        // nData follows the radios: 1 for ON and 2 for OFF. If neither radio is
                        // checked, the previous nData stays.
                        if (rdoON.IsChecked == true)
                        {
                            this._NewselItem.nData = 1;
                        }
                        else if (rdoOFF.IsChecked == true)
                        {
                            this._NewselItem.nData = 2;
                        }
                        m_OK = true;

                    }
                    else if (n_SelectedIndex == (int)SelItemWindow.Off_lst.Lst_Run)
                    {
                        // RUN is built like the ON condition above, differing only in name and
                        // type.
                        SignalItem ss = new SignalItem { strName = this.FindResource("RUN").ToString() };
                        this._NewselItem.signalitem = ss;
                        this._NewselItem.nType = (int)SelItemWindow.Off_type.Run_Check;
                        this._NewselItem.nID = (int)SelItemWindow.Nid.Said;
                        if (rdoON.IsChecked == true)
                        {
                            this._NewselItem.nData = 1;
                        }
                        else if (rdoOFF.IsChecked == true)
                        {
                            this._NewselItem.nData = 2;
                        }
                        m_OK = true;
                    }
                }
                else if (ItemListCount == (int)lstCountOff.In)  //IN
                {
                    // Signal kinds take the clicked row as nID and the matching
                    // MainWindow.m_CommonData entry as signalitem. For example, the third IN row
                    // gives nID 2 and signalIN[2], with nData 1 when ON is checked.
                    this._NewselItem.nType = (int)SelItemWindow.Off_type.IN;
                    this._NewselItem.nID = n_SelectedIndex;
                    this._NewselItem.signalitem = MainWindow.m_CommonData.signalIN[this._NewselItem.nID];
                    if (rdoON.IsChecked == true)
                    {
                        this._NewselItem.nData = 1;
                    }
                    else if (rdoOFF.IsChecked == true)
                    {
                        this._NewselItem.nData = 2;
                    }
                    m_OK = true;
                }
                else if (ItemListCount == (int)lstCountOff.Out)  //OUT
                {
                    this._NewselItem.nType = (int)SelItemWindow.Off_type.OUT;
                    this._NewselItem.nID = n_SelectedIndex;
                    this._NewselItem.signalitem = MainWindow.m_CommonData.signalOUT[this._NewselItem.nID];
                    if (rdoON.IsChecked == true)
                    {
                        this._NewselItem.nData = 1;
                    }
                    else if (rdoOFF.IsChecked == true)
                    {
                        this._NewselItem.nData = 2;
                    }
                    m_OK = true;
                }
                else if (ItemListCount == (int)lstCountOff.Flg)  //FLG
                {
                    this._NewselItem.nType = (int)SelItemWindow.Off_type.FLG;
                    this._NewselItem.nID = n_SelectedIndex;
                    this._NewselItem.signalitem = MainWindow.m_CommonData.signalFLAG[this._NewselItem.nID];
                    if (rdoON.IsChecked == true)
                    {
                        this._NewselItem.nData = 1;
                    }
                    else if (rdoOFF.IsChecked == true)
                    {
                        this._NewselItem.nData = 2;
                    }
                    m_OK = true;
                }
                else if (ItemListCount == (int)lstCountOff.TP)  //TP
                {
                    this._NewselItem.nType = (int)SelItemWindow.Off_type.TP;
                    this._NewselItem.nID = n_SelectedIndex;
                    this._NewselItem.signalitem = MainWindow.m_CommonData.signalTP[this._NewselItem.nID];
                    if (rdoON.IsChecked == true)
                    {
                        this._NewselItem.nData = 1;
                    }
                    else if (rdoOFF.IsChecked == true)
                    {
                        this._NewselItem.nData = 2;
                    }
                    m_OK = true;
                }
                else if (ItemListCount == (int)lstCountOff.Ether)  //Ether
                {
                    this._NewselItem.nType = (int)SelItemWindow.Off_type.Ether;
                    this._NewselItem.nID = n_SelectedIndex;
                    this._NewselItem.signalitem = MainWindow.m_CommonData.signalETHER[this._NewselItem.nID];
                    if (rdoON.IsChecked == true)
                    {
                        this._NewselItem.nData = 1;
                    }
                    else if (rdoOFF.IsChecked == true)
                    {
                        this._NewselItem.nData = 2;
                    }
                    m_OK = true;
                }
                else if (ItemListCount == (int)lstCountOff.MultiSel) //複数選択
                {
                    // The multi-bit kind uses signalMulti in the same way as the kinds above.
                    this._NewselItem.nType = (int)SelItemWindow.Off_type.MultiSel;
                    this._NewselItem.nID = n_SelectedIndex;
                    this._NewselItem.signalitem = MainWindow.m_CommonData.signalMulti[this._NewselItem.nID];
                    if (rdoON.IsChecked == true)
                    {
                        this._NewselItem.nData = 1;
                    }
                    else if (rdoOFF.IsChecked == true)
                    {
                        this._NewselItem.nData = 2;
                    }
                    m_OK = true;
                }
                else if (ItemListCount == (int)lstCountOff.Time) //時間
                {
                    // Only the plain time row sets nData to 1; T1 and T2 set type, nID and
                    // signalitem and leave nData as it was.
                    if (n_SelectedIndex == (int)SelItemWindow.Off_lst.Lst_Time_Time)
                    {
                        this._NewselItem.nType = (int)SelItemWindow.Off_type.Time;
                        this._NewselItem.nID = (int)SelItemWindow.Nid.Said;
                        this._NewselItem.nData = 1;
                        SignalItem ss = new SignalItem { strName = this.FindResource("時間").ToString() };
                        this._NewselItem.signalitem = ss;
                    }
                    else if (n_SelectedIndex == (int)SelItemWindow.Off_lst.Lst_Time_T1)
                    {
                        this._NewselItem.nType = (int)SelItemWindow.Off_type.T1;
                        this._NewselItem.nID = (int)SelItemWindow.Nid.Said;
                        SignalItem ss = new SignalItem { strName = this.FindResource("T1").ToString() };
                        this._NewselItem.signalitem = ss;
                    }
                    else if (n_SelectedIndex == (int)SelItemWindow.Off_lst.Lst_Time_T2)
                    {
                        this._NewselItem.nType = (int)SelItemWindow.Off_type.T2;
                        this._NewselItem.nID = (int)SelItemWindow.Nid.Said;
                        SignalItem ss = new SignalItem { strName = this.FindResource("T2").ToString() };
                        this._NewselItem.signalitem = ss;
                    }
                }
                else if (ItemListCount == (int)lstCountOff.Next) //～次
                {
                    // Both next rows set nData to 1 and use a name-only signal item from
                    // resources, like the RUN rows.
                    if (n_SelectedIndex == (int)SelItemWindow.Off_lst.Lst_Next_Bar)
                    {
                        SignalItem ss = new SignalItem { strName = this.FindResource("次のﾊﾞｰｺｰﾄﾞ").ToString() };
                        this._NewselItem.signalitem = ss;
                        this._NewselItem.nType = (int)SelItemWindow.Off_type.Next;
                        this._NewselItem.nID = (int)SelItemWindow.Nid.Said;
                        this._NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == (int)SelItemWindow.Off_lst.Lst_Next_Serial)
                    {
                        SignalItem ss = new SignalItem { strName = this.FindResource("次のシリアル").ToString() };
                        this._NewselItem.signalitem = ss;
                        this._NewselItem.nType = (int)SelItemWindow.Off_type.NextSerial;
                        this._NewselItem.nID = (int)SelItemWindow.Nid.Said;
                        this._NewselItem.nData = 1;
                    }
                }
                else if (ItemListCount == (int)lstCountOff.Jikoku) //時刻
                {
                    // Clock time also copies Set_Text from Common.g_Func_Clock at the same index
                    // into Clock, so that array must be indexed like signalJIKOKU.
                    this._NewselItem.nType = (int)SelItemWindow.Off_type.Jikoku;
                    this._NewselItem.nID = n_SelectedIndex;
                    this._NewselItem.nData = 1;
                    this._NewselItem.signalitem = MainWindow.m_CommonData.signalJIKOKU[this._NewselItem.nID];
                    this._NewselItem.Clock = Common.g_Func_Clock[this._NewselItem.nID].Set_Text;
                }
                else if (ItemListCount == (int)lstCountOff.TPJikoku) //TP時刻
                {
                    // TP clock time sets nData 1 and takes its signal item from signalTPJIKOKU.
                    this._NewselItem.nType = (int)SelItemWindow.Off_type.TP_Jikoku;
                    this._NewselItem.nID = n_SelectedIndex;
                    this._NewselItem.nData = 1;
                    this._NewselItem.signalitem = MainWindow.m_CommonData.signalTPJIKOKU[this._NewselItem.nID];
                }

                // When m_OK is set, the panel is enabled and the radios are synced to nData: 1 or
                // 0 checks ON, 2 checks OFF, and a non-int nData also checks ON. Otherwise the
                // panel is disabled.
                if (m_OK == true)
                {
                    pnlONOFF.IsEnabled = true;
                    if (this._NewselItem.nData.GetType().Name == "Int32")
                    {
                        if ((int)this._NewselItem.nData == 1)
                        {
                            rdoON.IsChecked = true;
                        }
                        else if ((int)this._NewselItem.nData == 2)
                        {
                            rdoOFF.IsChecked = true;
                        }
                        else if ((int)this._NewselItem.nData == 0)
                        {
                            rdoON.IsChecked = true;
                        }
                    }else
                    {
                        rdoON.IsChecked = true;
                    }

                }
                else
                {
                    pnlONOFF.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// 選択解除
        /// </summary>
        /// <param name="nNo"></param>
        public void SelectedReset(int nNo)
        {
            // Every list except the one numbered nNo (a lstCountOff value) gets
            // Common.Selflst.Reset in both its controls. A number outside lstCountOff resets all
            // eleven lists.
            if (nNo != (int)lstCountOff.Run)
            {
                lstList_RUN.txtSet((int)Common.Selflst.Reset);
                lstList_RUN_.txtSet((int)Common.Selflst.Reset);
            }
            if (nNo != (int)lstCountOff.In)
            {
                lstList_IN.txtSet((int)Common.Selflst.Reset);
                lstList_IN_.txtSet((int)Common.Selflst.Reset);
            }
            if (nNo != (int)lstCountOff.Out)
            {
                lstList_OUT.txtSet((int)Common.Selflst.Reset);
                lstList_OUT_.txtSet((int)Common.Selflst.Reset);
            }
            if (nNo != (int)lstCountOff.Flg)
            {
                lstList_FLAG.txtSet((int)Common.Selflst.Reset);
                lstList_FLAG_.txtSet((int)Common.Selflst.Reset);
            }
            if (nNo != (int)lstCountOff.TP)
            {
                lstList_TP.txtSet((int)Common.Selflst.Reset);
                lstList_TP_.txtSet((int)Common.Selflst.Reset);
            }
            if (nNo != (int)lstCountOff.Ether)
            {
                lstList_Ether.txtSet((int)Common.Selflst.Reset);
                lstList_Ether_.txtSet((int)Common.Selflst.Reset);
            }
            if (nNo != (int)lstCountOff.MultiSel)
            {
                lstList_MULTI.txtSet((int)Common.Selflst.Reset);
                lstList_MULTI_.txtSet((int)Common.Selflst.Reset);
            }
            if (nNo != (int)lstCountOff.Jikoku)
            {
                lstList_JIKOKU.txtSet((int)Common.Selflst.Reset);
                lstList_JIKOKU_.txtSet((int)Common.Selflst.Reset);
            }
            if (nNo != (int)lstCountOff.TPJikoku)
            {
                lstList_TPJIKOKU.txtSet((int)Common.Selflst.Reset);
                lstList_TPJIKOKU_.txtSet((int)Common.Selflst.Reset);
            }
            if (nNo != (int)lstCountOff.Time)
            {
                lstList_TIME.txtSet((int)Common.Selflst.Reset);
                lstList_TIME_.txtSet((int)Common.Selflst.Reset);
            }
            if (nNo != (int)lstCountOff.Next)
            {
                lstList_NEXT.txtSet((int)Common.Selflst.Reset);
                lstList_NEXT_.txtSet((int)Common.Selflst.Reset);
            }
        }

        /// <summary>
        /// チェック切り替え
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CkeckChanged(object sender, RoutedEventArgs e)
        {
            // The sender's Content text is compared with the "ON" resource: a match stores 1, and
            // anything else, including OFF, stores 2.
            if (((RadioButton)sender).Content.ToString() == this.FindResource("ON").ToString())
            {
                this._NewselItem.nData = 1;
            }
            else
            {
                this._NewselItem.nData = 2;
            }
        }

        /// <summary>
        /// OKボタン押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // The edited item stays as the result. Close then runs OnClosing, which saves the
            // window bounds.
            NewselItem = _NewselItem;
            this.Close();
        }

        /// <summary>
        /// キャンセルボタン押下処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // A null result tells the caller nothing was chosen.
            NewselItem = null;
            this.Close();
        }

        /// <summary>
        /// ペンシルクリック
        /// </summary>
        /// <param name="pen"></param>
        public void PicPencil_MouseDown(Pen pen)
        {
            // The list kind comes from its label: first the enclosing CustomSelectlist's
            // ContentLabel, and if that yields an empty string, the enclosing CustomBookmarklist's
            // LabelContent.
            string strNM = "";
            if (VisualTreeHelperWrapper.FindAncestor<CustomSelectlist>(pen) != null)
            {
                strNM = VisualTreeHelperWrapper.FindAncestor<CustomSelectlist>(pen).ContentLabel.ToString();
            }
            if (strNM == "")
            {
                strNM = VisualTreeHelperWrapper.FindAncestor<CustomBookmarklist>(pen).LabelContent.ToString();
            }

            // The index is taken from the row that holds the clicked pencil; when that row is not
            // found in the list, the method returns before the memo dialog opens.
            int nListSelectedIndex = VisualTreeHelperWrapper.FindAncestor<ListView>(pen).ItemContainerGenerator.IndexFromContainer(VisualTreeHelperWrapper.FindAncestor<ListBoxItem>(pen));
            if (nListSelectedIndex == -1)
            {
                return;
            }

            // strMemo stays empty for a label that matches no case, and the dialog then opens with
            // empty text.
            string strMemo = "";
            switch (strNM)
            {
                case "IN":
                    strMemo = MainWindow.m_CommonData.signalIN[nListSelectedIndex].strMemo;
                    break;
                case "OUT":
                    strMemo = MainWindow.m_CommonData.signalOUT[nListSelectedIndex].strMemo;
                    break;
                case "FLG":
                    strMemo = MainWindow.m_CommonData.signalFLAG[nListSelectedIndex].strMemo;
                    break;
                case "Ether":
                    strMemo = MainWindow.m_CommonData.signalETHER[nListSelectedIndex].strMemo;
                    break;
                case "複数選択":
                    strMemo = MainWindow.m_CommonData.signalMulti[nListSelectedIndex].strMemo;
                    break;
                case "自由入力":
                    strMemo = MainWindow.m_CommonData.signalFREE[nListSelectedIndex].strMemo;
                    break;
                case "TP":
                    strMemo = MainWindow.m_CommonData.signalTP[nListSelectedIndex].strMemo;
                    break;
                case "タイマ":
                    strMemo = MainWindow.m_CommonData.signalTIMER[nListSelectedIndex].strMemo;
                    break;
                case "カウンタ":
                    strMemo = MainWindow.m_CommonData.signalCOUNTER[nListSelectedIndex].strMemo;
                    break;
                case "シリアル":
                    strMemo = MainWindow.m_CommonData.signalSERIAL[nListSelectedIndex].strMemo;
                    break;
                case "時刻":
                    strMemo = MainWindow.m_CommonData.signalJIKOKU[nListSelectedIndex].strMemo;
                    break;
                case "TP時刻":
                    strMemo = MainWindow.m_CommonData.signalTPJIKOKU[nListSelectedIndex].strMemo;
                    break;
            }
            // The memo dialog is modal and owned by this window; win.str_Text is read after it
            // closes.
            UserControls.Func_Name_Win win = new UserControls.Func_Name_Win(strMemo);
            win.Owner = Window.GetWindow(this);
            win.ShowDialog();

            // This is the row object behind the clicked item. Both controls share the same
            // collection, so setting its LabelMemo changes the row seen by both. Items.Refresh
            // then redraws each control whose SelList or SelLists is not null.
            SelItemWindow2.bindClass row = (SelItemWindow2.bindClass)VisualTreeHelperWrapper.FindAncestor<ListBoxItem>(pen).DataContext;

            // Only labels with a list in this window are written back, to the shared
            // MainWindow.m_CommonData array and to the row. MainWindow.undo_redo_setting runs
            // afterwards for every label.
            switch (strNM)
            {
                case "IN":
                    MainWindow.m_CommonData.signalIN[nListSelectedIndex].strMemo = win.str_Text;
                    row.LabelMemo = win.str_Text;
                    if (lstList_IN.SelList != null)
                    {
                        lstList_IN.SelList.Items.Refresh();
                    }
                    if (lstList_IN_.SelLists != null)
                    {
                        lstList_IN_.SelLists.Items.Refresh();
                    }
                    break;
                case "OUT":
                    MainWindow.m_CommonData.signalOUT[nListSelectedIndex].strMemo = win.str_Text;
                    row.LabelMemo = win.str_Text;
                    if (lstList_OUT.SelList != null)
                    {
                        lstList_OUT.SelList.Items.Refresh();
                    }
                    if (lstList_OUT_.SelLists != null)
                    {
                        lstList_OUT_.SelLists.Items.Refresh();
                    }
                    break;
                case "FLG":
                    MainWindow.m_CommonData.signalFLAG[nListSelectedIndex].strMemo = win.str_Text;
                    row.LabelMemo = win.str_Text;
                    if (lstList_FLAG.SelList != null)
                    {
                        lstList_FLAG.SelList.Items.Refresh();
                    }
                    if (lstList_FLAG_.SelLists != null)
                    {
                        lstList_FLAG_.SelLists.Items.Refresh();
                    }
                    break;
                case "Ether":
                    MainWindow.m_CommonData.signalETHER[nListSelectedIndex].strMemo = win.str_Text;
                    row.LabelMemo = win.str_Text;
                    if (lstList_Ether.SelList != null)
                    {
                        lstList_Ether.SelList.Items.Refresh();
                    }
                    if (lstList_Ether_.SelLists != null)
                    {
                        lstList_Ether_.SelLists.Items.Refresh();
                    }
                    break;
                case "複数選択":
                    MainWindow.m_CommonData.signalMulti[nListSelectedIndex].strMemo = win.str_Text;
                    row.LabelMemo = win.str_Text;
                    if (lstList_MULTI.SelList != null)
                    {
                        lstList_MULTI.SelList.Items.Refresh();
                    }
                    if (lstList_MULTI_.SelLists != null)
                    {
                        lstList_MULTI_.SelLists.Items.Refresh();
                    }
                    break;
                case "TP":
                    MainWindow.m_CommonData.signalTP[nListSelectedIndex].strMemo = win.str_Text;
                    row.LabelMemo = win.str_Text;
                    if (lstList_TP.SelList != null)
                    {
                        lstList_TP.SelList.Items.Refresh();
                    }
                    if (lstList_TP_.SelLists != null)
                    {
                        lstList_TP_.SelLists.Items.Refresh();
                    }
                    break;
                case "時刻":
                    MainWindow.m_CommonData.signalJIKOKU[nListSelectedIndex].strMemo = win.str_Text;
                    row.LabelMemo = win.str_Text;
                    if (lstList_JIKOKU.SelList != null)
                    {
                        lstList_JIKOKU.SelList.Items.Refresh();
                    }
                    if (lstList_JIKOKU_.SelLists != null)
                    {
                        lstList_JIKOKU_.SelLists.Items.Refresh();
                    }
                    break;
                case "TP時刻":
                    MainWindow.m_CommonData.signalTPJIKOKU[nListSelectedIndex].strMemo = win.str_Text;
                    row.LabelMemo = win.str_Text;
                    if (lstList_TPJIKOKU.SelList != null)
                    {
                        lstList_TPJIKOKU.SelList.Items.Refresh();
                    }

                    if (lstList_TPJIKOKU_.SelLists != null)
                    {
                        lstList_TPJIKOKU_.SelLists.Items.Refresh();
                    }
                    break;
            }
            MainWindow.undo_redo_setting();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Bounds are saved before the base handling on every close, whether through OK, Cancel
            // or otherwise.
            SaveWindowBounds();
            base.OnClosing(e);
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void SaveWindowBounds()
        {
            Properties.Settings settings = Properties.Settings.Default;

            // The maximized flag is taken first. The state is then set to Normal before Width and
            // Height are read, so the stored size is the one read in the normal state.
            settings.WindowMaximized_SelItemWindow = (this.WindowState == WindowState.Maximized);
            this.WindowState = WindowState.Normal;
            settings.WindowWidth_SelItemWindow = this.Width;
            settings.WindowHeight_SelItemWindow = this.Height;

            // Save persists the values that RecoverWindowBounds reads at the next opening.
            settings.Save();
        }

        /// <summary>
        /// 復元
        /// </summary>
        private void RecoverWindowBounds()
        {
            Properties.Settings settings = Properties.Settings.Default;

            // Each saved dimension is applied only when it is positive and fits the work area. For
            // example, a saved width of 0, or one wider than the work area, leaves the current
            // width unchanged.
            if (settings.WindowWidth_SelItemWindow > 0)
            {
                if (settings.WindowWidth_SelItemWindow <= SystemParameters.WorkArea.Width)
                {
                    this.Width = settings.WindowWidth_SelItemWindow;
                }
            }
            if (settings.WindowHeight_SelItemWindow > 0)
            {
                if (settings.WindowHeight_SelItemWindow <= SystemParameters.WorkArea.Height)
                {
                    this.Height = settings.WindowHeight_SelItemWindow;
                }
            }
            // Maximizing waits for Loaded, so the Width and Height set above stay the normal size
            // the window returns to when restored.
            if (settings.WindowMaximized_SelItemWindow == true)
            {
                this.Loaded += (o, e) =>
                {
                    this.WindowState = WindowState.Maximized;
                };
            }
        }

    }

}
