/*
 * Code-behind for the clock function panel: it labels the selected clock item in the tree, lets
 * the user rename it, resets its settings, and slides page changes inside its frame. Item access
 * goes through Common.g_Func_SelectItem[1], a one-based item number that becomes a zero-based
 * index into signalJIKOKU and into the tree children. Renaming writes the same text to the signal
 * memo, the bound name label and the tree node, so the three stay in step. A navigation in the
 * frame is cancelled once, the old page is captured as an image, and the navigation is issued
 * again under a flag so the old page can be animated out.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Windows.Input;
using WelvaVia;
using System.Collections.Generic;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Interaction logic for Func_Clock.xaml
    /// </summary>
    public partial class Func_Clock : UserControl
    {
        /// <summary>
        /// Must be assigned before the rename or reset handlers run, because both use it to reach
        /// the main window and the display panel.
        /// </summary>
        private Main_Function _mainFunc  = null;
        public Main_Function mainFunc{get{return _mainFunc;} set{_mainFunc = value;}} 	  

        public Func_Clock()
        {
            InitializeComponent();

            //ラベルにバインディング
            lbl_Name.DataContext = MainWindow.m_CommonData;

            // Builds the tree label for the selected item. With item number 3 and memo "abc" the
            // text is Clock_Abb + "3 (abc)"; with an empty memo it is just Clock_Abb + "3". The
            // index g_Func_SelectItem[1] - 1 needs an item number of at least 1.
            if( MainWindow.m_CommonData.signalJIKOKU[Common.g_Func_SelectItem[1]-1].strMemo == "")
            {
                Common.tree_Select_Info.Func_tree = (Common.Clock_Abb + Common.g_Func_SelectItem[1].ToString());
            }
            else
            {
                Common.tree_Select_Info.Func_tree = (Common.Clock_Abb + Common.g_Func_SelectItem[1].ToString()
                    + " (" + MainWindow.m_CommonData.signalJIKOKU[Common.g_Func_SelectItem[1] - 1].strMemo + ")");
            }
        }

        /// <summary>
        /// Set just before the frame is told to navigate again, so that navigation is let through
        /// instead of being cancelled and animated a second time.
        /// </summary>
        private bool _allowDirectNavigation = false;
        private NavigatingCancelEventArgs _navArgs = null;

        private void Frame_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            // Only animates when a page is already shown. The first navigation into an empty
            // frame, and the re-issued navigation, pass straight through.
            if ((frame.Content != null) && (!_allowDirectNavigation))
            {
                e.Cancel = true;
                this._navArgs = e;

                //現在表示中の画面の画像を取得
                Frame targetFrame = this.frame;
                // Draws the current frame through a VisualBrush into a 96-DPI bitmap sized to the
                // frame's descendant bounds, truncated to whole pixels. Freezing makes the bitmap
                // read-only before it becomes the image source.
                Rect bounds = VisualTreeHelper.GetDescendantBounds(targetFrame);
                var currentRenderBitmap = new RenderTargetBitmap((int)bounds.Width, (int)bounds.Height, 96, 96, PixelFormats.Pbgra32);
                var currentDrawingvisual = new DrawingVisual();
                using( var dc = currentDrawingvisual.RenderOpen())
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
                // Re-issues the cancelled navigation. Because the flag is now set, this handler
                // lets it through, and the flag is cleared again at the end.
                this.frame.Navigate(this._navArgs.Content);
                
                //画像の表示をアニメーションで動かしながら隠す
                var currentAnimation = new ThicknessAnimation()
                {
                    From = new Thickness(0, 0, 0, 0),
                    To = new Thickness(-1 * frame.ActualWidth, 0, frame.ActualWidth, 0),
                    Duration = TimeSpan.FromMilliseconds(300)
                };
                // Both 300 ms margin animations start together. With a frame 400 wide, the
                // snapshot moves from margin 0 to (-400,0,400,0) and slides left out of view,
                // while the frame moves from (400,0,-400,0) to 0 and slides in from the right.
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
            // Cleared on every call, so the allowance covers a single navigation only.
            this._allowDirectNavigation = false;
        }

        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hovering swaps the rename icon to the ON bitmap; leaving restores the normal bitmap.
            Common.chenge.Set_Func_clock_img1_Image(Common.bmpImage_Name_ON);
        }

        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            Common.chenge.Set_Func_clock_img1_Image(Common.bmpImage_Name_Nomal);
        }

		/// <summary>
		/// ファンクション名 上書き
		/// </summary>
		private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
			// The dialog opens with the current name label text. Whatever str_Text holds after the
			// dialog closes, including an empty string, is stored as the memo and the label.
			Func_Name_Win dlg = new Func_Name_Win(MainWindow.m_CommonData.Func_clock_lbl_name_Text);
			dlg.Owner = mainFunc.mainwindow;
			dlg.ShowDialog();

			MainWindow.m_CommonData.signalJIKOKU[Common.g_Func_SelectItem[1] - 1].strMemo = dlg.str_Text;
			MainWindow.m_CommonData.Set_Func_clock_lbl_name_Text(dlg.str_Text);

			// Only the tree node gets parentheses. The name "abc" on item 3 becomes Clock_Abb + "3
			// (abc)", and an empty name gives Clock_Abb + "3 " with a trailing space.
			if(dlg.str_Text != "")
			{
				dlg.str_Text = "(" + dlg.str_Text + ")";
			}

			List<Common.CTreeViewData> treeViewDatas = new List<Common.CTreeViewData>();
			// Entry 10 of Common.cTreeViewDatas supplies the child nodes, indexed by the same
			// zero-based item index.
			treeViewDatas = Common.cTreeViewDatas[10].Func_tree_childoren;
			treeViewDatas[Common.g_Func_SelectItem[1] - 1].Set_Func_tree(Common.Clock_Abb + Common.g_Func_SelectItem[1].ToString() + " " + dlg.str_Text); 

		}

        private void Image_MouseDown_Reset(object sender, MouseButtonEventArgs e)
        {
            // Asks for confirmation with a message looked up by resource key; a false answer
            // returns without changing anything.
            if (mainFunc.mainwindow.MessageBox_Ex_Window(1, 1,
                    this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()) == false) return;
            // Replaces the shared clock settings with the result of resetting this item, then
            // clears the errors for the same index.
            Common.g_Func_Clock = Common.main.Clock_Reset(Common.g_Func_SelectItem[1]-1, Common.g_Func_Clock);

            Common.main.Clock_Err_Clear(Common.g_Func_SelectItem[1]-1);
            // Refreshes the display, the tree and the undo/redo state only when the change panel
            // currently holds a control.
            if (mainFunc.pnl_UserControl_Chenge.Children.Count != 0)
            {
                mainFunc.Disp_Chenge();
                mainFunc.Disp_Tree_Chenge();
                MainWindow.undo_redo_setting();
            }
        }
    }
}
