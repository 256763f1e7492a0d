using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace WelvaVia
{
    /// <summary>
    /// ログ出力設定の信号チェックボックス。strName / strMemo は DataContext（CommonData）からの
    /// バインドパス（例 "signalIN[2].strName"）で、名称とコメントを並べて表示する。
    /// Type は信号の種類（LogSettingWindow の配列選択）、Id はその配列の添字。
    /// </summary>
    public class CustomLogCheckBox : CheckBox
    {
        private readonly TextBlock _txtName = new TextBlock();
        private readonly TextBlock _txtMemo = new TextBlock();
        private string _strName = "";
        private string _strMemo = "";

        /// <summary>
        /// 信号の種類
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// 信号の配列上の番号（0 開始）
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 名称のバインドパス
        /// </summary>
        public string strName
        {
            get { return _strName; }
            set
            {
                _strName = value;
                // The path resolves against the inherited DataContext. Setting it again replaces
                // the earlier binding.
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
            }
        }

        public CustomLogCheckBox()
        {
            StackPanel panel = new StackPanel() { Orientation = Orientation.Horizontal };
            // The minimum width lines up the comments of rows whose names are narrower than 60.
            _txtName.MinWidth = 60;
            _txtMemo.Margin = new Thickness(6, 0, 0, 0);
            _txtMemo.Foreground = System.Windows.Media.Brushes.DimGray;
            panel.Children.Add(_txtName);
            panel.Children.Add(_txtMemo);
            Content = panel;
            VerticalContentAlignment = VerticalAlignment.Center;
            Margin = new Thickness(2);
        }
    }
}
