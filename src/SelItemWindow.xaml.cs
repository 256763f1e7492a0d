/*
 * Runs a modal picker that edits one setting of a ProgramData, choosing by its DispType argument
 * which panel to show: signal pickers for start, log and take-in conditions, value and barcode
 * comparison editors, ON/OFF pickers, and pickers for connectives, situation, delay time and blink
 * pattern. The constructor builds the panel's buttons, attaches click handlers, loads the current
 * setting into the working item _NewselItem and marks the buttons that match it. Handlers then
 * edit _NewselItem and either close the window at once, for single-choice panels, or update the
 * scores m_OKFlg1 and m_OKFlg2 that decide whether OK is enabled. OK publishes the working item
 * through NewselItem and Cancel sets it to null, so the caller reads NewselItem after the window
 * closes. Integer codes in nType and nData drive nearly every branch, and the start and take-in
 * panels number the same signal kinds differently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WelvaVia
{
    /// <summary>
    /// SelItemWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class SelItemWindow : Window
    {
        /// <summary>
        /// Chooses the panel the constructor builds and shows. Only SearchItem has an explicit
        /// value, 99; every other member takes the value after the member above it. So OnSelItem1
        /// is 0 and OffSelItem1 is 11, and OffSelSwitch2_Match, listed after SelOnOffPettern, is 18
        /// rather than sitting next to the other switch members. Inserting or moving a member
        /// renumbers every member that follows it.
        /// </summary>
        public enum DispType
        {
            //---------起動設定用---------
            OnSelItem1,                     //起動条件１選択画面
            OnSelSwitch1,                   //起動１ON/OFF選択画面
            /// <summary>
            /// The four *_Match members share one constructor branch. That branch edits the
            /// ProgramData item itself instead of a DeepCopy result, and it closes the window on
            /// the first ON or OFF click.
            /// </summary>
            OnSelSwitch1_Match,             //起動１点滅パターン用ON/OFF選択画面
            OnSelConnect,                   //起動条件と・又は選択画面
            OnSelItem2,                     //起動条件２選択画面
            OnSelSwitch2,                   //起動２ON/OFF選択画面
            OnSelSwitch2_Match,             //起動２点滅パターン用ON/OFF選択画面
            /// <summary>
            /// The comparison editor always loads selItemOnItem1. It chooses its layout, number
            /// format and variable lists from that item's nType (10, 11, 13 or 15).
            /// </summary>
            OnSelItemvalue,                 //起動値条件用信号選択画面
            /// <summary>
            /// Also loads selItemOnItem1 but reads nData as a BarcodeData. For items whose signal
            /// name contains SER it sets ValueKind to 1, the value BtnOK_Click reads when stamping
            /// the final nType.
            /// </summary>
            OnSelItemBarcode,               //起動バーコード条件用信号選択画面
            OnSelSituation,                 //起動状態選択選択画面
            OnSelTime,                      //起動状態遅延選択画面

            //---------信号取込用---------
            OffSelItem1,                    //信号取込（起動条件１）選択画面
            OffSelItem2,                    //信号取込（起動条件２）選択画面
            OffSelSwitch1,                  //信号取込（起動条件１）ON/OFF選択画面
            OffSelSwitch2,                  //信号取込（起動条件２）ON/OFF選択画面
            OffSelSwitch1_Match,            //信号取込（起動条件１）点滅パターン用ON/OFF選択画面
            /// <summary>
            /// Offers a fourth connective, AFTER, which the start-side connective pickers do not
            /// have.
            /// </summary>
            OffSelConnect,                  //信号取込と・又・と後選択画面       

            //---------点滅パターン---------
            SelOnOffPettern,        		//点滅パターン選択画面

            //---------点滅パターン_信号取込用---------
            OffSelSwitch2_Match,                  //信号取込（起動条件２）点滅パターン用ON/OFF選択画面

            //---------ログ実行-----------------------------------
            OnSelItem_Log1,                 //起動条件１選択画面
            OnSelItem_Log2,                 //起動条件２選択画面
            OnSelConnect_Log,               //起動条件と・又は選択画面

            //ログ機能--------------------------------
            Setting_Log,                    //高度な設定から開く用(NT10)

            /// <summary>
            /// Reuses the take-in lists and OffSelItem1_Button_Click with take-in numbering. Its
            /// branch makes no OK/Cancel panel visible and sets no window size.
            /// </summary>
            SearchItem = 99,            //信号検索用画面
        }


        /// <summary>
        /// Scores that btnOK_Change adds up, enabling OK at a sum of 2 or more. IO and ONOFF share
        /// 1, so a plain signal needs an ON/OFF choice as well: IO + ONOFF = 2 enables OK, but IO +
        /// Non = 1 does not. Value and Over share 2, so a 'none' choice or a value-type signal
        /// enables OK by itself, as in Over + Non = 2. btnValue_Change and btnBarcode_Change test
        /// single scores against 2 in the same way.
        /// </summary>
        public enum OKFlg{
            Non = 0,
            IO = 1,
            ONOFF = 1,
            Value = 2,
            Over = 2,
            num=3
        }

        //---------------------------------------------
        //宣言部
        //---------------------------------------------
        const Int32 GWL_STYLE = (-16);
        /// <summary>
        /// Win32 style bit of the title-bar system menu; GWL_STYLE, -16, is the GetWindowLong index
        /// of the window style. Clearing this bit in OnSourceInitialized also removes the caption's
        /// close box.
        /// </summary>
        const int WS_SYSMENU = 0x80000;

        /// <summary>
        /// GetWindowLong and SetWindowLong from user32 read and write the style word of the native
        /// window handle as 32-bit values.
        /// </summary>
        [DllImport("user32.dll")]
        static extern Int32 GetWindowLong(IntPtr hWnd, Int32 nIndex);

        [DllImport("user32.dll")]
        static extern Int32 SetWindowLong(IntPtr hWnd, Int32 nIndex, Int32 dwNewLong);

        /// <summary>
        /// Starts as a new SelectedItem and is passed through CopyHelper.DeepCopy at the top of the
        /// constructor to give _NewselItem its default. The connective, situation, time and
        /// blink-pattern panels keep that default and only set its nType.
        /// </summary>
        private SelectedItem _selItem = new SelectedItem();
        public SelectedItem selItem { get { return _selItem; } set { _selItem = value; } }

        private SelectedItem _NewselItem;
        /// <summary>
        /// Result read by the caller once the window has closed. It shares its backing field with
        /// the working item. After a single-choice click it already holds the edited item, after OK
        /// it holds that same item, and after Cancel it is null.
        /// </summary>
        public SelectedItem NewselItem { get { return _NewselItem; } set { _NewselItem = value; } }

        private ProgramData programData = new ProgramData();

        //組み合わせインデックス
        private Int32 _nIndex;
        public Int32 nIndex
        {
            get
            {
                return _nIndex;
            }

            set
            {
                _nIndex = value;
            }
        }

        //表示種別
        private DispType m_dispType=new DispType();
        /// <summary>
        /// m_OKFlg1 scores the first choice (the signal, or the first comparison symbol) and
        /// m_OKFlg2 the second (the ON/OFF state, or the second comparison symbol), both as OKFlg
        /// values. btnOK_Change sums them, while btnValue_Change and btnBarcode_Change compare each
        /// with 2 to enable the dependent controls. Both start at 0 and carry over between clicks,
        /// so a handler that does not set one keeps its previous score.
        /// </summary>
        private int m_OKFlg1=0;
        private int m_OKFlg2=0;

        //---------------------------------------------
        //システムメニュー非表示
        //---------------------------------------------
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The native handle only exists once the window's source is initialised, so the style
            // change is made here rather than in the constructor. It comes after the base call has
            // let WPF finish creating the window.
            base.OnSourceInitialized(e);
            IntPtr handle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            int style = GetWindowLong(handle, GWL_STYLE);
            // Clears only the system-menu bit and writes every other style bit back unchanged, so
            // a style holding 0x80000 plus other bits keeps the other bits.
            style &= ~WS_SYSMENU;
            SetWindowLong(handle, GWL_STYLE, style);
        }

        //---------------------------------------------
        //EnterキーでOK
        //---------------------------------------------
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Return runs the OK path only while btnOK is enabled, so Enter cannot get past the
            // score checks or the barcode range check that disable the button. Nulls are passed
            // because BtnOK_Click uses neither its sender nor its arguments.
            if (e.Key == Key.Return && btnOK.IsEnabled)
            {
                BtnOK_Click(null, null);
            }
        }

        //---------------------------------------------
        //初期化処理
        //---------------------------------------------
        public SelItemWindow(DispType _dispType,ProgramData _programData,int index)
        {
            // InitializeComponent must run first, because the switch below configures named panels
            // and buttons that exist only after it.
            InitializeComponent();
            // Replaces this window's resource dictionary with that of Common.main. Resource
            // lookups, such as the FindResource calls in the click handlers, are then answered
            // from it.
            this.Resources = Common.main.Resources;
            m_dispType = _dispType;
            // saveButton1 and saveButton2 collect the buttons that match the loaded setting while
            // a branch runs. The block after the switch marks them, and a button left null means
            // nothing is marked for that row.
            CustomButton2 saveButton1 = null;
            CustomButton2 saveButton2 = null;
            // The common data becomes the binding source. The strName and strMemo strings handed
            // to buttons below, such as signalIN[0].strName, name members of this same object.
            this.DataContext = MainWindow.m_CommonData;
            // Owning the dialog by Common.main keeps it above that window while it is open.
            this.Owner = Common.main;
            // Default working item. Many branches below replace it with their own item, and the
            // single-choice panels that do not still write their result into it.
            _NewselItem = CopyHelper.DeepCopy(selItem);
            nIndex = index;
            programData = _programData;

            // Each case sets up one kind of panel: it names and wires the buttons, loads the
            // stored setting and records the matching buttons in saveButton1 and saveButton2. For
            // most panels it also makes the panel visible and sizes the window.
            switch (_dispType)
            {
                // Start-condition signal picker for condition 1 or 2. Both share the lists and the
                // handler. Condition 2 creates the TIMER, COUNTER, FREE, SERIAL and JIKOKU buttons
                // disabled and disables the barcode choice, so those kinds are available only to
                // condition 1.
                case DispType.OnSelItem1:
                case DispType.OnSelItem2:

                    // The item being edited is taken through CopyHelper.DeepCopy from the
                    // ProgramData field for this condition.
                    if (_dispType == DispType.OnSelItem1) {
                        _NewselItem = CopyHelper.DeepCopy(_programData.selItemOnItem1);
                    }
                    else
                    {
                        _NewselItem = CopyHelper.DeepCopy(_programData.selItemOnItem2);
                    }

                    for (int i = 0; i < CommonData.IN_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        // Button names carry the kind and a 1-based number, IN1 to INn.
                        // OnSelItem1_Button_Click finds the chosen signal by parsing this name,
                        // not from any stored index.
                        cusO.Name = "IN" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.PencilFlg = true;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        // The binding paths use the 0-based loop index, so the button named IN3
                        // points at signalIN[2].strName and signalIN[2].strMemo.
                        cusO.strName = "signalIN[" + i + "].strName";
                        cusO.strMemo = "signalIN[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_InButtonList1.Items.Add(cusO);
                    }
                    // Same pattern for OUT. The handler tests the IN prefix before OUT, and no OUT
                    // name contains IN, so OUT4 resolves to nType 2 with nID 3.
                    for (int i = 0; i < CommonData.OUT_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "OUT" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalOUT[" + i + "].strName";
                        cusO.strMemo = "signalOUT[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_OutButtonList1.Items.Add(cusO);
                    }
                    // The FLAG, Multi, ETHER and TP lists follow the same pattern and stay enabled
                    // for both start conditions, unlike the value-type lists that begin with
                    // TIMER.
                    for (int i = 0; i < CommonData.FLAG_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "FLAG" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalFLAG[" + i + "].strName";
                        cusO.strMemo = "signalFLAG[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_FlgButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "Multi" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalMulti[" + i + "].strName";
                        cusO.strMemo = "signalMulti[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_MultiButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.ETHER_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "ETHER" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalETHER[" + i + "].strName";
                        cusO.strMemo = "signalETHER[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_EtherButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.TP_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "TP" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalTP[" + i + "].strName";
                        cusO.strMemo = "signalTP[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_TPButtonList1.Items.Add(cusO);
                    }
                    // From TIMER on, the lists hold value-type kinds, which are compared through
                    // the value editor rather than by ON/OFF. Each of these buttons is created
                    // disabled when the picker is for start condition 2.
                    for (int i = 0; i < CommonData.TIMER_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "TIMER" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        if (_dispType == DispType.OnSelItem2)
                        {
                            cusO.IsEnabled = false;
                        }
                        cusO.strName = "signalTIMER[" + i + "].strName";
                        cusO.strMemo = "signalTIMER[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_TimerButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.COUNTER_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "COUNTER" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalCOUNTER[" + i + "].strName";
                        cusO.strMemo = "signalCOUNTER[" + i + "].strMemo";
                        if (_dispType == DispType.OnSelItem2)
                        {
                            cusO.IsEnabled = false;
                        }
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_CounterButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.FREE_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "FREE" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalFREE[" + i + "].strName";
                        cusO.strMemo = "signalFREE[" + i + "].strMemo";
                        if (_dispType == DispType.OnSelItem2)
                        {
                            cusO.IsEnabled = false;
                        }
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_FreeButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.SERIAL_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "SERIAL" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        if (_dispType == DispType.OnSelItem2)
                        {
                            cusO.IsEnabled = false;
                        }
                        cusO.strName = "signalSERIAL[" + i + "].strName";
                        cusO.strMemo = "signalSERIAL[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_SerialButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "JIKOKU" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        if (_dispType == DispType.OnSelItem2)
                        {
                            cusO.IsEnabled = false;
                        }
                        cusO.strName = "signalJIKOKU[" + i + "].strName";
                        cusO.strMemo = "signalJIKOKU[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_JikokuButtonList1.Items.Add(cusO);
                    }

                    // The fixed choices point into selItemOnItem1 at indexes 0, 6, 7 and 15. For
                    // Run, Init and barcode these are also the nType values the click handler
                    // stores (6, 7 and 15), while Non stores NOT_USE.
                    OnSelItem1_btnNon.strName = "selItemOnItem1[ " + 0 + " ].strName[0]";
                    OnSelItem1_btnNon.Group = "OnSelItem1Group";
                    OnSelItem1_btnNon.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                    OnSelItem1_btnRun.strName = "selItemOnItem1[ " + 6 + " ].strName[0]";
                    OnSelItem1_btnRun.Group = "OnSelItem1Group";
                    OnSelItem1_btnRun.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                    OnSelItem1_btnInit.strName = "selItemOnItem1[ " + 7 + " ].strName[0]";
                    OnSelItem1_btnInit.Group = "OnSelItem1Group";
                    OnSelItem1_btnInit.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                    OnSelItem1_btnBarcode.strName = "selItemOnItem1[ " + 15 + " ].strName[0]";
                    OnSelItem1_btnBarcode.Group = "OnSelItem1Group";
                    OnSelItem1_btnBarcode.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                    // The barcode choice follows the value-type rule and is disabled for start
                    // condition 2.
                    if (_dispType == DispType.OnSelItem2)
                    {
                        OnSelItem1_btnBarcode.IsEnabled = false;
                    }

                    // The ON/OFF pair uses indexes 1 and 2 of selItemOnSwitch1 and a group of its
                    // own. It goes to OnSelSwitch1_Button_Click, which scores m_OKFlg2.
                    OnSelSwitch1_btnON.strName = "selItemOnSwitch1[ " + 1 + " ].strName[0]";
                    OnSelSwitch1_btnON.Group = "selItemOnSwitch1Group";
                    OnSelSwitch1_btnON.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelSwitch1_Button_Click));
                    OnSelSwitch1_btnOFF.strName = "selItemOnSwitch1[ " + 2 + " ].strName[0]";
                    OnSelSwitch1_btnOFF.Group = "selItemOnSwitch1Group";
                    OnSelSwitch1_btnOFF.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelSwitch1_Button_Click));

                    // Maps the stored nType to its button and scores it. List kinds use nID
                    // directly as the item index: nType 1 with nID 4 marks Items[4], the button
                    // named IN5, and an nID past the end of a list throws from the indexer. IN,
                    // OUT, FLAG, Multi, ETHER, TP, RUN and INIT score IO and still need an ON/OFF
                    // choice before OK opens.
                    switch (_NewselItem.nType)
                    {
                        case 1:     //IN
                            saveButton1 = (CustomButton2)On_InButtonList1.Items[_NewselItem.nID]; m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 2:     //OUT
                            saveButton1 = (CustomButton2)On_OutButtonList1.Items[_NewselItem.nID]; m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 3:     //FLAG
                            saveButton1 = (CustomButton2)On_FlgButtonList1.Items[_NewselItem.nID]; m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 4:     //Multi
                            saveButton1 = (CustomButton2)On_MultiButtonList1.Items[_NewselItem.nID]; m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 8:     //ETHER
                            saveButton1 = (CustomButton2)On_EtherButtonList1.Items[_NewselItem.nID]; m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 9:     //TP
                            saveButton1 = (CustomButton2)On_TPButtonList1.Items[_NewselItem.nID]; m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        // A stored 'none' scores Value and clears m_OKFlg2, so the picker opens
                        // with OK enabled and no ON/OFF row needed.
                        case CommonData.NOT_USE:
                            saveButton1 = OnSelItem1_btnNon; m_OKFlg1 = (int)OKFlg.Value; m_OKFlg2 = (int)OKFlg.Non;
                            break;
                        case 6:     //RUN
                            saveButton1 = OnSelItem1_btnRun; m_OKFlg1 = (int)OKFlg.IO; break;
                        case 7:     //INIT
                            saveButton1 = OnSelItem1_btnInit; m_OKFlg1 = (int)OKFlg.IO; break;
                        case 15:    //バーコード
                            // Barcode and the TIMER to JIKOKU kinds (10 to 15) score Over. This
                            // enables OK on its own because these kinds carry no ON/OFF state.
                            saveButton1 = OnSelItem1_btnBarcode; m_OKFlg1 = (int)OKFlg.Over; break;
                        case 10:    //TIMER
                            saveButton1 = (CustomButton2)On_TimerButtonList1.Items[_NewselItem.nID]; m_OKFlg1 = (int)OKFlg.Over;
                            break;
                        case 11:    //COUNTER
                            saveButton1 = (CustomButton2)On_CounterButtonList1.Items[_NewselItem.nID]; m_OKFlg1 = (int)OKFlg.Over;
                            break;
                        case 12:    //FREE
                            saveButton1 = (CustomButton2)On_FreeButtonList1.Items[_NewselItem.nID]; m_OKFlg1 = (int)OKFlg.Over;
                            break;
                        case 13:    //SERIAL
                            saveButton1 = (CustomButton2)On_SerialButtonList1.Items[_NewselItem.nID]; m_OKFlg1 = (int)OKFlg.Over;
                            break;
                        case 14:    //JIKOKU
                            saveButton1 = (CustomButton2)On_JikokuButtonList1.Items[_NewselItem.nID]; m_OKFlg1 = (int)OKFlg.Over;
                            break;
                    }
                    // nData counts as an ON/OFF state only when it holds a boxed int; value-type
                    // items hold a ValueData or BarcodeData object and leave saveButton2 null. ON
                    // or OFF scores ONOFF, so a stored IN item with ON opens at 1 + 1 = 2 with OK
                    // enabled.
                    if (_NewselItem.nData is int)
                    {
                        switch ((int)_NewselItem.nData)
                        {
                            case CommonData.ON:
                                saveButton2 = OnSelSwitch1_btnON;
                                m_OKFlg2 = (int)OKFlg.ONOFF;
                                break;
                            case CommonData.OFF:
                                saveButton2 = OnSelSwitch1_btnOFF;
                                m_OKFlg2 = (int)OKFlg.ONOFF;
                                break;
                        }
                    }
                    OnSelItem1.Visibility = Visibility.Visible;
                    pnlOkCancel.Visibility = System.Windows.Visibility.Visible;
                    // btnOK_Change runs after scoring so the OK button matches the loaded setting
                    // before any click.
                    btnOK_Change();
                    break;

                // Comparison editor. It always works on selItemOnItem1, whichever condition opened
                // it, and expects that item's nData to be a ValueData.
                case DispType.OnSelItemvalue:

                    // The next statement resets ValueKind to 0 on this copy. Only the barcode case
                    // below sets 1, and BtnOK_Click reads it to decide the final nType.
                    _NewselItem = CopyHelper.DeepCopy(_programData.selItemOnItem1);
                    ((ValueData)_NewselItem.nData).ValueKind = 0;
                    //-------値有無設定-----
                    switch (((ValueData)_NewselItem.nData).Value1.Type)
                    {
                        // Direct operands are formatted by item kind. TIMER (10) uses one decimal,
                        // so 2 shows as 2.0; COUNTER (11) uses the default format; SERIAL (13)
                        // uses Digit decimals, so 1.5 with Digit 2 shows as 1.50. Other kinds
                        // leave the box as it was.
                        case ValueData_DirectOrHensu.TYPE_VALUE:
                            switch (_NewselItem.nType)
                            {
                                case 10:
                                    OnSelValue1.Text = ((ValueData)_NewselItem.nData).Value1.Value.ToString("F1");
                                    break;

                                case 11:
                                    OnSelValue1.Text = ((ValueData)_NewselItem.nData).Value1.Value.ToString();
                                    break;

                                case 13:
                                    string str1 = "";
                                    OnSelValue1.Text = str1 + ((ValueData)_NewselItem.nData).Value1.Value.ToString("F" + ((ValueData)_NewselItem.nData).Value1.Digit.ToString());
                                    break;

                                default:
                                    break;
                            }
                            break;
                        // Variable operands show a signal name looked up by the operand's Id.
                        // TYPE_IN and TYPE_OUT read the TP lists and the ETHER types read the
                        // Ethernet lists, using the SEISU list for COUNTER and the SHOSU list for
                        // TIMER and SERIAL.
                        case ValueData_DirectOrHensu.TYPE_IN:
                        case ValueData_DirectOrHensu.TYPE_OUT:
                            switch (_NewselItem.nType)
                            {
                                case 10:
                                    OnSelValue1.Text = MainWindow.m_CommonData.signalTPSHOSU[((ValueData)_NewselItem.nData).Value1.Id].strName;
                                    break;

                                case 11:
                                    OnSelValue1.Text = MainWindow.m_CommonData.signalTPSEISU[((ValueData)_NewselItem.nData).Value1.Id].strName;
                                    break;

                                case 13:
                                    OnSelValue1.Text = MainWindow.m_CommonData.signalTPSHOSU[((ValueData)_NewselItem.nData).Value1.Id].strName;
                                    break;

                                default:
                                    break;
                            }
                            break;
                        case ValueData_DirectOrHensu.TYPE_ETHER_IN:
                        case ValueData_DirectOrHensu.TYPE_ETHER_OUT:
                            switch (_NewselItem.nType)
                            {
                                case 10:
                                    OnSelValue1.Text = MainWindow.m_CommonData.signalEtherSHOSU[((ValueData)_NewselItem.nData).Value1.Id].strName;
                                    break;

                                case 11:
                                    OnSelValue1.Text = MainWindow.m_CommonData.signalEtherSEISU[((ValueData)_NewselItem.nData).Value1.Id].strName;
                                    break;

                                case 13:
                                    OnSelValue1.Text = MainWindow.m_CommonData.signalEtherSHOSU[((ValueData)_NewselItem.nData).Value1.Id].strName;
                                    break;

                                default:
                                    break;
                            }
                            break;
                    }
                    // Value2 is displayed by the same rules as Value1; only the order of the
                    // TIMER, SERIAL and COUNTER cases differs.
                    switch (((ValueData)_NewselItem.nData).Value2.Type)
                    {
                        case ValueData_DirectOrHensu.TYPE_VALUE:
                            switch (_NewselItem.nType)
                            {
                                case 10:
                                    OnSelValue2.Text = ((ValueData)_NewselItem.nData).Value2.Value.ToString("F1");
                                    break;

                                case 13:
                                    string str2 = "";
                                    OnSelValue2.Text = str2 + ((ValueData)_NewselItem.nData).Value2.Value.ToString("F" + ((ValueData)_NewselItem.nData).Value2.Digit.ToString());
                                    break;

                                case 11:
                                    OnSelValue2.Text = ((ValueData)_NewselItem.nData).Value2.Value.ToString();
                                    break;

                                default:
                                    break;
                            }
                            break;
                        case ValueData_DirectOrHensu.TYPE_IN:
                        case ValueData_DirectOrHensu.TYPE_OUT:
                            switch (_NewselItem.nType)
                            {
                                case 10:
                                    OnSelValue2.Text = MainWindow.m_CommonData.signalTPSHOSU[((ValueData)_NewselItem.nData).Value2.Id].strName;
                                    break;

                                case 11:
                                    OnSelValue2.Text = MainWindow.m_CommonData.signalTPSEISU[((ValueData)_NewselItem.nData).Value2.Id].strName;
                                    break;

                                case 13:
                                    OnSelValue2.Text = MainWindow.m_CommonData.signalTPSHOSU[((ValueData)_NewselItem.nData).Value2.Id].strName;
                                    break;

                                default:
                                    break;
                            }
                            break;
                        case ValueData_DirectOrHensu.TYPE_ETHER_IN:
                        case ValueData_DirectOrHensu.TYPE_ETHER_OUT:
                            switch (_NewselItem.nType)
                            {
                                case 10:
                                    OnSelValue2.Text = MainWindow.m_CommonData.signalEtherSHOSU[((ValueData)_NewselItem.nData).Value2.Id].strName;
                                    break;

                                case 11:
                                    OnSelValue2.Text = MainWindow.m_CommonData.signalEtherSEISU[((ValueData)_NewselItem.nData).Value2.Id].strName;
                                    break;

                                case 13:
                                    OnSelValue2.Text = MainWindow.m_CommonData.signalEtherSHOSU[((ValueData)_NewselItem.nData).Value2.Id].strName;
                                    break;

                                default:
                                    break;
                            }
                            break;
                    }
                    // First-row symbols share the OnSelItemvalue group and
                    // OnSelItem1_Value_Button_Click. Their ValueItemSymbol indexes are 1 for
                    // equal, 2 and 3 for the two 'less' symbols, 4 and 5 for the two 'greater'
                    // symbols and 6 for not-equal.
                    OnSelValue_EqualOnly.strName = "ValueItemSymbol[" + 1 + "].strName[0]";
                    OnSelValue_EqualOnly.Group = "OnSelItemvalue";
                    OnSelValue_EqualOnly.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Value_Button_Click));
                    OnSelValue_Lessthan1.strName = "ValueItemSymbol[" + 2 + "].strName[0]";
                    OnSelValue_Lessthan1.Group = "OnSelItemvalue";
                    OnSelValue_Lessthan1.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Value_Button_Click));
                    OnSelValue_LessEqual1.strName = "ValueItemSymbol[" + 3 + "].strName[0]";
                    OnSelValue_LessEqual1.Group = "OnSelItemvalue";
                    OnSelValue_LessEqual1.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Value_Button_Click));
                    OnSelValue_NotEqual.strName = "ValueItemSymbol[" + 6 + "].strName[0]";
                    OnSelValue_NotEqual.Group = "OnSelItemvalue";
                    OnSelValue_NotEqual.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Value_Button_Click));
                    OnSelValue_Greaterthan.strName = "ValueItemSymbol[" + 4 + "].strName[0]";
                    OnSelValue_Greaterthan.Group = "OnSelItemvalue";
                    OnSelValue_Greaterthan.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Value_Button_Click));
                    OnSelValue_GreaterEqual.strName = "ValueItemSymbol[" + 5 + "].strName[0]";
                    OnSelValue_GreaterEqual.Group = "OnSelItemvalue";
                    OnSelValue_GreaterEqual.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Value_Button_Click));
                    // Second-row buttons use indexes 0, 2 and 3 with the group OnSelItemvalue2 and
                    // a handler of their own, so the two rows are chosen independently.
                    OnSelValue_Non.strName = "ValueItemSymbol[" + 0 + "].strName[0]";
                    OnSelValue_Non.Group = "OnSelItemvalue2";
                    OnSelValue_Non.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem2_Value_Button_Click));
                    OnSelValue_Lessthan2.strName = "ValueItemSymbol[" + 2 + "].strName[0]";
                    OnSelValue_Lessthan2.Group = "OnSelItemvalue2";
                    OnSelValue_Lessthan2.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem2_Value_Button_Click));
                    OnSelValue_LessEqual2.strName = "ValueItemSymbol[" + 3 + "].strName[0]";
                    OnSelValue_LessEqual2.Group = "OnSelItemvalue2";
                    OnSelValue_LessEqual2.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem2_Value_Button_Click));

                    // dat is the ValueData held by the copy, and both symbol rows are preselected
                    // from it.
                    ValueData dat = (ValueData)_NewselItem.nData;

                    //--------Symbol1----------
                    switch (dat.Symbol1)
                    {
                        // Only the two 'less' symbols score Value, which btnValue_Change needs
                        // before it opens the second row; equal, not-equal and the 'greater'
                        // symbols score Non. A stored SYMBOL_LESS therefore gives m_OKFlg1 = 2 and
                        // the second row starts enabled.
                        case ValueData.SYMBOL_EQUAL:
                            saveButton1 = OnSelValue_EqualOnly;
                            m_OKFlg1 = (int)OKFlg.Non;
                            break;
                        case ValueData.SYMBOL_LESS_EQUAL:
                            saveButton1 = OnSelValue_LessEqual1;
                            m_OKFlg1 = (int)OKFlg.Value;
                            break;
                        case ValueData.SYMBOL_LESS:
                            saveButton1 = OnSelValue_Lessthan1;
                            m_OKFlg1 = (int)OKFlg.Value;
                            break;
                        case ValueData.SYMBOL_NOT_EQUAL:
                            saveButton1 = OnSelValue_NotEqual;
                            m_OKFlg1 = (int)OKFlg.Non;
                            break;
                        case ValueData.SYMBOL_OVER_EQUAL:
                            saveButton1 = OnSelValue_GreaterEqual;
                            m_OKFlg1 = (int)OKFlg.Non;
                            break;
                        case ValueData.SYMBOL_OVER:
                            saveButton1 = OnSelValue_Greaterthan;
                            m_OKFlg1 = (int)OKFlg.Non;
                            break;
                    }
                    //--------Symbol2----------
                    switch (dat.Symbol2)
                    {
                        // The second row knows only none, less and less-or-equal. None scores 0,
                        // so the second value box starts disabled even when the first row allows a
                        // second bound.
                        case ValueData.SYMBOL_NONE:
                            saveButton2 = OnSelValue_Non;
                            m_OKFlg2 = (int)OKFlg.Non;
                            break;
                        case ValueData.SYMBOL_LESS_EQUAL:
                            saveButton2 = OnSelValue_LessEqual2;
                            m_OKFlg2 = (int)OKFlg.Value;
                            break;
                        case ValueData.SYMBOL_LESS:
                            saveButton2 = OnSelValue_Lessthan2;
                            m_OKFlg2 = (int)OKFlg.Value;
                            break;
                    }
                    //-------------タイプで表示制限-----
                    if (_NewselItem.nType == 10 || _NewselItem.nType == 11)
                    {
                        // For TIMER and COUNTER the editor element is moved from its holding grid
                        // into the visible panel. A WPF element can have only one parent, so it is
                        // removed before it is added. The window is sized 700 by 350 for this
                        // layout.
                        OnSelItem1_Value_Grid.Children.Remove(OnSelItem1_Value_Pro);
                        OnSelItem1_Value.Children.Add(OnSelItem1_Value_Pro);
                        this.Height = 350;
                        this.Width = 700;
                    }
                    else if (_NewselItem.nType == 13)
                    {
                        // SERIAL items look up their serial function by the signal's 1-based
                        // strNo, so strNo 1 reads g_Func_Serial[0]. RecBaseData 3 with a direct
                        // first operand builds the barcode-style layout below, and RecBaseData 3
                        // with a variable operand only sizes the window. Any other RecBaseData
                        // moves the value editor in, as for TIMER and COUNTER.
                        if (Common.g_Func_Serial[Convert.ToInt32(_programData.selItemOnItem1.signalitem.strNo) - 1].RecBaseData == 3)
                        {
                            if (((BarcodeData)_NewselItem.nData).Value1.Type == ValueData_DirectOrHensu.TYPE_VALUE)
                            {
                                if (_NewselItem.nType == 13)
                                {
                                    _NewselItem = CopyHelper.DeepCopy(_programData.selItemOnItem1);
                                    ((ValueData)_NewselItem.nData).ValueKind = 0;
                                    //-------値有無設定-----
                                    if (((ValueData)_NewselItem.nData).ValueKind == 0)
                                    {
                                        switch (((BarcodeData)_NewselItem.nData).Value1.Type)
                                        {
                                            case ValueData_DirectOrHensu.TYPE_VALUE:
                                                if (_NewselItem.nType == 13)
                                                {
                                                    OnSelValue1_Barcode.Text = ((BarcodeData)_NewselItem.nData).Value1.Value.ToString();
                                                }
                                                break;
                                            case ValueData_DirectOrHensu.TYPE_IN:
                                            case ValueData_DirectOrHensu.TYPE_OUT:
                                                if (_NewselItem.nType == 13)
                                                {
                                                    OnSelValue1_Barcode.Text = MainWindow.m_CommonData.signalTPSEISU[((BarcodeData)_NewselItem.nData).Value1.Id].strName;
                                                }
                                                break;
                                            case ValueData_DirectOrHensu.TYPE_ETHER_IN:
                                            case ValueData_DirectOrHensu.TYPE_ETHER_OUT:
                                                if (_NewselItem.nType == 13)
                                                {
                                                    OnSelValue1_Barcode.Text = MainWindow.m_CommonData.signalEtherSEISU[((BarcodeData)_NewselItem.nData).Value1.Id].strName;
                                                }
                                                break;
                                        }
                                        switch (((BarcodeData)_NewselItem.nData).Value2.Type)
                                        {
                                            case ValueData_DirectOrHensu.TYPE_VALUE:
                                                if (_NewselItem.nType == 13)
                                                {
                                                    OnSelValue2_Barcode.Text = ((BarcodeData)_NewselItem.nData).Value2.Value.ToString();
                                                }
                                                break;
                                            case ValueData_DirectOrHensu.TYPE_IN:
                                            case ValueData_DirectOrHensu.TYPE_OUT:
                                                if (_NewselItem.nType == 13)
                                                {
                                                    OnSelValue2_Barcode.Text = MainWindow.m_CommonData.signalTPSEISU[((BarcodeData)_NewselItem.nData).Value2.Id].strName;
                                                }
                                                break;
                                            case ValueData_DirectOrHensu.TYPE_ETHER_IN:
                                            case ValueData_DirectOrHensu.TYPE_ETHER_OUT:
                                                if (_NewselItem.nType == 13)
                                                {
                                                    OnSelValue2_Barcode.Text = MainWindow.m_CommonData.signalEtherSEISU[((BarcodeData)_NewselItem.nData).Value2.Id].strName;
                                                }
                                                break;
                                        }
                                    }

                                    //-------コントロールネーミング-----
                                    OnSelValue_To.strName = "BarcodeItemSymbol[" + 1 + "].strName[0]";
                                    OnSelValue_To.Group = "OnSelItemvalue";
                                    OnSelValue_To.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Barcode_Button_Click));
                                    OnSelValue_Barcode_Non.strName = "BarcodeItemSymbol[" + 0 + "].strName[0]";
                                    OnSelValue_Barcode_Non.Group = "OnSelItemvalue";
                                    OnSelValue_Barcode_Non.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Barcode_Button_Click));

                                    //--------Symbol1----------
                                    switch (((BarcodeData)_NewselItem.nData).Symbol)
                                    {
                                        case ValueData.SYMBOL_NONE:
                                            saveButton2 = OnSelValue_Barcode_Non;
                                            m_OKFlg1 = (int)OKFlg.Non;
                                            break;
                                        case 1:
                                            saveButton2 = OnSelValue_To;
                                            m_OKFlg1 = (int)OKFlg.Value;
                                            break;
                                    }
                                    // The barcode-style layout sets 500 by 200 and moves
                                    // OnSelItem1_Barcode_Pro into the barcode panel. The SERIAL
                                    // and barcode step after this block then raises the height to
                                    // 400 for the inversion row.
                                    this.Height = 200;
                                    this.Width = 500;
                                    //-------タイプで表示制限-----
                                    OnSelItem1_Barcode.Visibility = System.Windows.Visibility.Visible;
                                    OnSelItem1_Barcode_Grid.Children.Remove(OnSelItem1_Barcode_Pro);
                                    OnSelItem1_Barcode.Children.Add(OnSelItem1_Barcode_Pro);
                                    btnBarcode_Change();
                                }
                                else
                                {
                                    this.Height = 350;
                                    this.Width = 700;
                                    OnSelItem1_Value_Grid.Children.Remove(OnSelItem1_Value_Pro);
                                    OnSelItem1_Value.Children.Add(OnSelItem1_Value_Pro);
                                }
                            }
                            else
                            {
                                this.Height = 350;
                                this.Width = 700;
                            }
                        }
                        else
                        {
                            OnSelItem1_Value_Grid.Children.Remove(OnSelItem1_Value_Pro);
                            OnSelItem1_Value.Children.Add(OnSelItem1_Value_Pro);
                            this.Height = 350;
                            this.Width = 700;
                        }
                    }
                    // SERIAL (13) and barcode (15) items also get the inversion checkbox, placed
                    // in row 2, with the window 400 high. A stored Not of 2 ticks it; any other
                    // value leaves it clear.
                    if (_NewselItem.nType == 13 || _NewselItem.nType == 15)
                    {
                        this.Height = 400;
                        OnSelItem1_Value_Not.Visibility = System.Windows.Visibility.Visible;
                        Grid.SetRow(OnSelItem1_Value_Not, 2);
                        if (((ValueData)_NewselItem.nData).Not == 2)
                        {
                            CheckNot.IsChecked = true;
                        }
                        else
                        {
                            CheckNot.IsChecked = false;
                        }
                    }

                    OnSelItem1_Value.Visibility = System.Windows.Visibility.Visible;
                    pnlOkCancel.Visibility = System.Windows.Visibility.Visible;
                    // btnValue_Change runs last so the second-row controls follow the scores
                    // loaded above.
                    btnValue_Change();
                    break;

                // Barcode comparison editor. It also loads selItemOnItem1 and reads nData as a
                // BarcodeData. Direct operands are shown in the default number format and
                // variables come from the SEISU lists.
                case DispType.OnSelItemBarcode:
                    _NewselItem = CopyHelper.DeepCopy(_programData.selItemOnItem1);
                    switch (((BarcodeData)_NewselItem.nData).Value1.Type)
                    {
                        case ValueData_DirectOrHensu.TYPE_VALUE:
                            if (_NewselItem.nType == 13 || _NewselItem.nType == 15)
                            {
                                OnSelValue1_Barcode.Text = ((BarcodeData)_NewselItem.nData).Value1.Value.ToString();
                            }
                            break;
                        case ValueData_DirectOrHensu.TYPE_IN:
                        case ValueData_DirectOrHensu.TYPE_OUT:
                            if (_NewselItem.nType == 13 || _NewselItem.nType == 15)
                            {
                                OnSelValue1_Barcode.Text = MainWindow.m_CommonData.signalTPSEISU[((BarcodeData)_NewselItem.nData).Value1.Id].strName;
                            }
                            break;
                        case ValueData_DirectOrHensu.TYPE_ETHER_IN:
                        case ValueData_DirectOrHensu.TYPE_ETHER_OUT:
                            if (_NewselItem.nType == 13 || _NewselItem.nType == 15)
                            {
                                OnSelValue1_Barcode.Text = MainWindow.m_CommonData.signalEtherSEISU[((BarcodeData)_NewselItem.nData).Value1.Id].strName;
                            }
                            break;
                    }
                    switch (((BarcodeData)_NewselItem.nData).Value2.Type)
                    {
                        case ValueData_DirectOrHensu.TYPE_VALUE:
                            if (_NewselItem.nType == 13 || _NewselItem.nType == 15)
                            {
                                OnSelValue2_Barcode.Text = ((BarcodeData)_NewselItem.nData).Value2.Value.ToString();
                            }
                            break;
                        case ValueData_DirectOrHensu.TYPE_IN:
                        case ValueData_DirectOrHensu.TYPE_OUT:
                            if (_NewselItem.nType == 13 || _NewselItem.nType == 15)
                            {
                                OnSelValue2_Barcode.Text = MainWindow.m_CommonData.signalTPSEISU[((BarcodeData)_NewselItem.nData).Value2.Id].strName;
                            }
                            break;
                        case ValueData_DirectOrHensu.TYPE_ETHER_IN:
                        case ValueData_DirectOrHensu.TYPE_ETHER_OUT:
                            if (_NewselItem.nType == 13 || _NewselItem.nType == 15)
                            {
                                OnSelValue2_Barcode.Text = MainWindow.m_CommonData.signalEtherSEISU[((BarcodeData)_NewselItem.nData).Value2.Id].strName;
                            }
                            break;
                    }
                    //-------コントロールネーミング-----
                    OnSelValue_To.strName = "BarcodeItemSymbol[" + 1 + "].strName[0]";
                    // Only two range choices exist, none and To, at BarcodeItemSymbol indexes 0
                    // and 1, and both go to OnSelItem1_Barcode_Button_Click.
                    OnSelValue_To.Group = "OnSelItemvalue";
                    OnSelValue_To.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Barcode_Button_Click));
                    OnSelValue_Barcode_Non.strName = "BarcodeItemSymbol[" + 0 + "].strName[0]";
                    OnSelValue_Barcode_Non.Group = "OnSelItemvalue";
                    OnSelValue_Barcode_Non.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Barcode_Button_Click));

                    //--------Symbol1----------
                    switch (((BarcodeData)_NewselItem.nData).Symbol)
                    {
                        // To, stored as Symbol 1, scores Value so btnBarcode_Change enables the
                        // second operand. None scores Non and leaves only the first operand.
                        case ValueData.SYMBOL_NONE:
                            saveButton1 = OnSelValue_Barcode_Non;
                            m_OKFlg1 = (int)OKFlg.Non;
                            break;
                        case 1:
                            saveButton1 = OnSelValue_To;
                            m_OKFlg1 = (int)OKFlg.Value;
                            break;
                    }
                    // For items whose signal name contains SER, a fresh copy is taken and its
                    // ValueKind set to 1, the value BtnOK_Click checks. The layout then follows
                    // the serial function's RecBaseData: 3 gives the barcode layout and anything
                    // else the value layout.
                    if (_NewselItem.signalitem.strName.Contains("SER"))
                    {
                        _NewselItem = CopyHelper.DeepCopy(_programData.selItemOnItem1);
                        ((BarcodeData)_NewselItem.nData).ValueKind = 1;
                        if (Common.g_Func_Serial[Convert.ToInt32(_programData.selItemOnItem1.signalitem.strNo) - 1].RecBaseData == 3)
                        {
                            this.Height = 200;
                            this.Width = 500;
                            OnSelItem1_Barcode_Grid.Children.Remove(OnSelItem1_Barcode_Pro);
                            OnSelItem1_Barcode.Children.Add(OnSelItem1_Barcode_Pro);
                            btnBarcode_Change();
                        }
                        else
                        {
                            this.Height = 350;
                            this.Width = 700;
                            OnSelItem1_Value_Grid.Children.Remove(OnSelItem1_Value_Pro);
                            OnSelItem1_Value.Children.Add(OnSelItem1_Value_Pro);
                        }
                    }
                    else
                    {
                        this.Height = 200;
                        this.Width = 500;
                        OnSelItem1_Barcode_Grid.Children.Remove(OnSelItem1_Barcode_Pro);
                        OnSelItem1_Barcode.Children.Add(OnSelItem1_Barcode_Pro);
                    }
                    OnSelItem1_Barcode.Visibility = System.Windows.Visibility.Visible;
                    pnlOkCancel.Visibility = System.Windows.Visibility.Visible;
                    btnBarcode_Change();
                    break;

                // Shared ON/OFF picker for the four *_Match kinds. Unlike the other pickers,
                // _NewselItem is set to the ProgramData item itself, not to a DeepCopy result, so
                // OnSelSwitch1_Match_Button_Click changes that object directly. There is no OK
                // panel, and the first click closes the window.
                case DispType.OnSelSwitch1_Match:
                case DispType.OnSelSwitch2_Match:
                case DispType.OffSelSwitch1_Match:
                    case DispType.OffSelSwitch2_Match:
                    if (_dispType == DispType.OnSelSwitch1_Match)
                    {
                        _NewselItem = _programData.selItemOnItem1;
                    }
                    else if (_dispType == DispType.OnSelSwitch2_Match)
                    {
                        _NewselItem = _programData.selItemOnItem2;
                    }
                    else if (_dispType == DispType.OffSelSwitch1_Match)
                    {
                        _NewselItem = _programData.selItemOffItem1;
                    }
                    else
                    {
                        _NewselItem = _programData.selItemOffItem2;
                    }

                    SelectedItem sitem = new SelectedItem();
                    // The Match label set is used for FREE (12), SERIAL (13) and barcode (15)
                    // start items, and for take-in items of type 13, which is FREE in the take-in
                    // numbering. All other items keep the plain ON/OFF labels. Only the label
                    // paths differ; the buttons and handler are the same.
                    if ((_dispType == DispType.OnSelSwitch1_Match && _NewselItem.nType == 12) || (_dispType == DispType.OnSelSwitch2_Match && _NewselItem.nType == 12) ||
                        (_dispType == DispType.OffSelSwitch1_Match && _NewselItem.nType == 13) || (_dispType == DispType.OffSelSwitch2_Match && _NewselItem.nType == 13) ||
                        (_dispType == DispType.OnSelSwitch1_Match && _NewselItem.nType == 15) || (_dispType == DispType.OnSelSwitch2_Match && _NewselItem.nType == 15) ||
                        (_dispType == DispType.OnSelSwitch1_Match && _NewselItem.nType == 13) || (_dispType == DispType.OnSelSwitch2_Match && _NewselItem.nType == 13))
                    {
                        _OnSelSwitch1_btnON.strName = "selItemOnSwitch1_Match[" + 1 + "].strName[0]";
                        _OnSelSwitch1_btnOFF.strName = "selItemOnSwitch1_Match[" + 2 + "].strName[0]";
                    }
                    else
                    {
                        _OnSelSwitch1_btnON.strName = "selItemOnSwitch1[" + 1 + "].strName[0]";
                        _OnSelSwitch1_btnOFF.strName = "selItemOnSwitch1[" + 2 + "].strName[0]";
                    }
                    // A barcode item keeps its ON/OFF state in BarcodeData.SwitchOnOff, while
                    // every other item keeps it directly in nData. Copying either into sitem lets
                    // one check below preselect both forms.
                    if (_NewselItem.nType == 15)
                    {
                        sitem.nData = ((BarcodeData)_NewselItem.nData).SwitchOnOff;
                    }
                    else
                    {
                        sitem.nData = _NewselItem.nData;
                    }
                    //-------ON--OFF判定-----
                    if (sitem.nData is int)
                    {
                        // Only ON and OFF ints mark a button. NOT_USE, any other int or a non-int
                        // state leaves both unmarked.
                        switch ((int)sitem.nData)
                        {
                            case CommonData.ON:
                                saveButton1 = _OnSelSwitch1_btnON;
                                break;
                            case CommonData.OFF:
                                saveButton1 = _OnSelSwitch1_btnOFF;
                                break;
                            default:
                                break;
                        }
                    }
                    _OnSelSwitch1_btnON.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelSwitch1_Match_Button_Click));
                    _OnSelSwitch1_btnOFF.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelSwitch1_Match_Button_Click));
                    if (_NewselItem.nType == 33 || _NewselItem.nType == 28 ||
                        _NewselItem.nType == 35 || _NewselItem.nType == 29 ||
                        _NewselItem.nType == 30 || _NewselItem.nType == 21 ||
                        _NewselItem.nType == 18 || _NewselItem.nType == 20 ||
                        _NewselItem.nType == 31 || _NewselItem.nType == 19 ||
                        _NewselItem.nType == 27 || _NewselItem.nType == 26 ||
                        _NewselItem.nType == 32)
                    {
                        _OnSelSwitch1_btnOFF.IsEnabled = false;
                    }
                    this.Height = 130;
                    this.Width = 300;
                    OnSelSwitch1.Visibility = System.Windows.Visibility.Visible;
                    break;
                // Start-condition connective: none, AND or OR at indexes 0 to 2 of
                // selItemOnConnect. The handler writes REN_AND_AND, REN_OR_OR or NOT_USE into
                // nType of the default working item and closes at once.
                case DispType.OnSelConnect:
                    OnSelConnect_btnNon.strName = "selItemOnConnect[" + 0 + "].strName[0]";
                    OnSelConnect_btnNon.Group = "OnSelConnect";
                    OnSelConnect_btnNon.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelConnect_Button_Click));
                    OnSelConnect_btnAnd.strName = "selItemOnConnect[" + 1 + "].strName[0]";
                    OnSelConnect_btnAnd.Group = "OnSelConnect";
                    OnSelConnect_btnAnd.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelConnect_Button_Click));
                    OnSelConnect_btnOr.strName = "selItemOnConnect[" + 2 + "].strName[0]";
                    OnSelConnect_btnOr.Group = "OnSelConnect";
                    OnSelConnect_btnOr.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelConnect_Button_Click));
                    // Preselects from the stored connective; a code matching none of the three
                    // leaves nothing marked.
                    switch (_programData.selItemOnConnect.nType)
                    {
                        case CommonData.NOT_USE:
                            saveButton1 = OnSelConnect_btnNon;
                            break;
                        case CommonData.REN_AND_AND:
                            saveButton1 = OnSelConnect_btnAnd;
                            break;
                        case CommonData.REN_OR_OR:
                            saveButton1 = OnSelConnect_btnOr;
                            break;
                    }

                    this.Height = 130;
                    this.Width = 350;
                    OnSelConnect.Visibility = System.Windows.Visibility.Visible;
                    break;

                // Same connective picker for log conditions, plus limits that depend on the two
                // log condition types.
                case DispType.OnSelConnect_Log:
                    OnSelConnect_btnNon.strName = "selItemOnConnect[" + 0 + "].strName[0]";
                    OnSelConnect_btnNon.Group = "OnSelConnect";
                    OnSelConnect_btnNon.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelConnect_Button_Click));
                    OnSelConnect_btnAnd.strName = "selItemOnConnect[" + 1 + "].strName[0]";
                    OnSelConnect_btnAnd.Group = "OnSelConnect";
                    OnSelConnect_btnAnd.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelConnect_Button_Click));
                    OnSelConnect_btnOr.strName = "selItemOnConnect[" + 2 + "].strName[0]";
                    OnSelConnect_btnOr.Group = "OnSelConnect";
                    OnSelConnect_btnOr.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelConnect_Button_Click));
                    switch (_programData.selItemOnConnect.nType)
                    {
                        case CommonData.NOT_USE:
                            saveButton1 = OnSelConnect_btnNon;
                            break;
                        case CommonData.REN_AND_AND:
                            saveButton1 = OnSelConnect_btnAnd;
                            break;
                        case CommonData.REN_OR_OR:
                            saveButton1 = OnSelConnect_btnOr;
                            break;
                    }

                    this.Height = 130;
                    this.Width = 350;
                    OnSelConnect.Visibility = System.Windows.Visibility.Visible;
                    //連続設定時
                    if (_programData.selItemOnItem1.nType == 17)
                    {
                        // When log condition 1 is Shingou (17), AND is not offered.
                        OnSelConnect_btnAnd.IsEnabled = false;
                    }
                    // When one condition is Shingou (17) and the other Syuki (16), AND and none
                    // are both disabled, leaving OR as the only choice.
                    if ((_programData.selItemOnItem1.nType == 17 && _programData.selItemOnItem2.nType == 16) || (_programData.selItemOnItem2.nType == 17 && _programData.selItemOnItem1.nType == 16))
                    {

                        OnSelConnect_btnAnd.IsEnabled = false;
                        OnSelConnect_btnNon.IsEnabled = false;
                    }
                    break;

                // Log-condition picker for condition 1 or 2. It offers the IN, OUT, FLAG, ETHER
                // and TP lists, without Multi or the value-type kinds, and adds fixed Non, Run,
                // Init, Syuki and Shingou choices.
                case DispType.OnSelItem_Log1:
                case DispType.OnSelItem_Log2:

                    if (_dispType == DispType.OnSelItem_Log1)
                    {
                        _NewselItem = CopyHelper.DeepCopy(_programData.selItemOnItem1);
                    }
                    else
                    {
                        _NewselItem = CopyHelper.DeepCopy(_programData.selItemOnItem2);
                    }

                    // These lists are panels filled through Children, not Items, so the
                    // preselection below looks buttons up with Children[nID].
                    for (int i = 0; i < CommonData.IN_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "IN" + (i + 1).ToString();
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.Group = "OnSelItem1Group";
                        cusO.strName = "signalIN[" + i + "].strName";
                        cusO.strMemo = "signalIN[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_InButtonList1_log.Children.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.OUT_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "OUT" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalOUT[" + i + "].strName";
                        cusO.strMemo = "signalOUT[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_OutButtonList1_log.Children.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.FLAG_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "FLAG" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalFLAG[" + i + "].strName";
                        cusO.strMemo = "signalFLAG[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_FlgButtonList1_log.Children.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.ETHER_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "ETHER" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalETHER[" + i + "].strName";
                        cusO.strMemo = "signalETHER[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_EtherButtonList1_log.Children.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.TP_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "TP" + (i + 1).ToString();
                        cusO.Group = "OnSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalTP[" + i + "].strName";
                        cusO.strMemo = "signalTP[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                        On_TPButtonList1_log.Children.Add(cusO);
                    }
                    // The fixed log choices reuse indexes 0, 6 and 7 from the start picker. Syuki
                    // uses 16 and Shingou 17, the nType values the handler stores for them.
                    OnSelItem1_btnNon_log.strName = "selItemOnItem1[ " + 0 + " ].strName[0]";
                    OnSelItem1_btnNon_log.Group = "OnSelItem1Group";
                    OnSelItem1_btnNon_log.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                    OnSelItem1_btnRun_log.strName = "selItemOnItem1[ " + 6 + " ].strName[0]";
                    OnSelItem1_btnRun_log.Group = "OnSelItem1Group";
                    OnSelItem1_btnRun_log.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                    OnSelItem1_btnInit_log.strName = "selItemOnItem1[ " + 7 + " ].strName[0]";
                    OnSelItem1_btnInit_log.Group = "OnSelItem1Group";
                    OnSelItem1_btnInit_log.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                    OnSelItem1_btnSyuki.strName = "selItemOnItem1[ " + 16 + " ].strName[0]";
                    OnSelItem1_btnSyuki.Group = "OnSelItem1Group";
                    OnSelItem1_btnSyuki.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));

                    double nWaitTime = 0;
                    // nData's runtime type name tells which form is stored. A
                    // ValueData_DirectOrHensu is a Syuki operand, shown as a number with one
                    // decimal or as a TP or Ethernet SHOSU signal name.
                    if (_NewselItem.nData.GetType().Name == "ValueData_DirectOrHensu")
                    {
                        ValueData_DirectOrHensu datSyuki = (ValueData_DirectOrHensu)_NewselItem.nData;
                        switch (datSyuki.Type)
                        {
                            case ValueData_DirectOrHensu.TYPE_VALUE:
                                OnSelItem1_btnSyukiValue.Content = datSyuki.Value.ToString("F1");
                                break;
                            case ValueData_DirectOrHensu.TYPE_IN:
                            case ValueData_DirectOrHensu.TYPE_OUT:
                                OnSelItem1_btnSyukiValue.Content = MainWindow.m_CommonData.signalTPSHOSU[datSyuki.Id].strName;
                                break;
                            case ValueData_DirectOrHensu.TYPE_ETHER_IN:
                            case ValueData_DirectOrHensu.TYPE_ETHER_OUT:
                                OnSelItem1_btnSyukiValue.Content = MainWindow.m_CommonData.signalEtherSHOSU[datSyuki.Id].strName;
                                break;
                        }
                    }
                    else
                    {
                        double result;
                        // Any other nData is read through its text; if the parse reports failure,
                        // nWaitTime stays 0.
                        if (Ex_France.TryParseFloat(_NewselItem.nData.ToString(), out result))
                        {
                            nWaitTime = result;
                        }
                        OnSelItem1_btnShingou.GroupName = "OnSelItem1Group";
                        //大変必要です。
                        if (nWaitTime == 0)
                        {
                            // Zero, including a failed parse, is replaced by D_MIN_VALUE before
                            // display. nData 2 shows as 2.0, and nData 0 shows D_MIN_VALUE with
                            // one decimal.
                            nWaitTime = ValueData_DirectOrHensu.D_MIN_VALUE;
                        }
                        OnSelItem1_btnSyukiValue.Content = nWaitTime.ToString("F1");
                    }
                    OnSelItem1_btnShingou.strName = "selItemOnItem1[ " + 17 + " ].strName[0]";
                    OnSelItem1_btnShingou.Group = "OnSelItem1Group";
                    OnSelItem1_btnShingou.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelItem1_Button_Click));
                    OnSelItem1_btnON.strName = "selItemOnSwitch1[ " + 1 + " ].strName[0]";
                    OnSelItem1_btnON.Group = "selItemOnSwitch1Group";
                    OnSelItem1_btnON.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelSwitch1_Button_Click));
                    OnSelItem1_btnOFF.strName = "selItemOnSwitch1[ " + 2 + " ].strName[0]";
                    OnSelItem1_btnOFF.Group = "selItemOnSwitch1Group";
                    OnSelItem1_btnOFF.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OnSelSwitch1_Button_Click));
                    //もう一方の条件で選択を制限
                    int nNextType = 0;
                    // Each log condition is limited by the other one: Log2 reads condition 1's
                    // type and Log1 reads condition 2's.
                    if (_dispType == DispType.OnSelItem_Log2)
                    {
                        nNextType = _programData.selItemOnItem1.nType;
                    }
                    else
                    {
                        nNextType = _programData.selItemOnItem2.nType;
                    }
                    // If the other condition is Syuki (16), Syuki and its value button are
                    // disabled; if it is Shingou (17), Shingou and the IO group are disabled.
                    // Under a connective other than OR or none, the remaining one of the pair is
                    // disabled too, so this picker cannot pair Syuki with Shingou. For any other
                    // type except NOT_USE and -1, Shingou is disabled.
                    switch (nNextType)
                    {
                        case 16:    //周期
                            OnSelItem1_btnSyuki.IsEnabled = false;
                            //特殊
                            BtnOnSelItem1_btnSyukiValue.IsEnabled = false;
                            BtnOnSelItem1_btnSyukiValue.Background = Brushes.DarkGray;

                            if (_programData.selItemOnConnect.nType == CommonData.REN_OR_OR || _programData.selItemOnConnect.nType == CommonData.NOT_USE)
                            {

                            }
                            else
                            {
                                OnSelItem1_btnShingou.IsEnabled = false;
                            }
                            break;
                        case 17:    //信号
                            OnSelItem1_btnShingou.IsEnabled = false;
                            grpIO.IsEnabled = false;
                            if (_programData.selItemOnConnect.nType == CommonData.REN_OR_OR || _programData.selItemOnConnect.nType == CommonData.NOT_USE)
                            {
                                
                            }
                            else
                            {
                                OnSelItem1_btnSyuki.IsEnabled = false;
                                BtnOnSelItem1_btnSyukiValue.IsEnabled = false;
                                //特殊
                                BtnOnSelItem1_btnSyukiValue.Background = Brushes.DarkGray;
                            }
                            break;
                        case CommonData.NOT_USE:

                            break;
                        default:
                            if (nNextType == -1)
                            {

                            }
                            else
                            {
                                OnSelItem1_btnShingou.IsEnabled = false;
                            }
                            break;
                    }

                    // Preselects the stored signal from the panel children. Syuki and Shingou
                    // items also disable OnSelItem1_btnON_log, as the click handler does when they
                    // are chosen.
                    switch (_NewselItem.nType)
                    {
                        case 1:     //IN
                            saveButton1 = (CustomButton2)On_InButtonList1_log.Children[_NewselItem.nID];
                            break;
                        case 2:     //OUT
                            saveButton1 = (CustomButton2)On_OutButtonList1_log.Children[_NewselItem.nID];
                            break;
                        case 3:     //FLAG
                            saveButton1 = (CustomButton2)On_FlgButtonList1_log.Children[_NewselItem.nID];
                            break;
                        case 8:     //ETHER
                            saveButton1 = (CustomButton2)On_EtherButtonList1_log.Children[_NewselItem.nID];
                            break;
                        case 9:     //TP
                            saveButton1 = (CustomButton2)On_TPButtonList1_log.Children[_NewselItem.nID];
                            break;
                        case 16:    //周期
                            saveButton1 = OnSelItem1_btnSyuki;
                            OnSelItem1_btnON_log.IsEnabled = false;
                            break;
                        case 17:    //信号
                            saveButton1 = OnSelItem1_btnShingou;
                            OnSelItem1_btnON_log.IsEnabled = false;
                            break;
                    }
                    // Other types read nData as an int: NOT_USE marks the Non choice, while ON and
                    // OFF mark the OnSelItem1_btnON and OnSelItem1_btnOFF pair.
                    if (_NewselItem.nType != 16 && _NewselItem.nType != 17)
                    {
                        if (_NewselItem.nData is int)
                        {
                            switch ((int)_NewselItem.nData)
                            {

                                case CommonData.NOT_USE:
                                    saveButton2 = OnSelItem1_btnNon_log;
                                    break;

                                case CommonData.ON:
                                    saveButton2 = OnSelItem1_btnON;
                                    break;

                                case CommonData.OFF:
                                    saveButton2 = OnSelItem1_btnOFF;
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                    pnlOkCancel.Visibility = System.Windows.Visibility.Visible;
                    OnSelItem1_log.Visibility = Visibility.Visible;
                    break;

                // Situation picker at indexes 0 to 2 of selItemOnSituation. The handler stores
                // THEN_USE, CONTINUE_USE or COUNT_USE in nType and closes.
                case DispType.OnSelSituation:
                    OnSelSituation_btnThen.strName = "selItemOnSituation[" + 0 + "].strName[0]";
                    OnSelSituation_btnThen.Group = "OnSelSituation";
                    OnSelSituation_btnThen.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelSituation_Button_Click));
                    OnSelSituation_btnContinue.strName = "selItemOnSituation[" + 1 + "].strName[0]";
                    OnSelSituation_btnContinue.Group = "OnSelSituation";
                    OnSelSituation_btnContinue.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelSituation_Button_Click));
                    OnSelSituation_btnCount.strName = "selItemOnSituation[" + 2 + "].strName[0]";
                    OnSelSituation_btnCount.Group = "OnSelSituation";
                    OnSelSituation_btnCount.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelSituation_Button_Click));
                    switch (_programData.selItemOnSituation.nType)
                    {
                        case CommonData.THEN_USE:
                            saveButton1 = OnSelSituation_btnThen;
                            break;
                        case CommonData.CONTINUE_USE:
                            saveButton1 = OnSelSituation_btnContinue;
                            break;
                        case CommonData.COUNT_USE:
                            saveButton1 = OnSelSituation_btnCount;
                            break;
                    }
                    // When start condition 1 is TIMER, COUNTER, SERIAL, JIKOKU, barcode or type
                    // 22, only the first situation choice stays enabled.
                    if (_programData.selItemOnItem1.nType == 10 || _programData.selItemOnItem1.nType == 11 || _programData.selItemOnItem1.nType == 13 || _programData.selItemOnItem1.nType == 14 || _programData.selItemOnItem1.nType == 15 || _programData.selItemOnItem1.nType == 22)
                    {
                        OnSelSituation_btnContinue.IsEnabled = false;
                        OnSelSituation_btnCount.IsEnabled = false;
                    }

                    this.Height = 130;
                    this.Width = 350;
                    OnSelSituation.Visibility = System.Windows.Visibility.Visible;
                    break;

                // Delay picker: Direct, T1 and T2 at indexes 0 to 2 of selItemOnTime. The handler
                // stores NOT_USE, 1 or 2, the same codes the preselection below reads.
                case DispType.OnSelTime:
                    OnSelTime_btnDirect.strName = "selItemOnTime[" + 0 + "].strName[0]";
                    OnSelTime_btnDirect.Group = "OnSelTime";
                    OnSelTime_btnDirect.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelTime_Button_Click));
                    OnSelTime_btnT1.strName = "selItemOnTime[" + 1 + "].strName[0]";
                    OnSelTime_btnT1.Group = "OnSelTime";
                    OnSelTime_btnT1.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelTime_Button_Click));
                    OnSelTime_btnT2.strName = "selItemOnTime[" + 2 + "].strName[0]";
                    OnSelTime_btnT2.Group = "OnSelTime";
                    OnSelTime_btnT2.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OnSelTime_Button_Click));
                    switch (_programData.selItemOnTime.nType)
                    {
                        case CommonData.NOT_USE:
                            saveButton1 = OnSelTime_btnDirect;
                            break;
                        case 1:     //T1
                            saveButton1 = OnSelTime_btnT1;
                            break;
                        case 2:     //T2
                            saveButton1 = OnSelTime_btnT2;
                            break;
                    }

                    this.Height = 130;
                    this.Width = 350;
                    OnSelTime.Visibility = System.Windows.Visibility.Visible;
                    break;



                // Take-in condition picker for condition 1 or 2. Both read start condition 1 as
                // dtOn, which decides the special choices offered, and dtOff is the take-in item
                // being edited.
                case DispType.OffSelItem1:
                case DispType.OffSelItem2:
                    SelectedItem dtOn;
                    SelectedItem dtOff;

                    if (_dispType == DispType.OffSelItem1)
                    {
                        dtOn = _programData.selItemOnItem1;
                        dtOff = _programData.selItemOffItem1;
                        // Take-in condition 1 cannot be set to none; only the condition-2 picker
                        // keeps Non enabled.
                        OffSelItem1_btnNon.IsEnabled = false;                        
                    }
                    else
                    {
                        dtOn = _programData.selItemOnItem1;
                        dtOff = _programData.selItemOffItem2;
                    }
                    // Only dtOff is passed through DeepCopy to make the working item; dtOn is only
                    // read.
                    _NewselItem = CopyHelper.DeepCopy(dtOff); 
                    
                    // Take-in lists are built like the start lists but with their own group and
                    // handler. That handler stores the take-in codes: IN 2, OUT 3, FLAG 4, TP 5,
                    // Multi 6, ETHER 12, FREE 13 and JIKOKU 14.
                    for (int i = 0; i < CommonData.IN_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "IN" + (i + 1).ToString();
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.Group = "OffSelItem1Group";
                        cusO.strName = "signalIN[" + i + "].strName";
                        cusO.strMemo = "signalIN[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_InButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.OUT_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "OUT" + (i + 1).ToString();
                        cusO.Group = "OffSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalOUT[" + i + "].strName";
                        cusO.strMemo = "signalOUT[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_OutButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.FLAG_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "FLAG" + (i + 1).ToString();
                        cusO.Group = "OffSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalFLAG[" + i + "].strName";
                        cusO.strMemo = "signalFLAG[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_FlgButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "Multi" + (i + 1).ToString();
                        cusO.Group = "OffSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalMulti[" + i + "].strName";
                        cusO.strMemo = "signalMulti[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_MultiButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.ETHER_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "ETHER" + (i + 1).ToString();
                        cusO.Group = "OffSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalETHER[" + i + "].strName";
                        cusO.strMemo = "signalETHER[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_EtherButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.TP_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "TP" + (i + 1).ToString();
                        cusO.Group = "OffSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalTP[" + i + "].strName";
                        cusO.strMemo = "signalTP[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_TPButtonList1.Items.Add(cusO);
                    }

                    // FREE buttons are enabled only for take-in condition 1.
                    bool bEnable = false;

                    if (_dispType == DispType.OffSelItem1)
                    {
                        bEnable = true;
                    }
                    for (int i = 0; i < CommonData.FREE_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "FREE" + (i + 1).ToString();
                        cusO.Group = "OffSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalFREE[" + i + "].strName";
                        cusO.strMemo = "signalFREE[" + i + "].strMemo";
                        cusO.IsEnabled = bEnable;
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_FreeButtonList1.Items.Add(cusO);
                    }

                    // JIKOKU buttons are enabled only for take-in condition 1, and only when start
                    // condition 1 is itself a JIKOKU item (14).
                    if (dtOn.nType == 14 && _dispType == DispType.OffSelItem1)
                    {
                        bEnable = true;
                    }
                    else
                    {
                        bEnable = false;
                    }
                    for (int i = 0; i < CommonData.JIKOKU_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "JIKOKU" + (i + 1).ToString();
                        cusO.Group = "OffSelItem1Group";
                        cusO.Height = 40;
                        cusO.Margin = new Thickness(2, 2, 2, 2);
                        cusO.strName = "signalJIKOKU[" + i + "].strName";
                        cusO.strMemo = "signalJIKOKU[" + i + "].strMemo";
                        cusO.IsEnabled = bEnable;
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_JikokuButtonList1.Items.Add(cusO);
                    }

                    // The fixed take-in choices point into selItemOffItem1 at 0, 1, 16, 17, 8, 9,
                    // 10 and 11. Apart from Non, whose code is NOT_USE, these are also the nType
                    // values the handler stores.
                    OffSelItem1_btnNon.strName = "selItemOffItem1[" + 0 + "].strName[0]";
                    OffSelItem1_btnNon.Group = "OffSelItem1Group";
                    OffSelItem1_btnNon.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                    OffSelItem1_btnOnStatus.strName = "selItemOffItem1[" + 1 + "].strName[0]";
                    OffSelItem1_btnOnStatus.Group = "OffSelItem1Group";
                    OffSelItem1_btnOnStatus.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                    OffSelItem1_btnBarcodeStatus.strName = "selItemOffItem1[" + 16 + "].strName[0]";
                    OffSelItem1_btnBarcodeStatus.Group = "OffSelItem1Group";
                    OffSelItem1_btnBarcodeStatus.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                    OffSelItem1_btnSerialStatus.strName = "selItemOffItem1[" + 17 + "].strName[0]";
                    OffSelItem1_btnSerialStatus.Group = "OffSelItem1Group";
                    OffSelItem1_btnSerialStatus.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                    OffSelItem1_btnRun.strName = "selItemOffItem1[" + 8 + "].strName[0]";
                    OffSelItem1_btnRun.Group = "OffSelItem1Group";
                    OffSelItem1_btnRun.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                    OffSelItem1_btnTime.strName = "selItemOffItem1[" + 9 + "].strName[0]";
                    OffSelItem1_btnTime.Group = "OffSelItem1Group";
                    OffSelItem1_btnTime.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                    OffSelItem1_btnT1.strName = "selItemOffItem1[" + 10 + "].strName[0]";
                    OffSelItem1_btnT1.Group = "OffSelItem1Group";
                    OffSelItem1_btnT1.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                    OffSelItem1_btnT2.strName = "selItemOffItem1[" + 11 + "].strName[0]";
                    OffSelItem1_btnT2.Group = "OffSelItem1Group";
                    OffSelItem1_btnT2.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                    // The take-in ON/OFF pair has its own group and goes to
                    // OffSelSwitch1_Button_Click, which scores m_OKFlg2.
                    OffSelSwitch1_btnON.strName = "selItemOffSwitch1[ " + 1 + " ].strName[0]";
                    OffSelSwitch1_btnON.Group = "OffSwitchGroup";
                    OffSelSwitch1_btnON.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelSwitch1_Button_Click));
                    OffSelSwitch1_btnOFF.strName = "selItemOffSwitch1[ " + 2 + " ].strName[0]";
                    OffSelSwitch1_btnOFF.Group = "OffSwitchGroup";
                    OffSelSwitch1_btnOFF.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelSwitch1_Button_Click));
                    // A barcode (15), SERIAL (13) or JIKOKU (14) start condition disables the
                    // 'start condition on' choice. Barcode enables the barcode status choice and
                    // SERIAL the serial status choice instead. These cases score Value, but a
                    // stored take-in type matched below overwrites m_OKFlg1.
                    switch (dtOn.nType)
                    {
                        case 15:    //バーコード
                            OffSelItem1_btnOnStatus.IsEnabled = false;
                            OffSelItem1_btnBarcodeStatus.IsEnabled = true;
                            m_OKFlg1 = (int)OKFlg.Value;
                            break;
                        case 13:    //SERIAL
                            OffSelItem1_btnOnStatus.IsEnabled = false;
                            OffSelItem1_btnSerialStatus.IsEnabled = true;
                            m_OKFlg1 = (int)OKFlg.Value;
                            break;
                        case 14:    //JIKOKU
                            OffSelItem1_btnOnStatus.IsEnabled = false;
                            m_OKFlg1 = (int)OKFlg.Value;
                            break;
                        default:
                            break;
                    }
                    // Maps the stored take-in code to its button, so nType 2 with nID 0 marks IN1
                    // and scores IO. NOT_USE marks Non, disables the ON/OFF panel and scores
                    // Value, which is enough for OK alone; T1, T2 and the barcode and serial
                    // status choices also score Value.
                    switch (dtOff.nType)
                    {
                        case 2:     //IN
                            saveButton1 = (CustomButton2)Off_InButtonList1.Items[dtOff.nID];
                            m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 3:     //OUT
                            saveButton1 = (CustomButton2)Off_OutButtonList1.Items[dtOff.nID];
                            m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 4:     //FLAG
                            saveButton1 = (CustomButton2)Off_FlgButtonList1.Items[dtOff.nID];
                            m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 6:     //Multi
                            saveButton1 = (CustomButton2)Off_MultiButtonList1.Items[dtOff.nID];
                            m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 12:    //ETHER
                            saveButton1 = (CustomButton2)Off_EtherButtonList1.Items[dtOff.nID];
                            m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 5:     //TP
                            saveButton1 = (CustomButton2)Off_TPButtonList1.Items[dtOff.nID];
                            m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 14:    //JIKOKU
                            saveButton1 = (CustomButton2)Off_JikokuButtonList1.Items[dtOff.nID];
                            m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case CommonData.NOT_USE:
                            saveButton1 = OffSelItem1_btnNon;
                            // A stored none also disables the ON/OFF panel, as the click handler
                            // does for Non.
                            pnlONOFF.IsEnabled = false;
                            m_OKFlg1 = (int)OKFlg.Value;
                            break;
                        case 1:     //起動条件点灯中
                            saveButton1 = OffSelItem1_btnOnStatus;
                            m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 8:     //動作中
                            saveButton1 = OffSelItem1_btnRun;
                            m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 9:     //時間
                            saveButton1 = OffSelItem1_btnTime;
                            m_OKFlg1 = (int)OKFlg.IO;
                            break;
                        case 10:    //T1
                            saveButton1 = OffSelItem1_btnT1;
                            m_OKFlg1 = (int)OKFlg.Value;
                            break;
                        case 11:    //T2
                            saveButton1 = OffSelItem1_btnT2;
                            m_OKFlg1 = (int)OKFlg.Value;
                            break;
                        case 17:    //SERIAL
                            saveButton1 = OffSelItem1_btnSerialStatus;
                            m_OKFlg1 = (int)OKFlg.Value;
                            break;
                        case 16:    //バーコード
                            saveButton1 = OffSelItem1_btnBarcodeStatus;
                            m_OKFlg1 = (int)OKFlg.Value;
                            break;
                    }
                    // Only codes that carry a state read nData as ON or OFF; time, T1, T2, FREE,
                    // JIKOKU and none leave the switch unmarked. An OUT item (3) with nData ON
                    // scores 1 + 1 = 2, so btnOK_Change below enables OK.
                    switch (dtOff.nType)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 8:
                        case 12:
                        case 16:
                        case 17:
                            if (dtOff.nData is int)
                            {
                                switch ((int)dtOff.nData)
                                {
                                    case CommonData.ON:
                                        saveButton2 = OffSelSwitch1_btnON;
                                        m_OKFlg2 = (int)OKFlg.ONOFF;
                                        break;
                                    case CommonData.OFF:
                                        saveButton2 = OffSelSwitch1_btnOFF;
                                        m_OKFlg2 = (int)OKFlg.ONOFF;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                    }
                    btnOK_Change();
                    OffSelItem1.Visibility = System.Windows.Visibility.Visible;
                    pnlOkCancel.Visibility = System.Windows.Visibility.Visible;
                    break;



                // Take-in connective: none, AND, OR or AFTER at indexes 0 to 3 of
                // selItemOffConnect. Unlike the start-side picker, no group is assigned.
                case DispType.OffSelConnect:
                    OffSelConnect_btnNon.strName = "selItemOffConnect[" + 0 + "].strName[0]";
                    OffSelConnect_btnNon.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OffSelConnect_Button_Click));
                    OffSelConnect_btnAnd.strName = "selItemOffConnect[" + 1 + "].strName[0]";
                    OffSelConnect_btnAnd.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OffSelConnect_Button_Click));
                    // AND is disabled whenever either take-in item uses code 9, 10 or 11, the
                    // time, T1 and T2 choices.
                    if (_programData.selItemOffItem1.nType == 9 || _programData.selItemOffItem1.nType == 10 ||
                        _programData.selItemOffItem1.nType == 11 || _programData.selItemOffItem2.nType == 9 ||
                        _programData.selItemOffItem2.nType == 10 || _programData.selItemOffItem2.nType == 11)
                    {
                        OffSelConnect_btnAnd.IsEnabled = false;
                    }
                    OffSelConnect_btnOr.strName = "selItemOffConnect[" + 2 + "].strName[0]";
                    OffSelConnect_btnOr.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OffSelConnect_Button_Click));
                    OffSelConnect_btnAfter.strName = "selItemOffConnect[" + 3 + "].strName[0]";
                    OffSelConnect_btnAfter.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(OffSelConnect_Button_Click));
                    switch (_programData.selItemOffConnect.nType)
                    {
                        case CommonData.NOT_USE:
                            saveButton1 = OffSelConnect_btnNon;
                            break;
                        case CommonData.REN_AND_AND:
                            saveButton1 = OffSelConnect_btnAnd;
                            break;
                        case CommonData.REN_OR_OR:
                            saveButton1 = OffSelConnect_btnOr;
                            break;
                        case CommonData.REN_AFTER_AFTER:
                            saveButton1 = OffSelConnect_btnAfter;
                            break;
                    }

                    this.Height = 130;
                    this.Width = 400;
                    OffSelConnect.Visibility = System.Windows.Visibility.Visible;
                    break;

                // Search view over the take-in handler. Its IN, OUT, FLAG, Multi and ETHER lists
                // have no group or size settings and are preselected from take-in condition 1 in
                // take-in numbering.
                case DispType.SearchItem:
                    for (int i = 0; i < CommonData.IN_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "IN" + (i + 1).ToString();
                        cusO.strName = "signalIN[" + i + "].strName";
                        cusO.strMemo = "signalIN[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_InButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.OUT_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "OUT" + (i + 1).ToString();
                        cusO.strName = "signalOUT[" + i + "].strName";
                        cusO.strMemo = "signalOUT[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_OutButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.FLAG_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "FLAG" + (i + 1).ToString();
                        cusO.strName = "signalFLAG[" + i + "].strName";
                        cusO.strMemo = "signalFLAG[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_FlgButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.MULTI_BIT_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "Multi" + (i + 1).ToString();
                        cusO.strName = "signalMulti[" + i + "].strName";
                        cusO.strMemo = "signalMulti[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_MultiButtonList1.Items.Add(cusO);
                    }
                    for (int i = 0; i < CommonData.ETHER_NUM; i++)
                    {
                        CustomButton2 cusO = new CustomButton2();
                        cusO.Name = "ETHER" + (i + 1).ToString();
                        cusO.strName = "signalETHER[" + i + "].strName";
                        cusO.strMemo = "signalETHER[" + i + "].strMemo";
                        cusO.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                        Off_EtherButtonList1.Items.Add(cusO);
                    }
                    // The 'start condition on' choice is collapsed here, and of the fixed choices
                    // only Run, T1 and T2 are named and wired.
                    OffSelItem1_btnOnStatus.Visibility = Visibility.Collapsed;
                    OffSelItem1_btnRun.strName = "selItemOffItem1[ " + 8 + " ].strName[0]";
                    OffSelItem1_btnRun.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                    OffSelItem1_btnT1.strName = "selItemOffItem1[ " + 10 + " ].strName[0]";
                    OffSelItem1_btnT1.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                    OffSelItem1_btnT2.strName = "selItemOffItem1[ " + 11 + " ].strName[0]";
                    OffSelItem1_btnT2.AddHandler(CustomButton2.CheckedEvent, new RoutedEventHandler(OffSelItem1_Button_Click));
                    // Take-in numbering applies, so nType 3 with nID 0 marks OUT1 and nType 10
                    // marks T1.
                    switch (_programData.selItemOffItem1.nType)
                    {
                        case 2:     //IN
                            saveButton1 = (CustomButton2)Off_InButtonList1.Items[_programData.selItemOffItem1.nID];
                            break;
                        case 3:     //OUT
                            saveButton1 = (CustomButton2)Off_OutButtonList1.Items[_programData.selItemOffItem1.nID];
                            break;
                        case 4:     //FLAG
                            saveButton1 = (CustomButton2)Off_FlgButtonList1.Items[_programData.selItemOffItem1.nID];
                            break;
                        case 6:     //Multi
                            saveButton1 = (CustomButton2)Off_MultiButtonList1.Items[_programData.selItemOffItem1.nID];
                            break;
                        case 12:    //ETHER
                            saveButton1 = (CustomButton2)Off_EtherButtonList1.Items[_programData.selItemOffItem1.nID];
                            break;
                        case 5:     //TP
                            saveButton1 = (CustomButton2)Off_TPButtonList1.Items[_programData.selItemOffItem1.nID];
                            break;
                        case 8:     //動作中
                            saveButton1 = OffSelItem1_btnRun;
                            break;
                        case 10:    //T1
                            saveButton1 = OffSelItem1_btnT1;
                            break;
                        case 11:    //T2
                            saveButton1 = OffSelItem1_btnT2;
                            break;
                    }
                    OffSelItem1.Visibility = System.Windows.Visibility.Visible;
                    break;

                // Blink-pattern picker: indexes 0 to 3 of selItemOnOffPettern stand for ON_USE and
                // FLASH1_USE to FLASH3_USE. The handler stores the chosen code in nType and
                // closes.
                case DispType.SelOnOffPettern:
                    SelOnOffPettern_On.strName = "selItemOnOffPettern[" + 0 + "].strName[0]";
                    SelOnOffPettern_On.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(SelOnOffPettern_Button_Click));
                    SelOnOffPettern_Flash1.strName = "selItemOnOffPettern[" + 1 + "].strName[0]";
                    SelOnOffPettern_Flash1.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(SelOnOffPettern_Button_Click));
                    SelOnOffPettern_Flash2.strName = "selItemOnOffPettern[" + 2 + "].strName[0]";
                    SelOnOffPettern_Flash2.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(SelOnOffPettern_Button_Click));
                    SelOnOffPettern_Flash3.strName = "selItemOnOffPettern[" + 3 + "].strName[0]";
                    SelOnOffPettern_Flash3.AddHandler(CustomButton2.ClickEvent, new RoutedEventHandler(SelOnOffPettern_Button_Click));

                    switch (_programData.selItemOnOffPattern.nType)
                    {
                        case CommonData.ON_USE:
                            saveButton1 = SelOnOffPettern_On;
                            break;
                        case CommonData.FLASH1_USE:
                            saveButton1 = SelOnOffPettern_Flash1;
                            break;
                        case CommonData.FLASH2_USE:
                            saveButton1 = SelOnOffPettern_Flash2;
                            break;
                        case CommonData.FLASH3_USE:
                            saveButton1 = SelOnOffPettern_Flash3;
                            break;
                    }

                    this.Height = 130;
                    this.Width = 500;
                    SelOnOffPettern.Visibility = System.Windows.Visibility.Visible;
                    break;

                case DispType.OnSelSwitch1:

                    break;
                case DispType.OnSelSwitch2:

                    break;
                case DispType.OffSelSwitch1:

                    break;
                case DispType.OffSelSwitch2:

                    break;
            }
            //-------選択済み注入-----
            if (saveButton1 != null)
            {
                // Marking happens after the switch, so each branch only has to record its buttons.
                // A null entry means the stored code matched no button, and that row stays
                // unmarked.
                saveButton1.b_Checked = true;
            }
            if (saveButton2 != null)
            {
                saveButton2.b_Checked = true;
            }
        }
        //---------------------------------------------
        //OnItem１選択ボタン押下
        //---------------------------------------------

        private void OnSelItem1_Button_Click(object sender, RoutedEventArgs e)
        {
            // The sender's Name encodes the choice. It is either a fixed button name such as
            // OnSelItem1_btnRun, or a kind prefix with a 1-based number, such as IN12, which
            // becomes nType 1, nID 11 and signalIN[11]. Fixed names are tested first, then each
            // kind by case-sensitive substring. A name matching nothing leaves the item unchanged,
            // though OnOff_Change and btnOK_Change still run.
            string _name = ((CustomButton2)sender).Name.ToString();
            int nNum = 0;
            // nStatus starts at ON so that choosing a plain signal marks the ON switch through
            // OnOff_Change. Kinds without an ON/OFF state set it to NOT_USE, and that call is
            // skipped.
            int nStatus = CommonData.ON;

            //---------その他選択-----------
            if (_name.IndexOf("btnNon") >= 0)
            {
                // Choosing none sets nData to 0, clears and disables the ON/OFF pair and scores
                // Value, which enables OK without any ON/OFF choice.
                SignalItem sin2 = new SignalItem { strName = "-" };
                _NewselItem.nType = CommonData.NOT_USE;
                _NewselItem.nData = 0;
                OnSelSwitch1_btnON.IsChecked = false;
                OnSelSwitch1_btnOFF.IsChecked = false;
                SelOnSwitch_ONOFF.IsEnabled = false;
                OnSelItem1_btnON_log.IsEnabled = false;
                _NewselItem.signalitem = sin2;
                m_OKFlg1 = (int)OKFlg.Value;
                nStatus = CommonData.NOT_USE;
            }

            else if (_name.IndexOf("btnRun") >= 0)
            {
                // RUN and INIT are fixed items with no list number. nID and nData keep their
                // previous values, and the ON/OFF controls are enabled again.
                SignalItem sin6 = new SignalItem { strName = "RUN" };
                _NewselItem.nType = 6;
                SelOnSwitch_ONOFF.IsEnabled = true;
                OnSelItem1_btnON_log.IsEnabled = true;
                _NewselItem.signalitem = sin6;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            else if (_name.IndexOf("btnInit") >= 0)
            {
                SignalItem sinI = new SignalItem { strName = "INIT" };
                _NewselItem.nType = 7;
                SelOnSwitch_ONOFF.IsEnabled = true;
                OnSelItem1_btnON_log.IsEnabled = true;
                _NewselItem.signalitem = sinI;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //---------IN信号選択-----------
            else if (_name.IndexOf("IN") >= 0) 
            {
                // The number after the prefix is 1-based: IN1 gives nNum 1 and nID 0, and the
                // signal item comes from signalIN at that same 0-based index.
                int.TryParse(_name.Replace("IN", ""), out nNum);
                _NewselItem.nType = 1;
                _NewselItem.nID = nNum - 1;
                _NewselItem.signalitem = MainWindow.m_CommonData.signalIN[nNum - 1];
                // Both ON/OFF controls are toggled because this handler serves both the start
                // picker and the log picker. The control in the hidden panel has no visible
                // effect.
                SelOnSwitch_ONOFF.IsEnabled = true;
                OnSelItem1_btnON_log.IsEnabled = true;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //---------OUT信号選択-----------
            else if (_name.IndexOf("OUT") >= 0) 
            {
                int.TryParse(_name.Replace("OUT", ""), out nNum);
                _NewselItem.nType = 2;
                _NewselItem.nID = nNum - 1;
                _NewselItem.signalitem = MainWindow.m_CommonData.signalOUT[nNum - 1];
                SelOnSwitch_ONOFF.IsEnabled = true;
                OnSelItem1_btnON_log.IsEnabled = true;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //---------FLAG信号選択-----------
            else if (_name.IndexOf("FLAG") >= 0) 
            {
                int.TryParse(_name.Replace("FLAG", ""), out nNum);
                _NewselItem.nType = 3;
                _NewselItem.nID = nNum - 1;
                _NewselItem.signalitem = MainWindow.m_CommonData.signalFLAG[nNum - 1];
                SelOnSwitch_ONOFF.IsEnabled = true;
                OnSelItem1_btnON_log.IsEnabled = true;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //---------Multi信号選択-----------
            else if (_name.IndexOf("Multi") >= 0) 
            {
                int.TryParse(_name.Replace("Multi", ""), out nNum);
                _NewselItem.nType = 4;
                _NewselItem.nID = nNum - 1;
                _NewselItem.signalitem = MainWindow.m_CommonData.signalMulti[nNum - 1];
                SelOnSwitch_ONOFF.IsEnabled = true;
                OnSelItem1_btnON_log.IsEnabled = true;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //-----イーサーネット信号---
            else if (_name.IndexOf("ETHER") >= 0) 
            {
                int.TryParse(_name.Replace("ETHER", ""), out nNum);
                _NewselItem.nType = 8;
                _NewselItem.nID = nNum - 1;
                _NewselItem.signalitem = MainWindow.m_CommonData.signalETHER[nNum - 1];
                SelOnSwitch_ONOFF.IsEnabled = true;
                OnSelItem1_btnON_log.IsEnabled = true;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //---------TP信号選択-----------
            else if (_name.IndexOf("TP") >= 0) 
            {
                int.TryParse(_name.Replace("TP", ""), out nNum);
                _NewselItem.nType = 9;
                _NewselItem.nID = nNum - 1;
                _NewselItem.signalitem = MainWindow.m_CommonData.signalTP[nNum - 1];
                SelOnSwitch_ONOFF.IsEnabled = true;
                OnSelItem1_btnON_log.IsEnabled = true;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //---------TIMER信号選択-----------
            else if (_name.IndexOf("TIMER") >= 0) 
            {
                // Value-type kinds replace nData with a new ValueData, dropping any ON/OFF int or
                // earlier comparison. They score Over so OK opens without an ON/OFF choice, and
                // they set nStatus to NOT_USE so OnOff_Change is skipped.
                int.TryParse(_name.Replace("TIMER", ""), out nNum);
                _NewselItem.nType = 10;
                _NewselItem.nID = nNum - 1;
                _NewselItem.signalitem = MainWindow.m_CommonData.signalTIMER[nNum - 1];              
                _NewselItem.nData = new ValueData();
                // Tima takes the text of the matching timer function, g_Func_Tima[nNum - 1].
                _NewselItem.Tima = Common.g_Func_Tima[nNum - 1].Set_Text;
                SelOnSwitch_ONOFF.IsEnabled = false;
                m_OKFlg1 = (int)OKFlg.Over;
                nStatus = CommonData.NOT_USE;
            }
            //---------カウンター信号選択-----------
            else if (_name.IndexOf("COUNTER") >= 0) 
            {
                int.TryParse(_name.Replace("COUNTER", ""), out nNum);
                _NewselItem.nType = 11;
                _NewselItem.nID = nNum - 1;
                _NewselItem.signalitem = MainWindow.m_CommonData.signalCOUNTER[nNum - 1];                
                _NewselItem.nData = new ValueData();                
                SelOnSwitch_ONOFF.IsEnabled = false;
                m_OKFlg1 = (int)OKFlg.Over;
                nStatus = CommonData.NOT_USE;
            }
            //-------デジタルフリー-----
            else if (_name.IndexOf("FREE") >= 0)
            {
                // FREE differs from the other value-type kinds: it scores only ONOFF (1) and keeps
                // nStatus ON. OnOff_Change therefore still marks a switch button while the ON/OFF
                // controls are disabled, and OK depends on m_OKFlg2.
                int.TryParse(_name.Replace("FREE", ""), out nNum);
                _NewselItem.nType = 12;
                _NewselItem.nID = nNum - 1;
                _NewselItem.signalitem = MainWindow.m_CommonData.signalFREE[nNum - 1];
                m_OKFlg1 = (int)OKFlg.ONOFF;
                SelOnSwitch_ONOFF.IsEnabled = false;
            }
            //---------仮想コム信号選択-----------
            else if (_name.IndexOf("SERIAL") >= 0)
            {
                int.TryParse(_name.Replace("SERIAL", ""), out nNum);
                _NewselItem.nType = 13;
                _NewselItem.nID = nNum - 1;
                _NewselItem.signalitem = MainWindow.m_CommonData.signalSERIAL[nNum - 1];
                _NewselItem.nData = new ValueData();                
                SelOnSwitch_ONOFF.IsEnabled = false;
                m_OKFlg1 = (int)OKFlg.Over;
                nStatus = CommonData.NOT_USE;
            }
            //---------時刻信号選択-----------
            else if (_name.IndexOf("JIKOKU") >= 0) 
            {
                int.TryParse(_name.Replace("JIKOKU", ""), out nNum);
                _NewselItem.nType = 14;
                _NewselItem.nID = nNum - 1;
                _NewselItem.signalitem = MainWindow.m_CommonData.signalJIKOKU[nNum - 1];
                // Clock takes the text of the matching clock function, g_Func_Clock[nNum - 1].
                _NewselItem.Clock = Common.g_Func_Clock[nNum - 1].Set_Text;
                _NewselItem.nData = new ValueData();
                SelOnSwitch_ONOFF.IsEnabled = false;
                m_OKFlg1 = (int)OKFlg.Over;
                nStatus = CommonData.NOT_USE;
            }
            //---------バーコード信号選択-----------
            else if (_name.IndexOf("Barcode") >= 0)                 
            {
                // The barcode button name carries no number, so TryParse leaves nNum at 0 and nID
                // becomes -1. The signal item holds only the Barcode resource text as its memo,
                // and nData becomes a new BarcodeData.
                SignalItem sin35 = new SignalItem { strMemo = FindResource("Barcode").ToString() };
                int.TryParse(_name.Replace("Barcode", ""), out nNum);
                _NewselItem.nType = 15;
                _NewselItem.nID = nNum - 1;
                _NewselItem.signalitem = sin35;
                _NewselItem.nData = new BarcodeData();
                SelOnSwitch_ONOFF.IsEnabled = false;
                m_OKFlg1 = (int)OKFlg.Over;
                nStatus = CommonData.NOT_USE;
            }
            //---------周期信号選択-----------
            else if (_name.IndexOf("Syuki") >= 0)
            {
                
                // An existing Syuki operand in nData is kept, so choosing Syuki again does not
                // lose its value. Any other nData is replaced by a new operand set to D_MIN_VALUE.
                // The label comes from the 周期 resource.
                SignalItem sin16= new SignalItem { strName = FindResource("周期").ToString() };
                _NewselItem.nType = 16;
                if (_NewselItem.nData.GetType().Name != "ValueData_DirectOrHensu")
                {
                    _NewselItem.nData = new ValueData_DirectOrHensu();
                    ((ValueData_DirectOrHensu)_NewselItem.nData).Value = ValueData_DirectOrHensu.D_MIN_VALUE;
                }
                OnSelItem1_btnON_log.IsEnabled = false;
                SelOnSwitch_ONOFF.IsEnabled = false;
                _NewselItem.signalitem = sin16;
                m_OKFlg1 = (int)OKFlg.Over;
                nStatus = CommonData.NOT_USE;
            }
            //---------信号選択-----------
            else if (_name.IndexOf("Shingou") >= 0)
            {
                // Shingou changes only nType and the scores; signalitem and nData keep whatever
                // they held.
                _NewselItem.nType = 17;
                SelOnSwitch_ONOFF.IsEnabled = false;
                OnSelItem1_btnON_log.IsEnabled = false;
                m_OKFlg1 = (int)OKFlg.Over;
                nStatus = CommonData.NOT_USE;
            }
            // OnOff_Change runs only for kinds that left nStatus at ON, and btnOK_Change then
            // re-evaluates OK for every choice.
            if (nStatus > CommonData.NOT_USE)
            {
                OnOff_Change(nStatus);
            }
            btnOK_Change();
        }
        //---------------------------------------------
        //OnItem１【値】選択ボタン押下
        //---------------------------------------------
        
        private void OnSelItem1_Value_Button_Click(object sender, RoutedEventArgs e)
        {
            // Takes the button from e.Source rather than sender. dt is the ValueData held in
            // nData, so each symbol change lands on the working item.
            string _name = ((CustomButton2)e.Source).Name.ToString();
            ValueData dt = (ValueData)_NewselItem.nData;
            //---------なし選択-----------
            if (_name.IndexOf("Non") >= 0)
            {
                dt.Symbol1 = ValueData.SYMBOL_NONE;
                dt.Symbol2 = ValueData.SYMBOL_NONE;
            }
            //---------未満選択-----------
            else if (_name.IndexOf("Lessthan") >= 0)
            {
                // Less and less-or-equal keep Symbol2 as it was and score Value, which lets
                // btnValue_Change open the second row. A second bound chosen earlier therefore
                // survives a switch between the two.
                dt.Symbol1 = ValueData.SYMBOL_LESS;
                m_OKFlg1 = (int)OKFlg.Value;
            }
            //---------以下選択-----------
            else if (_name.IndexOf("LessEqual") >= 0)
            {
                dt.Symbol1 = ValueData.SYMBOL_LESS_EQUAL;
                m_OKFlg1 = (int)OKFlg.Value;
            }
            //------等しい――------
            else if (_name.IndexOf("EqualOnly") >= 0)
            {
                // Equal, not-equal and the 'greater' symbols close the second row. Symbol2 is
                // reset to none, the score drops to Non and CheckNot is unticked, since
                // btnValue_Change will disable the inversion panel.
                dt.Symbol1 = ValueData.SYMBOL_EQUAL;
                dt.Symbol2 = ValueData.SYMBOL_NONE;
                m_OKFlg1 = (int)OKFlg.Non;
                CheckNot.IsChecked = false;
            }
            //------異なるー
            else if (_name.IndexOf("NotEqual") >= 0)
            {
                dt.Symbol1 = ValueData.SYMBOL_NOT_EQUAL;
                dt.Symbol2 = ValueData.SYMBOL_NONE;
                m_OKFlg1 = (int)OKFlg.Non;
                CheckNot.IsChecked = false;
            }
            //------より大きい------
            else if (_name.IndexOf("Greaterthan") >= 0)
            {
                dt.Symbol1 = ValueData.SYMBOL_OVER;
                dt.Symbol2 = ValueData.SYMBOL_NONE;
                m_OKFlg1 = (int)OKFlg.Non;
                CheckNot.IsChecked = false;
            }
            //------以上------
            else if (_name.IndexOf("GreaterEqual") >= 0)
            {
                dt.Symbol1 = ValueData.SYMBOL_OVER_EQUAL;
                dt.Symbol2 = ValueData.SYMBOL_NONE;
                m_OKFlg1 = (int)OKFlg.Non;
                CheckNot.IsChecked = false;
            }





            //-------ここは計測時間スクロールが決まるだけ------
            if (NewselItem.nType == 10)
            {
                // Only TIMER items refresh Tima, and only when nID is inside g_Func_Tima, so an
                // index past its end is skipped rather than read.
                if(Common.g_Func_Tima.Count > NewselItem.nID)
                {
                    _NewselItem.Tima = Common.g_Func_Tima[NewselItem.nID].Set_Text;
                }
            }

            _NewselItem.nData = dt;
            // btnValue_Change reapplies the second-row enabling and the Not reset from the new
            // first-row score.
            btnValue_Change();
        }
        //---------------------------------------------
        //OnItem２【値】選択ボタン押下
        //---------------------------------------------

        private void OnSelItem2_Value_Button_Click(object sender, RoutedEventArgs e)
        {
            // Second comparison symbol: none disables the second value box and scores 0, while
            // less or less-or-equal enable it and score Value. btnValue_Change opens the second
            // value and the inversion only when both scores reach 2. A first '<' (2) with a second
            // '<=' (2) does this, but a second none (0) does not.
            string _name = ((CustomButton2)e.Source).Name.ToString();
            ValueData dt = (ValueData)_NewselItem.nData;
            //---------なし選択-----------
            if (_name.IndexOf("Non") >= 0)
            {
                dt.Symbol2 = ValueData.SYMBOL_NONE;
                Value2Border.IsEnabled = false;
                m_OKFlg2 = (int)OKFlg.Non;
            }
            //---------未満選択-----------
            else if (_name.IndexOf("Lessthan") >= 0)
            {
                dt.Symbol2 = ValueData.SYMBOL_LESS;
                Value2Border.IsEnabled = true;
                m_OKFlg2 = (int)OKFlg.Value;
            }
            else if (_name.IndexOf("LessEqual") >= 0)
            {
                dt.Symbol2 = ValueData.SYMBOL_LESS_EQUAL;
                Value2Border.IsEnabled = true;
                m_OKFlg2 = (int)OKFlg.Value;
            }
            _NewselItem.nData = dt;
            btnValue_Change();
        }
        //---------------------------------------------
        //OnItem１【値】選択ボタン押下バーコード用
        //---------------------------------------------

        private void OnSelItem1_Barcode_Button_Click(object sender, RoutedEventArgs e)
        {
            // Barcode range choice: none stores Symbol NONE and To stores 1. The score goes to
            // m_OKFlg1, which btnBarcode_Change uses to enable the second operand.
            string _name = ((CustomButton2)e.Source).Name.ToString();
            BarcodeData dt = (BarcodeData)_NewselItem.nData;
            //---------なし選択-----------
            if (_name.IndexOf("Non") >= 0)
            {
                dt.Symbol = ValueData.SYMBOL_NONE;                
                m_OKFlg1 = (int)OKFlg.Non;
            }
            //---------範囲選択-----------
            else if (_name.IndexOf("To") >= 0)
            {
                dt.Symbol = 1;                
                m_OKFlg1 = (int)OKFlg.Value;
            }
            _NewselItem.nData = dt;
            //値１が値２より大きいときはOK不可
            if (dt.Symbol == 1 && dt.Value1.Type == ValueData_DirectOrHensu.TYPE_VALUE && dt.Value2.Type == ValueData_DirectOrHensu.TYPE_VALUE && dt.Value1.Value > dt.Value2.Value)
            {
                // This sets btnOK directly instead of through btnOK_Change, and only when both
                // operands are direct numbers. To with 50 and 20 disables OK, 20 and 50 enables
                // it, and a variable operand always leaves OK enabled.
                btnOK.IsEnabled = false;
            }
            else
            {
                btnOK.IsEnabled = true;
            }
            btnBarcode_Change();
        }
        //---------------------------------------------
        //OnItem１ON/OFF選択
        //---------------------------------------------

        private void OnSelSwitch1_Button_Click(object sender, RoutedEventArgs e)
        {
            // The ON test runs first and is case-sensitive, so a name whose prefix holds 'On',
            // such as OnSelSwitch1_btnOFF, is not taken for ON. Either state scores ONOFF, which
            // brings an IO signal choice to a sum of 2.
            string _name = ((CustomButton2)e.Source).Name.ToString();
            if (_name.IndexOf("ON") >= 0)             //ONを選択した時
            {
                _NewselItem.nData = CommonData.ON;
                m_OKFlg2 = (int)OKFlg.ONOFF;
            }
            else if (_name.IndexOf("OFF") >= 0)      //OFF選択
            {
                _NewselItem.nData = CommonData.OFF;
                m_OKFlg2 = (int)OKFlg.ONOFF;
            }
            else                                //なし選択
            {
                _NewselItem.nData = CommonData.NOT_USE;
                m_OKFlg2 = (int)OKFlg.Non;
            }
            btnOK_Change();
        }
        
        /// <summary>
        /// Adds both scores and enables OK at 2 or more. The barcode handlers set btnOK directly
        /// and do not come through here.
        /// </summary>
        private void btnOK_Change()
        {
            if (m_OKFlg1 + m_OKFlg2 >= 2)
            {
                btnOK.IsEnabled = true;

            }
            else
            {
                btnOK.IsEnabled = false;
            }
        }
        private void OnOff_Change(int nStatus)
        {
            // Chooses which ON/OFF button to mark. If nData already holds ON or OFF as an int,
            // that stored state wins and nStatus is ignored; otherwise the button for nStatus is
            // marked. The pair depends on m_dispType: start, log or take-in picker. Switching from
            // IN1 set to OFF to IN2 keeps OFF marked, while switching from TIMER, whose nData is a
            // ValueData, to IN2 marks ON.
            bool bChange = false;
            // A boxed int reports the type name Int32, so this is the test for an ON/OFF state
            // stored as a number.
            if (_NewselItem.nData.GetType().Name == "Int32")
            {
                if((int)_NewselItem.nData == CommonData.ON || (int)_NewselItem.nData == CommonData.OFF)
                {
                    bChange = true;
                }
            }
            //------OFFの時はスルー（セットした時OFFにはならない）------
            if (bChange == false)
            {
                //---------起動条件１・２のON_OFFセット-----------
            if(m_dispType == DispType.OnSelItem1 || m_dispType == DispType.OnSelItem2)
            {
                if(nStatus == CommonData.ON)
                {
                        OnSelSwitch1_btnON.b_Checked = true;
                }
                else  if (nStatus == CommonData.OFF)
                {
                        OnSelSwitch1_btnOFF.b_Checked = true;
                    }
            }
            //---------起動条件１・２値のON_OFFセット-----------
            else if (m_dispType == DispType.OnSelItem_Log1 || m_dispType == DispType.OnSelItem_Log2)
            {
                if (nStatus == CommonData.ON)
                {
                    OnSelItem1_btnON.b_Checked = true;
                }
                else if (nStatus == CommonData.OFF)
                {
                    OnSelItem1_btnOFF.b_Checked = true;
                }
            }

            //---------信号取込・１・２のON_OFFセット-----------
            else if (m_dispType == DispType.OffSelItem1 || m_dispType == DispType.OffSelItem2)
            {
                if (nStatus == CommonData.ON)
                {
                    OffSelSwitch1_btnON.b_Checked = true;
                }
                else if (nStatus == CommonData.OFF)
                {
                    OffSelSwitch1_btnOFF.b_Checked = true;
                }

            }
            }
            else
            {
                //---------起動条件１・２のON_OFFセット-----------
                if (m_dispType == DispType.OnSelItem1 || m_dispType == DispType.OnSelItem2)
                {
                    if (((int)_NewselItem.nData) == CommonData.ON)
                    {
                        OnSelSwitch1_btnON.b_Checked = true;
                    }
                    else if (((int)_NewselItem.nData) == CommonData.OFF)
                    {
                        OnSelSwitch1_btnOFF.b_Checked = true;
                    }
                }
                //---------起動条件１・２値のON_OFFセット-----------
                else if (m_dispType == DispType.OnSelItem_Log1 || m_dispType == DispType.OnSelItem_Log2)
                {
                    if (((int)_NewselItem.nData) == CommonData.ON)
                    {
                        OnSelItem1_btnON.b_Checked = true;
                    }
                    else if (((int)_NewselItem.nData) == CommonData.OFF)
                    {
                        OnSelItem1_btnOFF.b_Checked = true;
                    }
                }

                //---------信号取込・１・２のON_OFFセット-----------
                else if (m_dispType == DispType.OffSelItem1 || m_dispType == DispType.OffSelItem2)
                {
                    if (((int)_NewselItem.nData) == CommonData.ON)
                    {
                        OffSelSwitch1_btnON.b_Checked = true;
                    }
                    else if (((int)_NewselItem.nData) == CommonData.OFF)
                    {
                        OffSelSwitch1_btnOFF.b_Checked = true;
                    }

                }
            }
        }
        
        //---------------------------------------------
        //OnItem１【値】選択変更で表示切替
        //---------------------------------------------
        private void btnValue_Change()
        {
            // Enables in two steps. A first-row score of 2 or more (a 'less' symbol) opens the
            // second symbol row; if the second-row score is also 2 or more, the second value and
            // the inversion panel open too. Whenever the inversion panel is disabled, Not is set
            // back to 1, guarded by a comparison of nData's type string with the text ValueData.
            if (m_OKFlg1 >= 2)
            {
                Item2.IsEnabled = true;
                Item2_Value.IsEnabled = true;
                OnSelItem1_Value_Not_pnl.IsEnabled = true;
                if (m_OKFlg2 >= 2)
                {
                    Item2_Value.IsEnabled = true;
                    OnSelItem1_Value_Not_pnl.IsEnabled = true;
                }
                else
                {
                    Item2_Value.IsEnabled = false;
                    OnSelItem1_Value_Not_pnl.IsEnabled = false;
                    if (_NewselItem.nData.GetType().ToString() == "ValueData")
                    {
                        ((ValueData)_NewselItem.nData).Not = 1;
                    }
                }
            }
            else
            {
                Item2.IsEnabled = false;
                Item2_Value.IsEnabled = false;
                OnSelItem1_Value_Not_pnl.IsEnabled = false;
                if (_NewselItem.nData.GetType().ToString() == "ValueData")
                {
                    ((ValueData)_NewselItem.nData).Not = 1;
                }
            }
            //------色変更-----
            if (Item2.IsEnabled)
            {
                // Header and border text are greyed to mirror the enabled states just set.
                Header_Hantei_two.Foreground = Brushes.Black;
            }
            else
            {
                Header_Hantei_two.Foreground = Brushes.DarkGray;
            }
            if (Item2_Value.IsEnabled)
            {
                Value2Border.Foreground = Brushes.Black;
            }
            else
            {
                Value2Border.Foreground = Brushes.DarkGray;
            }
        }
        private void btnBarcode_Change()
        {
            // The second barcode operand is usable only while m_OKFlg1 holds Value, which the To
            // range choice sets.
            if (m_OKFlg1 >= 2)
            {
                Value2Border_Barcode.IsEnabled = true;
            }
            else
            {
                Value2Border_Barcode.IsEnabled = false;
            }
        }
        //---------------------------------------------
        //OnSwitch1SelectButtonClick
        //---------------------------------------------

        private void OnSelSwitch1_Match_Button_Click(object sender, RoutedEventArgs e)
        {
            // A BarcodeData or ValueData nData gets the choice in SwitchOnOff; any other nData is
            // replaced by an int. In this panel _NewselItem is the ProgramData item itself, so the
            // change is made on that object before the caller reads NewselItem.
            string _name = ((CustomButton2)e.Source).Name.ToString();

            if (_NewselItem.nData.GetType().Name == "BarcodeData"|| _NewselItem.nData.GetType().Name == "ValueData")
            {
                BarcodeData dt = (BarcodeData)_NewselItem.nData;
                if (_name.IndexOf("ON") >= 0)
                {
                    dt.SwitchOnOff = CommonData.ON;
                }
                else if (_name.IndexOf("OFF") >= 0)
                {
                    dt.SwitchOnOff = CommonData.OFF;
                }
                else
                {
                    dt.SwitchOnOff = CommonData.NOT_USE;
                }                
                _NewselItem.nData = dt;
            }
            else
            {
                int CountNumber;
                if (_name.IndexOf("ON") >= 0)
                {
                    CountNumber = CommonData.ON;
                }
                else if (_name.IndexOf("OFF") >= 0)
                {
                    CountNumber = CommonData.OFF;
                }
                else
                {
                    CountNumber = CommonData.NOT_USE;
                }
                _NewselItem.nData = CountNumber;
            }
            // Closing here without BtnOK_Click leaves NewselItem holding the edited item rather
            // than null.
            this.Close();
        }
        
        //---------------------------------------------
        //OnCombECntrolButtonClick
        //---------------------------------------------

        private void OnSelConnect_Button_Click(object sender, RoutedEventArgs e)
        {
            // Tests 'And' before 'Or'; OnSelConnect_btnNon contains neither, so it falls to
            // NOT_USE. The code goes into nType of the default working item and the window closes
            // without OK.
            string _name = ((CustomButton2)e.Source).Name.ToString();

            if (_name.IndexOf("And") >= 0)             //AndOutput
            {
                _NewselItem.nType = CommonData.REN_AND_AND;
            }
            else if (_name.IndexOf("Or") >= 0)      //OrOutput
            {
                _NewselItem.nType = CommonData.REN_OR_OR;
            }
            else                                //NonOutput
            {
                _NewselItem.nType = CommonData.NOT_USE;
            }

            this.Close();
        }
        //---------------------------------------------
        //OnSelSituationButtonClick
        //---------------------------------------------

        private void OnSelSituation_Button_Click(object sender, RoutedEventArgs e)
        {
            // A name matching none of the three leaves nType at the default working item's value,
            // but the window still closes.
            string _name = ((CustomButton2)e.Source).Name.ToString();

            if (_name.IndexOf("Then") >= 0)
            {
                _NewselItem.nType = CommonData.THEN_USE;
            }
            else if (_name.IndexOf("Continue") >= 0)
            {
                _NewselItem.nType = CommonData.CONTINUE_USE;
            }
            else if (_name.IndexOf("Count") >= 0)
            {
                _NewselItem.nType = CommonData.COUNT_USE;
            }

            this.Close();
        }
        //---------------------------------------------
        //OnSelTimeButtonClick
        //---------------------------------------------

        private void OnSelTime_Button_Click(object sender, RoutedEventArgs e)
        {
            // Direct maps to NOT_USE, and T1 and T2 map to the plain numbers 1 and 2 that the
            // constructor's preselection reads back.
            string _name = ((CustomButton2)e.Source).Name.ToString();

            if (_name.IndexOf("Direct") >= 0)             //ダイレクトで設定
            {
                _NewselItem.nType = CommonData.NOT_USE;
            }
            else if (_name.IndexOf("T1") >= 0)      //定時間で設定 T1
            {
                _NewselItem.nType = 1;
            }
            else if (_name.IndexOf("T2") >= 0)      //可変時間で設定 T2
            {
                _NewselItem.nType = 2;
            }

            this.Close();
        }
        //---------------------------------------------
        //OffItem１SelectButtonClick
        //---------------------------------------------

        private void OffSelItem1_Button_Click(object sender, RoutedEventArgs e)
        {
            // Each click first re-enables the ON/OFF pair and panel so a limit set by the previous
            // choice does not stick. The branch for the new choice then disables what it must.
            // Take-in codes differ from the start side; IN, for example, is 2 here.
            string _name = ((CustomButton2)e.Source).Name.ToString();
            int nNum = 0;
            int nStatus = CommonData.ON;
            
            //-------------OFF１の接続が変わったら-------
            OffSelSwitch1_btnOFF.IsEnabled = true;
            OffSelSwitch1_btnON.IsEnabled = true;
            pnlONOFF.IsEnabled = true;

            //---------なしート選択-----------
            if (_name.IndexOf("btnNon") >= 0)
            {
                // Non is tested in its own if, apart from the chain below. Its name matches none
                // of the later tests, so only this branch acts. The label is entry 0 of
                // selItemOffItem1 in the common data.
                SignalItem sin3 = new SignalItem { strName = MainWindow.m_CommonData.selItemOffItem1[0].strName[0] };
                _NewselItem.nType = CommonData.NOT_USE;
                _NewselItem.nData = 0;
                _NewselItem.signalitem = sin3;
                pnlONOFF.IsEnabled = false;
                m_OKFlg1 = (int)OKFlg.Value;
                nStatus = CommonData.NOT_USE;
            }
            //---------起動条件１点灯中選択-----------
            if (_name.IndexOf("btnOnStatus") >= 0)
            {
                // The 'start condition on' choice allows only OFF: ON is disabled, OFF is marked
                // and nStatus OFF is passed to OnOff_Change. nID is fixed at 1.
                SignalItem sin1 = new SignalItem { strName = MainWindow.m_CommonData.selItemOffItem1[1].strName[0] };
                _NewselItem.nType = 1;
                _NewselItem.nID = 1;
                OffSelSwitch1_btnON.IsEnabled = false;
                m_OKFlg1 = (int)OKFlg.ONOFF;
                _NewselItem.signalitem = sin1;
                OffSelSwitch1_btnOFF.b_Checked = true;
                nStatus = CommonData.OFF;
            }
            else if (_name.IndexOf("btnBarcodeStatus") >= 0)
            {
                // The barcode and serial status choices allow only ON: OFF is disabled and ON is
                // marked. They score Value, so OK opens without a separate ON/OFF click.
                SignalItem sin16 = new SignalItem { strName = MainWindow.m_CommonData.selItemOffItem1[16].strName[0] };
                _NewselItem.nType = 16;
                OffSelSwitch1_btnOFF.IsEnabled = false;
                OffSelSwitch1_btnON.b_Checked = true;
                _NewselItem.signalitem = sin16;
                m_OKFlg1 = (int)OKFlg.Value;
            }
            else if (_name.IndexOf("btnSerialStatus") >= 0)
            {
                SignalItem sin16 = new SignalItem { strName = MainWindow.m_CommonData.selItemOffItem1[17].strName[0] };
                _NewselItem.nType = 17;
                OffSelSwitch1_btnOFF.IsEnabled = false;
                OffSelSwitch1_btnON.b_Checked = true;
                _NewselItem.signalitem = sin16;
                m_OKFlg1 = (int)OKFlg.Value;
            }

            //---------起動条件１動作中選択-----------
            else if (_name.IndexOf("btnRun") >= 0)
            {
                // Run keeps nStatus ON, so the ON/OFF pair stays open and OnOff_Change marks ON
                // unless nData already holds a state.
                SignalItem sin8 = new SignalItem { strName = MainWindow.m_CommonData.selItemOffItem1[8].strName[0] };
                _NewselItem.nType = 8;
                m_OKFlg1 = (int)OKFlg.ONOFF;
                _NewselItem.signalitem = sin8;
            }
            else if (_name.IndexOf("btnTime") >= 0)
            {
                // Time, T1 and T2 carry no ON/OFF state: the panel is disabled, Value alone is
                // enough for OK, and OnOff_Change is skipped.
                SignalItem sin9 = new SignalItem { strName = MainWindow.m_CommonData.selItemOffItem1[9].strName[0] };
                _NewselItem.nType = 9;
                m_OKFlg1 = (int)OKFlg.Value;
                pnlONOFF.IsEnabled = false;
                nStatus = CommonData.NOT_USE;
                _NewselItem.signalitem = sin9;
            }
            else if (_name.IndexOf("btnT1") >= 0)
            {
                SignalItem sin10 = new SignalItem { strName = MainWindow.m_CommonData.selItemOffItem1[10].strName[0] };
                _NewselItem.nType = 10;
                pnlONOFF.IsEnabled = false;
                m_OKFlg1 = (int)OKFlg.Value;
                _NewselItem.signalitem = sin10;
                nStatus = CommonData.NOT_USE;
            }
            else if (_name.IndexOf("btnT2") >= 0)
            {
                SignalItem sin2 = new SignalItem { strName = MainWindow.m_CommonData.selItemOffItem1[11].strName[0] };
                _NewselItem.nType = 11;
                _NewselItem.signalitem = sin2;
                pnlONOFF.IsEnabled = false;
                m_OKFlg1 = (int)OKFlg.Value;
                nStatus = CommonData.NOT_USE;
            }

            //---------IN信号選択-----------
            else if (_name.IndexOf("IN") >= 0)             //IN1Output
            {
                // IN is stored as 2 here, one higher than in the start picker. The 1-based number
                // in the name becomes nID, so IN5 gives nID 4.
                int.TryParse(_name.Replace("IN", ""), out nNum);
                _NewselItem.signalitem = MainWindow.m_CommonData.signalIN[nNum - 1];
                _NewselItem.nType = 2;
                _NewselItem.nID = nNum - 1;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //---------OUT信号選択-----------
            else if (_name.IndexOf("OUT") >= 0)             //IN1Output
            {
                int.TryParse(_name.Replace("OUT", ""), out nNum);
                _NewselItem.signalitem = MainWindow.m_CommonData.signalOUT[nNum - 1];
                _NewselItem.nType = 3;
                _NewselItem.nID = nNum - 1;

                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //---------FLAG信号選択-----------
            else if (_name.IndexOf("FLAG") >= 0)             //IN1Output
            {
                int.TryParse(_name.Replace("FLAG", ""), out nNum);
                _NewselItem.signalitem = MainWindow.m_CommonData.signalFLAG[nNum - 1];
                _NewselItem.nType = 4;
                _NewselItem.nID = nNum - 1;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //---------Multi信号選択-----------
            else if (_name.IndexOf("Multi") >= 0)             //IN1Output
            {
                int.TryParse(_name.Replace("Multi", ""), out nNum);
                _NewselItem.signalitem = MainWindow.m_CommonData.signalMulti[nNum - 1];
                _NewselItem.nType = 6;
                _NewselItem.nID = nNum - 1;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //-----イーサーネット信号---
            else if (_name.IndexOf("ETHER") >= 0)
            {
                int.TryParse(_name.Replace("ETHER", ""), out nNum);
                _NewselItem.signalitem = MainWindow.m_CommonData.signalETHER[nNum - 1];
                _NewselItem.nType = 12;
                _NewselItem.nID = nNum - 1;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //-------デジタルフリー-----
            else if (_name.IndexOf("FREE") >= 0)
            {
                int.TryParse(_name.Replace("FREE", ""), out nNum);
                _NewselItem.signalitem = MainWindow.m_CommonData.signalFREE[nNum - 1];
                _NewselItem.nType = 13;
                _NewselItem.nID = nNum - 1;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //---------TP信号選択-----------
            else if (_name.IndexOf("TP") >= 0)             //IN1Output
            {
                int.TryParse(_name.Replace("TP", ""), out nNum);
                _NewselItem.signalitem = MainWindow.m_CommonData.signalTP[nNum - 1];
                _NewselItem.nType = 5;
                _NewselItem.nID = nNum - 1;
                m_OKFlg1 = (int)OKFlg.ONOFF;
            }
            //---------時刻信号選択-----------
            else if (_name.IndexOf("JIKOKU") >= 0)             //IN1Output
            {
                // JIKOKU has no ON/OFF state either: the panel is disabled, it scores Value, and
                // Clock takes the text of g_Func_Clock[nNum - 1].
                int.TryParse(_name.Replace("JIKOKU", ""), out nNum);
                _NewselItem.nType = 14;
                _NewselItem.nID = nNum - 1;
                pnlONOFF.IsEnabled = false;
                m_OKFlg1 = (int)OKFlg.Value;
                _NewselItem.signalitem = MainWindow.m_CommonData.signalJIKOKU[nNum - 1];
                _NewselItem.Clock = Common.g_Func_Clock[nNum - 1].Set_Text;
                nStatus = CommonData.NOT_USE;
            }
            // OnOff_Change runs only while nStatus stays above NOT_USE, which the time, T1, T2,
            // JIKOKU and Non branches prevent.
            if (nStatus > CommonData.NOT_USE)
            {
                OnOff_Change(nStatus);
            }
            btnOK_Change();
        }
        //---------------------------------------------
        //OffSwitch1SelectButtonClick
        //---------------------------------------------

        private void OffSelSwitch1_Button_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the start-side switch handler there is no 'none' branch, so a name matching
            // neither state leaves nData and m_OKFlg2 as they were.
            string _name = ((CustomButton2)e.Source).Name.ToString();

            if (_name.IndexOf("ON") >= 0)             //ONを選択した時
            {
                _NewselItem.nData = CommonData.ON;
                m_OKFlg2 = (int)OKFlg.ONOFF;
            }
            else if (_name.IndexOf("OFF") >= 0)      //OFF選択
            {
                _NewselItem.nData = CommonData.OFF;
                m_OKFlg2 = (int)OKFlg.ONOFF;
            }
            btnOK_Change();
        }
        //---------------------------------------------
        //OffCombECntrolButtonClick
        //---------------------------------------------

        private void OffSelConnect_Button_Click(object sender, RoutedEventArgs e)
        {
            string _name = ((CustomButton2)e.Source).Name.ToString();

            if (_name.IndexOf("And") >= 0)             //AndOutput
            {
                _NewselItem.nType = CommonData.REN_AND_AND;
            }
            else if (_name.IndexOf("Or") >= 0)      //OrOutput
            {
                _NewselItem.nType = CommonData.REN_OR_OR;
            }
            else if (_name.IndexOf("After") >= 0)      //After
            {
                _NewselItem.nType = (int)CommonData.CONNECT_TYPE.REN_AFTER;
            }
            else                                //NonOutput
            {
                _NewselItem.nType = CommonData.NOT_USE;
            }

            this.Close();
        }
        //---------------------------------------------
        //OffItem2SelectButtonClick
        //---------------------------------------------

        private void OffSelItem2_Button_Click(object sender, RoutedEventArgs e)
        {
            string _name = ((CustomButton2)e.Source).Name.ToString();
            int nNum = 0;

            //---------なしート選択-----------
            if (_name.IndexOf("btnOnNon") >= 0)
            {
                _NewselItem.nType = CommonData.NOT_USE;
                _NewselItem.nData = CommonData.NOT_USE;
            }
            //---------起動条件２点灯中選択-----------
            else if (_name.IndexOf("btnOnStatus") >= 0)
            {
                _NewselItem.nType = 1;
                _NewselItem.nID = 1;
            }
            else if (_name.IndexOf("btnBarcodeStatus") >= 0)
            {
                _NewselItem.nType = 16;
            }
            else if (_name.IndexOf("btnSerialStatus") >= 0)
            {
                _NewselItem.nType = 17;
            }
            //---------起動条件２動作中選択-----------
            if (_name.IndexOf("btnRun") >= 0)
            {
                _NewselItem.nType = 8;
            }
            if (_name.IndexOf("btnTime") >= 0)
            {
                _NewselItem.nType = 9;
            }
            if (_name.IndexOf("btnT1") >= 0)
            {
                _NewselItem.nType = 10;
            }
            if (_name.IndexOf("btnT2") >= 0)
            {
                _NewselItem.nType = 11;
            }

            //---------IN信号選択-----------
            else if (_name.IndexOf("IN") >= 0)             //IN1Output
            {
                int.TryParse(_name.Replace("IN", ""), out nNum);
                _NewselItem.nType = 2;
                _NewselItem.nID = nNum - 1;
            }
            //---------OUT信号選択-----------
            else if (_name.IndexOf("OUT") >= 0)             //IN1Output
            {
                int.TryParse(_name.Replace("OUT", ""), out nNum);
                _NewselItem.nType = 3;
                _NewselItem.nID = nNum - 1;
            }
            //---------FLAG信号選択-----------
            else if (_name.IndexOf("FLAG") >= 0)             //IN1Output
            {
                int.TryParse(_name.Replace("FLAG", ""), out nNum);
                _NewselItem.nType = 4;
                _NewselItem.nID = nNum - 1;
            }
            //---------Multi信号選択-----------
            else if (_name.IndexOf("Multi") >= 0)             //IN1Output
            {
                int.TryParse(_name.Replace("Multi", ""), out nNum);
                _NewselItem.nType = 6;
                _NewselItem.nID = nNum - 1;
            }
            //-----イーサーネット信号---
            else if (_name.IndexOf("ETHER") >= 0)
            {
                int.TryParse(_name.Replace("ETHER", ""), out nNum);
                _NewselItem.nType = 12;
                _NewselItem.nID = nNum - 1;
            }
            //-------デジタルフリー-----
            else if (_name.IndexOf("FREE") >= 0)
            {
                int.TryParse(_name.Replace("FREE", ""), out nNum);
                _NewselItem.nType = 13;
                _NewselItem.nID = nNum - 1;
            }

        }
        //---------------------------------------------
        //OffSwitch2SelectButtonClick
        //---------------------------------------------

        private void OffSelSwitch2_Button_Click(object sender, RoutedEventArgs e)
        {
            // Stores ON, OFF or NOT_USE in nData only; it changes no score and does not close the
            // window.
            string _name = ((CustomButton2)e.Source).Name.ToString();

            if (_name.IndexOf("ON") >= 0)             //ONを選択した時
            {
                _NewselItem.nData = CommonData.ON;
            }
            else if (_name.IndexOf("OFF") >= 0)      //OFF選択
            {
                _NewselItem.nData = CommonData.OFF;
            }
            else                                    //なし選択
            {
                _NewselItem.nData = CommonData.NOT_USE;
            }
        }
        //---------------------------------------------
        //PasatternModeSelectButtonClick
        //---------------------------------------------

        private void SelOnOffPettern_Button_Click(object sender, RoutedEventArgs e)
        {
            // The tests include the underscore because every button name begins with
            // SelOnOffPettern, which already contains 'On'; '_On' matches only SelOnOffPettern_On.
            // The chosen code goes into nType and the window closes.
            string _name = ((CustomButton2)e.Source).Name.ToString();

            if (_name.IndexOf("_On") >= 0)             //ONを選択した時
            {
                _NewselItem.nType = CommonData.ON_USE;
            }
            else if (_name.IndexOf("_Flash1") >= 0)      //FLASH１
            {
                _NewselItem.nType = CommonData.FLASH1_USE;
            }
            else if (_name.IndexOf("_Flash2") >= 0)      //FLASH２選択
            {
                _NewselItem.nType = CommonData.FLASH2_USE;
            }
            else if (_name.IndexOf("_Flash3") >= 0)      //FLASH３選択
            {
                _NewselItem.nType = CommonData.FLASH3_USE;
            }
            this.Close();
        }
        //---------------------------------------------
        //OK決定ボタン押下
        //---------------------------------------------
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // A ValueData result would be stamped as 15 when ValueKind is 1 and as 13 otherwise;
            // the type name is compared as a string, so this depends on the type's full name
            // matching this text.
            if (_NewselItem.nData.GetType().ToString() == "ValueData")
            {
                if (((ValueData)_NewselItem.nData).ValueKind == 1)
                {
                    _NewselItem.nType = 15;
                }
                else
                {
                    _NewselItem.nType = 13;
                }
            }
            // The working item is handed over through the property; nothing here writes it into
            // the ProgramData.
            NewselItem = _NewselItem;
            Close();
        }
        //---------------------------------------------
        //Cancelボタン押下
        //---------------------------------------------

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Null is the cancel signal, so the caller can tell Cancel from OK by NewselItem
            // alone.
            NewselItem = null;
            Close();
        }
        //---------------------------------------------
        //OnSelValue2
        //---------------------------------------------

        private void OnSelValue2_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Keeps the group box colour in line with its enabled state. It also unticks CheckNot
            // whenever the box is disabled, so the inversion cannot stay set on a disabled second
            // value.
            if (((GroupBox)sender).IsEnabled == true)
            {
                ((GroupBox)sender).Background = Brushes.White;
            }
            else
            {
                ((GroupBox)sender).Background = Brushes.DarkGray;
                CheckNot.IsChecked = false;
            }
        }
        //---------------------------------------------
        //値比較ボタンの数値
        //---------------------------------------------

        private void Value1_Click(object sender, RoutedEventArgs e)
        {
            // Calculator mode follows the item kind: TIMER 0, COUNTER 1 and SERIAL 3. A barcode
            // item gets 3 when its signal name contains SER and 2 otherwise, and anything else
            // gets 0.
            ValueData dt = (ValueData)_NewselItem.nData;
            int nMode = 0;
            if (_NewselItem.nType == 10)
            {
                nMode = 0;
            }
            else if (_NewselItem.nType == 11)
            {
                nMode = 1;
            }
            else if (_NewselItem.nType == 13)
            {
                nMode = 3;
            }
            else if(_NewselItem.nType == 15)
            {
                if (_NewselItem.signalitem.strName.Contains("SER"))
                {
                    nMode = 3;
                }
                else
                {
                    nMode = 2;
                }                
            }

            // The calculator gets the current operand and mode and is shown modally. A null
            // selItem afterwards means no value was returned, and Value1 and the box stay as they
            // were.
            CalculatorWindow calculator = new CalculatorWindow(dt.Value1, nMode);
            calculator.ShowDialog();
            if (calculator.selItem != null)
            {
                dt.Value1 = (ValueData_DirectOrHensu)calculator.selItem;
                _NewselItem.nData = dt;
                switch (dt.Value1.Type)
                {
                    case ValueData_DirectOrHensu.TYPE_VALUE:
                        if (_NewselItem.nType == 10)
                        {
                            OnSelValue1.Text = dt.Value1.Value.ToString("F1");
                        }
                        else if (_NewselItem.nType == 11)
                        {
                            // COUNTER values are shown floored, so 7.9 shows as 7 and -0.5 as -1.
                            OnSelValue1.Text = Math.Floor(dt.Value1.Value).ToString();
                        }
                        else if (_NewselItem.nType == 13)
                        {
                            string strFormat = "";
                            // SERIAL uses Digit decimals, so 3.14159 with Digit 2 shows 3.14.
                            OnSelValue1.Text = strFormat + dt.Value1.Value.ToString("F" + dt.Value1.Digit.ToString());
                        }
                        break;
                    case ValueData_DirectOrHensu.TYPE_IN:
                    case ValueData_DirectOrHensu.TYPE_OUT:
                        if (_NewselItem.nType == 10)
                        {
                            OnSelValue1.Text = MainWindow.m_CommonData.signalTPSHOSU[dt.Value1.Id].strName;
                        }
                        else if (_NewselItem.nType == 11)
                        {
                            OnSelValue1.Text = MainWindow.m_CommonData.signalTPSEISU[dt.Value1.Id].strName;
                        }
                        else if (_NewselItem.nType == 13)
                        {
                            OnSelValue1.Text = MainWindow.m_CommonData.signalTPSHOSU[dt.Value1.Id].strName;
                        }
                        break;

                    case ValueData_DirectOrHensu.TYPE_ETHER_IN:
                    case ValueData_DirectOrHensu.TYPE_ETHER_OUT:
                        if (_NewselItem.nType == 10)
                        {
                            OnSelValue1.Text = MainWindow.m_CommonData.signalEtherSHOSU[dt.Value1.Id].strName;
                        }
                        else if (_NewselItem.nType == 11)
                        {
                            OnSelValue1.Text = MainWindow.m_CommonData.signalEtherSEISU[dt.Value1.Id].strName;
                        }
                        else if (_NewselItem.nType == 13)
                        {
                            OnSelValue1.Text = MainWindow.m_CommonData.signalEtherSHOSU[dt.Value1.Id].strName;
                        }
                        break;
                }

            }
        }
        //---------------------------------------------
        //値比較ボタンの数値
        //---------------------------------------------

        private void Value2_Click(object sender, RoutedEventArgs e)
        {
            // Same as Value1_Click for the second operand, except that a barcode item always uses
            // mode 2 whatever its signal name.
            ValueData dt = (ValueData)_NewselItem.nData;
            int nMode = 0;
            if (_NewselItem.nType == 10)
            {
                nMode = 0;
            }
            else if (_NewselItem.nType == 11)
            {
                nMode = 1;
            }
            else if (_NewselItem.nType == 13)
            {
                nMode = 3;
            }
            else if (_NewselItem.nType == 15)
            {
                nMode = 2;
            }
            CalculatorWindow calculator = new CalculatorWindow(dt.Value2, nMode);
            calculator.ShowDialog();
            if (calculator.selItem != null)
            {
                dt.Value2 = (ValueData_DirectOrHensu)calculator.selItem;
                _NewselItem.nData = dt;
                switch (dt.Value2.Type)
                {
                    case ValueData_DirectOrHensu.TYPE_VALUE:
                        if (_NewselItem.nType == 10)
                        {
                            OnSelValue2.Text = dt.Value2.Value.ToString("F1");
                        }
                        else if (_NewselItem.nType == 13)
                        {
                            string strFormat = "";
                            OnSelValue2.Text = strFormat + dt.Value2.Value.ToString("F" + dt.Value2.Digit.ToString());
                        }
                        else if (_NewselItem.nType == 11)
                        {
                            OnSelValue2.Text = Math.Floor(dt.Value2.Value).ToString();
                        }
                        break;
                    case ValueData_DirectOrHensu.TYPE_IN:
                    case ValueData_DirectOrHensu.TYPE_OUT:
                        if (_NewselItem.nType == 10)
                        {
                            OnSelValue2.Text = MainWindow.m_CommonData.signalTPSHOSU[dt.Value2.Id].strName;
                        }
                        else if (_NewselItem.nType == 11)
                        {
                            OnSelValue2.Text = MainWindow.m_CommonData.signalTPSEISU[dt.Value2.Id].strName;
                        }
                        else if (_NewselItem.nType == 13)
                        {
                            OnSelValue2.Text = MainWindow.m_CommonData.signalTPSHOSU[dt.Value2.Id].strName;
                        }
                        break;

                    case ValueData_DirectOrHensu.TYPE_ETHER_IN:
                    case ValueData_DirectOrHensu.TYPE_ETHER_OUT:
                        if (_NewselItem.nType == 10)
                        {
                            OnSelValue2.Text = MainWindow.m_CommonData.signalEtherSHOSU[dt.Value2.Id].strName;
                        }
                        else if (_NewselItem.nType == 11)
                        {
                            OnSelValue2.Text = MainWindow.m_CommonData.signalEtherSEISU[dt.Value2.Id].strName;
                        }
                        else if (_NewselItem.nType == 13)
                        {
                            OnSelValue2.Text = MainWindow.m_CommonData.signalEtherSHOSU[dt.Value2.Id].strName;
                        }
                        break;
                }
            }
        }
        //---------------------------------------------
        //周期設定ボタンの数値
        //---------------------------------------------

        private void BtnValues_Click(object sender, RoutedEventArgs e)
        {
            // Edits the Syuki operand in calculator mode MODE_7, starting from the stored operand
            // or from a new one set to D_MIN_VALUE.
            ValueData_DirectOrHensu dt = new ValueData_DirectOrHensu();
            if (_NewselItem.nData.GetType().Name == "ValueData_DirectOrHensu")
            {
                dt = (ValueData_DirectOrHensu)_NewselItem.nData;
            }
            else
            {
                dt.Value = ValueData_DirectOrHensu.D_MIN_VALUE;
            }
            CalculatorWindow calculator = new CalculatorWindow(dt, (int)CommonData.CALCULATOR_CONNECT.MODE_7);
            calculator.ShowDialog();
            dt = (ValueData_DirectOrHensu)calculator.selItem;
            // A returned operand also switches the item to Syuki (16) and marks the Syuki button,
            // so setting a value selects that choice. A null result changes nothing.
            if (dt != null)
            {
                _NewselItem.nType = 16;
                _NewselItem.nData = dt;
                OnSelItem1_btnSyuki.b_Checked = true;
                switch (dt.Type)
                {
                    case ValueData_DirectOrHensu.TYPE_VALUE:
                        OnSelItem1_btnSyukiValue.Content = dt.Value.ToString("F1");
                        break;
                    case ValueData_DirectOrHensu.TYPE_IN:
                    case ValueData_DirectOrHensu.TYPE_OUT:
                        OnSelItem1_btnSyukiValue.Content = MainWindow.m_CommonData.signalTPSHOSU[dt.Id].strName;
                        break;
                    case ValueData_DirectOrHensu.TYPE_ETHER_IN:
                    case ValueData_DirectOrHensu.TYPE_ETHER_OUT:
                        OnSelItem1_btnSyukiValue.Content = MainWindow.m_CommonData.signalEtherSHOSU[dt.Id].strName;
                        break;
                }
            } 
        }
        //---------------------------------------------
        //バーコード値比較ボタンの数値
        //---------------------------------------------

        private void Value1_Barcode_Click(object sender, RoutedEventArgs e)
        {
            // Barcode operands always use calculator mode 2 and are shown in the default number
            // format or as a SEISU signal name.
            BarcodeData dt = (BarcodeData)_NewselItem.nData;
            int nMode = 0;
            nMode = 2;
            CalculatorWindow calculator = new CalculatorWindow(dt.Value1, nMode);
            calculator.ShowDialog();
            if (calculator.selItem != null)
            {
                dt.Value1 = (ValueData_DirectOrHensu)calculator.selItem;
                _NewselItem.nData = dt;
                switch (dt.Value1.Type)
                {
                    case ValueData_DirectOrHensu.TYPE_VALUE:
                        OnSelValue1_Barcode.Text = dt.Value1.Value.ToString("");
                        break;
                    case ValueData_DirectOrHensu.TYPE_IN:
                    case ValueData_DirectOrHensu.TYPE_OUT:
                        OnSelValue1_Barcode.Text = MainWindow.m_CommonData.signalTPSEISU[dt.Value1.Id].strName;
                        break;

                    case ValueData_DirectOrHensu.TYPE_ETHER_IN:
                    case ValueData_DirectOrHensu.TYPE_ETHER_OUT:
                        OnSelValue1_Barcode.Text = MainWindow.m_CommonData.signalEtherSEISU[dt.Value1.Id].strName;
                        break;
                }

            }
            //値１が値２より大きいときはOK不可
            if (dt.Symbol == 1 && dt.Value1.Type == ValueData_DirectOrHensu.TYPE_VALUE && dt.Value2.Type == ValueData_DirectOrHensu.TYPE_VALUE && dt.Value1.Value > dt.Value2.Value)
            {
                // The order check runs even when the calculator returned nothing, re-evaluating OK
                // from the unchanged operands.
                btnOK.IsEnabled = false;
            }
            else
            {
                btnOK.IsEnabled = true;
            }
        }
        //---------------------------------------------
        //バーコード値比較ボタンの数値
        //---------------------------------------------

        private void Value2_Barcode_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of Value1_Barcode_Click for the second operand. Under To, lowering Value2
            // below Value1 disables OK through the same check.
            BarcodeData dt = (BarcodeData)_NewselItem.nData;
            int nMode = 0;
            nMode = 2;
            CalculatorWindow calculator = new CalculatorWindow(dt.Value2, nMode);
            calculator.ShowDialog();
            if (calculator.selItem != null)
            {
                dt.Value2 = (ValueData_DirectOrHensu)calculator.selItem;
                _NewselItem.nData = dt;
                switch (dt.Value2.Type)
                {
                    case ValueData_DirectOrHensu.TYPE_VALUE:
                        OnSelValue2_Barcode.Text = dt.Value2.Value.ToString();
                        break;
                    case ValueData_DirectOrHensu.TYPE_IN:
                    case ValueData_DirectOrHensu.TYPE_OUT:
                        OnSelValue2_Barcode.Text = MainWindow.m_CommonData.signalTPSEISU[dt.Value2.Id].strName;
                        break;

                    case ValueData_DirectOrHensu.TYPE_ETHER_IN:
                    case ValueData_DirectOrHensu.TYPE_ETHER_OUT:
                        OnSelValue2_Barcode.Text = MainWindow.m_CommonData.signalEtherSEISU[dt.Value2.Id].strName;
                        break;
                }

            }
            //値１が値２より大きいときはOK不可
            if (dt.Symbol == 1 && dt.Value1.Type == ValueData_DirectOrHensu.TYPE_VALUE && dt.Value2.Type == ValueData_DirectOrHensu.TYPE_VALUE && dt.Value1.Value > dt.Value2.Value)
            {
                btnOK.IsEnabled = false;
            }
            else
            {
                btnOK.IsEnabled = true;
            }
        }
        //---------------------------------------------
        //OnItem１【値】周期選択ボタン押下
        //---------------------------------------------

        private void BtnValues_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            
        }

        //---------------------------------------------
        //反転チェック
        //---------------------------------------------
        private void CheckNot_Checked(object sender, RoutedEventArgs e)
        {
            // Not holds 2 for inverted and 1 for normal. The constructor ticks CheckNot only for
            // 2, and btnValue_Change writes 1 back when the inversion panel is disabled.
            if (((CheckBox)sender).IsChecked == true)
            {
                ((ValueData)_NewselItem.nData).Not = 2;
            }
            else
            {
                ((ValueData)_NewselItem.nData).Not = 1;
            }
        }

        private void CheckNot_Unchecked(object sender, RoutedEventArgs e)
        {

        }
    }
}
