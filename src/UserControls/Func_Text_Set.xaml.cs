/*
 * Edits the barcode signal settings in Common.g_Func_Barcode. The constructor builds one row per
 * Write entry: a name label, a clickable signal label, an ON/OFF label, three write-source radio
 * buttons, a serial-port combo box and an error indicator. Disp writes the signal text into these
 * labels and sets each row's DataContext, which the radio and combo bindings depend on. Clicking a
 * signal label opens WinSigSelect_Func, seeded from the matching entry, and copies the result back
 * only when an item is returned. Radio and combo edits reach the data through their bindings, so
 * Row_Changed only records undo history. Reset replaces the global, clears the errors and redraws.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using WelvaVia.Forms;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Text_Set.xaml の相互作用ロジック
    /// バーコードテキスト・デバイスメモリ対象の設定（Main_Function のバーコード Tag 1）。
    /// g_Func_Barcode.Write[i]（バーコード登録 i+1 の信号）と、
    /// ClearData_BarcodeText（バーコードテキストクリア信号）、ClearData_WriteValue（バーコード登録クリア信号）を
    /// 信号選択ウィンドウで設定する。Text_Set_Reset / Text_Set_Write_Err_Clear と同じ範囲。
    /// Write[i] の書込み元 (KindScan) とシリアル番号 (SerialNum) は行の DataContext (Write[i]) にバインドする。
    /// </summary>
    public partial class Func_Text_Set : UserControl
    {
        private Main_Function _mainFunc = null;
        public Main_Function mainFunc { get { return _mainFunc; } set { _mainFunc = value; } }

        // 行ごとの信号・ON/OFF ラベル（Write の添字順）
        private List<Label> lbl_Write = new List<Label>();
        private List<Label> lbl_Write_ONOFF = new List<Label>();

        public Func_Text_Set()
        {
            InitializeComponent();

            // 書込み元の選択肢 (KindScan 1 自由テキスト, 2 シリアルマスター, 3 シリアル受信データ の順)
            string[] kinds = { "自由テキスト", "シリアルマスター", "受信データ" };
            // The number of rows is fixed here. Disp later loops over lbl_Write.Count and uses the
            // same index i into Write.
            for (int i = 0; i < Common.g_Func_Barcode.Write.Count; i++)
            {
                StackPanel row = new StackPanel() { Orientation = Orientation.Horizontal };
                Label no = new Label() { MinWidth = 110 };
                no.Content = Common.main.FindResource("バーコード登録").ToString() + (i + 1).ToString();
                // Tag holds the Write index read by lbl_Signal_MouseDown, which treats -1 and -2
                // as the two clear signals, so row tags start at 0.
                Label sig = new Label() { MinWidth = 160, Cursor = Cursors.Hand, Tag = i };
                sig.MouseDown += lbl_Signal_MouseDown;
                sig.MouseEnter += Label_MouseEnter;
                sig.MouseLeave += Label_MouseLeave;
                Label onoff = new Label() { MinWidth = 40 };
                Func_Err_Message err = new Func_Err_Message();
                // A row whose index is beyond the error list gets an indicator with no
                // DataContext.
                if (i < Common.g_Err_Func.g_Err_Func_Barcode_Write.Err.Count)
                {
                    err.DataContext = Common.g_Err_Func.g_Err_Func_Barcode_Write.Err[i];
                }
                row.Children.Add(no);
                row.Children.Add(sig);
                row.Children.Add(onoff);
                for (int k = 1; k <= kinds.Length; k++)
                {
                    RadioButton rdo = new RadioButton() { Content = Common.main.FindResource(kinds[k - 1]).ToString(), VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4, 0, 4, 0) };
                    // Radio k binds KindScan through the IntEquals resource with parameter k,
                    // following the 1-based order of kinds above. The path resolves against the
                    // row DataContext set in Disp.
                    rdo.SetBinding(RadioButton.IsCheckedProperty, new Binding("KindScan") { Converter = (IValueConverter)FindResource("IntEquals"), ConverterParameter = k });
                    // Click fires only on user interaction, so a check state changed by the
                    // binding does not call Row_Changed.
                    rdo.Click += Row_Changed;
                    row.Children.Add(rdo);
                }
                // SerialNum は g_Func_Serial の添字 (0 = SER1)
                ComboBox ser = new ComboBox() { MinWidth = 70, VerticalAlignment = VerticalAlignment.Center };
                for (int n = 0; n < Common.g_Func_Serial.Count; n++)
                {
                    ser.Items.Add("SER" + (n + 1).ToString());
                }
                // SelectedIndex is bound directly, so a SerialNum of 0 selects "SER1" and 2
                // selects "SER3".
                ser.SetBinding(ComboBox.SelectedIndexProperty, "SerialNum");
                // SelectionChanged can also fire while the binding sets the first selection.
                // Row_Changed filters that case out with IsLoaded.
                ser.SelectionChanged += Row_Changed;
                row.Children.Add(ser);
                row.Children.Add(err);
                pnl_Write.Children.Add(row);
                lbl_Write.Add(sig);
                lbl_Write_ONOFF.Add(onoff);
            }
            // 差異チェック (MainWindow.CompareHighlight.cs) と同じ番号：3=テキストクリア, 4=登録クリア
            err_TextClear.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[3];
            err_WriteClear.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[4];

            // Row bindings start to work only from here, because Disp is what assigns each row its
            // DataContext.
            Disp();
        }

        /// <summary>
        /// 保存値を表示（信号未選択は Tag_Kind 0）
        /// </summary>
        private void Disp()
        {
            for (int i = 0; i < lbl_Write.Count; i++)
            {
                DispOne(Common.g_Func_Barcode.Write[i], lbl_Write[i], lbl_Write_ONOFF[i]);
                ((StackPanel)pnl_Write.Children[i]).DataContext = Common.g_Func_Barcode.Write[i];
            }
            DispOne(Common.g_Func_Barcode.ClearData_BarcodeText, lbl_TextClear, lbl_TextClear_ONOFF);
            DispOne(Common.g_Func_Barcode.ClearData_WriteValue, lbl_WriteClear, lbl_WriteClear_ONOFF);
        }

        /// <summary>
        /// Shows the SignalSelect resource and blanks ON/OFF when no signal is chosen. Otherwise it
        /// shows the signal, followed by its memo in brackets: Signal "A1" with MEMO "pump" gives
        /// "A1 (pump)".
        /// </summary>
        private void DispOne(Common.G_Func_Barcode_ClearData data, Label sig, Label onoff)
        {
            if (data.Tag_Kind == 0 || string.IsNullOrEmpty(data.Signal))
            {
                sig.Content = Common.main.FindResource("SignalSelect").ToString();
                onoff.Content = "";
                return;
            }
            sig.Content = data.Signal;
            if (!string.IsNullOrEmpty(data.MEMO))
            {
                sig.Content = data.Signal + " (" + data.MEMO + ")";
            }
            onoff.Content = data.ONOFF;
        }

        /// <summary>
        /// 信号ラベルをクリック：信号選択。Tag 0 以上 = Write[Tag], -1 = テキストクリア, -2 = 登録クリア
        /// </summary>
        private void lbl_Signal_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Convert.ToInt32 accepts the boxed int Tag given to the generated rows.
            int nTag = System.Convert.ToInt32(((Label)sender).Tag);
            Common.G_Func_Barcode_ClearData data;
            if (nTag == -1)
            {
                data = Common.g_Func_Barcode.ClearData_BarcodeText;
            }
            else if (nTag == -2)
            {
                data = Common.g_Func_Barcode.ClearData_WriteValue;
            }
            else
            {
                // Write entries share the ClearData type, so a single code path edits all three
                // targets in place through the reference.
                data = Common.g_Func_Barcode.Write[nTag];
            }

            WinSigSelect_Func win = new WinSigSelect_Func(new WinSigSelect_Func.sigsele_lst_class()
            {
                signalitem = null,
                WinSigSele_text = data.Signal,
                Tag_Kind = data.Tag_Kind,
                Tag_Num = data.Tag_Num,
                ONOFF_Num = data.ONOFF_Num,
                ONOFF = data.ONOFF
            });
            win.Owner = Window.GetWindow(this);
            win.ShowDialog();

            // 選択された時だけ反映
            if (win.signal.signalitem != null)
            {
                // The seed passes signalitem = null. If the dialog leaves it null, the data, the
                // display and the undo history are all left unchanged.
                data.item_class = win.signal;
                data.Signal = win.signal.WinSigSele_text;
                data.MEMO = win.signal.MEMO;
                data.Tag_Kind = win.signal.Tag_Kind;
                data.Tag_Num = win.signal.Tag_Num;
                data.ONOFF_Num = win.signal.ONOFF_Num;
                data.ONOFF = win.signal.ONOFF;
                Disp();
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// 書込み元・シリアル番号の変更（バインドで Write[i] に書かれた後）。表示中の時だけ記録する
        /// </summary>
        private void Row_Changed(object sender, RoutedEventArgs e)
        {
            // Changes that arrive before the element is loaded, such as initial binding updates,
            // are not recorded.
            if (((FrameworkElement)sender).IsLoaded)
            {
                MainWindow.undo_redo_setting();
            }
        }

        private void Label_MouseEnter(object sender, MouseEventArgs e)
        {
            Main_Function.Label_Enter((Label)sender);
        }

        private void Label_MouseLeave(object sender, MouseEventArgs e)
        {
            Main_Function.Label_Leave((Label)sender);
        }

        private void Image_MouseDown_Reset(object sender, MouseButtonEventArgs e)
        {
            if (mainFunc.mainwindow.MessageBox_Ex_Window(1, 1,
                this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()) == false) return;
            // The Disp that follows redraws the labels and points every row at the new Write
            // entries.
            Common.g_Func_Barcode = Common.main.Text_Set_Reset(Common.g_Func_Barcode);
            Common.main.Text_Set_Write_Err_Clear();
            Disp();
            // The host view and tree are refreshed only when the host's change panel holds a
            // control.
            if (mainFunc.pnl_UserControl_Chenge.Children.Count != 0)
            {
                mainFunc.Disp_Chenge();
                mainFunc.Disp_Tree_Chenge();
            }
            MainWindow.undo_redo_setting();
        }
    }
}
