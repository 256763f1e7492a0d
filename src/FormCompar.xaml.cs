using System.Windows;

namespace WelvaVia
{
    /// <summary>
    /// FormCompar.xaml の相互作用ロジック
    /// 比較の種類を選ぶ。Result: 0=キャンセル, 1=コントローラと比較, 2=ファイルと比較
    /// (MainWindow.MenuItem_Click がこの値で Comp_mode を決める)
    /// </summary>
    public partial class FormCompar : Window
    {
        private int _Result = 0;
        public int Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        public FormCompar()
        {
            InitializeComponent();
            // 閉じるボタン・Esc で閉じた場合はキャンセル扱い
            Result = 0;
        }

        /// <summary>
        /// IsChecked is a nullable bool, so anything other than the file button being checked
        /// counts as comparing with the controller (1). This includes neither button being checked.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (rdoFile.IsChecked == true)
            {
                Result = 2;
            }
            else
            {
                Result = 1;
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Cancel sets 0 explicitly, so the result is the same as closing with the close button
            // or Esc.
            Result = 0;
            this.Close();
        }
    }
}
