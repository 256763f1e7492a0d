/*
 * Builds and drives a WPF settings page whose controls edit the shared MainWindow.m_CommonData
 * model, covering DHCP mode, timeout, a clock value, a cycle value, the barcode keyboard layout, a
 * project name and the IpLimit/IpScope address lists. Parameter_Set fills two panels with
 * IPadress_TextBox controls whose DataContext is an entry of an EtherData instance, while the
 * radio-button handlers write fixed string or integer codes into the model and switch which inputs
 * are enabled. Numeric text boxes follow a focus cycle: GotFocus saves the current text in str,
 * PreviewTextInput and paste blocking limit what can be typed, and LostFocus checks the result
 * against Common's min/max constants, restores str on failure, pushes the binding and calls
 * MainWindow.undo_redo_setting. The clock buttons set Common.main.test_num around a Write_Pro or
 * Read_Pro call, and the read path first opens the USB device and calls Send0RV_Main(1), then
 * copies the clock fields out of MainWindow.m_Comp_CommonData.
 */
using WelvaVia.UserControls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Windows.Controls.Primitives;

namespace WelvaVia
{
    /// <summary>
    /// Parameter.xaml の相互作用ロジック
    /// </summary>
    public partial class Parameter : System.Windows.Controls.UserControl
    {
        private MainWindow _Main;
        /// <summary>
        /// Plain get/set over _Main; nothing in this class reads it, since the handlers reach the
        /// window through Common.main or MainWindow.m_CommonData.main.
        /// </summary>
        public MainWindow Main
        {
            get { return _Main; }
            set { _Main = value; }
        }

        /// <summary>
        /// Text of the text box that last got focus, saved by TextBox_GotFocus and written back by
        /// the LostFocus handlers when the new text is empty or rejected. One field serves every
        /// text box, so it is correct only because a box's GotFocus always comes before its own
        /// LostFocus.
        /// </summary>
        String str = "";
        public Parameter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 固定パラメータを設定する
        /// </summary>
        /// <param name="etherData">設定</param>
        public void Parameter_Set(EtherData etherData)
        {
            // Both panels are emptied first, so calling Parameter_Set again replaces the generated
            // controls instead of adding a second set.
            IPLimit_pnl.Children.Clear();
            IPScope_pnl.Children.Clear();

            // アクセス許可IPアドレス からの IPアドレス 設定
            IPadress_TextBox ip = new IPadress_TextBox();
            // Requires IpLimit to hold at least two entries, [0] and [1]; each IPadress_TextBox
            // binds against the entry it is given as DataContext. Only this first box gets a Name.
            ip.DataContext = etherData.IpLimit[0];
            ip.Name = "IpLimit1_TextBox";
            IPLimit_pnl.Children.Add(ip);

            // A "～" separator between the two IpLimit boxes shows them as a from/to pair.
            TextBlock tb = new TextBlock();
            tb.Text = "～";
            tb.Margin = new Thickness(10, 0, 10, 0);
            IPLimit_pnl.Children.Add(tb);

            ip = new IPadress_TextBox();
            ip.DataContext = etherData.IpLimit[1];
            IPLimit_pnl.Children.Add(ip);

            // アクセス許可IPアドレス への IPアドレス 設定
            for (int i = 0; i < 10; ++i)
            {
                // One horizontal row per IpScope entry: a right-aligned 1-based index label (1 to
                // 10) followed by an address box, so IpScope needs at least 10 entries or the
                // indexer throws.
                StackPanel sp = new StackPanel();
                sp.Orientation = Orientation.Horizontal;
                sp.Margin = new Thickness(0, 5, 20, 5);

                tb = new TextBlock();
                tb.MinWidth = 20;
                tb.TextAlignment = TextAlignment.Right;
                tb.Text = (i + 1).ToString();
                tb.Margin = new Thickness(0, 0, 5, 0);

                sp.Children.Add(tb);

                ip = new IPadress_TextBox();
                ip.DataContext = etherData.IpScope[i];
                sp.Children.Add(ip);

                IPScope_pnl.Children.Add(sp);
            }
        }

        /// <summary>
        /// Signature matches EventHandler so it can be attached to a timer's tick event; each tick
        /// refreshes only the "now" display and leaves the model alone.
        /// </summary>
        public void timerEvent(object source, EventArgs e)
        {
            nowdate_update();
        }

