using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace WelvaVia
{
    /// <summary>
    /// UC_ToggleSwitch.xaml の相互作用ロジック
    /// クリックで IsOn を切り替えるスイッチ。IsOn は既定で双方向バインド（シミュレーションの RUN 入力など）。
    /// </summary>
    public partial class UC_ToggleSwitch : UserControl
    {
        /// <summary>
        /// Two-way by default, so a plain binding in XAML writes the clicked state back to its
        /// source.
        /// </summary>
        public static readonly DependencyProperty IsOnProperty =
            DependencyProperty.Register("IsOn", typeof(bool), typeof(UC_ToggleSwitch),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOnChanged));

        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        /// <summary>
        /// ON 時のトラック色
        /// </summary>
        public Color TrackBackgroundOnColor { get; set; } = Colors.LimeGreen;

        /// <summary>
        /// OFF 時のトラック色
        /// </summary>
        public Color TrackBackgroundOffColor { get; set; } = Colors.LightGray;

        public UC_ToggleSwitch()
        {
            InitializeComponent();
            // Painted once here because OnIsOnChanged does not fire while IsOn keeps its default
            // of false.
            UpdateView();
        }

        private static void OnIsOnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((UC_ToggleSwitch)d).UpdateView();
        }

        // The knob moves by the track width less the knob and its two 1px gaps.
        private void UpdateView()
        {
            // The colors are read only when IsOn changes, so setting a track color property on its
            // own does not repaint.
            borderTrack.Background = new SolidColorBrush(IsOn ? TrackBackgroundOnColor : TrackBackgroundOffColor);
            // Uses the Width set on the track and knob, not ActualWidth. Example: a track of 40
            // and a knob of 16 put the knob at X = 40 − 16 − 4 = 20.
            translateTransform.X = IsOn ? borderTrack.Width - ellipseToggle.Width - 4 : 0;
        }

        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A disabled switch ignores clicks, so the bound value stays as it is.
            if (IsEnabled)
            {
                IsOn = !IsOn;
            }
        }
    }
}
