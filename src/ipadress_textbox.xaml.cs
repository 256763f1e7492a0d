/*
 * A text box takes one numeric part of an IP address. Focus saves the current text so it can be
 * restored. Typing lets only digit text through, and pasting is blocked. On leaving focus, empty
 * or out-of-range text goes back to the saved value. The text is then pushed to the binding
 * source, and MainWindow.undo_redo_setting is called.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace WelvaVia
{
    /// <summary>
    /// ipadress_textbox.xaml の相互作用ロジック
    /// </summary>
    public partial class IPadress_TextBox : UserControl
    {
        /// <summary>
        /// Text saved at the last GotFocus, used to restore the box.
        /// </summary>
        string str = "";

        public IPadress_TextBox()
        {
            InitializeComponent();
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            TextBox t_box = (TextBox)sender;
            str = t_box.Text;
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            TextBox t_box = (TextBox)sender;
            // Only the typed chunk is tested, not the whole text, so the range is checked later on
            // LostFocus.
            if (new Regex(@"^[0-9]+$").IsMatch(e.Text))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox t_box = (TextBox)sender;

            if (t_box.Text == "")
            {
                t_box.Text = str;
                return;
            }

            // 0～255の値の範囲かチェック
            int value;
            // The range comes from Common.D_MIN_MyIP and Common.D_MAX_MyIP. Text that fails to
            // parse also reverts to the saved value.
            if (!int.TryParse(t_box.Text, out value) || value < Common.D_MIN_MyIP || Common.D_MAX_MyIP < value)
            {
                t_box.Text = str;
            }

            // 入力が無い場合は、元の値をセット
            if (t_box.Text == "")
            {
                t_box.Text = str;
            }
            // Runs on every focus loss, including after a revert. The null check skips the update
            // when Text has no binding.
            t_box.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            MainWindow.undo_redo_setting();

        }

        private void TextBox_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // 貼り付けは禁止する
            if (e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }

    }
}
