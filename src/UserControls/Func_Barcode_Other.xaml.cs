/*
 * A WPF user control that edits the barcode function's settings, all held in the shared
 * Common.g_Func_Barcode object: a read timeout, a KaigouCode choice, an end code, two cut-data
 * rules shown on tabs, and a list of write entries. The constructor binds labels and panels to
 * those shared objects, so values set here show through data binding. Mouse-down handlers open a
 * modal calculator or serial-command dialog and copy the accepted value into the rule of the
 * selected tab. Clear buttons reset groups of settings after a confirmation prompt. Most edits
 * then call MainWindow.undo_redo_setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO.Ports;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using KeyDown_Hook;
using WelvaVia.Forms;
using static WelvaVia.Forms.WinSigSelect_Func;
using WelvaVia.Flash;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Barcode_Other.xaml の相互作用ロジック
    /// </summary>
    public partial class Func_Barcode_Other : UserControl
    {
        /// <summary>
        /// btnClear_Click and txtTimeout_MouseDown dereference this and its mainwindow, so it must
        /// be assigned before the user can click those controls.
        /// </summary>
        private Main_Function _mainFunc;
        public Main_Function mainFunc
        {
            get { return _mainFunc; }
            set { _mainFunc = value; }
        }
        private int answer_now; // 質問中かどうか
        private List<int> answer_lst = new List<int>(); // 質問順（数字）を格納
        private int Found_Mode;
        private string Found_word = "";
        /// <summary>
        /// Static, so the selected tab index is shared by every instance and outlives any one of
        /// them; it indexes CutDatas in each handler that edits a rule.
        /// </summary>
        private static int Select_CutTab = 0;
        private string m_strTmpBarcode = "";
        private string m_strCompBarcode = "";
        private bool Barcode = false;
        private ArtKeyHook m_oKeyHook;
        public Func_Barcode_Other()
        {
            // Must run first, because the named elements used below are created here.
            InitializeComponent();
            // ラベルに対してインスタンス化したモデルを紐づけ
            err1.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC01];
            err5.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC05];
            err6.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC06];
            err7.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC07];
            err5_2.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC10];
            err9.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC09];
            err10.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC11];
            err11.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC12];
            err12.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC13];
            err13.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC14];
            err14.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC15];
            err15.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC16];
            err16.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC17];
            err17.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC18];
            err18.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[(int)FuncBarcode.EnumFuncErr.QR_FUNC19];
            scanCond.DataContext = null;

            // The timeout box, the two KaigouCode radio buttons and the end-code label bind to the
            // whole settings object, not to one rule.
            txtTimeout.DataContext = Common.g_Func_Barcode;
            rdb1_1.DataContext = Common.g_Func_Barcode;
            rdb1_2.DataContext = Common.g_Func_Barcode;
            lbl_EndCode.DataContext = Common.g_Func_Barcode;
            // The two tab panels bind to CutDatas[0] and CutDatas[1], so CutDatas needs at least
            // two entries when the control is built.
            pnl_setting1.DataContext = Common.g_Func_Barcode.CutDatas[0];
            pnl_setting2.DataContext = Common.g_Func_Barcode.CutDatas[1];
            // The clear handlers change properties of ClearData_ScanValue rather than replace it,
            // so these bindings keep pointing at the same object.
            scanCond.DataContext = Common.g_Func_Barcode.CutDatas[0].ClearData_ScanValue;
            scanCond_set2.DataContext = Common.g_Func_Barcode.CutDatas[1].ClearData_ScanValue;
            // Restores the tab last selected in any instance. Setting SelectedIndex raises
            // SelectionChanged, which writes the same index back.
            Tab_CutData.SelectedIndex = Select_CutTab;
        }

        /// <summary>
        /// One handler serves several clear buttons and picks what to reset from the sender's Name.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // If the user declines the prompt, the handler returns before anything is changed or
            // refreshed.
            if (!mainFunc.mainwindow.MessageBox_Ex_Window(1, 1, this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()))
            {
                return;
            }
            // The timeout group reset also resets every cut rule, not only the timeout, KaigouCode
            // and end code.
            if (((Button)sender).Name == "btnTimeClear")
            {
                Common.g_Func_Barcode.Barcode_Timeout = Common.D_DEF_BAR_WAITTIME;
                Common.g_Func_Barcode.KaigouCode = 1;
                // The default end code is a single carriage return.
                Common.g_Func_Barcode.EndCode = "\r";
                for (int ii = 0; ii < Common.g_Func_Barcode.CutDatas.Count; ii++)
                {
                    // After this reset only the first rule is enabled: CutDatas[0] gets IsCut_Ene
                    // 1, and every later rule gets 0.
                    if (ii == 0)
                    {
                        Common.g_Func_Barcode.CutDatas[ii].IsCut_Ene = 1;
                    }
                    else
                    {
                        Common.g_Func_Barcode.CutDatas[ii].IsCut_Ene = 0;
                    }
                    Common.g_Func_Barcode.CutDatas[ii].CountIndex = 1;
                    Common.g_Func_Barcode.CutDatas[ii].CountText = "";
                    Common.g_Func_Barcode.CutDatas[ii].Cut_Start_How = 1;
                    Common.g_Func_Barcode.CutDatas[ii].Cut_End_How = 1;
                    Common.g_Func_Barcode.CutDatas[ii].ReadPosi = 1;
                    Common.g_Func_Barcode.CutDatas[ii].ReadLength = 50;
                    Common.g_Func_Barcode.CutDatas[ii].Count_After = 0;
                    Common.g_Func_Barcode.CutDatas[ii].EndChar = "";
                    Common.g_Func_Barcode.CutDatas[ii].EndChar_Disp = "";
                    // Only the signal inside item_class is replaced with an empty SignalItem; the
                    // write-entry reset below replaces the whole item_class.
                    Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.item_class.signalitem = new SignalItem();
                    // The placeholder text comes from the "SignalSelect" resource, so it follows
                    // the current resource language.
                    Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Signal = this.FindResource("SignalSelect").ToString();
                    Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.MEMO = "";
                    Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.ONOFF = this.FindResource("ON").ToString();
                    Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Tag_Kind = 0;
                    Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.Tag_Num = 0;
                    Common.g_Func_Barcode.CutDatas[ii].ClearData_ScanValue.ONOFF_Num = 1;
                }
            }
            else if (((Button)sender).Name == "btnWriteClear")
            {
                for (int ii = 0; ii < Common.g_Func_Barcode.Write.Count; ii++)
                {
                    // Each write entry gets a new item_class whose signal is Common.item_shoki.
                    Common.g_Func_Barcode.Write[ii].item_class = new WinSigSelect_Func.sigsele_lst_class() { signalitem = Common.item_shoki };
                    Common.g_Func_Barcode.Write[ii].Signal = this.FindResource("SignalSelect").ToString();
                    Common.g_Func_Barcode.Write[ii].ONOFF = this.FindResource("ON").ToString();
                    Common.g_Func_Barcode.Write[ii].MEMO = "";
                    Common.g_Func_Barcode.Write[ii].Tag_Kind = 0;
                    Common.g_Func_Barcode.Write[ii].Tag_Num = 0;
                    Common.g_Func_Barcode.Write[ii].ONOFF_Num = 1;
                }
            }
            else if (((Button)sender).Name.Contains("btnBarSetClear"))
            {
                // This keeps the same rule as the full reset: tab 0 ends enabled and tab 1 ends
                // disabled.
                if (Select_CutTab == 0)
                {
                    Common.g_Func_Barcode.CutDatas[Select_CutTab].IsCut_Ene = 1;
                }
                else
                {
                    Common.g_Func_Barcode.CutDatas[Select_CutTab].IsCut_Ene = 0;
                }
                Common.g_Func_Barcode.CutDatas[Select_CutTab].CountIndex = 1;
                Common.g_Func_Barcode.CutDatas[Select_CutTab].CountText = "";
                Common.g_Func_Barcode.CutDatas[Select_CutTab].Cut_Start_How = 1;
                Common.g_Func_Barcode.CutDatas[Select_CutTab].Cut_End_How = 1;
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ReadPosi = 1;
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ReadLength = 50;
                Common.g_Func_Barcode.CutDatas[Select_CutTab].Count_After = 0;
                Common.g_Func_Barcode.CutDatas[Select_CutTab].EndChar = "";
                Common.g_Func_Barcode.CutDatas[Select_CutTab].EndChar_Disp = "";
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.item_class.signalitem = new SignalItem();
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.Signal = this.FindResource("SignalSelect").ToString();
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.MEMO = "";
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.ONOFF = this.FindResource("ON").ToString();
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.Tag_Kind = 0;
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.Tag_Num = 0;
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.ONOFF_Num = 1;
            }
            else if(((Button)sender).Name == "btnClear" || ((Button)sender).Name == "btnClear_set2")
            {
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.item_class.signalitem = new SignalItem();
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.Signal = this.FindResource("SignalSelect").ToString();
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.MEMO = "";
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.ONOFF = this.FindResource("ON").ToString();
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.Tag_Kind = 0;
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.Tag_Num = 0;
                Common.g_Func_Barcode.CutDatas[Select_CutTab].ClearData_ScanValue.ONOFF_Num = 1;
            }
            // The display refresh and the undo/redo update run only when the main panel hosts a
            // child control. With an empty panel, the values change but neither call is made.
            if (mainFunc.pnl_UserControl_Chenge.Children.Count != 0)
            {
                mainFunc.Disp_Chenge();
                mainFunc.Disp_Tree_Chenge();
                MainWindow.undo_redo_setting();
            }
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Handled is true, which blocks the input, unless every typed character is a digit or
            // '.'.
            e.Handled = !new Regex("^[0-9.]+$").IsMatch(e.Text);
        }

        /// <summary>
        /// Shared by four labels. A substring of the sender's Name chooses both the calculator
        /// limits and the setting that receives the result.
        /// </summary>
        private void txtTimeout_MouseDown(object sender, MouseButtonEventArgs e)
        {
            double num = 0.0;
            double max = 0.0;
            double min = 0.0;
            Label txtBlock = (Label)sender;
            double Text_d;
            // If the label's content does not parse, the calculator opens at 0.
            if (Ex_France.TryParseFloat(txtBlock.Content.ToString(), out Text_d)) { num = Text_d; }

            // These are substring matches, checked in this order. A name that matches none leaves
            // min and max at 0.
            if (txtBlock.Name.Contains("txtReadPosi"))
            {
                max = Common.D_MAX_BAR_READPOSI;
                min = Common.D_MIN_BAR_READPOSI;
            }
            else if (txtBlock.Name.Contains("txtTimeout"))
            {
                max = Common.D_MAX_BAR_WAITTIME;
                min = Common.D_MIN_BAR_WAITTIME;
            }
            else if (txtBlock.Name.Contains("txtReadLength"))
            {
                max = Common.D_MAX_BAR_READLENGTH;
                min = Common.D_MIN_BAR_READLENGTH;
            }
            else if (txtBlock.Name.Contains("lbl_CountIndex"))
            {
                max = Common.D_MAX_BAR_READCOUNTINDEX;
                min = Common.D_MIN_BAR_READCOUNTINDEX;
            }

            CalculatorWindow2 calc = new CalculatorWindow2(num, false, min, max);
            // The calculator is modal and owned by the main window; the result is read after
            // ShowDialog returns.
            calc.Owner = this.mainFunc.mainwindow;
            calc.ShowDialog();
            int num2;
            // The result must parse as an Int32. For example, "12" stores 12, but "2.5" fails to
            // parse and nothing is stored.
            if (Int32.TryParse(calc.selItem.ToString(), out num2))
            {
                if (txtBlock.Name.Contains("txtReadPosi"))
                {
                    // Writes into the rule of the tab recorded in Select_CutTab, which matches the
                    // clicked label only while that index tracks the visible tab.
                    Common.g_Func_Barcode.CutDatas[Select_CutTab].ReadPosi = num2;
                }
                else if (txtBlock.Name.Contains("txtTimeout"))
                {
                    Common.g_Func_Barcode.Barcode_Timeout = num2;
                }
                else if (txtBlock.Name.Contains("txtReadLength"))
                {
                    Common.g_Func_Barcode.CutDatas[Select_CutTab].ReadLength = num2;
                }
                else if (txtBlock.Name.Contains("lbl_CountIndex"))
                {
                    Common.g_Func_Barcode.CutDatas[Select_CutTab].CountIndex = num2;
                }
            }
            // This runs whether or not a value was stored, including after a failed parse.
            MainWindow.undo_redo_setting();
        }

        private void lbl_CountText_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The dialog opens with the current count text. A null SendCommand is taken as no
            // change, and then the undo/redo update is skipped as well.
            SerialCommandWindow SerialCommandWindow = new SerialCommandWindow(Common.g_Func_Barcode.CutDatas[Select_CutTab].CountText, 10, 1);
            SerialCommandWindow.ShowDialog();
            if (SerialCommandWindow.SendCommand != null)
            {
                Common.g_Func_Barcode.CutDatas[Select_CutTab].CountText = SerialCommandWindow.SendCommand;
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// Edits EndChar of the selected tab's rule, which the label shows.
        /// </summary>
        private void lbl_EndChar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SerialCommandWindow SerialCommandWindow = new SerialCommandWindow(Common.g_Func_Barcode.CutDatas[Select_CutTab].EndChar, 10, 1);
            SerialCommandWindow.ShowDialog();
            if (SerialCommandWindow.SendCommand != null)
            {
                Common.g_Func_Barcode.CutDatas[Select_CutTab].EndChar = SerialCommandWindow.SendCommand;
                MainWindow.undo_redo_setting();
            }
        }

        private void lbl_EndCode_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The end code is global to the barcode settings, unlike EndChar and CountText, which
            // belong to each tab's rule.
            SerialCommandWindow SerialCommandWindow = new SerialCommandWindow(Common.g_Func_Barcode.EndCode, 10, 1);
            SerialCommandWindow.ShowDialog();
            if (SerialCommandWindow.SendCommand != null)
            {
                Common.g_Func_Barcode.EndCode = SerialCommandWindow.SendCommand;
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// Radio buttons and check boxes bound to a setting call this on Click, so the undo/redo
        /// state is refreshed after each user choice.
        /// </summary>
        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// The switch turns itself over in its own handler first; the change is then recorded.
        /// </summary>
        private void IsCutEne_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            MainWindow.undo_redo_setting();
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabControl TabControl = (TabControl)sender;
            // SelectedIndex is -1 when no tab is selected. That case is ignored, so Select_CutTab
            // stays a valid CutDatas index. Because SelectionChanged also bubbles up from
            // selectors inside the tabs, this handler can run without a tab change; it then stores
            // the same index again.
            if (TabControl.SelectedIndex >= 0)
            {
                Select_CutTab = TabControl.SelectedIndex;
            }
        }
    }
}
