using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace WelvaVia
{
    /// <summary>
    /// UserLogBox.xaml の相互作用ロジック
    /// ログ出力条件の表示欄。条件をクリックするとログ条件選択画面を開き、選んだ項目を
    /// MainWindow.m_CommonData.logOutProgram に保存する。
    /// </summary>
    public partial class UserLogBox : UserControl
    {
        public UserLogBox()
        {
            InitializeComponent();
        }

        private void Log_Item1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SelectItem(SelItemWindow.DispType.OnSelItem_Log1);
        }

        private void Log_Item2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SelectItem(SelItemWindow.DispType.OnSelItem_Log2);
        }

        private void Log_Connect_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only the left button opens the selection.
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }
            ProgramData programData = MainWindow.m_CommonData.logOutProgram;
            SelItemWindow SUB = new SelItemWindow(SelItemWindow.DispType.OnSelConnect_Log, programData, 0);
            SUB.ShowDialog();
            // A null NewselItem means nothing was chosen, so nothing is stored and no undo is
            // recorded.
            if (SUB.NewselItem != null)
            {
                programData.selItemOnConnect = SUB.NewselItem;
                Refresh();
                MainWindow.undo_redo_setting();
            }
        }

        private void SelectItem(SelItemWindow.DispType dispType)
        {
            ProgramData programData = MainWindow.m_CommonData.logOutProgram;
            SelItemLogWindow SUB = new SelItemLogWindow(dispType, programData, Window.GetWindow(this));
            SUB.Owner = Window.GetWindow(this);
            SUB.ShowDialog();
            if (SUB.NewselItem != null)
            {
                // Any type other than Log1 is stored as item 2.
                if (dispType == SelItemWindow.DispType.OnSelItem_Log1)
                {
                    programData.selItemOnItem1 = SUB.NewselItem;
                }
                else
                {
                    programData.selItemOnItem2 = SUB.NewselItem;
                }
                Refresh();
                // Runs after the item is stored and shown, so the undo snapshot includes it.
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// The stored items are replaced objects, so every binding of the box is read again.
        /// </summary>
        private void Refresh()
        {
            foreach (FrameworkElement element in new FrameworkElement[] { Log_Item1_Name, Log_Item1_Memo, Log_Item2_Name, Log_Item2_Memo })
            {
                BindingExpression be = element.GetBindingExpression(TextBlock.TextProperty);
                if (be != null) be.UpdateTarget();
            }
            foreach (ContentControl element in new ContentControl[] { Log_Switch1, Log_Connect, Log_Switch2 })
            {
                BindingExpression be = element.GetBindingExpression(ContentControl.ContentProperty);
                if (be != null) be.UpdateTarget();
            }
        }
    }
}
