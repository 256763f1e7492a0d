/*
 * A WPF user control for the timer whose 1-based number is Common.g_Func_SelectItem[1], so every
 * array and tree lookup uses that number minus 1. Construction binds the name label to the shared
 * data and writes the tree caption from the timer abbreviation, number and any memo. The first
 * frame navigation passes straight through; each later one is cancelled, the current page is
 * snapshotted into the image, and the navigation is re-issued while the two slide side by side.
 * Image handlers swap hover pictures, rename the timer and reset it after confirmation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// func_tima.xaml の対話ロジック
    /// </summary>
    public partial class Func_Tima : UserControl
    {
        private Main_Function _mainFunc;

        /// <summary>
        /// Main_Functionのプロパティ
        /// </summary>
        public Main_Function mainFunc
        {
            get => _mainFunc;
            set => _mainFunc = value;
        }

        /// <summary>
        /// Set just before the handler re-issues a navigation, so that navigation is not cancelled
        /// again; cleared at the end of every handler call.
        /// </summary>
        bool _allowDirectNavigation = false;
        NavigatingCancelEventArgs _navArgs;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Func_Tima()
        {
            InitializeComponent();

            name_txt.DataContext = MainWindow.m_CommonData;

            //既にメモが入っているかの判別
            if (MainWindow.m_CommonData.signalTIMER[Common.g_Func_SelectItem[1] - 1].strMemo != "")
            {
                // Example: timer 3 with memo "A" gives Tima_Abb + "3 (A)"; with no memo the
                // caption is Tima_Abb + "3".
                Common.tree_Select_Info.Func_tree = Common.Tima_Abb + Common.g_Func_SelectItem[1].ToString() +
                                                             " (" + MainWindow.m_CommonData.signalTIMER[Common.g_Func_SelectItem[1] - 1].strMemo + ")";
            }
            else
            {
                Common.tree_Select_Info.Func_tree = Common.Tima_Abb + Common.g_Func_SelectItem[1].ToString();
            }
        }
        
        /// <summary>
        /// 再フレーム化時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frame_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            // An empty frame has nothing to snapshot, so the first page loads without animation.
            if (frame.Content != null)
            {
                if (!_allowDirectNavigation)
                {
                    // The requested navigation is stopped here and repeated below once the old
                    // page has been captured.
                    e.Cancel = true;
                    _navArgs = e;
                    var frame = this.frame;
                    var bounds = VisualTreeHelper.GetDescendantBounds(frame);
                    // The bitmap is sized from the frame's descendant bounds at 96 dpi, so the
                    // snapshot matches the frame's current drawn size.
                    var bitmap = new RenderTargetBitmap((int)bounds.Width, (int)bounds.Height, 96.0, 96.0, PixelFormats.Pbgra32);
                    // Render:
                    var visual = new DrawingVisual();
                    using (var context = visual.RenderOpen())
                    {
                        var brush = new VisualBrush(frame);
                        context.DrawRectangle(brush, null, bounds);
                    }
                    bitmap.Render(visual);
                    // Freezing makes the bitmap read-only before it is shown as the image source.
                    bitmap.Freeze();
                    this.image.Source = bitmap;
                    _allowDirectNavigation = true;
                    // Because the flag is now true, a Navigating event raised by this call goes
                    // through without another snapshot.
                    frame.Navigate(_navArgs.Content);

                    // Slide the frame in and the snapshot out:
                    var transition = new ThicknessAnimation();
                    // With a frame width of 400 this starts at Thickness(400,0,-400,0), one full
                    // width to the right, and returns to zero over 300 ms.
                    transition.From = new Thickness(this.frame.ActualWidth, 0, -1 * this.frame.ActualWidth, 0);
                    transition.To = new Thickness(0, 0, 0, 0);
                    transition.Duration = TimeSpan.FromMilliseconds(300);
                    this.frame.BeginAnimation(FrameworkElement.MarginProperty, transition);

                    var ImageTransition = new ThicknessAnimation();
                    ImageTransition.From = new Thickness(0, 0, 0, 0);
                    // Runs together with the frame animation, moving the snapshot one width to the
                    // left so the old page leaves as the new one enters.
                    ImageTransition.To = new Thickness(-1 * this.frame.ActualWidth, 0, this.frame.ActualWidth, 0);
                    ImageTransition.Duration = TimeSpan.FromMilliseconds(300);
                    this.image.BeginAnimation(FrameworkElement.MarginProperty, ImageTransition);
                }
            }
            // Reset on every call, so the next user navigation is animated again.
            _allowDirectNavigation = false;
        }

        private void Image_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Common.chenge.Set_Func_tima_img1_Image(Common.bmpImage_Name_ON);
        }

        private void Image_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Common.chenge.Set_Func_tima_img1_Image(Common.bmpImage_Name_Nomal);
        }

        private void Image_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The dialog opens with the current label text, and ShowDialog blocks until it closes.
            Func_Name_Win func_name_Win = new Func_Name_Win(MainWindow.m_CommonData.Func_tima_lbl_name_Text);
            func_name_Win.Owner = mainFunc.mainwindow;
            func_name_Win.ShowDialog();
            //入力された文字列を表示
            MainWindow.m_CommonData.signalTIMER[Common.g_Func_SelectItem[1] - 1].strMemo = func_name_Win.str_Text;
            MainWindow.m_CommonData.Set_Func_tima_lbl_name_Text(func_name_Win.str_Text);
            // An empty name adds no parentheses, so the tree caption ends with the number and a
            // space.
            if (func_name_Win.str_Text != "")
            {
                func_name_Win.str_Text = "(" + func_name_Win.str_Text + ")";
            }

            //ツリービュー変更
            var ShiftItemSource = Common.cTreeViewDatas[0].Func_tree_childoren;
            // The tree child index is the same zero-based timer index used for the signalTIMER
            // array.
            ShiftItemSource[Common.g_Func_SelectItem[1] - 1].Set_Func_tree(Common.Tima_Abb + Common.g_Func_SelectItem[1].ToString() + " " + func_name_Win.str_Text);
        }

        private void Image_MouseDown_Reset(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A false result (cancel) returns before any data is reset.
            if (mainFunc.mainwindow.MessageBox_Ex_Window(1, (int)Common.Button_Info.OK_CANCEL,
                    FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()) == false)
            {
                return;
            }

            //復旧値の表示も訂正
            Common.g_Func_Tima = Common.main.Tima_Reset(Common.g_Func_SelectItem[1] - 1, Common.g_Func_Tima);

            // 訂正履歴をクリア
            Common.main.Tima_Err_Clear(Common.g_Func_SelectItem[1] - 1);

            //設定変更フラグチェック
            if (mainFunc.pnl_UserControl_Chenge.Children.Count != 0)
            {
                //編集中の場合復旧値のみ表示
                mainFunc.Disp_Chenge();
                // Runs only while the edit panel holds a control, after Disp_Chenge, so the tree
                // captions show the restored values.
                mainFunc.Disp_Tree_Chenge();

                // Undo/Redo対象の操作履歴を削除
                MainWindow.undo_redo_setting();

            }
        }
    }
}
