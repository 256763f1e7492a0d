/*
 * Code-behind for the free timer function panel, following the same pattern as the clock and
 * counter panels but without the frame animation. The constructor writes the selected item's tree
 * label from signalFREE. Renaming updates the memo, the bound label and entry 3 of the tree data.
 * Reset restores g_Func_Free for the item after confirmation and refreshes the display when the
 * change panel holds a control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WelvaVia;
using System.Collections.Generic;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Free.xaml の相互作用ロジック
    /// </summary>
    public partial class Func_Free : UserControl
    {
        private Main_Function _mainFunc = null;
        /// <summary>
        /// Dereferenced by the rename and reset handlers, so it must be set before they run.
        /// </summary>
        public Main_Function mainFunc { get { return _mainFunc; } set { _mainFunc = value; } }

        public StackPanel pnl_Func_Free_Select_Freepnl = new StackPanel();     //フリータイマでファイル選択したあとにロードし直すのでここで宣言

        public Func_Free()
        {
            InitializeComponent();

            //ラベルにバインディング
            lbl_Name.DataContext = MainWindow.m_CommonData;

            // Item 1 with memo "x" is labelled Free_Abb + "1 (x)", and with an empty memo just
            // Free_Abb + "1".
            if (MainWindow.m_CommonData.signalFREE[Common.g_Func_SelectItem[1] - 1].strMemo == "")
            {
                Common.tree_Select_Info.Func_tree = (Common.Free_Abb + Common.g_Func_SelectItem[1].ToString());
            }
            else
            {
                Common.tree_Select_Info.Func_tree = (Common.Free_Abb + Common.g_Func_SelectItem[1].ToString()
                    + " (" + MainWindow.m_CommonData.signalFREE[Common.g_Func_SelectItem[1] - 1].strMemo + ")");
            }
        }

        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            Common.chenge.Set_Func_free_img1_Image(Common.bmpImage_Name_ON);
        }

        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            Common.chenge.Set_Func_free_img1_Image(Common.bmpImage_Name_Nomal);
        }

        /// <summary>
        /// ファンクション名 上書き
        /// </summary>
        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The dialog result replaces the memo and the label unconditionally, even when it is
            // empty.
            Func_Name_Win dlg = new Func_Name_Win(MainWindow.m_CommonData.Func_free_lbl_name_Text);
            dlg.Owner = mainFunc.mainwindow;
            dlg.ShowDialog();

            MainWindow.m_CommonData.signalFREE[Common.g_Func_SelectItem[1] - 1].strMemo = dlg.str_Text;
            MainWindow.m_CommonData.Set_Func_free_lbl_name_Text(dlg.str_Text);

            // With an empty name, the tree node ends up as the abbreviation, the number and a
            // trailing space.
            if(dlg.str_Text != "")
            {
                dlg.str_Text = "(" + dlg.str_Text + ")";
            }

            List<Common.CTreeViewData> treeViewDatas = new List<Common.CTreeViewData>();
            // Children of tree entry 3 are indexed by the same zero-based item index as
            // signalFREE.
            treeViewDatas = Common.cTreeViewDatas[3].Func_tree_childoren;
            treeViewDatas[Common.g_Func_SelectItem[1] - 1].Set_Func_tree(Common.Free_Abb + Common.g_Func_SelectItem[1].ToString() + " " + dlg.str_Text);
        }

        private void Image_MouseDown_Reset(object sender, MouseButtonEventArgs e)
        {
            // A false confirmation returns before any data is touched.
            if (mainFunc.mainwindow.MessageBox_Ex_Window(1, 1,
                    this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()) == false) return;
            Common.g_Func_Free = Common.main.Free_Reset(Common.g_Func_SelectItem[1]-1, Common.g_Func_Free);
            Common.main.Free_Err_Clear(Common.g_Func_SelectItem[1]-1);
            // The refresh and undo/redo step are skipped while the change panel has no children.
            if (mainFunc.pnl_UserControl_Chenge.Children.Count != 0)
            {
                mainFunc.Disp_Chenge();
                mainFunc.Disp_Tree_Chenge();
                MainWindow.undo_redo_setting();
            }
        }
    }
}
