using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelvaVia
{
    /// <summary>
    /// Sim_Ope_Serial.xaml の相互作用ロジック
    /// シミュレーション操作画面のシリアル受信値 1 行。
    /// DataContext は SimulationData.SerialValue。Serial_Value_Num が true の時は数値だけ、
    /// false（受信形式が文字列）の時は Sim_Ope_Text と同じ半角文字を受け付ける。
    /// リンクモード (SerialMode) ではシリアル2以降はシリアル1の値を使うので入力できない。
    /// </summary>
    public partial class Sim_Ope_Serial : UserControl
    {
        // オペレーションデータ上のインデックス番号
        private int _Index;
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        private SimOperation _simOperation;
        public SimOperation simOperation { get { return _simOperation; } set { _simOperation = value; } }

        /// <summary>
        /// Characters allowed when the reception format is text. Typed input is checked against it
        /// piece by piece, and the whole text is checked again when the box loses focus.
        /// </summary>
        private const string TEXT_CHARS = "^[0-9a-zA-Z%#&'()=~|@`\\{}:;.\\\\,\\][ ><_^!-/+$*?]+$";

        public Sim_Ope_Serial()
        {
            InitializeComponent();
            // The DataContext is assigned after construction, so the SerialMode subscription is
            // made when the context arrives, not here.
            DataContextChanged += Sim_Ope_Serial_DataContextChanged;
        }

        /// <summary>
        /// Detaching from the old data means a replaced SerialValue no longer holds a reference to
        /// this row or runs ModeSet for it.
        /// </summary>
        private void Sim_Ope_Serial_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            INotifyPropertyChanged oldData = e.OldValue as INotifyPropertyChanged;
            if (oldData != null)
            {
                oldData.PropertyChanged -= Data_PropertyChanged;
            }
            INotifyPropertyChanged newData = e.NewValue as INotifyPropertyChanged;
            if (newData != null)
            {
                newData.PropertyChanged += Data_PropertyChanged;
            }
            ModeSet();
        }

        // SerialMode はウィンドウを作った後で SimulationWindow が設定する
        private void Data_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SerialMode")
            {
                ModeSet();
            }
        }

        private SimulationData.SerialValue Data
        {
            get { return DataContext as SimulationData.SerialValue; }
        }

        /// <summary>
        /// In link mode every row except the first (Index 0) is disabled. With no data yet, nothing
        /// changes.
        /// </summary>
        private void ModeSet()
        {
            if (Data == null)
            {
                return;
            }
            txtValue.IsEnabled = !(Data.SerialMode && Index > 0);
        }

        private string DP
        {
            get { return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; }
        }

        /// <summary>
        /// Numeric mode accepts digits, one current-culture decimal separator, and one minus typed
        /// at the start. The resulting whole text is not checked here; LostFocus checks it.
        /// </summary>
        private void txtValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (Data != null && Data.Serial_Value_Num)
            {
                // 数値：数字・小数点・先頭のマイナス
                bool bOK = new Regex("^[0-9]+$").IsMatch(e.Text)
                        || (e.Text == DP && !txtValue.Text.Contains(DP))
                        || (e.Text == "-" && txtValue.SelectionStart == 0 && !txtValue.Text.Contains("-"));
                e.Handled = !bOK;
            }
            else
            {
                e.Handled = !new Regex(TEXT_CHARS).IsMatch(e.Text);
            }
        }

        /// <summary>
        /// Enter commits the text first, and only then decides whether to signal a reception.
        /// </summary>
        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Each Enter is one reception: the same text again is received again.
                string strBefore = Data.Serial_Value;
                txtValue_LostFocus(null, null);
                // A non-empty value that the commit left unchanged is passed to Serial_Enter, so
                // entering the same value again still counts as a reception. A value that changed
                // is not passed to Serial_Enter here.
                if ((txtValue.Text != "") && (Data.Serial_Value == strBefore))
                {
                    simOperation.SimWin.Serial_Enter(Index);
                }
            }
        }

        /// <summary>
        /// Empty text is neither checked nor pushed to the source. Rejected text is cleared, and
        /// the empty text is then pushed, so the source does not keep the rejected string.
        /// </summary>
        private void txtValue_LostFocus(object sender, RoutedEventArgs e)
        {
            if (txtValue.Text == "")
            {
                return;
            }
            bool bOK;
            if (Data != null && Data.Serial_Value_Num)
            {
                double d;
                // The numeric check uses the same Ex_France.TryParseFloat as the TP/Ether rows.
                bOK = Ex_France.TryParseFloat(txtValue.Text, out d);
            }
            else
            {
                bOK = new Regex(TEXT_CHARS).IsMatch(txtValue.Text);
            }
            if (!bOK)
            {
                Common.main.MessageBox_Ex_Window(0, 0, FindResource("範囲外の文字が入力されています。").ToString());
                txtValue.Text = "";
            }
            // Runs both for accepted text and for the text cleared after a rejection.
            txtValue.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
        }
    }
}
