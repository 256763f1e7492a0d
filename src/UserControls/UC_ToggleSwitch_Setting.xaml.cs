using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// UC_ToggleSwitch_Setting.xaml の相互作用ロジック
    /// 設定画面用トグル。印刷処理などが borderTrack / translateTransform / ellipseToggle を直接操作して
    /// ON 表示にすることもある。
    /// </summary>
    public partial class UC_ToggleSwitch_Setting : UserControl
    {
        /// <summary>
        /// BindsTwoWayByDefault lets a plain binding receive the toggled value without Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty IsOnProperty =
            DependencyProperty.Register("IsOn", typeof(bool), typeof(UC_ToggleSwitch_Setting),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOnChanged));

        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        /// <summary>
        /// ON 時のトラック色
        /// </summary>
        public Color TrackBackgroundOnColor { get; set; } = Colors.DodgerBlue;

        /// <summary>
        /// OFF 時のトラック色
        /// </summary>
        public Color TrackBackgroundOffColor { get; set; } = Colors.LightGray;

        public UC_ToggleSwitch_Setting()
        {
            InitializeComponent();
            // The change callback runs only when the value changes, so the default false state
            // must be drawn here.
            UpdateView();
        }

        private static void OnIsOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((UC_ToggleSwitch_Setting)d).UpdateView();
        }

        private void UpdateView()
        {
            borderTrack.Background = new SolidColorBrush(IsOn ? TrackBackgroundOnColor : TrackBackgroundOffColor);
            // The knob slides 10 units to the right when on, and the 1-unit gap moves to the
            // opposite side.
            translateTransform.X = IsOn ? 10 : 0;
            ellipseToggle.Margin = IsOn ? new Thickness(0, 0, 1, 0) : new Thickness(1, 0, 0, 0);
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (IsEnabled)
            {
                IsOn = !IsOn;
            }
        }
    }
}
