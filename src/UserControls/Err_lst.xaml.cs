using System.Windows.Controls;
using System.Windows.Input;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Err_lst.xaml の相互作用ロジック
    /// 書込み前チェックのエラー一覧（エディタの下に出る）。
    /// Err_Lst.DataContext に Common.view_err_lst（err_lst_class の一覧）を入れて使う。
    /// </summary>
    public partial class Err_lst : UserControl
    {
        private MainWindow _mainwindow;
        public MainWindow mainwindow
        {
            get { return _mainwindow; }
            set { _mainwindow = value; }
        }

        public Err_lst()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ×：エラーリストを閉じる
        /// </summary>
        private void lbl_Close_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Until the host sets mainwindow, clicking × does nothing.
            if (_mainwindow != null)
            {
                _mainwindow.Err_List_Clear();
            }
        }
    }
}
