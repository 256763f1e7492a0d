/*
 * Runs a modal picker in which the user chooses one signal or event for a program's trigger item,
 * and can edit the memo shown beside each signal. The constructor takes the CopyHelper.DeepCopy
 * result of the trigger item picked by the display type into _NewselItem. It then fills one
 * CustomSelectlist per signal group from MainWindow.m_CommonData, highlights the current choice
 * and opens the matching tab. Each list reports a row pick to SeleChanged with its list number,
 * which rewrites the type, ID, data and signal of _NewselItem, while the ON/OFF radio buttons set
 * its data to 1 or 2. OK leaves the edited copy in NewselItem and Cancel sets it to null; memo
 * edits made through the pencil go straight into the shared signal data either way.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Design;
using System.Windows.Input;
using System.Windows.Media;
using static WelvaVia.Common;
using static WelvaVia.CommonData;
using static WelvaVia.SelItemWindow;
using static WelvaVia.SelItemWindow2;

namespace WelvaVia
{
    public partial class SelItemWindow_Memo
    {
        /// <summary>
        /// Result read after the dialog closes: the edited copy after OK, null after Cancel. While
        /// the dialog is open it returns the same working copy that SeleChanged and CkeckChanged
        /// keep changing.
        /// </summary>
        public SelectedItem NewselItem { get { return _NewselItem; } set { _NewselItem = value; } }
        /// <summary>
        /// Working copy of the trigger item; every selection handler in this class writes into it
        /// rather than into the program data passed to the constructor.
        /// </summary>
        private SelectedItem _NewselItem;
        private SelectedItem _selItem = new SelectedItem();
        /// <summary>
        /// Stays false while the constructor picks the starting tab, so tabAll_SelectedChanged
        /// saves the tab index to the shared m_nTab_Selection only once construction is done.
        /// </summary>
        private bool m_ConstFlg;

        /// <summary>
        /// Win32 index of the window style word for GetWindowLong and SetWindowLong; WS_SYSMENU
        /// below is the style bit for the title-bar system menu.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;

        /// <summary>
        /// List numbers for the signal groups, used by SeleChanged and SelectedReset for Run
        /// through Serial (0 to 10). Past Serial these values differ from lstCountOn, so later
        /// groups are matched against lstCountOn instead; for example lstNumOn.Jikoku is 11, but
        /// the time list is matched as lstCountOn.Jikoku, which is 12.
        /// </summary>
        public enum lstNumOn
        {
            Run,
            In,
            Out,
            Flg,
            TP,
            Ether,
            MultiSel,
            Free,
            Timer,
            Counter,
            Serial,
            Jikoku,
            Barcode,
            Border,
            Time,
            Next,
            Log,
            Num
        }
        /// <summary>
        /// Full list numbering: it matches lstNumOn up to Serial, then inserts SerialError (11) and
        /// TPJikoku (13) and shifts the rest. SeleChanged uses these values for SerialError,
        /// Jikoku, TPJikoku, Barcode, Log, Time and Next, so a list reporting 14 is handled as the
        /// barcode list.
        /// </summary>
        public enum lstCountOn
        {
            Run,
            In,
            Out,
            Flg,
            TP,
            Ether,
            MultiSel,
            Free,
            Timer,
            Counter,
            Serial,
            SerialError,
            Jikoku,
            TPJikoku,
            Barcode,
            Border,
            Time,
            Next,
            Log,
            Num
        }
        /// <summary>
        /// Page indexes of tabAll: IO is page 0 and Function is page 1; Num is the page count, not
        /// a page.
        /// </summary>
        public enum tabSelection
        {
            IO,
            Function,
            Num
        }
        /// <summary>
        /// Runs once the native window handle exists, which GetWindowLong needs; before this point
        /// WindowInteropHelper.Handle would still be zero.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            var hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            var value = GetWindowLong(hwnd, GWL_STYLE);
            // Clears only the 0x80000 bit and writes every other style bit back unchanged, so the
            // window loses its system menu and close box but keeps its caption and borders.
            value &= ~WS_SYSMENU;
            SetWindowLong(hwnd, GWL_STYLE, value);
        }
        /// <summary>
        /// user32 imports that read and write the window's style word; SetLastError lets a failed
        /// read's code be fetched with Marshal.GetLastWin32Error.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// _dispType picks which of the program's two trigger items is edited. OnSelItem2 also
        /// disables the Free, Timer, Counter, Serial, time and TP time lists. All lists are filled
        /// first, and only then does SelectedIndexDisplay highlight rows in them by index.
        /// </summary>
        public SelItemWindow_Memo( DispType _dispType,ProgramData _programData)
        {
            InitializeComponent();
            // Uses the main window's resource dictionary, so the FindResource keys used in this
            // class, such as "-" and "ON", resolve the same way as in the main window.
            Resources = Common.main.Resources;

            SelectedItem _trigItem;
            // Any display type other than OnSelItem1 edits the second trigger item.
            if (_dispType == DispType.OnSelItem1)
                _trigItem = _programData.selItemOnItem1;
            else
                _trigItem = _programData.selItemOnItem2;
            
            // All later edits go to _NewselItem, the DeepCopy result; no code in this class writes
            // to _trigItem itself.
            _NewselItem = CopyHelper.DeepCopy(_trigItem);
            ObservableCollection<bindClass> bindRunItems = new ObservableCollection<bindClass>();
            // The Run list holds one name-only row, labelled with the "-" resource; SeleChanged
            // treats its row 0 as TYPE_run.
            bindClass bindRunItem = new bindClass();
            bindRunItem.LabelText = FindResource("-").ToString();
            bindRunItem.OnlyName = true;
            bindRunItems.Add(bindRunItem);
            lstList_RUN.SelListItems = bindRunItems;
            ObservableCollection<bindClass> bindInItems = new ObservableCollection<bindClass>();
            // No holds the zero-based array index, which later becomes nID, while No_Disp counts
            // from 1: index 0 is shown as "1:". Memo and name are read from the shared signal
            // array when the list is built.
            for (int i = 0; i < CommonData.IN_NUM; i++)
            {
                bindClass bindInItem = new bindClass();
                bindInItem.No = i;
                bindInItem.No_Disp = (i + 1).ToString() + ":";
                // LabelMemo comes from the same shared entry that PicPencil_MouseDown later
                // overwrites.
                bindInItem.LabelMemo =MainWindow.m_CommonData.signalIN[i].strMemo;
                bindInItem.LabelText = MainWindow.m_CommonData.signalIN[i].strName;
                bindInItems.Add(bindInItem);
            }
            lstList_IN.SelListItems = bindInItems;
            ObservableCollection<bindClass> bindOutItems = new ObservableCollection<bindClass>();
            for (int i = 0; i < CommonData.OUT_NUM; i++)
            {
                bindClass bindOutItem = new bindClass();
                bindOutItem.No = i;
                bindOutItem.No_Disp = (i + 1).ToString() + ":";
                bindOutItem.LabelMemo = MainWindow.m_CommonData.signalOUT[i].strMemo;
                bindOutItem.LabelText = MainWindow.m_CommonData.signalOUT[i].strName;
                bindOutItems.Add(bindOutItem);
            }
            lstList_OUT.SelListItems = bindOutItems;
            ObservableCollection<bindClass> bindFlgItems = new ObservableCollection<bindClass>();
            for (int i = 0; i < CommonData.FLAG_NUM; i++)
            {
                bindClass bindFlgItem = new bindClass();
                bindFlgItem.No = i;
                bindFlgItem.No_Disp = (i + 1).ToString() + ":";
                bindFlgItem.LabelMemo = MainWindow.m_CommonData.signalFLAG[i].strMemo;
                bindFlgItem.LabelText = MainWindow.m_CommonData.signalFLAG[i].strName;
                bindFlgItems.Add(bindFlgItem);
            }
            lstList_FLAG.SelListItems = bindFlgItems;
            ObservableCollection<bindClass> bindTPItems = new ObservableCollection<bindClass>();
            for (int i = 0; i < CommonData.TP_NUM; i++)
            {
                bindClass bindTPItem = new bindClass();
                bindTPItem.No = i;
                bindTPItem.No_Disp = (i + 1).ToString() + ":";
                bindTPItem.LabelMemo = MainWindow.m_CommonData.signalTP[i].strMemo;
                bindTPItem.LabelText = MainWindow.m_CommonData.signalTP[i].strName;
                bindTPItems.Add(bindTPItem);
            }
            lstList_TP.SelListItems = bindTPItems;

            ObservableCollection<bindClass> bindEtherItems = new ObservableCollection<bindClass>();
            for (int i = 0; i < CommonData.ETHER_NUM; i++)
            {
                bindClass bindEtherItem = new bindClass();
                bindEtherItem.No = i;
                bindEtherItem.No_Disp = (i + 1).ToString() + ":";
                bindEtherItem.LabelMemo = MainWindow.m_CommonData.signalETHER[i].strMemo;
                bindEtherItem.LabelText = MainWindow.m_CommonData.signalETHER[i].strName;
                bindEtherItems.Add(bindEtherItem);
            }
            lstList_Ether.SelListItems = bindEtherItems;

            ObservableCollection<bindClass> bindMultiSelItems = new ObservableCollection<bindClass>();
            // Multi-select rows stay enabled for both display types, unlike the function groups
            // built after this one.
            for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
            {
                bindClass bindMultiSelItem = new bindClass();
                bindMultiSelItem.No = i;
                bindMultiSelItem.No_Disp = (i + 1).ToString() + ":";
                bindMultiSelItem.LabelMemo = MainWindow.m_CommonData.signalMulti[i].strMemo;
                bindMultiSelItem.LabelText = MainWindow.m_CommonData.signalMulti[i].strName;
                bindMultiSelItems.Add(bindMultiSelItem);
            }
            lstList_MULTI.SelListItems = bindMultiSelItems;
            ObservableCollection<bindClass> bindFreeItems = new ObservableCollection<bindClass>();
            for (int i = 0; i < CommonData.FREE_NUM; i++)
            {
                bindClass bindFreeItem = new bindClass();
                bindFreeItem.No = i;
                // For the second trigger item each Free row is disabled, and after the loop the
                // whole list is disabled too. Timer, Counter, Serial, time and TP time repeat the
                // same pattern.
                if (_dispType == DispType.OnSelItem2)
                    bindFreeItem.ItemEnabled = false;
                bindFreeItem.No_Disp = (i + 1).ToString() + ":";
                bindFreeItem.LabelMemo = MainWindow.m_CommonData.signalFREE[i].strMemo;
                bindFreeItem.LabelText = MainWindow.m_CommonData.signalFREE[i].strName;
                bindFreeItems.Add(bindFreeItem);
            }
            lstList_FREE.SelListItems = bindFreeItems;
            if (_dispType == DispType.OnSelItem2)
                lstList_FREE.IsEnabled = false;
            ObservableCollection<bindClass> bindTimerItems = new ObservableCollection<bindClass>();
            for (int i = 0; i < CommonData.TIMER_NUM; i++)
            {
                bindClass bindTimerItem = new bindClass();
                bindTimerItem.No = i;
                if (_dispType == DispType.OnSelItem2)
                    bindTimerItem.ItemEnabled = false;
                bindTimerItem.No_Disp = (i + 1).ToString() + ":";
                bindTimerItem.LabelMemo = MainWindow.m_CommonData.signalTIMER[i].strMemo;
                bindTimerItem.LabelText = MainWindow.m_CommonData.signalTIMER[i].strName;
                bindTimerItems.Add(bindTimerItem);
            }
            lstList_TIMER.SelListItems = bindTimerItems;
            if (_dispType == DispType.OnSelItem2)
                lstList_TIMER.IsEnabled = false;
            ObservableCollection<bindClass> bindCounterItems = new ObservableCollection<bindClass>();
            for (int i = 0; i < CommonData.COUNTER_NUM; i++)
            {
                bindClass bindCounterItem = new bindClass();
                bindCounterItem.No = i;
                if (_dispType == DispType.OnSelItem2)
                    bindCounterItem.ItemEnabled = false;
                bindCounterItem.No_Disp = (i + 1).ToString() + ":";
                bindCounterItem.LabelMemo = MainWindow.m_CommonData.signalCOUNTER[i].strMemo;
                bindCounterItem.LabelText = MainWindow.m_CommonData.signalCOUNTER[i].strName;
                bindCounterItems.Add(bindCounterItem);
            }
            lstList_COUNTER.SelListItems = bindCounterItems;
            if (_dispType == DispType.OnSelItem2)
                lstList_COUNTER.IsEnabled = false;
            ObservableCollection<bindClass> bindSerialItems = new ObservableCollection<bindClass>();
            for (int i = 0; i < CommonData.SERIAL_NUM; i++)
            {
                bindClass bindSerialItem = new bindClass();
                bindSerialItem.No = i;
                if (_dispType == DispType.OnSelItem2)
                    bindSerialItem.ItemEnabled = false;
                bindSerialItem.No_Disp = (i + 1).ToString() + ":";
                bindSerialItem.LabelMemo = MainWindow.m_CommonData.signalSERIAL[i].strMemo;
                bindSerialItem.LabelText = MainWindow.m_CommonData.signalSERIAL[i].strName;
                bindSerialItems.Add(bindSerialItem);
            }
            lstList_SERIAL.SelListItems = bindSerialItems;
            if (_dispType == DispType.OnSelItem2)
                lstList_SERIAL.IsEnabled = false;

            ObservableCollection<bindClass> bindJikokuItems = new ObservableCollection<bindClass>();
            for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
            {
                bindClass bindJikokuItem = new bindClass();
                bindJikokuItem.No = i;
                if (_dispType == DispType.OnSelItem2)
                    bindJikokuItem.ItemEnabled = false;
                bindJikokuItem.No_Disp = (i + 1).ToString() + ":";
                bindJikokuItem.LabelMemo = MainWindow.m_CommonData.signalJIKOKU[i].strMemo;
                bindJikokuItem.LabelText = MainWindow.m_CommonData.signalJIKOKU[i].strName;
                bindJikokuItems.Add(bindJikokuItem);
            }
            lstList_JIKOKU.SelListItems = bindJikokuItems;
            if (_dispType == DispType.OnSelItem2)
                lstList_JIKOKU.IsEnabled = false;

            ObservableCollection<bindClass> bindTPJikokuItems = new ObservableCollection<bindClass>();
            for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
            {
                bindClass bindTPJikokuItem = new bindClass();
                bindTPJikokuItem.No = i;
                if (_dispType == DispType.OnSelItem2)
                    bindTPJikokuItem.ItemEnabled = false;
                bindTPJikokuItem.No_Disp = (i + 1).ToString() + ":";
                bindTPJikokuItem.LabelMemo = MainWindow.m_CommonData.signalTPJIKOKU[i].strMemo;
                bindTPJikokuItem.LabelText = MainWindow.m_CommonData.signalTPJIKOKU[i].strName;
                bindTPJikokuItems.Add(bindTPJikokuItem);
            }
            lstList_TPJIKOKU.SelListItems = bindTPJikokuItems;
            if (_dispType == DispType.OnSelItem2)
                lstList_TPJIKOKU.IsEnabled = false;

            // Highlights the row matching the copied item before any tab is chosen; the same call
            // runs again after the first render and on each page change.
            SelectedIndexDisplay();

            SelectionDisplay();

            // Opens the page that holds the item's list. Types not listed here, such as run,
            // barcode, log or time items, leave tabAll on its default page.
            switch (_NewselItem.nType)
            {
                case SelectedItem.TYPE_in:
                case SelectedItem.TYPE_out:
                case SelectedItem.TYPE_flg:
                case SelectedItem.TYPE_ether:
                case SelectedItem.TYPE_TP:
                    tabAll.SelectedIndex = (int)tabSelection.IO;
                    break;
                case SelectedItem.TYPE_multi:
                case SelectedItem.TYPE_Timer:
                case SelectedItem.TYPE_tima:
                case SelectedItem.TYPE_Counter:
                case SelectedItem.TYPE_Serial:
                case SelectedItem.TYPE_clock:
                case SelectedItem.TYPE_Free:
                    tabAll.SelectedIndex = (int)tabSelection.Function;
                    break;
            }
            // Set last, so the page change made just above does not overwrite m_nTab_Selection.
            m_ConstFlg = true;
        }
        /// <summary>
        /// Shows only the given list. On Loaded it collects every CustomSelectlist in the visual
        /// tree, collapses all others, lets the window width follow its content and moves the list
        /// into a new layout through List_PositionRepair. Each call adds one more Loaded handler,
        /// and the work waits until the window has loaded.
        /// </summary>
        private void List_Equalizer(CustomSelectlist list)
        {
            List<CustomSelectlist> list_All = new List<CustomSelectlist>();
            Loaded += (sender, e) =>
            {
                Func<DependencyObject, IEnumerable<CustomSelectlist>> FindVisualChildren = null;

                // Recursive walk: a CustomSelectlist is returned as a one-element result without
                // searching inside it, and any other element returns the joined results of its
                // visual children in tree order. The delegate is first declared as null so that
                // the lambda can call itself.
                FindVisualChildren = d =>
                d is CustomSelectlist ?
                new[] { ((CustomSelectlist)d) } :
                Enumerable.Range(0, VisualTreeHelper.GetChildrenCount(d))
                    .Select(i => FindVisualChildren(VisualTreeHelper.GetChild(d, i)))
                    .SelectMany(a => a);



                // container is a lazy query, so Count() and each ElementAt run the walk again;
                // copying it into list_All gives a fixed list for the loop below.
                var container = FindVisualChildren(this);
                for (int i = 0; i < container.Count(); i++)
                {
                    list_All.Add(container.ElementAt(i));
                }

                // Compares by reference, so only the exact control passed in stays visible.
                for (int i = 0; i < list_All.Count(); i++)
                {
                    if (list_All[i] != (CustomSelectlist)list)
                    {
                        list_All[i].Visibility = Visibility.Collapsed;
                    }
                }

                // The window width now follows the one list still visible, not the full layout.
                SizeToContent = SizeToContent.Width;
                List_PositionRepair(list);
            };
        }

        /// <summary>
        /// Moves the list's parent Grid out of its old place into a new Grid that takes
        /// Other_grid's place in Other_grid_parent. The list's parent, and that parent's own parent
        /// when it has one, must be Grids or the casts throw.
        /// </summary>
        void List_PositionRepair(CustomSelectlist list)
        {
            // Empties Other_grid before Other_grid is detached from Other_grid_parent.
            Other_grid.Children.RemoveRange(0, Other_grid.Children.Count);
            Grid grid = new Grid();

            Grid gridParent = (Grid)list.Parent;
            // A WPF element can have only one parent, so the grid is removed from its old parent
            // first; adding it while it is still attached would throw.
            if (gridParent.Parent != null) ((Grid)gridParent.Parent).Children.Remove(gridParent);
            grid.Children.Add(gridParent);

            Other_grid_parent.Children.Remove(Other_grid);
            // Children.Add appends, so the new grid ends up last among Other_grid_parent's
            // children.
            Other_grid_parent.Children.Add(grid);
            gridParent.Margin = new Thickness(5);

            list.HorizontalAlignment = HorizontalAlignment.Center;
            // The list shown alone gets a fixed width of 300 and is centred.
            list.Width = 300;
        }

        /// <summary>
        /// Applies the highlight again once the window's content has rendered for the first time.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            SelectedIndexDisplay();
        }
        /// <summary>
        /// Restores the ON/OFF radios and the highlighted row from _NewselItem. nData may hold an
        /// int or another object such as ValueData or BarcodeData, so the type name is checked
        /// before casting: 1 checks ON, 2 checks OFF, and any other int or non-int value leaves
        /// both radios as they are.
        /// </summary>
        private void SelectedIndexDisplay()
        {
            if (_NewselItem != null)
            {
                if (_NewselItem.nData.GetType().Name =="Int32")
                {
                    if((int) _NewselItem.nData == 1 ) rdoON.IsChecked = true;
                    if ((int)_NewselItem.nData == 2) rdoOFF.IsChecked = true;
                }
                if (_NewselItem.nType == SelectedItem.TYPE_run)
                {
                    lstList_RUN.txtSet(0);
                }
                // Only the list matching nType is highlighted, using the zero-based nID directly
                // as the row. RUN is tested separately with its fixed row 0.
                if (_NewselItem.nType == SelectedItem.TYPE_in)
                {
                    lstList_IN.txtSet(_NewselItem.nID);
                }
                else if (_NewselItem.nType == SelectedItem.TYPE_out)
                {
                    lstList_OUT.txtSet(_NewselItem.nID);
                }
                else if (_NewselItem.nType == SelectedItem.TYPE_flg)
                {
                    lstList_FLAG.txtSet(_NewselItem.nID);
                }
                else if (_NewselItem.nType == SelectedItem.TYPE_TP)
                {
                    lstList_TP.txtSet(_NewselItem.nID);
                }
                else if (_NewselItem.nType == SelectedItem.TYPE_ether)
                {
                    lstList_Ether.txtSet(_NewselItem.nID);
                }
                else if (_NewselItem.nType == SelectedItem.TYPE_Timer)
                {
                    lstList_TIMER.txtSet(_NewselItem.nID);
                }
                else if (_NewselItem.nType == SelectedItem.TYPE_Counter)
                {
                    lstList_COUNTER.txtSet(_NewselItem.nID);
                }
                else if (_NewselItem.nType == SelectedItem.TYPE_clock)
                {
                    lstList_JIKOKU.txtSet(_NewselItem.nID);
                }
                else if (_NewselItem.nType == SelectedItem.TYPE_tima)
                {
                    lstList_TPJIKOKU.txtSet(_NewselItem.nID);
                }
                else if (_NewselItem.nType == SelectedItem.TYPE_multi)
                {
                    lstList_MULTI.txtSet(_NewselItem.nID);
                }
                else if (_NewselItem.nType == SelectedItem.TYPE_Free)
                {
                    lstList_FREE.txtSet(_NewselItem.nID);
                }
                else if (_NewselItem.nType == SelectedItem.TYPE_Serial)
                {
                    // Serial ends the chain; items of any other type, such as serial error,
                    // barcode, log, time or next items, get no highlighted row in any list.
                    lstList_SERIAL.txtSet(_NewselItem.nID);
                }
            }
        }

        private void SelectionDisplay()
        {
            for (int i = 0; i < m_lstSelection.Count; i++)
            {
                Grid targetPanel = new Grid();
                Grid.SetColumn(targetPanel, m_lstSelection[i]);

                bool num = m_lstSelection_b[i];
            }
        }
        /// <summary>
        /// Returns the first child of grid, in Children order, whose Grid.Column equals column, or
        /// null when none does; a child with no column set counts as column 0.
        /// </summary>
        private static UIElement GetControlInGridCokumn(Grid grid, int column)
        {
            foreach (UIElement el in grid.Children)
            {
                if (Grid.GetColumn(el) == column)
                {
                    return el;
                }
            }
            return null;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void imgPencil_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("MouseDown");
            return;
        }
        /// <summary>
        /// Enter only acts while btnOK is enabled; then it takes the same path as clicking OK, so
        /// the edited copy is kept in NewselItem and the window closes.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // Enterキーが押された場合
            if (e.Key == Key.Return && btnOK.IsEnabled == true)
            {
                // BtnOK_Click does not read its arguments, so null is passed for both.
                BtnOK_Click(null, null);
            }
        }
        public void FavoriteReturn(int nDelNo)
        {
        }


        /// <summary>
        /// Applies a pick of row n_SelectedIndex in list number ItemListCount (lstNumOn values up
        /// to Serial, lstCountOn values after it) to _NewselItem. A row of -1 means no selection
        /// and changes nothing. Bit-type groups (IN, OUT, FLG, TP, Ether, multi-select and Free)
        /// keep the old nData and enable the ON/OFF panel, and every other group disables it.
        /// </summary>
        public void SeleChanged(int ItemListCount, int n_SelectedIndex)
        {
            // Set only by the bit-type branches; at the end it decides whether the ON/OFF panel
            // can be used.
            bool FlgbitOnoff = false;
            if (n_SelectedIndex != -1)
            {
                if (ItemListCount == 0)
                {   //RUN
                    // Run is matched with a literal 0, its lstNumOn value; any row other than 0 in
                    // this list changes nothing.
                    if(n_SelectedIndex == 0)
                    {
                        // Run takes no entry from the shared arrays, only a new SignalItem named
                        // by the "-" resource, with ID 0 and data 0.
                        SignalItem sItem = new SignalItem() { strName = FindResource("-").ToString() }; 
                        _NewselItem.nType = SelectedItem.TYPE_run;
                        _NewselItem.nID = 0;
                        _NewselItem.nData = 0;
                        _NewselItem.signalitem = sItem;
                    }
                }
                else if (ItemListCount == (int)lstNumOn.In)
                {
                    _NewselItem.nType = SelectedItem.TYPE_in;
                    // nID is stored here as the zero-based list index, and SelectedIndexDisplay
                    // restores the list with the same nID. For example, picking the third IN row
                    // stores nID 2, and reopening the dialog highlights row index 2.
                    _NewselItem.nID = n_SelectedIndex;
                    // The signal is read from the shared IN array at the row index; the IN list
                    // was built with IN_NUM rows, so a row index stays within that array.
                    _NewselItem.signalitem = MainWindow.m_CommonData.signalIN[_NewselItem.nID];
                    FlgbitOnoff = true;
                }
                else if (ItemListCount == (int)lstNumOn.Out)
                {
                    _NewselItem.nType = SelectedItem.TYPE_out;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem = MainWindow.m_CommonData.signalOUT[_NewselItem.nID];
                    FlgbitOnoff = true;
                }
                else if (ItemListCount == (int)lstNumOn.Flg)
                {
                    _NewselItem.nType = SelectedItem.TYPE_flg;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem = MainWindow.m_CommonData.signalFLAG[_NewselItem.nID];
                    FlgbitOnoff = true;
                }
                else if (ItemListCount == (int)lstNumOn.TP)
                {
                    _NewselItem.nType = SelectedItem.TYPE_TP;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem = MainWindow.m_CommonData.signalTP[_NewselItem.nID];
                    FlgbitOnoff = true;
                }
                else if (ItemListCount == (int)lstNumOn.Ether)
                {
                    _NewselItem.nType = SelectedItem.TYPE_ether;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem = MainWindow.m_CommonData.signalETHER[_NewselItem.nID];
                    FlgbitOnoff = true;
                }
                else if (ItemListCount == (int)lstNumOn.Timer)
                {
                    // Value-type groups replace nData with a new ValueData, so an earlier ON/OFF
                    // value is dropped. Timer also copies the Set_Text of the matching g_Func_Tima
                    // entry into Tima.
                    _NewselItem.nType = SelectedItem.TYPE_Timer;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.nData = new ValueData();
                    _NewselItem.signalitem = MainWindow.m_CommonData.signalTIMER[_NewselItem.nID];
                    _NewselItem.Tima =g_Func_Tima[_NewselItem.nID].Set_Text;
                }
                else if (ItemListCount == (int)lstNumOn.Counter)
                {
                    // Counter and Serial picks also reset nData to a new ValueData, but they copy
                    // no extra text.
                    _NewselItem.nType = SelectedItem.TYPE_Counter;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.nData = new ValueData();
                    _NewselItem.signalitem = MainWindow.m_CommonData.signalCOUNTER[_NewselItem.nID];
                }
                else if (ItemListCount == (int)lstNumOn.Serial)
                {
                    _NewselItem.nType = SelectedItem.TYPE_Serial;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.nData = new ValueData();
                    _NewselItem.signalitem = MainWindow.m_CommonData.signalSERIAL[_NewselItem.nID];
                }
                else if (ItemListCount == (int)lstCountOn.SerialError)
                {
                    // Fixed event list: each row gets its own type, a new SignalItem named from a
                    // resource key, and nID and nData both set to 1. Rows outside 0 to 4 leave the
                    // item unchanged.
                    if (n_SelectedIndex == 0)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_SerialOtL;
                        SignalItem sItem = new SignalItem() { strName = FindResource("切出しｴﾗｰ").ToString() };
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    if (n_SelectedIndex == 1)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_SerialTimeout;
                        SignalItem sItem = new SignalItem() { strName = FindResource("ﾀｲﾑｱｳﾄｴﾗｰ").ToString() };  //"ﾀｲﾑｱｳﾄｴﾗｰ"
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    if (n_SelectedIndex == 2)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_SerialAlram;
                        SignalItem sItem = new SignalItem() { strName = FindResource("機器ｱﾗｰﾑ").ToString() };  //"機器ｱﾗｰﾑ"
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    if (n_SelectedIndex == 3)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_SerialReceive;
                        SignalItem sItem = new SignalItem() { strName = FindResource("シリアル受信").ToString() };
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    if (n_SelectedIndex == 4)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_SerialCutError;
                        SignalItem sItem = new SignalItem() { strName = FindResource("シリアル切り出し失敗").ToString() };
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }

                }
                else if (ItemListCount == (int)lstCountOn.Jikoku)
                {
                    // Time-of-day picks set nData to 1 and copy the Set_Text of the matching
                    // g_Func_Clock entry into Clock.
                    _NewselItem.nType = SelectedItem.TYPE_clock;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.nData = 1;
                    _NewselItem.signalitem = MainWindow.m_CommonData.signalJIKOKU[_NewselItem.nID];
                    _NewselItem.Clock = g_Func_Clock[_NewselItem.nID].Set_Text;
                }
                else if (ItemListCount == (int)lstCountOn.TPJikoku)
                {
                    // TP time picks set nData to 1 but copy no clock text.
                    _NewselItem.nType = SelectedItem.TYPE_tima;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.nData = 1;
                    _NewselItem.signalitem = MainWindow.m_CommonData.signalTPJIKOKU[_NewselItem.nID];
                }
                else if (ItemListCount == (int)lstNumOn.MultiSel)
                {
                    _NewselItem.nType = SelectedItem.TYPE_multi;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem =MainWindow.m_CommonData.signalMulti[_NewselItem.nID];
                    FlgbitOnoff = true;
                }
                else if (ItemListCount == (int)lstNumOn.Free)
                {
                    _NewselItem.nType = SelectedItem.TYPE_Free;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem = MainWindow.m_CommonData.signalFREE[_NewselItem.nID];
                    FlgbitOnoff = true;
                }
                else if (ItemListCount == (int)lstCountOn.Barcode)
                {
                    // Rows 0 and 1 both use TYPE_Barcode1_match and differ only in strNo and nID
                    // (1 and 2); each starts with a new BarcodeData. Rows 3 and 4 reuse the shared
                    // signalBarcodeClear entries 0 and 1 instead of new SignalItems.
                    if (n_SelectedIndex == 0)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_Barcode1_match;

                        SignalItem sItem = new SignalItem() { strName = FindResource("BarMatch").ToString(), strNo = "1" };
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = new BarcodeData();
                    }
                    // This test starts a second chain; row 0 also passes through it, but none of
                    // its branches match 0, so row 0 keeps what the first test set.
                    if (n_SelectedIndex == 1)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_Barcode1_match;

                        SignalItem sItem = new SignalItem() { strName = FindResource("BarMatch").ToString(), strNo = "2" };
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nID = 2;
                        _NewselItem.nData = new BarcodeData();
                    }

                    else if (n_SelectedIndex == 2)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_BarcodeScan;

                        SignalItem sItem = new SignalItem() { strName = FindResource("ﾊﾞｰｺｰﾄﾞｽｷｬﾝ").ToString() }; //"ﾊﾞｰｺｰﾄﾞｽｷｬﾝ"
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == 3)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_Barcode1_Clear;
                        _NewselItem.signalitem = MainWindow.m_CommonData.signalBarcodeClear[0];
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == 4)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_Barcode2_Clear;
                        _NewselItem.signalitem = MainWindow.m_CommonData.signalBarcodeClear[1];
                        _NewselItem.nID = 2;
                        _NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == 5)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_BarcodeText_Clear;

                        SignalItem sItem = new SignalItem() { strName = FindResource("バーコードテキストクリア").ToString() }; //"ﾊﾞｰｺｰﾄﾞﾃｷｽﾄｸﾘｱ"
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == 6)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_BarcodeRegi_Clear;

                        SignalItem sItem = new SignalItem() { strName = FindResource("バーコード登録クリア").ToString() }; //"ﾊﾞｰｺｰﾄﾞﾄｳﾛｸｸﾘｱ"
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == 7)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_BarcodeError;

                        SignalItem sItem = new SignalItem() { strName = FindResource("バーコード切り出し失敗").ToString() };
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                }
                else if (ItemListCount == (int)lstCountOn.Log)
                {
                    // Only row 0, the log error, is handled; any other row leaves the item
                    // unchanged.
                    if (n_SelectedIndex == 0)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_LogError;

                        SignalItem sItem = new SignalItem() { strName = FindResource("ログエラー").ToString() }; //"ﾛｸﾞｴﾗｰ"
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                }
                else if (ItemListCount == (int)lstCountOn.Time)
                {
                    if (n_SelectedIndex == 0)
                    {
                        // Row 0 sets nData to 1, but the T1 and T2 rows below set type, ID and
                        // signal and keep whatever nData the item already had.
                        _NewselItem.nType = SelectedItem.TYPE_Time;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;

                        SignalItem sItem = new SignalItem() { strName = FindResource("時間").ToString() }; //"時間"
                        _NewselItem.signalitem = sItem;
                    }
                    else if (n_SelectedIndex == 1)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_T1;
                        _NewselItem.nID = 1;

                        SignalItem sItem = new SignalItem() { strName = FindResource("T1").ToString() };
                        _NewselItem.signalitem = sItem;
                    }
                    else if (n_SelectedIndex == 2)
                    {
                        _NewselItem.nType = SelectedItem.TYPE_T2;
                        _NewselItem.nID = 1;

                        SignalItem sItem = new SignalItem() { strName = FindResource("T2").ToString() };
                        _NewselItem.signalitem = sItem;
                    }
                }
                else if (ItemListCount == (int)lstCountOn.Next)
                {
                    // Row 0 picks TYPE_BarcodeNext and row 1 TYPE_SerialNext, both with ID and
                    // data 1; other rows change nothing.
                    if (n_SelectedIndex == 0)
                    {
                        SignalItem sItem = new SignalItem() { strName = FindResource("次のﾊﾞｰｺｰﾄﾞ").ToString() }; //"次のﾊﾞｰｺｰﾄﾞ"
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nType = SelectedItem.TYPE_BarcodeNext;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == 1)
                    {
                        SignalItem sItem = new SignalItem() { strName = FindResource("次のシリアル").ToString() }; //"次のシリアル"
                        _NewselItem.signalitem = sItem;
                        _NewselItem.nType = SelectedItem.TYPE_SerialNext;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                }

                // Shows the stored ON/OFF state: an int of 1 or 0 checks ON, 2 checks OFF, and a
                // non-int nData checks ON. For example, moving from a timer row (nData is a
                // ValueData) to an IN row keeps that ValueData in nData and checks ON.
                if (FlgbitOnoff)
                {
                    pnlONOFF.IsEnabled = true;

                    if (_NewselItem.nData.GetType().Name == "Int32")
                    {
                        if ((int)_NewselItem.nData == 1) rdoON.IsChecked = true;
                        else if ((int)_NewselItem.nData == 2) rdoOFF.IsChecked = true;
                        else if ((int)_NewselItem.nData == 0) rdoON.IsChecked = true;
                    }
                    else rdoON.IsChecked = true;
                }
                else pnlONOFF.IsEnabled = false;
            }
        }

        /// <summary>
        /// Encodes the radio choice into nData as 1 when the sender's content equals the "ON"
        /// resource text and as 2 otherwise. SelectedIndexDisplay and SeleChanged read these same 1
        /// and 2 values back.
        /// </summary>
        private void CkeckChanged(object sender, RoutedEventArgs e)
        {
            if(((RadioButton)sender).Content.ToString()==FindResource("ON").ToString()) _NewselItem.nData = 1;
            else _NewselItem.nData = 2;
        }
        /// <summary>
        /// Selection events from controls inside the pages can reach this handler, so only events
        /// whose original source is a TabControl are handled.
        /// </summary>
        private void tabAll_SelectedChanged(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is TabControl)
            {
                // Applies the highlight again after every page change.
                SelectedIndexDisplay();
                if (m_ConstFlg == true) m_nTab_Selection = tabAll.SelectedIndex;
            }
        }

        /// <summary>
        /// Clears the highlight, with txtSet(-1), in every selectable list except the one numbered
        /// nNo. The numbers follow lstNumOn, except for the two time lists, which use lstCountOn
        /// (12 and 13). For example, nNo 1 keeps the IN list and clears the other twelve, while a
        /// number such as 14 clears all thirteen.
        /// </summary>
        public void SelectedReset(int nNo)
        {
            if (nNo != (int)lstNumOn.Run)lstList_RUN.txtSet(-1);
            if (nNo != (int)lstNumOn.In) lstList_IN.txtSet(-1);
            if (nNo != (int)lstNumOn.Out) lstList_OUT.txtSet(-1);
            if (nNo != (int)lstNumOn.Flg) lstList_FLAG.txtSet(-1);
            if (nNo != (int)lstNumOn.TP) lstList_TP.txtSet(-1);
            if (nNo != (int)lstNumOn.Ether) lstList_Ether.txtSet(-1);
            if (nNo != (int)lstNumOn.Timer) lstList_TIMER.txtSet(-1);
            if (nNo != (int)lstNumOn.Counter) lstList_COUNTER.txtSet(-1);
            if (nNo != (int)lstNumOn.Serial) lstList_SERIAL.txtSet(-1);
            if (nNo != (int)lstCountOn.Jikoku) lstList_JIKOKU.txtSet(-1);
            if (nNo != (int)lstCountOn.TPJikoku) lstList_TPJIKOKU.txtSet(-1);
            if (nNo != (int)lstNumOn.MultiSel) lstList_MULTI.txtSet(-1);
            if (nNo != (int)lstNumOn.Free) lstList_FREE.txtSet(-1);
        }

        /// <summary>
        /// The property setter writes the same field back, so the working copy, with every change
        /// made by SeleChanged and CkeckChanged, is what NewselItem returns.
        /// </summary>
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            NewselItem = _NewselItem;
            this.Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Leaves NewselItem null after closing, unlike OK; memo edits already written to the
            // shared signal data stay as they are.
            NewselItem = null;
            this.Close();
        }
        /// <summary>
        /// Edits the memo of the signal row that holds pen. The group comes from the label of the
        /// enclosing CustomSelectlist, or from the enclosing CustomBookmarklist when that label is
        /// empty or there is no such list. The row comes from the container index of the enclosing
        /// ListBoxItem. The memo is edited in a modal Func_Name_Win, and its str_Text is written
        /// back to the shared array and to the row's bindClass.
        /// </summary>
        public void PicPencil_MouseDown(Pen pen)
        {
            string strlabel = "";
            if (VisualTreeHelperWrapper.FindAncestor<CustomSelectlist>(pen) != null)
            {
                strlabel = VisualTreeHelperWrapper.FindAncestor<CustomSelectlist>(pen).ContentLabel.ToString();
            }
            if (strlabel == "")
            {
                strlabel = VisualTreeHelperWrapper.FindAncestor<CustomBookmarklist>(pen).LabelContent.ToString();
            }

            // Index of the enclosing ListBoxItem within its ListView; -1 means the pen is not
            // inside a generated row, and the method returns without opening the editor.
            int n_SelectedIndex = VisualTreeHelperWrapper.FindAncestor<ListView>(pen).ItemContainerGenerator.IndexFromContainer(VisualTreeHelperWrapper.FindAncestor<ListBoxItem>(pen));
            if(n_SelectedIndex == -1)return;

            string str_Text = "";
            // Labels must match the list headers exactly. An unmatched label opens the editor with
            // empty text and writes nothing back afterwards.
            switch (strlabel)
            {
                case "IN":
                    str_Text = MainWindow.m_CommonData.signalIN[n_SelectedIndex].strMemo;
                    break;
                case "OUT":
                    str_Text = MainWindow.m_CommonData.signalOUT[n_SelectedIndex].strMemo;
                    break;
                case "FLG":
                    str_Text = MainWindow.m_CommonData.signalFLAG[n_SelectedIndex].strMemo;
                    break;
                case "Ether":
                    str_Text = MainWindow.m_CommonData.signalETHER[n_SelectedIndex].strMemo;
                    break;
                case "複数選択":
                    str_Text = MainWindow.m_CommonData.signalMulti[n_SelectedIndex].strMemo;
                    break;
                case "自由入力":
                    str_Text = MainWindow.m_CommonData.signalFREE[n_SelectedIndex].strMemo;
                    break;
                case "TP":
                    str_Text = MainWindow.m_CommonData.signalTP[n_SelectedIndex].strMemo;
                    break;
                case "タイマ":
                    str_Text = MainWindow.m_CommonData.signalTIMER[n_SelectedIndex].strMemo;
                    break;
                case "カウンタ":
                    str_Text = MainWindow.m_CommonData.signalCOUNTER[n_SelectedIndex].strMemo;
                    break;
                case "シリアル":
                    str_Text = MainWindow.m_CommonData.signalSERIAL[n_SelectedIndex].strMemo;
                    break;
                case "時刻":
                    str_Text = MainWindow.m_CommonData.signalJIKOKU[n_SelectedIndex].strMemo;
                    break;
                case "TP時刻":
                    str_Text = MainWindow.m_CommonData.signalTPJIKOKU[n_SelectedIndex].strMemo;
                    break;
            }


            UserControls.Func_Name_Win w = new UserControls.Func_Name_Win(str_Text);
            // Owned by this dialog's window and shown modally, so the code below runs only after
            // the editor has closed.
            w.Owner = Window.GetWindow(this);
            w.ShowDialog();

            bindClass item1;
            // The row's bound bindClass is updated as well, so the open list shows the new memo
            // without being rebuilt; Items.Refresh redraws the list when it exists.
            item1 = (bindClass)VisualTreeHelperWrapper.FindAncestor<ListBoxItem>(pen).DataContext;
            
            switch (strlabel)
            {
                case "IN":
                    // Written into MainWindow.m_CommonData, so the new memo stays even if this
                    // dialog is later cancelled.
                    MainWindow.m_CommonData.signalIN[n_SelectedIndex].strMemo = w.str_Text;
                    item1.LabelMemo = w.str_Text;
                    if (lstList_IN.SelList != null) lstList_IN.SelList.Items.Refresh();
                    break;
                case "OUT":
                    MainWindow.m_CommonData.signalOUT[n_SelectedIndex].strMemo = w.str_Text;
                    item1.LabelMemo = w.str_Text;
                    if (lstList_OUT.SelList != null) lstList_OUT.SelList.Items.Refresh();
                    break;
                case "FLG":
                    MainWindow.m_CommonData.signalFLAG[n_SelectedIndex].strMemo = w.str_Text;
                    item1.LabelMemo = w.str_Text;
                    if (lstList_FLAG.SelList != null) lstList_FLAG.SelList.Items.Refresh();
                    break;
                case "Ether":
                    MainWindow.m_CommonData.signalETHER[n_SelectedIndex].strMemo = w.str_Text;
                    item1.LabelMemo = w.str_Text;
                    if (lstList_Ether.SelList != null) lstList_Ether.SelList.Items.Refresh();
                    break;
                case "複数選択":
                    MainWindow.m_CommonData.signalMulti[n_SelectedIndex].strMemo = w.str_Text;
                    item1.LabelMemo = w.str_Text;
                    if (lstList_MULTI.SelList != null) lstList_MULTI.SelList.Items.Refresh();
                    break;
                case "自由入力":
                    MainWindow.m_CommonData.signalFREE[n_SelectedIndex].strMemo = w.str_Text;
                    item1.LabelMemo = w.str_Text;
                    if (lstList_FREE.SelList != null) lstList_FREE.SelList.Items.Refresh();
                    break;
                case "TP":
                    MainWindow.m_CommonData.signalTP[n_SelectedIndex].strMemo = w.str_Text;
                    item1.LabelMemo = w.str_Text;
                    if (lstList_TP.SelList != null) lstList_TP.SelList.Items.Refresh();
                    break;
                case "タイマ":
                    MainWindow.m_CommonData.signalTIMER[n_SelectedIndex].strMemo = w.str_Text;
                    item1.LabelMemo = w.str_Text;
                    if (lstList_TIMER.SelList != null) lstList_TIMER.SelList.Items.Refresh();
                    break;
                case "カウンタ":
                    MainWindow.m_CommonData.signalCOUNTER[n_SelectedIndex].strMemo = w.str_Text;
                    item1.LabelMemo = w.str_Text;
                    if (lstList_COUNTER.SelList != null) lstList_COUNTER.SelList.Items.Refresh();
                    break;
                case "シリアル":
                    MainWindow.m_CommonData.signalSERIAL[n_SelectedIndex].strMemo = w.str_Text;
                    item1.LabelMemo = w.str_Text;
                    if (lstList_SERIAL.SelList != null) lstList_SERIAL.SelList.Items.Refresh();
                    break;
                case "時刻":
                    MainWindow.m_CommonData.signalJIKOKU[n_SelectedIndex].strMemo = w.str_Text;
                    item1.LabelMemo = w.str_Text;
                    if (lstList_JIKOKU.SelList != null) lstList_JIKOKU.SelList.Items.Refresh();
                    break;
                case "TP時刻":
                    MainWindow.m_CommonData.signalTPJIKOKU[n_SelectedIndex].strMemo = w.str_Text;
                    item1.LabelMemo = w.str_Text;
                    if (lstList_TPJIKOKU.SelList != null) lstList_TPJIKOKU.SelList.Items.Refresh();
                    break;
            }

            // Runs after the editor closes for every label, even when no branch above matched.
            MainWindow.undo_redo_setting();
        }
    }
}
