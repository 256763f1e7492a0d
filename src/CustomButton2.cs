using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace WelvaVia
{
    /// <summary>
    /// 選択画面（SelItemWindow）の選択ボタン。RadioButton なので同じ Group（GroupName）の中で
    /// 一つだけ選ばれ、選ばれたときに CheckedEvent、押されたときに ClickEvent が発生する。
    /// strName / strMemo は DataContext（CommonData）からのバインドパス（例 "signalIN[0].strName"）。
    /// PencilFlg が true のときは鉛筆を表示し、クリックでコメントを編集できる。
    /// このコントロールのデザインは Generic.xaml の CustomButton2 スタイルによる。
    /// </summary>
    public class CustomButton2 : RadioButton
    {
        private readonly TextBlock _txtName = new TextBlock();
        private readonly TextBlock _txtMemo = new TextBlock();
        private readonly TextBlock _txtPencil = new TextBlock();
        private string _strName = "";
        private string _strMemo = "";

        /// <summary>
        /// コメントの書き戻し用（strMemo のパスへ双方向バインド）
        /// </summary>
        private static readonly DependencyProperty MemoValueProperty =
            DependencyProperty.Register("MemoValue", typeof(string), typeof(CustomButton2));

        static CustomButton2()
        {
            // Without this the control would take the plain RadioButton style instead of the
            // CustomButton2 style in Generic.xaml.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CustomButton2), new FrameworkPropertyMetadata(typeof(CustomButton2)));
        }

        public CustomButton2()
        {
            StackPanel panel = new StackPanel();
            DockPanel top = new DockPanel();
            _txtPencil.Text = "✎";
            _txtPencil.Visibility = Visibility.Collapsed;
            _txtPencil.Cursor = Cursors.Hand;
            _txtPencil.Margin = new Thickness(4, 0, 0, 0);
            _txtPencil.MouseLeftButtonDown += Pencil_MouseLeftButtonDown;
            DockPanel.SetDock(_txtPencil, Dock.Right);
            top.Children.Add(_txtPencil);
            _txtName.HorizontalAlignment = HorizontalAlignment.Center;
            top.Children.Add(_txtName);
            _txtMemo.HorizontalAlignment = HorizontalAlignment.Center;
            _txtMemo.FontSize = 10;
            _txtMemo.Foreground = Brushes.DimGray;
            _txtMemo.TextTrimming = TextTrimming.CharacterEllipsis;
            panel.Children.Add(top);
            panel.Children.Add(_txtMemo);
            Content = panel;
        }

        /// <summary>
        /// 名称のバインドパス
        /// </summary>
        public string strName
        {
            get { return _strName; }
            set
            {
                _strName = value;
                // The Binding has no source, so it resolves against the DataContext the TextBlock
                // inherits from the button. Setting the path again replaces the old binding.
                _txtName.SetBinding(TextBlock.TextProperty, new Binding(value));
            }
        }

        /// <summary>
        /// コメントのバインドパス
        /// </summary>
        public string strMemo
        {
            get { return _strMemo; }
            set
            {
                _strMemo = value;
                _txtMemo.SetBinding(TextBlock.TextProperty, new Binding(value));
                // Bound on the button itself and two-way, so a new comment can be written back to
                // the same path.
                SetBinding(MemoValueProperty, new Binding(value) { Mode = BindingMode.TwoWay });
            }
        }

        /// <summary>
        /// ボタンのグループ名（GroupName と同じ）
        /// </summary>
        public string Group
        {
            get { return GroupName; }
            set { GroupName = value; }
        }

        /// <summary>
        /// 選択状態（IsChecked と同じ。true にすると CheckedEvent も発生する）
        /// </summary>
        public bool b_Checked
        {
            // A null IsChecked counts as false.
            get { return IsChecked == true; }
            set { IsChecked = value; }
        }

        /// <summary>
        /// 鉛筆（コメント編集）を表示するか
        /// </summary>
        public bool PencilFlg
        {
            get { return _txtPencil.Visibility == Visibility.Visible; }
            set { _txtPencil.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// Edits the comment the strMemo path points at. Handling the press keeps it from also
        /// selecting the button.
        /// </summary>
        private void Pencil_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Marked handled first, even when there is nothing to edit, so the press never selects
            // the button.
            e.Handled = true;
            // With no path there is no place to write the comment.
            if (string.IsNullOrEmpty(_strMemo))
            {
                return;
            }
            UserControls.Func_Name_Win win = new UserControls.Func_Name_Win((string)GetValue(MemoValueProperty) ?? "");
            win.Owner = Window.GetWindow(this);
            win.ShowDialog();
            // SetCurrentValue keeps the two-way binding in place, where SetValue would replace it,
            // and sends the text to the source.
            SetCurrentValue(MemoValueProperty, win.str_Text);
            BindingExpression be = _txtMemo.GetBindingExpression(TextBlock.TextProperty);
            if (be != null)
            {
                // Refreshes the shown comment even if the source raises no change notification.
                be.UpdateTarget();
            }
            MainWindow.undo_redo_setting();
        }
    }
}
