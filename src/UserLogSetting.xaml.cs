/*
 * Drives a WPF settings panel where the user picks which signals go into a log output, and shows a
 * byte-size estimate and a list of everything picked. The constructor wraps each signal array in
 * MainWindow.m_CommonData.logOutSettingData in its own observable collection and binds it to a
 * per-category list. Because the collections hold the arrays' own objects, a checkbox bound to an
 * item and the stored setting refer to the same data. Each selection handler updates the Selected
 * flags and rebuilds the picked list through ListViewItem_Organize. All but the context-menu
 * removal also recompute the size through FileSizeDisplay, and every one then calls
 * MainWindow.undo_redo_setting. The remaining handlers resize grid columns, restyle a hover panel
 * and open a preview window built from the current selection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

using System.Windows.Input;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using System.IO;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;

using System.Security.Policy;

namespace WelvaVia
{
    /// <summary>
    /// UserLogSetting.xaml の相互作用ロジック
    /// </summary>
    public partial class UserLogSetting : UserControl
    {
        #region メンバ変数
        /// <summary>
        /// One collection per signal category, filled in the constructor with the objects held in
        /// the matching logOutSettingData array and in the same order, so index i here and index i
        /// in the array refer to the same item; ListSelect, MenuItem_Click and
        /// ListViewItem_Organize all depend on that alignment.
        /// </summary>
        ObservableCollection<ListViewItems> ViewData_IN;
        ObservableCollection<ListViewItems> ViewData_OUT;
        ObservableCollection<ListViewItems> ViewData_FLG;
        ObservableCollection<ListViewItems> ViewData_MULTI;
        ObservableCollection<ListViewItems> ViewData_TIMER;
        ObservableCollection<ListViewItems> ViewData_COUNTER;
        ObservableCollection<ListViewItems> ViewData_SERIAL;
        ObservableCollection<ListViewItems> ViewData_FREE;
        ObservableCollection<ListViewItems> ViewData_ETHER;
        ObservableCollection<ListViewItems> ViewData_TP;
        ObservableCollection<ListViewItems> ViewData_BARCODE;
        ObservableCollection<ListViewItems> ViewData_TEXT;
        ObservableCollection<ListViewItems> ViewData_FREETEXT;
        LogOutSettingData temp_logOutSettingData = new LogOutSettingData();
        /// <summary>
        /// Flat list of every selected item across all categories, bound to selected_lst;
        /// ListViewItem_Organize clears and refills this same instance, so the binding never has to
        /// be reset.
        /// </summary>
        ObservableCollection<ListViewItems> ViewDataAll = new ObservableCollection<ListViewItems>();
        /// <summary>
        /// Preview window shown by Support_MouseLeftButtonDown; it is replaced with a new window
        /// through the LogSave property on every click.
        /// </summary>
        Help_LOG_Save _LogSave = new Help_LOG_Save();
        /// <summary>
        /// True while a hooked ListView scroll bar is visible. Whichever hooked bar changed
        /// visibility last decides it, and selected_lst_LayoutUpdated reads it to leave extra room
        /// beside the columns.
        /// </summary>
        private bool scroll = false;
        #endregion
        #region メンバ関数
        /// <summary>
        /// Entry point for outside callers after the shared arrays change: recomputes the size
        /// estimate first, then rebuilds the selected list, both from the current Selected flags.
        /// </summary>
        public void Reflesh()
        {
            FileSizeDisplay();
            ListViewItem_Organize();
        }

        /// <summary>
        /// Rewrites the display names of barcode and free-text items from the current resource
        /// dictionary, so they follow a language switch; no other category is renamed here.
        /// </summary>
        public void Reflesh_lang()
        {
            for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
            {
                // Name is the localized label, a space and a 1-based number, so index 0 gets
                // number 1; the constructor applies the same rule when it first loads the items.
                this.ViewData_BARCODE[i].signalitem.strName = this.FindResource("バーコード(最終スキャン)").ToString() + " " + (i + 1).ToString();
            }
            // Bounded by the array length, which must not exceed the FREETEXT_NUM items the
            // constructor loaded into ViewData_FREETEXT.
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalFREETEXT.Length; i++)
            {
                this.ViewData_FREETEXT[i].signalitem.strName = this.FindResource("自由テキスト").ToString() + " " + (i + 1).ToString();
            }
        }

        /// <summary>
        /// Each category block copies references from the shared array into its collection and
        /// binds that collection to the category's ListView. selected_lst is bound to the
        /// still-empty ViewDataAll, which stays empty until ListViewItem_Organize runs from Reflesh
        /// or a selection handler.
        /// </summary>
        public UserLogSetting()
        {
            // Must run first: the lstList_* and selected_lst controls it creates receive their
            // ItemsSource below.
            InitializeComponent();
            this.ViewData_IN = new ObservableCollection<ListViewItems>();
            this.ViewData_OUT = new ObservableCollection<ListViewItems>();
            this.ViewData_FLG = new ObservableCollection<ListViewItems>();
            this.ViewData_MULTI = new ObservableCollection<ListViewItems>();
            this.ViewData_TIMER= new ObservableCollection<ListViewItems>();
            this.ViewData_COUNTER = new ObservableCollection<ListViewItems>();
            this.ViewData_SERIAL = new ObservableCollection<ListViewItems>();
            this.ViewData_FREE = new ObservableCollection<ListViewItems>();
            this.ViewData_ETHER= new ObservableCollection<ListViewItems>();
            this.ViewData_TP = new ObservableCollection<ListViewItems>();
            this.ViewData_BARCODE = new ObservableCollection<ListViewItems>();
            this.ViewData_TEXT = new ObservableCollection<ListViewItems>();
            this.ViewData_FREETEXT = new ObservableCollection<ListViewItems>();

            this.ViewDataAll = new ObservableCollection<ListViewItems>();

            #region List作成

            //IN
            for (int i = 0; i < CommonData.IN_NUM; i++)
            {
                // Adds the array's own object, not a copy, because ListViewItems is a reference
                // type; edits made through the ListView therefore reach the stored setting.
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalIN[i];
                this.ViewData_IN.Add(list01);
            }
            this.lstList_IN.ItemsSource = this.ViewData_IN;

            //OUT
            for (int i = 0; i < CommonData.OUT_NUM; i++)
            {
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalOUT[i];
                this.ViewData_OUT.Add(list01);
            }
            this.lstList_OUT.ItemsSource = this.ViewData_OUT;

            //FLAG
            for (int i = 0; i < CommonData.FLAG_NUM; i++)
            {
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalFLAG[i];
                this.ViewData_FLG.Add(list01);
            }
            this.lstList_FLAG.ItemsSource = this.ViewData_FLG;

            //MULTI
            for (int i = 0; i < CommonData.MULTI_BIT_NUM; ++i)
            {
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalMulti[i];
                this.ViewData_MULTI.Add(list01);
            }
            this.lstList_MULTI.ItemsSource = this.ViewData_MULTI;

            //FREE
            for (int i = 0; i < CommonData.FREE_NUM; i++)
            {
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalFREE[i];
                this.ViewData_FREE.Add(list01);
            }
            this.lstList_FREE.ItemsSource = this.ViewData_FREE;

            //TP
            for (int i = 0; i < CommonData.TP_NUM; i++)
            {
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalTP[i];
                this.ViewData_TP.Add(list01);
            }
            this.lstList_TP.ItemsSource = this.ViewData_TP;

            //ETHER
            for (int i = 0; i < CommonData.ETHER_NUM; i++)
            {
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalETHER[i];
                this.ViewData_ETHER.Add(list01);
            }
            this.lstList_ETHER.ItemsSource = this.ViewData_ETHER;

            //TIMER
            for (int i = 0; i < CommonData.TIMER_NUM; i++)
            {
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalTIMER[i];
                this.ViewData_TIMER.Add(list01);
            }
            this.lstList_TIM.ItemsSource = this.ViewData_TIMER;

            //COUNTER
            for (int i = 0; i < CommonData.COUNTER_NUM; i++)
            {
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalCOUNTER[i];
                this.ViewData_COUNTER.Add(list01);
            }
            this.lstList_Count.ItemsSource = this.ViewData_COUNTER;

            //SERIAL
            for (int i = 0; i < CommonData.SERIAL_NUM; i++)
            {
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalSERIAL[i];
                this.ViewData_SERIAL.Add(list01);
            }
            this.lstList_Seri.ItemsSource = this.ViewData_SERIAL;

            //BARCODE
            for (int i = 0; i < CommonData.BARCODE_SET_NUM; ++i)
            {
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalBARCODE[i];
                // nNo is set to the array index, which CheckBox_Checked and MenuItem_Click later
                // use to find this entry in the array again.
                list01.nNo = i;
                // On first load the name gets the same localized label and 1-based number that
                // Reflesh_lang reapplies later.
                list01.signalitem.strName = this.FindResource("バーコード(最終スキャン)").ToString() + " " + (i + 1).ToString();
                this.ViewData_BARCODE.Add(list01);
            }
            this.lstList_Bar.ItemsSource = this.ViewData_BARCODE;

            //BARCODE TEXT
            for (int i = 0; i < CommonData.BARCODETEXT_NUM; ++i)
            {
                // Barcode-text items get the same index numbering as barcodes but keep their
                // stored names.
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalBARCODETEXT[i];
                list01.nNo = i;
                this.ViewData_TEXT.Add(list01);
            }
            this.lstList_Text.ItemsSource = this.ViewData_TEXT;

            //FREE TEXT
            for (int i = 0; i < CommonData.FREETEXT_NUM; ++i)
            {
                // Free-text items are numbered by index here; their names are set by Reflesh_lang.
                ListViewItems list01 = MainWindow.m_CommonData.logOutSettingData.signalFREETEXT[i];
                list01.nNo = i;
                this.ViewData_FREETEXT.Add(list01);
            }
            this.lstList_FreeText.ItemsSource = this.ViewData_FREETEXT;

            // The picked-items list shares ViewDataAll, so every rebuild of that collection shows
            // up here without rebinding.
            this.selected_lst.ItemsSource = this.ViewDataAll;
            #endregion
            // Shows the size for whatever selection was loaded, before any user interaction.
            this.FileSizeDisplay();
        }
        /// <summary>
        /// チェックボックスを押したときの処理（一覧割り当て）
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">RoutedEventArgs</param>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // The checkbox's DataContext is the bound ListViewItems. Through the binding its
            // Selected already holds the new value, and its nNo indexes the category array.
            var item = (ListViewItems)((System.Windows.Controls.CheckBox)sender).DataContext;

            // The selected tab index picks the category array, so this mapping must match the tab
            // order: 0 IN, 1 OUT, 2 FLAG, 3 MULTI, 4 FREE, 5 TP, 6 ETHER, 7 TIMER, 8 COUNTER, 9
            // SERIAL, 10 BARCODE, 11 BARCODETEXT, 12 FREETEXT. Any other index writes nothing but
            // still triggers the refresh below.
            switch (tabLogSetting.SelectedIndex)
            {
                case 0:     //入力
                    MainWindow.m_CommonData.logOutSettingData.signalIN[item.nNo].Selected = item.Selected;
                    break;
                case 1:     //出力
                    MainWindow.m_CommonData.logOutSettingData.signalOUT[item.nNo].Selected = item.Selected;
                    break;
                case 2:     //FLAG
                    MainWindow.m_CommonData.logOutSettingData.signalFLAG[item.nNo].Selected = item.Selected;
                    break;
                case 3:     //MULTI
                    MainWindow.m_CommonData.logOutSettingData.signalMulti[item.nNo].Selected = item.Selected;
                    break;
                case 7:     //TIMER
                    MainWindow.m_CommonData.logOutSettingData.signalTIMER[item.nNo].Selected = item.Selected;
                    break;
                case 8:     //COUNTER
                    MainWindow.m_CommonData.logOutSettingData.signalCOUNTER[item.nNo].Selected = item.Selected;
                    break;
                case 4:     //FREE
                    MainWindow.m_CommonData.logOutSettingData.signalFREE[item.nNo].Selected = item.Selected;
                    break;
                case 6:     //ETHER
                    MainWindow.m_CommonData.logOutSettingData.signalETHER[item.nNo].Selected = item.Selected;
                    break;
                case 5:     //TP
                    MainWindow.m_CommonData.logOutSettingData.signalTP[item.nNo].Selected = item.Selected;
                    break;
                case 10:    //BARCODE
                    MainWindow.m_CommonData.logOutSettingData.signalBARCODE[item.nNo].Selected = item.Selected;
                    break;
                case 9:    //SERIAL
                    MainWindow.m_CommonData.logOutSettingData.signalSERIAL[item.nNo].Selected = item.Selected;
                    break;
                case 11:    //BARCODETEXT
                    MainWindow.m_CommonData.logOutSettingData.signalBARCODETEXT[item.nNo].Selected = item.Selected;
                    break;
                case 12:    //FREETEXT
                    MainWindow.m_CommonData.logOutSettingData.signalFREETEXT[item.nNo].Selected = item.Selected;
                    break;
                default:
                    break;
            }
            // Both calls read the arrays, so they must run after the write above.
            FileSizeDisplay();
            ListViewItem_Organize();

            // Recorded only after the size and list are up to date, so the undo/redo step sees the
            // finished change.
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Sets Selected on every item of one category, chosen by a fragment of the checkbox's
        /// Name, then refreshes the size and the selected list. Undo/redo is left to the callers.
        /// </summary>
        private void ListSelect(System.Windows.Controls.CheckBox _checkBox, bool b_flg)
        {
            ListViewItems[] itemList = new ListViewItems[1];
            ObservableCollection<ListViewItems> viewData = new ObservableCollection<ListViewItems>();

            // The order of tests matters because Contains matches substrings: a name containing
            // _FREETEXT also contains _FREE and _TEXT, so _FREETEXT must be tested before both.
            // The Name must contain one of these fragments.
            if (_checkBox.Name.Contains("_IN"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalIN;
                viewData = this.ViewData_IN;
            }
            else if (_checkBox.Name.Contains("_OUT"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalOUT;
                viewData = this.ViewData_OUT;
            }
            else if (_checkBox.Name.Contains("_FLAG"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalFLAG;
                viewData = this.ViewData_FLG;
            }
            else if (_checkBox.Name.Contains("_MULTI"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalMulti;
                viewData = this.ViewData_MULTI;
            }
            else if (_checkBox.Name.Contains("_FREETEXT"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalFREETEXT;
                viewData = this.ViewData_FREETEXT;
            }
            else if (_checkBox.Name.Contains("_FREE"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalFREE;
                viewData = this.ViewData_FREE;
            }
            else if (_checkBox.Name.Contains("_TP"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalTP;
                viewData = this.ViewData_TP;
            }
            else if (_checkBox.Name.Contains("_ETHER"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalETHER;
                viewData = this.ViewData_ETHER;
            }
            else if (_checkBox.Name.Contains("_TIM"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalTIMER;
                viewData = this.ViewData_TIMER;
            }
            else if (_checkBox.Name.Contains("_Seri"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalSERIAL;
                viewData = this.ViewData_SERIAL;
            }
            else if (_checkBox.Name.Contains("_Count"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalCOUNTER;
                viewData = this.ViewData_COUNTER;
            }
            else if (_checkBox.Name.Contains("_BAR"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalBARCODE;
                viewData = this.ViewData_BARCODE;
            }
            else if (_checkBox.Name.Contains("_TEXT"))
            {
                itemList = MainWindow.m_CommonData.logOutSettingData.signalBARCODETEXT;
                viewData = this.ViewData_TEXT;
            }

            // viewData must have at least itemList.Length items. Because the collection holds the
            // array's own references, both writes set the same object.
            for (int i=0; i<itemList.Length; i++)
            {
                itemList[i].Selected = b_flg;
                viewData[i].Selected = b_flg;
            }

            // The size is recomputed before the list rebuild; both read the flags just written.
            FileSizeDisplay();
            ListViewItem_Organize();
        }

        /// <summary>
        /// 全て選択を行ったときの処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">RoutedEventArgs</param>
        private void CheckBox_PendingListAll_Checked(object sender, RoutedEventArgs e)
        {
            // Select-all checkbox: marks every item in its category, then records one undo/redo
            // step for the whole batch.
            ListSelect((CheckBox)sender, true);
            MainWindow.undo_redo_setting();
        } // CheckBox_PendingListAll_Checked

        /// <summary>
        /// 全て選択を解除したときの処理
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">RoutedEventArgs</param>
        private void CheckBox_PendingListAll_Unchecked(object sender, RoutedEventArgs e)
        {
            // Clears every item in the category named by the checkbox, then records one undo/redo
            // step.
            ListSelect((CheckBox)sender, false);
            MainWindow.undo_redo_setting();
        } // CheckBox_PendingListAll_Unchecked

        /// <summary>
        /// Handles the remove command on the selected list's context menu: deselects the item in
        /// its category and rebuilds the picked list.
        /// </summary>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            Console.WriteLine("0");
            // 削除MenuItemを押したとき
            var listViewItem = (ListViewItems)((MenuItem)sender).CommandParameter;

            // A missing CommandParameter means there is no bound item, so nothing is removed and
            // nothing is recorded.
            if (listViewItem == null)
            {
                return;
            }

            // nType uses the same numbering as the tab indices in CheckBox_Checked, and nNo must
            // be the item's index within that category. An unknown type changes nothing but still
            // rebuilds the list and notifies undo/redo.
            switch (listViewItem.nType)
            {
                case 0:
                    MainWindow.m_CommonData.logOutSettingData.signalIN[listViewItem.nNo].Selected = false;
                    ViewData_IN[listViewItem.nNo].Selected = false;
                    break;
                case 1:
                    MainWindow.m_CommonData.logOutSettingData.signalOUT[listViewItem.nNo].Selected = false;
                    ViewData_OUT[listViewItem.nNo].Selected = false;
                    break;
                case 2:
                    MainWindow.m_CommonData.logOutSettingData.signalFLAG[listViewItem.nNo].Selected = false;
                    ViewData_FLG[listViewItem.nNo].Selected = false;
                    break;
                case 3:
                    MainWindow.m_CommonData.logOutSettingData.signalMulti[listViewItem.nNo].Selected = false;
                    ViewData_MULTI[listViewItem.nNo].Selected = false;
                    break;
                case 7:
                    MainWindow.m_CommonData.logOutSettingData.signalTIMER[listViewItem.nNo].Selected = false;
                    ViewData_TIMER[listViewItem.nNo].Selected = false;
                    break;
                case 8:
                    MainWindow.m_CommonData.logOutSettingData.signalCOUNTER[listViewItem.nNo].Selected = false;
                    ViewData_COUNTER[listViewItem.nNo].Selected = false;
                    break;
                case 4:
                    MainWindow.m_CommonData.logOutSettingData.signalFREE[listViewItem.nNo].Selected = false;
                    ViewData_FREE[listViewItem.nNo].Selected = false;
                    break;
                case 6:
                    MainWindow.m_CommonData.logOutSettingData.signalETHER[listViewItem.nNo].Selected = false;
                    ViewData_ETHER[listViewItem.nNo].Selected = false;
                    break;
                case 5:
                    MainWindow.m_CommonData.logOutSettingData.signalTP[listViewItem.nNo].Selected = false;
                    ViewData_TP[listViewItem.nNo].Selected = false;
                    break;
                case 10:
                    MainWindow.m_CommonData.logOutSettingData.signalBARCODE[listViewItem.nNo].Selected = false;
                    ViewData_BARCODE[listViewItem.nNo].Selected = false;
                    break;
                case 9:
                    MainWindow.m_CommonData.logOutSettingData.signalSERIAL[listViewItem.nNo].Selected = false;
                    ViewData_SERIAL[listViewItem.nNo].Selected = false;
                    break;
                case 11:
                    MainWindow.m_CommonData.logOutSettingData.signalBARCODETEXT[listViewItem.nNo].Selected = false;
                    ViewData_TEXT[listViewItem.nNo].Selected = false;
                    break;
                case 12:
                    MainWindow.m_CommonData.logOutSettingData.signalFREETEXT[listViewItem.nNo].Selected = false;
                    ViewData_FREETEXT[listViewItem.nNo].Selected = false;
                    break;
            }
            ListViewItem_Organize();
            MainWindow.undo_redo_setting();

        }

        #endregion

        /// <summary>
        /// Estimates a byte size from the selection. Each category's selected count is multiplied
        /// by a fixed per-item weight, and the products are added to a base of 30. The weights are
        /// IN 8, OUT 9, FLAG 11, FREE 10, MULTI 11, TP 9, ETHER 11, TIMER 15, COUNTER 11, SERIAL
        /// 60, BARCODE 58, BARCODETEXT 65 and FREETEXT 21. Example: 3 IN and 1 SERIAL selected give
        /// 30 + 3*8 + 60 = 114.
        /// </summary>
        public double FileSizeDisplay()
        {
            double folderSize = 0.0;
            string displayUnit = "";
            int TotalListSub = 0;
            // TotalList counts one category at a time and is reset to zero before each loop;
            // TotalListSub accumulates the weighted totals.
            int TotalList = 0;
            for (int i = 0; i < CommonData.IN_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalIN[i].Selected == true)//IN
                {
                    TotalList++;
                }
            }
            // The first category assigns rather than adds, which starts the running sum.
            TotalListSub = TotalList * 8;

            TotalList = 0;
            for (int i = 0; i < CommonData.OUT_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalOUT[i].Selected == true)//OUT
                {
                    TotalList++;
                }
            }
            TotalListSub += TotalList * 9;

            TotalList = 0;
            for (int i = 0; i < CommonData.FLAG_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalFLAG[i].Selected == true)//FLAG
                {
                    TotalList++;
                }
            }
            TotalListSub += TotalList * 11;

            TotalList = 0;
            for (int i = 0; i < CommonData.FREE_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalFREE[i].Selected == true)//FREE
                {
                    TotalList++;
                }
            }
            TotalListSub += TotalList * 10;

            TotalList = 0;
            for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalMulti[i].Selected == true)//MULTI
                {
                    TotalList++;
                }
            }
            TotalListSub += TotalList * 11;

            TotalList = 0;
            for (int i = 0; i < CommonData.TP_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalTP[i].Selected == true)//TP
                {
                    TotalList++;
                }
            }
            TotalListSub += TotalList * 9;

            TotalList = 0;
            for (int i = 0; i < CommonData.ETHER_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalETHER[i].Selected == true)//ETHER
                {
                    TotalList++;
                }
            }
            TotalListSub += TotalList * 11;

            TotalList = 0;
            for (int i = 0; i < CommonData.TIMER_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalTIMER[i].Selected == true)//TIMER
                {
                    TotalList++;
                }
            }
            // Timer entries weigh 15 each, so two selected timers add 30.
            TotalListSub += TotalList * 15; 
            
            TotalList = 0;
            for (int i = 0; i < CommonData.COUNTER_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalCOUNTER[i].Selected == true)//COUNT
                {
                    TotalList++;
                }
            }
            TotalListSub += TotalList * 11;

            TotalList = 0;
            for (int i = 0; i < CommonData.SERIAL_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalSERIAL[i].Selected == true)//SERIAL
                {
                    TotalList++;
                }
            }
            // Serial, barcode and text categories carry much larger weights (60, 58, 65) than the
            // single-signal categories, so one serial item counts as much as seven and a half IN
            // items.
            TotalListSub += TotalList * 60;

            TotalList = 0;
            for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalBARCODE[i].Selected == true)//BARCODE
                {
                    TotalList++;
                }
            }
            TotalListSub += TotalList * 58;

            TotalList = 0;
            for (int i = 0; i < CommonData.BARCODETEXT_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalBARCODETEXT[i].Selected == true)//TEXT
                {
                    TotalList++;
                }
            }
            TotalListSub += TotalList * 65;

            TotalList = 0;
            for (int i = 0; i < CommonData.FREETEXT_NUM; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalFREETEXT[i].Selected == true)//FTEXT
                {
                    TotalList++;
                }
            }
            TotalListSub += TotalList * 21;

            // With nothing selected the result is just the base of 30.
            folderSize = 30 + TotalListSub;//基本サイズ30

            // The unit label comes from the resource dictionary, so it follows the current
            // language.
            displayUnit = this.FindResource("Bytes").ToString();

            // The #,0 format gives a whole number with the current culture's group separator, for
            // example 1234 as 1,234 where commas group digits. The same text is also stored in the
            // shared LogByteSize.
            this.txtSize.Text = string.Format("{0:#,0}", folderSize);
            MainWindow.m_CommonData.LogByteSize = this.txtSize.Text;
            this.txtUnit.Text = displayUnit;
            // Returns the unformatted total; the constructor, Reflesh and the selection paths
            // ignore the return value and use only the displayed text.
            return folderSize;
        }

        /// <summary>
        /// Lets the third column fill the list: it gets the list width minus the first two columns
        /// and a fixed margin of 65. For example, 400 - 80 - 100 - 65 = 155. A non-positive result
        /// leaves the width unchanged. The list must use a GridView with at least three columns.
        /// </summary>
        private void lstList_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var dataList = (System.Windows.Controls.ListView)sender;
            GridView gView = dataList.View as GridView;   //カラム幅制御用
            if ((dataList.ActualWidth - gView.Columns[0].ActualWidth - gView.Columns[1].ActualWidth - 65) > 0)
            {
                gView.Columns[2].Width = dataList.ActualWidth - gView.Columns[0].ActualWidth - gView.Columns[1].ActualWidth - 65;
            }
        } // lstList_SizeChanged
        /// <summary>
        /// Two-column variant: the second column gets the list width minus the first column and 65.
        /// For example, 300 - 100 - 65 = 135.
        /// </summary>
        private void lstList_SizeChanged2(object sender, SizeChangedEventArgs e)
        {
            var dataList = (System.Windows.Controls.ListView)sender;
            GridView gView = dataList.View as GridView;   //カラム幅制御用
            if ((dataList.ActualWidth - gView.Columns[0].ActualWidth - 65) > 0)
            {
                gView.Columns[1].Width = dataList.ActualWidth - gView.Columns[0].ActualWidth - 65;
            }
        } // lstList_SizeChanged2

        /// <summary>
        /// Fits the second column of selected_lst to the remaining width, reserving 27 while a
        /// hooked scroll bar is visible and 10 otherwise. For example, a width of 300 with a first
        /// column of 100 gives 190, or 173 with the bar. Runs on every layout pass, and any
        /// exception, such as a missing GridView, goes to the console instead of being thrown.
        /// </summary>
        private void selected_lst_LayoutUpdated(object sender, EventArgs e)
        {
            GridView gView = selected_lst.View as GridView;   //カラム幅制御用

            try
            {
                // The scroll flag is kept up to date by Sb_IsVisibleChanged, and the next layout
                // pass picks up the change.
                if (this.scroll == true)
                {
                    if ((selected_lst.ActualWidth - gView.Columns[0].ActualWidth - 10) > 0)
                    {
                        gView.Columns[1].Width = selected_lst.ActualWidth - gView.Columns[0].ActualWidth - 27;
                    }
                }
                else
                {
                    if ((selected_lst.ActualWidth - gView.Columns[0].ActualWidth - 10) > 0)
                    {
                        gView.Columns[1].Width = selected_lst.ActualWidth - gView.Columns[0].ActualWidth - 10;
                    }
                }
            }
            catch (Exception ex)
            { Console.WriteLine(ex.Message); }
        }
        /// <summary>
        /// Subscribes only scroll bars inside a ScrollViewer that is templated inside a ListView,
        /// so scroll bars of other controls never change the scroll flag.
        /// </summary>
        private void ScrollBar_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollBar sb = (ScrollBar)sender;
            if (sb.TemplatedParent is ScrollViewer && ((ScrollViewer)sb.TemplatedParent).TemplatedParent is System.Windows.Controls.ListView)
            {
                sb.IsVisibleChanged += new DependencyPropertyChangedEventHandler(this.Sb_IsVisibleChanged);
            }
        }
        /// <summary>
        /// Copies the bar's visibility into scroll; the next LayoutUpdated pass of selected_lst
        /// uses it to size the column.
        /// </summary>
        private void Sb_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var sb = (ScrollBar)sender;
            this.scroll = sb.IsVisible;
        }
        /// <summary>
        /// Subscribes Sv_ScrollChanged only for scroll viewers templated inside a ListView.
        /// </summary>
        private void ScrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollViewer sv = (ScrollViewer)sender;
            if (sv.TemplatedParent is System.Windows.Controls.ListView)
            {
                sv.ScrollChanged += new System.Windows.Controls.ScrollChangedEventHandler(this.Sv_ScrollChanged);
            }
        }
        private void Sv_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            var sv = (ScrollViewer)sender;
        }

        /// <summary>
        /// Rebuilds ViewDataAll from the Selected flags in the shared arrays in a fixed category
        /// order: IN, OUT, FLAG, MULTI, FREE, TP, ETHER, TIMER, COUNTER, SERIAL, BARCODE,
        /// BARCODETEXT, FREETEXT. Within each category, items follow their index.
        /// </summary>
        private void ListViewItem_Organize()
        {
            // Clearing first keeps an item from appearing twice across repeated calls; the bound
            // list follows through the collection's change notifications.
            ViewDataAll.Clear();

            //IN
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalIN.Length; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalIN[i].Selected == true)
                {
                    // Takes the item at the same index from the per-category collection, relying
                    // on the index alignment set up in the constructor.
                    ViewDataAll.Add(ViewData_IN[i]);
                }
            }

            //OUT
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalOUT.Length; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalOUT[i].Selected == true)
                {
                    ViewDataAll.Add(ViewData_OUT[i]);
                }
            }

            //FLAG
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalFLAG.Length; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalFLAG[i].Selected == true)
                {
                    ViewDataAll.Add(ViewData_FLG[i]);
                }
            }

            //MULTI
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalMulti.Length; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalMulti[i].Selected == true)
                {
                    ViewDataAll.Add(ViewData_MULTI[i]);
                }
            }

            //FREE
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalFREE.Length; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalFREE[i].Selected == true)
                {
                    ViewDataAll.Add(ViewData_FREE[i]);
                }
            }

            //TP
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalTP.Length; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalTP[i].Selected == true)
                {
                    ViewDataAll.Add(ViewData_TP[i]);
                }
            }

            //ETHER
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalETHER.Length; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalETHER[i].Selected == true)
                {
                    ViewDataAll.Add(ViewData_ETHER[i]);
                }
            }

            //TIMER
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalTIMER.Length; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalTIMER[i].Selected == true)
                {
                    ViewDataAll.Add(ViewData_TIMER[i]);
                }
            }

            //COUNTER
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalCOUNTER.Length; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalCOUNTER[i].Selected == true)
                {
                    ViewDataAll.Add(ViewData_COUNTER[i]);
                }
            }

            //SERIAL
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalSERIAL.Length; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalSERIAL[i].Selected == true)
                {
                    ViewDataAll.Add(ViewData_SERIAL[i]);
                }
            }

            //BARCODE
            for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
            {
                // This category is bounded by BARCODE_SET_NUM instead of the array length,
                // matching the constructor's loop for barcodes.
                if (MainWindow.m_CommonData.logOutSettingData.signalBARCODE[i].Selected == true)
                {
                    ViewDataAll.Add(ViewData_BARCODE[i]);
                }
            }

            //BARCODE TEXT
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalBARCODETEXT.Length; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalBARCODETEXT[i].Selected == true)
                {
                    ViewDataAll.Add(ViewData_TEXT[i]);
                }
            }

            //FREE TEXT
            for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalFREETEXT.Length; i++)
            {
                if (MainWindow.m_CommonData.logOutSettingData.signalFREETEXT[i].Selected == true)
                {
                    ViewDataAll.Add(ViewData_FREETEXT[i]);
                }
            }
        }

        /// <summary>
        /// On hover, binds the first child Grid's height to Log_tab_pnl3_height_t on the shared
        /// common data and switches its background colour. MouseLeave binds Log_tab_pnl3_height_f
        /// and sets the other colour.
        /// </summary>
        private void Panel2_MouseEnter(object sender, MouseEventArgs e)
        {
            // The sender must be a Grid whose first child is also a Grid, or the casts throw.
            var target = (System.Windows.Controls.Grid)((System.Windows.Controls.Grid)sender).Children[0];

            target.DataContext = MainWindow.m_CommonData;
            var heightBinding = new Binding();
            heightBinding.Path = new PropertyPath("Log_tab_pnl3_height_t");
            // Border.HeightProperty is the inherited FrameworkElement.HeightProperty, so it
            // applies to this Grid; each handler's new binding replaces the one set by the other
            // handler.
            target.SetBinding(System.Windows.Controls.Border.HeightProperty, heightBinding);
            target.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0x44, 0x72, 0xC4));
        }
        /// <summary>
        /// DataContext is set here too, so the height binding resolves even if leave is the first
        /// event this panel sees.
        /// </summary>
        private void Panel2_MouseLeave(object sender, MouseEventArgs e)
        {
            var target = (System.Windows.Controls.Grid)((System.Windows.Controls.Grid)sender).Children[0];
            target.DataContext = MainWindow.m_CommonData;
            var heightBinding = new Binding();
            heightBinding.Path = new PropertyPath("Log_tab_pnl3_height_f");
            target.SetBinding(Border.HeightProperty, heightBinding);
            target.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xA6, 0xA6, 0xA6));
        }


        /// <summary>
        /// Exposes the preview window; Support_MouseLeftButtonDown replaces it with a new instance
        /// before each display.
        /// </summary>
        public Help_LOG_Save LogSave
        {
            get
            {
                return _LogSave;
            }
            set
            {
                _LogSave = value;
            }
        }

        /// <summary>
        /// Builds and shows a sample log preview from the current selection. It has a RUN row
        /// numbered 1, a data row numbered 2 with a cell per selected signal, and a STOP row
        /// numbered 3, each with a timestamp.
        /// </summary>
        private void Support_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            LogSave = new Help_LOG_Save();
            // Fresh collections for the RUN row, the STOP row and the data row, so nothing from an
            // earlier preview is carried over.
            LogSave.LOG_Save_ViewModel.CellsRUN = new ObservableCollection<Help_LOG_Save.CellData>();
            LogSave.LOG_Save_ViewModel.CellsSTOP = new ObservableCollection<Help_LOG_Save.CellData>();
            LogSave.LOG_Save_ViewModel.Cells = new ObservableCollection<Help_LOG_Save.CellData>();

            // Timestamps are derived from now. The data row is now plus 10h22m8s, and the STOP row
            // is that plus 54h78m27s, where 78 minutes roll over as 1h18m. Starting at 09:00:00
            // gives 19:22:08 the same day, then 02:40:35 three days after the start.
            DateTime t = DateTime.Now;

            {
                Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                td.Txt = "1";
                LogSave.LOG_Save_ViewModel.CellsRUN.Add(td);
                td = new Help_LOG_Save.CellData();
                // In a custom format string, / is replaced by the culture's date separator; the
                // separator and space after dd are kept as written.
                td.Txt = t.ToString("yyyy/MM/dd/ HH:mm:ss");
                LogSave.LOG_Save_ViewModel.CellsRUN.Add(td);
                td = new Help_LOG_Save.CellData();
                td.Txt = "RUN";
                LogSave.LOG_Save_ViewModel.CellsRUN.Add(td);
            }
            // Fixed offsets, not read from any setting; they only move the data row's timestamp
            // past the RUN row's.
            t = t.AddHours(10);
            t = t.AddMinutes(22);
            t = t.AddSeconds(8);
            {
                Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                td.Txt = "2";
                // The data row starts with its number and timestamp, and the signal cells below
                // are appended to the same collection.
                LogSave.LOG_Save_ViewModel.Cells.Add(td);
                td = new Help_LOG_Save.CellData();
                td.Txt = t.ToString("yyyy/MM/dd/ HH:mm:ss");
                LogSave.LOG_Save_ViewModel.Cells.Add(td);
            }
            {
                // Cells follow the same category order as ListViewItem_Organize. Each is named by
                // a prefix and a 1-based index with a fixed sample value. The MULTI, FREE, timer,
                // counter and serial prefixes come from Common, and the rest are literals.
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalIN.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalIN[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        td.Txt = "IN" + (i + 1).ToString() + "=ON";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalOUT.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalOUT[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        td.Txt = "OUT" + (i + 1).ToString() + "=ON";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalFLAG.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalFLAG[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        td.Txt = "FLG" + (i + 1).ToString() + "=ON";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalMulti.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalMulti[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        td.Txt = Common.Multi_Abb + (i + 1).ToString() + "=ON";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalFREE.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalFREE[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        td.Txt = Common.Free_Abb + (i + 1).ToString() + "=ON";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalTP.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalTP[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        td.Txt = "TP" + (i + 1).ToString() + "=ON";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalETHER.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalETHER[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        td.Txt = "Ether" + (i + 1).ToString() + "=ON";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalTIMER.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalTIMER[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        // Timer, counter and serial cells show fixed sample numbers, not live
                        // values.
                        td.Txt = Common.Tima_Abb + (i + 1).ToString() + "=10000.11111";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalCOUNTER.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalCOUNTER[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        td.Txt = Common.Counta_Abb + (i + 1).ToString() + "=20000";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalSERIAL.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalSERIAL[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        td.Txt = Common.Serial_Abb + (i + 1).ToString() + "=30000.33333";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalBARCODE.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalBARCODE[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        td.Txt = "Barcode" + (i + 1).ToString() + "=ABCDEFG……";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalBARCODETEXT.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalBARCODETEXT[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        td.Txt = "Text" + (i + 1).ToString() + "=XYZ……";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
                for (int i = 0; i < MainWindow.m_CommonData.logOutSettingData.signalFREETEXT.Length; i++)
                {
                    if (MainWindow.m_CommonData.logOutSettingData.signalFREETEXT[i].Selected == true)
                    {
                        Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                        // Every selected free text adds the same text with no index, so several
                        // selections show as identical cells.
                        td.Txt = "FreeText=ABCDEFG……";
                        LogSave.LOG_Save_ViewModel.Cells.Add(td);
                    }
                }
            }
            // A second fixed offset places the STOP row after the data row.
            t = t.AddHours(54);
            t = t.AddMinutes(78);
            t = t.AddSeconds(27);
            {
                Help_LOG_Save.CellData td = new Help_LOG_Save.CellData();
                td.Txt = "3";
                LogSave.LOG_Save_ViewModel.CellsSTOP.Add(td);
                td = new Help_LOG_Save.CellData();
                td.Txt = t.ToString("yyyy/MM/dd/ HH:mm:ss");
                LogSave.LOG_Save_ViewModel.CellsSTOP.Add(td);
                td = new Help_LOG_Save.CellData();
                td.Txt = "STOP";
                LogSave.LOG_Save_ViewModel.CellsSTOP.Add(td);
            }

            // Height follows the content. The window is owned by the main window, centred on it
            // and shown modelessly, so this handler returns at once.
            LogSave.SizeToContent = SizeToContent.Height;
            LogSave.Owner = MainWindow.m_CommonData.main;
            LogSave.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            LogSave.Show();
        }
    }
}
