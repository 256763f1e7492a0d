/*
 * Code-behind for a clock-setting control that steps the hour or minute up or down through a
 * SimOperation. When a step returns true, it shifts the shared simulation date by one day. Each
 * step and each calendar date choice first shows a rotating spinner and awaits 250 ms, so the
 * spinner is drawn before the rest of the handler runs on the UI thread. The calendar button
 * toggles a calendar's visibility, and picking a date clears the edge flags of each date monitor
 * entry. SimOpe must be assigned before any repeat button is clicked.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;


namespace WelvaVia
{
    /// <summary>
    /// UpDownControl_Sim.xaml の相互作用ロジック
    /// </summary>
    public partial class UpDownControl_Sim : UserControl
    {
        private SimOperation _SimOpe;

        public UpDownControl_Sim()
        {
            InitializeComponent();
        }

        public SimOperation SimOpe
        {
            get { return _SimOpe; }
            set { _SimOpe = value; }
        }

        private async void RepeatButton_Click(object sender, RoutedEventArgs e)
        {
            RepeatButton btn = (RepeatButton)sender;
            bool change = false;
            Spinner.Visibility = Visibility.Visible;
            StartSpinnerAnimation();
            await Task.Delay(250);    // 0.25秒の待機
            // Tag "1" steps the hour and "2" the minute; any other tag leaves change false, so
            // only the spinner is hidden.
            if (btn.Tag.ToString() == "1")
            {
                // An empty hour text cancels the step, hiding the spinner first so it does not
                // stay on screen.
                if (SimulationWindow.m_SimulationData.ClockValueIO.Hour == "") { Spinner.Visibility = Visibility.Hidden; return; }
                change = _SimOpe.Time_TextChenge(true, 1);
            }
            else if (btn.Tag.ToString() == "2")
            {
                if (SimulationWindow.m_SimulationData.ClockValueIO.Min == "") { Spinner.Visibility = Visibility.Hidden; return; }
                change = _SimOpe.Time_TextChenge(true, 2);
            }
            Spinner.Visibility = Visibility.Hidden;
            if (change)
            {
                // A true result from the step moves SelectedDate one day forward; the down handler
                // mirrors this with minus one day.
                SimulationWindow.m_SimulationData.ClockValueIO.SelectedDate = SimulationWindow.m_SimulationData.ClockValueIO.SelectedDate.AddDays(1);
            }
        }

        private async void RepeatButton_Click_1(object sender, RoutedEventArgs e)
        {
            RepeatButton btn = (RepeatButton)sender;
            bool change = false;
            Spinner.Visibility = Visibility.Visible;
            StartSpinnerAnimation();
            await Task.Delay(250);    // 0.25秒の待機
            if (btn.Tag.ToString() == "1")
            {
                if (SimulationWindow.m_SimulationData.ClockValueIO.Hour == "") { Spinner.Visibility = Visibility.Hidden; return; }
                // Same as the up handler, but with false as the direction argument.
                change = _SimOpe.Time_TextChenge(false, 1);
            }
            else if (btn.Tag.ToString() == "2")
            {
                if (SimulationWindow.m_SimulationData.ClockValueIO.Min == "") { Spinner.Visibility = Visibility.Hidden; return; }
                change = _SimOpe.Time_TextChenge(false, 2);
            }
            Spinner.Visibility = Visibility.Hidden;
            if (change)
            {
                SimulationWindow.m_SimulationData.ClockValueIO.SelectedDate = SimulationWindow.m_SimulationData.ClockValueIO.SelectedDate.AddDays(-1);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Any state other than Collapsed, including Hidden, switches to Collapsed, so repeated
            // clicks alternate between shown and collapsed.
            if(calendar.Visibility == Visibility.Collapsed)
            {
                calendar.Visibility = Visibility.Visible;
            }
            else
            {
                calendar.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Each call replaces any running rotation on SpinnerRotate and restarts it at 0 degrees.
        /// The rotation keeps running after the spinner is hidden.
        /// </summary>
        private void StartSpinnerAnimation()
        {
            // 1秒で1回転するアニメーションを作成
            var animation = new System.Windows.Media.Animation.DoubleAnimation
            {
                From = 0,
                To = 360,
                Duration = TimeSpan.FromSeconds(1.0),
                RepeatBehavior = System.Windows.Media.Animation.RepeatBehavior.Forever
            };

            // RotateTransformのAngleプロパティにアニメーションを適用
            SpinnerRotate.BeginAnimation(RotateTransform.AngleProperty, animation);
        }

        private async void calendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            Spinner.Visibility = Visibility.Visible;
            StartSpinnerAnimation();
            await Task.Delay(250);    // 0.25秒の待機
            // Indexes 0 through Common.Clock_NUM minus 1, so DateMonitorIO must hold at least that
            // many entries.
            for (int i = 0; i < Common.Clock_NUM; i++)
            {
                MainWindow.m_CommonData.DateMonitorIO[i].IO_Edge = false;
                MainWindow.m_CommonData.DateMonitorIO[i].IO_Edge_OFF = false;
            }
            Spinner.Visibility = Visibility.Hidden;
        }
    }
}
