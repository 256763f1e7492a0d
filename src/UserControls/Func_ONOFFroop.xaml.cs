/*
 * Lets the user edit the ON and OFF times of three loops held in Common.g_Func_ONOFFroop. The
 * constructor fills the six time labels from the stored values and binds six error indicators to
 * Common.g_Err_Func.g_Err_Func_ONOFFroop.Err. Clicking a time label opens a calculator that starts
 * from the label's current text and is limited to 0.1–100.0. The result is written to the field
 * chosen by the label's Tag, and the labels are redrawn. Reset asks for confirmation, replaces the
 * stored data and clears the errors. Both the calculator dialog and reset dereference mainFunc, so
 * the host must set it first.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_ONOFFroop.xaml の相互作用ロジック
    /// ON/OFF ループ 1～3 の ON 時間・OFF 時間 (0.1～100.0 秒) を設定する。
    /// </summary>
    public partial class Func_ONOFFroop : UserControl
    {
        /// <summary>
        /// Must be set by the host before clicks; the dialogs take their owner from it.
        /// </summary>
        private Main_Function _mainFunc = null;
        public Main_Function mainFunc { get { return _mainFunc; } set { _mainFunc = value; } }

        // 入力範囲（lbl18 の表示 "(0.1 ～ 100.0 sec)" と同じ）
        private const double D_MIN_ONOFF_TIME = 0.1;
        private const double D_MAX_ONOFF_TIME = 100.0;

        public Func_ONOFFroop()
        {
            InitializeComponent();
            // Disp runs before the error bindings, so the labels already show the stored values
            // when the control first appears.
            Disp();
            // err1..err6 = Data1.ON, Data1.OFF, Data2.ON, Data2.OFF, Data3.ON, Data3.OFF
            err1.DataContext = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[0];
            err2.DataContext = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[1];
            err3.DataContext = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[2];
            err4.DataContext = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[3];
            err5.DataContext = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[4];
            err6.DataContext = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[5];
        }

        /// <summary>
        /// 保存値を1桁小数で表示
        /// </summary>
        private void Disp()
        {
            // Values are shown through Common.chenge setters rather than assigned to the labels
            // here. Because of the "F1" format, a value of 5 is shown as "5.0".
            Common.chenge.Set_Func_ONOFFroop_lbl4_Text(Common.g_Func_ONOFFroop.Data1.ON_Time.ToString("F1"));
            Common.chenge.Set_Func_ONOFFroop_lbl6_Text(Common.g_Func_ONOFFroop.Data1.OFF_Time.ToString("F1"));
            Common.chenge.Set_Func_ONOFFroop_lbl9_Text(Common.g_Func_ONOFFroop.Data2.ON_Time.ToString("F1"));
            Common.chenge.Set_Func_ONOFFroop_lbl11_Text(Common.g_Func_ONOFFroop.Data2.OFF_Time.ToString("F1"));
            Common.chenge.Set_Func_ONOFFroop_lbl14_Text(Common.g_Func_ONOFFroop.Data3.ON_Time.ToString("F1"));
            Common.chenge.Set_Func_ONOFFroop_lbl16_Text(Common.g_Func_ONOFFroop.Data3.OFF_Time.ToString("F1"));
        }

        /// <summary>
        /// 時間ラベルをクリック：電卓で入力。Tag 0..5 = ループ1 ON, ループ1 OFF, ループ2 ON, ... ループ3 OFF
        /// </summary>
        private void lbl_Time_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Label lbl = (Label)sender;
            // If the label is empty or its text does not parse, dL stays 0 and the calculator
            // opens at 0.
            double dL = 0;
            double dtemp;
            if (lbl.Content != null && Ex_France.TryParseFloat(lbl.Content.ToString(), out dtemp) == true)
            {
                dL = dtemp;
            }

            CalculatorWindow2 dlg = new CalculatorWindow2(dL, true, D_MIN_ONOFF_TIME, D_MAX_ONOFF_TIME);
            // A null mainFunc makes this line throw before the dialog can open.
            dlg.Owner = mainFunc.mainwindow;
            dlg.ShowDialog();

            double dVal;
            // If the dialog's selItem does not parse, nothing is stored, but Disp and
            // undo_redo_setting still run.
            if (Ex_France.TryParseFloat(dlg.selItem.ToString(), out dVal) == true)
            {
                // A Tag outside "0".."5" matches no case, so the value is dropped.
                switch (lbl.Tag.ToString())
                {
                    case "0": Common.g_Func_ONOFFroop.Data1.ON_Time = dVal; break;
                    case "1": Common.g_Func_ONOFFroop.Data1.OFF_Time = dVal; break;
                    case "2": Common.g_Func_ONOFFroop.Data2.ON_Time = dVal; break;
                    case "3": Common.g_Func_ONOFFroop.Data2.OFF_Time = dVal; break;
                    case "4": Common.g_Func_ONOFFroop.Data3.ON_Time = dVal; break;
                    case "5": Common.g_Func_ONOFFroop.Data3.OFF_Time = dVal; break;
                }
            }
            // All six labels are redrawn from storage, not just the one that was clicked.
            Disp();

            MainWindow.undo_redo_setting();
        }

        private void Label_MouseEnter(object sender, MouseEventArgs e)
        {
            Main_Function.Label_Enter((Label)sender);
        }

        private void Label_MouseLeave(object sender, MouseEventArgs e)
        {
            Main_Function.Label_Leave((Label)sender);
        }

        private void Image_MouseDown_Reset(object sender, MouseButtonEventArgs e)
        {
            // A false answer from the confirmation box returns at once and leaves the data
            // unchanged.
            if (mainFunc.mainwindow.MessageBox_Ex_Window(1, 1,
                this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()) == false) return;
            // ONOFFroop_Reset returns the object that becomes the new global. Disp is not called
            // in this method, and the host's redraw runs only when pnl_UserControl_Chenge has
            // children.
            Common.g_Func_ONOFFroop = Common.main.ONOFFroop_Reset(Common.g_Func_ONOFFroop);
            Common.main.ONOFFroop_Err_Clear();
            if (mainFunc.pnl_UserControl_Chenge.Children.Count != 0)
            {
                mainFunc.Disp_Chenge();
                mainFunc.Disp_Tree_Chenge();
            }
            MainWindow.undo_redo_setting();
        }
    }
}
