using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace WelvaVia
{
    /// <summary>
    /// WindowPrg.xaml の相互作用ロジック
    /// 読込み/書込み中の進捗表示。DataContext に CommonData を入れて使う
    /// (Progress / Max / StatusBarMsg / Per / Button をバインド)。
    /// </summary>
    public partial class WindowPrg : Window
    {
        const int GWL_STYLE = -16;
        const int WS_SYSMENU = 0x80000;

        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="txt">表示する処理名（例: 読込み中...）</param>
        public WindowPrg(string txt)
        {
            InitializeComponent();
            // 表示中の言語の文字にする（他のダイアログと同じ）
            if (Common.main != null)
            {
                this.Resources = Common.main.Resources;
            }
            lblTitle.Text = txt;
            this.Title = txt;
        }

        //閉じるボタンを消す（処理側が Close() する）
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The window handle exists only from OnSourceInitialized on, so the style cannot be
            // changed in the constructor.
            var hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            var value = GetWindowLong(hwnd, GWL_STYLE);
            // Clearing WS_SYSMENU removes the close button and system menu, so the dialog ends
            // only when the processing side calls Close().
            SetWindowLong(hwnd, GWL_STYLE, value & ~WS_SYSMENU);
        }

        /// <summary>
        /// キャンセル：CommonData.Cancel を立てる。受信ループ (Send_0BA 等) が見て中断する。
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            CommonData data = this.DataContext as CommonData;
            if (data == null)
            {
                // The as-cast gives null when DataContext is not a CommonData, so the shared
                // instance is flagged instead.
                data = MainWindow.m_CommonData;
            }
            data.Cancel = true;
            // The button is disabled after one press, so the flag is set once and the dialog stays
            // open until the processing side closes it.
            btnCancel.IsEnabled = false;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Owner が閉じる順番の都合でフォーカスを親に戻す
            if (this.Owner != null)
            {
                this.Owner.Activate();
            }
        }
    }
}
