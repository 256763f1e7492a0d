/*
 * A modal number-entry dialog: the user either types a number or picks a numbered variable from
 * one of two lists, and the choice is returned through selItem. The constructor takes the incoming
 * value and a type code, sets the allowed range and the decimal-point and sign buttons, fills both
 * combo boxes and preselects a radio button from the item's Type. Key, text-input and on-screen
 * button handlers edit txtCalculator, while TextChanged checks range and decimals and turns OK on
 * or off. OK builds a new ValueData_DirectOrHensu into selItem and sets _OK; Cancel or any other
 * close leaves selItem null. _Minus is shared by the sign keys, the ± button, MinusSet and OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Data;

namespace WelvaVia
{
    /// <summary>
    /// CalculatorWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class CalculatorWindow : Window
    {
        /// <summary>
        /// Members take the implicit values 0 to 8 in declaration order, and the constructor's int
        /// code is compared against them, so inserting or reordering members changes which caller
        /// codes map to which rules.
        /// </summary>
        public enum NumberType
        {
            Timer = 0,
            Counter,
            Barcode,
            Sirial,
            Status_Time,
            Status_Count,
            OffTime,
            Shuki,
            Serial_Simulation
        };

        /// <summary>
        /// Type code from the constructor; every handler reads it to choose the range, the decimal
        /// rules and the variable kind.
        /// </summary>
        private int _nTypeNumber;

        //合計値の正負
        private bool _Minus = false;

        /// <summary>
        /// GWL_STYLE selects the window style word and WS_SYSMENU is the style bit for the
        /// title-bar system menu, which OnSourceInitialized clears.
        /// </summary>
        const int GWL_STYLE = -16;
        const int WS_SYSMENU = 0x80000;
        /// <summary>
        /// Set only by BtnOK_Click; Window_Closing reads it to decide whether selItem survives the
        /// close.
        /// </summary>
        private bool _OK = false;
        private object _selItem;
        /// <summary>
        /// Before OK this holds the raw item.Value, after OK a new ValueData_DirectOrHensu, and
        /// after Cancel or any close without OK it is null, so callers must check for null and for
        /// the type.
        /// </summary>
        public object selItem
        {
            get
            {
                return (_selItem);
            }
            set
            {
                _selItem = value;
            }
        }
        /// <summary>
        /// Bounds for the typed number, set by the constructor's switch; for a code outside the
        /// enum both stay 0, so only 0 passes the range check.
        /// </summary>
        private double _MinValue;
        private double _MaxValue;

        //ウィンドウが表示前にフレームを非表示に
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The native handle exists only once the source is initialized, so the style is
            // changed here, before the window is first shown.
            base.OnSourceInitialized(e);
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            var value = GetWindowLong(hwnd, GWL_STYLE);
            // Clears only the system-menu bit and keeps all the others, e.g. 0x16CF0000 & ~0x80000
            // gives 0x16C70000.
            value = value & ~WS_SYSMENU;
            SetWindowLong(hwnd, GWL_STYLE, value);
        }

        /// <summary>
        /// The 32-bit GetWindowLong/SetWindowLong pair reads and writes the style as an int.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CalculatorWindow(ValueData_DirectOrHensu item, int nNumberType)
        {
            InitializeComponent();
            // The dialog takes the main window's resources; this must come before the FindResource
            // calls below that build the combo labels.
            this.Resources = Common.main.Resources;

            if (this.DataContext == null)
                this.DataContext = MainWindow.m_CommonData;


            _nTypeNumber = nNumberType;
            this.Owner = Common.main;

            // Disabled by default; only the two serial types enable it further down.
            btnPM.IsEnabled = false;

            //種類ごとの入力可能な最小値・最大値を設定
            switch (_nTypeNumber)
            {
                case (int)NumberType.Timer:
                    _MinValue = Common.D_MIN_TIMER;
                    _MaxValue = Common.D_MAX_TIMER;
                    break;
                case (int)NumberType.Counter:
                    _MinValue = Common.D_MIN_COUNTER;
                    _MaxValue = Common.D_MAX_COUNTER;
                    break;
                case (int)NumberType.Status_Count:
                    _MinValue = Common.D_MIN_COUNT;
                    _MaxValue = Common.D_MAX_COUNT;
                    break;
                case (int)NumberType.Status_Time:
                    _MinValue = Common.D_MIN_WAITTIME;
                    _MaxValue = Common.D_MAX_WAITTIME;
                    break;
                case (int)NumberType.Sirial:
                    _MinValue = Common.D_MIN_SERIAL;
                    _MaxValue = Common.D_MAX_SERIAL;
                    break;
                case (int)NumberType.Barcode:
                    _MinValue = Common.D_MIN_BARCODE;
                    _MaxValue = Common.D_MAX_BARCODE;
                    break;
                case (int)NumberType.OffTime:
                    _MinValue = Common.D_MIN_OFFTIME;
                    _MaxValue = Common.D_MAX_OFFTIME;
                    break;

                case (int)NumberType.Shuki:
                    _MinValue = Common.D_MIN_SHUKITIME;
                    _MaxValue = Common.D_MAX_SHUKITIME;

                    // For Shuki and Serial_Simulation both variable radio buttons are disabled,
                    // leaving only direct entry.
                    rdoHensu.IsEnabled = false;
                    rdoHensu_Ether.IsEnabled = false;
                    break;

                case (int)NumberType.Serial_Simulation:
                    _MinValue = Common.D_MIN_SERIAL;
                    _MaxValue = Common.D_MAX_SERIAL;

                    rdoHensu.IsEnabled = false;
                    rdoHensu_Ether.IsEnabled = false;
                    break;
            }

            // Counter, Barcode and Status_Count are the integer kinds: they get no decimal-point
            // button, integer variable labels, and integer variable types on OK.
            if ((_nTypeNumber == (int)NumberType.Counter) ||
                (_nTypeNumber == (int)NumberType.Barcode) ||
                (_nTypeNumber == (int)NumberType.Status_Count))
            {
                btnPeriod.IsEnabled = false;
            }

            _selItem = item.Value;
            txtCalculator.Text = item.Value.ToString();

            //タイマ用変数(整数)
            if ((_nTypeNumber == (int)NumberType.Counter) ||
                    (_nTypeNumber == (int)NumberType.Barcode) ||
                    (_nTypeNumber == (int)NumberType.Status_Count))
            {
                for (int i = 0; i < CommonData.TP_HENSU_NUM; i++)
                {
                    // Each label is the resource text plus a two-digit number, e.g. i = 0 gives
                    // "01" and i = 9 gives "10".
                    cmbTP.Items.Add(this.FindResource("TP整数").ToString() + (i + 1).ToString("D2"));
                }
            }
            else //タイマ用変数(小数)
            {
                for (int i = 0; i < CommonData.TP_HENSU_NUM; i++)
                {
                    cmbTP.Items.Add(this.FindResource("TP小数").ToString() + (i + 1).ToString("D2"));
                }
            }

            //エーテル通信用変数(整数)
            if ((_nTypeNumber == (int)NumberType.Counter) ||
                    (_nTypeNumber == (int)NumberType.Barcode) ||
                    (_nTypeNumber == (int)NumberType.Status_Count))
            {
                for (int i = 0; i < CommonData.ETHER_HENSU_NUM; i++)
                {
                    cmbEther.Items.Add(this.FindResource("Ether整数").ToString() + (i + 1).ToString("D2"));
                }
            }
            else//エーテル通信用変数(小数)
            {
                for (int i = 0; i < CommonData.ETHER_HENSU_NUM; i++)
                {
                    cmbEther.Items.Add(this.FindResource("Ether小数").ToString() + (i + 1).ToString("D2"));
                }
            }


            //連番の時は+,-の表示をする
            if ((_nTypeNumber == (int)NumberType.Sirial) || (_nTypeNumber == (int)NumberType.Serial_Simulation))
            {
                btnPM.IsEnabled = true;

                if (item.Plus == 2)
                {
                    _Minus = true;
                    txtCalculator.Text = "-";
                }
                txtCalculator.Text = item.Value.ToString("F" + item.Digit.ToString());
            }

            int id_num = 0;
            // Id is parsed through its string form; if parsing fails id_num stays 0 and the first
            // list entry is used.
            int.TryParse(item.Id.ToString(), out id_num);

            // Both lists start on their first entry; only the list matching Type moves to Id.
            // Types 1 and 2 select the first list, 3 and 4 the second, and any other Type selects
            // direct value entry.
            cmbTP.SelectedIndex = 0;
            cmbEther.SelectedIndex = 0;
            if ((item.Type == 1) || (item.Type == 2))
            {
                rdoHensu.IsChecked = true;
                cmbTP.SelectedIndex = id_num;
            }
            else
                if (item.Type == 3 || item.Type == 4)
                {
                    rdoHensu_Ether.IsChecked = true;
                    cmbEther.SelectedIndex = id_num;
                }
                else
                {
                    rdoValue.IsChecked = true;
                }
            // Puts the caret after the last character before focusing the box.
            txtCalculator.Select(txtCalculator.Text.Length, 0);
            txtCalculator.Focus();

        }

        /// <summary>
        /// Builds a new result instead of changing the incoming item, so the caller's object is
        /// left as it was.
        /// </summary>
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {

            ValueData_DirectOrHensu valueData = new ValueData_DirectOrHensu();

            if (rdoValue.IsChecked == true)
            {
                valueData.Type = 0;
                valueData.Id = 0;
                // double.Parse uses the current culture; with this radio checked, OK is enabled
                // only after TextChanged has parsed the text successfully.
                valueData.Value = double.Parse(txtCalculator.Text);

                int nDot = txtCalculator.Text.IndexOf(MainWindow.m_CommonData.D_DP);
                if (nDot != -1)
                {
                    // Digit counts the characters after the separator, e.g. "12.50" has the
                    // separator at index 2, so 5 - 2 - 1 = 2.
                    int nDigit = txtCalculator.Text.Length - nDot - 1;
                    valueData.Digit = nDigit;
                }
                else
                {
                    valueData.Digit = 0;
                }
            }
            else
                if (rdoHensu.IsChecked == true)
                {
                    if (((_nTypeNumber == (int)NumberType.Counter) ||
                            (_nTypeNumber == (int)NumberType.Barcode) ||
                            (_nTypeNumber == (int)NumberType.Status_Count)))
                    {
                        // Integer kinds store the integer variable type and the other kinds the
                        // decimal one; Id is the list index and Value is set to 1 for either list.
                        valueData.Type = (int)DefaultVariableWindow.ValueType.Hensu01;
                        valueData.Value = System.Math.Floor(valueData.Value);
                    }
                    else
                    {
                        valueData.Type = (int)DefaultVariableWindow.ValueType.TPHensu01;
                    }

                    valueData.Id = cmbTP.SelectedIndex;
                    valueData.Value = 1;
                }
                else
                    if (rdoHensu_Ether.IsChecked == true)
                    {
                        if (((_nTypeNumber == (int)NumberType.Counter) ||
                                (_nTypeNumber == (int)NumberType.Barcode) ||
                                (_nTypeNumber == (int)NumberType.Status_Count)))
                        {
                            valueData.Type = (int)DefaultVariableWindow.ValueType.EtherHensu01;
                            valueData.Value = System.Math.Floor(valueData.Value);
                        }
                        else
                        {
                            valueData.Type = (int)DefaultVariableWindow.ValueType.EtherTPHensu01;
                        }

                        valueData.Id = cmbEther.SelectedIndex;
                        valueData.Value = 1;
                    }

            // The sign flag is written for every branch, including variable choices.
            if (_Minus == true)
            {
                valueData.Plus = 2;
            }
            else
            {
                valueData.Plus = 1;
            }

            _selItem = valueData;
            // _OK must be set before Close so that Window_Closing keeps the result instead of
            // nulling it.
            _OK = true;
            this.Close();

        }

        private void txtCalculator_KeyDown(object sender, KeyEventArgs e)
        {
            //Enterキーでデータを確定
            if (e.Key == Key.Return)
            {
                // Enter confirms only while OK is enabled, so text that fails validation cannot be
                // confirmed from the keyboard.
                if (btnOK.IsEnabled == true)
                {
                    BtnOK_Click(null, null);
                }
            }
            else
                //小数点はすでに入力されているときは押させない
                if ((e.Key == Key.Decimal) || (e.Key == Key.OemPeriod) || (e.Key == Key.OemComma))
                {
                    // A second separator is refused, and integer kinds refuse any separator.
                    if (txtCalculator.Text.Contains(MainWindow.m_CommonData.D_DP) || _nTypeNumber == (int)NumberType.Counter || _nTypeNumber == (int)NumberType.Barcode || _nTypeNumber == (int)NumberType.Status_Count)
                    {
                        e.Handled = true;
                    }
                }
                else
                    if ((e.Key == Key.OemMinus) || (e.Key == Key.Subtract))
                    {
                        // For Sirial the minus and plus keys only set the sign flag and apply it
                        // through MinusSet; the '-' and '+' characters themselves are refused by
                        // PreviewTextInput because they are neither digits nor D_DP.
                        if (_nTypeNumber == (int)NumberType.Sirial)
                        {
                            _Minus = true;
                            MinusSet();
                        }
                    }
                    else
                        if ((e.Key == Key.OemPlus) || (e.Key == Key.Add))
                        {
                            if (_nTypeNumber == (int)NumberType.Sirial)
                            {
                                _Minus = false;
                                MinusSet();
                            }
                        }

            //小数点以下の入力桁数を制限する
            if ((_nTypeNumber == (int)NumberType.Timer) || (_nTypeNumber == (int)NumberType.OffTime) ||
                (_nTypeNumber == (int)NumberType.Status_Time) || (_nTypeNumber == (int)NumberType.Sirial))
            {
                // nDigit counts the separator plus the characters after it. Timer kinds block when
                // it exceeds 1 (one decimal), Sirial when it exceeds 5 (five decimals), e.g. "1.5"
                // gives 3 - 1 = 2 > 1, so with the caret after the separator and nothing selected
                // the key is swallowed.
                int nDot = txtCalculator.Text.IndexOf(MainWindow.m_CommonData.D_DP);

                if (nDot != -1)
                {
                    int nDigit = txtCalculator.Text.Length - nDot;
                    if ((_nTypeNumber == (int)NumberType.Timer) || (_nTypeNumber == (int)NumberType.OffTime) || (_nTypeNumber == (int)NumberType.Status_Time))
                    {
                        if (nDigit > 1)
                        {
                            if (txtCalculator.SelectionStart > nDot)
                            {
                                if (txtCalculator.SelectedText.Length == 0)
                                {
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                    if (_nTypeNumber == (int)NumberType.Sirial)
                    {
                        if (nDigit > 5)
                        {
                            if (txtCalculator.SelectionStart > nDot)
                            {
                                if (txtCalculator.SelectedText.Length == 0)
                                {
                                    e.Handled = true;
                                }
                            }
                        }
                    }
                }
            }

        }

        private void btnBackSpace_Click(object sender, RoutedEventArgs e)
        {
            // Removes the one character before the caret and moves the caret back one; with the
            // caret at 0 nothing happens, and a selection is not deleted as a whole.
            int nPos = txtCalculator.SelectionStart;
                if (nPos > 0)
            {
                txtCalculator.Text = txtCalculator.Text.Remove(txtCalculator.SelectionStart - 1, 1);
                txtCalculator.Focus();
                txtCalculator.Select(nPos - 1, 0);
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            txtCalculator.Clear();
            txtCalculator.Focus();
        }

        private void btnNumber_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //小数点2つは入力できないようにする
                if (((((Button)sender).Tag.ToString() == MainWindow.m_CommonData.D_DP)) && txtCalculator.Text.Contains(MainWindow.m_CommonData.D_DP))
                {
                    return;
                }
                // When everything is selected, and also when the text is empty (0 == 0), the
                // button text replaces the whole content and the caret goes after it.
                if (txtCalculator.SelectedText.Length == txtCalculator.Text.Length)
                {
                    txtCalculator.Text = ((Button)sender).Tag.ToString();
                    txtCalculator.Focus();
                    txtCalculator.Select(1, 0);
                }
                else
                {
                    // Uses the same decimal limit as the KeyDown handler, so on-screen digits
                    // cannot get past it either.
                    int nDot = txtCalculator.Text.IndexOf(MainWindow.m_CommonData.D_DP);
                    int nPos;
                    if (nDot != -1)
                    {
                        int nDigit = txtCalculator.Text.Length - nDot;
                        if ((_nTypeNumber == (int)NumberType.Timer) || (_nTypeNumber == (int)NumberType.OffTime) ||
                            (_nTypeNumber == (int)NumberType.Status_Time) || (_nTypeNumber == (int)NumberType.Sirial))
                        {
                            if ((_nTypeNumber == (int)NumberType.Timer) || (_nTypeNumber == (int)NumberType.OffTime) || (_nTypeNumber == (int)NumberType.Status_Time))
                            {
                                if (nDigit > 1)
                                {
                                    if (txtCalculator.SelectionStart > nDot)
                                    {
                                        if (txtCalculator.SelectedText.Length == 0)
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                            if (_nTypeNumber == (int)NumberType.Sirial)
                            {
                                if (nDigit > 5)
                                {
                                    if (txtCalculator.SelectionStart > nDot)
                                    {
                                        if (txtCalculator.SelectedText.Length == 0)
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    nPos = txtCalculator.SelectionStart;

                    txtCalculator.Text = txtCalculator.Text.Insert(txtCalculator.SelectionStart, ((Button)sender).Tag.ToString());
                    txtCalculator.Focus();
                    txtCalculator.Select(nPos + 1, 0);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs after the early returns and after exceptions too, so the box always ends up
                // focused with no selection at the current caret.
                int nPos = txtCalculator.SelectionStart;
                txtCalculator.Focus();
                txtCalculator.Select(nPos, 0);
            }
        }

        private void txtCalculator_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            bool bHandled = false;

            var reg = new Regex("[0-9]");
            // IsMatch finds a digit anywhere in e.Text, so input passes if it contains at least
            // one digit.
            bHandled = !reg.IsMatch(e.Text);

            //プログラムによる小数点は入力可能にする
            if (bHandled && (e.Text == MainWindow.m_CommonData.D_DP))
            {
                bHandled = false;
            }

            e.Handled = bHandled;

        }

        private void txtCalculator_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Paste)
            {
                // Paste is blocked, so text can only arrive through keys and buttons, which are
                // filtered.
                e.Handled = true;
            }
        }

        private void txtCalculator_GotFocus(object sender, RoutedEventArgs e)
        {
            //フォーカスが取られた時、テキストを全選択する
            txtCalculator.SelectAll();

        }

        private void txtCalculator_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

        }

        private void txtCalculator_TextChanged(object sender, TextChangedEventArgs e)
        {
            double num = 0;
            // OK is disabled and the box turns pink when the text does not parse (e.g. empty or
            // just "-"), lies outside _MinValue.._MaxValue, or has more than five decimals by
            // GetDecimalDigits; rdoValue_Checked also calls this with null arguments to re-run the
            // check.
            if (double.TryParse(txtCalculator.Text, out num))
            {
                if ((num < _MinValue) || (num > _MaxValue))
                {
                    txtCalculator.Background = Brushes.Pink;
                    btnOK.IsEnabled = false;
                }
                else
                    if (GetDecimalDigits(num))
                    {
                        txtCalculator.Background = Brushes.Pink;
                        btnOK.IsEnabled = false;
                    }
                    else
                    {
                        txtCalculator.Background = Brushes.White;
                        btnOK.IsEnabled = true;
                    }
            }
            else
            {
                txtCalculator.Background = Brushes.Pink;
                btnOK.IsEnabled = false;
            }
        }

        /// <summary>
        /// Returns true when the number's default string has more than five characters after '.',
        /// e.g. 1.234567 gives "1.234567", pos 1, 8 - 1 - 1 = 6 &gt; 5.
        /// </summary>
        private bool GetDecimalDigits(double value)
        {
            string FFF = value.ToString();
            int pos = FFF.IndexOf('.');
            if (pos >= 0)
            {
                if ((FFF.Length - pos - 1) > 5)
                {
                    return true;
                }
            }
            return false;
        }

        private void txtCalculator_KeyDown_1(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Border-based counterpart of the button handler: same separator and replace-all rules,
        /// but with no decimal-place limit and no try/finally.
        /// </summary>
        private void btnNumber_Click(object sender, MouseButtonEventArgs e)
        {

            if (((((Border)sender).Tag.ToString() == MainWindow.m_CommonData.D_DP)) && txtCalculator.Text.Contains(MainWindow.m_CommonData.D_DP))
            {
                return;
            }
            if (txtCalculator.SelectedText.Length == txtCalculator.Text.Length)
            {
                txtCalculator.Text = ((Border)sender).Tag.ToString();
                txtCalculator.Focus();
                txtCalculator.Select(1, 0);
            }
            else
            {
                int nPos = txtCalculator.SelectionStart;
                txtCalculator.Text = txtCalculator.Text.Insert(txtCalculator.SelectionStart, ((Border)sender).Tag.ToString());
                txtCalculator.Focus();
                txtCalculator.Select(nPos + 1, 0);
            }
        }

        private void cmbTP_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Window_Closing would also clear this because _OK is false; clearing here makes
            // Cancel explicit.
            _selItem = null;
            this.Close();
        }

        private void txtCalculator_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            txtCalculator.Focus();
        }

        private void btnMinus_Checked(object sender, RoutedEventArgs e)
        {
            txtCalculator.Focus();
            txtCalculator.Select(txtCalculator.SelectionStart, 0);
        }

        private void btnPlusMinus(object sender, RoutedEventArgs e)
        {
            // The sign is not toggled while the text is exactly "0".
            if (txtCalculator.Text != "0")
            {
                _Minus = !_Minus;
                MinusSet();
            }
        }

        /// <summary>
        /// Adds or removes a leading '-' and shifts the caret to stay on the same digit, e.g. "12"
        /// with the caret at 1 becomes "-12" with the caret at 2. When everything is selected the
        /// caret goes to the end.
        /// </summary>
        private void MinusSet()
        {
            int pos = txtCalculator.SelectionStart;
            if (txtCalculator.SelectionLength == txtCalculator.Text.Length)
            {
                pos = txtCalculator.Text.Length;
            }
            if (_Minus)
            {
                double num = 0;
                double.TryParse(txtCalculator.Text, out num);
                // A minus is added only when the text parses to a non-zero number, so "" or "0.0"
                // stay unsigned even though _Minus is true.
                if (num != 0)
                {
                    if (txtCalculator.Text.Substring(0, 1) != "-")
                    {
                        pos++;
                        txtCalculator.Text = "-" + txtCalculator.Text;
                    }
                }
            }
            else
            {
                if (txtCalculator.Text.Length > 0)
                {
                    if (txtCalculator.Text.Substring(0, 1) == "-")
                    {
                        pos--;
                        txtCalculator.Text = txtCalculator.Text.Remove(0, 1);
                    }
                }
            }
            txtCalculator.Focus();
            // Clamps the caret to 0..Length, since pos-- can reach -1 when the caret was at the
            // start.
            if (pos < 0)
            {
                pos = 0;
            }
            else
                if (pos > txtCalculator.Text.Length)
            {
                pos = txtCalculator.Text.Length;
            }
            txtCalculator.Select(pos, 0);
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Covers every close path; only a close reached through OK, with _OK set, keeps the
            // result.
            if (!_OK)
            {
                _selItem = null;
            }

        }

        private void rdoHensu_Checked(object sender, RoutedEventArgs e)
        {
            // A variable choice needs no typed number, so OK is enabled whatever the text holds.
            btnOK.IsEnabled = true;
        }

        private void rdoValue_Checked(object sender, RoutedEventArgs e)
        {
            // Switching back to direct entry re-runs validation so that OK matches the current
            // text.
            txtCalculator_TextChanged(null, null);
        }

        private void rdoHensu_Ether_Checked(object sender, RoutedEventArgs e)
        {
            // Same as rdoHensu_Checked: picking a variable from this list enables OK without any
            // text check.
            btnOK.IsEnabled = true;
        }

        private void cmbEther_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
