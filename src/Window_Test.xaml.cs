/*
 * Provides a control window for a serial delay routine: it fills a delay combo box, keeps Stop,
 * End and sleep_index as public properties, and lets the user pause, resume or end. Resume passes
 * this window to Func_Serial.DelaySample on a background task; End sets the flag, closes the
 * window and resets Func_Serial.n.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace WelvaVia
{
    /// <summary>
    /// Window_Test.xaml の相互作用ロジック
    /// </summary>
    public partial class Window_Test : Window
    {
        private int _sleep_index;
        private bool _Stop;
        private bool _End;
        private UserControls.Func_Serial serial;
        public int sleep_index
        {
            get
            {
                return _sleep_index;
            }
            set
            {
                _sleep_index = value;
            }
        }

        public bool Stop
        {
            get
            {
                return _Stop;
            }
            set
            {
                _Stop = value;
            }
        }

        public bool End
        {
            get
            {
                return _End;
            }
            set
            {
                _End = value;
            }
        }

        public ListBox lstSave
        {
            get
            {
                return _lstSave;
            }
            set
            {
                _lstSave = value;
            }
        }

        private ListBox _lstSave = new ListBox();

        public Window_Test(UserControls.Func_Serial _serial)
        {
            InitializeComponent();            

            // Adds six choices from 0ms to 500ms in 100 ms steps, so SelectedIndex i shows i × 100
            // ms; index 3 shows 300ms.
            for (int i = 0; i < 6; i++)
            {
                Label itemLb = new Label();
                itemLb.Content = ((i * 100).ToString() + "ms");
                Sleep_cmb.Items.Add(itemLb);
            }
            // Resume stays disabled until Stop is pressed, so only one of Stop and Resume is
            // enabled at a time.
            Re_btn.IsEnabled = false;

            serial = _serial;
        }

        private void Stop_btn_Click(object sender, RoutedEventArgs e)
        {
            // 停止
            _Stop = true;

            // 状態をリセット
            Stop_btn.IsEnabled = false;
            Re_btn.IsEnabled = true;
        }

        private void Re_btn_Click(object sender, RoutedEventArgs e)
        {
            // 再開
            _Stop = false;

            // 状態をリセット
            Stop_btn.IsEnabled = true;
            Re_btn.IsEnabled = false;

            // 別スレッドにて動作(UI用)
            var task = new Task(() =>
            {
                // 再開
                serial.DelaySample(this);
            });
            task.Start();
        }

        private void END_btn_Click(object sender, RoutedEventArgs e)
        {
            // 終了
            _End = true;

            // Window 表示できない状態
            this.Close();

            UserControls.Func_Serial.n = 0;
        }

        private void Sleep_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            // Only the index is kept, not milliseconds; the shown value is the index times 100,
            // following the list built in the constructor.
            _sleep_index = combo.SelectedIndex;
        }

    }
}
