using System;
using System.IO.Ports;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using WelvaVia.Forms;
using WelvaVia.UserControls;
using System.Runtime.InteropServices;
using static WelvaVia.WinComu_Select_Detail;
using System.Globalization;

namespace WelvaVia
{
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// ダイアログログ結果
        /// </summary>
        public Comu_select_class _class_detail = new Comu_select_class()
        {
            WinComu_cbox_pro_Check = false,
            WinComu_cbox_in_M_Check = false,
            WinComu_cbox_out_M_Check = false,
            WinComu_cbox_flg_M_Check = false,
            WinComu_cbox_ether_M_Check = false,
            WinComu_cbox_tp_M_Check = false,
            WinComu_cbox_multi_M_Check = false,
            WinComu_cbox_free_M_Check = false,
            WinComu_cbox_tima_M_Check = false,
            WinComu_cbox_counta_M_Check = false,
            WinComu_cbox_clock_M_Check = false,
            WinComu_cbox_tp_clock_M_Check = false,
            WinComu_cbox_serial_M_Check = false,

            WinComu_cbox_tima_F_Check = false,
            WinComu_cbox_counta_F_Check = false,
            WinComu_cbox_multi_F_Check = false,
            WinComu_cbox_free_F_Check = false,
            WinComu_cbox_text_F_Check = false,
            WinComu_cbox_serial_set_F_Check = false,
            WinComu_cbox_serial_F_Check = false,
            WinComu_cbox_barcode_F_Check = false,
            WinComu_cbox_init_F_Check = false,
            WinComu_cbox_onoffroop_F_Check = false,
            WinComu_cbox_hardtima_F_Check = false,
            WinComu_cbox_clock_F_Check = false,

            WinComu_cbox_log_Check = false,
            WinComu_cbox_para_Check = false
        };

        // CUSTOMIZE 2017/10/13
        /// <summary>
        /// WinUSBデバイスアクセス
        /// </summary>
        private WinUsbDevice myWinUsbDevice = new WinUsbDevice();

        /// <summary>
        /// デバイスの情報
        /// </summary>
        private DeviceManagement myDeviceManagement = new DeviceManagement();

        // MAINWINDOW MESSAGE INIT
        /// <summary>
        /// OFF 画像
        /// </summary>
        public BitmapImage bmpImage_OFF = new BitmapImage();
        /// <summary>
        /// ON 画像
        /// </summary>
        public BitmapImage bmpImage_ON = new BitmapImage();
        /// <summary>
        /// ギア 画像
        /// </summary>
        public BitmapImage bmpImage_Gear = new BitmapImage();

        private DispatcherTimer timer = new DispatcherTimer();


        private App app = System.Windows.Application.Current as App;
        ObservableCollection<CustomInputBox> FlgItems = new ObservableCollection<CustomInputBox>();

        public GridLength lastRowHeight = GridLength.Auto;

