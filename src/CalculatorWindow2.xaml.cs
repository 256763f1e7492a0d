using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WelvaVia
{
    /// <summary>
    /// CalculatorWindow2.xaml の相互作用ロジック
    /// 数値だけを入力する電卓（変数選択なし）。
    /// 呼び出し側は ShowDialog 後に selItem.ToString() を読み、Ex_France.TryParseFloat / Convert.ToInt32 で
    /// 数値に戻す。OK では入力値、キャンセル/閉じるでは開いた時の値を文字列で返す（null にはしない）。
    /// </summary>
    public partial class CalculatorWindow2 : Window
    {
        /// <summary>
        /// Win32 index of the window style word and the bit that gives the caption its system menu
        /// and close box; both are used only in OnSourceInitialized.
        /// </summary>
        const int GWL_STYLE = -16;
        const int WS_SYSMENU = 0x80000;

        /// <summary>
        /// The 32-bit GetWindowLong is enough here because the style word is 32 bits wide in both
        /// 32- and 64-bit processes.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        // 小数入力時の小数点以下の桁数。呼び出し側の値はすべて 0.1 単位（表示 "F1"）なので 1 桁。
        private const int DECIMAL_DIGITS = 1;

        /// <summary>
        /// Holds the returned text. It is set to the formatted opening value in the constructor and
        /// reset to it on any close without OK, so a caller never reads null.
        /// </summary>
        private object _selItem;
        /// <summary>
        /// 結果の文字列（string）。
        /// </summary>
        public object selItem
        {
            get { return _selItem; }
            set { _selItem = value; }
        }

        private bool _bDecimal;
        private double _MinValue;
        private double _MaxValue;
        private bool _OK = false;
        /// <summary>
        /// The opening value as formatted, e.g. 12.34 in decimal mode becomes "12.3"; it is put
        /// back on cancel.
        /// </summary>
        private string _strStart;

        /// <summary>
        /// 小数点記号（カルチャに合わせる。Ex_France.TryParseFloat と同じ区切り）
        /// </summary>
        private string DP
        {
            get { return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; }
        }

        //ウィンドウが表示前にフレームを非表示に
        protected override void OnSourceInitialized(EventArgs e)
        {
            // The window handle exists only once the source is initialized, so the style change
            // cannot be made in the constructor. Clearing WS_SYSMENU removes the caption's system
            // menu and close box before the window is first shown.
            base.OnSourceInitialized(e);
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            var value = GetWindowLong(hwnd, GWL_STYLE);
            value = value & ~WS_SYSMENU;
            SetWindowLong(hwnd, GWL_STYLE, value);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dValue">初期値</param>
        /// <param name="bDecimal">true:小数入力可(0.1単位) false:整数のみ</param>
        /// <param name="dMin">入力可能な最小値</param>
        /// <param name="dMax">入力可能な最大値</param>
        public CalculatorWindow2(double dValue, bool bDecimal, double dMin, double dMax)
        {
            InitializeComponent();
            // Sharing the main window's resource dictionary gives the same styles; with no main
            // window the dialog keeps its own resources.
            if (Common.main != null)
            {
                this.Resources = Common.main.Resources;
            }

            // These are set before any text is formatted or written, since FormatValue reads
            // _bDecimal and the TextChanged check reads all three.
            _bDecimal = bDecimal;
            _MinValue = dMin;
            _MaxValue = dMax;

            // The key shows the culture's separator, the same text that typing and double.TryParse
            // use, so all three agree.
            btnPeriod.Content = DP;
            btnPeriod.IsEnabled = _bDecimal;

            _strStart = FormatValue(dValue);
            _selItem = _strStart;
            txtCalculator.Text = _strStart;
            // E.g. min 0 and max 99.9 in decimal mode show "0.0 ～ 99.9".
            lblRange.Text = FormatValue(_MinValue) + " ～ " + FormatValue(_MaxValue);

            txtCalculator.Select(txtCalculator.Text.Length, 0);
            txtCalculator.Focus();
        }

        private string FormatValue(double d)
        {
            if (_bDecimal)
            {
                // "F1" keeps one place: 7 becomes "7.0", 12.34 becomes "12.3".
                return d.ToString("F" + DECIMAL_DIGITS.ToString());
            }
            // Math.Round rounds halves to even, so 2.5 gives "2" and 3.5 gives "4".
            return Math.Round(d).ToString("F0");
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            double num;
            // Text that does not parse, such as empty text, leaves the dialog open.
            if (!double.TryParse(txtCalculator.Text, out num))
            {
                return;
            }
            // Re-formatting gives the canonical text: "12." becomes "12.0" in decimal mode, "007"
            // becomes "7".
            _selItem = FormatValue(num);
            // _OK must be set before Close, because OnClosing reads it to decide which value to
            // keep.
            _OK = true;
            this.Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // OK 以外で閉じた時は開いた時の値を返す
            if (!_OK)
            {
                _selItem = _strStart;
            }
        }

        private void txtCalculator_KeyDown(object sender, KeyEventArgs e)
        {
            //Enterキーでデータを確定
            if (e.Key == Key.Return)
            {
                // Enter commits only what the TextChanged check accepted. BtnOK_Click does not
                // read the null sender and args.
                if (btnOK.IsEnabled == true)
                {
                    BtnOK_Click(null, null);
                }
            }
        }

        private void txtCalculator_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // 数字と（小数入力時のみ）小数点だけ
            bool bHandled = !new Regex("^[0-9]+$").IsMatch(e.Text);
            // One separator is let through, and only in decimal mode; any other text that is not
            // all digits, a minus sign included, is dropped.
            if (bHandled && _bDecimal && e.Text == DP && !txtCalculator.Text.Contains(DP))
            {
                bHandled = false;
            }
            e.Handled = bHandled;
        }

        private void txtCalculator_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // 貼り付け不可
            if (e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }

        private void txtCalculator_GotFocus(object sender, RoutedEventArgs e)
        {
            txtCalculator.SelectAll();
        }

        private void txtCalculator_TextChanged(object sender, TextChangedEventArgs e)
        {
            double num = 0;
            // Empty or unparsable text fails here, which paints the box pink and disables OK.
            bool bOK = double.TryParse(txtCalculator.Text, out num);
            if (bOK)
            {
                // 範囲外はNG
                if ((num < _MinValue) || (num > _MaxValue))
                {
                    bOK = false;
                }
                // 小数点以下の桁数チェック
                int nDot = txtCalculator.Text.IndexOf(DP);
                if (nDot != -1)
                {
                    // Digits after the separator: "12.34" with "." gives 5 - 2 - 1 = 2, which is
                    // more than 1 and is rejected; "12." gives 0 and passes.
                    int nDigit = txtCalculator.Text.Length - nDot - DP.Length;
                    if (!_bDecimal || nDigit > DECIMAL_DIGITS)
                    {
                        bOK = false;
                    }
                }
            }
            txtCalculator.Background = bOK ? Brushes.White : Brushes.Pink;
            btnOK.IsEnabled = bOK;
        }

        private void InsertText(string str)
        {
            // This is also true for empty text (0 == 0), so the first key after opening or
            // clearing replaces everything.
            if (txtCalculator.SelectedText.Length == txtCalculator.Text.Length)
            {
                txtCalculator.Text = str;
                txtCalculator.Focus();
                txtCalculator.Select(txtCalculator.Text.Length, 0);
            }
            else
            {
                // Example: "123" with the caret at 1 and "5" inserted gives "1523", with the caret
                // at 2.
                int nPos = txtCalculator.SelectionStart;
                if (txtCalculator.SelectionLength > 0)
                {
                    txtCalculator.Text = txtCalculator.Text.Remove(nPos, txtCalculator.SelectionLength);
                }
                txtCalculator.Text = txtCalculator.Text.Insert(nPos, str);
                txtCalculator.Focus();
                txtCalculator.Select(nPos + str.Length, 0);
            }
        }

        private void btnNumber_Click(object sender, RoutedEventArgs e)
        {
            // The key's Tag becomes the inserted text; a key without a Tag would throw here.
            InsertText(((Button)sender).Tag.ToString());
        }

        private void btnPeriod_Click(object sender, RoutedEventArgs e)
        {
            //小数点2つは入力できないようにする
            if (!_bDecimal || txtCalculator.Text.Contains(DP))
            {
                return;
            }
            InsertText(DP);
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Empty text fails the TextChanged check, so OK stays disabled until a digit is
            // entered.
            txtCalculator.Clear();
            txtCalculator.Focus();
        }

        private void btnBackSpace_Click(object sender, RoutedEventArgs e)
        {
            int nPos = txtCalculator.SelectionStart;
            // Only the character before the caret is removed, even when text is selected; at
            // position 0 nothing happens.
            if (nPos > 0)
            {
                txtCalculator.Text = txtCalculator.Text.Remove(nPos - 1, 1);
                txtCalculator.Focus();
                txtCalculator.Select(nPos - 1, 0);
            }
        }
    }
}
