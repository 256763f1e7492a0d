/*
 * Displays one monitored I/O signal as a lamp (a button plus a checkbox bound through DataContext)
 * and records the signal's kind, display label, original label, number and zero-based index.
 * Pressing the lamp either forces an OUT output through MonitorWin.ForceOutputData_Push and the
 * shared CommonData arrays, or opens a detail window for a Multi, Free or Jikoku entry; per-index
 * flags in Common stop a second window for the same entry. Two 240 ms Windows Forms timers and the
 * doublClick flag turn mouse input into a brief ON pulse for a single click and a latched ON for a
 * double click. The Free window is built here from the Btn list in Common.g_Func_Free as rows of
 * nested lamps and operator labels. Another handler copies the lamp into the shared monitor
 * palette.
 */
using WelvaVia.Forms;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace WelvaVia {
    // Monitorツールに各Lampを配置し、各タイプやランプのIndexを記憶する
    // タイプ：　IN OUT FLG
    // Lamp：　Name
    //        Number
    //        Data
    /// <summary>
    /// UC_MonitorLump.xaml の相互作用ロジック
    /// </summary>
    public partial class UC_MonitorLump : UserControl {
        /// <summary>
        /// Kind of signal this lamp shows; it selects the branch taken in the click, timer and
        /// mouse-down handlers, and kinds with no branch there do nothing on those events.
        /// </summary>
        public enum IO_Type { In, Out, Flag, Multi, Free, Jikoku, TPJikoku, SerialError, Else };

        /// <summary>
        /// Backing field for Type. Its setter raises no change notification, so bindings do not see
        /// later changes.
        /// </summary>
        private IO_Type _Type;
        public IO_Type Type { 
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Label shown to the user, for example "IN" or "OUT". Its setter raises PropertyChanged so
        /// that bound XAML refreshes.
        /// </summary>
        private string _IO_label;
        public string IO_label { 
            get { return _IO_label; }
            set {
                    _IO_label = value;
                    OnPropertyChanged("IO_label");
                }
        }

        /// <summary>
        /// Label prefix that, joined to IO_number, forms the key for MonitorPaletteWindow.IOList.
        /// It is kept apart from IO_label so the key does not change when the displayed text does.
        /// </summary>
        private string _IO_label_origin;
        public string IO_label_origin {
            get { return _IO_label_origin; }
            set { _IO_label_origin = value; }
        }

        /// <summary>
        /// One-based signal number as text, for example "3" for IO_index 2 in the Free window
        /// builder; empty for RUN and INIT lamps. Its setter raises PropertyChanged.
        /// </summary>
        private string _IO_number;
        public string IO_number { 
            get { return _IO_number; } 
            set { 
                    _IO_number = value; 
                    OnPropertyChanged("IO_number");  
                } 
        }

        /// <summary>
        /// Zero-based index into the CommonData arrays (OUTMonitorIO, FLAGMonitorIO and others) and
        /// into the Common open flags. It is also the value passed to ForceOutputData_Push.
        /// </summary>
        private int _IO_index;
        public int IO_index { 
            get { return _IO_index; }
            set { _IO_index = value; }
        }

        /// <summary>
        /// Owner window that receives forced-output pushes and that owns the Multi and Free
        /// windows. It is handed on to every lamp built in the Free window.
        /// </summary>
        private MonitorWindow _MonitorWin;
        public MonitorWindow MonitorWin { 
            get { return _MonitorWin; }
            set { _MonitorWin = value; }
        }
        /// <summary>
        /// Palette window reference. A null value disables MonitorPalette_Add_Click, and the
        /// reference is passed to nested lamps and to the Multi window.
        /// </summary>
        private MonitorPaletteWindow _MonitorPaletteWin;
        public MonitorPaletteWindow MonitorPaletteWin { 
            get { return _MonitorPaletteWin; }
            set { _MonitorPaletteWin = value; }
        }

        /// <summary>
        /// Open or close state for each parenthesis group, with 30 slots for Btn tags 10 through 39
        /// (tag minus 10). A slot turns true when "(" is emitted and false when the matching ")" is
        /// emitted. This method does not reset the slots.
        /// </summary>
        private bool[] KAKKO_Pair = Enumerable.Repeat(false, 30).ToArray();
        /// <summary>
        /// Started on mouse down for OUT lamps. If it fires before a double click stops it, it
        /// forces the output ON. The Windows Forms timer raises Tick on the creating UI thread, so
        /// its handlers may touch WPF elements.
        /// </summary>
        private System.Windows.Forms.Timer MouseClickTimer = new System.Windows.Forms.Timer() { Enabled = false };
        /// <summary>
        /// Started on mouse up. When it fires it either latches ON (a double click was seen) or
        /// sends OFF, and so it ends the pulse started by MouseClickTimer.
        /// </summary>
        private System.Windows.Forms.Timer MouseClickTimer2 = new System.Windows.Forms.Timer() { Enabled = false };
        /// <summary>
        /// Set by the double-click handler and read and cleared by MouseClickTimerTickHandler2.
        /// MouseClickTimerTickHandler also reads it to skip its ON.
        /// </summary>
        private bool doublClick;
        /// <summary>
        /// The tick handlers are attached once here. The intervals are set each time a timer
        /// starts.
        /// </summary>
        public UC_MonitorLump() {
            InitializeComponent();
            MouseClickTimer.Tick += MouseClickTimerTickHandler;
            MouseClickTimer2.Tick += MouseClickTimerTickHandler2;
        }

        /// <summary>
        /// Adds this lamp to the shared monitor palette bookmark list once per key (IO_label_origin
        /// plus IO_number). Duplicates and calls with no MonitorPaletteWin are ignored.
        /// </summary>
        private void MonitorPalette_Add_Click(object sender, RoutedEventArgs e) {
            if (MonitorPaletteWin != null)
            {
                // IOList is static, so the duplicate check covers every lamp, not only this
                // instance. The key is added before the palette item is built.
                if (!MonitorPaletteWindow.IOList.Contains(IO_label_origin + IO_number))
                {
                    
                    MonitorPaletteWindow.IOList.Add(IO_label_origin + IO_number);

                    UC_MonitorPalette uc = new UC_MonitorPalette();
                    if (Type == IO_Type.In)
                    {
                        // Only IN lamps switch to the IN_IO_Lump style; every other kind keeps the
                        // palette control's default checkbox style.
                        uc.IO_Lump_CheckBox.Style = (Style)uc.FindResource("IN_IO_Lump");
                    }
                    uc.IO_name = IO_label + " " + IO_number;
                    uc.IO_name_origin = IO_label_origin + IO_number;
                    uc.IO_Name_Text.Text = IO_label + " " + IO_number;
                    int myIndex = 0;
                    // TryParse leaves myIndex at 0 when IO_number is empty or not numeric, as for
                    // the RUN and INIT lamps. "12" gives 12.
                    int.TryParse(IO_number, out myIndex);
                    uc.Signal_Index = myIndex;
                    string str = (string)IO_Button.Content;

                    // Copies the memo text out of the button caption. For the caption "IN3
                    // (Start)", IndexOf("(") is 4 and the length is 11, so Substring(5, 11 - 4 -
                    // 2) gives "Start". The formula assumes the closing parenthesis is the last
                    // character.
                    if ((str.Contains("(") || str.Contains(")")))
                    {
                        uc.IO_Name_Text.Text = uc.IO_Name_Text.Text + " " + str.Substring(str.IndexOf("(") + 1, str.Length - str.IndexOf("(") - 2);
                    }


                    // Sharing the DataContext lets the palette checkbox show the same live signal
                    // object as this lamp.
                    uc.IO_Lump_CheckBox.DataContext = IO_Lump.DataContext;



                    // The item goes to the palette list in the shared CommonData, not to the
                    // MonitorPaletteWin instance that was checked above.
                    MainWindow.m_CommonData.Monitor_Palette.viewItems_BookMark_lst.Add(uc);
                }
            }
        }
        /// <summary>
        /// When the monitor is in its run state, clicking an OUT lamp pushes the checkbox's new
        /// state with category 1; other kinds are ignored.
        /// </summary>
        private void IO_Lump_Click(object sender, RoutedEventArgs e) {
            if (MainWindow.m_CommonData.monitorData.Monitor_RunState)
            {
                switch (Type)
                {

                    case IO_Type.Out:
                        MonitorWin.ForceOutputData_Push(1, IO_index, (bool)IO_Lump.IsChecked);
                        break;


                }
            }



        }
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the calling member's name filled in by the compiler.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged for an explicit name; the property setters above use this helper.
        /// The handler is copied to a local first, so an unsubscribe between the check and the call
        /// cannot cause a null invoke.
        /// </summary>
        private void OnPropertyChanged(string name) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Same as OnPropertyChanged, but forwards event args built by the caller.
        /// </summary>
        private void InvokePropertyChanged(PropertyChangedEventArgs e) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Fires 240 ms after a mouse down on an OUT lamp unless a double click stopped the timer
        /// first. If no double click was seen and the lamp is not yet checked, it sets ForcedOutput
        /// and pushes true: category 1 for OUT, category 2 for FLG.
        /// </summary>
        private void MouseClickTimerTickHandler(object sender, EventArgs e) {
            // The timer is disabled first so that it fires only once per press, and so that
            // StartMouseClickTimer can start it again on the next press.
            this.MouseClickTimer.Enabled = false;
            this.MouseClickTimer.Stop();
            //ダブルクリックが検知されていない場合はタイマー終了後にON
            if (doublClick == false)
            {
                
                // An already checked lamp gets no second ON push.
                if (IO_Lump.IsChecked == false)
                {
                    switch (Type)
                    {
                    case IO_Type.Out:
                        MainWindow.m_CommonData.OUTMonitorIO[IO_index].ForcedOutput = true;
                        MonitorWin.ForceOutputData_Push(1, IO_index, true);
                        break;
                    case IO_Type.Flag:
                        MainWindow.m_CommonData.FLAGMonitorIO[IO_index].ForcedOutput = true;
                        MonitorWin.ForceOutputData_Push(2, IO_index, true);
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Fires 240 ms after a mouse up. For example, with a press at 0 ms and a release at 100
        /// ms, the first timer sends ON at 240 ms and this one sends OFF at 340 ms, which gives a
        /// short pulse. After a double click, doublClick is true when this fires, so the output is
        /// latched ON and the flag is cleared for the next gesture.
        /// </summary>
        private void MouseClickTimerTickHandler2(object sender, EventArgs e) {
            this.MouseClickTimer2.Enabled = false;
            this.MouseClickTimer2.Stop();
            if (doublClick == true)
            {
                switch (Type)
                {
                    case IO_Type.Out:
                        MainWindow.m_CommonData.OUTMonitorIO[IO_index].ForcedOutput = true;
                        MonitorWin.ForceOutputData_Push(1, IO_index, true);
                        break;
                }
                // Clearing the flag here means that only one release cycle treats the gesture as a
                // double click.
                this.doublClick = false;
            }

            // ダブルクリックでない場合はOFFを送る
            else
            {
                // Any release that was not part of a double click ends the forced output of an OUT
                // lamp.
                switch (Type)
                {
                    case IO_Type.Out:
                        MainWindow.m_CommonData.OUTMonitorIO[IO_index].ForcedOutput = false;
                        MonitorWin.ForceOutputData_Push(1, IO_index, false);
                        break;
                }
            }
        }

        /// <summary>
        /// Starts the press timer only if it is idle, so repeated presses within 240 ms do not
        /// restart the countdown. This is why the second press of a double click leaves the
        /// original timing in place.
        /// </summary>
        private void StartMouseClickTimer() {
            if (this.MouseClickTimer.Enabled == true)
            {
                return;
            }
            // タイマー設定
            this.MouseClickTimer.Enabled = true;
            // The Windows Forms Timer interval is in milliseconds. The same 240 ms window is used
            // by both timers.
            this.MouseClickTimer.Interval = 240;
            this.MouseClickTimer.Start();
        }

        /// <summary>
        /// Starts the release timer only if it is idle. The second release of a double click
        /// therefore falls inside the first release's window, and only one tick decides between
        /// latch and OFF.
        /// </summary>
        private void StartMouseClickTimer2() {
            if (this.MouseClickTimer2.Enabled == true)
            {
                return;
            }
            // タイマー設定
            MouseClickTimer2.Enabled = true;
            MouseClickTimer2.Interval = 240;
            MouseClickTimer2.Start();
        }

        /// <summary>
        /// A double click that arrives while the press timer is still running is recorded, and that
        /// timer is stopped so that MouseClickTimerTickHandler does not also fire. The pending
        /// release timer then latches the output ON.
        /// </summary>
        private void ForceOutput_Lump_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            // タイマー中だったらダブルクリックを検知
            if (this.MouseClickTimer.Enabled == true)
            {
                this.doublClick = true;
                this.MouseClickTimer.Enabled = false;
                this.MouseClickTimer.Stop();   
            }
            // Marking the event handled stops the double click from routing on to other handlers.
            e.Handled = true;
        }

        private void ForceOutput_Lump_Checked(object sender, RoutedEventArgs e) {

        }

        /// <summary>
        /// When the RUN signal state is false and the lamp is OUT, unchecking pushes the current
        /// checkbox value (category 1) and then mirrors the same value into ForcedOutput in
        /// CommonData.
        /// </summary>
        private void ForceOutput_Lump_Unchecked(object sender, RoutedEventArgs e) {

            if (MainWindow.m_CommonData.RUNMonitorIO.IO_State == false)
            {
                switch (Type)
                {
                    case IO_Type.Out:
                        MonitorWin.ForceOutputData_Push(1, IO_index, (bool)IO_Lump.IsChecked);
                        MainWindow.m_CommonData.OUTMonitorIO[IO_index].ForcedOutput = (bool)IO_Lump.IsChecked;
                        break;
                }
            }

        }

        // Monitor画面で強制Output管理
        private void ForceOutput_Lump_PreviewMouseUp(object sender, MouseButtonEventArgs e) {
            // Every release starts the 240 ms timer that sends OFF, or that latches ON after a
            // double click.
            StartMouseClickTimer2();
        }

        /// <summary>
        /// Pads every Grid row in the panel with empty columns up to the widest row's column count.
        /// The default ColumnDefinition width is one star, so equal counts give the rows equal
        /// column widths and line them up. For example, rows of 3 and 5 columns both become 5 equal
        /// columns. A panel with no grids is left unchanged.
        /// </summary>
        private void NormalizeAllGridsColumns(Panel parent) {
            var grids = parent.Children.OfType<Grid>().ToList();
            if (grids.Count == 0)
                return;

            int max = grids.Max(g => g.ColumnDefinitions.Count);

            foreach (var g in grids)
            {
                while (g.ColumnDefinitions.Count < max)
                    g.ColumnDefinitions.Add(new System.Windows.Controls.ColumnDefinition());
            }
        }


        /// <summary>
        /// Acts on a press according to Type. OUT starts the single or double click timing unless
        /// the run state blocks it. Multi, Free and Jikoku each open one detail window per index,
        /// guarded by a flag in Common that is set before the window is shown.
        /// </summary>
        internal void ForcedOutput_Lump_PreviewMouseDown(object sender, MouseButtonEventArgs e) {
            switch (Type)
            {
                case IO_Type.Out:
                    // A run state other than the string "0" blocks forced output. The user sees
                    // the message and no timer starts, so no ON or OFF is sent from this press.
                    if (MainWindow.m_CommonData.RUNMonitorIO.IO_State_Run != "0")
                    {
                        // The message text is a resource looked up by key, and the OK or Cancel
                        // result is not used.
                        MessageBox_Ex_Window(0, 2, (string)FindResource("RUN中は強制出力できません。"));
                        break;
                    }

                    StartMouseClickTimer();
                    break;

                case IO_Type.Multi:
                    // The flag is set before the window opens. While it stays true, further
                    // presses for this index open nothing.
                    if (Common.MultiOpen[IO_index] == false)
                    {
                        Common.MultiOpen[IO_index] = true;
                        var asy = new Forms.DebugMultiWin(IO_index);
                        asy.MonitorWin = MonitorWin;
                        asy.MonitorPaletteWin = MonitorPaletteWin;
                        // Owner is set before Show, so the detail window stays above the monitor
                        // window.
                        asy.Owner = MonitorWin;
                        asy.Show();
                    }
                    break;
                case IO_Type.Free:
                    if (Common.FreeOpen[IO_index] == false)
                    {
                        Common.FreeOpen[IO_index] = true;
                        var asy = new Forms.DebugFreeWin();
                        asy.Index = IO_index;

                        // Header lamp for the Free entry itself. It is bound to FreeMonitorIO, its
                        // button is collapsed to zero height, and both parts are disabled, so it
                        // only displays state.
                        var ucFreeLump = new UC_MonitorLump();
                        ucFreeLump.IO_Button.Height = 0;
                        ucFreeLump.MonitorPaletteWin = MonitorPaletteWin;
                        ucFreeLump.DataContext = MainWindow.m_CommonData.FreeMonitorIO[IO_index];
                        ucFreeLump.IO_Button.IsEnabled = false;
                        ucFreeLump.IO_Lump.IsEnabled = false;
                        asy.Free_IOLump_Panel.Children.Add(ucFreeLump);
                        // The label is one-based; IO_index 0 shows "1".
                        asy.FreeNo_Label.Content = (IO_index + 1).ToString();
                        if (MainWindow.m_CommonData.signalFREE[IO_index].strMemo.Length >= 1)
                        {
                            asy.Memo_Label.Content = asy.Memo_Label.Content + "(" + MainWindow.m_CommonData.signalFREE[IO_index].strMemo + ")";
                        }
                    
                        // Rows are built only when EneDisa is 1. Otherwise the window shows only
                        // the header lamp and labels.
                        if(Common.g_Func_Free[IO_index].EneDisa == 1)
                        {
                            
                            // g is the row in progress. Each Btn token adds one star column to it
                            // and places its control in that last column, so tokens run left to
                            // right in list order.
                            Grid g = new Grid();
                            for (int i = 0; i < Common.g_Func_Free[IO_index].Btn.Count; i++)
                            {
                                // A token named "-" ends the expression: the current row is
                                // committed and the loop stops, so later tokens are skipped.
                                if (Common.g_Func_Free[IO_index].Btn[i].Name == "-")
                                {
                                    asy.Free_Vertical_StackPanel.Children.Add(g);
                                    break;
                                }
                                // A caption label is created for every token, but it is placed
                                // only for the ON/OFF, AND/OR and parenthesis tokens.
                                Label uColumn = new Label();
                                uColumn.Height = 30;
                                uColumn.Width = Double.NaN;
                                uColumn.Margin = new Thickness(5, 0, 5, 0);
                                // Tag 0 tokens are signal references. Tag_kind chooses the signal
                                // family and Tag_Num is its one-based number, so a Tag_Num of 5
                                // gives IO_index 4 and the caption "IN5".
                                if (Common.g_Func_Free[IO_index].Btn[i].Tag == 0)
                                {
                                    if (Common.g_Func_Free[IO_index].Btn[i].Tag_kind == 1)
                                    {
                                        ucFreeLump = new UC_MonitorLump();
                                        ucFreeLump.Type = IO_Type.In;
                                        ucFreeLump.IO_Lump.Style = (Style)ucFreeLump.FindResource("IN_IO_Lump");
                                        ucFreeLump.IO_label = "IN";
                                        ucFreeLump.IO_number = Common.g_Func_Free[IO_index].Btn[i].Tag_Num.ToString();
                                        ucFreeLump.IO_index = Common.g_Func_Free[IO_index].Btn[i].Tag_Num - 1;
                                        ucFreeLump.IO_Button.Content = "IN" + (ucFreeLump.IO_index + 1);
                                        // A non-empty memo is appended in parentheses.
                                        // MonitorPalette_Add_Click later extracts this same
                                        // format.
                                        if (MainWindow.m_CommonData.signalIN[ucFreeLump.IO_index].strMemo.Length >= 1) {
                                            ucFreeLump.IO_Button.Content = ucFreeLump.IO_Button.Content + " (" + MainWindow.m_CommonData.signalIN[ucFreeLump.IO_index].strMemo + ")";
                                        }
                                        ucFreeLump.MonitorWin = MonitorWin;
                                        ucFreeLump.MonitorPaletteWin = MonitorPaletteWin;
                                        ucFreeLump.DataContext = MainWindow.m_CommonData.INMonitorIO[ucFreeLump.IO_index];
                                        ucFreeLump.Name = "IN" + ucFreeLump.IO_number;
                                        // Nested lamps are display-only, so they cannot start
                                        // forced output from inside the Free window.
                                        ucFreeLump.IO_Lump.IsEnabled = false;

                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(ucFreeLump, g.ColumnDefinitions.Count - 1);
                                    
                                        g.Children.Add(ucFreeLump);
                                    }
                                    else if (Common.g_Func_Free[IO_index].Btn[i].Tag_kind == 2)
                                    {
                                        ucFreeLump = new UC_MonitorLump();
                                        ucFreeLump.Type = IO_Type.Out;
                                        ucFreeLump.IO_label = "OUT";
                                        ucFreeLump.IO_number = Common.g_Func_Free[IO_index].Btn[i].Tag_Num.ToString();
                                        ucFreeLump.IO_index = Common.g_Func_Free[IO_index].Btn[i].Tag_Num - 1;
                                        ucFreeLump.IO_Button.Content = "OUT" + (ucFreeLump.IO_index + 1);
                                        if (MainWindow.m_CommonData.signalOUT[ucFreeLump.IO_index].strMemo.Length >= 1) {
                                            ucFreeLump.IO_Button.Content = ucFreeLump.IO_Button.Content + " (" + MainWindow.m_CommonData.signalOUT[ucFreeLump.IO_index].strMemo + ")";
                                        }
                                        ucFreeLump.MonitorWin = MonitorWin;
                                        ucFreeLump.MonitorPaletteWin = MonitorPaletteWin;
                                        ucFreeLump.DataContext = MainWindow.m_CommonData.OUTMonitorIO[ucFreeLump.IO_index];
                                        ucFreeLump.Name = "OUT" + ucFreeLump.IO_number;
                                        ucFreeLump.IO_Lump.IsEnabled = false;

                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(ucFreeLump, g.ColumnDefinitions.Count - 1);
                                        g.Children.Add(ucFreeLump);
                                    }
                                    else if (Common.g_Func_Free[IO_index].Btn[i].Tag_kind == 3)
                                    {
                                        ucFreeLump = new UC_MonitorLump();
                                        ucFreeLump.Type = IO_Type.Flag;
                                        ucFreeLump.IO_label = "FLG";
                                        ucFreeLump.IO_number = Common.g_Func_Free[IO_index].Btn[i].Tag_Num.ToString();
                                        ucFreeLump.IO_index = Common.g_Func_Free[IO_index].Btn[i].Tag_Num - 1;
                                        ucFreeLump.IO_Button.Content = "FLG" + (ucFreeLump.IO_index + 1);
                                        if (MainWindow.m_CommonData.signalFLAG[ucFreeLump.IO_index].strMemo.Length >= 1) {
                                            ucFreeLump.IO_Button.Content = ucFreeLump.IO_Button.Content + " (" + MainWindow.m_CommonData.signalFLAG[ucFreeLump.IO_index].strMemo + ")";
                                        }
                                        ucFreeLump.MonitorWin = MonitorWin;
                                        ucFreeLump.MonitorPaletteWin = MonitorPaletteWin;
                                        ucFreeLump.DataContext = MainWindow.m_CommonData.FLAGMonitorIO[ucFreeLump.IO_index];
                                        ucFreeLump.Name = "FLAG" + ucFreeLump.IO_number;
                                        ucFreeLump.IO_Lump.IsEnabled = false;

                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(ucFreeLump, g.ColumnDefinitions.Count - 1);
                                        g.Children.Add(ucFreeLump);
                                    }
                                    else if (Common.g_Func_Free[IO_index].Btn[i].Tag_kind == 4)
                                    {
                                        ucFreeLump = new UC_MonitorLump();
                                        // Ether, TP, RUN and INIT lamps all use IO_Type.Else, so
                                        // none of the press, click or timer branches act on them.
                                        ucFreeLump.Type = IO_Type.Else;
                                        ucFreeLump.IO_label = "Ether";
                                        ucFreeLump.IO_number = Common.g_Func_Free[IO_index].Btn[i].Tag_Num.ToString();
                                        ucFreeLump.IO_index = Common.g_Func_Free[IO_index].Btn[i].Tag_Num - 1;
                                        ucFreeLump.IO_Button.Content = "Ether" + (ucFreeLump.IO_index + 1);
                                        if (MainWindow.m_CommonData.signalETHER[ucFreeLump.IO_index].strMemo.Length >= 1) {
                                            ucFreeLump.IO_Button.Content = ucFreeLump.IO_Button.Content + " (" + MainWindow.m_CommonData.signalETHER[ucFreeLump.IO_index].strMemo + ")";
                                        }
                                        ucFreeLump.MonitorWin = MonitorWin;
                                        ucFreeLump.MonitorPaletteWin = MonitorPaletteWin;
                                        ucFreeLump.DataContext = MainWindow.m_CommonData.EtherMonitorIO[ucFreeLump.IO_index];
                                        ucFreeLump.Name = "Ether" + ucFreeLump.IO_number;
                                        ucFreeLump.IO_Lump.IsEnabled = false;

                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(ucFreeLump, g.ColumnDefinitions.Count - 1);
                                        g.Children.Add(ucFreeLump);
                                    }
                                    else if (Common.g_Func_Free[IO_index].Btn[i].Tag_kind == 5)
                                    {
                                        ucFreeLump = new UC_MonitorLump();
                                        ucFreeLump.Type = IO_Type.Else;
                                        ucFreeLump.IO_label = "TP";
                                        ucFreeLump.IO_number = Common.g_Func_Free[IO_index].Btn[i].Tag_Num.ToString();
                                        ucFreeLump.IO_index = Common.g_Func_Free[IO_index].Btn[i].Tag_Num - 1;
                                        ucFreeLump.IO_Button.Content = "TP" + (ucFreeLump.IO_index + 1);
                                        if (MainWindow.m_CommonData.signalTP[ucFreeLump.IO_index].strMemo.Length >= 1) {
                                            ucFreeLump.IO_Button.Content = ucFreeLump.IO_Button.Content + " (" + MainWindow.m_CommonData.signalTP[ucFreeLump.IO_index].strMemo + ")";
                                        }
                                        ucFreeLump.MonitorWin = MonitorWin;
                                        ucFreeLump.MonitorPaletteWin = MonitorPaletteWin;
                                        ucFreeLump.DataContext = MainWindow.m_CommonData.TPMonitorIO[ucFreeLump.IO_index];
                                        ucFreeLump.Name = "TP" + ucFreeLump.IO_number;
                                        ucFreeLump.IO_Lump.IsEnabled = false;

                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(ucFreeLump, g.ColumnDefinitions.Count - 1);
                                        g.Children.Add(ucFreeLump);

                                    }
                                    else if (Common.g_Func_Free[IO_index].Btn[i].Tag_kind == 11)
                                    {
                                        ucFreeLump = new UC_MonitorLump();
                                        ucFreeLump.Type = IO_Type.Else;
                                        ucFreeLump.IO_label = "RUN";
                                        // RUN and INIT are single signals, so they have no number,
                                        // a fixed index of 0, and a direct binding to RUNMonitorIO
                                        // or INITMonitorIO.
                                        ucFreeLump.IO_number = "";
                                        ucFreeLump.IO_index = 0;
                                        ucFreeLump.IO_Button.Content = "RUN";
                                        ucFreeLump.MonitorWin = MonitorWin;
                                        ucFreeLump.MonitorPaletteWin = MonitorPaletteWin;
                                        ucFreeLump.DataContext = MainWindow.m_CommonData.RUNMonitorIO;
                                        ucFreeLump.Name = "RUN";
                                        ucFreeLump.IO_Lump.IsEnabled = false;

                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(ucFreeLump, g.ColumnDefinitions.Count - 1);
                                        g.Children.Add(ucFreeLump);

                                    }
                                    else if (Common.g_Func_Free[IO_index].Btn[i].Tag_kind == 12)
                                    {
                                        ucFreeLump = new UC_MonitorLump();
                                        ucFreeLump.Type = IO_Type.Else;
                                        ucFreeLump.IO_label = "INIT";
                                        ucFreeLump.IO_number = "";
                                        ucFreeLump.IO_index = 0;
                                        ucFreeLump.IO_Button.Content = "INIT";
                                        ucFreeLump.MonitorWin = MonitorWin;
                                        ucFreeLump.MonitorPaletteWin = MonitorPaletteWin;
                                        ucFreeLump.DataContext = MainWindow.m_CommonData.INITMonitorIO;
                                        ucFreeLump.Name = "INIT";
                                        ucFreeLump.IO_Lump.IsEnabled = false;

                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(ucFreeLump, g.ColumnDefinitions.Count - 1);
                                        g.Children.Add(ucFreeLump);

                                    }
                                }
                                else if (Common.g_Func_Free[IO_index].Btn[i].Tag == 1)
                                {
                                    
                                    if (Common.g_Func_Free[IO_index].Btn[i].ONOFF == 1)
                                    {
                                        // The left margin is removed so the state sits close to
                                        // the lamp before it.
                                        uColumn.Margin = new Thickness(0, 0, 5, 0);
                                        uColumn.Content = "ON";
                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(uColumn, g.ColumnDefinitions.Count - 1);
                                        g.Children.Add(uColumn);
                                    }
                                    else if (Common.g_Func_Free[IO_index].Btn[i].ONOFF == 0) {
                                        uColumn.Margin = new Thickness(0, 0, 5, 0);
                                        uColumn.Content = "OFF";
                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(uColumn, g.ColumnDefinitions.Count - 1);
                                        g.Children.Add(uColumn);
                                    
                                    }
                                }
                                else if (Common.g_Func_Free[IO_index].Btn[i].Tag == 2) {
                                    if (Common.g_Func_Free[IO_index].Btn[i].ANDOR == 0) {
                                        uColumn.Content = "OR";
                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(uColumn, g.ColumnDefinitions.Count - 1);
                                        g.Children.Add(uColumn);
                                    }
                                    else if (Common.g_Func_Free[IO_index].Btn[i].ANDOR == 1)
                                    {
                                        uColumn.Content = "AND";
                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(uColumn, g.ColumnDefinitions.Count - 1);
                                        g.Children.Add(uColumn);
                                    }
                                }
                                else if(Common.g_Func_Free[IO_index].Btn[i].Tag == 3)
                                {
                                    asy.Free_Vertical_StackPanel.Children.Add(g);
                                    g = new Grid();
                                }
                                else if (Common.g_Func_Free[IO_index].Btn[i].Tag >= 10)
                                {
                                if (KAKKO_Pair[Common.g_Func_Free[IO_index].Btn[i].Tag - 10] == false)
                                {
                                    uColumn.Content = "(";
                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(uColumn, g.ColumnDefinitions.Count - 1);
                                        g.Children.Add(uColumn);
                                    KAKKO_Pair[Common.g_Func_Free[IO_index].Btn[i].Tag - 10] = true;
                                }
                                else
                                {
                                        uColumn.Content = ")";
                                        g.ColumnDefinitions.Add(new ColumnDefinition());
                                        Grid.SetColumn(uColumn, g.ColumnDefinitions.Count - 1);
                                        g.Children.Add(uColumn);
                                        KAKKO_Pair[Common.g_Func_Free[IO_index].Btn[i].Tag - 10] = false;
                                    }
                                }
                                // The last token commits the row still in progress. If that token
                                // was a Tag 3 break, an empty row is committed.
                                if (i == Common.g_Func_Free[IO_index].Btn.Count - 1)
                                {
                                    asy.Free_Vertical_StackPanel.Children.Add(g);
                                }
                            }


                        }


                        asy.Owner = MonitorWin;
                        // The column counts are evened out only after all rows are in the panel,
                        // so every row is compared against the final widest row.
                        NormalizeAllGridsColumns(asy.Free_Vertical_StackPanel);
                        asy.Show();

                    }
                    break;
                case IO_Type.Jikoku:
                    // The flag is set before the window opens. While it stays true, further
                    // presses for this index open nothing.
                    if (Common.JikokuOpen[IO_index] == false)
                    {
                        Common.JikokuOpen[IO_index] = true;
                        Common.g_Func_SelectItem[0] = 9;
                        UserControls.Main_Function g = null;
                        // Reuses the first child of the main function panel as the Main_Function,
                        // or creates a new one when that panel is empty.
                        if (Common.main.FunctionPanel.Children.Count != 0) {
                            g = (UserControls.Main_Function)Common.main.FunctionPanel.Children[0];
                        }
                        else {
                            g = new UserControls.Main_Function();
                        }
                        // g_Func_SelectItem[1] holds the one-based entry number. The DeepCopy
                        // below subtracts 1 to get back to IO_index.
                        Common.g_Func_SelectItem[1] = IO_index + 1;

                        WinFunc win = new WinFunc(Common.g_Func_SelectItem[0], Common.g_Func_SelectItem[1]);
                        // Disabling the OK button and the panel makes the function window a
                        // read-only view from the monitor.
                        win.btnOK.IsEnabled = false;
                        win.pnl.IsEnabled = false;
                        win.Owner = Window.GetWindow(this);
                        UserControls.Func_Clock_Pro asc = new UserControls.Func_Clock_Pro();
                        asc.mainFunc = g;
                        win.pnl.Children.Add(asc);
                        CopyHelper.DeepCopy(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1]);
                        win.Show();
                    }
                    break;
            }
        }



        /// <summary>
        /// MessageBoxExを呼び出し、OKかCancelの結果を返す関数
        /// </summary>
        public bool MessageBox_Ex_Window(int OKCancel, int Err, string str) {
            bool Ret = false;

            //エラーメッセージのペイン生成＆表示
            MessageBoxEX.Message_class messageClass = new MessageBoxEX.Message_class();
            messageClass.OKCancel_Type = OKCancel;
            messageClass.Err_Type = Err;
            messageClass.Message = str;
            MessageBoxEX myWindow = new MessageBoxEX(messageClass);
            // Sharing this control's Resources lets the dialog resolve the same resource keys as
            // this control.
            myWindow.Resources = this.Resources;
            myWindow.Owner = Window.GetWindow(this);
            // ShowDialog blocks until the dialog closes, so takeout is read only after the user
            // has chosen a button.
            myWindow.ShowDialog(); //表示＆ユーザー入力待ち

            //ユーザーが選んだボタンに応じて、Ret設定
            if (myWindow.takeout != true)
            {
                Ret = false;
            }
            else
            {
                Ret = true;
            }

            return Ret;
        }


    }

}
