/*
 * Code-behind for a free-text list: it stretches the list's third column to fill spare width,
 * pushes typed text to its binding on focus loss, and clears the entries after confirmation,
 * calling MainWindow.undo_redo_setting after edits and clears.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WelvaVia
{
    /// <summary>
    /// FreeText_Setting.xaml の相互作用ロジック
    /// </summary>
    public partial class FreeText_Setting : UserControl
    {
        public FreeText_Setting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs on each layout pass; with list width 400 and first columns 100 and 80, 210 exceeds
        /// zero, so the third column becomes 193.
        /// </summary>
        private void FreeText_lst_LayoutUpdated(object sender, EventArgs e)
        {
            GridView g = FreeText_lst.View as GridView;
            try
            {
                if (FreeText_lst.ActualWidth - g.Columns[0].ActualWidth - g.Columns[1].ActualWidth - 10 > 0)
                {
                    g.Columns[2].Width = FreeText_lst.ActualWidth - g.Columns[0].ActualWidth - g.Columns[1].ActualWidth - 27;
                }
            }
            catch (Exception e1)
            {
                // A view that is not a GridView or has fewer than three columns lands here.
                Console.WriteLine(e1.Message);
            }

        }

        /// <summary>
        /// The bound text block takes the typed text before the undo step records it, as the
        /// condition cells beside it record theirs.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ((TextBox)sender).GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            MainWindow.undo_redo_setting();
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // Any result other than true, including null, cancels the clear.
            if (MainWindow.m_CommonData.main.MessageBox_Ex_Window(
                1,
                (int)MessageBoxButton.OKCancel,
                this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()) != true)
            {
                return;
            }


            // The clear runs with UndoFlg false, and the flag is restored before the undo/redo
            // refresh.
            Common.UndoFlg = false;
            MainWindow.m_CommonData.main.Log_FreeTextClear();
            Common.UndoFlg = true;

            MainWindow.undo_redo_setting();
        }
    }
}
