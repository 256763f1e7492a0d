using System.Windows;
using System.Windows.Controls;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// UpDownControl.xaml の相互作用ロジック
    /// 時刻設定（Func_Clock_Pro）の上下ボタン付き数値表示。Tag 1～5 は
    /// Func_Clock_Pro.Time_Hour_TextChenge に渡す番号（1 開始時, 2 開始分, 3 終了時, 4 終了分, 5 第n週）、
    /// Tag 無しは曜日（Time_Week_TextChenge）。
    /// </summary>
    public partial class UpDownControl : UserControl
    {
        private Func_Clock_Pro _func_Clock_Pro;

        public Func_Clock_Pro func_Clock_Pro
        {
            get { return _func_Clock_Pro; }
            set { _func_Clock_Pro = value; }
        }

        public UpDownControl()
        {
            InitializeComponent();
        }

        private void RepeatButton_Click_Up(object sender, RoutedEventArgs e)
        {
            Step(true);
        }

        private void RepeatButton_Click_Down(object sender, RoutedEventArgs e)
        {
            Step(false);
        }

        private void Step(bool up)
        {
            // With no Func_Clock_Pro assigned, both buttons do nothing.
            if (_func_Clock_Pro == null)
            {
                return;
            }
            int tag;
            // A Tag set in XAML arrives as a string, so it is parsed. A missing or non-numeric Tag
            // is treated as the weekday control.
            if (Tag != null && int.TryParse(Tag.ToString(), out tag))
            {
                _func_Clock_Pro.Time_Hour_TextChenge(up, tag);
            }
            else
            {
                _func_Clock_Pro.Time_Week_TextChenge(up);
            }
        }
    }
}
