/*
 * Builds the monitor palette tab. The constructor creates one UC_MonitorLump for each signal point
 * in the IN, OUT, flag, multi, free, TP, Ether, clock and TP clock categories, and one lamp for
 * each fixed serial, barcode and log error item. Each lamp goes into the ListBox for its category.
 * Each lamp's button is bound to a MonitorIO object held in MainWindow.m_CommonData, so the lamp
 * shows the state that shared object carries. For the per-point categories, the constructor first
 * copies the point's memo from the matching signal array into that object. Captions come from the
 * main window's resource dictionary, which is installed on this control before any lookup. The two
 * windows passed in are stored and handed to every lamp.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;


namespace WelvaVia
{
    using static Common;

    /// <summary>
    /// MonitorPaletteTab.xaml の相互作用ロジック
    /// </summary>
    public partial class MonitorPaletteTab : UserControl
    {
        /// <summary>
        /// 設定対象定義
        /// </summary>
        public enum IO_Type
        {
            /// <summary>
            /// The members take implicit values counting up from 0 in declaration order, so In is 0
            /// and Num is 11. The constructor below tags lamps with UC_MonitorLump.IO_Type, not
            /// with this enum.
            /// </summary>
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
        };

        /// <summary>
        /// Static, so one list is shared by every MonitorPaletteTab instance. It starts empty, and
        /// the setter replaces the list for all instances at once.
        /// </summary>
        private static List<string> _IOList = new List<string>()
        {
        };
        public static List<string> IOList
        {
            get { return _IOList; }
            set { _IOList = value; }
        }
        /// <summary>
        /// Backed by _io_type, which is declared just above the constructor. The constructor never
        /// assigns it, so it holds the enum default In (0) until a caller sets it.
        /// </summary>
        public IO_Type io_type
        {
            get { return _io_type; }
            set { _io_type = value; }
        }

        /// <summary>
        /// Starts as an empty collection, and the constructor adds nothing to it. Anything it holds
        /// comes from callers, through this property or its setter.
        /// </summary>
        private ObservableCollection<MonitorPaletteWindow.MonitorPalettelist> _Items = new ObservableCollection<MonitorPaletteWindow.MonitorPalettelist>();
        public ObservableCollection<MonitorPaletteWindow.MonitorPalettelist> Items
        {
            get { return _Items; }
            set { _Items = value; }
        }

        /// <summary>
        /// Set once by the constructor from its second argument and then copied into every lamp it
        /// builds, so all lamps refer to the same monitor window as this tab.
        /// </summary>
        private MonitorWindow _Monitorwindow;
        public MonitorWindow Monitorwindow
        {
            get { return _Monitorwindow; }
            set { _Monitorwindow = value; }
        }

        /// <summary>
        /// Set once by the constructor from its first argument and passed to every lamp, the
        /// serial, barcode and log items included.
        /// </summary>
        private MonitorPaletteWindow _MonitorPaletteWin;
        public MonitorPaletteWindow MonitorPaletteWin
        {
            get { return _MonitorPaletteWin; }
            set { _MonitorPaletteWin = value; }
        }


        private IO_Type _io_type;
        /// <summary>
        /// Both arguments are stored before any lamp is built, because each lamp reads them back
        /// through the Monitorwindow and MonitorPaletteWin properties. A null argument is stored
        /// and passed on without a check.
        /// </summary>
        public MonitorPaletteTab(MonitorPaletteWindow _MonitorPaletteWin_, MonitorWindow _Monitorwindow_ )
        {
            // InitializeComponent has to run first because it creates the named ListBoxes, such as
            // IN_IOListBox and Log_IOListBox, that every region below adds lamps to.
            InitializeComponent();

            // アクティブ中のモニタパレットウィンドウを記録
            _MonitorPaletteWin = _MonitorPaletteWin_;

            // アクティブ中のモニタウインドウを記録
            _Monitorwindow = _Monitorwindow_;

            // Swapping in the main window's dictionary lets later lookups such as "Multi", "Free",
            // "Jikoku" and "CutErr" resolve on this control. If a key is missing, FindResource
            // throws and the constructor stops partway, leaving some list boxes filled and others
            // empty.
            this.Resources = MainWindow.m_CommonData.main.Resources;
            
            // モニターキャンセルフラグを解除
            Common.MonitorCancel = false;

            

            // IOの制御用メニュー登録
            #region IN
            String TitleName = "IN";
            // UC is the working variable for the whole constructor. Each loop pass and each fixed
            // item assigns it a fresh instance before configuring it.
            UC_MonitorLump UC = new UC_MonitorLump();
            // IN_NUM sets how many IN lamps are built. signalIN and INMonitorIO are both indexed
            // by i, so each must hold at least IN_NUM entries, and each strMemo must be non-null
            // because its Length is read.
            for (int i = 0; i < CommonData.IN_NUM; i++)
            {
                // 点数分のメニューを作る
                UC = new UC_MonitorLump();
                UC.Type = UC_MonitorLump.IO_Type.In;
                // The style is looked up through the new lamp's own FindResource. The cast throws
                // if the key resolves to anything other than a Style; only IN lamps get this
                // lookup.
                UC.IO_Lump.Style = (Style)(UC.FindResource("IN_IO_Lump"));
                // IO_label holds the category title. The lamp Name later joins it with the number,
                // so "IN" and "5" give "IN5".
                UC.IO_label = TitleName;
                // IO_number is the 1-based display number and IO_index keeps the 0-based array
                // position. For i = 0 that gives number "1" and index 0.
                UC.IO_number = (i + 1).ToString();
                UC.IO_index = i;

                // カーソル
                UC.OutLump.Cursor = System.Windows.Input.Cursors.Arrow;

                // Content starts as the display number. When a memo exists, the += below
                // concatenates it, so i = 2 with memo "Start" gives "3 (Start)"; an empty memo
                // leaves just "3".
                UC.IO_Button.Content = (i + 1).ToString();
                // メモを登録してあったら追記する
                if (MainWindow.m_CommonData.signalIN[i].strMemo.Length != 0)
                {
                    // After this step, INMonitorIO[i] receives the same memo and becomes the
                    // DataContext of both the button and IO_Lump, so the two update from a single
                    // object. IO_Lump is then disabled, whereas OUT and FLAG lamps stay enabled.
                    UC.IO_Button.Content += " (" + MainWindow.m_CommonData.signalIN[i].strMemo + ")";
                }

                // メモの設定
                MainWindow.m_CommonData.INMonitorIO[i].Memo = MainWindow.m_CommonData.signalIN[i].strMemo;
                // ボタンの設定
                UC.IO_Button.DataContext = MainWindow.m_CommonData.INMonitorIO[i];

                // モニターウィンドの記録
                UC.MonitorWin = Monitorwindow;

                // モニターパレットの記録
                UC.MonitorPaletteWin = MonitorPaletteWin;

                // UCの項目の設定
                UC.IO_Lump.DataContext = MainWindow.m_CommonData.INMonitorIO[i];
                
                // 名前
                UC.Name = TitleName + UC.IO_number;

                // IOとパネルの両方で参照できるように区別用のラベルを設定
                UC.IO_label_origin = "IN";
                
                // 入力はモニターウィンドウのみで使うパネルなので、モニタは無効化しておく。
                UC.IO_Lump.IsEnabled = false;



                // 追加分を対象モニターのListBoxに追加する
                IN_IOListBox.Items.Add(UC);

            }
            #endregion

            #region OUT
            // OUT lamps differ from IN in three ways: IO_Lump stays enabled, no style is looked
            // up, and OutLump shows a hand cursor instead of an arrow.
            TitleName = "OUT";
            // OUT_NUM lamps are built. signalOUT and OUTMonitorIO share the index i, so both need
            // at least OUT_NUM entries.
            for (int i = 0; i < CommonData.OUT_NUM; i++)
            {
                // 点数分のメニューを作る
                UC = new UC_MonitorLump();
                // The Type is set before any other property, but none of the following assignments
                // reads it.
                UC.Type = UC_MonitorLump.IO_Type.Out;
                UC.OutLump.Cursor = System.Windows.Input.Cursors.Hand;
                UC.IO_label = TitleName;
                
                // For i = 3 the lamp gets number "4", index 3 and the Name "OUT4".
                UC.IO_number = (i + 1).ToString();
                UC.IO_index = i;
                UC.IO_Button.Content = (i + 1).ToString();
                // メモを登録してあったら追記する
                if (MainWindow.m_CommonData.signalOUT[i].strMemo.Length != 0)
                {
                    // With memo "Lamp" on point 4, the button reads "4 (Lamp)". The memo is also
                    // written into OUTMonitorIO[i], which the button and the lamp share as
                    // DataContext.
                    UC.IO_Button.Content += " (" + MainWindow.m_CommonData.signalOUT[i].strMemo + ")";
                }

                // メモの設定
                MainWindow.m_CommonData.OUTMonitorIO[i].Memo = MainWindow.m_CommonData.signalOUT[i].strMemo;
                // ボタンの設定
                UC.IO_Button.DataContext = MainWindow.m_CommonData.OUTMonitorIO[i];

                // モニターウィンドの記録
                UC.MonitorWin = Monitorwindow;

                // モニターパレットの記録
                UC.MonitorPaletteWin = MonitorPaletteWin;

                // UCの項目の設定
                // ラベルボタンの項目
                UC.IO_Lump.DataContext = MainWindow.m_CommonData.OUTMonitorIO[i];
                
                // 名前
                UC.Name = TitleName + UC.IO_number;

                // IOとパネルの両方で参照できるように区別用のラベルを設定
                UC.IO_label_origin = "OUT";

                // 追加分を対象モニターのListBoxに追加する
                OUT_IOListBox.Items.Add(UC);

            }
            #endregion


            #region FLAG
            // Flag lamps, like OUT, are left enabled. They set no cursor, so OutLump keeps the
            // cursor UC_MonitorLump gives it.
            TitleName = "FLG";
            // FLAG_NUM lamps are built, indexed into signalFLAG and FLAGMonitorIO with the same i.
            for (int i = 0; i < CommonData.FLAG_NUM; i++)
            {
                // 点数分のメニューを作る
                UC = new UC_MonitorLump();
                UC.Type = UC_MonitorLump.IO_Type.Flag;
                UC.IO_label = TitleName;
                UC.IO_number = (i + 1).ToString();
                UC.IO_index = i;
                UC.IO_Button.Content = (i + 1).ToString();
                // メモを登録してあったら追記する
                if (MainWindow.m_CommonData.signalFLAG[i].strMemo.Length != 0)
                {
                    // The memo appended here is the one copied into FLAGMonitorIO[i] just below,
                    // so the caption and the bound object carry the same text.
                    UC.IO_Button.Content += " (" + MainWindow.m_CommonData.signalFLAG[i].strMemo + ")";
                }

                // メモの設定
                MainWindow.m_CommonData.FLAGMonitorIO[i].Memo = MainWindow.m_CommonData.signalFLAG[i].strMemo;
                // ボタンの設定
                UC.IO_Button.DataContext = MainWindow.m_CommonData.FLAGMonitorIO[i];
                // モニターウィンドの記録
                UC.MonitorWin = Monitorwindow;

                // モニターパレットの記録
                UC.MonitorPaletteWin = MonitorPaletteWin;

                // UCの項目の設定
                UC.IO_Lump.DataContext = MainWindow.m_CommonData.FLAGMonitorIO[i];

                // 名前
                UC.Name = TitleName + UC.IO_number;

                // IOとパネルの両方で参照できるように区別用のラベルを設定
                UC.IO_label_origin = "FLG";

                // 追加分を対象モニターのListBoxに追加する
                FLAG_IOListBox.Items.Add(UC);

            }
            #endregion

            #region MULTI
            // The title here is a resource string, so IO_label and the lamp Name follow whatever
            // that resource holds. IO_label_origin stays fixed at "MULTI" regardless of that text.
            TitleName = this.FindResource("Multi").ToString();
            // MULTI_BIT_NUM lamps are built, indexed into signalMulti and MultiMonitorIO.
            for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
            {
                // 点数分のメニューを作る
                UC = new UC_MonitorLump();
                UC.Type = UC_MonitorLump.IO_Type.Multi;

                // A hand cursor is set on OutLump, as for OUT, even though IO_Lump is disabled
                // further down in this loop.
                UC.OutLump.Cursor = System.Windows.Input.Cursors.Hand;
                UC.IO_label = TitleName;
                UC.IO_number = (i + 1).ToString();
                UC.IO_index = i;
                UC.IO_Button.Content = (i + 1).ToString();
                // メモを登録してあったら追記する
                if (MainWindow.m_CommonData.signalMulti[i].strMemo.Length != 0)
                {
                    // The memo is copied into MultiMonitorIO[i] after the caption is built, so
                    // both show the same text.
                    UC.IO_Button.Content += " (" + MainWindow.m_CommonData.signalMulti[i].strMemo + ")";
                }


                // メモの設定
                MainWindow.m_CommonData.MultiMonitorIO[i].Memo = MainWindow.m_CommonData.signalMulti[i].strMemo;
                // ボタンの設定
                UC.IO_Button.DataContext = MainWindow.m_CommonData.MultiMonitorIO[i];

                // モニターウィンドの記録
                UC.MonitorWin = Monitorwindow;

                // モニターパレットの記録
                UC.MonitorPaletteWin = MonitorPaletteWin;

                // UCの項目の設定
                UC.IO_Lump.DataContext = MainWindow.m_CommonData.MultiMonitorIO[i];

                // 名前
                UC.Name = TitleName + UC.IO_number;

                // IOとパネルの両方で参照できるように区別用のラベルを設定
                UC.IO_label_origin = "MULTI";

                // 入力項目はモニターウィンドウでしか使わないので無効化しておく
                UC.IO_Lump.IsEnabled = false;

                // 追加分を対象モニターのListBoxに追加する
                Multi_IOListBox.Items.Add(UC);
            }
            #endregion

            #region FREE
            // Free lamps follow the MULTI pattern: the title comes from the "Free" resource, the
            // origin label is fixed at "FREE", OutLump gets a hand cursor, and IO_Lump is
            // disabled.
            TitleName = this.FindResource("Free").ToString();
            // FREE_NUM lamps are built. signalFREE supplies the memo and FreeMonitorIO the shared
            // binding object.
            for (int i = 0; i < CommonData.FREE_NUM; i++)
            {
                // 点数分のメニューを作る
                UC = new UC_MonitorLump();
                UC.Type = UC_MonitorLump.IO_Type.Free;
                UC.IO_label = TitleName;
                UC.OutLump.Cursor = System.Windows.Input.Cursors.Hand;
                UC.IO_number = (i + 1).ToString();
                UC.IO_index = i;
                UC.IO_Button.Content = (i + 1).ToString();
                // メモを登録してあったら追記する
                if (MainWindow.m_CommonData.signalFREE[i].strMemo.Length != 0)
                {
                    UC.IO_Button.Content += " (" + MainWindow.m_CommonData.signalFREE[i].strMemo + ")";
                }

                // メモの設定
                MainWindow.m_CommonData.FreeMonitorIO[i].Memo = MainWindow.m_CommonData.signalFREE[i].strMemo;
                // ボタンの設定
                UC.IO_Button.DataContext = MainWindow.m_CommonData.FreeMonitorIO[i];

                // モニターウィンドの記録
                UC.MonitorWin = Monitorwindow;

                // モニターパレットの記録
                UC.MonitorPaletteWin = MonitorPaletteWin;

                // UCの項目の設定
                UC.IO_Lump.DataContext = MainWindow.m_CommonData.FreeMonitorIO[i];

                // 名前
                UC.Name = TitleName + UC.IO_number;

                // 入力項目はモニターウィンドウでしか使わないので無効化しておく
                UC.IO_Lump.IsEnabled = false;

                // IOとパネルの両方で参照できるように区別用のラベルを設定
                UC.IO_label_origin = "FREE";

                // 追加分を対象モニターのListBoxに追加する
                Free_IOListBox.Items.Add(UC);
            }
            #endregion

            #region TP
            // TP and Ether lamps both get the Else type from UC_MonitorLump, so Type alone cannot
            // tell them apart. IO_label and IO_label_origin ("TP" versus "ETHER") can.
            TitleName = "TP";
            // TP_NUM lamps are built, and no cursor is set for them.
            for (int i = 0; i < CommonData.TP_NUM; i++)
            {
                // 点数分のメニューを作る
                UC = new UC_MonitorLump();
                UC.Type = UC_MonitorLump.IO_Type.Else;
                UC.IO_label = TitleName;
                UC.IO_number = (i + 1).ToString();
                UC.IO_index = i;
                UC.IO_Button.Content = (i + 1).ToString();
                // メモを登録してあったら追記する
                if (MainWindow.m_CommonData.signalTP[i].strMemo.Length != 0)
                {
                    UC.IO_Button.Content += " (" + MainWindow.m_CommonData.signalTP[i].strMemo + ")";
                }

                // メモの設定
                MainWindow.m_CommonData.TPMonitorIO[i].Memo = MainWindow.m_CommonData.signalTP[i].strMemo;
                // ボタンの設定
                UC.IO_Button.DataContext = MainWindow.m_CommonData.TPMonitorIO[i];

                // モニターウィンドの記録
                UC.MonitorWin = Monitorwindow;

                // モニターパレットの記録
                UC.MonitorPaletteWin = MonitorPaletteWin;

                // UCの項目の設定
                UC.IO_Lump.DataContext = MainWindow.m_CommonData.TPMonitorIO[i];

                // 名前
                UC.Name = TitleName + UC.IO_number;

                // 入力項目はモニターウィンドウでしか使わないので無効化しておく
                UC.IO_Lump.IsEnabled = false;

                // IOとパネルの両方で参照できるように区別用のラベルを設定
                UC.IO_label_origin = "TP";

                // 追加分を対象モニターのListBoxに追加する
                TP_IOListBox.Items.Add(UC);
            }
            #endregion

            #region ETHER
            // The title "Ether" and the origin label "ETHER" differ in case. Code that matches one
            // by exact string will not match the other.
            TitleName = "Ether";
            // ETHER_NUM lamps are built. signalETHER supplies the memo and EtherMonitorIO the
            // bound object.
            for (int i = 0; i < CommonData.ETHER_NUM; i++)
            {
                // 点数分のメニューを作る
                UC = new UC_MonitorLump();
                UC.Type = UC_MonitorLump.IO_Type.Else;
                UC.IO_label = TitleName;
                UC.IO_number = (i + 1).ToString();
                UC.IO_index = i;
                UC.IO_Button.Content = (i + 1).ToString();
                // メモを登録してあったら追記する
                if (MainWindow.m_CommonData.signalETHER[i].strMemo.Length != 0)
                {
                    UC.IO_Button.Content += " (" + MainWindow.m_CommonData.signalETHER[i].strMemo + ")";
                }

                // メモの設定
                MainWindow.m_CommonData.EtherMonitorIO[i].Memo = MainWindow.m_CommonData.signalETHER[i].strMemo;
                // ボタンの設定
                UC.IO_Button.DataContext = MainWindow.m_CommonData.EtherMonitorIO[i];

                // モニターウィンドの記録
                UC.MonitorWin = Monitorwindow;

                // モニターパレットの記録
                UC.MonitorPaletteWin = MonitorPaletteWin;

                // UCの項目の設定
                UC.IO_Lump.DataContext = MainWindow.m_CommonData.EtherMonitorIO[i];

                // 名前
                UC.Name = TitleName + UC.IO_number;

                // 入力項目はモニターウィンドウでしか使わないので無効化しておく
                UC.IO_Lump.IsEnabled = false;

                // IOとパネルの両方で参照できるように区別用のラベルを設定
                UC.IO_label_origin = "ETHER";

                // 追加分を対象モニターのListBoxに追加する
                Ether_IOListBox.Items.Add(UC);
            }
            #endregion

            #region 時刻
            // Clock lamps take their title from the "Jikoku" resource, bind to DateMonitorIO and
            // use the origin label "CLK".
            TitleName = this.FindResource("Jikoku").ToString();
            // JIKOKU_NUM lamps are built, with memos read from signalJIKOKU.
            for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
            {
                // 点数分のメニューを作る
                UC = new UC_MonitorLump();
                UC.Type = UC_MonitorLump.IO_Type.Jikoku;
                UC.IO_label = TitleName;

                // Clock lamps get the hand cursor on OutLump, like OUT, MULTI and FREE.
                UC.OutLump.Cursor = System.Windows.Input.Cursors.Hand;
                UC.IO_number = (i + 1).ToString();
                UC.IO_index = i;
                UC.IO_Button.Content = (i + 1).ToString();
                // メモを登録してあったら追記する
                if (MainWindow.m_CommonData.signalJIKOKU[i].strMemo.Length != 0)
                {
                    UC.IO_Button.Content += " (" + MainWindow.m_CommonData.signalJIKOKU[i].strMemo + ")";
                }

                // メモの設定
                MainWindow.m_CommonData.DateMonitorIO[i].Memo = MainWindow.m_CommonData.signalJIKOKU[i].strMemo;
                // ボタンの設定
                UC.IO_Button.DataContext = MainWindow.m_CommonData.DateMonitorIO[i];

                // モニターウィンドの記録
                UC.MonitorWin = Monitorwindow;

                // モニターパレットの記録
                UC.MonitorPaletteWin = MonitorPaletteWin;

                // UCの項目の設定
                UC.IO_Lump.DataContext = MainWindow.m_CommonData.DateMonitorIO[i];

                // 名前
                UC.Name = TitleName + UC.IO_number;

                // 入力項目はモニターウィンドウでしか使わないので無効化しておく
                UC.IO_Lump.IsEnabled = false;

                // IOとパネルの両方で参照できるように区別用のラベルを設定
                UC.IO_label_origin = "CLK";

                // 追加分を対象モニターのListBoxに追加する
                Date_IOListBox.Items.Add(UC);


            }
#endregion

            #region TP_TIME
            // The title is "TP_" followed by the clock resource text. A resource text of "X" gives
            // "TP_X" and lamp names such as "TP_X1".
            TitleName = "TP_" + this.FindResource("Jikoku").ToString();
            for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
            {
                // 点数分のメニューを作る
                UC = new UC_MonitorLump();
                // TPJikoku is a separate type from the Jikoku used above, so the two clock
                // categories stay distinct by Type as well as by label.
                UC.Type = UC_MonitorLump.IO_Type.TPJikoku;
                UC.IO_label = TitleName;
                UC.IO_number = (i + 1).ToString();
                UC.IO_index = i;
                UC.IO_Button.Content = (i + 1).ToString();
                // メモを登録してあったら追記する
                if (MainWindow.m_CommonData.signalTPJIKOKU[i].strMemo.Length != 0)
                {
                    UC.IO_Button.Content += " (" + MainWindow.m_CommonData.signalTPJIKOKU[i].strMemo + ")";
                }

                // メモの設定
                MainWindow.m_CommonData.TPJikokuMonitorIO[i].Memo = MainWindow.m_CommonData.signalTPJIKOKU[i].strMemo;
                // ボタンの設定
                UC.IO_Button.DataContext = MainWindow.m_CommonData.TPJikokuMonitorIO[i];

                // モニターウィンドの記録
                UC.MonitorWin = Monitorwindow;

                // モニターパレットの記録
                UC.MonitorPaletteWin = MonitorPaletteWin;

                // UCの項目の設定
                UC.IO_Lump.DataContext = MainWindow.m_CommonData.TPJikokuMonitorIO[i];

                // 名前
                UC.Name = TitleName + UC.IO_number;

                // 入力項目はモニターウィンドウでしか使わないので無効化しておく
                UC.IO_Lump.IsEnabled = false;

                // IOとパネルの両方で参照できるように区別用のラベルを設定
                UC.IO_label_origin = "TP_CLK";

                // 追加分を対象モニターのListBoxに追加する
                TPDate_IOListBox.Items.Add(UC);
            }
            #endregion

            #region SERIAL
            // 切り出し失敗
            UC = new UC_MonitorLump();
            // The three serial items are single lamps, not loops. Each takes its caption from a
            // resource key and sets the lamp's own DataContext as well as the button's. None is
            // given an IO_number or IO_index.
            UC.IO_Button.Content = this.FindResource("CutErr").ToString();
            // モニターウィンドの記録
            UC.MonitorWin = Monitorwindow;

            // モニターパレットの記録
            UC.MonitorPaletteWin = MonitorPaletteWin;

            // UCの項目の設定
            UC.DataContext = MainWindow.m_CommonData.SerialCutMonitorIO;
            // 名前
            UC.Name = TitleName;

            // ボタンの名前
            UC.IO_label = this.FindResource("CutErr").ToString();

            // 入力項目はモニターウィンドウでしか使わないので無効化しておく
            UC.IO_Lump.IsEnabled = false;

            // IOとパネルの両方で参照できるように区別用のラベルを設定
            UC.IO_label_origin = "SER_ERR1";

            // The memo is set to empty instead of being copied from a signal array. The object
            // lives in m_CommonData, so every other holder of it sees the empty memo too.
            MainWindow.m_CommonData.SerialCutMonitorIO.Memo = "";
            // モニター用のバインドを設定
            UC.IO_Button.DataContext = MainWindow.m_CommonData.SerialCutMonitorIO;


            // 追加分を対象モニターのListBoxに追加する
            Serial_IOListBox.Items.Add(UC);

            // メカエラー
            UC = new UC_MonitorLump();
            // The mechanical error lamp binds to SerialMechaMonitorIO and is labelled "SER_ERR2".
            UC.IO_Button.Content = this.FindResource("MechaErr").ToString();
            // モニターウィンドの記録
            UC.MonitorWin = Monitorwindow;

            // モニターパレットの記録
            UC.MonitorPaletteWin = MonitorPaletteWin;
            // UCの項目の設定
            UC.DataContext = MainWindow.m_CommonData.SerialMechaMonitorIO;
            // 名前
            UC.Name = TitleName;

            // ボタンの名前
            UC.IO_label = this.FindResource("MechaErr").ToString();

            // 入力項目はモニターウィンドウでしか使わないので無効化しておく
            UC.IO_Lump.IsEnabled = false;

            // IOとパネルの両方で参照できるように区別用のラベルを設定
            UC.IO_label_origin = "SER_ERR2";

            // As for the cut-failure item, the shared object's memo is emptied before the button
            // is bound to it.
            MainWindow.m_CommonData.SerialMechaMonitorIO.Memo = "";
            // モニター用のバインドを設定
            UC.IO_Button.DataContext = MainWindow.m_CommonData.SerialMechaMonitorIO;

            // 追加分を対象モニターのListBoxに追加する
            Serial_IOListBox.Items.Add(UC);

            // タイムアウト
            UC = new UC_MonitorLump();
            // The timeout lamp performs the same assignments as the two above in a different
            // order. None of them reads a value set by another, so the order does not change the
            // result.
            UC.IO_Button.Content = this.FindResource("TimeoutErr").ToString();
            // モニターウィンドの記録
            UC.MonitorWin = Monitorwindow;

            // モニターパレットの記録
            UC.MonitorPaletteWin = MonitorPaletteWin;
            // ボタンの名前
            UC.IO_label = this.FindResource("TimeoutErr").ToString();

            // UCの項目の設定
            UC.DataContext = MainWindow.m_CommonData.SerialTimeoutMonitorIO;
            // IOとパネルの両方で参照できるように区別用のラベルを設定
            UC.IO_label_origin = "SER_ERR3";

            // SerialTimeoutMonitorIO gets an empty memo, matching the other two serial items.
            MainWindow.m_CommonData.SerialTimeoutMonitorIO.Memo = "";
            // モニター用のバインドを設定
            UC.IO_Button.DataContext = MainWindow.m_CommonData.SerialTimeoutMonitorIO;
            // 名前
            UC.Name = TitleName;

            // 入力項目はモニターウィンドウでしか使わないので無効化しておく
            UC.IO_Lump.IsEnabled = false;

            // 追加分を対象モニターのListBoxに追加する
            Serial_IOListBox.Items.Add(UC);
            #endregion

            #region BARCODE
            // スキャンクリア
            UC = new UC_MonitorLump();
            // The two scan-clear lamps share this control's resource dictionary. Their caption and
            // label come from signalBarcodeClear[0] and [1].strName, while their memo comes from
            // signalBarcode at the same index.
            UC.Resources = this.Resources;
            // The caption is a name from the signal data, not a resource lookup, so it shows
            // whatever strName holds.
            UC.IO_Button.Content = MainWindow.m_CommonData.signalBarcodeClear[0].strName;
            // モニターウィンドの記録
            UC.MonitorWin = Monitorwindow;

            // モニターパレットの記録
            UC.MonitorPaletteWin = MonitorPaletteWin;

            // UCの項目の設定
            UC.DataContext = MainWindow.m_CommonData.BarcodeScanClearMonitorIO;
            // 名前
            UC.Name = TitleName;

            // ボタンの名前
            UC.IO_label = MainWindow.m_CommonData.signalBarcodeClear[0].strName;

            // 入力項目はモニターウィンドウでしか使わないので無効化しておく
            UC.IO_Lump.IsEnabled = false;

            // IOとパネルの両方で参照できるように区別用のラベルを設定
            UC.IO_label_origin = "BAR_ERR1";

            // メモ
            MainWindow.m_CommonData.BarcodeScanClearMonitorIO.Memo = MainWindow.m_CommonData.signalBarcode[0].strMemo;

            // モニター用のバインドを設定
            UC.IO_Button.DataContext = MainWindow.m_CommonData.BarcodeScanClearMonitorIO;

            // 追加分を対象モニターのListBoxに追加する
            Barcode_IOListBox.Items.Add(UC);

            // スキャンクリア2
            UC = new UC_MonitorLump();
            // This second scan-clear lamp is added second but carries the origin label "BAR_ERR5".
            // Barcode_IOListBox ends up ordered BAR_ERR1, BAR_ERR5, BAR_ERR2, BAR_ERR3, BAR_ERR4,
            // so the number in the label does not give the list position.
            UC.Resources = this.Resources;
            // Index 1 requires both signalBarcodeClear and signalBarcode to hold at least two
            // entries, or indexing throws.
            UC.IO_Button.Content = MainWindow.m_CommonData.signalBarcodeClear[1].strName;
            // モニターウィンドの記録
            UC.MonitorWin = Monitorwindow;

            // モニターパレットの記録
            UC.MonitorPaletteWin = MonitorPaletteWin;

            // UCの項目の設定
            UC.DataContext = MainWindow.m_CommonData.BarcodeScanClear2MonitorIO;
            // 名前
            UC.Name = TitleName;

            // ボタンの名前
            UC.IO_label = MainWindow.m_CommonData.signalBarcodeClear[1].strName;

            // 入力項目はモニターウィンドウでしか使わないので無効化しておく
            UC.IO_Lump.IsEnabled = false;

            // IOとパネルの両方で参照できるように区別用のラベルを設定
            UC.IO_label_origin = "BAR_ERR5";

            // The memo comes from signalBarcode[1], a different array from the one supplying the
            // caption above.
            MainWindow.m_CommonData.BarcodeScanClear2MonitorIO.Memo = MainWindow.m_CommonData.signalBarcode[1].strMemo;
            // モニター用のバインドを設定
            UC.IO_Button.DataContext = MainWindow.m_CommonData.BarcodeScanClear2MonitorIO;

            // 追加分を対象モニターのListBoxに追加する
            Barcode_IOListBox.Items.Add(UC);



            // バーコードテキストクリア
            UC = new UC_MonitorLump();
            // Captions for the remaining barcode and log lamps are resource keys looked up through
            // this control, which resolve because the constructor copies the main window's Resources.
            UC.IO_Button.Content = this.FindResource("バーコードテキストクリア").ToString();
            // モニターウィンドの記録
            UC.MonitorWin = Monitorwindow;

            // モニターパレットの記録
            UC.MonitorPaletteWin = MonitorPaletteWin;

            // UCの項目の設定
            UC.DataContext = MainWindow.m_CommonData.BarcodeTextClearMonitorIO;
            // 名前
            UC.Name = TitleName;

            // ボタンの名前
            UC.IO_label = this.FindResource("バーコードテキストクリア").ToString();

            // 入力項目はモニターウィンドウでしか使わないので無効化しておく
            UC.IO_Lump.IsEnabled = false;

            // IOとパネルの両方で参照できるように区別用のラベルを設定
            UC.IO_label_origin = "BAR_ERR2";

            // The text-clear item has no source memo, so its shared object's memo is set to empty.
            MainWindow.m_CommonData.BarcodeTextClearMonitorIO.Memo = "";
            // モニター用のバインドを設定
            UC.IO_Button.DataContext = MainWindow.m_CommonData.BarcodeTextClearMonitorIO;


            

            // 追加分を対象モニターのListBoxに追加する
            Barcode_IOListBox.Items.Add(UC);

            // 登録クリア
            UC = new UC_MonitorLump();
            // The registration-clear lamp binds both itself and its button to
            // BarcodeWriteClearMonitorIO and is labelled "BAR_ERR3".
            UC.IO_Button.Content = this.FindResource("バーコード登録クリア").ToString();
            // モニターウィンドの記録
            UC.MonitorWin = Monitorwindow;

            // モニターパレットの記録
            UC.MonitorPaletteWin = MonitorPaletteWin;
            // ボタンの名前
            UC.IO_label = this.FindResource("バーコード登録クリア").ToString();

            // UCの項目の設定
            UC.DataContext = MainWindow.m_CommonData.BarcodeWriteClearMonitorIO;
            // 名前
            UC.Name = TitleName;

            // IOとパネルの両方で参照できるように区別用のラベルを設定
            UC.IO_label_origin = "BAR_ERR3";

            MainWindow.m_CommonData.BarcodeTextClearMonitorIO.Memo = "";
            // モニター用のバインドを設定
            UC.IO_Button.DataContext = MainWindow.m_CommonData.BarcodeWriteClearMonitorIO;

            // 入力項目はモニターウィンドウでしか使わないので無効化しておく
            UC.IO_Lump.IsEnabled = false;

            // 追加分を対象モニターのListBoxに追加する
            Barcode_IOListBox.Items.Add(UC);

            // 切り出し失敗
            UC = new UC_MonitorLump();
            // The cut-failure lamp binds to BarcodeCutErrMonitorIO and is labelled "BAR_ERR4". It
            // is the last item added to Barcode_IOListBox.
            UC.IO_Button.Content = this.FindResource("バーコード切り出し失敗").ToString();
            // モニターウィンドの記録
            UC.MonitorWin = Monitorwindow;

            // モニターパレットの記録
            UC.MonitorPaletteWin = MonitorPaletteWin;
            // ボタンの名前
            UC.IO_label = this.FindResource("バーコード切り出し失敗").ToString();

            // UCの項目の設定
            UC.DataContext = MainWindow.m_CommonData.BarcodeCutErrMonitorIO;
            // 名前
            UC.Name = TitleName;

            // IOとパネルの両方で参照できるように区別用のラベルを設定
            UC.IO_label_origin = "BAR_ERR4";

            // The memo is emptied on the shared BarcodeCutErrMonitorIO before the button is bound
            // to it.
            MainWindow.m_CommonData.BarcodeCutErrMonitorIO.Memo = "";
            // モニター用のバインドを設定
            UC.IO_Button.DataContext = MainWindow.m_CommonData.BarcodeCutErrMonitorIO;

            // 入力項目はモニターウィンドウでしか使わないので無効化しておく
            UC.IO_Lump.IsEnabled = false;

            // 追加分を対象モニターのListBoxに追加する
            Barcode_IOListBox.Items.Add(UC);
            #endregion

            #region ログエラー
            // The log error lamp is the only item in Log_IOListBox. Its caption and label both
            // come from the "ログエラー" resource key.
            UC = new UC_MonitorLump();
            UC.IO_Button.Content = this.FindResource("ログエラー").ToString();
            // モニターウィンドの記録
            UC.MonitorWin = Monitorwindow;

            // モニターパレットの記録
            UC.MonitorPaletteWin = MonitorPaletteWin;

            // UCの項目の設定
            UC.DataContext = MainWindow.m_CommonData.LogErrMonitorIO;
            // 名前
            UC.Name = TitleName;

            // ボタンの名前
            UC.IO_label = this.FindResource("ログエラー").ToString();

            // 入力項目はモニターウィンドウでしか使わないので無効化しておく
            UC.IO_Lump.IsEnabled = false;

            // IOとパネルの両方で参照できるように区別用のラベルを設定
            UC.IO_label_origin = "LOG_ERR1";

            // LogErrMonitorIO is shared through m_CommonData, so setting its memo to empty here
            // clears it for every view bound to that object.
            MainWindow.m_CommonData.LogErrMonitorIO.Memo = "";
            // モニター用のバインドを設定
            UC.IO_Button.DataContext = MainWindow.m_CommonData.LogErrMonitorIO;


            // 追加分を対象モニターのListBoxに追加する
            Log_IOListBox.Items.Add(UC);
            #endregion
        }
    }
}