        /// <summary>
        /// ストップウォッチ
        /// </summary>
        System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// メインウィンドウ
        /// </summary>
        public MainWindow()
        {
            Common.UndoFlg = false;

            InitializeComponent();
            {
                // スプラッシュ画面の表示
                FormSplash formSplash = new FormSplash();
                formSplash.Show();

                //ウィンドウの表示位置とサイズを復元する
                RecoverWindowBounds();
                {
                    //ウィンドウにドラッグ＆ドロップの操作を許可するか設定します(false:許可しない、true:許可する)
                    EnableDragDrop(this);

                    FileName_Changed(2);

                    // MAINWINDOW MESSAGE INIT
                    m_CommonData.main = this;           // メインウィンドウにデータ参照を渡します

                    LanguageSwitch(0);

                    System.Diagnostics.Stopwatch startWatch = new System.Diagnostics.Stopwatch();
                    startWatch.Start();     // ストップウォッチを開始

                    Common.main = this;

                    // デフォルトで「メイリオ」フォント適用する。
                    FontFamily meiryo = new FontFamily("メイリオ");
                    Style defStyle = new Style(typeof(Window));
                    defStyle.Setters.Add(new Setter(FontFamilyProperty, meiryo));
                    FrameworkElement.StyleProperty.OverrideMetadata(typeof(Window), new FrameworkPropertyMetadata(defStyle));

                    #region 初期化
                    // 入力コメント初期化
                    for (int i = 0; i < CommonData.IN_NUM; i++)
                    {
                        m_CommonData.signalIN[i].strName = "IN" + (i + 1).ToString();       // 入力名初期化
                        m_CommonData.signalIN[i].strMemo = "";                              // 入力装置初期化
                        m_CommonData.signalIN[i].strCommand = (i + 1).ToString("X4");         // 入力コマンド初期化
                        m_CommonData.signalIN[i].strNo = (i + 1).ToString();                // 通し番号初期化
                    }
                    // 出力コメント初期化
                    for (int i = 0; i < CommonData.OUT_NUM; i++)
                    {
                        m_CommonData.signalOUT[i].strName = "OUT" + (i + 1).ToString();     // 出力名初期化
                        m_CommonData.signalOUT[i].strMemo = "";                             // 出力装置初期化
                        m_CommonData.signalOUT[i].strCommand = (i + 2).ToString("X4");        // 出力コマンド初期化
                        m_CommonData.signalOUT[i].strNo = (i + 1).ToString();               // 通し番号初期化

                    }
                    // フラグコメント初期化
                    for (int i = 0; i < CommonData.FLAG_NUM; i++)
                    {
                        m_CommonData.signalFLAG[i].strName = "FLG" + (i + 1).ToString();    // フラグ名初期化
                        m_CommonData.signalFLAG[i].strMemo = "";                            // フラグ装置初期化
                        m_CommonData.signalFLAG[i].strCommand = (i + 3).ToString("X4");       // フラグコマンド初期化
                        m_CommonData.signalFLAG[i].strNo = (i + 1).ToString();              // 通し番号初期化
                    }


                    // マルチコメント初期化
                    for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
                    {
                        m_CommonData.signalMulti[i].strName = "MULTI" + (i + 1).ToString();     // マルチ名初期化
                        m_CommonData.signalMulti[i].strMemo = "";                               // マルチ装置初期化
                        m_CommonData.signalMulti[i].strCommand = (i + 6).ToString("X4");          // マルチコマンド初期化
                        m_CommonData.signalMulti[i].strNo = (i + 1).ToString();                 // 通し番号初期化
                    }
                    // イーサネットコメント初期化
                    for (int i = 0; i < CommonData.ETHER_NUM; i++)
                    {
                        m_CommonData.signalETHER[i].strName = "Ether" + (i + 1).ToString();    // イーサネット名初期化
                        m_CommonData.signalETHER[i].strMemo = "";                              // イーサネット装置初期化
                        m_CommonData.signalETHER[i].strCommand = (i + 4).ToString("X4");         // イーサネットコマンド初期化
                        m_CommonData.signalETHER[i].strNo = (i + 1).ToString();                // 通し番号初期化
                    }
                    // タイマーコメント初期化
                    for (int i = 0; i < CommonData.TIMER_NUM; i++)
                    {
                        m_CommonData.signalTIMER[i].strName = "TMR" + (i + 1).ToString();     // タイマー名初期化
                        m_CommonData.signalTIMER[i].strMemo = "";                             // タイマー装置初期化
                        m_CommonData.signalTIMER[i].strCommand = (i + 8).ToString("X4");        // タイマーコマンド初期化
                        m_CommonData.signalTIMER[i].strNo = (i + 1).ToString();               // 通し番号初期化
                    }
                    // カウンタコメント初期化
                    for (int i = 0; i < CommonData.COUNTER_NUM; i++)
                    {
                        m_CommonData.signalCOUNTER[i].strName = "CNT" + (i + 1).ToString();     // カウンタ名初期化
                        m_CommonData.signalCOUNTER[i].strMemo = "";                             // カウンタ装置初期化
                        m_CommonData.signalCOUNTER[i].strCommand = (i + 9).ToString("X4");        // カウンタコマンド初期化
                        m_CommonData.signalCOUNTER[i].strNo = (i + 1).ToString();               // 通し番号初期化
                    }
                    // フリーコメント初期化
                    for (int i = 0; i < CommonData.FREE_NUM; i++)
                    {
                        m_CommonData.signalFREE[i].strName = "FREE" + (i + 1).ToString();       // フリー名初期化
                        m_CommonData.signalFREE[i].strMemo = "";                                // フリー装置初期化
                        m_CommonData.signalFREE[i].strCommand = (i + 7).ToString("X4");           // フリーコマンド初期化
                        m_CommonData.signalFREE[i].strNo = (i + 1).ToString();                  // 通し番号初期化
                    }
                    // シリアルコメント初期化
                    for (int i = 0; i < CommonData.SERIAL_NUM; i++)
                    {
                        m_CommonData.signalSERIAL[i].strName = "SER" + (i + 1).ToString();       // シリアル名初期化
                        m_CommonData.signalSERIAL[i].strMemo = "";                               // シリアル装置初期化
                        m_CommonData.signalSERIAL[i].strCommand = (i + 10).ToString("X4");         // シリアルコマンド初期化
                        m_CommonData.signalSERIAL[i].strNo = (i + 1).ToString();                 // 通し番号初期化
                    }
                    // TPコメント初期化
                    for (int i = 0; i < CommonData.TP_NUM; i++)
                    {
                        m_CommonData.signalTP[i].strName = "TP" + (i + 1).ToString();           // TP名初期化
                        m_CommonData.signalTP[i].strMemo = "";                                  // TP装置初期化
                        m_CommonData.signalTP[i].strCommand = (i + 5).ToString("X4");             // TPコマンド初期化
                        m_CommonData.signalTP[i].strNo = (i + 1).ToString();                    // 通し番号初期化
                    }
                    // 時刻コメント初期化
                    for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
                    {
                        m_CommonData.signalJIKOKU[i].strName = this.FindResource("CLK").ToString() + (i + 1).ToString();     // 時刻名初期化
                        m_CommonData.signalJIKOKU[i].strMemo = "";                                                          // 時刻装置初期化
                        m_CommonData.signalJIKOKU[i].strCommand = (i + 14).ToString("X4");                                    // 時刻コマンド初期化
                        m_CommonData.signalJIKOKU[i].strNo = (i + 1).ToString();                                            // 通し番号初期化
                    }
                    // TP時刻コメント初期化
                    for (int i = 0; i < CommonData.TPJIKOKU_NUM; i++)
                    {
                        m_CommonData.signalTPJIKOKU[i].strName = this.FindResource("TPCLK").ToString() + (i + 1).ToString();       // TP時刻名初期化
                        m_CommonData.signalTPJIKOKU[i].strMemo = "";                                                            // TP時刻装置初期化
                        m_CommonData.signalTPJIKOKU[i].strCommand = (i + 28).ToString("X4");                                      // TP時刻コマンド初期化
                        m_CommonData.signalTPJIKOKU[i].strNo = (i + 1).ToString();                                              // 通し番号初期化
                    }

                    // バーコードテキストコメント初期化
                    for (int i = 0; i < CommonData.BARCODETEXT_NUM; i++)
                    {
                        m_CommonData.signalBARCODETEXT[i].strName = this.FindResource("BarcodeText").ToString() + (i + 1).ToString();      // バーコードテキスト名初期化
                        m_CommonData.signalBARCODETEXT[i].strMemo = "";                                                                   // バーコードテキスト装置初期化
                        m_CommonData.signalBARCODETEXT[i].strNo = (i + 1).ToString();                                                     // 通し番号初期化
                    }

                    // 定周期用TP整数初期化
                    for (int i = 0; i < CommonData.TP_HENSU_NUM; i++)
                    {
                        m_CommonData.signalTPSEISU[i].strName = this.FindResource("TP整数").ToString() + (i + 1).ToString();              // TP整数名初期化
                        m_CommonData.signalTPSEISU[i].strMemo = "";                                                                    // TP整数装置初期化
                        m_CommonData.signalTPSEISU[i].strCommand = (i + 1).ToString("X4");                                               // TP整数コマンド初期化
                        m_CommonData.signalTPSEISU[i].strNo = (i + 1).ToString();                                                      // 通し番号初期化
                    }
                    // 定周期用TP少数初期化
                    for (int i = 0; i < CommonData.TP_HENSU_NUM; i++)
                    {
                        m_CommonData.signalTPSHOSU[i].strName = this.FindResource("TP小数").ToString() + (i + 1).ToString();              // TP小数名初期化
                        m_CommonData.signalTPSHOSU[i].strMemo = "";                                                                    // TP小数装置初期化
                        m_CommonData.signalTPSHOSU[i].strCommand = (i + 2).ToString("X4");                                               // TP小数コマンド初期化
                        m_CommonData.signalTPSHOSU[i].strNo = (i + 1).ToString();                                                      // 通し番号初期化
                    }

                    // 定周期用ether整数初期化
                    for (int i = 0; i < CommonData.ETHER_HENSU_NUM; i++)
                    {
                        m_CommonData.signalEtherSEISU[i].strName = this.FindResource("Ether整数").ToString() + (i + 1).ToString();              // Ether整数名初期化
                        m_CommonData.signalEtherSEISU[i].strMemo = "";                                                                    // Ether整数装置初期化
                        m_CommonData.signalEtherSEISU[i].strCommand = (i + 33).ToString("X4");                                               // Ether整数コマンド初期化
                        m_CommonData.signalEtherSEISU[i].strNo = (i + 1).ToString();                                                      // 通し番号初期化
                    }
                    // 定周期用ether少数初期化
                    for (int i = 0; i < CommonData.ETHER_HENSU_NUM; i++)
                    {
                        m_CommonData.signalEtherSHOSU[i].strName = this.FindResource("Ether小数").ToString() + (i + 1).ToString();              // Ether小数名初期化
                        m_CommonData.signalEtherSHOSU[i].strMemo = "";                                                                    // Ether小数装置初期化
                        m_CommonData.signalEtherSHOSU[i].strCommand = (i + 34).ToString("X4");                                               // Ether小数コマンド初期化
                        m_CommonData.signalEtherSHOSU[i].strNo = (i + 1).ToString();                                                      // 通し番号初期化
                    }

                    // ログコメント初期化
                    for (int i = 0; i < CommonData.LOG_NUM; i++)
                    {
                        m_CommonData.signalLOG[i].strName = "LOG" + (i + 1).ToString();            // ログ名初期化
                        m_CommonData.signalLOG[i].strMemo = "";                                    // ログ装置初期化
                    }

                    // バーコード登録コマンド初期化
                    for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
                    {
                        m_CommonData.signalBarcode[i].strName = this.FindResource("BarMatch").ToString() + (i + 1).ToString();                  // バーコード登録 名称
                        m_CommonData.signalBarcode[i].strCommand = 13.ToString("X4");                                                                                               // バーコード登録 コマンド
                        m_CommonData.signalBarcode[i].strNo = (i + 1).ToString();                                                                                                   // バーコード登録 番号
                        m_CommonData.signalBarcode[i].strMemo = this.FindResource("設定").ToString() + (i + 1).ToString();                                                // バーコード登録 装置

                    }

                    // バーコード登録コマンドクリア初期化
                    for (int i = 0; i < CommonData.BARCODE_SET_NUM; i++)
                    {
                        m_CommonData.signalBarcodeClear[i].strName = this.FindResource("最新スキャン値クリア").ToString() + (i + 1).ToString();                  // 最新スキャン値 クリア信号 名称

                        if (i == 0)
                        {
                            m_CommonData.signalBarcodeClear[i].strCommand = 29.ToString("X4");                                                                                      // 最新スキャン値 クリア信号 コマンド
                        }
                        else
                        {
                            m_CommonData.signalBarcodeClear[i].strCommand = 36.ToString("X4");
                        }
                        m_CommonData.signalBarcodeClear[i].strNo = (i + 1).ToString();                                                                                                           // バーコード登録 番号
                        m_CommonData.signalBarcodeClear[i].strMemo = this.FindResource("設定").ToString() + (i + 1).ToString();                                                    // バーコード登録 装置

                    }

                    SelItem_Text_Set();

                    #endregion

                    // 論理回路データのセット
                    DataContext = m_CommonData;

                    //出力データ設定 
                    ObservableCollection<CustomInputBox> OutItems = new ObservableCollection<CustomInputBox>();
                    for (int i = 0; i < CommonData.OUT_NUM; i++)
                    {
                        DataIn(m_CommonData.programOutData[i], newProgramData());    // the blank row
                        CustomInputBox newInput = new CustomInputBox();
                        newInput.DataSet(CustomInputBox.UserInputBoxType.Out, i);
                        newInput.Margin = new Thickness(1, 1, 0, 1);
                        newInput.Name = "InputOut" + (i + 1).ToString("D2");
                        newInput.DataContext = m_CommonData;
                        OutItems.Add(newInput);
                    }
                    lstOut.ItemsSource = OutItems;

                    FlgItems = new ObservableCollection<CustomInputBox>();
                    for (int i = 0; i < CommonData.FLAG_NUM; i++)
                    {
                        DataIn(m_CommonData.programFlgData[i], newProgramData());    // the blank row
                        CustomInputBox newInput = new CustomInputBox();
                        newInput.DataSet(CustomInputBox.UserInputBoxType.Flag, i);
                        newInput.Margin = new Thickness(1, 1, 0, 1);
                        newInput.Name = "InputFlg" + (i + 1).ToString("D2");
                        m_CommonData.programFlgData[i].OUTorFLG = true;
                        newInput.DataContext = m_CommonData;
                        FlgItems.Add(newInput);
                    }

                    // CustomInputBox用にListBoxItemのスタイルを上書きして指定する
                    Style flypeStyle = new Style(typeof(ListBoxItem));
                    flypeStyle.Setters.Add(new EventSetter(ListBoxItem.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(FlgListBox_PreviewMouseLeftButtonDown1)));
                    flypeStyle.Setters.Add(new EventSetter(ListBoxItem.PreviewMouseUpEvent, new MouseButtonEventHandler(FlgListBox_PreviewMouseLeftButtonUp)));
                    flypeStyle.Setters.Add(new EventSetter(ListBoxItem.PreviewMouseMoveEvent, new System.Windows.Input.MouseEventHandler(FlgListBox_PreviewMouseMove1)));
                    flypeStyle.Setters.Add(new EventSetter(ListBoxItem.DragOverEvent, new System.Windows.DragEventHandler(FlgListBox_DragOver)));
                    flypeStyle.Setters.Add(new EventSetter(ListBoxItem.QueryContinueDragEvent, new System.Windows.QueryContinueDragEventHandler(FlgListBox_QueryContinueDrag)));
                    flypeStyle.Setters.Add(new Setter(HorizontalAlignmentProperty, System.Windows.HorizontalAlignment.Stretch));
                    flypeStyle.Setters.Add(new Setter(HorizontalContentAlignmentProperty, System.Windows.HorizontalAlignment.Stretch));
                    lstFlg.ItemContainerStyle = flypeStyle;
                    lstFlg.ItemsSource = FlgItems;                  // リストビューにフリップフロップを登録

#if true
                    // CUSTOMIZE 2017/11/06 Flyp_Flopの一要素としてドロップを受け取る
                    lstFlg.AllowDrop = true;
                    lstFlg.Drop += new System.Windows.DragEventHandler(FlgListBox_Drop);
#endif
                    // CUSTOMIZE 2017/09/20
                    LogSettingClear();

                    // ログ読み出し画面の配置
                    UserSD_Read SD_Read_B = new UserSD_Read();
                    SD_Read_B.DataContext = m_CommonData;
                    SD_Read_B.Resources = this.Resources;                   // サブウィンドウにメインウィンドウのリソースを渡す

                    SD_Read_B.Name = "SD_Read";
                    LogPanel.Children.Add(SD_Read_B);

                    //  数字:ラベル の対応
                    for (int i = 0; i <= 13; i++)
                    {
                        //  status
                        Common.m_lstSelection.Add(i);
                        Common.m_lstSelection_b.Add(false);
                    }

                    //  数字:ラベル の対応
                    for (int i = 0; i <= 10; i++)
                    {
                        //  status
                        Common.m_lstSelection_OFF.Add(i);
                        Common.m_lstSelection_b_OFF.Add(false);
                    }


                    //  数字:ラベル の対応
                    for (int i = 0; i <= 6; i++)
                    {
                        //  status
                        Common.m_lstSelection_Log.Add(i);
                        Common.m_lstSelection_b_Log.Add(false);
                    }

                    // Ethernet パラメータの初期化
                    EtherPameterClear();

                    // シリアルの初期化
                    Read_File_SerialMachines();

                    // CUSTOMIZE ユーザ・ﾌｧｲﾙからﾊﾟﾗﾒｰﾀの読み込み
                    Read_File_User_SerialMachines();

                    Main_Function _Func = new WelvaVia.UserControls.Main_Function();
                    // CUSTOMIZE コントロールをユーザコントロールのサイズに合わせる
                    _Func.mainwindow = this;
                    Thickness margin_Func = _Func.Margin;
                    margin_Func.Left = 10;
                    margin_Func.Right = 10;
                    margin_Func.Top = -5;
                    margin_Func.Bottom = 10;
                    _Func.Margin = margin_Func;
                    _Func.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    _Func.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    _Func.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
                    _Func.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                    FunctionPanel.Children.Add(_Func);

                    #region INI設定
                    //  INI │ 設定
                    Ini_Value_Set();
                    #endregion

                    #region 定数系 定義
                    // 画像 : OFF
                    bmpImage_OFF = new BitmapImage(new Uri("pack://application:,,,/Resources/circle_off.png"));
                    // 画像 : ON
                    bmpImage_ON = new BitmapImage(new Uri("pack://application:,,,/Resources/circle_on.png"));

                    Common.bmpImage_Name_Nomal = new BitmapImage(new Uri("pack://application:,,,/Resources/pen_nomal.png"));
                    Common.bmpImage_Name_ON = new BitmapImage(new Uri("pack://application:,,,/Resources/pen_on.png"));

                    // 画像 : 設定
                    bmpImage_Gear = new BitmapImage(new Uri("pack://application:,,,/Resources/gear.png"));

                    // 通信環境:検索
                    Common.bmpImage_Serch_Nomal = new BitmapImage(new Uri("pack://application:,,,/Resources/search_blue.png"));

                    // 通信環境:クロス
                    Common.bmpImage_Serch_Cross = new BitmapImage(new Uri("pack://application:,,,/Resources/thick_close.png"));

                    #endregion

                    #region 機能設定値の表示　初期値
                    Func_Disp_Text_Set();

                    Forms.WinSigSelect_Func Sigsele_F = new Forms.WinSigSelect_Func(new Forms.WinSigSelect_Func.sigsele_lst_class()
                    {
                        signalitem = null,
                        WinSigSele_text = "",
                        Tag_Kind = 0,
                        Tag_Num = 0,
                        ONOFF_Num = 0,
                        ONOFF = ""
                    });
                    Sigsele_F.Close();
                    #endregion

                    Main_MEMO memo = new WelvaVia.UserControls.Main_MEMO();
                    memo.mainwindow = this;
                    memo.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    memo.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    memo.VerticalContentAlignment = System.Windows.VerticalAlignment.Stretch;
                    memo.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Stretch;
                    MemoPanel.Children.Add(memo);

                    parametar.prjName.DataContext = m_CommonData.etherData;


                    parametar.Main_Para_Group.DataContext = m_CommonData.etherData;

                    // 20180326
                    parametar.Main_Date_Group.DataContext = m_CommonData.ctData;
                    parametar.Bar_Lang_Group.DataContext = m_CommonData.barcodeData;



                    parametar.Parameter_Set(m_CommonData.etherData);

                    timer.Interval = TimeSpan.FromSeconds(1);
                    timer.Tick += parametar.timerEvent;

                    bool jdg_read = true;

                    picFilePass = Common.sioFilePass;                               //  変更時にForms.Com_File_Acc.cs参照↓
                    if (picFilePass != "")
                    {
                        URskip = 1;
                        if (readSioFile() == false)
                        {
                            FileName_Changed(2);
                            picFilePass = "";
                            jdg_read = false;
                        }
                        else
                        {
                            picFilePass = "";
                            FileName_Changed(0);
                            jdg_read = true;
                        }
                        URskip = 0;
                    }

                    /************************************************/
                    //      言語ファイルの読み込み
                    /************************************************/
                    ReadIni();

                    #region 起動処理にかかった時間測定

                    /****************************************/
                    //      動作テスト
                    /****************************************/

                    Console.WriteLine("■起動にかかった時間");

                    // 時間を取得する
                    TimeSpan ts = startWatch.Elapsed;

                    // 取得結果（経過時間）を、コンソールに出力する
                    Console.WriteLine(string.Format("　{0}", ts));

                    // 取得結果（経過時間）を時間単位に変換し、コンソールに出力する
                    Console.WriteLine(string.Format("　{0}時間 {1}分 {2}秒 {3}ミリ秒",
                        ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds));

                    // 取得結果（経過時間）を、ミリ秒(MS)単位に変換し、コンソールに出力する
                    Console.WriteLine(string.Format("　{0}ミリ秒", startWatch.ElapsedMilliseconds));
                    #endregion

                    // ==================================================================================================
                    // 初期言語の設定値
                    // ==================================================================================================

                    Language_SelectionChanged(Now_Langage);

                    // ==================================================================================================
                    Common.UndoFlg = true;

                    // テストで使えるようにしておきます
                    Common.ctrlUsbDevice.FrmMain = this;

                    // Undoメニュー初期化
                    for (int j = 0; j < Undo_Redo; j++)
                    {
                        Undo_Redo_Data Data = new Undo_Redo_Data();
                        undo_redo_Data.Add(Data);
                        undo_redo_Data[j] = new Undo_Redo_Data();
                    }
                    undo_Redo_Data_Check = new Undo_Redo_Data();

                    undo_redo_ProgramSave(0);
                    m_CommonData.picUndo_Ene = false;
                    m_CommonData.picRedo_Ene = false;

                    // スプラッシュ表示させる時間
                    System.Threading.Thread.Sleep(1000);
                    // スプラッシュ画面を閉じる
                    formSplash.Close();

                    if (jdg_read == false)
                    {
                        m_CommonData.StatusBarMsg = this.FindResource("ファイルの読み込みに失敗しました").ToString();
                    }
                }
                // 小数点の取得
                string strDecimal = "1.1";

                double OutValue = 0.0;
                double ParsedValue;
                if (Ex_France.TryParseFloat(strDecimal, out ParsedValue))
                {
                    OutValue = ParsedValue;
                    System.Console.WriteLine("TryParseFloat : " + ParsedValue.ToString());
                }

                if (OutValue.ToString().Contains("."))
                {
                    m_CommonData.D_DP = ".";
                }
                else if (OutValue.ToString().Contains(","))
                {
                    m_CommonData.D_DP = ",";
                }

                // PC ﾊﾞｰｼﾞｮﾝ 文字列 取得
                string[] PC_VerStrA = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString().Split('.');
                // PC ﾊﾞｰｼﾞｮﾝ 数値 変換
                double f_PC_ver = 0.0;
                if (Ex_France.TryParseFloat(PC_VerStrA[0] + m_CommonData.D_DP + PC_VerStrA[1], out f_PC_ver))
                {
                    Common.g_PCVer[0] = f_PC_ver;
                }
                if (Ex_France.TryParseFloat(PC_VerStrA[2] + m_CommonData.D_DP + PC_VerStrA[3], out f_PC_ver))
                {
                    Common.g_PCVer[1] = f_PC_ver;
                }
            }
        }