        public void nowdate_update()
        {
            // Custom format gives a zero-padded, 24-hour "yyyy-MM-dd HH:mm:ss" string, the same
            // layout the read path builds for CTDate.
            Date_Now_Input.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public void date_update()
        {
            // Each part is kept as a zero-padded string ("MM", "dd", "HH" and so on), the same
            // form that DateReadButton_Click copies in from m_Comp_CommonData.
            MainWindow.m_CommonData.ctData.Year = System.DateTime.Now.ToString("yyyy");
            MainWindow.m_CommonData.ctData.Month = System.DateTime.Now.ToString("MM");
            MainWindow.m_CommonData.ctData.Day = System.DateTime.Now.ToString("dd");
            MainWindow.m_CommonData.ctData.Hour = System.DateTime.Now.ToString("HH");
            MainWindow.m_CommonData.ctData.Minutes = System.DateTime.Now.ToString("mm");
            MainWindow.m_CommonData.ctData.Seconds = System.DateTime.Now.ToString("ss");

            Date_Now_Input.Text = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Date_Year_Input.Text = System.DateTime.Now.ToString("yyyy");
            Date_Month_Input.Text = System.DateTime.Now.ToString("MM");
            Date_Day_Input.Text = System.DateTime.Now.ToString("dd");
            Date_Hour_Input.Text = System.DateTime.Now.ToString("HH");
            Date_Minute_Input.Text = System.DateTime.Now.ToString("mm");
            Date_Second_Input.Text = System.DateTime.Now.ToString("ss");

            // Turns the stored strings back into a DateTime only to get its weekday; DayOfWeek
            // runs from Sunday = 0 to Saturday = 6, so WeekLabel needs seven entries in that
            // order.
            var myWeek = new System.DateTime(int.Parse(MainWindow.m_CommonData.ctData.Year), int.Parse(MainWindow.m_CommonData.ctData.Month), int.Parse(MainWindow.m_CommonData.ctData.Day));
            var dayOfWeek = myWeek.DayOfWeek;
            MainWindow.m_CommonData.ctData.Week = MainWindow.m_CommonData.ctData.WeekLabel[(int)dayOfWeek];

        }

        #region Parameter_Prg
        /// <summary>
        /// 時刻量産機能
        /// </summary>
        private void DateWriteButton_Click(object sender, RoutedEventArgs e)
        {
            //--------------------------
            // Write
            //--------------------------
            Common.main.test_num = 12;
            // test_num is set only around this call and put back to 0 afterwards whether or not
            // Write_Pro returns true; the confirmation dialog appears only on success. The
            // Japanese text is a resource key, and FindResource throws if no resource has that
            // key.
            if (Common.main.Write_Pro())
            {
                Common.main.MessageBox_Ex_Window(0, 0, this.FindResource("登録が完了しました。").ToString());
            }
            Common.main.test_num = 0;
        }

        /// <summary>
        /// Same write flow as DateWriteButton_Click, but with test_num 13 instead of 12.
        /// </summary>
        private void DateWriteButton2_Click(object sender, RoutedEventArgs e)
        {
            //--------------------------
            // Write
            //--------------------------
            Common.main.test_num = 13;
            if (Common.main.Write_Pro())
            {
                Common.main.MessageBox_Ex_Window(0, 0, this.FindResource("登録が完了しました。").ToString());
            }
            Common.main.test_num = 0;
        }

        /// <summary>
        /// 時刻量産機能
        /// 読込みボタン
        /// </summary>
        private void DateReadButton_Click(object sender, RoutedEventArgs e)
        {
            // Any early return below must also reset test_num to 0, as the USB failure branch
            // does.
            Common.main.test_num = 12;

            // Deviceの状態を確認しURB通信(USB I/F制御)オープン処理
            if (!Common.ctrlUsbDevice.Ready_USB(MainWindow.m_CommonData.main.Handle))
            {
                // The device could not be readied, so the method stops here without calling
                // Send0RV_Main or Read_Pro.
                MainWindow.m_CommonData.StatusBarMsg = this.FindResource("通信に失敗しました。").ToString();
                Common.main.test_num = 0;
                return;
            }else{
                // セッションID付与
                if (!MainWindow.m_CommonData.main.Send0RV_Main(1))
                {
                    MainWindow.m_CommonData.StatusBarMsg = this.FindResource("書込みに失敗しました。").ToString();
                    // On this branch the handle is closed here and again a few lines below.
                    Common.ctrlUsbDevice.CloseDeviceHandle();
                }

                // ステータスバー Message 初期化
                MainWindow.m_CommonData.StatusBarMsg = "";
                // USB Close
                Common.ctrlUsbDevice.CloseDeviceHandle();
                // この時点で Device に controlDevice.cs の Class であるctrlUsbDeviceのHandleは残っていない。
            }

            // 実際の読込み処理
            if (Common.main.Read_Pro())
            {
                // Read_Pro (で読込まれたCT時刻) を Copy
                MainWindow.m_CommonData.ctData.Year = MainWindow.m_Comp_CommonData.ctData.Year;
                MainWindow.m_CommonData.ctData.Month = MainWindow.m_Comp_CommonData.ctData.Month;
                MainWindow.m_CommonData.ctData.Day = MainWindow.m_Comp_CommonData.ctData.Day;
                MainWindow.m_CommonData.ctData.Week = MainWindow.m_Comp_CommonData.ctData.Week;
                MainWindow.m_CommonData.ctData.Hour = MainWindow.m_Comp_CommonData.ctData.Hour;
                MainWindow.m_CommonData.ctData.Minutes = MainWindow.m_Comp_CommonData.ctData.Minutes;
                MainWindow.m_CommonData.ctData.Seconds = MainWindow.m_Comp_CommonData.ctData.Seconds;
                
                // Joins the copied parts into "Year-Month-Day Hour:Minutes:Seconds"; Week is
                // copied but is not part of CTDate.
                MainWindow.m_CommonData.ctData.CTDate = MainWindow.m_CommonData.ctData.Year + "-" +
                                                        MainWindow.m_CommonData.ctData.Month + "-" +
                                                        MainWindow.m_CommonData.ctData.Day + " " +
                                                        MainWindow.m_CommonData.ctData.Hour + ":" +
                                                        MainWindow.m_CommonData.ctData.Minutes + ":" +
                                                        MainWindow.m_CommonData.ctData.Seconds;

                Common.main.MessageBox_Ex_Window(0, 0, this.FindResource("読込みが完了しました。").ToString());
            }
            // Runs whether or not Read_Pro succeeded, undoing the 12 set at the top.
            Common.main.test_num = 0;
        }
        #endregion

        #region RadioButton
        // IPアドレス取得方法
        private void IPAddress_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // Auto writes DHCP "0" and Manual writes "1", both as strings; a sender that is
            // neither button changes nothing.
            RadioButton rb = sender as RadioButton;
            if (rb == IPAddress_Auto_RadioButton)
            {
                MainWindow.m_CommonData.etherData.DHCP = "0";
            }
            else if (rb == IPAddress_Manual_RadioButton)
            {
                MainWindow.m_CommonData.etherData.DHCP = "1";
            }
        }

