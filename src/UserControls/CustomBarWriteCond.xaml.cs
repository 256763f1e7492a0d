using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using WelvaVia.Forms;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// CustomBarWriteCond.xaml の相互作用ロジック
    /// バーコード切り出し設定の「スキャン値クリア」条件信号。信号名・ON/OFF をクリックすると
    /// 信号選択画面を開き、選んだ信号を DataContext（Common.G_Func_Barcode_ClearData）に書き戻す。
    /// </summary>
    public partial class CustomBarWriteCond : UserControl
    {
        public CustomBarWriteCond()
        {
            InitializeComponent();
        }

        private void Sig_MouseEnter(object sender, MouseEventArgs e)
        {
            ((Label)sender).Background = new SolidColorBrush(Color.FromArgb(255, 143, 170, 220));
        }

        private void Sig_MouseLeave(object sender, MouseEventArgs e)
        {
            ((Label)sender).Background = Brushes.White;
        }

        private void Sig_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Any other DataContext type makes the click do nothing, so the control only edits a
            // barcode clear-condition entry.
            Common.G_Func_Barcode_ClearData data = DataContext as Common.G_Func_Barcode_ClearData;
            if (data == null)
            {
                return;
            }
            // The dialog works on a fresh copy, so cancelling leaves the stored entry unchanged.
            WinSigSelect_Func sigsele = new WinSigSelect_Func(new WinSigSelect_Func.sigsele_lst_class()
            {
                signalitem = null,
                WinSigSele_text = data.Signal,
                Tag_Kind = data.Tag_Kind,
                Tag_Num = data.Tag_Num,
                ONOFF_Num = data.ONOFF_Num,
                ONOFF = data.ONOFF
            });
            // The owner is the window that hosts this control, so the dialog stays in front of it.
            sigsele.Owner = Window.GetWindow(this);
            sigsele.ShowDialog();
            // A null signalitem means no selection was made.
            if (sigsele.signal.signalitem != null)
            {
                // item_class keeps the whole selection. The fields below are copied out of it one
                // by one for display and saving.
                data.item_class = sigsele.signal;
                data.Signal = sigsele.signal.WinSigSele_text;
                data.Tag_Kind = sigsele.signal.Tag_Kind;
                data.Tag_Num = sigsele.signal.Tag_Num;
                data.ONOFF_Num = sigsele.signal.ONOFF_Num;
                data.ONOFF = sigsele.signal.ONOFF;
                data.MEMO = sigsele.signal.signalitem.strMemo;
                // The data object may not notify, so the labels are re-read.
                DataContext = null;
                DataContext = data;
                // An undo point is recorded only when a signal was actually chosen.
                MainWindow.undo_redo_setting();
            }
        }
    }
}
