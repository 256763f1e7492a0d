/*
 * Builds a monitor window for serial communication. The three header text fields take the shared
 * monitor data as their binding source. For each of the SERIAL_NUM slots the constructor builds
 * two rows in code. One row holds the slot number, a read-only box bound to that slot's DisValue
 * and a label naming its receive base. The other holds the number and a label bound to MatchText.
 * Closing is turned into hiding unless Close_flg is set, so the same instance and its bindings can
 * be shown again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Interop;
using System.Collections.ObjectModel;

namespace WelvaVia.Forms
{
    /// <summary>
    /// MonitorSerialWin.xaml の相互作用ロジック
    /// </summary>
    public partial class MonitorSerialWin : Window
    {
        #region シリアル通信受信ログのクラス
        /// <summary>
        /// Holds one log line so that a list can bind to each entry through its LogText.
        /// </summary>
        public class SerialLogList
        {
            public string LogText
            {
                get;
                set;
            }
        }

        public ObservableCollection<SerialLogList> SerialLog_Item
        {
            set { _SerialLog_Items = value; }
            get { return _SerialLog_Items; }
        }

        /// <summary>
        /// Created when the window is built, so the property is not null unless a caller assigns
        /// null.
        /// </summary>
        ObservableCollection<SerialLogList> _SerialLog_Items = new ObservableCollection<SerialLogList>();

        #endregion

        /// <summary>
        /// Stays false while the window should survive a close request; the Closing handler lets
        /// the window really close only once an owner sets this to true.
        /// </summary>
        public bool Close_flg = false;

        public MonitorSerialWin()
        {
            InitializeComponent();

            // Takes over the main window's resource dictionary, so the FindResource lookups below
            // resolve against the same keys as the main window.
            this.Resources = MainWindow.m_CommonData.main.Resources;
            SerialDevice_Text.DataContext = MainWindow.m_CommonData.monitorData;
            ReceiveData_Text.DataContext = MainWindow.m_CommonData.monitorData;
            TrimmingData_Text.DataContext = MainWindow.m_CommonData.monitorData;
            // In scan-code reading mode the trimmed-data field and its label are collapsed, so
            // they take no layout space.
            if (Common.g_Func_Serial_Set.Mode_index == (int)Common.read_mode.スキャンコード読取り)
            {
                TrimmingData_Text.Visibility = System.Windows.Visibility.Collapsed;
                TrimmingData_Label.Visibility = System.Windows.Visibility.Collapsed;
            }
            //シリアル通信　信号登録情報
            for (int i = 0; i < CommonData.SERIAL_NUM; i++)
            {
                //グループの作成
                Grid grid = new Grid();
                grid.Margin = new Thickness(0, 2, 0, 2);

                //各グループの幅を決める
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                // Columns are Auto for the number, star for the value (it takes all remaining
                // width) and Auto for the base name.
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });

                //番号
                Label indexTexts = new Label();
                indexTexts.MinWidth = 35;
                indexTexts.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                indexTexts.VerticalContentAlignment = VerticalAlignment.Center;
                // Shown numbers are one-based, so slot 0 is labelled 1.
                indexTexts.Content = (i + 1).ToString();

                //表示半角文字列
                TextBox disvalue_text = new TextBox();
                disvalue_text.BorderThickness = new Thickness(0);
                disvalue_text.IsReadOnly = true;
                disvalue_text.HorizontalAlignment = HorizontalAlignment.Stretch;
                disvalue_text.TextAlignment = TextAlignment.Left;
                disvalue_text.VerticalAlignment = VerticalAlignment.Center;
                disvalue_text.Background = Brushes.WhiteSmoke;
                // Each row binds to the SerialMonitor element with the same index, so that
                // collection must hold at least SERIAL_NUM entries or the indexer throws.
                disvalue_text.DataContext = MainWindow.m_CommonData.SerialMonitor[i];
                disvalue_text.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("DisValue"));

                //表示形式
                TextBlock DispKind_Text = new TextBlock();
                DispKind_Text.Margin = new Thickness(5, 0, 5, 0);
                DispKind_Text.Background = Brushes.DarkGray;
                DispKind_Text.Foreground = Brushes.WhiteSmoke;

                // The label follows the slot's configured receive base; a value matching none of
                // the four cases leaves the label empty.
                switch (Common.g_Func_Serial[i].RecBaseData)
                {
                    case ((int)Common.port_base.DEC):
                        // FindResource throws if the key is absent from the shared resources.
                        DispKind_Text.Text = this.FindResource("十進数").ToString();
                        break;
                    case ((int)Common.port_base.SS_Hex):
                        DispKind_Text.Text = this.FindResource("十六進数符号有").ToString();
                        break;
                    case ((int)Common.port_base.NS_Hex):
                        DispKind_Text.Text = this.FindResource("十六進数符号無").ToString();
                        break;
                    case ((int)Common.port_base.ASCII):
                        DispKind_Text.Text = this.FindResource("文字列").ToString();
                        break;
                }
                DispKind_Text.TextAlignment = System.Windows.TextAlignment.Center;
                DispKind_Text.VerticalAlignment = VerticalAlignment.Center;

                //gridに追加
                grid.Children.Add(DispKind_Text);
                // The order of the children does not decide position; the SetColumn calls do, so
                // the base label ends up on the right even though it is added first.
                grid.Children.Add(indexTexts);
                grid.Children.Add(disvalue_text);
                Grid.SetColumn(indexTexts, 0);
                Grid.SetColumn(disvalue_text, 1);
                Grid.SetColumn(DispKind_Text, 2);

                SerialValue_ListBox.Items.Add(grid);
            }

            //シリアル通信内のマッチング文字列
            for (int i = 0; i < CommonData.SERIAL_NUM; i++)
            {
                //グループの作成
                Grid grid = new Grid();
                grid.Margin = new Thickness(0, 2, 0, 2);

                //各グループの幅を決める
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                // The match list has only two columns: the number, and a star column for the
                // matching string.
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });

                //番号
                Label indexTexts = new Label();
                indexTexts.MinWidth = 35;
                indexTexts.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
                indexTexts.VerticalContentAlignment = VerticalAlignment.Center;
                indexTexts.Content = (i + 1).ToString();

                //表示半角文字列
                Label MatchText_lab = new Label();
                MatchText_lab.HorizontalAlignment = HorizontalAlignment.Stretch;
                MatchText_lab.Margin = new Thickness(5, 0, 5, 0);
                MatchText_lab.HorizontalContentAlignment = HorizontalAlignment.Left;
                MatchText_lab.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                MatchText_lab.Background = Brushes.WhiteSmoke;
                MatchText_lab.DataContext = MainWindow.m_CommonData.SerialMonitor[i];
                // The binding targets Content because this is a Label rather than a TextBox.
                MatchText_lab.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("MatchText"));

                //gridに追加
                grid.Children.Add(indexTexts);
                grid.Children.Add(MatchText_lab);
                Grid.SetColumn(indexTexts, 0);
                Grid.SetColumn(MatchText_lab, 1);

                SerialMatch_ListBox.Items.Add(grid);
            }
        }

        #region シリアル通信のそれぞれの信号表示のエクスパンダの動き
        private void Signal_All_Expander_Expanded(object sender, RoutedEventArgs e)
        {
            // Expanding adds 315 to the width and collapsing takes off the same amount, so each
            // expand/collapse pair leaves the width unchanged.
            this.Width = this.Width + 315;
        }

        private void Signal_All_Expander_Collapsed(object sender, RoutedEventArgs e)
        {
            this.Width = this.Width - 315;
        }
        #endregion

        #region Window状態の監視
        
        private void MonitorserialWindow_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling the close and hiding the window keeps this instance alive for reuse; the
            // close goes ahead only after Close_flg becomes true.
            if (Close_flg == false)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        #endregion

    }
}