        /// <summary>
        /// 選択肢の名前とコマンドの設定（起動時と言語の切替え後）
        /// </summary>
        private void SelItem_Text_Set()
        {
            // On セレクション
            m_CommonData.selItemOnItem1[0].strName[0] = this.FindResource("-").ToString();              // NC
            m_CommonData.selItemOnItem1[0].strCommand = 0.ToString("X4");                                       // NC
            m_CommonData.selItemOnItem1[6].strName[0] = this.FindResource("RUN").ToString();      // ＲＵＮ
            m_CommonData.selItemOnItem1[6].strCommand = 11.ToString("X4");                                      // ＲＵＮ
            m_CommonData.selItemOnItem1[7].strName[0] = this.FindResource("INIT").ToString();    // ＩＮＩＴ
            m_CommonData.selItemOnItem1[7].strCommand = 12.ToString("X4");                                      // ＩＮＩＴ

            m_CommonData.selItemOnItem1[15].strName[0] = this.FindResource("BarMatch").ToString();      // ＢａｒＭａｔｃｈ
            m_CommonData.selItemOnItem1[15].strCommand = 13.ToString("X4");                                      // ＢａｒＭａｔｃｈ
            m_CommonData.selItemOnItem1[16].strName[0] = this.FindResource("周期").ToString();      // TP定周期
            m_CommonData.selItemOnItem1[16].strCommand = 22.ToString("X4");                                      // TP定周期
            m_CommonData.selItemOnItem1[17].strName[0] = this.FindResource("信号変化").ToString();      // 信号変化検出
            m_CommonData.selItemOnItem1[17].strCommand = 23.ToString("X4");                                      // 信号変化検出
            m_CommonData.selItemOnItem1[18].strName[0] = this.FindResource("切出しｴﾗｰ").ToString();      // 切出しｴﾗｰ
            m_CommonData.selItemOnItem1[18].strCommand = 24.ToString("X4");                                      // 切出しｴﾗｰ
            m_CommonData.selItemOnItem1[19].strName[0] = this.FindResource("ﾀｲﾑｱｳﾄｴﾗｰ").ToString();      // ﾀｲﾑｱｳﾄｴﾗｰ
            m_CommonData.selItemOnItem1[19].strCommand = 25.ToString("X4");                                      // ﾀｲﾑｱｳﾄｴﾗｰ
            m_CommonData.selItemOnItem1[20].strName[0] = this.FindResource("機器ｱﾗｰﾑ").ToString();      // 機器ｱﾗｰﾑ
            m_CommonData.selItemOnItem1[20].strCommand = 26.ToString("X4");                                      // 機器ｱﾗｰﾑ
            m_CommonData.selItemOnItem1[31].strName[0] = this.FindResource("シリアル受信").ToString();      // シリアル受信
            m_CommonData.selItemOnItem1[31].strCommand = 32.ToString("X4");                                      // シリアル受信
            m_CommonData.selItemOnItem1[32].strName[0] = this.FindResource("ログエラー").ToString();     // ログエラー
            m_CommonData.selItemOnItem1[32].strCommand = 33.ToString("X4");                                      // ログエラー

            m_CommonData.selItemOnItem1[21].strName[0] = this.FindResource("ﾊﾞｰｺｰﾄﾞｽｷｬﾝ").ToString();      // ﾊﾞｰｺｰﾄﾞｽｷｬﾝ
            m_CommonData.selItemOnItem1[21].strCommand = 27.ToString("X4");                                                         // ﾊﾞｰｺｰﾄﾞｽｷｬﾝ
            m_CommonData.selItemOnItem1[29].strName[0] = this.FindResource("バーコードテキストクリア").ToString();      // バーコードテキストクリア
            m_CommonData.selItemOnItem1[29].strCommand = 30.ToString("X4");                                                         // バーコードテキストクリア
            m_CommonData.selItemOnItem1[30].strName[0] = this.FindResource("バーコード登録クリア").ToString();      // バーコード登録クリア
            m_CommonData.selItemOnItem1[30].strCommand = 31.ToString("X4");                                                         // バーコード登録クリア
            m_CommonData.selItemOnItem1[33].strName[0] = this.FindResource("バーコード切り出し失敗").ToString();      // バーコード切り出し失敗
            m_CommonData.selItemOnItem1[33].strCommand = 34.ToString("X4");                                                         // バーコード切り出し失敗

            m_CommonData.selItemOnItem1[34].strName[0] = this.FindResource("シリアル切り出し失敗").ToString();      // シリアル切り出し失敗
            m_CommonData.selItemOnItem1[34].strCommand = 35.ToString("X4");                                                         // シリアル切り出し失敗

            m_CommonData.selItemOnItem2[0].strName[0] = this.FindResource("-").ToString();              // NC
            m_CommonData.selItemOnItem2[0].strCommand = 0.ToString("X4");                                       // NC
            m_CommonData.selItemOnItem2[6].strName[0] = this.FindResource("RUN").ToString();      // ＲＵＮ
            m_CommonData.selItemOnItem2[6].strCommand = 11.ToString("X4");                                      // ＲＵＮ
            m_CommonData.selItemOnItem2[7].strName[0] = this.FindResource("INIT").ToString();    // ＩＮＩＴ
            m_CommonData.selItemOnItem2[7].strCommand = 12.ToString("X4");                                      // ＩＮＩＴ

            m_CommonData.selItemOnSwitch1[0].strName[0] = this.FindResource("-").ToString();           // NC
            m_CommonData.selItemOnSwitch1[0].strCommand = 0.ToString("X2");                                     // NC
            m_CommonData.selItemOnSwitch1[1].strName[0] = this.FindResource("ON").ToString();     // ＯＮ
            m_CommonData.selItemOnSwitch1[1].strCommand = 1.ToString("X2");                                     // ＯＮ
            m_CommonData.selItemOnSwitch1[2].strName[0] = this.FindResource("OFF").ToString();  // ＯＦＦ
            m_CommonData.selItemOnSwitch1[2].strCommand = 2.ToString("X2");                                     // ＯＦＦ

            m_CommonData.selItemOnSwitch1_Match[0].strName[0] = this.FindResource("-").ToString();           // NC
            m_CommonData.selItemOnSwitch1_Match[0].strCommand = 0.ToString("X2");                                     // NC
            m_CommonData.selItemOnSwitch1_Match[1].strName[0] = this.FindResource("一致").ToString();     // 一致
            m_CommonData.selItemOnSwitch1_Match[1].strCommand = 1.ToString("X2");                                     // 一致
            m_CommonData.selItemOnSwitch1_Match[2].strName[0] = this.FindResource("不一致").ToString();  // 不一致
            m_CommonData.selItemOnSwitch1_Match[2].strCommand = 2.ToString("X2");                                     // 不一致

            m_CommonData.selItemOnSwitch2[0].strName[0] = this.FindResource("-").ToString();           // NC
            m_CommonData.selItemOnSwitch2[0].strCommand = 0.ToString("X2");                                     // NC
            m_CommonData.selItemOnSwitch2[1].strName[0] = this.FindResource("ON").ToString();     // ＯＮ
            m_CommonData.selItemOnSwitch2[1].strCommand = 1.ToString("X2");                                     // ＯＮ
            m_CommonData.selItemOnSwitch2[2].strName[0] = this.FindResource("OFF").ToString();  // ＯＦＦ
            m_CommonData.selItemOnSwitch2[2].strCommand = 2.ToString("X2");                                     // ＯＦＦ

            m_CommonData.selItemOnConnect[0].strName[0] = this.FindResource("-").ToString();           // ＮＯ選択
            m_CommonData.selItemOnConnect[0].strCommand = 0.ToString("X2");                                     // ＮＯ選択
            m_CommonData.selItemOnConnect[1].strName[0] = this.FindResource("AND").ToString();      // ＡＮＤ
            m_CommonData.selItemOnConnect[1].strCommand = 1.ToString("X2");                                     // ＡＮＤ
            m_CommonData.selItemOnConnect[2].strName[0] = this.FindResource("OR").ToString();        // ＯＲ
            m_CommonData.selItemOnConnect[2].strCommand = 2.ToString("X2");                                     // ＯＲ

            m_CommonData.selItemOnSituation[0].strName[0] = this.FindResource("すると").ToString();        // するとき
            m_CommonData.selItemOnSituation[0].strCommand = 1.ToString("X1");                                     // するとき
            m_CommonData.selItemOnSituation[1].strName[0] = this.FindResource("し続けると").ToString();      // し続けるとき
            m_CommonData.selItemOnSituation[1].strCommand = 2.ToString("X1");                                     // し続けるとき
            m_CommonData.selItemOnSituation[2].strName[0] = this.FindResource("カウントすると").ToString();     // カウントするとき
            m_CommonData.selItemOnSituation[2].strCommand = 3.ToString("X1");                                     // カウントするとき

            m_CommonData.selItemOnTime[0].strName[0] = this.FindResource("直接値").ToString();        // 直接値
            m_CommonData.selItemOnTime[0].strCommand = 1.ToString("X1");                                     // 直接値
            m_CommonData.selItemOnTime[1].strName[0] = this.FindResource("T1").ToString();           // Ｔ１
            m_CommonData.selItemOnTime[1].strCommand = 2.ToString("X1");                                     // Ｔ１
            m_CommonData.selItemOnTime[2].strName[0] = this.FindResource("T2").ToString();           // Ｔ２
            m_CommonData.selItemOnTime[2].strCommand = 3.ToString("X1");                                     // Ｔ２

            // Off セレクション
            m_CommonData.selItemOffItem1[0].strName[0] = this.FindResource("-").ToString();                // ＮＣ
            m_CommonData.selItemOffItem1[0].strCommand = 0.ToString("X4");                                      // ＮＣ

            m_CommonData.selItemOffItem1[1].strName[0] = this.FindResource("ONの条件").ToString();     // ＯＮ条件
            m_CommonData.selItemOffItem1[1].strCommand = 21.ToString("X4");                                     // ＯＮ条件
            m_CommonData.selItemOffItem1[8].strName[0] = this.FindResource("RUN").ToString();      // ＲＵＮ
            m_CommonData.selItemOffItem1[8].strCommand = 11.ToString("X4");                                     // ＲＵＮ
            m_CommonData.selItemOffItem1[9].strName[0] = this.FindResource("時間").ToString();           // 時間
            m_CommonData.selItemOffItem1[9].strCommand = 16.ToString("X4");                                     // 時間
            m_CommonData.selItemOffItem1[10].strName[0] = this.FindResource("T1").ToString();         // Ｔ１
            m_CommonData.selItemOffItem1[10].strCommand = 17.ToString("X4");                                    // Ｔ１
            m_CommonData.selItemOffItem1[11].strName[0] = this.FindResource("T2").ToString();        // Ｔ２
            m_CommonData.selItemOffItem1[11].strCommand = 18.ToString("X4");                                    // Ｔ２

            m_CommonData.selItemOffItem1[16].strName[0] = this.FindResource("次のﾊﾞｰｺｰﾄﾞ").ToString();        // 次のﾊﾞｰｺｰﾄﾞ
            m_CommonData.selItemOffItem1[16].strCommand = 19.ToString("X4");                                    // 次のﾊﾞｰｺｰﾄﾞ
            m_CommonData.selItemOffItem1[17].strName[0] = this.FindResource("次のシリアル").ToString();          // 次のシリアル
            m_CommonData.selItemOffItem1[17].strCommand = 20.ToString("X4");                                      // 次のシリアル

            m_CommonData.selItemOffItem2[0].strName[0] = this.FindResource("-").ToString();                // ＮＣ
            m_CommonData.selItemOffItem2[0].strCommand = 0.ToString("X4");                                      // ＮＣ
            m_CommonData.selItemOffItem2[1].strName[0] = this.FindResource("ONの条件").ToString();     // ＯＮ条件
            m_CommonData.selItemOffItem2[1].strCommand = 21.ToString("X4");                                     // ＯＮ条件
            m_CommonData.selItemOffItem2[8].strName[0] = this.FindResource("RUN").ToString();      // ＲＵＮ
            m_CommonData.selItemOffItem2[8].strCommand = 11.ToString("X4");                                     // ＲＵＮ
            m_CommonData.selItemOffItem2[9].strName[0] = this.FindResource("時間").ToString();           // 時間
            m_CommonData.selItemOffItem2[9].strCommand = 16.ToString("X4");                                     // 時間
            m_CommonData.selItemOffItem2[10].strName[0] = this.FindResource("T1").ToString();         // Ｔ１
            m_CommonData.selItemOffItem2[10].strCommand = 17.ToString("X4");                                    // Ｔ１
            m_CommonData.selItemOffItem2[11].strName[0] = this.FindResource("T2").ToString();        // Ｔ２
            m_CommonData.selItemOffItem2[11].strCommand = 18.ToString("X4");                                    // Ｔ２

            m_CommonData.selItemOffItem2[16].strName[0] = this.FindResource("次のﾊﾞｰｺｰﾄﾞ").ToString();        // 次のﾊﾞｰｺｰﾄﾞ
            m_CommonData.selItemOffItem2[16].strCommand = 19.ToString("X4");                                    // 次のﾊﾞｰｺｰﾄﾞ
            m_CommonData.selItemOffItem2[17].strName[0] = this.FindResource("次のシリアル").ToString();          // 次のシリアル
            m_CommonData.selItemOffItem2[17].strCommand = 20.ToString("X4");                                    // 次のシリアル

            m_CommonData.selItemOffSwitch1[1].strName[0] = this.FindResource("ON").ToString();     // ＯＮ
            m_CommonData.selItemOffSwitch1[1].strCommand = 1.ToString("X4");                                    // ＯＮ
            m_CommonData.selItemOffSwitch1[2].strName[0] = this.FindResource("OFF").ToString();  // ＯＦＦ
            m_CommonData.selItemOffSwitch1[2].strCommand = 2.ToString("X4");                                    // ＯＦＦ

            m_CommonData.selItemOffConnect[0].strName[0] = this.FindResource("-").ToString();           // ＮＯ
            m_CommonData.selItemOffConnect[0].strCommand = 0.ToString("X2");                                    // ＮＯ
            m_CommonData.selItemOffConnect[1].strName[0] = this.FindResource("AND").ToString();    // ＡＮＤ
            m_CommonData.selItemOffConnect[1].strCommand = 1.ToString("X2");                                    // ＡＮＤ
            m_CommonData.selItemOffConnect[2].strName[0] = this.FindResource("OR").ToString();       // ＯＲ
            m_CommonData.selItemOffConnect[2].strCommand = 2.ToString("X2");                                    // ＯＲ
            m_CommonData.selItemOffConnect[3].strName[0] = this.FindResource("の後に").ToString();      // の後に
            m_CommonData.selItemOffConnect[3].strCommand = 3.ToString("X2");                                    // の後に

            m_CommonData.selItemOffSwitch2[0].strName[0] = this.FindResource("-").ToString();           // ＮＯ
            m_CommonData.selItemOffSwitch2[0].strCommand = 0.ToString("X4");                                    // ＮＯ
            m_CommonData.selItemOffSwitch2[1].strName[0] = this.FindResource("ON").ToString();     // ＯＮ
            m_CommonData.selItemOffSwitch2[1].strCommand = 1.ToString("X4");                                    // ＯＮ
            m_CommonData.selItemOffSwitch2[2].strName[0] = this.FindResource("OFF").ToString();  // ＯＦＦ
            m_CommonData.selItemOffSwitch2[2].strCommand = 2.ToString("X4");                                    // ＯＦＦ

            // 出力ＯＮ／ＯＦＦパターン　ＳＥＴ
            m_CommonData.selItemOnOffPettern[0].strName[0] = this.FindResource("ON").ToString();        // ＯＮ
            m_CommonData.selItemOnOffPettern[0].strCommand = 0.ToString("X1");                                  // ＯＮ
            m_CommonData.selItemOnOffPettern[1].strName[0] = this.FindResource("ON/OFF繰返し1").ToString();        // ＯＮ　ＯＦＦ繰り返し１
            m_CommonData.selItemOnOffPettern[1].strCommand = 1.ToString("X1");                                  // ＯＮ　ＯＦＦ繰り返し１
            m_CommonData.selItemOnOffPettern[2].strName[0] = this.FindResource("ON/OFF繰返し2").ToString();        // ＯＮ　ＯＦＦ繰り返し２
            m_CommonData.selItemOnOffPettern[2].strCommand = 2.ToString("X1");                                  // ＯＮ　ＯＦＦ繰り返し２
            m_CommonData.selItemOnOffPettern[3].strName[0] = this.FindResource("ON/OFF繰返し3").ToString();        // ＯＮ　ＯＦＦ繰り返し３
            m_CommonData.selItemOnOffPettern[3].strCommand = 3.ToString("X1");                                  // ＯＮ　ＯＦＦ繰り返し３

            // 比較記号 SET
            m_CommonData.ValueItemSymbol[0].strName[0] = this.FindResource("-").ToString();
            m_CommonData.ValueItemSymbol[0].strCommand = 0.ToString("X1");
            m_CommonData.ValueItemSymbol[1].strName[0] = this.FindResource("=").ToString();
            m_CommonData.ValueItemSymbol[1].strCommand = 1.ToString("X1");
            m_CommonData.ValueItemSymbol[2].strName[0] = this.FindResource("＜").ToString();
            m_CommonData.ValueItemSymbol[2].strCommand = 2.ToString("X1");
            m_CommonData.ValueItemSymbol[3].strName[0] = this.FindResource("≦").ToString();
            m_CommonData.ValueItemSymbol[3].strCommand = 3.ToString("X1");
            m_CommonData.ValueItemSymbol[6].strName[0] = this.FindResource("≠").ToString();
            m_CommonData.ValueItemSymbol[6].strCommand = 6.ToString("X1");
            m_CommonData.ValueItemSymbol[4].strName[0] = this.FindResource("＞").ToString();
            m_CommonData.ValueItemSymbol[4].strCommand = 4.ToString("X1");
            m_CommonData.ValueItemSymbol[5].strName[0] = this.FindResource("≧").ToString();
            m_CommonData.ValueItemSymbol[5].strCommand = 5.ToString("X1");

            // バーコード比較記号 SET
            m_CommonData.BarcodeItemSymbol[0].strName[0] = this.FindResource("-").ToString();
            m_CommonData.BarcodeItemSymbol[0].strCommand = 0.ToString("X1");
            m_CommonData.BarcodeItemSymbol[1].strName[0] = this.FindResource("～").ToString();
            m_CommonData.BarcodeItemSymbol[1].strCommand = 2.ToString("X1");
        }

