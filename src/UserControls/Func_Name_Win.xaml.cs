using System.Windows;
using System.Windows.Input;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Name_Win.xaml の相互作用ロジック
    /// 信号・機能の名称(メモ)を編集する。ShowDialog 後に str_Text を読む。
    /// OK で入力文字、キャンセル/閉じるでは渡された文字のまま。
    /// </summary>
    public partial class Func_Name_Win : Window
    {
        private string _str_Text = "";
        public string str_Text
        {
            get { return _str_Text; }
            set { _str_Text = value; }
        }

        public Func_Name_Win(string str)
        {
            InitializeComponent();
            // 表示中の言語の文字にする（他のダイアログと同じ）
            if (Common.main != null)
            {
                this.Resources = Common.main.Resources;
            }
            if (str == null)
            {
                // A null input becomes "", so str_Text is never null.
                str = "";
            }
            _str_Text = str;
            txtName.Text = str;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Only OK updates str_Text. Cancel, Enter-less closing and the window's close button
            // leave the passed-in text.
            _str_Text = txtName.Text;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            //Enterで確定
            if (e.Key == Key.Return)
            {
                // btnOK_Click ignores its arguments, so null is passed for both.
                btnOK_Click(null, null);
            }
        }

        private void txtName_GotFocus(object sender, RoutedEventArgs e)
        {
            // Selecting all on focus lets typing replace the whole name.
            txtName.SelectAll();
        }
    }
}