        // TimeOut
        private void TimeOut_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // ON stores Timeout "1" and enables the minute and second inputs, OFF stores "0" and
            // disables them. The null checks matter because Checked can fire while
            // InitializeComponent is still building the tree, before those inputs exist; the model
            // value is set either way.
            if (rb == TimeOut_ON_RadioButton)
            {
                MainWindow.m_CommonData.etherData.Timeout = "1";
                if ((TimeOut_minutes_Input != null) && (TimeOut_seconds_Input != null))
                {
                    TimeOut_minutes_Input.IsEnabled = true;
                    TimeOut_seconds_Input.IsEnabled = true;
                    // Labels are black when enabled and gray when disabled
                    TimeOut_minutes_Label.Foreground = Brushes.Black;
                    TimeOut_seconds_Label.Foreground = Brushes.Black;
                }
            }
            else if (rb == TimeOut_OFF_RadioButton)
            {
                MainWindow.m_CommonData.etherData.Timeout = "0";
                if ((TimeOut_minutes_Input != null) && (TimeOut_seconds_Input != null))
                {
                    TimeOut_minutes_Input.IsEnabled = false;
                    TimeOut_seconds_Input.IsEnabled = false;
                    // Labels are black when enabled and gray when disabled
                    TimeOut_minutes_Label.Foreground = Brushes.Gray;
                    TimeOut_seconds_Label.Foreground = Brushes.Gray;
                }
            }
        }

