using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelvaVia
{
    /// <summary>
    /// Sim_Ope_TPs.xaml の相互作用ロジック
    /// シミュレーション操作画面の TP/Ether タイマ・カウンタ設定値 1 行。
    /// DataContext は SimulationData.TPEtherValue（TP_Ether_Value を文字列で持つ）。
    /// ItemType: 0=TPタイマ 1=TPカウンタ 2=イーサタイマ 3=イーサカウンタ
    /// （タイマは小数 1 桁、カウンタは整数。範囲は電卓と同じ D_MIN/MAX_TIMER・COUNTER）
    /// </summary>
    public partial class Sim_Ope_TPs : UserControl
    {
        // オペレーションデータ上のインデックス番号
        private int _Index;
        public int Index
        {
            get { return _Index; }
            set { _Index = value; }
        }

        private int _ItemType;
        public int ItemType
        {
            get { return _ItemType; }
            set { _ItemType = value; }
        }

        private SimOperation _simOperation;
        public SimOperation simOperation { get { return _simOperation; } set { _simOperation = value; } }

        // 入力前の値（範囲外の時に戻す）
        private string _strOld = "";

        public Sim_Ope_TPs()
        {
            InitializeComponent();
            // The text on entry is the restore point for a rejected edit. SelectAll lets the first
            // keystroke replace it.
            txtValue.GotFocus += (s, e) => { _strOld = txtValue.Text; txtValue.SelectAll(); };
        }

        private bool IsTimer
        {
            get { return (ItemType == 0 || ItemType == 2); }
        }

        private string DP
        {
            get { return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator; }
        }

        private void txtValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Digits are always accepted. A decimal separator is accepted only for timers, and
            // only when the text has none yet.
            bool bHandled = !new Regex("^[0-9]+$").IsMatch(e.Text);
            if (bHandled && IsTimer && e.Text == DP && !txtValue.Text.Contains(DP))
            {
                bHandled = false;
            }
            e.Handled = bHandled;
        }

        private void txtValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                txtValue_LostFocus(null, null);
            }
        }

        /// <summary>
        /// 範囲と桁のチェック。NG はメッセージを出して入力前の値に戻す。
        /// </summary>
        private void txtValue_LostFocus(object sender, RoutedEventArgs e)
        {
            double dMin = IsTimer ? Common.D_MIN_TIMER : Common.D_MIN_COUNTER;
            double dMax = IsTimer ? Common.D_MAX_TIMER : Common.D_MAX_COUNTER;
            double d;
            // Empty or unparsable text fails here as well and is put back to the value on entry.
            if (!Ex_France.TryParseFloat(txtValue.Text, out d) || d < dMin || d > dMax)
            {
                Common.main.MessageBox_Ex_Window(0, 0, FindResource("値が設定範囲外").ToString());
                txtValue.Text = _strOld;
                return;
            }
            // タイマは小数 1 桁、カウンタは整数で持つ
            d = IsTimer ? Math.Round(d, 1, MidpointRounding.AwayFromZero) : Math.Floor(d);
            // Example: a timer 2.35 rounds to 2.4 (midpoint away from zero) and shows "2.4". A
            // counter 7.9 is floored to 7 and shows "7". Both are formatted in the current
            // culture, like DP.
            txtValue.Text = d.ToString(IsTimer ? "F1" : "F0");
            txtValue.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            // Only a value that passed becomes the new restore point.
            _strOld = txtValue.Text;

            // The engine reads a timer as whole part (Val2) and fraction x 100000 (Val3), a counter as Val1
            SimulationWindow sim = simOperation.SimWin;
            // Example: 12.3 gives nWhole 12 and nFraction round(0.3 × 100000) = 30000. The
            // rounding absorbs the binary error left in 12.3 − 12.
            int nWhole = (int)Math.Floor(d);
            int nFraction = (int)Math.Round((d - nWhole) * 100000);
            // Counters write only Val1. An ItemType outside 0 to 3 stores nothing in the engine
            // arrays.
            switch (ItemType)
            {
                case 0: sim.TP_Val2[Index] = nWhole; sim.TP_Val3[Index] = nFraction; break;
                case 1: sim.TP_Val1[Index] = nWhole; break;
                case 2: sim.Ether_Val2[Index] = nWhole; sim.Ether_Val3[Index] = nFraction; break;
                case 3: sim.Ether_Val1[Index] = nWhole; break;
            }
        }
    }
}
