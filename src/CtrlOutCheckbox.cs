/*
 * A themed CheckBox that links itself to its surrounding list and lets the user edit the memo text
 * of an output or flag signal. Checking it focuses the box and selects the ListBox row whose index
 * is stored on the enclosing CustomInputBox. Clicking the template's picPencil image opens a name
 * dialog and writes the result back to the shared signal list. FindAncestor walks up the visual
 * tree for both lookups.
 */
using WelvaVia.UserControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WelvaVia
{
    public class CtrlOutCheckbox : CheckBox
    {
        // このコントロールのデザインは、Generic.xaml に定義されている 
        // 現在のコントロール スタイルによって異なります。
        static CtrlOutCheckbox() // 静的コンストラクタは他のいずれのインスタンスより先に呼び出される
        {
            // だから、DefaultStyleKeyPropertyが上書きされる
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CtrlOutCheckbox), new FrameworkPropertyMetadata(typeof(CtrlOutCheckbox)));
        }

        /// <summary>
        /// The template must contain an Image named picPencil. Its handler is attached here because
        /// template parts exist only once the template has been applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            (GetTemplateChild("picPencil") as Image).MouseDown += PicPencil_MouseDown;
            this.Checked += new RoutedEventHandler(CtrlOutCheckbox_Checked);
        }

        private void CtrlOutCheckbox_Checked(object sender, RoutedEventArgs e)
        {

            try
            {
                this.Focus();
                // 除きたい部品の取得
                ListBox ctrl = this.FindAncestor<ListBox>();
                if (ctrl != null)
                {
                    ctrl.SelectedIndex = this.FindAncestor<CustomInputBox>().nIndex;
                }
            }
            catch (Exception ex)
            {
                // Failures, such as a missing CustomInputBox ancestor, are caught and only written
                // to the console.
                Console.WriteLine(ex.Message);
            }
        }

        private void PicPencil_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CustomInputBox inputBox = ((Image)sender).FindAncestor<CustomInputBox>();
            string strText = "";
            // The input box's Name picks the list: names containing Out edit signalOUT, and all
            // others edit signalFLAG, at the box's nIndex.
            if (inputBox.Name.Contains("Out"))
            {
                strText = MainWindow.m_CommonData.signalOUT[inputBox.nIndex].strMemo;
            }
            else
            {
                strText = MainWindow.m_CommonData.signalFLAG[inputBox.nIndex].strMemo;
            }
            UserControls.Func_Name_Win win = new UserControls.Func_Name_Win(strText);
            win.Owner = Window.GetWindow(this);
            win.ShowDialog();

            if (inputBox.Name.Contains("Out"))
            {
                MainWindow.m_CommonData.signalOUT[inputBox.nIndex].strMemo = win.str_Text;
            }
            else
            {
                MainWindow.m_CommonData.signalFLAG[inputBox.nIndex].strMemo = win.str_Text;
            }
            // Marking the press handled keeps parent elements from also processing it.
            e.Handled = true;

            MainWindow.undo_redo_setting();
        }
    }

    public static class VisualTreeHelperWrapper
    {

        /// <summary>
        /// Starts from the parent, so the object itself is never returned; returns null once the
        /// root has been passed.
        /// </summary>
        public static T FindAncestor<T>(this DependencyObject depObj) where T : DependencyObject
        {
            while (depObj != null)
            {
                depObj = VisualTreeHelper.GetParent(depObj);

                T tObj = depObj as T;
                if (tObj != null) return tObj;
            }

            return null;
        }
    }
}
