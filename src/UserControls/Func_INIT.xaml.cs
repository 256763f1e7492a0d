/*
 * Edits one numeric value held in Common.g_Func_INIT.Data and shows it through Common.chenge with
 * one decimal place. Clicking the label opens a calculator dialog owned by the main window, stores
 * the parsed result and records an undo/redo step. The reset image asks for confirmation, then
 * resets the data, clears its errors and refreshes the panels. mainFunc must be set before either
 * handler runs, since both dereference it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WelvaVia.UserControls;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_INIT.xaml の相互作用ロジック
    /// </summary>
    public partial class Func_INIT : UserControl
    {
        private Main_Function _mainFunc;
        public Main_Function mainFunc
        {
            set { _mainFunc = value; }
            get { return _mainFunc; }
        }
        public Func_INIT()
        {
            InitializeComponent();
            Common.chenge.Set_Func_INIT_lbl2_Text(Common.g_Func_INIT.Data.ToString("F1"));

            // Binds the error indicator to the first entry of the shared error list for this
            // function.
            err1.DataContext = Common.g_Err_Func.g_Err_Func_INIT.Err[0];
        }
        /// <summary>
        /// センサ判定電流値
        /// </summary>
        private void lbl_SigSelect1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var t = 0.0;
            double tmp;
            if (Ex_France.TryParseFloat((sender as Label).Content.ToString(), out tmp))
                t = tmp;
            // The dialog starts from the label's current text, or 0.0 when that text does not
            // parse.
            CalculatorWindow2 w = new CalculatorWindow2(t, true, 0.1, 100.0);
            w.Owner = mainFunc.mainwindow;
            w.ShowDialog();
            Common.chenge.Set_Func_INIT_lbl2_Text(w.selItem.ToString());
            double temp;
            // The label text is set from selItem regardless, but Data changes only when selItem
            // parses.
            if (Ex_France.TryParseFloat(w.selItem.ToString(), out temp))
            {
                Common.g_Func_INIT.Data = temp;
            }
            MainWindow.undo_redo_setting();
        }
        private void Label_MouseEnter(object sender, MouseEventArgs e)
        {
            Main_Function.Label_Enter((sender as Label));
        }

        private void Label_MouseLeave(object sender, MouseEventArgs e)
        {
            Main_Function.Label_Leave((sender as Label));
        }
        private void Image_MouseDown_Reset(object sender, MouseButtonEventArgs e)
        {
            if (mainFunc.mainwindow.MessageBox_Ex_Window(1, 1, this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()))
            {
                Common.g_Func_INIT = Common.main.INIT_Reset(Common.g_Func_INIT);
                Common.main.INIT_Err_Clear();
                // The display and tree are refreshed only while a child control is shown in the
                // panel.
                if (mainFunc.pnl_UserControl_Chenge.Children.Count != 0)
                {
                    mainFunc.Disp_Chenge();
                    mainFunc.Disp_Tree_Chenge();
                }
                MainWindow.undo_redo_setting();
            }
        }
    }
}
