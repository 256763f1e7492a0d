/*
 * Code-behind for the counter function panel. It mirrors the clock panel but works on
 * signalCOUNTER, Counta_Abb, g_Func_Counta and tree entry 1. The constructor labels the selected
 * item in the tree. The rename handler keeps the memo, the bound label and the tree node in step.
 * The reset handler restores the item's settings after confirmation. Frame navigations are
 * cancelled once and replayed so the old page slides out as a snapshot while the new one slides
 * in.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Windows.Input;
using System.Collections.Generic;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Counta.xaml の相互作用ロジック
    /// </summary>
    public partial class Func_Counta : UserControl
    {
        private Main_Function _mainFunc = null;
        /// <summary>
        /// Must be assigned before the rename or reset handlers run, since both reach the main
        /// window and display panel through it.
        /// </summary>
        public Main_Function mainFunc { get { return _mainFunc; } set { _mainFunc = value; } } 	

        public Func_Counta()
        {
            InitializeComponent();

            //ラベルにバインディング
            name_txt.DataContext =  MainWindow.m_CommonData;

            // Item number 2 with memo "in" gives Counta_Abb + "2 (in)"; an empty memo gives
            // Counta_Abb + "2". The stored memo sits at zero-based index 1.
            if (MainWindow.m_CommonData.signalCOUNTER[Common.g_Func_SelectItem[1] - 1].strMemo == "")
            {
                Common.tree_Select_Info.Func_tree = (Common.Counta_Abb + Common.g_Func_SelectItem[1].ToString());
            }
            else
            {
                Common.tree_Select_Info.Func_tree = (Common.Counta_Abb + Common.g_Func_SelectItem[1].ToString()
                    + " (" + MainWindow.m_CommonData.signalCOUNTER[Common.g_Func_SelectItem[1] - 1].strMemo + ")");
            }
        }

        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            Common.chenge.Set_Func_counta_img1_Image(Common.bmpImage_Name_ON);
        }

        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            Common.chenge.Set_Func_counta_img1_Image(Common.bmpImage_Name_Nomal);
        }

		/// <summary>
		/// ファンクション名 上書き
		/// </summary>
		private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
			// The dialog starts from the current label text, and its result is stored even if it
			// is empty.
			Func_Name_Win dlg = new Func_Name_Win(MainWindow.m_CommonData.Func_counta_lbl_name_Text);
			dlg.Owner = mainFunc.mainwindow;
			dlg.ShowDialog();

			MainWindow.m_CommonData.signalCOUNTER[Common.g_Func_SelectItem[1] - 1].strMemo = dlg.str_Text;
			MainWindow.m_CommonData.Set_Func_counta_lbl_name_Text(dlg.str_Text);

			// Parentheses are added for the tree node only. An empty name leaves Counta_Abb plus
			// the number and a trailing space.
			if (dlg.str_Text != "")
			{
				dlg.str_Text = "(" + dlg.str_Text + ")";
			}

			List<Common.CTreeViewData> treeViewDatas = new List<Common.CTreeViewData>();
			// Entry 1 of Common.cTreeViewDatas holds this panel's child nodes, indexed by the
			// zero-based item index.
			treeViewDatas = Common.cTreeViewDatas[1].Func_tree_childoren;
			treeViewDatas[Common.g_Func_SelectItem[1] - 1].Set_Func_tree(Common.Counta_Abb + Common.g_Func_SelectItem[1].ToString() + " " + dlg.str_Text);
        }

        /// <summary>
        /// Lets one re-issued navigation through the handler without triggering another cancel and
        /// animation.
        /// </summary>
        private bool _allowDirectNavigation = false;
        private NavigatingCancelEventArgs _navArgs = null;

        private void Frame_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            // Runs only when a page is already shown and no replay is in progress.
            if ((frame.Content != null) && (!_allowDirectNavigation))
            {
                e.Cancel = true;
                this._navArgs = e;

                //現在表示中の画面の画像を取得
                Frame targetFrame = this.frame;
                Rect bounds = VisualTreeHelper.GetDescendantBounds(targetFrame);
                // Captures the frame at 96 DPI, with its bounds truncated to whole pixels, so the
                // old page can stay visible in the image while the frame changes.
                var currentRenderBitmap = new RenderTargetBitmap((int)bounds.Width, (int)bounds.Height, 96, 96, PixelFormats.Pbgra32);
                var currentDrawingvisual = new DrawingVisual();
                using (var dc = currentDrawingvisual.RenderOpen())
                {
                    var brush = new VisualBrush(targetFrame);
                    dc.DrawRectangle(brush, null, bounds);
                }
                currentRenderBitmap.Render(currentDrawingvisual);
                currentRenderBitmap.Freeze();
                //currentrenderbitmapが、現在の画面の画像

                //取得した画像を表示
                this.image.Source = currentRenderBitmap;

                //画像の表示を開始
                //まず先に画面を遷移させて

                this._allowDirectNavigation = true;
                // The replayed navigation sees the flag set and passes; the flag is reset when
                // this handler ends.
                this.frame.Navigate(this._navArgs.Content);

                //画像の表示をアニメーションで動かしながら隠す
                var currentAnimation = new ThicknessAnimation()
                {
                    From = new Thickness(0, 0, 0, 0),
                    To = new Thickness(-1 * frame.ActualWidth, 0, frame.ActualWidth, 0),
                    Duration = TimeSpan.FromMilliseconds(300)
                };
                // For a frame 300 wide, the snapshot slides from margin 0 to (-300,0,300,0) while
                // the frame slides from (300,0,-300,0) to 0, both over 300 ms.
                this.image.BeginAnimation(MarginProperty, currentAnimation);

                //画像の読み込みが終わったので、画面を表示
                var nextAnimation = new ThicknessAnimation()
                {
                    From = new Thickness(this.frame.ActualWidth, 0, -1 * this.frame.ActualWidth, 0),
                    To = new Thickness(0, 0, 0, 0),
                    Duration = TimeSpan.FromMilliseconds(300)
                };
                this.frame.BeginAnimation(MarginProperty, nextAnimation);
            }
            // Reset on every call so the allowance never outlives one navigation.
            this._allowDirectNavigation = false;
        }

        private void Image_MouseDown_Reset(object sender, MouseButtonEventArgs e)
        {
            // Stops without changes if the confirmation dialog returns false.
            if (mainFunc.mainwindow.MessageBox_Ex_Window(1, 1,
                this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()) == false) return;
            // Stores the reset counter settings back into the shared field, then clears that
            // item's errors.
            Common.g_Func_Counta = Common.main.Counta_Reset(Common.g_Func_SelectItem[1]-1, Common.g_Func_Counta);
            Common.main.Counta_Err_Clear(Common.g_Func_SelectItem[1]-1);
            // The display, tree and undo/redo refresh happen only when the change panel is not
            // empty.
            if (mainFunc.pnl_UserControl_Chenge.Children.Count != 0)
            {
                mainFunc.Disp_Chenge();
                mainFunc.Disp_Tree_Chenge();
                MainWindow.undo_redo_setting();
            }
        }
    }
}