        /// <summary>
        /// 機能設定値の表示文字の設定（起動時と言語の切替え後）
        /// </summary>
        public void Func_Disp_Text_Set()
        {
            Common.chenge.Set_Func_tree_found_cmb_1_text(this.FindResource("Timer").ToString());
            Common.chenge.Set_Func_tree_found_cmb_2_text(this.FindResource("Counter").ToString());
            Common.chenge.Set_Func_tree_found_cmb_3_text(this.FindResource("Multi").ToString());
            Common.chenge.Set_Func_tree_found_cmb_4_text(this.FindResource("Free").ToString());
            Common.chenge.Set_Func_tree_found_cmb_5_text(this.FindResource("Serial").ToString());
            Common.chenge.Set_Func_tree_found_cmb_6_text(this.FindResource("Barcode").ToString());

            Common.chenge.Set_Func_tree_found_cmb_7_text(this.FindResource("INIT_Set").ToString());
            Common.chenge.Set_Func_tree_found_cmb_8_text(this.FindResource("ONOFFroop_Set").ToString());
            Common.chenge.Set_Func_tree_found_cmb_9_text(this.FindResource("HardTima_Set").ToString());
            Common.chenge.Set_Func_tree_found_cmb_10_text(this.FindResource("Jikoku").ToString());

            //  タイマ設定
            Common.chenge.Set_Func_tima_img1_Image(Common.bmpImage_Name_Nomal);
            Common.chenge.Set_Func_tima_lbl1_Text(this.FindResource("Timer").ToString() + "1");                 //  Timer1
            Common.chenge.Set_Func_tima_Rbtn1_Text(this.FindResource("Ene").ToString());
            Common.chenge.Set_Func_tima_Rbtn2_Text(this.FindResource("Disa").ToString());
            Common.chenge.Set_Func_tima_Rbtn3_Text(this.FindResource("CountUP").ToString());
            Common.chenge.Set_Func_tima_Rbtn4_Text(this.FindResource("CountDOWN").ToString());
            //  タイマ／カウンタ単位
            Common.chenge.Set_Func_tima_grpBox1_Text(this.FindResource("TimaUnit").ToString());

            Common.chenge.Set_Func_tima_Rbtn5_Text(this.FindResource("sec").ToString());
            Common.chenge.Set_Func_tima_Rbtn6_Text(this.FindResource("min").ToString());
            Common.chenge.Set_Func_tima_Rbtn7_Text(this.FindResource("hour").ToString());

            Common.chenge.Set_Func_tima_Rbtn1_Check(true);                          // 有効
            Common.chenge.Set_Func_tima_Rbtn3_Check(true);                          // カウントアップ
            Common.chenge.Set_Func_tima_Rbtn5_Check(true);                          // 秒
            // カウントアップ／ダウン
            Common.chenge.Set_Func_tima_grpBox2_Text(this.FindResource("CountUP_DOWN").ToString());
            Common.chenge.Set_Func_tima_lbl2_Text(this.FindResource("IN").ToString() + "1");                      // IN
            // 条件 I／Ｒ（「設定条件：Ｉ／Ｒ」）
            Common.chenge.Set_Func_tima_grpBox3_Text(this.FindResource("Reset_Jouken").ToString());
            Common.chenge.Set_Func_tima_lbl3_Text("");
            Common.chenge.Set_Func_tima_lbl4_Text(this.FindResource("Initial_Value").ToString());
            Common.chenge.Set_Func_tima_lbl5_Text("0.0");
            Common.chenge.Set_Func_tima_lbl6_Text(this.FindResource("sec_min_hour").ToString());
            Common.chenge.Set_Func_tima_lbl7_Text(this.FindResource("ON").ToString());
            Common.chenge.Set_Func_tima_lbl8_Text(this.FindResource("Jouken_ICCHI_Count").ToString());
            Common.chenge.Set_Func_tima_lbl9_Text(this.FindResource("ON").ToString());

            // カウンタ
            Common.chenge.Set_Func_counta_img1_Image(Common.bmpImage_Name_Nomal);
            Common.chenge.Set_Func_counta_lbl1_Text(this.FindResource("Counter").ToString() + "1");              //  Counter1
            Common.chenge.Set_Func_counta_lbl2_Text("");
            Common.chenge.Set_Func_counta_lbl3_Text(this.FindResource("ON").ToString());
            Common.chenge.Set_Func_counta_lbl4_Text(this.FindResource("ADD").ToString());
            Common.chenge.Set_Func_counta_lbl5_Text("0");
            Common.chenge.Set_Func_counta_lbl6_Text("");
            Common.chenge.Set_Func_counta_lbl7_Text(this.FindResource("ON").ToString());
            Common.chenge.Set_Func_counta_lbl8_Text(this.FindResource("SUB").ToString());
            Common.chenge.Set_Func_counta_lbl9_Text("0");
            Common.chenge.Set_Func_counta_lbl10_Text("");
            Common.chenge.Set_Func_counta_lbl11_Text(this.FindResource("ON").ToString());
            Common.chenge.Set_Func_counta_lbl12_Text(this.FindResource("Initial_Value").ToString());
            Common.chenge.Set_Func_counta_lbl13_Text("0");

            Common.chenge.Set_Func_counta_Rbtn1_Text(this.FindResource("Ene").ToString());
            Common.chenge.Set_Func_counta_Rbtn2_Text(this.FindResource("Disa").ToString());

            // 条件 A／S／R（「設定条件：Ａ／Ｓ／Ｒ」）
            Common.chenge.Set_Func_counta_grpBox1_Text(this.FindResource("ADD_Jouken").ToString());
            Common.chenge.Set_Func_counta_grpBox2_Text(this.FindResource("SUB_Jouken").ToString());
            Common.chenge.Set_Func_counta_grpBox3_Text(this.FindResource("RES_Jouken").ToString());
            Common.chenge.Set_Func_counta_grpBox4_Text(this.FindResource("※Jouken").ToString());

            // マルチ
            Common.chenge.Set_Func_multi_img1_Image(Common.bmpImage_Name_Nomal);
            Common.chenge.Set_Func_multi_lbl1_Text(this.FindResource("Multi").ToString() + "1");              //  Multi1

            Common.chenge.Set_Func_multi_Rbtn1_Text(this.FindResource("Ene").ToString());
            Common.chenge.Set_Func_multi_Rbtn2_Text(this.FindResource("Disa").ToString());
            Common.chenge.Set_Func_multi_Rbtn3_Text(this.FindResource("AND").ToString());
            Common.chenge.Set_Func_multi_Rbtn4_Text(this.FindResource("OR").ToString());

            Common.chenge.Set_Func_multi_grpBox1_Text(this.FindResource("Jouken").ToString());
            Common.chenge.Set_Func_multi_grpBox2_Text(this.FindResource("SettingList").ToString());
            Common.chenge.Set_Func_multi_cmb_1_text(this.FindResource("All_ON").ToString());
            Common.chenge.Set_Func_multi_cmb_2_text(this.FindResource("All_OFF").ToString());

            // フリー
            Common.chenge.Set_Func_free_img1_Image(Common.bmpImage_Name_Nomal);
            Common.chenge.Set_Func_free_lbl1_Text(this.FindResource("Free").ToString() + "1");              //  Free1

            Common.chenge.Set_Func_free_Rbtn1_Text(this.FindResource("Ene").ToString());
            Common.chenge.Set_Func_free_Rbtn2_Text(this.FindResource("Disa").ToString());
            Common.chenge.Set_Func_free_btn1_Text(this.FindResource("CheckButton").ToString());

            // シリアル
            Common.chenge.Set_Func_serial_img1_Image(Common.bmpImage_Name_Nomal);
            Common.chenge.Set_Func_serial_lbl1_Text(this.FindResource("Serial").ToString() + "1");   // Serial1
            Common.chenge.Set_Func_serial_lbl2_Text(this.FindResource("Send_Timing").ToString());              //  送信のタイミング
            Common.chenge.Set_Func_serial_lbl3_Text(this.FindResource("OUT").ToString()+"1");                      // OUT
            Common.chenge.Set_Func_serial_lbl4_Text(this.FindResource("Just_ON").ToString());

            Common.chenge.Set_Func_serial_lbl5_Text(this.FindResource("Send_Comand").ToString());

            Common.chenge.Set_Func_serial_lbl6_Text("");

            Common.chenge.Set_Func_serial_lbl7_Text(this.FindResource("Response_Cut").ToString());

            Common.chenge.Set_Func_serial_lbl8_Text(this.FindResource("Received_NO").ToString());
            Common.chenge.Set_Func_serial_lbl9_Text("");

            Common.chenge.Set_Func_serial_lbl10_Text(this.FindResource("From_the_num_character").ToString());

            Common.chenge.Set_Func_serial_lbl11_Text("");

            Common.chenge.Set_Func_serial_lbl12_Text(this.FindResource("Num_characters").ToString());

            Common.chenge.Set_Func_serial_lbl13_Text(this.FindResource("Test_Start").ToString());
            Common.chenge.Set_Func_serial_lbl14_Text(this.FindResource("Response_character").ToString());
            Common.chenge.Set_Func_serial_lbl15_Text("");

            Common.chenge.Set_Func_serial_lbl16_Text(this.FindResource("Cut_Data").ToString());

            Common.chenge.Set_Func_serial_lbl17_Text("");
            Common.chenge.Set_Func_serial_lbl18_Text("");

            Common.chenge.Set_Func_serial_grpBox1_Text(this.FindResource("Response_Cut_Position").ToString());
            Common.chenge.Set_Func_serial_Rbtn1_Text(this.FindResource("Ene").ToString());
            Common.chenge.Set_Func_serial_Rbtn2_Text(this.FindResource("Disa").ToString());

            Common.chenge.Set_Func_serial_Rbtn5_Text(this.FindResource("Ene").ToString());
            Common.chenge.Set_Func_serial_Rbtn6_Text(this.FindResource("Disa").ToString());

            Common.chenge.Com_Send_Number_Set("1");

            // シリアル設定
            Common.chenge.Set_Func_serial_set_lbl1_Text(this.FindResource("ComMachineSet").ToString());
            Common.chenge.Set_Func_serial_set_Rbtn1_Text(this.FindResource("Ene").ToString());
            Common.chenge.Set_Func_serial_set_Rbtn2_Text(this.FindResource("Disa").ToString());

            // 通信設定
            Common.chenge.Set_Func_serial_set_grpBox1_Text(this.FindResource("ComSet").ToString());
            Common.chenge.Set_Func_serial_set_lbl2_Text(this.FindResource("MachineSelect").ToString());          //送信装置の選択
            Common.chenge.Set_Func_serial_set_lbl3_Text(this.FindResource("ComSpeed").ToString());         //通信速度（ボーレイト）の設定範囲 (bps

            Common.chenge.Set_Func_serial_set_lbl4_Text(this.FindResource("DataBit_Length").ToString());          //データビット長の設定範囲

            Common.chenge.Set_Func_serial_set_lbl5_Text(this.FindResource("Parity_Check").ToString());           //パリティチェックの設定範囲

            Common.chenge.Set_Func_serial_set_lbl6_Text(this.FindResource("StopBit_Length").ToString());           //ストップビット長の設定

            Common.chenge.Set_Func_serial_set_lbl7_Text(this.FindResource("AutoScan").ToString());          //オートスキャンの有効設定

            Common.chenge.Set_Func_serial_set_lbl8_Text("");

            Common.chenge.Set_Func_serial_set_lbl9_Text(this.FindResource("EndCode").ToString());         //送受信キャラクタの終端コード

            Common.chenge.Set_Func_serial_set_lbl10_Text(this.FindResource("TimeOut_Set").ToString());        //タイムアウトの設定

            Common.chenge.Set_Func_serial_set_lbl12_Text(this.FindResource("sec").ToString());

            // 受信データのエラー確認コード選択
            Common.chenge.Set_Func_serial_set_lbl13_Text(this.FindResource("ErrCheck_Character").ToString());
            // 受信データエラー確認キャラクタ入力B
            Common.chenge.Set_Func_serial_set_lbl14_Text(this.FindResource("Set_the_first_10_characters").ToString());
            Common.chenge.Func_serial_set_lbl15_Text = this.FindResource("連続データ受信モード").ToString();           //連続データ受信モード
            Common.chenge.Func_serial_set_lbl18_Text = this.FindResource("ON").ToString();                 //ON
            Common.chenge.Func_serial_set_lbl19_Text = this.FindResource("最新スキャン値クリア").ToString();          //最新スキャン値 クリア信号

            // 通信設定
            Common.chenge.Set_Func_serial_set_comb2_1_Text("2400");             // 2400
            Common.chenge.Set_Func_serial_set_comb2_2_Text("4800");             // 4800
            Common.chenge.Set_Func_serial_set_comb2_3_Text("9600");             // 9600
            Common.chenge.Set_Func_serial_set_comb2_4_Text("19200");            // 19200
            Common.chenge.Set_Func_serial_set_comb2_5_Text("38400");            // 38400

            Common.chenge.Set_Func_serial_set_comb3_1_Text("7");                // 7
            Common.chenge.Set_Func_serial_set_comb3_2_Text("8");                // 8
            Common.chenge.Set_Func_serial_set_comb4_1_Text(this.FindResource("Nothing").ToString());             // なし
            Common.chenge.Set_Func_serial_set_comb4_2_Text(this.FindResource("Odd_Number").ToString());            // 奇数
            Common.chenge.Set_Func_serial_set_comb4_3_Text(this.FindResource("Even_Number").ToString());            // 偶数

            Common.chenge.Set_Func_serial_set_comb5_1_Text("1");                // 1
            Common.chenge.Set_Func_serial_set_comb5_2_Text("2");                // 2

            Common.chenge.Set_Func_serial_set_comb6_1_Text("CRLF");             // CRLF
            Common.chenge.Set_Func_serial_set_comb6_2_Text("LF");               // LF

            // バーコード設定
            Common.chenge.Set_Func_barcode_lbl1_Text(this.FindResource("Barcode_chi").ToString());

            Common.chenge.Set_Func_barcode_lbl2_Text(this.FindResource("ICCHIKAKUNINN").ToString());              //文字列
            Common.chenge.Set_Func_barcode_lbl3_Text(this.FindResource("ICCHINUM").ToString());              // 照合番号
            Common.chenge.Set_Func_barcode_lbl4_Text("");

            Common.chenge.Set_Func_barcode_text1_Text("");                  // 照合文字列
            Common.chenge.Set_Func_barcode_text2_Text("");                                  // 照合番号
            Common.chenge.Set_Func_barcode_text3_Text("");

            Common.chenge.Set_Func_barcode_comb_1_Text(this.FindResource("Jump_to_specified_line").ToString());      //入力コンボ１中身

            Common.chenge.Set_Func_barcode_comb_2_Text(this.FindResource("Text_Search").ToString());      //入力コンボ２中身


            Common.chenge.Set_Func_barcode_btn1_Text(this.FindResource("Move").ToString());                 //移動ボタン

            Common.chenge.Set_Func_barcode_Found_option_visi(false);                        // 検索オプション表示ボタン

            Common.chenge.Set_Func_barcode_grpBox1_Text(this.FindResource("Search_Option").ToString());

            Common.chenge.Set_Func_barcode_btn2_Text(this.FindResource("Option1").ToString());

            Common.chenge.Set_Func_barcode_Rbtn1_Text(this.FindResource("ICCHI_Bubun").ToString());
            Common.chenge.Set_Func_barcode_Rbtn2_Text(this.FindResource("ICCHI_Parfect").ToString());
            Common.chenge.Set_Func_barcode_Rbtn3_Text(this.FindResource("ICCHI_First").ToString());
            Common.chenge.Set_Func_barcode_Rbtn4_Text(this.FindResource("ICCHI_Last").ToString());
            Common.chenge.Set_Func_barcode_Rbtn5_Text(this.FindResource("ICCHI_Regular_Expression").ToString());
            Common.chenge.Set_Func_barcode_Rbtn1_Check(true);

            Common.chenge.Set_Func_barcode_Found_box_visi(false);

            // バーコード文字列表示ボタン
            Common.chenge.Set_Func_barcode_serch_Image(Common.bmpImage_Serch_Nomal);

            // 初期値設定
            Common.chenge.Set_Func_INIT_lbl1_Text(this.FindResource("INIT_Time").ToString());
            Common.chenge.Set_Func_INIT_lbl2_Text("0.1");
            Common.chenge.Set_Func_INIT_lbl3_Text(this.FindResource("sec").ToString() + " (0.1～100.0" +
            this.FindResource("sec").ToString() + ")");

            // ON/OFF繰り返し
            Common.chenge.Set_Func_ONOFFroop_lbl1_Text(this.FindResource("ON_Time").ToString());
            Common.chenge.Set_Func_ONOFFroop_lbl2_Text(this.FindResource("OFF_Time").ToString());
            Common.chenge.Set_Func_ONOFFroop_lbl3_Text(this.FindResource("ONOFFroop1").ToString());
            Common.chenge.Set_Func_ONOFFroop_lbl4_Text("0.1");
            Common.chenge.Set_Func_ONOFFroop_lbl5_Text(this.FindResource("sec").ToString());
            Common.chenge.Set_Func_ONOFFroop_lbl6_Text("0.1");
            Common.chenge.Set_Func_ONOFFroop_lbl7_Text(this.FindResource("sec").ToString());
            Common.chenge.Set_Func_ONOFFroop_lbl8_Text(this.FindResource("ONOFFroop2").ToString());
            Common.chenge.Set_Func_ONOFFroop_lbl9_Text("0.1");
            Common.chenge.Set_Func_ONOFFroop_lbl10_Text(this.FindResource("sec").ToString());
            Common.chenge.Set_Func_ONOFFroop_lbl11_Text("0.1");
            Common.chenge.Set_Func_ONOFFroop_lbl12_Text(this.FindResource("sec").ToString());
            Common.chenge.Set_Func_ONOFFroop_lbl13_Text(this.FindResource("ONOFFroop3").ToString());
            Common.chenge.Set_Func_ONOFFroop_lbl14_Text("0.1");
            Common.chenge.Set_Func_ONOFFroop_lbl15_Text(this.FindResource("sec").ToString());
            Common.chenge.Set_Func_ONOFFroop_lbl16_Text("0.1");
            Common.chenge.Set_Func_ONOFFroop_lbl17_Text(this.FindResource("sec").ToString());
            Common.chenge.Set_Func_ONOFFroop_lbl18_Text("(0.1 ～ 100.0" + this.FindResource("sec").ToString() + ")");

            // ハードタイマ
            Common.chenge.Set_Func_Hardtima_lbl1_Text(this.FindResource("HardTima_MAX").ToString() + " (5.0" + this.FindResource("sec").ToString() + "～ 6000.0" + this.FindResource("sec").ToString() + ")");
            Common.chenge.Set_Func_Hardtima_lbl2_Text("T1");
            Common.chenge.Set_Func_Hardtima_lbl3_Text("5.0");
            Common.chenge.Set_Func_Hardtima_lbl4_Text(this.FindResource("sec").ToString());
            Common.chenge.Set_Func_Hardtima_lbl5_Text("T2");
            Common.chenge.Set_Func_Hardtima_lbl6_Text("5.0");
            Common.chenge.Set_Func_Hardtima_lbl7_Text(this.FindResource("sec").ToString());

            // 時刻設定
            Common.chenge.Set_Func_clock_img1_Image(Common.bmpImage_Name_Nomal);
            Common.chenge.Set_Func_clock_Rbtn1_Text(this.FindResource("Ene").ToString());
            Common.chenge.Set_Func_clock_Rbtn2_Text(this.FindResource("Disa").ToString());
            Common.chenge.Set_Func_clock_Rbtn3_Text(this.FindResource("Day_Select").ToString());
            Common.chenge.Set_Func_clock_Rbtn4_Text(this.FindResource("Week_Select").ToString());
            Common.chenge.Set_Func_clock_Rbtn5_Text(this.FindResource("XWeek_Select").ToString());
            Common.chenge.Set_Func_clock_Rbtn6_Text(this.FindResource("毎日").ToString());
            Common.chenge.Set_Func_clock_lbl5_Text(this.FindResource("Day_Select2").ToString());

            Common.chenge.Set_Func_clock_lbl2_Text(this.FindResource("hour").ToString());
            Common.chenge.Set_Func_clock_lbl3_Text(this.FindResource("min").ToString());
            Common.chenge.Set_Func_clock_lbl4_Text(this.FindResource("第").ToString());
            Common.chenge.Set_Func_clock_Cbox1_Text(this.FindResource("毎時").ToString());
            Common.chenge.Set_Func_clock_Cbox2_Text(this.FindResource("毎年").ToString());
            Common.chenge.Set_Func_clock_Cbox3_Text(this.FindResource("毎月").ToString());

            Common.chenge.Set_Func_clock_Cbox4_Text(this.FindResource("Sunday").ToString());
            Common.chenge.Set_Func_clock_Cbox5_Text(this.FindResource("Monday").ToString());
            Common.chenge.Set_Func_clock_Cbox6_Text(this.FindResource("Tuesday").ToString());
            Common.chenge.Set_Func_clock_Cbox7_Text(this.FindResource("Wednesday").ToString());
            Common.chenge.Set_Func_clock_Cbox8_Text(this.FindResource("Thursday").ToString());
            Common.chenge.Set_Func_clock_Cbox9_Text(this.FindResource("Friday").ToString());
            Common.chenge.Set_Func_clock_Cbox10_Text(this.FindResource("Saturday").ToString());

            Common.chenge.Set_Func_clock_grpBox1_Text(this.FindResource("XWeek").ToString());
            Common.chenge.Set_Func_clock_grpBox2_Text(this.FindResource("Calendar").ToString());
            Common.chenge.Set_Func_clock_grpBox3_Text(this.FindResource("Week").ToString());
        }
    }
}
