using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace WelvaVia
{
    /// <summary>
    /// Construction of the tables. Signal names and choice-table names follow the start-up
    /// code in MainWindow.Startup.cs, which fills the same names again (from the language
    /// dictionary) for m_CommonData; a fresh instance such as m_Comp_CommonData gets them here.
    /// </summary>
    public partial class CommonData
    {
        #region 下請け
        /// <summary>
        /// Text of a string resource of the application (the keys MainWindow.Startup uses). Outside
        /// the UI thread, or when no dictionary holds the key, the key itself is used.
        /// Kept as the one lookup helper: CommonData is no element (no FindResource), and
        /// MainWindow.m_CommonData is built before Common.main exists (no MessageMake).
        /// </summary>
        private static string Res(string key)
        {
            try
            {
                Application app = Application.Current;
                if (app != null && app.Dispatcher.CheckAccess())
                {
                    object value = app.TryFindResource(key);
                    if (value != null)
                    {
                        return value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return key;
        }

        /// <summary>
        /// A signal table of count entries: name prefix + number, empty memo, 1-based number
        /// and, when commandBase is given, the command (number + commandBase) as four hex digits.
        /// </summary>
        private static SignalItem[] MakeSignals(int count, string prefix, int? commandBase)
        {
            SignalItem[] items = new SignalItem[count];
            for (int i = 0; i < count; i++)
            {
                items[i] = new SignalItem();
                items[i].strName = prefix + (i + 1).ToString();
                items[i].strMemo = "";
                if (commandBase.HasValue)
                {
                    items[i].strCommand = (i + commandBase.Value).ToString("X4");
                }
                items[i].strNo = (i + 1).ToString();
            }
            return items;
        }

        /// <summary>
        /// A choice table whose row n carries commands[n] (written with format) as its code.
        /// Names are set afterwards for the rows that show a fixed text; the other rows show
        /// the name of the chosen signal instead and keep an empty name.
        /// </summary>
        private static SelectItem[] MakeTable(int[] commands, string format)
        {
            SelectItem[] items = new SelectItem[commands.Length];
            for (int i = 0; i < commands.Length; i++)
            {
                items[i] = new SelectItem(commands[i].ToString(format));
            }
            return items;
        }

        private static void SetName(SelectItem[] table, int index, string key)
        {
            table[index].strName[0] = Res(key);
        }

        private static MonitorIO[] MakeMonitor(int count)
        {
            MonitorIO[] items = new MonitorIO[count];
            for (int i = 0; i < count; i++)
            {
                items[i] = new MonitorIO();
            }
            return items;
        }

        private static ObservableCollection<SignalItem> MakeView(SignalItem[] signals)
        {
            return new ObservableCollection<SignalItem>(signals);
        }

        private static ObservableCollection<Free_select> MakeFreeView(SignalItem[] signals)
        {
            ObservableCollection<Free_select> items = new ObservableCollection<Free_select>();
            foreach (SignalItem item in signals)
            {
                items.Add(new Free_select() { signalitem = item });
            }
            return items;
        }
        #endregion

        private void InitProgram()
        {
            programOutData = new ProgramData[OUT_NUM];
            for (int i = 0; i < OUT_NUM; i++)
            {
                programOutData[i] = new ProgramData();
            }
            programFlgData = new ProgramData[FLAG_NUM];
            for (int i = 0; i < FLAG_NUM; i++)
            {
                programFlgData[i] = new ProgramData();
                programFlgData[i].OUTorFLG = true;
            }
            logOutProgram = new ProgramData();
        }

        private void InitSignals()
        {
            signalIN = MakeSignals(IN_NUM, "IN", 1);
            signalOUT = MakeSignals(OUT_NUM, "OUT", 2);
            signalFLAG = MakeSignals(FLAG_NUM, "FLG", 3);
            signalMulti = MakeSignals(MULTI_BIT_NUM, "MULTI", 6);
            signalETHER = MakeSignals(ETHER_NUM, "Ether", 4);
            signalTIMER = MakeSignals(TIMER_NUM, "TMR", 8);
            signalCOUNTER = MakeSignals(COUNTER_NUM, "CNT", 9);
            signalFREE = MakeSignals(FREE_NUM, "FREE", 7);
            signalSERIAL = MakeSignals(SERIAL_NUM, "SER", 10);
            signalTP = MakeSignals(TP_NUM, "TP", 5);
            signalJIKOKU = MakeSignals(JIKOKU_NUM, Res("CLK"), 14);
            signalTPJIKOKU = MakeSignals(TPJIKOKU_NUM, Res("TPCLK"), 28);
            signalBARCODETEXT = MakeSignals(BARCODETEXT_NUM, Res("BarcodeText"), null);
            signalTPSEISU = MakeSignals(TP_HENSU_NUM, Res("TP整数"), 1);
            signalTPSHOSU = MakeSignals(TP_HENSU_NUM, Res("TP小数"), 2);
            signalEtherSEISU = MakeSignals(ETHER_HENSU_NUM, Res("Ether整数"), 33);
            signalEtherSHOSU = MakeSignals(ETHER_HENSU_NUM, Res("Ether小数"), 34);
            signalLOG = MakeSignals(LOG_NUM, "LOG", null);
            foreach (SignalItem item in signalLOG)
            {
                item.strNo = "";
            }

            // Barcode match of each set: fixed command 13, memo "設定n".
            signalBarcode = MakeSignals(BARCODE_SET_NUM, Res("BarMatch"), null);
            // Clear of the last scan of each set: command 29 for the first set, 36 for the others.
            signalBarcodeClear = MakeSignals(BARCODE_SET_NUM, Res("最新スキャン値クリア"), null);
            for (int i = 0; i < BARCODE_SET_NUM; i++)
            {
                signalBarcode[i].strCommand = 13.ToString("X4");
                signalBarcode[i].strMemo = Res("設定") + (i + 1).ToString();
                signalBarcodeClear[i].strCommand = (i == 0 ? 29 : 36).ToString("X4");
                signalBarcodeClear[i].strMemo = Res("設定") + (i + 1).ToString();
            }
        }

        private void InitSelectTables()
        {
            // ON condition items. Row n is SelectedItem.nType n (SignalItem.Type) and its code is
            // the controller type code that CommandConvert_Write.ONCommand_ONCondition sends for
            // it: IN 1, OUT 2, FLAG 3, Multi 6, Ether 4, TP 5, timer/counter/serial values 15,
            // clock 14, TP clock 28, RUN 11, INIT 12, ... Row 15 (barcode match) carries 13 as
            // MainWindow.Startup sets it. Rows 5 and 23 to 27 carry no item and send 0.
            int[] onItem = new int[] {
                0, 1, 2, 3, 6, 0, 11, 12, 4, 5,
                15, 15, 7, 15, 14, 13, 22, 23, 24, 25,
                26, 27, 28, 0, 0, 0, 0, 0, 29, 30,
                31, 32, 33, 34, 35, 36 };
            selItemOnItem1 = MakeTable(onItem, "X4");
            selItemOnItem2 = MakeTable(onItem, "X4");
            foreach (SelectItem[] table in new[] { selItemOnItem1, selItemOnItem2 })
            {
                SetName(table, 0, "-");
                SetName(table, 6, "RUN");
                SetName(table, 7, "INIT");
            }
            SetName(selItemOnItem1, 15, "BarMatch");
            SetName(selItemOnItem1, 16, "周期");
            SetName(selItemOnItem1, 17, "信号変化");
            SetName(selItemOnItem1, 18, "切出しｴﾗｰ");
            SetName(selItemOnItem1, 19, "ﾀｲﾑｱｳﾄｴﾗｰ");
            SetName(selItemOnItem1, 20, "機器ｱﾗｰﾑ");
            SetName(selItemOnItem1, 21, "ﾊﾞｰｺｰﾄﾞｽｷｬﾝ");
            SetName(selItemOnItem1, 29, "バーコードテキストクリア");
            SetName(selItemOnItem1, 30, "バーコード登録クリア");
            SetName(selItemOnItem1, 31, "シリアル受信");
            SetName(selItemOnItem1, 32, "ログエラー");
            SetName(selItemOnItem1, 33, "バーコード切り出し失敗");
            SetName(selItemOnItem1, 34, "シリアル切り出し失敗");

            // OFF condition items; codes as OFFCommand_Condition sends them (and ItemSetting_OFF
            // reads them back): ON条件 21, IN 1, OUT 2, FLAG 3, TP 5, Multi 6, RUN 11, time 16,
            // T1 17, T2 18, Ether 4, Free 7, clock 14, TP clock 28, next barcode 19, next serial
            // 20. Row 7 carries no item.
            int[] offItem = new int[] {
                0, 21, 1, 2, 3, 5, 6, 0, 11, 16,
                17, 18, 4, 7, 14, 28, 19, 20 };
            selItemOffItem1 = MakeTable(offItem, "X4");
            selItemOffItem2 = MakeTable(offItem, "X4");
            foreach (SelectItem[] table in new[] { selItemOffItem1, selItemOffItem2 })
            {
                SetName(table, 0, "-");
                SetName(table, 1, "ONの条件");
                SetName(table, 8, "RUN");
                SetName(table, 9, "時間");
                SetName(table, 10, "T1");
                SetName(table, 11, "T2");
                SetName(table, 16, "次のﾊﾞｰｺｰﾄﾞ");
                SetName(table, 17, "次のシリアル");
            }

            // ON / OFF of a condition item (SelectedItem.nData: NOT_USE, ON, OFF).
            selItemOnSwitch1 = MakeTable(new int[] { 0, 1, 2 }, "X2");
            selItemOnSwitch2 = MakeTable(new int[] { 0, 1, 2 }, "X2");
            foreach (SelectItem[] table in new[] { selItemOnSwitch1, selItemOnSwitch2 })
            {
                SetName(table, 0, "-");
                SetName(table, 1, "ON");
                SetName(table, 2, "OFF");
            }
            // The same choice for a barcode item reads match / no match.
            selItemOnSwitch1_Match = MakeTable(new int[] { 0, 1, 2 }, "X2");
            SetName(selItemOnSwitch1_Match, 0, "-");
            SetName(selItemOnSwitch1_Match, 1, "一致");
            SetName(selItemOnSwitch1_Match, 2, "不一致");

            selItemOffSwitch1 = MakeTable(new int[] { 0, 1, 2 }, "X4");
            selItemOffSwitch2 = MakeTable(new int[] { 0, 1, 2 }, "X4");
            foreach (SelectItem[] table in new[] { selItemOffSwitch1, selItemOffSwitch2 })
            {
                SetName(table, 0, "-");
                SetName(table, 1, "ON");
                SetName(table, 2, "OFF");
            }

            // Connectors (NOT_USE, REN_AND_AND, REN_OR_OR, REN_AFTER_AFTER).
            selItemOnConnect = MakeTable(new int[] { 0, 1, 2 }, "X2");
            SetName(selItemOnConnect, 0, "-");
            SetName(selItemOnConnect, 1, "AND");
            SetName(selItemOnConnect, 2, "OR");
            selItemOffConnect = MakeTable(new int[] { 0, 1, 2, 3 }, "X2");
            SetName(selItemOffConnect, 0, "-");
            SetName(selItemOffConnect, 1, "AND");
            SetName(selItemOffConnect, 2, "OR");
            SetName(selItemOffConnect, 3, "の後に");

            // Situation (THEN_USE, CONTINUE_USE, COUNT_USE): one-digit codes 1 to 3.
            selItemOnSituation = MakeTable(new int[] { 1, 2, 3 }, "X1");
            SetName(selItemOnSituation, 0, "すると");
            SetName(selItemOnSituation, 1, "し続けると");
            SetName(selItemOnSituation, 2, "カウントすると");

            // Time source of the situation: direct value, T1, T2.
            selItemOnTime = MakeTable(new int[] { 1, 2, 3 }, "X1");
            SetName(selItemOnTime, 0, "直接値");
            SetName(selItemOnTime, 1, "T1");
            SetName(selItemOnTime, 2, "T2");

            // Output pattern (ON_USE, FLASH1_USE .. FLASH3_USE); EnabledCommand sends the row.
            selItemOnOffPettern = MakeTable(new int[] { 0, 1, 2, 3 }, "X1");
            SetName(selItemOnOffPettern, 0, "ON");
            SetName(selItemOnOffPettern, 1, "ON/OFF繰返し1");
            SetName(selItemOnOffPettern, 2, "ON/OFF繰返し2");
            SetName(selItemOnOffPettern, 3, "ON/OFF繰返し3");

            // Comparison symbols, row = ValueData symbol = one-digit code.
            ValueItemSymbol = MakeTable(new int[] { 0, 1, 2, 3, 4, 5, 6 }, "X1");
            SetName(ValueItemSymbol, 0, "-");
            SetName(ValueItemSymbol, 1, "=");
            SetName(ValueItemSymbol, 2, "＜");
            SetName(ValueItemSymbol, 3, "≦");
            SetName(ValueItemSymbol, 4, "＞");
            SetName(ValueItemSymbol, 5, "≧");
            SetName(ValueItemSymbol, 6, "≠");

            // Barcode symbols: none, range (code 2).
            BarcodeItemSymbol = MakeTable(new int[] { 0, 2 }, "X1");
            SetName(BarcodeItemSymbol, 0, "-");
            SetName(BarcodeItemSymbol, 1, "～");
        }

        private void InitMonitor()
        {
            INMonitorIO = MakeMonitor(IN_NUM);
            OUTMonitorIO = MakeMonitor(OUT_NUM);
            FLAGMonitorIO = MakeMonitor(FLAG_NUM);
            TPMonitorIO = MakeMonitor(TP_NUM);
            EtherMonitorIO = MakeMonitor(ETHER_NUM);
            MultiMonitorIO = MakeMonitor(MULTI_BIT_NUM);
            FreeMonitorIO = MakeMonitor(FREE_NUM);
            DateMonitorIO = MakeMonitor(JIKOKU_NUM);
            TPJikokuMonitorIO = MakeMonitor(TPJIKOKU_NUM);
            OUTONConditionMonitorIO = MakeMonitor(OUT_NUM);
            FLAGONConditionMonitorIO = MakeMonitor(FLAG_NUM);

            RUNMonitorIO = new MonitorIO();
            INITMonitorIO = new MonitorIO();
            EMERGENCYMonitorIO = new MonitorIO();
            RESETMonitorIO = new MonitorIO();
            SerialCutMonitorIO = new MonitorIO();
            SerialMechaMonitorIO = new MonitorIO();
            SerialTimeoutMonitorIO = new MonitorIO();
            SerialScanMonitorIO = new MonitorIO();
            SerialCutErrMonitorIO = new MonitorIO();
            BarcodeWriteClearMonitorIO = new MonitorIO();
            BarcodeTextClearMonitorIO = new MonitorIO();
            BarcodeScanClearMonitorIO = new MonitorIO();
            BarcodeScanClear2MonitorIO = new MonitorIO();
            BarcodeCutErrMonitorIO = new MonitorIO();
            BarcodeTimeoutErrMonitorIO = new MonitorIO();
            LogErrMonitorIO = new MonitorIO();

            CtTimeMonitorIO = new CtTimeMonitor();
            SerialMonitor = new SerialMonitorData[SERIAL_NUM];
            for (int i = 0; i < SERIAL_NUM; i++)
            {
                SerialMonitor[i] = new SerialMonitorData();
            }
            TimerMonitor = new TimerMonitorData[TIMER_NUM];
            for (int i = 0; i < TIMER_NUM; i++)
            {
                TimerMonitor[i] = new TimerMonitorData();
            }
            CountMonitor = new CountMonitorData[COUNTER_NUM];
            for (int i = 0; i < COUNTER_NUM; i++)
            {
                CountMonitor[i] = new CountMonitorData();
            }
            BarcodeTextMonitor = new LetterMonitorData[BACODETEXT_NUM];
            for (int i = 0; i < BACODETEXT_NUM; i++)
            {
                BarcodeTextMonitor[i] = new LetterMonitorData();
            }
            BarcodeMasterMonitor = new LetterMonitorData[BARCODE_WRITE_NUM];
            for (int i = 0; i < BARCODE_WRITE_NUM; i++)
            {
                BarcodeMasterMonitor[i] = new LetterMonitorData();
            }

            monitorData = new MonitorData();
            Monitor_Palette = new MonitorPaletteData();
            SeriTest = new SeriTestData();
        }

        private void InitParameters()
        {
            etherData = new EtherData();
            ctData = new CTData();
            barcodeData = new Barcode_Para_Data();
            cycleData = new CycleData();
            LogParaData = new LogParaData();
            logFreeTextSettingData = new LogFreeTextSettingData();

            // Each log row shows the signal of this instance's table (as LogSettingClear links
            // them); barcode and free-text rows keep their own item.
            logOutSettingData = new LogOutSettingData();
            Link(logOutSettingData.signalIN, signalIN);
            Link(logOutSettingData.signalOUT, signalOUT);
            Link(logOutSettingData.signalFLAG, signalFLAG);
            Link(logOutSettingData.signalMulti, signalMulti);
            Link(logOutSettingData.signalFREE, signalFREE);
            Link(logOutSettingData.signalTP, signalTP);
            Link(logOutSettingData.signalETHER, signalETHER);
            Link(logOutSettingData.signalTIMER, signalTIMER);
            Link(logOutSettingData.signalCOUNTER, signalCOUNTER);
            Link(logOutSettingData.signalSERIAL, signalSERIAL);
            Link(logOutSettingData.signalBARCODETEXT, signalBARCODETEXT);

            // Five main tabs (DataCompare_Hikaku), three log tabs.
            Tab_err_color = new ObservableCollection<bool>(new bool[5]);
            Tab_err_color_Log = new ObservableCollection<bool>(new bool[3]);
        }

        private static void Link(ListViewItems[] rows, SignalItem[] signals)
        {
            for (int i = 0; i < rows.Length && i < signals.Length; i++)
            {
                rows[i].signalitem = signals[i];
            }
        }

        private void InitViews()
        {
            viewItems_IN = MakeView(signalIN);
            viewItems_OUT = MakeView(signalOUT);
            viewItems_FLG = MakeView(signalFLAG);
            viewItems_Ether = MakeView(signalETHER);
            viewItems_TP = MakeView(signalTP);
            viewItems_Multi = MakeView(signalMulti);
            viewItems_Free = MakeView(signalFREE);
            viewItems_Tima = MakeView(signalTIMER);
            viewItems_Counta = MakeView(signalCOUNTER);
            viewItems_Clock = MakeView(signalJIKOKU);
            viewItems_TPClock = MakeView(signalTPJIKOKU);
            viewItems_Serial = MakeView(signalSERIAL);

            viewItems_free_lst_IN = MakeFreeView(signalIN);
            viewItems_free_lst_OUT = MakeFreeView(signalOUT);
            viewItems_free_lst_FLG = MakeFreeView(signalFLAG);
            viewItems_free_lst_Ether = MakeFreeView(signalETHER);
            viewItems_free_lst_TP = MakeFreeView(signalTP);
            viewItems_free_lst_RUN = new ObservableCollection<Free_select>();
            viewItems_free_lst_Other = new ObservableCollection<Free_select>();
            viewItems_free_lst_Other2 = new ObservableCollection<Free_select>();

            viewItems_multi_lst_IN = new ObservableCollection<Multi_select>();
            viewItems_multi_lst_OUT = new ObservableCollection<Multi_select>();
            viewItems_multi_lst_FLG = new ObservableCollection<Multi_select>();
            viewItems_multi_selected_lst = new ObservableCollection<multi_selected_lst_class>();
        }
    }
}