        // Date
        private void Date_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // Switches only the UI between the single "now" display and the six manual part
            // inputs, with matching black/gray colours; the model clock values are not touched
            // here.
            if (rb == Date_Now_RadioButton)
            {
                if ((Date_Now_Input != null) &&
                    (Date_Year_Input != null) &&
                    (Date_Month_Input != null) &&
                    (Date_Day_Input != null) &&
                    (Date_Hour_Input != null) &&
                    (Date_Minute_Input != null) &&
                    (Date_Second_Input != null))
                {
                    Date_Now_Input.IsEnabled = true;
                    Date_Year_Input.IsEnabled = false;
                    Date_Month_Input.IsEnabled = false;
                    Date_Day_Input.IsEnabled = false;
                    Date_Hour_Input.IsEnabled = false;
                    Date_Minute_Input.IsEnabled = false;
                    Date_Second_Input.IsEnabled = false;

                    // Labels are black when enabled and gray when disabled
                    Date_Now_Input.Foreground = Brushes.Black;
                    Date_Now_RadioButton.Foreground = Brushes.Black;
                    Date_Manual_RadioButton.Foreground = Brushes.Gray;
                    Date_year_Label.Foreground = Brushes.Gray;
                    Date_month_Label.Foreground = Brushes.Gray;
                    Date_day_Label.Foreground = Brushes.Gray;
                    Date_hour_Label.Foreground = Brushes.Gray;
                    Date_minute_Label.Foreground = Brushes.Gray;
                    Date_second_Label.Foreground = Brushes.Gray;
                }
            }
            else if (rb == Date_Manual_RadioButton)
            {
                // Manual mode enables the six part inputs, which are validated by
                // TextBox_LostFocus through the t_year to t_sec tags.
                if ((Date_Now_Input != null) &&
                    (Date_Year_Input != null) &&
                    (Date_Month_Input != null) &&
                    (Date_Day_Input != null) &&
                    (Date_Hour_Input != null) &&
                    (Date_Minute_Input != null) &&
                    (Date_Second_Input != null))
                {
                    Date_Now_Input.IsEnabled = false;
                    Date_Year_Input.IsEnabled = true;
                    Date_Month_Input.IsEnabled = true;
                    Date_Day_Input.IsEnabled = true;
                    Date_Hour_Input.IsEnabled = true;
                    Date_Minute_Input.IsEnabled = true;
                    Date_Second_Input.IsEnabled = true;
                    // Labels are black when enabled and gray when disabled
                    Date_Now_Input.Foreground = Brushes.Gray;
                    Date_Now_RadioButton.Foreground = Brushes.Gray;
                    Date_Manual_RadioButton.Foreground = Brushes.Black;
                    // Labels are black when enabled and gray when disabled
                    Date_year_Label.Foreground = Brushes.Black;
                    Date_month_Label.Foreground = Brushes.Black;
                    Date_day_Label.Foreground = Brushes.Black;
                    Date_hour_Label.Foreground = Brushes.Black;
                    Date_minute_Label.Foreground = Brushes.Black;
                    Date_second_Label.Foreground = Brushes.Black;
                }
            }
        }

        // Barcode Lang
        private void Bar_Lang_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            // Keybord_Layout is an int, 0 for the first button and 1 for the second.
            if (rb == Bar_Lang_RadioButton1)
            {
                MainWindow.m_CommonData.barcodeData.Keybord_Layout = 0;
            }
            else if (rb == Bar_Lang_RadioButton2)
            {
                MainWindow.m_CommonData.barcodeData.Keybord_Layout = 1;
            }
        }
        #endregion

        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {

            var TxtBox = (TextBox)sender;
            bool chgFlg = false;

            // An emptied box gets its text from focus time back and returns early, so neither
            // UpdateSource nor undo_redo_setting runs for it.
            if (TxtBox.Text == "")
            {
                TxtBox.Text = str;
                return;
            }
            else
            {
                // Without a Tag no check is done and the text goes straight to the binding.
                if (TxtBox.Tag != null)
                {
                    string tag = TxtBox.Tag.ToString();
                    // A number too long for int fails TryParse and is restored like one out of range.
                    int value;

                    switch (tag)
                    {
                        case "ip":
                            // ip, sub and def share the D_MIN_MyIP..D_MAX_MyIP range; for each
                            // tag, text outside its range goes back to str.
                            if (!int.TryParse(TxtBox.Text, out value) || Common.D_MIN_MyIP > value || Common.D_MAX_MyIP < value)
                            {
                                TxtBox.Text = str;
                            }
                            break;
                        case "sub":
                            if (!int.TryParse(TxtBox.Text, out value) || Common.D_MIN_MyIP > value || Common.D_MAX_MyIP < value)
                            {
                                TxtBox.Text = str;
                            }
                            break;
                        case "def":
                            if (!int.TryParse(TxtBox.Text, out value) || Common.D_MIN_MyIP > value || Common.D_MAX_MyIP < value)
                            {
                                TxtBox.Text = str;
                            }
                            break;
                        case "port":
                            if (!int.TryParse(TxtBox.Text, out value) || Common.D_MIN_MyPortNo > value || Common.D_MAX_MyPortNo < value)
                            {
                                TxtBox.Text = str;
                            }
                            break;
                        case "min":
                            if (!int.TryParse(TxtBox.Text, out value) || Common.D_MIN_TimeOutMini_Ether > value || Common.D_MAX_TimeOutMini_Ether < value)
                            {
                                TxtBox.Text = str;
                            }
                            break;
                        case "sec":
                            // The lower bound is D_MIN_TimeOutSec_Ether_Setting while the upper
                            // bound is D_MAX_TimeOutSec_Ether.
                            if (!int.TryParse(TxtBox.Text, out value) || Common.D_MIN_TimeOutSec_Ether_Setting > value || Common.D_MAX_TimeOutSec_Ether < value)
                            {
                                TxtBox.Text = str;
                            }
                            break;
                        case "t_year":
                            if (!int.TryParse(TxtBox.Text, out value) || Common.D_MIN_Year > value || Common.D_MAX_Year < value)
                            {
                                TxtBox.Text = str;
                            }
                            DateTime dt;
                            // After the range check the three date inputs are joined with "/" and
                            // parsed as a whole, which rejects combinations each part alone
                            // allows; for example month 2 with day 30 fails to parse, so the
                            // edited box goes back to str. DateTime.TryParse follows the current
                            // culture.
                            if (!DateTime.TryParse(Date_Year_Input.Text + "/" + Date_Month_Input.Text + "/" + Date_Day_Input.Text, out dt))
                            {
                                TxtBox.Text = str;
                            }
                            break;
                        case "t_month":
                            if (!int.TryParse(TxtBox.Text, out value) || Common.D_MIN_Month > value || Common.D_MAX_Month < value)
                            {
                                TxtBox.Text = str;
                            }
                            DateTime dt1;
                            // Same whole-date check as for t_year, run after the month range
                            // check.
                            if (!DateTime.TryParse(Date_Year_Input.Text + "/" + Date_Month_Input.Text + "/" + Date_Day_Input.Text, out dt1))
                            {
                                TxtBox.Text = str;
                            }
                            break;
                        case "t_day":
                            if (!int.TryParse(TxtBox.Text, out value) || Common.D_MIN_Day > value || Common.D_MAX_Day < value)
                            {
                                TxtBox.Text = str;
                            }
                            DateTime dt2;
                            // Same whole-date check; this one catches days past the end of the
                            // chosen month.
                            if (!DateTime.TryParse(Date_Year_Input.Text + "/" + Date_Month_Input.Text + "/" + Date_Day_Input.Text, out dt2))
                            {
                                TxtBox.Text = str;
                            }
                            break;
                        case "t_hour":
                            if (!int.TryParse(TxtBox.Text, out value) || Common.D_MIN_Hour > value || Common.D_MAX_Hour < value)
                            {
                                TxtBox.Text = str;
                            }
                            break;
                        case "t_min":
                            if (!int.TryParse(TxtBox.Text, out value) || Common.D_MIN_Min > value || Common.D_MAX_Min < value)
                            {
                                TxtBox.Text = str;
                            }
                            break;
                        case "t_sec":
                            if (!int.TryParse(TxtBox.Text, out value) || Common.D_MIN_Sec > value || Common.D_MAX_Sec < value)
                            {
                                TxtBox.Text = str;
                            }
                            break;
                        // The correction must lie in -16..16 with at most one decimal place. 1.25
                        // is rejected because it differs from Math.Round(1.25, 1) by more than
                        // 1e-9; 1.2 is kept. Text that Ex_France.TryParseFloat cannot parse
                        // returns to its old text.
                        case "t_Correction":
                            double corr = 0;
                            double d;
                            if (Ex_France.TryParseFloat(TxtBox.Text, out d))
                            {
                                corr = d;
                            }
                            else
                            {
                                TxtBox.Text = str;
                            }
                            if (corr < -16 || 16 < corr)
                            {
                                TxtBox.Text = str;
                            }
                            if (Math.Abs(corr - Math.Round(corr, 1)) > 1e-9)
                            {
                                TxtBox.Text = str;
                            }
                            // Set even when the text was put back, so the separator step below
                            // runs on both the new and the restored text.
                            chgFlg = true;
                            break;
                        default:
                            break;
                            
                    }

                    if (chgFlg)
                    {
                        // Ensures the text ends with D_DP and at least one digit. With D_DP ".",
                        // "3" becomes "3.0", "3." becomes "3.0" and "1.5" stays as it is.
                        if (TxtBox.Text.Contains(MainWindow.m_CommonData.D_DP))
                        {
                            // LastIndexOf plus Substring picks the text from the last separator
                            // on; it equals D_DP only when the separator is the final character.
                            if (TxtBox.Text.Substring(TxtBox.Text.LastIndexOf(MainWindow.m_CommonData.D_DP)) == MainWindow.m_CommonData.D_DP)
                            {
                                TxtBox.Text = TxtBox.Text + '0';    
                            }
                        }
                        else
                        {
                            TxtBox.Text = TxtBox.Text + MainWindow.m_CommonData.D_DP + '0';
                        }
                    }

                    // Catches the case where a restore copied back an empty str.
                    if (TxtBox.Text == "")
                    {
                        TxtBox.Text = str;
                    }
                }
            }
            // The bound setting takes the checked text before the undo step records it.
            TxtBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            // Records the committed value for undo/redo; only the early empty-text return skips
            // this.
            MainWindow.undo_redo_setting();
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Contains is a substring test, so any tag that appears inside this string, such as
            // "5" or "10", allows digits and '.'. Tags like "ip" or "port" do not match and fall
            // through to digits only.
            String strcomp = "34567891011";
            var TxtBox = (TextBox)sender;
            if (strcomp.Contains(TxtBox.Tag.ToString()) == true)
            {
                // Each keystroke is checked alone, so several dots can still be typed; the
                // LostFocus handlers reject malformed numbers later.
                e.Handled = !new Regex("^[0-9.]+$").IsMatch(e.Text);
            }
            else if ("t_Correction" == TxtBox.Tag.ToString())
            {
                e.Handled = !new Regex("^[0-9.]+$").IsMatch(e.Text);
            }
            else 
            {
                e.Handled = !new Regex("^[0-9]+$").IsMatch(e.Text);
            }
        }

        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            var TxtBox = (TextBox)sender;
            // Saved before any edit so a rejected value can be put back on LostFocus.
            str = TxtBox.Text;
        }

        // ペースト禁止処理(テキストボックス)
        private void TextBox_PreviewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Paste does not raise PreviewTextInput, so blocking it keeps the digit filter from
            // being bypassed.
            if (e.Command == ApplicationCommands.Paste) e.Handled = true;
        }

        #region Parameter_Other
        // LostFocus handler wired in Parameter.xaml
        private void TextBox_LostFocus_1(object sender, RoutedEventArgs e)
        {
            // Hides the length counter shown by TextBox_GotFocus_1, then commits the binding and
            // records undo without any value check.
            ct_Lenge_pnl.Visibility = System.Windows.Visibility.Hidden; 
            ((TextBox)sender).GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            MainWindow.undo_redo_setting();
        }

        // リセット処理
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // The second argument 1 makes MessageBox_Ex_Window return a yes/no choice; false means
            // the user declined and nothing is cleared.
            if(false == MainWindow.m_CommonData.main.MessageBox_Ex_Window(1, 1, this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()))
            {
                return;
            }

            // UndoFlg stays false while the chosen clear method runs and is set back to true
            // before undo_redo_setting is called once for the whole reset.
            Common.UndoFlg = false;
            // The section is chosen by the button's Name, so these strings must match the x:Name
            // values in the XAML; an unmatched name clears nothing but still toggles UndoFlg and
            // calls undo_redo_setting.
            switch (((Button)sender).Name.ToString())
            {
                case "PrjClear":
                    MainWindow.m_CommonData.main.ProjectNameClear();
                    break;
                case "EtherClear":
                    MainWindow.m_CommonData.main.EtherPameterClear2();
                    break;
                case "IPClear":
                    MainWindow.m_CommonData.main.IPClear();
                    break;
                case "TimeOutClear":
                    MainWindow.m_CommonData.main.TimeOutClear();
                    break;
                case "JikokuClear":
                    MainWindow.m_CommonData.main.CTDateClear();
                    break;
                case "CycleClear":
                    MainWindow.m_CommonData.main.CycleClear();
                    break;
                case "BarClear":
                    MainWindow.m_CommonData.main.BarDateClear();
                    break;
                case "IPRestrictionClear":
                    MainWindow.m_CommonData.main.IPRestrictionClear();
                    break;
            }

            Common.UndoFlg = true;
            MainWindow.undo_redo_setting();
        }
        #endregion // Parameter_Other


        #region ソフト名

        private void ProjectName_GotFocus(object sender, RoutedEventArgs e)
        {
            // Shows the character counter only while the project name has focus;
            // ProjectName_LostFocus hides it.
            prj_Lenge_pnl.Visibility = System.Windows.Visibility.Visible;
        }

        private void ProjectName_LostFocus(object sender, RoutedEventArgs e)
        {
            // Commits the binding before recording undo, with no length or content check here.
            prj_Lenge_pnl.Visibility = System.Windows.Visibility.Hidden;
            ((TextBox)sender).GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            MainWindow.undo_redo_setting();
        }

        private void ProjectName_TextChanged(object sender, TextChangedEventArgs e)
        {
            var tb = (TextBox)sender;
            // Length counts UTF-16 code units, so a character outside the BMP counts as 2.
            prj_Lenge.Text = tb.Text.Length.ToString();
        }
        #endregion


        #region コンテナ名 サブ

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var tb = (TextBox)sender;
            // Feeds the ct_Lenge counter, which is visible only between TextBox_GotFocus_1 and
            // TextBox_LostFocus_1.
            ct_Lenge.Text = tb.Text.Length.ToString();
        }


        private void TextBox_GotFocus_1(object sender, RoutedEventArgs e)
        {
            // The counter panel shown here is hidden again by TextBox_LostFocus_1.
            ct_Lenge_pnl.Visibility = System.Windows.Visibility.Visible;
        }

        // LostFocus handler wired in Parameter.xaml
        private void TextBox_LostFocus_2(object sender, RoutedEventArgs e)
        {
            TextBox TxtBox = (TextBox)sender;

            if (TxtBox.Text == "")
            {
                TxtBox.Text = str;
                return;
            }
            else
            {
                double s;
                // Text that Ex_France.TryParseFloat cannot parse is put back and the method
                // returns without touching the binding or undo.
                if (!Ex_France.TryParseFloat(TxtBox.Text, out s))
                {
                    TxtBox.Text = str;
                    return;
                }
                else
                {
                    // The text is parsed a second time into num, which the range check and the
                    // rewrite below use.
                    double num = 0;
                    double d;
                    if (Ex_France.TryParseFloat(TxtBox.Text, out d))
                    {
                        num = d;
                    }
                    // Values outside D_MIN_CYCLE..D_MAX_CYCLE go back to str and leave the source
                    // unchanged.
                    if (Common.D_MIN_CYCLE > num || Common.D_MAX_CYCLE < num)
                    {
                        TxtBox.Text = str;
                        return;
                    }
                    // The binding converts with en-US rules, so the accepted value is handed over with '.'.
                    TxtBox.Text = num.ToString(System.Globalization.CultureInfo.InvariantCulture);

                }
            }
            // Commits the rewritten text and records undo; this point is reached only after the
            // value passed every check.
            TxtBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            MainWindow.undo_redo_setting();
        }
        #endregion


        #region IP制限

        private void IPRestriction_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void IsIP_RadioButton_Checked(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        private void Btn_Click(object sender, RoutedEventArgs e)
        {
            // Does no work of its own beyond recording the current settings for undo/redo.
            MainWindow.undo_redo_setting();
        }
    }

}
