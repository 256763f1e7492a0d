/*
 * Code-behind for the hard timer panel, which edits the two values T1_Data and T2_Data of the
 * single shared g_Func_Hardtima. Each value appears in a label with one decimal place and is
 * changed through a calculator dialog that writes back to both the label and the shared data. Two
 * error labels are bound to the first two error entries. Reset restores the whole set after
 * confirmation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Hardtima.xaml の相互作用ロジック
    /// </summary>
    public partial class Func_Hardtima : UserControl
    {
        private Main_Function _mainFunc = null;
        public Main_Function mainFunc { get { return _mainFunc; } set { _mainFunc = value; } } 	

        public Func_Hardtima()
        {
            InitializeComponent();
            // Shows each value with one decimal, so 12.34 appears as "12.3".
            Common.chenge.Set_Func_Hardtima_lbl3_Text(Common.g_Func_Hardtima.T1_Data.ToString("F1"));
            Common.chenge.Set_Func_Hardtima_lbl6_Text(Common.g_Func_Hardtima.T2_Data.ToString("F1"));
            err1.DataContext = Common.g_Err_Func.g_Err_Func_HardTima.Err[0];
            err2.DataContext = Common.g_Err_Func.g_Err_Func_HardTima.Err[1];
        }

        private void lbl_SigSelect1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Falls back to 0 as the calculator's starting value when the label text does not
            // parse.
            double dL = 0;
            double dtemp;

            if (Ex_France.TryParseFloat(((System.Windows.Controls.Label)sender).Content.ToString(), out dtemp) == true)
            {
                dL = dtemp;
            }

            CalculatorWindow2 dlg = new CalculatorWindow2(dL, true, 5, 6000);
            dlg.Owner = mainFunc.mainwindow;
            dlg.ShowDialog();
            // The label always receives the dialog's text, but T1_Data changes only when that text
            // parses as a number.
            Common.chenge.Set_Func_Hardtima_lbl3_Text(dlg.selItem.ToString());
            double dtemp2;
            if (Ex_France.TryParseFloat(dlg.selItem.ToString(), out dtemp2) == true)
            {
                Common.g_Func_Hardtima.T1_Data = dtemp2;
            }

            // Records the new state for undo/redo after every dialog, whether or not the value
            // changed.
            MainWindow.undo_redo_setting();
        }

        private void lbl_SigSelect2_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Converts the label text directly to seed the calculator, then updates the label and
            // T2_Data the same way as the first handler.
            CalculatorWindow2 dlg = new CalculatorWindow2(Convert.ToDouble(((System.Windows.Controls.Label)sender).Content.ToString()), true, 5, 6000);
            dlg.Owner = mainFunc.mainwindow;
            dlg.ShowDialog();
            Common.chenge.Set_Func_Hardtima_lbl6_Text(dlg.selItem.ToString());
            double dtemp2;
            if (Ex_France.TryParseFloat(dlg.selItem.ToString(), out dtemp2) == true)
            {
                Common.g_Func_Hardtima.T2_Data = dtemp2;
            }

            MainWindow.undo_redo_setting();
        }

        private void Label_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Hover styling for the value labels is delegated to Main_Function.
            Main_Function.Label_Enter((Label)sender);
        }

        private void Label_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Main_Function.Label_Leave((Label)sender);
        }


        private void Image_MouseDown_Reset(object sender, MouseButtonEventArgs e)
        {
            if (mainFunc.mainwindow.MessageBox_Ex_Window(1, 1,
                this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()) == false) return;
            // Passes no item index because there is only one hard timer set. Clears its errors,
            // then refreshes the display and tree only when the change panel holds a control.
            Common.g_Func_Hardtima = Common.main.Hardtima_Reset(Common.g_Func_Hardtima);
            Common.main.Hardtima_Err_Clear();
            if (mainFunc.pnl_UserControl_Chenge.Children.Count != 0)
            {
                mainFunc.Disp_Chenge();
                mainFunc.Disp_Tree_Chenge();
            }
        }
    }
}
