/*
 * Shows a modal picker where the user chooses one signal or event for a program item and can edit
 * the memo attached to each signal. The constructor deep-copies the item being edited into
 * _NewselItem and fills every CustomSelectlist from the shared m_CommonData signal arrays. When a
 * counterpart program is passed, the constructor narrows the window to one tab or to a single
 * list. SeleChanged receives a list number and a row from the lists and rewrites the working copy,
 * then enables or disables the ON/OFF panel; the radio handler stores 1 or 2 in nData. OK leaves
 * the copy in NewselItem for the caller, Cancel sets it to null, and the row order built in the
 * constructor must stay in step with the row checks in SeleChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Ink;
using System.Collections.ObjectModel;
using static WelvaVia.MainWindow;
using static WelvaVia.Common;
using WelvaVia.UserControls;

namespace WelvaVia
{
    public partial class SelItemWindow_All : Window
    {
        #region 所属判定

        //ウィンドウハンドルｉｄ
        private const int GWL_STYLE = -16;
        /// <summary>
        /// WS_SYSMENU is the Win32 window-style bit for the title-bar system menu. The close button
        /// belongs to that menu, so clearing the bit removes both. GWL_STYLE selects the style word
        /// that GetWindowLong and SetWindowLong read and write.
        /// </summary>
        private const int WS_SYSMENU = 0x80000;
        /// <summary>
        /// These are the 32-bit GetWindowLong and SetWindowLong entry points of user32. The style
        /// word fits in an int, so reading it, masking one bit and writing it back keeps every
        /// other style bit unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// システムメニュー（「ｘ」ボタン）を使用不可にします
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The base call comes first so that the HwndSource exists. A window handle is only
            // available from SourceInitialized onward, which is why the style change is made in
            // this override and not in the constructor.
            base.OnSourceInitialized(e);
            //ウィンドウのハンドルを取得し、
            //Windowスタイルを変更する
            IntPtr hWnd = new WindowInteropHelper(this).Handle;
            // This is a read-modify-write. The current style is fetched so that only WS_SYSMENU is
            // cleared; writing a fresh value instead would also drop the caption, border and other
            // style bits the window already has.
            int windowStyle = GetWindowLong(hWnd, GWL_STYLE);
            //「ｘ」ボタンを使用不可にする
            windowStyle &= ~WS_SYSMENU;
            //「ｘ」を使用不可にする
            SetWindowLong(hWnd, GWL_STYLE, windowStyle);
        }
        #endregion

        // 新ワーク間シグナル対象変数定義 20231110
        private SelectedItem _NewselItem;
        /// <summary>
        /// Result read by the caller after the window closes: the edited deep copy after OK, or
        /// null after Cancel. The getter and setter act directly on _NewselItem, so the working
        /// copy and the result are the same object for the whole life of the window.
        /// </summary>
        public SelectedItem NewselItem
        {
            get { return _NewselItem; }
            set { _NewselItem = value; }
        }

        private SelectedItem _selItem = new SelectedItem();
        /// <summary>
        /// Becomes true only at the very end of the constructor's branch without a counterpart
        /// program. Until then, and for the whole life of a window opened with a counterpart, tab
        /// changes are not written to Common.m_nTab_Selection.
        /// </summary>
        private bool m_ConstFlg = false;
        /// <summary>
        /// Values match tab positions in tabAll, with IO as the first tab and Function as the
        /// second. The constructor assigns (int)IO to tabAll.SelectedIndex to open the IO tab. Num
        /// is the count of values.
        /// </summary>
        public enum tabSelection
        {
            IO = 0,
            Function = 1,
            Num,
        }

        /// <summary>
        /// List numbers passed to SeleChanged and SelectedReset, one per CustomSelectlist, with Num
        /// as the count. Each branch of SeleChanged and each test in SelectedReset compares against
        /// these values, so renumbering changes which list a caller's number selects.
        /// </summary>
        public enum lstCountOn
        {
            Run = 0,
            In = 1,
            Out = 2,
            Flg = 3,
            TP = 4,
            Ether = 5,
            MultiSel = 6,
            Free = 7,
            Timer = 8,
            Counter = 9,
            Serial = 10,
            SerialError = 11,
            Jikoku = 12,
            TPJikoku = 13,
            Barcode = 14,
            Border = 15,
            Time = 16,
            Next = 17,
            Log = 18,
            Num
        }

        /// <summary>
        /// Index scheme used by IconVisible for the favourite flags. It equals lstCountOn without
        /// SerialError and TPJikoku, so the two diverge from 11 upward. Jikoku is 11 here but 12 in
        /// lstCountOn, and Barcode is 12 here but 14 there. Mixing the two enums therefore picks
        /// the wrong list.
        /// </summary>
        public enum lstNumOn
        {
            Run = 0,
            In = 1,
            Out = 2,
            Flg = 3,
            TP = 4,
            Ether = 5,
            MultiSel = 6,
            Free = 7,
            Timer = 8,
            Counter = 9,
            Serial = 10,
            Jikoku = 11,
            Barcode = 12,
            Border = 13,
            Time = 14,
            Next = 15,
            Log = 16,
            Num
        }

        /// <summary>
        /// コンストラクタ20230718
        /// </summary>
        /// <param name="_dispType"></param>
        /// <param name="_programData"></param>
        /// <param name="_programData_versus"></param>
        public SelItemWindow_All(SelItemWindow.DispType _dispType, ProgramData _programData, ProgramData _programData_versus, Window box)
        {
            // Must run first, because every lstList_ control, tab, radio button and panel used
            // below is created by it and is null before it runs.
            InitializeComponent();

            // Takes over the owner window's resource dictionary so that the FindResource lookups
            // below (RUN, INIT, the error, barcode and time texts) resolve from the same strings
            // the owner uses. It has to come before the first FindResource call, which throws when
            // a key cannot be found.
            this.Resources = Window.GetWindow(box).Resources;

            SelectedItem selItem;
            // Any dispType other than OnSelItem1 edits the program's second item. OnSelItem2 is
            // also the value that greys out many lists below.
            if (_dispType == SelItemWindow.DispType.OnSelItem1)
                selItem = _programData.selItemOnItem1;
            else
                selItem = _programData.selItemOnItem2;
            // The window works only on this deep copy. SeleChanged and the ON/OFF radios never
            // change the ProgramData item itself; the caller decides what to do with NewselItem
            // after the window closes.
            _NewselItem = CopyHelper.DeepCopy<SelectedItem>(selItem);

            //RUN
            ObservableCollection<SelItemWindow2.bindClass> itemObservable = new ObservableCollection<SelItemWindow2.bindClass>();
            // RUN list rows in fixed order: 0 is "-", 1 is RUN and 2 is INIT. SeleChanged compares
            // the row against ListBoxNumRun.Hold, Run and Init, so this order must stay in step
            // with that enum. OnlyName rows show a label with no number or memo.
            SelItemWindow2.bindClass binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = "-";
            binditem.OnlyName = true;
            itemObservable.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("RUN").ToString();
            binditem.OnlyName = true;
            itemObservable.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("INIT").ToString();
            binditem.OnlyName = true;
            itemObservable.Add(binditem);
            lstList_RUN.SelListItems = itemObservable;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_IN = new ObservableCollection<SelItemWindow2.bindClass>();
            // Adds one row per IN signal. No is the zero-based array index, and SeleChanged
            // receives that position back and stores it as nID. No_Disp is one-based for display,
            // so index 0 shows "1:". Name and memo are read from m_CommonData at build time, so a
            // later memo edit must update the row too, as PicPencil_MouseDown does.
            for (int IN1 = 0; IN1 < CommonData.IN_NUM; IN1++)
            {
                SelItemWindow2.bindClass binditem_IN = new SelItemWindow2.bindClass();
                binditem_IN.No = IN1;
                binditem_IN.No_Disp = (IN1 + 1) + ":";
                binditem_IN.LabelMemo = m_CommonData.signalIN[IN1].strMemo;
                binditem_IN.LabelText = m_CommonData.signalIN[IN1].strName;
                itemObservable_IN.Add(binditem_IN);
            }
            lstList_IN.SelListItems = itemObservable_IN;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_OUT = new ObservableCollection<SelItemWindow2.bindClass>();
            // The OUT, FLAG, TP, Ether and multi-select lists below follow the same pattern, each
            // sized by its own CommonData count and reading its own signal array. A count larger
            // than the matching array would throw IndexOutOfRangeException here.
            for (int OUT1 = 0; OUT1 < CommonData.OUT_NUM; OUT1++)
            {
                SelItemWindow2.bindClass binditem_OUT = new SelItemWindow2.bindClass();
                binditem_OUT.No = OUT1;
                binditem_OUT.No_Disp = (OUT1 + 1) + ":";
                binditem_OUT.LabelMemo = m_CommonData.signalOUT[OUT1].strMemo;
                binditem_OUT.LabelText = m_CommonData.signalOUT[OUT1].strName;
                itemObservable_OUT.Add(binditem_OUT);
            }
            lstList_OUT.SelListItems = itemObservable_OUT;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_FLAG = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int FLAG = 0; FLAG < CommonData.FLAG_NUM; FLAG++)
            {
                SelItemWindow2.bindClass binditem_FLAG = new SelItemWindow2.bindClass();
                binditem_FLAG.No = FLAG;
                binditem_FLAG.No_Disp = (FLAG + 1) + ":";
                binditem_FLAG.LabelMemo = m_CommonData.signalFLAG[FLAG].strMemo;
                binditem_FLAG.LabelText = m_CommonData.signalFLAG[FLAG].strName;
                itemObservable_FLAG.Add(binditem_FLAG);
            }
            lstList_FLAG.SelListItems = itemObservable_FLAG;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_TP = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int TP = 0; TP < CommonData.TP_NUM; TP++)
            {
                SelItemWindow2.bindClass binditem_TP = new SelItemWindow2.bindClass();
                binditem_TP.No = TP;
                binditem_TP.No_Disp = (TP + 1) + ":";
                binditem_TP.LabelMemo = m_CommonData.signalTP[TP].strMemo;
                binditem_TP.LabelText = m_CommonData.signalTP[TP].strName;
                itemObservable_TP.Add(binditem_TP);
            }
            lstList_TP.SelListItems = itemObservable_TP;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_ETHER = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int ETHER = 0; ETHER < CommonData.ETHER_NUM; ETHER++)
            {
                SelItemWindow2.bindClass binditem_ETHER = new SelItemWindow2.bindClass();
                binditem_ETHER.No = ETHER;
                binditem_ETHER.No_Disp = (ETHER + 1) + ":";
                binditem_ETHER.LabelMemo = m_CommonData.signalETHER[ETHER].strMemo;
                binditem_ETHER.LabelText = m_CommonData.signalETHER[ETHER].strName;
                itemObservable_ETHER.Add(binditem_ETHER);
            }
            lstList_Ether.SelListItems = itemObservable_ETHER;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_MULTI = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int MULTI = 0; MULTI < CommonData.MULTI_BIT_NUM; MULTI++)
            {
                SelItemWindow2.bindClass binditem_MULTI = new SelItemWindow2.bindClass();
                binditem_MULTI.No = MULTI;
                binditem_MULTI.No_Disp = (MULTI + 1) + ":";
                binditem_MULTI.LabelMemo = m_CommonData.signalMulti[MULTI].strMemo;
                binditem_MULTI.LabelText = m_CommonData.signalMulti[MULTI].strName;
                itemObservable_MULTI.Add(binditem_MULTI);
            }
            lstList_MULTI.SelListItems = itemObservable_MULTI;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_FREE = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int FREE = 0; FREE < CommonData.FREE_NUM; FREE++)
            {
                SelItemWindow2.bindClass binditem_FREE = new SelItemWindow2.bindClass();
                // When editing the second item, the free-input, timer, counter, serial,
                // serial-error, clock, TP-clock, barcode and log lists are disabled both row by
                // row and as a whole control. RUN, IN, OUT, FLAG, TP, Ether, multi-select, time
                // and next lists stay selectable for either item.
                if (_dispType == SelItemWindow.DispType.OnSelItem2)
                    binditem_FREE.ItemEnabled = false;
                binditem_FREE.No = FREE;
                binditem_FREE.No_Disp = (FREE + 1) + ":";
                binditem_FREE.LabelMemo = m_CommonData.signalFREE[FREE].strMemo;
                binditem_FREE.LabelText = m_CommonData.signalFREE[FREE].strName;
                itemObservable_FREE.Add(binditem_FREE);
            }
            lstList_FREE.SelListItems = itemObservable_FREE;
            // Disabling the whole control as well as each row keeps the list from taking a
            // selection even if a row's ItemEnabled flag were set again later.
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                lstList_FREE.IsEnabled = false;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_TIMER = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int TIMER = 0; TIMER < CommonData.TIMER_NUM; TIMER++)
            {
                SelItemWindow2.bindClass binditem_TIMER = new SelItemWindow2.bindClass();
                if (_dispType == SelItemWindow.DispType.OnSelItem2)
                    binditem_TIMER.ItemEnabled = false;
                binditem_TIMER.No = TIMER;
                binditem_TIMER.No_Disp = (TIMER + 1) + ":";
                binditem_TIMER.LabelMemo = m_CommonData.signalTIMER[TIMER].strMemo;
                binditem_TIMER.LabelText = m_CommonData.signalTIMER[TIMER].strName;
                itemObservable_TIMER.Add(binditem_TIMER);
            }
            lstList_TIMER.SelListItems = itemObservable_TIMER;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                lstList_TIMER.IsEnabled = false;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_COUNTER = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int COUNTER = 0; COUNTER < CommonData.COUNTER_NUM; COUNTER++)
            {
                SelItemWindow2.bindClass binditem_COUNTER = new SelItemWindow2.bindClass();
                if (_dispType == SelItemWindow.DispType.OnSelItem2)
                    binditem_COUNTER.ItemEnabled = false;
                binditem_COUNTER.No = COUNTER;
                binditem_COUNTER.No_Disp = (COUNTER + 1) + ":";
                binditem_COUNTER.LabelMemo = m_CommonData.signalCOUNTER[COUNTER].strMemo;
                binditem_COUNTER.LabelText = m_CommonData.signalCOUNTER[COUNTER].strName;
                itemObservable_COUNTER.Add(binditem_COUNTER);
            }
            lstList_COUNTER.SelListItems = itemObservable_COUNTER;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                lstList_COUNTER.IsEnabled = false;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_SERIAL = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int SERIAL = 0; SERIAL < CommonData.SERIAL_NUM; SERIAL++)
            {
                SelItemWindow2.bindClass binditem_SERIAL = new SelItemWindow2.bindClass();
                if (_dispType == SelItemWindow.DispType.OnSelItem2)
                    binditem_SERIAL.ItemEnabled = false;
                binditem_SERIAL.No = SERIAL;
                binditem_SERIAL.No_Disp = (SERIAL + 1) + ":";
                binditem_SERIAL.LabelMemo = m_CommonData.signalSERIAL[SERIAL].strMemo;
                binditem_SERIAL.LabelText = m_CommonData.signalSERIAL[SERIAL].strName;
                itemObservable_SERIAL.Add(binditem_SERIAL);
            }
            lstList_SERIAL.SelListItems = itemObservable_SERIAL;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                lstList_SERIAL.IsEnabled = false;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_SERIALERROR = new ObservableCollection<SelItemWindow2.bindClass>();
            binditem = new SelItemWindow2.bindClass();
            // Rows 0 to 3 of this list correspond to SeleChanged's serial-error rows 0 to 3, which
            // store Error, errTimeout, errMecha and errReceive. SeleChanged builds the stored name
            // from its own resource keys, so the label shown here and the name saved can come from
            // different resource entries.
            binditem.LabelText = this.FindResource("CutErr").ToString();
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_SERIALERROR.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("TimeoutErr").ToString();
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_SERIALERROR.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("MechaErr").ToString();
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_SERIALERROR.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("シリアル受信").ToString();
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_SERIALERROR.Add(binditem);
            lstList_SERIALERROR.SelListItems = itemObservable_SERIALERROR;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                lstList_SERIALERROR.IsEnabled = false;


            ObservableCollection<SelItemWindow2.bindClass> itemObservable_JIKOKU = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int JIKOKU = 0; JIKOKU < CommonData.JIKOKU_NUM; JIKOKU++)
            {
                SelItemWindow2.bindClass binditem_JIKOKU = new SelItemWindow2.bindClass();
                if (_dispType == SelItemWindow.DispType.OnSelItem2)
                    binditem_JIKOKU.ItemEnabled = false;
                binditem_JIKOKU.No = JIKOKU;
                binditem_JIKOKU.No_Disp = (JIKOKU + 1) + ":";
                binditem_JIKOKU.LabelMemo = m_CommonData.signalJIKOKU[JIKOKU].strMemo;
                binditem_JIKOKU.LabelText = m_CommonData.signalJIKOKU[JIKOKU].strName;
                itemObservable_JIKOKU.Add(binditem_JIKOKU);
            }
            lstList_JIKOKU.SelListItems = itemObservable_JIKOKU;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                lstList_JIKOKU.IsEnabled = false;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_TPJIKOKU = new ObservableCollection<SelItemWindow2.bindClass>();
            for (int TPJIKOKU = 0; TPJIKOKU < CommonData.TPJIKOKU_NUM; TPJIKOKU++)
            {
                SelItemWindow2.bindClass binditem_TPJIKOKU = new SelItemWindow2.bindClass();
                if (_dispType == SelItemWindow.DispType.OnSelItem2)
                    binditem_TPJIKOKU.ItemEnabled = false;
                binditem_TPJIKOKU.No = TPJIKOKU;
                binditem_TPJIKOKU.No_Disp = (TPJIKOKU + 1) + ":";
                binditem_TPJIKOKU.LabelMemo = m_CommonData.signalTPJIKOKU[TPJIKOKU].strMemo;
                binditem_TPJIKOKU.LabelText = m_CommonData.signalTPJIKOKU[TPJIKOKU].strName;
                itemObservable_TPJIKOKU.Add(binditem_TPJIKOKU);
            }
            lstList_TPJIKOKU.SelListItems = itemObservable_TPJIKOKU;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                lstList_TPJIKOKU.IsEnabled = false;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_BARCODE = new ObservableCollection<SelItemWindow2.bindClass>();
            binditem = new SelItemWindow2.bindClass();
            // Barcode row order, relied on by SeleChanged and by the counterpart switch below: 0
            // and 1 are the two barcode signals, 2 is scan, 3 and 4 are the two barcode-clear
            // signals, 5 is text clear, 6 is registration clear and 7 is the cut-out failure. No
            // is 1 and 2 on the first two rows, but SeleChanged stores nID 0 and 1 taken from the
            // row position rather than from No.
            binditem.LabelText = MainWindow.m_CommonData.signalBarcode[0].strName;
            binditem.OnlyName = true;
            binditem.No = 1;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_BARCODE.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = MainWindow.m_CommonData.signalBarcode[1].strName;
            binditem.OnlyName = true;
            binditem.No = 2;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_BARCODE.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.OnlyName = true;
            binditem.LabelText = this.FindResource("BarScan").ToString();
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_BARCODE.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = MainWindow.m_CommonData.signalBarcodeClear[0].strName;
            binditem.OnlyName = true;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_BARCODE.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = MainWindow.m_CommonData.signalBarcodeClear[1].strName;
            binditem.OnlyName = true;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_BARCODE.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("バーコードテキストクリア").ToString();
            binditem.OnlyName = true;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_BARCODE.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("バーコード登録クリア").ToString();
            binditem.OnlyName = true;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_BARCODE.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("バーコード切り出し失敗").ToString();
            binditem.OnlyName = true;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_BARCODE.Add(binditem);
            lstList_BARCODE.SelListItems = itemObservable_BARCODE;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                lstList_BARCODE.IsEnabled = false;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_TIME = new ObservableCollection<SelItemWindow2.bindClass>();
            // Time rows 0 to 2 map in SeleChanged to BorderTimeReceive, BorderTimeData and
            // BorderTimeData2.
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("時間").ToString();
            binditem.OnlyName = true;
            itemObservable_TIME.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("T1").ToString();
            binditem.OnlyName = true;
            itemObservable_TIME.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("T2").ToString();
            binditem.OnlyName = true;
            itemObservable_TIME.Add(binditem);
            lstList_TIME.SelListItems = itemObservable_TIME;

            // [ポーリングOFFタイミング]
            ObservableCollection<SelItemWindow2.bindClass> itemObservable_NEXT = new ObservableCollection<SelItemWindow2.bindClass>();
            // Rows 0 and 1 map in SeleChanged to PollingNextBarcode and PollingNextData.
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("次のﾊﾞｰｺｰﾄﾞ").ToString();
            binditem.OnlyName = true;
            itemObservable_NEXT.Add(binditem);
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("次のシリアル").ToString();
            binditem.OnlyName = true;
            itemObservable_NEXT.Add(binditem);
            lstList_NEXT.SelListItems = itemObservable_NEXT;

            ObservableCollection<SelItemWindow2.bindClass> itemObservable_LOG = new ObservableCollection<SelItemWindow2.bindClass>();
            // A single row; SeleChanged's Log branch acts only on row 0 and stores ErrLog.
            binditem = new SelItemWindow2.bindClass();
            binditem.LabelText = this.FindResource("ログエラー").ToString();
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                binditem.ItemEnabled = false;
            itemObservable_LOG.Add(binditem);
            lstList_LOG.SelListItems = itemObservable_LOG;
            if (_dispType == SelItemWindow.DispType.OnSelItem2)
                lstList_LOG.IsEnabled = false;


            // With a counterpart program, the type of its first item decides what this window
            // offers. Input-side types keep only the IO tab. The other listed types hide the IO
            // tab and cut the Function tab down to one list. This branch skips IconVisible and
            // leaves m_ConstFlg false.
            if (_programData_versus != null)
            {
                switch (_programData_versus.selItemOnItem1.nType)
                {
                    // Input-side counterpart types hide the Function tab and make IO the current
                    // tab, so every IO list remains available.
                    case 1:     //入力側=INポート
                    case 2:     //入力側=OUTポート
                    case 3:     //入力側=フラグ
                    case 6:     //入力側=複数選択
                    case 7:     //入力側=自由入力
                    case 8:     //入力側=ETHER
                    case 9:     //入力側=TPポート
                        Other_tab.Visibility = Visibility.Collapsed;
                        tabAll.SelectedIndex = (int)tabSelection.IO;
                        break;
                    // Each action-side type maps to the one list whose entries can pair with it.
                    // List_Equalizer only registers the hiding work, which runs after Loaded.
                    case 4:     //アクション側=複数選択出力
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_MULTI);
                        break;
                    case 12:     //アクション側=自由入力
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_FREE);
                        break;
                    case 10:    //アクション側=タイマ
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_TIMER);
                        break;
                    case 11:    //アクション側=カウンタ
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_COUNTER);
                        break;
                    case 13:    //アクション側=シリアル
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_SERIAL);
                        break;
                    case 18:    //アクション側=エラー発生
                    case 19:    //アクション側=エラー解除
                    case 20:    //アクション側=機器アラーム
                    case 31:    //アクション側=シリアルエラー発生
                    case 34:    //アクション側=シリアル切り出し失敗　追加20230426
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_SERIALERROR);
                        break;
                    case 15:    //アクション側=バーコード保存
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_BARCODE);
                        // For a barcode-save counterpart, rows 2 to 7 are greyed out and only the
                        // two barcode signals stay selectable. The indices refer to the fixed row
                        // order built above, so inserting a row there shifts them.
                        itemObservable_BARCODE[2].ItemEnabled = false;
                        itemObservable_BARCODE[3].ItemEnabled = false;
                        itemObservable_BARCODE[4].ItemEnabled = false;
                        itemObservable_BARCODE[5].ItemEnabled = false;
                        itemObservable_BARCODE[6].ItemEnabled = false;
                        itemObservable_BARCODE[7].ItemEnabled = false;
                        break;
                    case 32:    //アクション側=DataLog書き込みエラー解除
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_LOG);
                        break;
                    case 21:    //アクション側=ﾊﾞｰｺｰﾄﾞｽｷｬﾝ
                    case 28:    //アクション側=バーコードクリアデータ①
                    case 29:    //アクション側=バーコードテキストクリア
                    case 30:    //アクション側=バーコード登録クリア
                    case 33:    //アクション側=ﾊﾞｰｺｰﾄﾞ切り出し失敗
                    case 35:    //アクション側=バーコードクリアデータ②
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_BARCODE);
                        // For scan, clear, text-clear, registration-clear and cut-out-failure
                        // counterparts, the two barcode-signal rows are disabled and rows 2 to 7
                        // stay available.
                        itemObservable_BARCODE[0].ItemEnabled = false;
                        itemObservable_BARCODE[1].ItemEnabled = false;
                        break;
                    case 14:    //アクション側=時計
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_JIKOKU);
                        break;
                    case 22:    //アクション側=TP時計
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_TPJIKOKU);
                        break;
                    case 26:    //入力側=次のﾊﾞｰｺｰﾄﾞ(検査開始①)                画面追加20230531=====
                    case 27:    //入力側=次のシリアル(今回の②)追加20230606 Add
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_NEXT);// ポーリングOFFタイミング選択                画面追加20230531=====
                        break;
                    case 23:    //入力側=時間
                    case 24:    //入力側=T1
                    case 25:    //入力側=T2
                        IO_tab.Visibility = Visibility.Collapsed;
                        List_Equalizer(lstList_TIME);
                        break;
                    // Types 5, 16 and 17, and any type not listed here, change nothing. Both tabs
                    // stay visible with all their lists.
                    case 5:
                    case 16:
                    case 17:
                        break;
                }
            }
            else
            {
                // Without a counterpart, the window shows the copy's ON/OFF state, opens on the IO
                // tab and marks favourites. m_ConstFlg is raised last, so a tab-change event
                // raised by setting SelectedIndex here is not recorded in Common.m_nTab_Selection.
                SelectedIndexDisplay();
                SelectionDisplay();
                tabAll.SelectedIndex = (int)tabSelection.IO;

                IconVisible();
                m_ConstFlg = true;
            }

        }

        /// <summary>
        /// 入力側の揃え合わせ
        /// </summary>
        /// <param name="list"></param>
        private void List_Equalizer(CustomSelectlist list)
        {
            // The work runs in a Loaded handler because, in the constructor, templates are not
            // applied yet and the visual tree holds nothing to search. Each call attaches one more
            // handler; each constructor path calls this at most once.
            List<CustomSelectlist> list_All = new List<CustomSelectlist>();

            this.Loaded += (sender, e) =>
            {
                Func<DependencyObject, IEnumerable<CustomSelectlist>> traverse = null;
                // Depth-first walk of the visual tree. A CustomSelectlist is returned without
                // looking inside it; any other element yields the combined results of all its
                // children, and an element with no children yields an empty sequence. The delegate
                // is declared as null first so that the lambda can refer to itself.
                traverse = (d) =>
                {
                    if (d is CustomSelectlist)
                    {
                        return new[] { d as CustomSelectlist };
                    }
                    else
                    {
                        return Enumerable.Range(0, VisualTreeHelper.GetChildrenCount(d))
                                         .Select(i => VisualTreeHelper.GetChild(d, i))
                                         .SelectMany(i => traverse(i))
                                         .Select(a => a);
                    }
                };
                // 「IN」「OUT」などのコンポーネントを抽出
                IEnumerable<CustomSelectlist> tabitem = traverse(this);

                // traverse returns a lazy sequence that is evaluated again by Count() and by each
                // ElementAt(i). Copying it into list_All gives the loop below one fixed snapshot
                // to work on.
                for (int i = 0; i < tabitem.Count(); i++)
                {
                    list_All.Add(tabitem.ElementAt(i));
                }

                //ウィンドウ幅を小さくする
                this.SizeToContent = SizeToContent.Width;

                // The comparison is by reference. Every other list found is collapsed, so only the
                // chosen list takes space, and SizeToContent.Width above lets the window shrink to
                // its width.
                for (int i = 0; i < list_All.Count; i++)
                {
                    if (list_All[i] == (CustomSelectlist)list)
                        continue;
                    list_All[i].Visibility = Visibility.Collapsed;
                }

                // Must run after the collapse loop, because it moves the chosen list's grid out of
                // its original place in the tree.
                List_PositionRepair(list);
            };
        }

        /// <summary>
        /// Moves the one remaining list into a new Grid that replaces Other_grid inside
        /// Other_grid_parent. The list's parent and that parent's parent must both be Grids,
        /// otherwise the casts throw InvalidCastException.
        /// </summary>
        private void List_PositionRepair(CustomSelectlist list)
        {
            // Other_grid is emptied first. If the list's grid was one of its children, this
            // already detaches it and its Parent becomes null, which the check below allows for. A
            // WPF element that still has a parent panel cannot be added to another one, so
            // detaching has to happen before grid.Children.Add.
            Other_grid.Children.RemoveRange(0, Other_grid.Children.Count);
            Grid grid = new Grid();

            Grid grid_ItemList = (Grid)list.Parent;
            if (grid_ItemList.Parent != null)
            {
                Grid parent = (Grid)grid_ItemList.Parent;
                parent.Children.Remove(grid_ItemList);
            }
            grid.Children.Add(grid_ItemList);

            // Other_grid itself leaves the tree, and the new grid is appended as the last child of
            // Other_grid_parent.
            Other_grid_parent.Children.Remove(Other_grid);
            Other_grid_parent.Children.Add(grid);

            // Fixed layout for the lone list: a margin of 5 around its grid and a list 300 wide,
            // centred.
            grid_ItemList.Margin = new Thickness(5);
            list.HorizontalAlignment = HorizontalAlignment.Center;
            list.Width = 300;
        }

        /// <summary>
        /// Reapplies the ON/OFF radio state once the window has been drawn. This also covers
        /// windows built with a counterpart, whose constructor branch never calls
        /// SelectedIndexDisplay.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            SelectedIndexDisplay();
        }

        /// <summary>
        /// Shows or hides the star marker on each list according to m_lstSelection_b, looping over
        /// the length of Common.m_lstSelection. m_lstSelection_b needs at least that many entries.
        /// The loop index follows lstNumOn, not lstCountOn.
        /// </summary>
        void IconVisible()
        {
            for (int i = 0; i < Common.m_lstSelection.Count; i++)
            {
                CustomSelectlist customSelectlist = new CustomSelectlist();

                // Indices 0 to 9 are written as literals in lstNumOn order; 10 (Serial), 11
                // (Jikoku) and 12 (Barcode) come from lstNumOn. For any index above 12,
                // customSelectlist keeps the new CustomSelectlist created just above, which is not
                // in the window, so its star setting has no visible effect.
                if (i == 0)
                    customSelectlist = lstList_RUN;
                else if (i == 1)
                    customSelectlist = lstList_IN;
                else if (i == 2)
                    customSelectlist = lstList_OUT;
                else if (i == 3)
                    customSelectlist = lstList_FLAG;
                else if (i == 6)
                    customSelectlist = lstList_MULTI;
                else if (i == 5)
                    customSelectlist = lstList_Ether;
                else if (i == 4)
                    customSelectlist = lstList_TP;
                else if (i == 8)
                    customSelectlist = lstList_TIMER;
                else if (i == 9)
                    customSelectlist = lstList_COUNTER;
                else if (i == 7)
                    customSelectlist = lstList_FREE;
                else if (i == (int)lstNumOn.Serial)
                    customSelectlist = lstList_SERIAL;
                else if (i == (int)lstNumOn.Jikoku)
                    customSelectlist = lstList_JIKOKU;
                else if (i == (int)lstNumOn.Barcode)
                    customSelectlist = lstList_BARCODE;

                // The flag for index i decides Visible or Collapsed, so lists without the flag
                // lose any star left from before.
                if (m_lstSelection_b[i])
                    customSelectlist.StarEnabled = Visibility.Visible;
                else
                    customSelectlist.StarEnabled = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 選択されているものを表示する.
        /// </summary>
        void SelectedIndexDisplay()
        {
            // Sets the radios only when nData is a boxed Int32: 1 checks ON, 2 checks OFF, and any
            // other integer leaves both radios as they are. Other nData types, such as the
            // ValueData or BarcodeData that SeleChanged stores, are ignored here.
            if (_NewselItem != null)
            {
                if (_NewselItem.nData.GetType().Name == "Int32")
                {
                    // ON/OFFが選択されている時
                    if ((int)_NewselItem.nData == 1)
                    {
                        rdoON.IsChecked = true;
                    }
                    else if ((int)_NewselItem.nData == 2)
                    {
                        rdoOFF.IsChecked = true;
                    }
                }
            }
        }

        void SelectionDisplay()
        {
            for (int i = 0; i < Common.m_lstSelection.Count; i++)
            {
                Grid.SetColumn(new Grid(), Common.m_lstSelection[i]);

                bool check = m_lstSelection_b[i];
            }
        }

        /// <summary>
        /// Returns the first child, in Children order, whose Grid.Column equals column, or null
        /// when none does. A child with no Column set reports 0, so it matches column 0.
        /// </summary>
        static UIElement GetControlInGridCokumn(Grid grid, int column)
        {
            foreach (UIElement child in grid.Children)
            {
                // 取得した子要素が引数で指定した列の場合は返す
                if (Grid.GetColumn(child) == column)
                {
                    return child;
                }
            }

            return null;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {

        }

        #region ★★FIFOボックスの内容設定 20231024 Add FromHere
        public void FavoriteReturn(Int32 nDelNo)
        {

        }
        #endregion
        /// <summary>
        /// Only shows a fixed message box. The memo editing for the pencil icon is done in
        /// PicPencil_MouseDown.
        /// </summary>
        private void imgPencil_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MessageBox.Show("MouseDown");
        }

        /// <summary>
        /// A preview handler runs on the tunnelling pass, so Enter reaches this code before the
        /// focused list or button handles it. OK is triggered only while btnOK is enabled.
        /// BtnOK_Click never reads its arguments, so passing null is enough.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            if (e.Key == Key.Enter && btnOK.IsEnabled)
                BtnOK_Click(null, null);
        }

        /// <summary>
        /// 選択項目が変更になった場合処理してくれる.選択ウィンドウ前はすべてこのルーチンで処理
        /// </summary>
        /// <param name="listBox"></param>
        public void SeleChanged(int ItemListCount, int n_SelectedIndex)
        {
            // Records whether the chosen item takes an ON/OFF value; it decides whether pnlONOFF
            // is enabled at the end.
            bool bitSelect = false;

            // -1 means no row is selected. Nothing changes then, not even the state of the ON/OFF
            // panel.
            if (n_SelectedIndex != -1)
            {
                if (ItemListCount == (int)lstCountOn.Run)
                {
                    if (n_SelectedIndex == (int)ListBoxNumRun.Hold)        // -（ホールド）
                    {
                        // Hold resets the copy to the Null type, with nID 0, nData 0 and a
                        // name-only signal item. bitSelect stays false, so the ON/OFF panel is
                        // disabled.
                        SignalItem signalItem = new SignalItem();
                        signalItem.strName = this.FindResource("-").ToString();
                        _NewselItem.nType = (int)TypeFormat.Null;
                        _NewselItem.nID = 0;
                        _NewselItem.nData = 0;
                        _NewselItem.signalitem = signalItem;
                    }
                    else if (n_SelectedIndex == (int)ListBoxNumRun.Run)   // ＲＵＮ
                    {
                        // RUN and INIT both store nID 1 and nData 1. Because bitSelect is set, the
                        // block at the end then checks ON, since nData is 1.
                        SignalItem signalItem = new SignalItem();
                        signalItem.strName = this.FindResource("RUN").ToString();
                        _NewselItem.signalitem = signalItem;
                        _NewselItem.nType = (int)TypeFormat.Run;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                        bitSelect = true;
                    }
                    else if (n_SelectedIndex == (int)ListBoxNumRun.Init)  // ＩＮＩＴ
                    {
                        SignalItem signalItem = new SignalItem();
                        signalItem.strName = this.FindResource("INIT").ToString();
                        _NewselItem.signalitem = signalItem;
                        _NewselItem.nType = (int)TypeFormat.init;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                        bitSelect = true;
                    }
                }
                else if (ItemListCount == (int)lstCountOn.In)    // IN
                {
                    // For the port-type lists, the row index becomes nID and the signal item is
                    // taken from the shared m_CommonData array at that index. nData is left
                    // unchanged, so the ON/OFF state from the previous choice, or from the copied
                    // item, carries over. For example, after Hold left nData at 0, choosing IN row
                    // 4 gives nID 4 and ON checked.
                    _NewselItem.nType = (int)TypeFormat.In;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem = m_CommonData.signalIN[_NewselItem.nID];
                    bitSelect = true;
                }
                else if (ItemListCount == (int)lstCountOn.Out)   // OUT
                {
                    _NewselItem.nType = (int)TypeFormat.Out;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem = m_CommonData.signalOUT[_NewselItem.nID];
                    bitSelect = true;
                }
                else if (ItemListCount == (int)lstCountOn.Flg)   // FLG
                {
                    _NewselItem.nType = (int)TypeFormat.Flag;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem = m_CommonData.signalFLAG[_NewselItem.nID];
                    bitSelect = true;
                }
                else if (ItemListCount == (int)lstCountOn.TP)   // TP
                {
                    _NewselItem.nType = (int)TypeFormat.TP;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem = m_CommonData.signalTP[_NewselItem.nID];
                    bitSelect = true;
                }
                else if (ItemListCount == (int)lstCountOn.Ether)   // Ether
                {
                    _NewselItem.nType = (int)TypeFormat.Ether;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem = m_CommonData.signalETHER[_NewselItem.nID];
                    bitSelect = true;
                }

                // A second if-chain, evaluated after the first. The two chains use different list
                // numbers, so at most one branch of either runs per call. Timer, counter and
                // serial give nData a new ValueData and leave bitSelect false, so the ON/OFF panel
                // is disabled for them.
                if (ItemListCount == (int)lstCountOn.Timer)   // タイマー
                {
                    _NewselItem.nType = (int)TypeFormat.Timer;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.nData = new ValueData();
                    _NewselItem.signalitem = m_CommonData.signalTIMER[_NewselItem.nID];
                    // Timer also copies the Set_Text of the matching Common.g_Func_Tima entry into
                    // Tima, indexed by the same row. g_Func_Tima must therefore have one entry per
                    // timer row.
                    _NewselItem.Tima = Common.g_Func_Tima[_NewselItem.nID].Set_Text;
                }
                else if (ItemListCount == (int)lstCountOn.Counter)   // カウンタ
                {
                    _NewselItem.nType = (int)TypeFormat.Counter;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.nData = new ValueData();
                    _NewselItem.signalitem = m_CommonData.signalCOUNTER[_NewselItem.nID];
                }
                else if (ItemListCount == (int)lstCountOn.Serial)   // シリアル
                {
                    _NewselItem.nType = (int)TypeFormat.Serial;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.nData = new ValueData();
                    _NewselItem.signalitem = m_CommonData.signalSERIAL[_NewselItem.nID];
                }
                else if (ItemListCount == (int)lstCountOn.SerialError)   // シリアルエラー
                {
                    // These are separate ifs on the row. Each row sets one error type with nID 1,
                    // nData 1 and a name-only signal item built from a resource, and rows outside
                    // 0 to 4 change nothing. Row 4 sets BorderSettingError.
                    if (n_SelectedIndex == 0)
                    {
                        _NewselItem.nType = (int)TypeFormat.Error;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("切出しｴﾗｰ").ToString();
                        _NewselItem.signalitem = aitem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    if (n_SelectedIndex == 1)
                    {
                        _NewselItem.nType = (int)TypeFormat.errTimeout;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("ﾀｲﾑｱｳﾄｴﾗｰ").ToString();
                        _NewselItem.signalitem = aitem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    if (n_SelectedIndex == 2)
                    {
                        _NewselItem.nType = (int)TypeFormat.errMecha;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("機器ｱﾗｰﾑ").ToString();
                        _NewselItem.signalitem = aitem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    if (n_SelectedIndex == 3)
                    {
                        _NewselItem.nType = (int)TypeFormat.errReceive;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("シリアル受信").ToString();
                        _NewselItem.signalitem = aitem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    if (n_SelectedIndex == 4)      // 20230426
                    {
                        _NewselItem.nType = (int)TypeFormat.BorderSettingError;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("シリアル切り出し失敗").ToString();
                        _NewselItem.signalitem = aitem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                }
                else if (ItemListCount == (int)lstCountOn.Jikoku)   // 時刻
                {
                    // The clock rows store nData 1 but leave bitSelect false. Jikoku also copies
                    // the Set_Text of the matching Common.g_Func_Clock entry into Clock, indexed
                    // by the row.
                    _NewselItem.nType = (int)TypeFormat.Jikoku;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.nData = 1;
                    _NewselItem.signalitem = m_CommonData.signalJIKOKU[_NewselItem.nID];
                    _NewselItem.Clock = Common.g_Func_Clock[_NewselItem.nID].Set_Text;
                }
                else if (ItemListCount == (int)lstCountOn.TPJikoku)   // TP時刻
                {
                    _NewselItem.nType = (int)TypeFormat.TPJikoku;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.nData = 1;
                    _NewselItem.signalitem = m_CommonData.signalTPJIKOKU[_NewselItem.nID];
                }
                else if (ItemListCount == (int)lstCountOn.MultiSel)   // 複数選択
                {
                    // Multi-select and free input work like the port lists: the row index becomes
                    // nID, the signal comes from the shared array, and ON/OFF is enabled.
                    _NewselItem.nType = (int)TypeFormat.MultiSel;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem = m_CommonData.signalMulti[_NewselItem.nID];
                    bitSelect = true;
                }
                else if (ItemListCount == (int)lstCountOn.Free)   // 自由入力
                {
                    _NewselItem.nType = (int)TypeFormat.FreeInput;
                    _NewselItem.nID = n_SelectedIndex;
                    _NewselItem.signalitem = m_CommonData.signalFREE[_NewselItem.nID];
                    bitSelect = true;
                }
                else if (ItemListCount == (int)lstCountOn.Barcode)   // Barcode
                {
                    // Rows 0 and 1 pick the two barcode signals, with nID 0 or 1 and a fresh
                    // BarcodeData. Row 0 then also evaluates the else-if chain that starts at row
                    // 1, where no branch matches it. Rows 2 to 7 follow the list order built in
                    // the constructor.
                    if (n_SelectedIndex == 0)
                    {
                        _NewselItem.nType = (int)TypeFormat.Barcode;
                        _NewselItem.signalitem = m_CommonData.signalBarcode[0];
                        _NewselItem.nID = 0;
                        _NewselItem.nData = new BarcodeData();
                    }
                    if (n_SelectedIndex == 1)
                    {
                        _NewselItem.nType = (int)TypeFormat.Barcode;
                        _NewselItem.signalitem = m_CommonData.signalBarcode[1];
                        _NewselItem.nID = 1;
                        _NewselItem.nData = new BarcodeData();
                    }
                    else if (n_SelectedIndex == 2)
                    {
                        _NewselItem.nType = (int)TypeFormat.BarcodeScan;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("ﾊﾞｰｺｰﾄﾞｽｷｬﾝ").ToString();
                        _NewselItem.signalitem = aitem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == 3)
                    {
                        // Both barcode-clear rows store nID 0. They differ only in type
                        // (BarcodeClear or BarcodeClearData2) and in which signalBarcodeClear
                        // entry they carry.
                        _NewselItem.nType = (int)TypeFormat.BarcodeClear;
                        _NewselItem.signalitem = m_CommonData.signalBarcodeClear[0];
                        _NewselItem.nID = 0;
                        _NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == 4)      // 20230613
                    {
                        _NewselItem.nType = (int)TypeFormat.BarcodeClearData2;
                        _NewselItem.signalitem = m_CommonData.signalBarcodeClear[1];
                        _NewselItem.nID = 0;
                        _NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == 5)
                    {
                        _NewselItem.nType = (int)TypeFormat.BarcodeText;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("バーコードテキストクリア").ToString();
                        _NewselItem.signalitem = aitem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == 6)
                    {
                        _NewselItem.nType = (int)TypeFormat.BarcodeClearToroku;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("バーコード登録クリア").ToString();
                        _NewselItem.signalitem = aitem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == 7)
                    {
                        _NewselItem.nType = (int)TypeFormat.BarcodeSettingError;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("バーコード切り出し失敗").ToString();
                        _NewselItem.signalitem = aitem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                }
                else if (ItemListCount == (int)lstCountOn.Log)   // ログエラー
                {
                    if (n_SelectedIndex == 0)   // ログエラー解除
                    {
                        _NewselItem.nType = (int)TypeFormat.ErrLog;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("ログエラー").ToString();
                        _NewselItem.signalitem = aitem;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                }

                else if (ItemListCount == (int)lstCountOn.Time)   // 時間
                {
                    if (n_SelectedIndex == 0)   // [時間]
                    {
                        // Only the time row sets nData to 1; T1 and T2 keep whatever nData was
                        // already there. None of the three rows enables ON/OFF.
                        _NewselItem.nType = (int)TypeFormat.BorderTimeReceive;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("時間").ToString();
                        _NewselItem.signalitem = aitem;
                    }
                    else if (n_SelectedIndex == 1)   // [T1]
                    {
                        _NewselItem.nType = (int)TypeFormat.BorderTimeData;
                        _NewselItem.nID = 1;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("T1").ToString();
                        _NewselItem.signalitem = aitem;
                    }
                    else if (n_SelectedIndex == 2)   // [T2]
                    {
                        _NewselItem.nType = (int)TypeFormat.BorderTimeData2;
                        _NewselItem.nID = 1;
                        SignalItem aitem = new SignalItem();
                        aitem.strName = this.FindResource("T2").ToString();
                        _NewselItem.signalitem = aitem;
                    }
                }
                else if (ItemListCount == (int)lstCountOn.Next)    // ポーリングOFF
                {
                    if (n_SelectedIndex == 0)
                    {
                        // Both next-item rows store a name-only signal with nID 1 and nData 1;
                        // only the type differs.
                        SignalItem bitem = new SignalItem();
                        bitem.strName = this.FindResource("次のﾊﾞｰｺｰﾄﾞ").ToString();
                        _NewselItem.signalitem = bitem;
                        _NewselItem.nType = (int)TypeFormat.PollingNextBarcode;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                    else if (n_SelectedIndex == 1)
                    {
                        SignalItem bitem = new SignalItem();
                        bitem.strName = this.FindResource("次のシリアル").ToString();
                        _NewselItem.signalitem = bitem;
                        _NewselItem.nType = (int)TypeFormat.PollingNextData;
                        _NewselItem.nID = 1;
                        _NewselItem.nData = 1;
                    }
                }



                // Sets the ON/OFF state for items that take it. nData of 1 or 0 checks ON and 2
                // checks OFF; any other integer leaves the radios alone. A non-integer nData, for
                // example a ValueData left over from an earlier timer choice, checks ON without
                // changing nData.
                if (bitSelect)
                {
                    // ON/OFFが使用できるもの
                    pnlONOFF.IsEnabled = true;

                    if (_NewselItem.nData.GetType().Name == "Int32")
                    {
                        // ON/OFFが選択されている時
                        if ((int)_NewselItem.nData == 1)
                        {
                            rdoON.IsChecked = true;
                        }
                        else if ((int)_NewselItem.nData == 2)
                        {
                            rdoOFF.IsChecked = true;
                        }
                        else if ((int)_NewselItem.nData == 0)
                        {
                            rdoON.IsChecked = true;
                        }
                    }
                    else
                    {
                        rdoON.IsChecked = true;
                    }
                }
                else
                {
                    // ON/OFFが使用できないもの
                    pnlONOFF.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// ON/OFFのチェックボックスが変更になった場合
        /// </summary>
        private void CkeckChanged(object sender, RoutedEventArgs e)
        {
            // The choice is made by comparing the radio's Content text with the ON resource
            // string. A match stores 1 and any other radio stores 2, the same codes
            // SelectedIndexDisplay reads back. If the ON resource text changes, the radio's
            // Content must change with it.
            RadioButton radioButton = (RadioButton)sender;
            if (radioButton.Content.ToString() == this.FindResource("ON").ToString())
                _NewselItem.nData = 1;
            else
                _NewselItem.nData = 2;
        }

        private void tabAll_SelectedChanged(object sender, RoutedEventArgs e)
        {
            // SelectionChanged bubbles up from the lists inside the tabs as well, so only events
            // raised by a TabControl itself are handled here.
            if (e.OriginalSource is TabControl)
            {
                // The current tab is written to the shared Common.m_nTab_Selection only when
                // m_ConstFlg is set, that is, after a construction that had no counterpart
                // program.
                SelectedIndexDisplay();

                //グローバル変数に値を渡す
                if (m_ConstFlg == true)
                    Common.m_nTab_Selection = tabAll.SelectedIndex;
            }
        }

        /// <summary>
        /// 入力側と出力側に同じものが選択されている場合、値を変更する.
        /// </summary>
        public void SelectedReset(int nNo)
        {
            // Passes -1, the value SeleChanged treats as "no selection", to every list except the
            // one numbered nNo, compared against lstCountOn. The time, next and log lists are
            // never touched. Example: nNo 1 (In) leaves lstList_IN alone and resets the other
            // fourteen lists.
            if (nNo != (int)lstCountOn.Run)
                lstList_RUN.txtSet(-1);
            if (nNo != (int)lstCountOn.In)
                lstList_IN.txtSet(-1);
            if (nNo != (int)lstCountOn.Out)
                lstList_OUT.txtSet(-1);
            if (nNo != (int)lstCountOn.Flg)
                lstList_FLAG.txtSet(-1);
            if (nNo != (int)lstCountOn.TP)
                lstList_TP.txtSet(-1);
            if (nNo != (int)lstCountOn.Ether)
                lstList_Ether.txtSet(-1);
            if (nNo != (int)lstCountOn.Timer)
                lstList_TIMER.txtSet(-1);
            if (nNo != (int)lstCountOn.Counter)
                lstList_COUNTER.txtSet(-1);
            if (nNo != (int)lstCountOn.Serial)
                lstList_SERIAL.txtSet(-1);
            if (nNo != (int)lstCountOn.SerialError)
                lstList_SERIALERROR.txtSet(-1);
            if (nNo != (int)lstCountOn.Jikoku)
                lstList_JIKOKU.txtSet(-1);
            if (nNo != (int)lstCountOn.TPJikoku)
                lstList_TPJIKOKU.txtSet(-1);
            if (nNo != (int)lstCountOn.MultiSel)
                lstList_MULTI.txtSet(-1);
            if (nNo != (int)lstCountOn.Free)
                lstList_FREE.txtSet(-1);
            if (nNo != (int)lstCountOn.Barcode)
                lstList_BARCODE.txtSet(-1);
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // The property and _NewselItem share one field, so this assignment leaves the working
            // copy in place as the result the caller reads after Close.
            NewselItem = _NewselItem;
            this.Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Null tells the caller the choice was abandoned. The ProgramData item itself was
            // never changed, because the window only edited a deep copy.
            NewselItem = null;
            this.Close();
        }

        /// <summary>
        /// Opens the memo editor for the row containing the clicked pen. The result is written both
        /// to the shared m_CommonData signal array and to the row's bindClass, so this window and
        /// every other reader of those arrays see the new memo. The list is identified by its
        /// header text, so the case labels below must match the ContentLabel or LabelContent
        /// strings exactly.
        /// </summary>
        public void PicPencil_MouseDown(Pen pen)
        {
            string listname = "";
            // The pen can sit inside an ordinary CustomSelectlist or inside a CustomBookmarklist.
            // The bookmark's label is used only when no CustomSelectlist ancestor gives a name.
            if (VisualTreeHelperWrapper.FindAncestor<CustomSelectlist>(pen) != null)
                listname = VisualTreeHelperWrapper.FindAncestor<CustomSelectlist>(pen).ContentLabel.ToString();
            if (listname == "")
                listname = VisualTreeHelperWrapper.FindAncestor<CustomBookmarklist>(pen).LabelContent.ToString();
            // The row's position within the enclosing ListView is used directly as the index into
            // the signal array chosen below. This requires the rows to be in array order, which is
            // how the constructor builds them.
            int nListIndex = VisualTreeHelperWrapper.FindAncestor<ListView>(pen).ItemContainerGenerator.IndexFromContainer(VisualTreeHelperWrapper.FindAncestor<ListBoxItem>(pen));
            // The clicked row is not found in the list, so there is no memo to edit.
            if (nListIndex == -1)
                return;

            string getString = "";

            // Lists without a case here (RUN, errors, barcode, time and the like) leave getString
            // empty, open the dialog with no text and skip the write-back below.
            switch (listname)
            {
                case "IN":
                    getString = m_CommonData.signalIN[nListIndex].strMemo;
                    break;
                case "OUT":
                    getString = m_CommonData.signalOUT[nListIndex].strMemo;
                    break;
                case "FLG":
                    getString = m_CommonData.signalFLAG[nListIndex].strMemo;
                    break;
                case "Ether":
                    getString = m_CommonData.signalETHER[nListIndex].strMemo;
                    break;
                case "複数選択":
                    getString = m_CommonData.signalMulti[nListIndex].strMemo;
                    break;
                case "自由入力":
                    getString = m_CommonData.signalFREE[nListIndex].strMemo;
                    break;
                case "TP":
                    getString = m_CommonData.signalTP[nListIndex].strMemo;
                    break;
                case "タイマ":
                    getString = m_CommonData.signalTIMER[nListIndex].strMemo;
                    break;
                case "カウンタ":
                    getString = m_CommonData.signalCOUNTER[nListIndex].strMemo;
                    break;
                case "シリアル":
                    getString = m_CommonData.signalSERIAL[nListIndex].strMemo;
                    break;
                case "時刻":
                    getString = m_CommonData.signalJIKOKU[nListIndex].strMemo;
                    break;
                case "TP時刻":
                    getString = m_CommonData.signalTPJIKOKU[nListIndex].strMemo;
                    break;
            }

            // ShowDialog blocks until the memo window closes; its str_Text is then taken as the
            // new memo. The owner is set so the dialog stays above this window.
            Func_Name_Win dialog = new Func_Name_Win(getString);
            dialog.Owner = Window.GetWindow(this);
            dialog.ShowDialog();

            // The row's DataContext is the bindClass built in the constructor. Setting LabelMemo
            // and then calling Items.Refresh redraws the row; Refresh is skipped while SelList is
            // null.
            SelItemWindow2.bindClass binditem = (SelItemWindow2.bindClass)VisualTreeHelperWrapper.FindAncestor<ListBoxItem>(pen).DataContext;

            switch (listname)
            {
                case "IN":
                    m_CommonData.signalIN[nListIndex].strMemo = dialog.str_Text;
                    binditem.LabelMemo = dialog.str_Text;
                    if (lstList_IN.SelList != null)
                        lstList_IN.SelList.Items.Refresh();
                    break;
                case "OUT":
                    m_CommonData.signalOUT[nListIndex].strMemo = dialog.str_Text;
                    binditem.LabelMemo = dialog.str_Text;
                    if (lstList_OUT.SelList != null)
                        lstList_OUT.SelList.Items.Refresh();
                    break;
                case "FLG":
                    m_CommonData.signalFLAG[nListIndex].strMemo = dialog.str_Text;
                    binditem.LabelMemo = dialog.str_Text;
                    if (lstList_FLAG.SelList != null)
                        lstList_FLAG.SelList.Items.Refresh();
                    break;
                case "Ether":
                    m_CommonData.signalETHER[nListIndex].strMemo = dialog.str_Text;
                    binditem.LabelMemo = dialog.str_Text;
                    if (lstList_Ether.SelList != null)
                        lstList_Ether.SelList.Items.Refresh();
                    break;
                case "複数選択":
                    m_CommonData.signalMulti[nListIndex].strMemo = dialog.str_Text;
                    binditem.LabelMemo = dialog.str_Text;
                    if (lstList_MULTI.SelList != null)
                        lstList_MULTI.SelList.Items.Refresh();
                    break;
                case "自由入力":
                    m_CommonData.signalFREE[nListIndex].strMemo = dialog.str_Text;
                    binditem.LabelMemo = dialog.str_Text;
                    if (lstList_FREE.SelList != null)
                        lstList_FREE.SelList.Items.Refresh();
                    break;
                case "TP":
                    m_CommonData.signalTP[nListIndex].strMemo = dialog.str_Text;
                    binditem.LabelMemo = dialog.str_Text;
                    if (lstList_TP.SelList != null)
                        lstList_TP.SelList.Items.Refresh();
                    break;
                case "タイマ":
                    m_CommonData.signalTIMER[nListIndex].strMemo = dialog.str_Text;
                    binditem.LabelMemo = dialog.str_Text;
                    if (lstList_TIMER.SelList != null)
                        lstList_TIMER.SelList.Items.Refresh();
                    break;
                case "カウンタ":
                    m_CommonData.signalCOUNTER[nListIndex].strMemo = dialog.str_Text;
                    binditem.LabelMemo = dialog.str_Text;
                    if (lstList_COUNTER.SelList != null)
                        lstList_COUNTER.SelList.Items.Refresh();
                    break;
                case "シリアル":
                    m_CommonData.signalSERIAL[nListIndex].strMemo = dialog.str_Text;
                    binditem.LabelMemo = dialog.str_Text;
                    if (lstList_SERIAL.SelList != null)
                        lstList_SERIAL.SelList.Items.Refresh();
                    break;
                case "時刻":
                    m_CommonData.signalJIKOKU[nListIndex].strMemo = dialog.str_Text;
                    binditem.LabelMemo = dialog.str_Text;
                    if (lstList_JIKOKU.SelList != null)
                        lstList_JIKOKU.SelList.Items.Refresh();
                    break;
                case "TP時刻":
                    m_CommonData.signalTPJIKOKU[nListIndex].strMemo = dialog.str_Text;
                    binditem.LabelMemo = dialog.str_Text;
                    if (lstList_TPJIKOKU.SelList != null)
                        lstList_TPJIKOKU.SelList.Items.Refresh();
                    break;
            }

            // Runs after every pen click that gets past the -1 check, whether or not a memo was
            // written back.
            undo_redo_setting();
        }
    }
}
