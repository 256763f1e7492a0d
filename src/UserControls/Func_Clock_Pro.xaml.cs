/*
 * Edits one clock-schedule entry through a WPF panel of up-down time controls, a calendar, weekday
 * check boxes and type radio buttons. The entry is the element of Common.g_Func_Clock at index
 * Common.g_Func_SelectItem[1] - 1. DataSet copies the entry into the shared Common up-down objects
 * and Common.chenge, then turns validation on. After that, each edit writes straight back into the
 * entry and ends in Set_Text_Ssve. Set_Text_Ssve runs DayOver_Check to recompute the ON duration
 * (ONaccept) and reject spans outside the allowed window. It then files the summary label under
 * the entry's Type, pushes it to OUT and FLG program slots that refer to the entry, and refreshes
 * the end label.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Clock_Pro.xaml の相互作用ロジック
    /// </summary>
    public partial class Func_Clock_Pro : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Owner object. The enable check box uses it to call Tree_Ene or Tree_EneNot, and
        /// DayOver_Check uses it to open its message box through mainFunc.mainwindow. Nothing in
        /// this class assigns it, so it has to be set before either path runs.
        /// </summary>
        public Main_Function mainFunc
        {
            get { return _mainFunc; }
            set { _mainFunc = value; }
        }
        /// <summary>
        /// Per-weekday fragments that Week_Chenge joins, Sunday to Saturday, into the weekly
        /// summary label. Each holds the localized day resource plus a trailing space when that day
        /// is ticked, and an empty string otherwise. They are static, so every instance shares
        /// them. The constructor clears all seven, DataSet fills only the ticked ones, and each day
        /// click handler sets or clears its own.
        /// </summary>
        public static string Sun = "";
        public static string Mon = "";
        public static string Thr = "";
        public static string Wed = "";
        public static string The = "";
        public static string Fri = "";
        public static string Sut = "";

        /// <summary>
        /// Stays false while DataSet loads the entry, so DayOver_Check returns true at once: it
        /// neither recomputes ONaccept nor shows its message. DataSet sets it to true as its last
        /// step. Because it is static, a DataSet running on any instance suspends validation for
        /// all instances until it finishes.
        /// </summary>
        private static bool IsLoadSkip =false;

        private Main_Function _mainFunc;

        /// <summary>
        /// InitializeComponent has to come first, because it creates the named controls used below.
        /// The weekday fragments are emptied before DataSet runs. DataSet only fills the ticked
        /// days, so without this step a fragment left by an earlier instance would survive into the
        /// weekly label.
        /// </summary>
        public Func_Clock_Pro()
        {
            InitializeComponent();

            // Each up-down control gets a reference back to this panel. Its DataContext is the
            // matching static Common object, so every instance of the panel uses the same six
            // objects. DataSet and the step handlers change what the controls show by writing into
            // those objects.
            hour.func_Clock_Pro = this;
            hour.DataContext = Common.upDownControl_hour;

            min.func_Clock_Pro = this;
            min.DataContext = Common.upDownControl_min;

            hour_end.func_Clock_Pro = this;
            hour_end.DataContext = Common.upDownControl_hour_end;

            min_end.func_Clock_Pro = this;
            min_end.DataContext = Common.upDownControl_min_end;

            num.func_Clock_Pro = this;
            num.DataContext = Common.upDownControl_num;

            week.func_Clock_Pro = this;
            week.DataContext = Common.upDownControl_week;          

            Sun = "";
            Mon = "";
            Thr = "";
            Wed = "";
            The = "";
            Fri = "";
            Sut = "";

            // Loads the currently selected entry while the panel is being constructed.
            DataSet(Common.chenge);
        }

        /// <summary>
        /// Pushes the selected entry into the view, in this order: calendar dates and language,
        /// start and end time text, the hour-lock, every-year and every-month boxes, and the
        /// N-th-weekday pair. Then come the seven weekday boxes, the enable state, the type radio
        /// and the eleven error indicators. IsLoadSkip is false for the whole load and set true
        /// only at the end. As a result, any DayOver_Check call made during loading returns true
        /// without rolling back values or showing a message.
        /// </summary>
        public void DataSet(Common.DataChenge dataChenge)
        {
            IsLoadSkip = false;
            // The stored Year, Month and Day feed both the selected and the displayed calendar
            // date. If they do not form a real date, the DateTime constructor throws
            // ArgumentOutOfRangeException before anything else is loaded.
            Common.chenge.Set_Func_clock_Calender_selectdata(new DateTime(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Year, Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Month, Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Day));
            Common.chenge.Set_Func_clock_Calender_dispdata(new DateTime(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Year, Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Month, Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Day));
            // The calendar's XmlLanguage is taken from the application's current language code,
            // and the calendar formats its culture-dependent month and day names with it.
            calender.Language = System.Windows.Markup.XmlLanguage.GetLanguage(MainWindow.strLanguageCode[MainWindow.Now_Langage]);

            Common.upDownControl_hour.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Hour.ToString();
            Common.upDownControl_min.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min.ToString();

            // The stored end time is not used as is. ONtime_Pro first rewrites End_HourMin_Data
            // from the start time plus ONaccept, and only then are the end controls filled from
            // it.
            ONtime_Pro(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1]);

            Common.upDownControl_hour_end.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Hour.ToString();
            Common.upDownControl_min_end.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Min.ToString();

            // MyHour == 1 ticks the hour-lock box; any other value, not only 0, leaves it clear.
            // The same rule (1 ticks, anything else clears) applies to MyYear, MyMonth and the
            // seven weekday flags below.
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].MyHour == 1)
            {
                Common.chenge.Set_Func_clock_Cbox1_Check(true);
            }
            else
            {
                Common.chenge.Set_Func_clock_Cbox1_Check(false);
            }

            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 1)
            {
                Common.chenge.Set_Func_clock_Cbox2_Check(true);
            }
            else
            {
                Common.chenge.Set_Func_clock_Cbox2_Check(false);
            }
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 1)
            {
                Common.chenge.Set_Func_clock_Cbox3_Check(true);
            }
            else
            {
                Common.chenge.Set_Func_clock_Cbox3_Check(false);
            }

            // Common.DayOfWeek is indexed by the stored week number, so Xweek_Data.week must lie
            // inside that table. Time_Week_TextChenge keeps it in 0 to 6. week_tag holds the
            // number itself for that cycling code.
            Common.upDownControl_num.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Xweek_Data.num.ToString();
            Common.upDownControl_week.UpDownControl_Text = Common.DayOfWeek[Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Xweek_Data.week];
            Common.upDownControl_week.week_tag = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Xweek_Data.week;

            // A ticked weekday also fills its static fragment with the localized day name and a
            // space, ready for Week_Chenge. Unticked days keep the empty string the constructor
            // set.
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Sunday == 1)
            {
                Common.chenge.Set_Func_clock_Cbox4_Check(true);
                Sun = FindResource("日曜").ToString() + " ";
            }
            else
            {
                Common.chenge.Set_Func_clock_Cbox4_Check(false);
            }

            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Manday == 1)
            {
                Common.chenge.Set_Func_clock_Cbox5_Check(true);
                Mon = FindResource("月曜").ToString() + " ";
            }
            else
            {
                Common.chenge.Set_Func_clock_Cbox5_Check(false);
            }

            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Thuseday == 1)
            {
                Common.chenge.Set_Func_clock_Cbox6_Check(true);
                Thr = FindResource("火曜").ToString() + " ";
            }
            else
            {
                Common.chenge.Set_Func_clock_Cbox6_Check(false);
            }

            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Widonisday == 1)
            {
                Common.chenge.Set_Func_clock_Cbox7_Check(true);
                Wed = FindResource("水曜").ToString() + " ";
            }
            else
            {
                Common.chenge.Set_Func_clock_Cbox7_Check(false);
            }

            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Thurseday == 1)
            {
                Common.chenge.Set_Func_clock_Cbox8_Check(true);
                The = FindResource("木曜").ToString() + " ";
            }
            else
            {
                Common.chenge.Set_Func_clock_Cbox8_Check(false);
            }

            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Friday == 1)
            {
                Common.chenge.Set_Func_clock_Cbox9_Check(true);
                Fri = FindResource("金曜").ToString() + " ";
            }
            else
            {
                Common.chenge.Set_Func_clock_Cbox9_Check(false);
            }

            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Satadenisday == 1)
            {
                Common.chenge.Set_Func_clock_Cbox10_Check(true);
                Sut = FindResource("土曜").ToString() + " ";
            }
            else
            {
                Common.chenge.Set_Func_clock_Cbox10_Check(false);
            }

            // The enable state is applied before the type radios. Ene_Checked1 already selects the
            // radio matching Type. Ene_Checked2 writes EneDisa = 0, which on this path equals the
            // stored value.
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
            {
                Common.chenge.Set_Func_clock_Rbtn1_Check(true);
                Ene_Checked1();
            }
            else
            {
                Common.chenge.Set_Func_clock_Rbtn1_Check(false);
                Ene_Checked2();
            }

            // Rbtn3 goes with Types 0, 1, 2 and 6, the values rdio_day assigns. Rbtn4, Rbtn5 and
            // Rbtn6 go with 3, 4 and 5, the values assigned by rdio_week, rdio_Xweek and
            // rdio_everyday. Each case sets exactly one of the four; a Type outside 0 to 6 leaves
            // all of them untouched.
            switch (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type)
            {
                case 0:
                case 1:
                case 2:
                case 6:
                    Common.chenge.Set_Func_clock_Rbtn3_Check(true);
                    Common.chenge.Set_Func_clock_Rbtn4_Check(false);
                    Common.chenge.Set_Func_clock_Rbtn5_Check(false);
                    Common.chenge.Set_Func_clock_Rbtn6_Check(false);
                    break;
                case 3:
                    Common.chenge.Set_Func_clock_Rbtn3_Check(false);
                    Common.chenge.Set_Func_clock_Rbtn4_Check(true);
                    Common.chenge.Set_Func_clock_Rbtn5_Check(false);
                    Common.chenge.Set_Func_clock_Rbtn6_Check(false);
                    break;
                case 4:
                    Common.chenge.Set_Func_clock_Rbtn3_Check(false);
                    Common.chenge.Set_Func_clock_Rbtn4_Check(false);
                    Common.chenge.Set_Func_clock_Rbtn5_Check(true);
                    Common.chenge.Set_Func_clock_Rbtn6_Check(false);
                    break;
                case 5:
                    Common.chenge.Set_Func_clock_Rbtn3_Check(false);
                    Common.chenge.Set_Func_clock_Rbtn4_Check(false);
                    Common.chenge.Set_Func_clock_Rbtn5_Check(false);
                    Common.chenge.Set_Func_clock_Rbtn6_Check(true);
                    break;

            }
            // The indicators err0 to err10 take their DataContext from slots 0 to 10 of this
            // entry's error record, so Err must hold at least eleven elements.
            err0.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[0];
            err1.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[1];
            err2.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[2];
            err3.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[3];
            err4.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[4];
            err5.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[5];
            err6.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[6];
            err7.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[7];
            err8.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[8];
            err9.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[9];
            err10.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[10];
            // From here on, DayOver_Check validates for real. Edits made after the load are
            // range-checked and can be rolled back.
            IsLoadSkip = true;
        }

        /// <summary>
        /// Derives the end time of day from the start date and time plus ONaccept minutes. Only
        /// End_HourMin_Data.Hour and Min are written; the date the sum lands on is dropped.
        /// ONaccept is first split into days, hours and minutes. For example, 1500 gives 0 minutes
        /// and 25 hours, that is 1 day and 1 hour, so a 10:00 start ends at 11:00. ONaccept 90 from
        /// a 10:30 start ends at 12:00.
        /// </summary>
        public static void ONtime_Pro(Common.G_Func_Clock g_Func_Clock)
        {
            DateTime End_Date=new DateTime();
            TimeSpan Simulation = new TimeSpan();
            int Day = 0;
            int Minutes_Simulation=0;
            int Accept_h = 0;

            Minutes_Simulation = g_Func_Clock.ONaccept % 60;
            Accept_h = g_Func_Clock.ONaccept / 60;
            Day = Accept_h / 24;
            Accept_h = Accept_h % 24;

            // The stored calendar date is there so the addition can roll past midnight. It must be
            // a valid date, or the DateTime constructor throws.
            var a_date = new DateTime(g_Func_Clock.Calender_Data.Year, g_Func_Clock.Calender_Data.Month, g_Func_Clock.Calender_Data.Day, g_Func_Clock.HourMin_Data.Hour, g_Func_Clock.HourMin_Data.Min, 0);
            Simulation = new TimeSpan(Day, Accept_h, Minutes_Simulation, 0);
            End_Date = a_date + Simulation;
            g_Func_Clock.End_HourMin_Data.Hour = End_Date.Hour;
            g_Func_Clock.End_HourMin_Data.Min = End_Date.Minute;

        }

        /// <summary>
        /// Handles the enable check box. The entry's EneDisa flag and the panel state change first,
        /// then the owner's tree is told through mainFunc, which must already be assigned.
        /// </summary>
        private void CheckBox_Click_EneDisa(object sender, RoutedEventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            if (chk.IsChecked == true)
                CheckBox_Checked();
            else
                CheckBox_Unchecked();
        }

        void CheckBox_Checked()
        {
            Ene_Checked1();
            mainFunc.Tree_Ene();
        }

        void CheckBox_Unchecked()
        {
            Ene_Checked2();
            mainFunc.Tree_EneNot();
        }

        /// <summary>
        /// Marks the entry enabled, restores the active colours of the type radios, the unit labels
        /// and the start/end labels, and re-enables the four time up-down controls. It does not
        /// re-enable the borders, every_time or the option groups that Ene_Checked2 turns off.
        /// Those are re-enabled by the rdio_*_Checked handlers, which return early while EneDisa is
        /// 0.
        /// </summary>
        public void Ene_Checked1()
        {
            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa = 1;
            pnl_type.IsEnabled = true;

            hour.IsEnabled = true;
            min.IsEnabled = true;
            Common.upDownControl_hour.UpDownControl_Text_Ene = true;
            Common.upDownControl_min.UpDownControl_Text_Ene = true;

            rdio_day.Foreground = Common.Func_404040;
            rdio_week.Foreground = Common.Func_404040;
            rdio_Xweek.Foreground = Common.Func_404040;
            rdio_everyday.Foreground = Common.Func_404040;

            hour_unit.Foreground = Common.Func_404040;
            min_unit.Foreground = Common.Func_404040;

            lbl_set.Background = Common.Func_DAE3F3;
            lbl_set_end.Background = Common.Func_DAE3F3;

            hour_end.IsEnabled = true;
            min_end.IsEnabled = true;
            Common.upDownControl_hour_end.UpDownControl_Text_Ene = true;
            Common.upDownControl_min_end.UpDownControl_Text_Ene = true;

            // All four radios are cleared before the one matching Type is set, so at most one
            // stays checked whatever was selected before. A Type outside 0 to 6 leaves none
            // checked.
            Common.chenge.Set_Func_clock_Rbtn3_Check(false);
            Common.chenge.Set_Func_clock_Rbtn4_Check(false);
            Common.chenge.Set_Func_clock_Rbtn5_Check(false);
            Common.chenge.Set_Func_clock_Rbtn6_Check(false);
            switch (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type)
            {
                case 0:
                case 1:
                case 2:
                case 6:
                    Common.chenge.Set_Func_clock_Rbtn3_Check(true);
                    break;
                case 3:
                    Common.chenge.Set_Func_clock_Rbtn4_Check(true);
                    break;
                case 4:
                    Common.chenge.Set_Func_clock_Rbtn5_Check(true);
                    break;
                case 5:
                    Common.chenge.Set_Func_clock_Rbtn6_Check(true);
                    break;
            }

            lbl_set.Foreground = Common.Func_404040;
            lbl_set_end.Foreground = Common.Func_404040;

            Common.chenge.Set_grpbox_Ene(true);
        }

        /// <summary>
        /// Marks the entry disabled and greys the whole editor: the type panel, start and end
        /// borders and controls, every_time, the calendar and its every-year/every-month boxes, the
        /// N-th-weekday pair, the weekday boxes and the three option groups. It finishes with the
        /// group box state in Common.chenge. The Ene flags of the shared up-down objects are
        /// cleared too. The radio selection and the stored Type are left alone, so Ene_Checked1 can
        /// restore the matching radio from Type.
        /// </summary>
        public void Ene_Checked2()
        {
            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa = 0;
            pnl_type.IsEnabled = false;

            Common.upDownControl_hour.UpDownControl_Text_Ene = false;
            Common.upDownControl_min.UpDownControl_Text_Ene = false;

            rdio_day.Foreground = Common.Func_A6A6A6;
            rdio_week.Foreground = Common.Func_A6A6A6;
            rdio_Xweek.Foreground = Common.Func_A6A6A6;
            rdio_everyday.Foreground = Common.Func_A6A6A6;

            bdr_hour.IsEnabled = false;
            bdr_min.IsEnabled = false;
            every_time.IsEnabled = false;

            hour.IsEnabled = false;
            min.IsEnabled = false;
            Common.upDownControl_hour_end.UpDownControl_Text_Ene = false;
            Common.upDownControl_min_end.UpDownControl_Text_Ene = false;

            bdr_hour_end.IsEnabled = false;
            bdr_min_end.IsEnabled = false;
            hour_end.IsEnabled = false;
            min_end.IsEnabled = false;

            lbl_set.Background = Common.Func_F7F7F7;
            lbl_set_end.Background = Common.Func_F7F7F7;


            hour_unit.Foreground = Common.Func_A6A6A6;
            min_unit.Foreground = Common.Func_A6A6A6;

            // Time texts get Func_FFFFFF while their borders get Func_D9D9D9. The radio handlers
            // reverse this with Func_404040 and Func_Ene when the entry is enabled.
            hour.MyTextBox.Foreground = Common.Func_FFFFFF;
            min.MyTextBox.Foreground = Common.Func_FFFFFF;

            bdr_hour.Background = Common.Func_D9D9D9;
            bdr_hour.BorderBrush = Common.Func_A6A6A6;
            bdr_min.Background = Common.Func_D9D9D9;
            bdr_min.BorderBrush = Common.Func_A6A6A6;

            hour_end.MyTextBox.Foreground = Common.Func_FFFFFF;
            min_end.MyTextBox.Foreground = Common.Func_FFFFFF;

            bdr_hour_end.Background = Common.Func_D9D9D9;
            bdr_hour_end.BorderBrush = Common.Func_A6A6A6;
            bdr_min_end.Background = Common.Func_D9D9D9;
            bdr_min_end.BorderBrush = Common.Func_A6A6A6;

            every_time.Foreground = Common.Func_A6A6A6;

            calender.Foreground = Common.Func_D9D9D9;
            every_year.Foreground = Common.Func_A6A6A6;
            every_month.Foreground = Common.Func_A6A6A6;

            bdr_Xweek_X.Background = Common.Func_D9D9D9;
            lbl_Xweek.Foreground = Common.Func_A6A6A6;
            num.MyTextBox.Foreground = Common.Func_FFFFFF;
            week.MyTextBox.Foreground = Common.Func_FFFFFF;
            bdr_Xweek_week.Background = Common.Func_D9D9D9;

            Sun_Check.Foreground = Common.Func_A6A6A6;
            Mun_Check.Foreground = Common.Func_A6A6A6;
            Thuse_Check.Foreground = Common.Func_A6A6A6;
            Widnis_Check.Foreground = Common.Func_A6A6A6;
            Thrth_Check.Foreground = Common.Func_A6A6A6;
            Fri_Check.Foreground = Common.Func_A6A6A6;
            Sutadenis_Check.Foreground = Common.Func_A6A6A6;

            Calender_Ene(false);
            Xweek_Ene(false);
            week_Ene(false);

            lbl_set.Foreground = Common.Func_A6A6A6;
            lbl_set_end.Foreground = Common.Func_A6A6A6;

            Common.chenge.Set_grpbox_Ene(false);
        }

        /// <summary>
        /// Every-day type (5). The label and Type change even while the entry is disabled, so the
        /// choice is remembered; only the enabling and recolouring is skipped then. When enabled,
        /// the handler opens the start and end borders and greys the calendar, N-th-weekday and
        /// weekly parts.
        /// </summary>
        private void rdio_everyday_Checked(object sender, RoutedEventArgs e)
        {
            Common.chenge.Set_Func_clock_lbl5_Text(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.EveryDay);
            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type = 5;
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 0)
            {
                return;
            }
            bdr_hour.IsEnabled = true;
            bdr_min.IsEnabled = true;
            every_time.IsEnabled = true;

            bdr_hour_end.IsEnabled = true;
            bdr_min_end.IsEnabled = true;

            hour.MyTextBox.Foreground = Common.Func_404040;
            min.MyTextBox.Foreground = Common.Func_404040;

            bdr_hour.Background = Common.Func_Ene;

            bdr_min.Background = Common.Func_Ene;
            bdr_min.BorderBrush = Common.Func_4472C4;

            hour_end.MyTextBox.Foreground = Common.Func_404040;
            min_end.MyTextBox.Foreground = Common.Func_404040;

            bdr_hour_end.Background = Common.Func_Ene;

            bdr_min_end.Background = Common.Func_Ene;
            bdr_min_end.BorderBrush = Common.Func_4472C4;

            every_time.Foreground = Common.Func_404040;

            calender.Foreground = Common.Func_D9D9D9;
            every_year.Foreground = Common.Func_A6A6A6;
            every_month.Foreground = Common.Func_A6A6A6;

            bdr_Xweek_X.Background = Common.Func_D9D9D9;
            num.MyTextBox.Foreground = Common.Func_FFFFFF;
            week.MyTextBox.Foreground = Common.Func_FFFFFF;
            lbl_Xweek.Foreground = Common.Func_A6A6A6;
            bdr_Xweek_week.Background = Common.Func_D9D9D9;

            Sun_Check.Foreground = Common.Func_A6A6A6;
            Mun_Check.Foreground = Common.Func_A6A6A6;
            Thuse_Check.Foreground = Common.Func_A6A6A6;
            Widnis_Check.Foreground = Common.Func_A6A6A6;
            Thrth_Check.Foreground = Common.Func_A6A6A6;
            Fri_Check.Foreground = Common.Func_A6A6A6;
            Sutadenis_Check.Foreground = Common.Func_A6A6A6;

            // Runs after the generic enabling above so the hour-lock state wins. When the lock box
            // is ticked, it disables the start and end hour borders that were just enabled.
            CheckBox_MyHour_Check();

            Calender_Ene(false);
            Xweek_Ene(false);
            week_Ene(false);
        }

        /// <summary>
        /// N-th-weekday type (4). Same shape as rdio_everyday, but the count and weekday borders
        /// and label are painted active. Xweek_Ene(true) then enables that group while the calendar
        /// and weekly groups stay off. The label comes from Set_Text.Xweek, the string
        /// Set_Text_Ssve last filed for this type.
        /// </summary>
        private void rdio_Xweek_Checked(object sender, RoutedEventArgs e)
        {
            Common.chenge.Set_Func_clock_lbl5_Text(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Xweek);
            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type = 4;
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 0)
            {
                return;
            }
            bdr_hour.IsEnabled = true;
            bdr_min.IsEnabled = true;
            every_time.IsEnabled = true;

            bdr_hour_end.IsEnabled = true;
            bdr_min_end.IsEnabled = true;

            hour.MyTextBox.Foreground = Common.Func_404040;
            min.MyTextBox.Foreground = Common.Func_404040;

            bdr_hour.Background = Common.Func_Ene;
            bdr_min.Background = Common.Func_Ene;

            hour_end.MyTextBox.Foreground = Common.Func_404040;
            min_end.MyTextBox.Foreground = Common.Func_404040;

            bdr_hour_end.Background = Common.Func_Ene;
            bdr_min_end.Background = Common.Func_Ene;

            every_time.Foreground = Common.Func_404040;

            calender.Foreground = Common.Func_D9D9D9;
            every_year.Foreground = Common.Func_A6A6A6;
            every_month.Foreground = Common.Func_A6A6A6;

            bdr_Xweek_X.Background = Common.Func_Ene;
            lbl_Xweek.Foreground = Common.Func_404040;
            num.MyTextBox.Foreground = Common.Func_404040;
            week.MyTextBox.Foreground = Common.Func_404040;
            bdr_Xweek_week.Background = Common.Func_Ene;

            Sun_Check.Foreground = Common.Func_A6A6A6;
            Mun_Check.Foreground = Common.Func_A6A6A6;
            Thuse_Check.Foreground = Common.Func_A6A6A6;
            Widnis_Check.Foreground = Common.Func_A6A6A6;
            Thrth_Check.Foreground = Common.Func_A6A6A6;
            Fri_Check.Foreground = Common.Func_A6A6A6;
            Sutadenis_Check.Foreground = Common.Func_A6A6A6;

            CheckBox_MyHour_Check();

            Calender_Ene(false);
            Xweek_Ene(true);
            week_Ene(false);
        }

        /// <summary>
        /// Weekly type (3). Enables the time borders, paints the seven weekday boxes active and
        /// turns on only the weekly group. The label is restored from Set_Text.Week, which
        /// Week_Chenge rebuilds whenever a day box is clicked.
        /// </summary>
        private void rdio_week_Checked(object sender, RoutedEventArgs e)
        {
            Common.chenge.Set_Func_clock_lbl5_Text(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Week);
            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type = 3;
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 0)
            {
                return;
            }
            bdr_hour.IsEnabled = true;
            bdr_min.IsEnabled = true;
            every_time.IsEnabled = true;

            bdr_hour_end.IsEnabled = true;
            bdr_min_end.IsEnabled = true;

            hour.MyTextBox.Foreground = Common.Func_404040;
            min.MyTextBox.Foreground = Common.Func_404040;

            bdr_hour.Background = Common.Func_Ene;

            bdr_min.Background = Common.Func_Ene;
            bdr_min.BorderBrush = Common.Func_4472C4;

            hour_end.MyTextBox.Foreground = Common.Func_404040;
            min_end.MyTextBox.Foreground = Common.Func_404040;

            bdr_hour_end.Background = Common.Func_Ene;

            bdr_min_end.Background = Common.Func_Ene;
            bdr_min_end.BorderBrush = Common.Func_4472C4;

            every_time.Foreground = Common.Func_404040;

            calender.Foreground = Common.Func_D9D9D9;
            every_year.Foreground = Common.Func_A6A6A6;
            every_month.Foreground = Common.Func_A6A6A6;

            bdr_Xweek_X.Background = Common.Func_D9D9D9;
            lbl_Xweek.Foreground = Common.Func_A6A6A6;
            num.MyTextBox.Foreground = Common.Func_FFFFFF;
            week.MyTextBox.Foreground = Common.Func_FFFFFF;
            bdr_Xweek_week.Background = Common.Func_D9D9D9;

            Sun_Check.Foreground = Common.Func_404040;
            Mun_Check.Foreground = Common.Func_404040;
            Thuse_Check.Foreground = Common.Func_404040;
            Widnis_Check.Foreground = Common.Func_404040;
            Thrth_Check.Foreground = Common.Func_404040;
            Fri_Check.Foreground = Common.Func_404040;
            Sutadenis_Check.Foreground = Common.Func_404040;

            CheckBox_MyHour_Check();

            Calender_Ene(false);
            Xweek_Ene(false);
            week_Ene(true);
        }

        /// <summary>
        /// Date type. The concrete Type comes from the stored flags: neither every-month nor
        /// every-year gives 0, every-year only gives 1, every-month only gives 2, and any other
        /// combination gives 6. Each of these Types has its own saved label in Set_Text, so
        /// returning to this radio shows the text last built for the current flag pair.
        /// </summary>
        private void rdio_day_Checked(object sender, RoutedEventArgs e)
        {

            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 0 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 0)
            {
                Common.chenge.Set_Func_clock_lbl5_Text(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender);
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type = 0;
            }
            else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 0 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 1)
            {
                Common.chenge.Set_Func_clock_lbl5_Text(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender_EveryYear);
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type = 1;
            }
            else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 1 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 0)

            {
                Common.chenge.Set_Func_clock_lbl5_Text(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender_EveryMonth);
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type = 2;
            }
            else
            {
                Common.chenge.Set_Func_clock_lbl5_Text(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender_EveryYear_EveryMonth_Calender);
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type = 6;
            }

            // As in the other radio handlers, Type and label are recorded before this check. A
            // disabled entry therefore keeps the user's choice without any control being enabled.
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 0)
            {
                return;
            }

            bdr_hour.IsEnabled = true;
            bdr_min.IsEnabled = true;
            every_time.IsEnabled = true;

            bdr_hour_end.IsEnabled = true;
            bdr_min_end.IsEnabled = true;

            hour.MyTextBox.Foreground = Common.Func_404040;
            min.MyTextBox.Foreground = Common.Func_404040;

            bdr_hour.Background = Common.Func_Ene;

            bdr_min.Background = Common.Func_Ene;
            bdr_min.BorderBrush = Common.Func_4472C4;

            hour_end.MyTextBox.Foreground = Common.Func_404040;
            min_end.MyTextBox.Foreground = Common.Func_404040;

            bdr_hour_end.Background = Common.Func_Ene;

            bdr_min_end.Background = Common.Func_Ene;
            bdr_min_end.BorderBrush = Common.Func_4472C4;

            every_time.Foreground = Common.Func_404040;

            // Only the date type paints the calendar and its every-year and every-month boxes
            // active. The other radio handlers keep them greyed.
            calender.Foreground = Common.Func_404040;
            every_year.Foreground = Common.Func_404040;
            every_month.Foreground = Common.Func_404040;

            bdr_Xweek_X.Background = Common.Func_D9D9D9;
            lbl_Xweek.Foreground = Common.Func_A6A6A6;
            num.MyTextBox.Foreground = Common.Func_FFFFFF;
            week.MyTextBox.Foreground = Common.Func_FFFFFF;
            bdr_Xweek_week.Background = Common.Func_D9D9D9;

            Sun_Check.Foreground = Common.Func_A6A6A6;
            Mun_Check.Foreground = Common.Func_A6A6A6;
            Thuse_Check.Foreground = Common.Func_A6A6A6;
            Widnis_Check.Foreground = Common.Func_A6A6A6;
            Thrth_Check.Foreground = Common.Func_A6A6A6;
            Fri_Check.Foreground = Common.Func_A6A6A6;
            Sutadenis_Check.Foreground = Common.Func_A6A6A6;

            CheckBox_MyHour_Check();

            Calender_Ene(true);
            Xweek_Ene(false);
            week_Ene(false);
        }

        /// <summary>
        /// Switches the calendar group and its palette together. Active uses Func_Ene fill,
        /// Func_404040 text and a Func_4472C4 border; inactive uses Func_D9D9D9 fill with
        /// Func_A6A6A6 text and border. Xweek_Ene and week_Ene follow the same pattern.
        /// </summary>
        private void Calender_Ene(bool Which)
        {
            if (Which == true)
            {
                grp_calender.IsEnabled = true;
                grp_calender.Background = Common.Func_Ene;
                grp_calender.Foreground = Common.Func_404040;
                grp_calender.BorderBrush = Common.Func_4472C4;
            }
            else
            {
                grp_calender.IsEnabled = false;
                grp_calender.Background = Common.Func_D9D9D9;
                grp_calender.Foreground = Common.Func_A6A6A6;
                grp_calender.BorderBrush = Common.Func_A6A6A6;
            }
        }

        /// <summary>
        /// Also recolours the two inner borders of the N-th-weekday group. Because the radio
        /// handlers call it after painting those borders themselves, the borders end up matching
        /// the group state.
        /// </summary>
        private void Xweek_Ene(bool Which)
        {
            if (Which == true)
            {
                grp_Xweek.IsEnabled = true;
                grp_Xweek.Background = Common.Func_Ene;
                grp_Xweek.Foreground = Common.Func_404040;
                grp_Xweek.BorderBrush = Common.Func_4472C4;
                bdr_Xweek_X.Background = Common.Func_Ene;
                bdr_Xweek_X.BorderBrush = Common.Func_4472C4;
                bdr_Xweek_week.Background = Common.Func_Ene;
                bdr_Xweek_week.BorderBrush = Common.Func_4472C4;
            }
            else
            {
                grp_Xweek.IsEnabled = false;
                grp_Xweek.Background = Common.Func_D9D9D9;
                grp_Xweek.Foreground = Common.Func_A6A6A6;
                grp_Xweek.BorderBrush = Common.Func_A6A6A6;
                bdr_Xweek_X.Background = Common.Func_D9D9D9;
                bdr_Xweek_X.BorderBrush = Common.Func_A6A6A6;
                bdr_Xweek_week.Background = Common.Func_D9D9D9;
                bdr_Xweek_week.BorderBrush = Common.Func_A6A6A6;
            }
        }

        /// <summary>
        /// Covers the weekly group box only. The seven weekday boxes inside keep whatever
        /// foreground the radio handlers gave them.
        /// </summary>
        private void week_Ene(bool Which)
        {
            if (Which == true)
            {
                grp_week.IsEnabled = true;
                grp_week.Background = Common.Func_Ene;
                grp_week.Foreground = Common.Func_404040;
                grp_week.BorderBrush = Common.Func_4472C4;
            }
            else
            {
                grp_week.IsEnabled = false;
                grp_week.Background = Common.Func_D9D9D9;
                grp_week.Foreground = Common.Func_A6A6A6;
                grp_week.BorderBrush = Common.Func_A6A6A6;
            }
        }

        /// <summary>
        /// Rebuilds the date label in the format of the current every-year/every-month pair and
        /// stores it in that pair's Set_Text field. It then saves the date to Calender_Data. Only
        /// when the entry is on a date Type (0, 1, 2 or 6) is the label shown and passed through
        /// Set_Text_Ssve; on other types the date and text are stored without touching the label.
        /// </summary>
        private void Calendar_SelectedDatesChanged(object sender, SelectionChangedEventArgs e)
        {
            System.Windows.Controls.Calendar Mycalendar = (System.Windows.Controls.Calendar)sender;

            if (Mycalendar.SelectedDate.HasValue == false)
            {
                // nullの場合は何もしない
                return;
            }
            else
            {
                int Year = Mycalendar.SelectedDate.Value.Year;
                int Month = Mycalendar.SelectedDate.Value.Month;
                int Day = Mycalendar.SelectedDate.Value.Day;
                // DayOfWeek.ToString() gives the enum name whatever the culture, so the English
                // names work as resource keys for the localized day name. The switch covers all
                // seven values.
                string DayOfWeek = Mycalendar.SelectedDate.Value.DayOfWeek.ToString();
                switch (DayOfWeek)
                {
                    case "Sunday":
                        DayOfWeek = FindResource("Sunday").ToString();
                        break;
                    case "Monday":
                        DayOfWeek = FindResource("Monday").ToString();
                        break;
                    case "Tuesday":
                        DayOfWeek = FindResource("Tuesday").ToString();
                        break;
                    case "Wednesday":
                        DayOfWeek = FindResource("Wednesday").ToString();
                        break;
                    case "Thursday":
                        DayOfWeek = FindResource("Thursday").ToString();
                        break;
                    case "Friday":
                        DayOfWeek = FindResource("Friday").ToString();
                        break;
                    case "Saturday":
                        DayOfWeek = FindResource("Saturday").ToString();
                        break;
                }
                
                string Text = "";
                // Formats by flag pair, with D2 padding: Month 3 and Day 5 print as "03" and "05".
                // Neither flag gives year, month, day and the weekday in brackets. Every-year
                // drops the year and the weekday, every-month drops the month, and both keep only
                // the day. The branches pick the same pairs as Set_Type_Chenge and rdio_day.
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 0 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 0)
                {
                    Text = Year.ToString() + FindResource("年").ToString() + Month.ToString("D2") + FindResource("月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString() + "(" + DayOfWeek + ")";

                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender = Text;
                }
                else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 0 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 1)
                {
                    Text = FindResource("毎年").ToString() + Month.ToString("D2") + FindResource("月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();

                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender_EveryYear = Text;
                }
                else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 1 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 0)
                {
                    Text = Year.ToString() + FindResource("年").ToString() + FindResource("毎月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();

                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender_EveryMonth = Text;
                }
                else
                {
                    Text = FindResource("毎年").ToString() + FindResource("毎月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();

                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender_EveryYear_EveryMonth_Calender = Text;
                }

                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Year = Year;
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Month = Month;
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Day = Day;
                // Week is stored as the full day name in the current culture ("dddd"), not as the
                // enum name. CheckBox_Click_1 and CheckBox_Click_2 fall back to this string when
                // no date is selected.
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Week = Mycalendar.SelectedDate.Value.ToString("dddd");

                // The label and summary are updated only for date types. A pick made while another
                // type is active just updates the stored date and the stored date text for later.
                switch (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type)
                {

                    case 0:
                    case 1:
                    case 2:
                    case 6:
                        Common.chenge.Set_Func_clock_lbl5_Text(Text);
                        Set_Text_Ssve();
                        break;
                }
            }
        }

        /// <summary>
        /// Hour-lock box click. The lock is applied first so MyHour is current, then DayOver_Check
        /// tests the ON span under the new rule. If the span fails, every_time is unticked and the
        /// lock state is applied again.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            CheckBox_MyHour_Check();

            if(DayOver_Check()==false)
            {
                every_time.IsChecked = false;
                CheckBox_MyHour_Check();
            }

        }

        /// <summary>
        /// Copies the hour-lock box into the entry. Ticked disables and greys both hour borders and
        /// writes MyHour = 1; unticked enables them with the active palette and writes MyHour = 0.
        /// MyHour then governs minute carrying in Time_Hour_TextChenge and the bounds in
        /// DayOver_Check. This method ignores EneDisa: the radio handlers call it only after their
        /// EneDisa check, and CheckBox_Click calls it directly.
        /// </summary>
        public void CheckBox_MyHour_Check()
        {
            //*******FLAG****CheckBoxのIsますのFLAG判断処理（TRUEで網掛け）******
            if (Common.chenge.Func_clock_Cbox1_Check == true)
            {
                bdr_hour.IsEnabled = false;
                bdr_hour.Background = Common.Func_D9D9D9;
                bdr_hour.BorderBrush = Common.Func_A6A6A6;
                hour.MyTextBox.Foreground = Common.Func_FFFFFF;

                bdr_hour_end.IsEnabled = false;
                bdr_hour_end.Background = Common.Func_D9D9D9;
                bdr_hour_end.BorderBrush = Common.Func_A6A6A6;
                hour_end.MyTextBox.Foreground = Common.Func_FFFFFF;
                
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].MyHour = 1;
                

            }
            else
            {
                bdr_hour.IsEnabled = true;
                bdr_hour.Background = Common.Func_Ene;
                bdr_hour.BorderBrush = Common.Func_4472C4;
                hour.MyTextBox.Foreground = Common.Func_404040;

                bdr_hour_end.IsEnabled = true;
                bdr_hour_end.Background = Common.Func_Ene;
                bdr_hour_end.BorderBrush = Common.Func_4472C4;
                hour_end.MyTextBox.Foreground = Common.Func_404040;

                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].MyHour = 0;


            }
        }

        /// <summary>
        /// Every-year box click. The date comes from the calendar selection if there is one,
        /// otherwise from Calender_Data. MyYear is written from the box, the label is built for the
        /// resulting flag pair, and then Type is updated and the label saved. Set_Type_Chenge must
        /// run before Set_Text_Ssve, because Set_Text_Ssve files the label under whatever Type is
        /// current.
        /// </summary>
        private void CheckBox_Click_1(object sender, RoutedEventArgs e)
        {
            int Year=0;
            int Month =0;
            int Day=0;
            string DayOfWeek="";

            if (calender.SelectedDate.HasValue == true)
            {
                Year = calender.SelectedDate.Value.Year;
                Month = calender.SelectedDate.Value.Month;
                Day = calender.SelectedDate.Value.Day;
                DayOfWeek = calender.SelectedDate.Value.DayOfWeek.ToString();
                switch (DayOfWeek)
                {
                    case "Sunday":
                        DayOfWeek = FindResource("Sunday").ToString();
                        break;
                    case "Monday":
                        DayOfWeek = FindResource("Monday").ToString();
                        break;
                    case "Tuesday":
                        DayOfWeek = FindResource("Tuesday").ToString();
                        break;
                    case "Wednesday":
                        DayOfWeek = FindResource("Wednesday").ToString();
                        break;
                    case "Thursday":
                        DayOfWeek = FindResource("Thursday").ToString();
                        break;
                    case "Friday":
                        DayOfWeek = FindResource("Friday").ToString();
                        break;
                    case "Saturday":
                        DayOfWeek = FindResource("Saturday").ToString();
                        break;
                }
            }
            else
            {
                // Fallback when nothing is selected. The weekday here is the stored Week string,
                // used as it is.
                Year = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Year;
                Month = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Month;
                Day = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Day;
                DayOfWeek = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Week;
            }



            string Text = "";
            // Both outer branches contain the same four-way format. Once MyYear is written, only
            // the new MyYear and the stored MyMonth decide which format applies. For example,
            // ticking every-year while every-month is clear sets MyYear to 1 and produces the
            // every-year text with month and day.
            if (Common.chenge.Func_clock_Cbox2_Check == true)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear = 1;
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 0 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 0)
                {
                    Text = Year.ToString() + FindResource("年").ToString() + Month.ToString("D2") + FindResource("月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString() + "(" + DayOfWeek + ")";
                }
                else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 0 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 1)
                {
                    Text = FindResource("毎年").ToString() + Month.ToString("D2") + FindResource("月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();
                }
                else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 1 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 0)
                {
                    Text = Year.ToString() + FindResource("年").ToString() + FindResource("毎月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();
                }
                else
                {
                    Text = FindResource("毎年").ToString() + FindResource("毎月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();
                }
            }
            else
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear = 0;
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 0 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 0)
                {
                    Text = Year.ToString() + FindResource("年").ToString() + Month.ToString("D2") + FindResource("月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString() + "(" + DayOfWeek + ")";
                }
                else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 0 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 1)
                {
                    Text = FindResource("毎年").ToString() + Month.ToString("D2") + FindResource("月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();
                }
                else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 1 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 0)
                {
                    Text = Year.ToString() + FindResource("年").ToString() + FindResource("毎月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();
                }
                else
                {
                    Text = FindResource("毎年").ToString() + FindResource("毎月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();
                }
            }

            // The label is published before Type changes. Set_Text_Ssve then reads it back from
            // Common.chenge to store and distribute it.
            Common.chenge.Set_Func_clock_lbl5_Text(Text);

            Set_Type_Chenge();
            Set_Text_Ssve();

        }

        /// <summary>
        /// Every-month box click, the MyMonth counterpart of CheckBox_Click_1. It uses the same
        /// date source and the same four formats, and updates Type before saving in the same order.
        /// </summary>
        private void CheckBox_Click_2(object sender, RoutedEventArgs e)
        {
            int Year = 0;
            int Month = 0;
            int Day = 0;
            string DayOfWeek = "";

            if (calender.SelectedDate.HasValue == true)
            {
                Year = calender.SelectedDate.Value.Year;
                Month = calender.SelectedDate.Value.Month;
                Day = calender.SelectedDate.Value.Day;
                DayOfWeek = calender.SelectedDate.Value.DayOfWeek.ToString();
                switch (DayOfWeek)
                {
                    case "Sunday":
                        DayOfWeek = FindResource("Sunday").ToString();
                        break;
                    case "Monday":
                        DayOfWeek = FindResource("Monday").ToString();
                        break;
                    case "Tuesday":
                        DayOfWeek = FindResource("Tuesday").ToString();
                        break;
                    case "Wednesday":
                        DayOfWeek = FindResource("Wednesday").ToString();
                        break;
                    case "Thursday":
                        DayOfWeek = FindResource("Thursday").ToString();
                        break;
                    case "Friday":
                        DayOfWeek = FindResource("Friday").ToString();
                        break;
                    case "Saturday":
                        DayOfWeek = FindResource("Saturday").ToString();
                        break;
                }
            }
            else
            {
                Year = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Year;
                Month = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Month;
                Day = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Day;
                DayOfWeek = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Week;
            }

            // This second pass turns an English enum name into its localized resource. On the
            // fallback path, a stored Week that is an English name gets translated. Text already
            // translated above, or a stored name in another language, matches no case and passes
            // through unchanged.
            switch (DayOfWeek)
            {
                case "Sunday":
                    DayOfWeek = FindResource("Sunday").ToString();
                    break;
                case "Monday":
                    DayOfWeek = FindResource("Monday").ToString();
                    break;
                case "Tuesday":
                    DayOfWeek = FindResource("Tuesday").ToString();
                    break;
                case "Wednesday":
                    DayOfWeek = FindResource("Wednesday").ToString();
                    break;
                case "Thursday":
                    DayOfWeek = FindResource("Thursday").ToString();
                    break;
                case "Friday":
                    DayOfWeek = FindResource("Friday").ToString();
                    break;
                case "Saturday":
                    DayOfWeek = FindResource("Saturday").ToString();
                    break;
            }

            string Text = "";
            // Once MyMonth is written, the branch is fixed by it and the stored MyYear. For
            // example, ticking every-month with every-year already set gives the Type 6 format:
            // the every-year and every-month resources followed by the two-digit day.
            if (Common.chenge.Func_clock_Cbox3_Check == true)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth = 1;
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 0 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 0)
                {
                    Text = Year.ToString() + FindResource("年").ToString() + Month.ToString("D2") + FindResource("月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString() + "(" + DayOfWeek + ")";
                }
                else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 0 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 1)
                {
                    Text = FindResource("毎年").ToString() + Month.ToString("D2") + FindResource("月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();
                }
                else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 1 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 0)
                {
                    Text = Year.ToString() + FindResource("年").ToString() + FindResource("毎月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();
                }
                else
                {
                    Text = FindResource("毎年").ToString() + FindResource("毎月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();
                }
            }
            else
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth = 0;
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 0 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 0)
                {
                    Text = Year.ToString() + FindResource("年").ToString() + Month.ToString("D2") + FindResource("月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString() + "(" + DayOfWeek + ")";
                }
                else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 0 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 1)
                {
                    Text = FindResource("毎年").ToString() + Month.ToString("D2") + FindResource("月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();
                }
                else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyMonth == 1 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.MyYear == 0)
                {
                    Text = Year.ToString() + FindResource("年").ToString() + FindResource("毎月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();
                }
                else
                {
                    Text = FindResource("毎年").ToString() + FindResource("毎月").ToString() +
                        Day.ToString("D2") + FindResource("日").ToString();
                }
            }

            Common.chenge.Set_Func_clock_lbl5_Text(Text);

            Set_Type_Chenge();
            Set_Text_Ssve();

        }

        /// <summary>
        /// Derives the date Type from the two check boxes in Common.chenge rather than from the
        /// stored flags. Neither ticked gives 0, every-year gives 1, every-month gives 2, and both
        /// give 6. These are the four values the date radio, the calendar handler and
        /// txtAccept_judge treat as date types.
        /// </summary>
        private void Set_Type_Chenge()
        {
            if (Common.chenge.Func_clock_Cbox2_Check == false && Common.chenge.Func_clock_Cbox3_Check == false)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type = 0;
            }
            else if (Common.chenge.Func_clock_Cbox2_Check == true && Common.chenge.Func_clock_Cbox3_Check == false)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type = 1;
            }
            else if (Common.chenge.Func_clock_Cbox2_Check == false && Common.chenge.Func_clock_Cbox3_Check == true)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type = 2;
            }
            else
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type = 6;
            }
        }

        /// <summary>
        /// Steps one up-down field by one and writes the result to both its control text and the
        /// entry. Tags 1 and 3 are the start and end hour, tags 2 and 4 the start and end minute,
        /// and tag 5 the N-th-weekday count. After a time step, a failed DayOver_Check restores the
        /// field's previous value, and the save always runs last. Texts are parsed with
        /// Convert.ToInt32 and compared as strings, so they must stay plain decimals such as "0" or
        /// "23", the form ToString writes back.
        /// </summary>
        public void Time_Hour_TextChenge(bool up, int tag)
        {
            int Value = 0;
            int Value_mae = 0;

            switch (tag)
            {
                case 1:
                    Value = Convert.ToInt32(Common.upDownControl_hour.UpDownControl_Text);
                    // Value_mae keeps the value from before the step, so the rollback after
                    // DayOver_Check can restore it.
                    Value_mae = Value;
                    if (up == true)
                    {
                        // The wrap is decided by comparing the text with "23" or "0": 23 up gives
                        // 0, 0 down gives 23, and any other value moves by one.
                        if (Common.upDownControl_hour.UpDownControl_Text == "23")
                        {
                            Value = 0;
                        }
                        else
                        {
                            Value++;
                        }
                    }
                    else
                    {
                        if (Common.upDownControl_hour.UpDownControl_Text == "0")
                        {
                            Value = 23;
                        }
                        else
                        {
                            Value--;
                        }

                    }
                    Common.upDownControl_hour.UpDownControl_Text = Value.ToString();
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Hour = Convert.ToInt32(Common.upDownControl_hour.UpDownControl_Text);
                    break;
                case 2:
                    Value = Convert.ToInt32(Common.upDownControl_min.UpDownControl_Text);
                    Value_mae = Value;
                    // A minute step may carry into the hour. With the hour lock off, 59 up becomes
                    // 0 and the hour rises, unless the hour is already 23, in which case the
                    // minute stays 59. Likewise 0 down becomes 59 and the hour falls, unless the
                    // hour is 0, in which case the minute stays 0. So 10:59 up gives 11:00, while
                    // 23:59 up stays 23:59. With the lock on, the minute simply wraps between 59
                    // and 0 within the same hour.
                    int Value_Hour = Convert.ToInt32(Common.upDownControl_hour.UpDownControl_Text);

                    if (up == true)
                    {
                        if (Common.upDownControl_min.UpDownControl_Text == "59")
                        {
                            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].MyHour == 0)
                            {
                                if (Value_Hour < 23)
                                {
                                    Value = 0;
                                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min = Value;

                                    Value_Hour = Value_Hour + 1;
                                    Common.upDownControl_hour.UpDownControl_Text = Value_Hour.ToString();
                                }
                                else
                                {
                                    Value = 59;
                                }
                            }
                            else
                            {
                                Value = 0;
                            }
                        }
                        else
                        {
                            Value++;
                        }
                    }
                    else
                    {
                        if (Common.upDownControl_min.UpDownControl_Text == "0")
                        {
                            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].MyHour == 0)
                            {
                                if (Value_Hour > 0)
                                {
                                    Value = 59;
                                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min = Value;

                                    Value_Hour--;
                                    Common.upDownControl_hour.UpDownControl_Text = Value_Hour.ToString();
                                }
                                else
                                {
                                    Value = 0;
                                }
                            }
                            else
                            {
                                Value = 59;
                            }
                        }
                        else
                        {
                            Value--;
                        }

                    }
                    Common.upDownControl_min.UpDownControl_Text = Value.ToString();
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min = Convert.ToInt32(Common.upDownControl_min.UpDownControl_Text);
                    break;
                case 3:
                    Value = Convert.ToInt32(Common.upDownControl_hour_end.UpDownControl_Text);
                    Value_mae = Value;
                    if (up == true)
                    {
                        if (Common.upDownControl_hour_end.UpDownControl_Text == "23")
                        {
                            Value = 0;
                        }
                        else
                        {
                            Value++;
                        }
                    }
                    else
                    {
                        if (Common.upDownControl_hour_end.UpDownControl_Text == "0")
                        {
                            Value = 23;
                        }
                        else
                        {
                            Value--;
                        }

                    }
                    Common.upDownControl_hour_end.UpDownControl_Text = Value.ToString();
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Hour = Convert.ToInt32(Common.upDownControl_hour_end.UpDownControl_Text);
                    break;
                case 4:
                    Value = Convert.ToInt32(Common.upDownControl_min_end.UpDownControl_Text);
                    Value_mae = Value;
                    // Uses the same carry rules as tag 2, applied to the end minute and the end
                    // hour.
                    int Value_Hour_End = Convert.ToInt32(Common.upDownControl_hour_end.UpDownControl_Text);
                    if (up == true)
                    {
                        if (Common.upDownControl_min_end.UpDownControl_Text == "59")
                        {
                            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].MyHour == 0)
                            {
                                if (Value_Hour_End < 23)
                                {
                                    Value = 0;
                                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Min = Value;

                                    Value_Hour_End++;
                                    Common.upDownControl_hour_end.UpDownControl_Text = Value_Hour_End.ToString();
                                }
                                else
                                {
                                    Value = 59;
                                }
                            }
                            else
                            {
                                Value = 0;
                            }
                        }
                        else
                        {
                            Value++;
                        }
                    }
                    else
                    {
                        if (Common.upDownControl_min_end.UpDownControl_Text == "0")
                        {
                            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].MyHour == 0)
                            {
                                if (Value_Hour_End > 0)
                                {
                                    Value = 59;
                                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Min = Value;

                                    Value_Hour_End--;
                                    Common.upDownControl_hour_end.UpDownControl_Text = Value_Hour_End.ToString();
                                }
                                else
                                {
                                    Value = 0;
                                }
                            }
                            else
                            {
                                Value = 59;
                            }
                        }
                        else
                        {
                            Value--;
                        }

                    }
                    Common.upDownControl_min_end.UpDownControl_Text = Value.ToString();
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Min = Convert.ToInt32(Common.upDownControl_min_end.UpDownControl_Text);
                    break;

                case 5:
                    // The count runs from 1 to 5 without wrapping. A step past either end returns
                    // at once, skipping the label update, the validation and the save. Otherwise
                    // the label becomes the 第 resource, the count, a space and the current weekday
                    // text, and the count is stored.
                    Value = Convert.ToInt32(Common.upDownControl_num.UpDownControl_Text);
                    if (up == true)
                    {
                        if (Common.upDownControl_num.UpDownControl_Text == "5")
                        {
                            return;
                        }
                        else
                        {
                            Value++;
                        }
                    }
                    else
                    {
                        if (Common.upDownControl_num.UpDownControl_Text == "1")
                        {
                            return;
                        }
                        else
                        {
                            Value--;
                        }

                    }
                    Common.upDownControl_num.UpDownControl_Text = Value.ToString();

                    Common.chenge.Set_Func_clock_lbl5_Text(FindResource("第").ToString() + Common.upDownControl_num.UpDownControl_Text + " " +Common.upDownControl_week.UpDownControl_Text);
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Xweek_Data.num = Value;

                    // Set_Text_Ssve runs here and again after the second switch, because tag 5
                    // also reaches the common save at the end.
                    Set_Text_Ssve();
                    break;

            }

            // Only the four time tags are validated; tag 5 goes straight to the save. When
            // DayOver_Check rejects the new span, it has already rewritten the end time and shown
            // its message. The stepped field is then put back to Value_mae in both its text and
            // the entry.
            int TagNo = Convert.ToInt32(tag);
            switch (TagNo)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    if (DayOver_Check() == false)
                    {
                        switch (tag)
                        {
                            case 1:
                                Common.upDownControl_hour.UpDownControl_Text = Value_mae.ToString();
                                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Hour = Value_mae;
                                break;
                            case 2:
                                Common.upDownControl_min.UpDownControl_Text = Value_mae.ToString();
                                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min = Value_mae;
                                break;
                            case 3:
                                Common.upDownControl_hour_end.UpDownControl_Text = Value_mae.ToString();
                                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Hour = Value_mae;
                                break;
                            case 4:
                                Common.upDownControl_min_end.UpDownControl_Text = Value_mae.ToString();
                                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Min = Value_mae;
                                break;
                        }
                    }
                    break;
            }

            // Saving runs after every accepted or rolled-back step. It calls DayOver_Check again,
            // so ONaccept reflects the final values.
            Set_Text_Ssve();
        }

        /// <summary>
        /// Cycles the weekday index of the N-th-weekday setting through 0 to 6, wrapping 6 up to 0
        /// and 0 down to 6. An index outside that range matches no case and stays as it is. The
        /// label is rebuilt from the 第 resource, the stored count and the new weekday text, and the
        /// index is stored before saving.
        /// </summary>
        public void Time_Week_TextChenge(bool up)
        {
            switch (Common.upDownControl_week.week_tag)
            {
                case 0:
                    if (up == true)
                    {
                        Common.upDownControl_week.week_tag = 1;
                    }
                    else
                    {
                        Common.upDownControl_week.week_tag = 6;
                    }
                    break;
                case 1:
                    if (up == true)
                    {
                        Common.upDownControl_week.week_tag = 2;
                    }
                    else
                    {
                        Common.upDownControl_week.week_tag = 0;
                    }
                    break;
                case 2:
                    if (up == true)
                    {
                        Common.upDownControl_week.week_tag = 3;
                    }
                    else
                    {
                        Common.upDownControl_week.week_tag = 1;
                    }
                    break;
                case 3:
                    if (up == true)
                    {
                        Common.upDownControl_week.week_tag = 4;
                    }
                    else
                    {
                        Common.upDownControl_week.week_tag = 2;
                    }
                    break;
                case 4:
                    if (up == true)
                    {
                        Common.upDownControl_week.week_tag = 5;
                    }
                    else
                    {
                        Common.upDownControl_week.week_tag = 3;
                    }
                    break;
                case 5:
                    if (up == true)
                    {
                        Common.upDownControl_week.week_tag = 6;
                    }
                    else
                    {
                        Common.upDownControl_week.week_tag = 4;
                    }
                    break;
                case 6:
                    if (up == true)
                    {
                        Common.upDownControl_week.week_tag = 0;
                    }
                    else
                    {
                        Common.upDownControl_week.week_tag = 5;
                    }
                    break;
            }

            // The text follows the index through Common.DayOfWeek, the same table DataSet uses, so
            // label and control agree again after a reload.
            Common.upDownControl_week.UpDownControl_Text = Common.DayOfWeek[Common.upDownControl_week.week_tag];
            Common.chenge.Set_Func_clock_lbl5_Text( FindResource("第").ToString()+Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Xweek_Data.num.ToString() + " " + Common.upDownControl_week.UpDownControl_Text);
            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Xweek_Data.week = Common.upDownControl_week.week_tag;

            Set_Text_Ssve();
        }

        /// <summary>
        /// Recomputes ONaccept, the ON duration in minutes, from the start and end times of day and
        /// tests it against the bounds from txtAccept_judge. Returns true when the span fits, or
        /// when validation is suspended during DataSet. On failure it sets ONaccept to 1, moves the
        /// end to one minute after the start, updates the end controls and shows a message through
        /// mainFunc.mainwindow. It then strips the 60-minute marker from the end label and returns
        /// false.
        /// </summary>
        public bool DayOver_Check()
        {
            bool OK = true;
            // This resource is looked up before the early return, so its key must exist even while
            // loading; FindResource throws when a key is missing.
            string Kakuninn1 = FindResource("ON時間が日を跨がないように設定してください。").ToString();
            if (IsLoadSkip == false) return OK;

            DateTime Start_HMIN = new DateTime();
            DateTime End_HMIN = new DateTime();
            TimeSpan T_Start_HMIN = new TimeSpan();
            TimeSpan T_Enf_HMIN = new TimeSpan();

            T_Start_HMIN = new TimeSpan(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Hour, Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min, 0);
            T_Enf_HMIN = new TimeSpan(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Hour, Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Min, 0);

            // The span is end minus start as times of day: 10:30 to 12:00 gives 1:30, so ONaccept
            // is 90. When the end is earlier than the start, both Hours and Minutes are negative:
            // 22:00 to 01:00 gives -21:00, so ONaccept is -1260.
            TimeSpan ST = T_Enf_HMIN - T_Start_HMIN;//済ON時間


            // Only Hours and Minutes are read. Both inputs are times of day under 24 hours, so the
            // span never reaches a whole day.
            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].ONaccept = ST.Minutes + ST.Hours * 60; //分表記

            // Equal start and end counts as a full period: 60 minutes under the hour lock,
            // otherwise 1440, a whole day.
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].ONaccept == 0)//ON時間が00:00の場合
            {
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].MyHour == 1)
                {
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].ONaccept = 60;
                }
                else
                {
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].ONaccept = 1440;//ON時間が1日の場合
                }
            }
            else if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].ONaccept < 0)
            {
                // A negative span wraps past midnight. Both DateTimes start from the stored date
                // and start time; the end then gets 24 hours plus the negative span, and the
                // difference is taken. For 22:00 to 01:00 that is 24:00 - 21:00 = 3:00, so
                // ONaccept becomes 180.
                Start_HMIN = new DateTime(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Year,
                                                        Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Month,
                                                        Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Day,
                                                        Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Hour,
                                                        Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min,
                                                        0);
                End_HMIN = new DateTime(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Year,
                                                        Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Month,
                                                        Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Day,
                                                        Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Hour,
                                                        Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min,
                                                        0);

                TimeSpan Add24 = new TimeSpan(24, 0, 0);
                End_HMIN = End_HMIN.Add(Add24);

                End_HMIN = End_HMIN.Add(ST);
                T_Enf_HMIN = End_HMIN - Start_HMIN;

                // Same hours-and-minutes conversion as above. The 24-hour shift keeps the result
                // between 1 and 1439.
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].ONaccept = T_Enf_HMIN.Minutes + T_Enf_HMIN.Hours * 60; //分表記
            }

            double Max;
            double Min;

            Max = 0;
            Min = 0;

            // Min is 1, and Max depends on Type.
            txtAccept_judge(out Max, out Min);

            // Under the hour lock, the span may not pass the next full hour, so Max becomes the
            // minutes left in the start hour: a 10:45 start gives 60 - 45 = 15. An end minute of 0
            // is treated as ending at that full hour and accepted directly with ONaccept = 60 -
            // start minute, whatever the end hour is. So 10:45 to 11:00 stores 15, and 10:00 to
            // 10:00 stores 60.
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].MyHour == 1)
            {
                Max = 60 - Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min;
                Kakuninn1 = FindResource("ON時間が時間を跨がないように設定してください。").ToString();

                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Min == 0)
                {
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].ONaccept = 60 - Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min;
                    return OK;
                }
            }

            // Out of range, for example a weekly span running past midnight, or a locked span
            // running past the full hour. Locked 10:30 to 11:15 gives 45 against a Max of 30.
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].ONaccept < Min ||
                Max < Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].ONaccept)
            {
                // IsTextChanged_STOP stays raised while the up-down texts are rewritten below and
                // is lowered before returning.
                Common.IsTextChanged_STOP = true;

                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].ONaccept = 1;
                // The replacement end is the start plus one minute. If that would cross into the
                // next hour (start minute 59), the start minute is pulled back by one instead, and
                // the end keeps the old start. So a 10:59 start becomes 10:58 with the end at
                // 10:59, a one-minute span. The start hour control is not changed.
                T_Start_HMIN = new TimeSpan(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Hour, Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min, 0);
                TimeSpan T1 = new TimeSpan(0, 1, 0);
                T_Start_HMIN = T_Start_HMIN.Add(T1);
                if (T_Start_HMIN.Hours != Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Hour)
                {
                    T_Start_HMIN = T_Start_HMIN.Subtract(T1);

                    if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min-1 >= 0)
                    {
                        Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min - 1;
                    }

                    Common.upDownControl_min.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min.ToString();
                }
                // The corrected end is written to the entry first and then copied into the end
                // controls.
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Hour = T_Start_HMIN.Hours;
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Min = T_Start_HMIN.Minutes;

                Common.upDownControl_hour_end.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Hour.ToString();
                Common.upDownControl_min_end.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Min.ToString();

                // The message joins a header resource, the day-crossing or hour-crossing resource
                // chosen above and the one-minute resource, separated by carriage returns.
                mainFunc.mainwindow.MessageBox_Ex_Window(0, 1, FindResource("以下の条件の値を設定してください").ToString() + "\r\r" + 
                    Kakuninn1+"\r" +
                    FindResource("ON時間は1分以上を設定してください。").ToString());

                // This marker is the one Clock_EndJikoku_Disp_Change appends for a locked
                // 60-minute span. ONaccept is now 1, so the marker is removed from the end label.
                string TextHour_Min = ("【60" + FindResource("min")?.ToString() + "】");

                if (Common.chenge.Func_clock_lbl6_Text.Contains(TextHour_Min))
                {
                    Common.chenge.Func_clock_lbl6_Text = Common.chenge.Func_clock_lbl6_Text.Replace(TextHour_Min, "");   // 生成された文字列
                }
                Common.IsTextChanged_STOP = false;
                OK = false;
            }
            return OK;
        }

        /// <summary>
        /// Central save after any edit. DayOver_Check runs first so ONaccept is current before the
        /// end label is rebuilt at the end; its result is not used here. The label text in
        /// Common.chenge is then filed under the Set_Text field for the current Type and made the
        /// entry's main string. A Type outside 0 to 6 stores nothing.
        /// </summary>
        public void Set_Text_Ssve()
        {

            DayOver_Check();

            switch (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type)
            {
                case 1:
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender_EveryYear = Common.chenge.Func_clock_lbl5_Text;
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.SetMain_str(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender_EveryYear);
                    break;
                case 2:
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender_EveryMonth = Common.chenge.Func_clock_lbl5_Text;
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.SetMain_str((Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender_EveryMonth));
                    break;
                case 6:
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender_EveryYear_EveryMonth_Calender = Common.chenge.Func_clock_lbl5_Text;
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.SetMain_str((Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender_EveryYear_EveryMonth_Calender));
                    break;
                case 0:
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender = Common.chenge.Func_clock_lbl5_Text;
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.SetMain_str(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Calender);
                    break;
                case 3:
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Week = Common.chenge.Func_clock_lbl5_Text;
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.SetMain_str(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Week);
                    break;
                case 4:
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Xweek = Common.chenge.Func_clock_lbl5_Text;
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.SetMain_str(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Xweek);
                    break;
                case 5:
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.EveryDay = Common.chenge.Func_clock_lbl5_Text;
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.SetMain_str(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.EveryDay);
                    break;
            }

            // Every OUT program entry has three item slots. A slot whose nType is 14 and whose nID
            // equals this entry's zero-based index shows the label text, or the Disa resource
            // while the entry is disabled.
            for (int i = 0; i < Common.OUT_NUM; i++) //OUT登録分
            {
                if (MainWindow.m_CommonData.programOutData[i].selItemOnItem1.nType == 14 && MainWindow.m_CommonData.programOutData[i].selItemOnItem1.nID == Common.g_Func_SelectItem[1] - 1)
                {
                    if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 0)
                    {
                        MainWindow.m_CommonData.programOutData[i].selItemOnItem1.Clock.SetMain_str(FindResource("Disa").ToString());
                    }
                    else
                    {
                        MainWindow.m_CommonData.programOutData[i].selItemOnItem1.Clock.SetMain_str(Common.chenge.Func_clock_lbl5_Text);
                    }
                }

                if (MainWindow.m_CommonData.programOutData[i].selItemOffItem1.nType == 14 && MainWindow.m_CommonData.programOutData[i].selItemOffItem1.nID == Common.g_Func_SelectItem[1] - 1)
                {
                    if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 0)
                    {
                        MainWindow.m_CommonData.programOutData[i].selItemOffItem1.Clock.SetMain_str(FindResource("Disa").ToString());
                    }
                    else
                    {
                        MainWindow.m_CommonData.programOutData[i].selItemOffItem1.Clock.SetMain_str(Common.chenge.Func_clock_lbl5_Text);
                    }
                }

                if (MainWindow.m_CommonData.programOutData[i].selItemOffItem2.nType == 14 && MainWindow.m_CommonData.programOutData[i].selItemOffItem2.nID == Common.g_Func_SelectItem[1] - 1)
                {
                    if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 0)
                    {
                        MainWindow.m_CommonData.programOutData[i].selItemOffItem2.Clock.SetMain_str(FindResource("Disa").ToString());
                    }
                    else
                    {
                        MainWindow.m_CommonData.programOutData[i].selItemOffItem2.Clock.SetMain_str(Common.chenge.Func_clock_lbl5_Text);
                    }
                }
            }

            // Applies the same three-slot update across the Common.FLG_NUM FLG program entries.
            for (int i = 0; i < Common.FLG_NUM; i++)
            {
                if (MainWindow.m_CommonData.programFlgData[i].selItemOnItem1.nType == 14 && MainWindow.m_CommonData.programFlgData[i].selItemOnItem1.nID == Common.g_Func_SelectItem[1] - 1)
                {
                    if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 0)
                    {
                        MainWindow.m_CommonData.programFlgData[i].selItemOnItem1.Clock.SetMain_str(FindResource("Disa").ToString());
                    }
                    else
                    {
                        MainWindow.m_CommonData.programFlgData[i].selItemOnItem1.Clock.SetMain_str(Common.chenge.Func_clock_lbl5_Text);
                    }
                }

                if (MainWindow.m_CommonData.programFlgData[i].selItemOffItem1.nType == 14 && MainWindow.m_CommonData.programFlgData[i].selItemOffItem1.nID == Common.g_Func_SelectItem[1] - 1)
                {
                    if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 0)
                    {
                        MainWindow.m_CommonData.programFlgData[i].selItemOffItem1.Clock.SetMain_str(FindResource("Disa").ToString());
                    }
                    else
                    {
                        MainWindow.m_CommonData.programFlgData[i].selItemOffItem1.Clock.SetMain_str(Common.chenge.Func_clock_lbl5_Text);
                    }
                }

                if (MainWindow.m_CommonData.programFlgData[i].selItemOffItem2.nType == 14 && MainWindow.m_CommonData.programFlgData[i].selItemOffItem2.nID == Common.g_Func_SelectItem[1] - 1)
                {
                    if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 0)
                    {
                        MainWindow.m_CommonData.programFlgData[i].selItemOffItem2.Clock.SetMain_str(FindResource("Disa").ToString());
                    }
                    else
                    {
                        MainWindow.m_CommonData.programFlgData[i].selItemOffItem2.Clock.SetMain_str(Common.chenge.Func_clock_lbl5_Text);
                    }
                }
            }

            // For a disabled entry, the main string is overwritten with Disa after the
            // Type-specific text has been stored. The Set_Text field therefore keeps the real text
            // for when the entry is enabled again.
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 0)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.SetMain_str(FindResource("Disa").ToString());
            }

            // The end label is refreshed last, from the ONaccept just recomputed.
            Clock_EndJikoku_Disp_Change(Common.g_Func_SelectItem[1] - 1);
        }

        /// <summary>
        /// Joins the seven static fragments, Sunday to Saturday, into the label and saves. Each
        /// ticked day contributes its name and a space, so ticking Monday and Wednesday gives the
        /// two names, each followed by a space. With no day ticked, the label is empty.
        /// </summary>
        private void Week_Chenge()
        {
            Common.chenge.Set_Func_clock_lbl5_Text(Func_Clock_Pro.Sun + Func_Clock_Pro.Mon + Func_Clock_Pro.Thr + Func_Clock_Pro.Wed + Func_Clock_Pro.The + Func_Clock_Pro.Fri + Func_Clock_Pro.Sut);
            Set_Text_Ssve();
        }

        /// <summary>
        /// Each weekday handler reads its box from Common.chenge, writes the 1/0 flag to
        /// EveryWeek_Data, sets or clears its static fragment and rebuilds the label through
        /// Week_Chenge. The six handlers below differ only in box, flag and fragment.
        /// </summary>
        private void Sun_Check_Click(object sender, RoutedEventArgs e)
        {
            if (Common.chenge.Func_clock_Cbox4_Check == true)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Sunday = 1;
                Func_Clock_Pro.Sun = FindResource("日曜").ToString() + " ";
            }
            else
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Sunday = 0;
                Func_Clock_Pro.Sun = "";
            }
            Week_Chenge();
        }

        /// <summary>
        /// Monday uses Cbox5 and the Manday flag. Boxes 4 to 10 run from Sunday to Saturday, in the
        /// same order DataSet uses.
        /// </summary>
        private void Mun_Check_Click(object sender, RoutedEventArgs e)
        {
            if (Common.chenge.Func_clock_Cbox5_Check == true)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Manday = 1;
                Func_Clock_Pro.Mon = FindResource("月曜").ToString() + " ";
            }
            else
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Manday = 0;
                Func_Clock_Pro.Mon = "";
            }
            Week_Chenge();
        }

        private void Thuse_Check_Click(object sender, RoutedEventArgs e)
        {
            if (Common.chenge.Func_clock_Cbox6_Check == true)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Thuseday = 1;
                Func_Clock_Pro.Thr = FindResource("火曜").ToString() + " ";
            }
            else
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Thuseday = 0;
                Func_Clock_Pro.Thr = "";
            }
            Week_Chenge();
        }

        private void Widnis_Check_Click(object sender, RoutedEventArgs e)
        {
            if (Common.chenge.Func_clock_Cbox7_Check == true)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Widonisday = 1;
                Func_Clock_Pro.Wed = FindResource("水曜").ToString() + " ";
            }
            else
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Widonisday = 0;
                Func_Clock_Pro.Wed = "";
            }
            Week_Chenge();
        }

        private void Thrth_Check_Click(object sender, RoutedEventArgs e)
        {
            if (Common.chenge.Func_clock_Cbox8_Check == true)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Thurseday = 1;
                Func_Clock_Pro.The = FindResource("木曜").ToString() + " ";
            }
            else
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Thurseday = 0;
                Func_Clock_Pro.The = "";
            }
            Week_Chenge();
        }

        private void Fri_Check_Click(object sender, RoutedEventArgs e)
        {
            if (Common.chenge.Func_clock_Cbox9_Check == true)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Friday = 1;
                Func_Clock_Pro.Fri = FindResource("金曜").ToString() + " ";
            }
            else
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Friday = 0;
                Func_Clock_Pro.Fri = "";
            }
            Week_Chenge();
        }

        /// <summary>
        /// Saturday uses Cbox10 and the Satadenisday flag, the last of the fragments Week_Chenge
        /// joins.
        /// </summary>
        private void Sutadenis_Check_Click(object sender, RoutedEventArgs e)
        {
            if (Common.chenge.Func_clock_Cbox10_Check == true)
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Satadenisday = 1;
                Func_Clock_Pro.Sut = FindResource("土曜").ToString() +" ";
            }
            else
            {
                Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Satadenisday = 0;
                Func_Clock_Pro.Sut = "";
            }
            Week_Chenge();
        }

        /// <summary>
        /// Gives the bounds for ONaccept in minutes. min is always 1; max starts at 1440 and is cut
        /// for types whose period would end inside the span. The start is stepped forward one
        /// minute at a time, for up to 1440 steps, until the year (Type 1), the month (Types 2 and
        /// 6) or the day (Types 3, 4 and 5) changes. Type 0 and any other value keep 1440. The
        /// stored date must be valid, or the DateTime constructor throws.
        /// </summary>
        public static void txtAccept_judge(out double max, out double min)
        {
            max = 1440;
            min = 1;
            DateTime Start_Time = new DateTime();
            DateTime End_Time = new DateTime();
            switch (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Type)
            {
                case 0:
                    break;
                case 1:
                    Start_Time = new DateTime(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Year,
                                                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Month,
                                                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Day,
                                                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Hour,
                                                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min,
                                                            0);
                    End_Time = Start_Time;
                    // For Type 1, max is the step index i. A 23:00 start on the last day of a year
                    // reaches the new year at i = 59, so max is 59. If the year does not change
                    // within 1440 steps, max stays 1440.
                    for (int i = 0; i < 1440; i++)
                    {
                        Start_Time = Start_Time.AddMinutes(1);
                        if (Start_Time.Year != End_Time.Year)
                        {
                            max = i;
                            return;
                        }
                    }
                    break;

                case 2:
                case 6:
                    Start_Time = new DateTime(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Year,
                                                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Month,
                                                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Day,
                                                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Hour,
                                                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min,
                                                            0);
                    End_Time = Start_Time;
                    // A month change uses the same i-based bound: a 23:00 start on the last day of
                    // a month gives 59.
                    for (int i = 0; i < 1440; i++)
                    {
                        Start_Time = Start_Time.AddMinutes(1);
                        if (Start_Time.Month != End_Time.Month)
                        {
                            max = i;
                            return;
                        }
                    }
                    break;

                case 3:
                case 4:
                case 5:
                    Start_Time = new DateTime(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Year,
                                                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Month,
                                                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Day,
                                                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Hour,
                                                            Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min,
                                                            0);
                    End_Time = Start_Time;
                    // A day change returns i + 1, so the span may end exactly at midnight. A 22:00
                    // start reaches the next day at i = 119 and gives 120; a 00:00 start gives
                    // 1440. Here a day change always occurs within the 1440 steps.
                    for (int i = 0; i < 1440; i++)
                    {
                        Start_Time = Start_Time.AddMinutes(1);
                        if (Start_Time.Day != End_Time.Day)
                        {
                            max = i + 1;
                            return;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Builds the end label for entry No. The end moment is the start date and time plus
        /// ONaccept, split into days, hours and minutes as in ONtime_Pro. For example, ONaccept
        /// 1500 from 10:00 lands at 11:00 on the next day. Date types print that end date in their
        /// own format; types 3, 4 and 5 reuse their saved Set_Text string instead.
        /// </summary>
        public void Clock_EndJikoku_Disp_Change(int No)
        {

            DateTime End_HMIN = new DateTime();
            TimeSpan timeSpan_MMDD = new TimeSpan();

            int DD = 0;
            int Simulation_Minutes = 0;
            int Accept_Minu = 0;

            Simulation_Minutes = Common.g_Func_Clock[No].ONaccept % 60;
            Accept_Minu = Common.g_Func_Clock[No].ONaccept / 60;
            DD = Accept_Minu / 24;
            Accept_Minu = Accept_Minu % 24;

            End_HMIN = new DateTime(Common.g_Func_Clock[No].Calender_Data.Year,
                Common.g_Func_Clock[No].Calender_Data.Month,
                Common.g_Func_Clock[No].Calender_Data.Day,
                Common.g_Func_Clock[No].HourMin_Data.Hour,
                Common.g_Func_Clock[No].HourMin_Data.Min,
                0);

            timeSpan_MMDD = new TimeSpan(DD, Accept_Minu, Simulation_Minutes, 0);
            End_HMIN = End_HMIN + timeSpan_MMDD;
            string myHour_Min = "";
            // The 60-minute marker is tested on the selected entry rather than on No;
            // Set_Text_Ssve passes the selected index, so there the two are the same. The marker
            // appears only when ONaccept is 60 and the hour lock is on.
            if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].ONaccept == 60 && Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].MyHour == 1)
            {
                myHour_Min = ("【60" + FindResource("min")?.ToString() + "】");
            }

            // Types 1 and 6 print the day without padding, while types 0 and 2 pad it to two
            // digits. For Type 0, FindResource with the English DayOfWeek name supplies the
            // localized weekday. A Type outside 0 to 6 leaves the label unchanged.
            switch (Common.g_Func_Clock[No].Type)
            {
                case 0:
                    Common.chenge.Func_clock_lbl6_Text = (End_HMIN.Year.ToString() + FindResource("年").ToString() + End_HMIN.Month.ToString("D2") + FindResource("月").ToString() +
                        End_HMIN.Day.ToString("D2") + FindResource("日").ToString() + "(" + FindResource(End_HMIN.DayOfWeek.ToString()).ToString() + ")" + myHour_Min);
                   break;
                case 1:
                    Common.chenge.Func_clock_lbl6_Text = (FindResource("毎年").ToString() + End_HMIN.Month.ToString("D2") + FindResource("月").ToString() +
                        End_HMIN.Day.ToString() + FindResource("日").ToString()+myHour_Min);
                    break;
                case 2:
                    Common.chenge.Func_clock_lbl6_Text = (End_HMIN.Year.ToString() + FindResource("毎月").ToString() +
                        End_HMIN.Day.ToString("D2") + FindResource("日").ToString() + myHour_Min);
                    break;
                case 3:
                    Common.chenge.Func_clock_lbl6_Text = (Common.g_Func_Clock[No].Set_Text.Week + myHour_Min);
                    break;
                case 4:
                    Common.chenge.Func_clock_lbl6_Text = (Common.g_Func_Clock[No].Set_Text.Xweek + myHour_Min);
                    break;
                case 5:
                    Common.chenge.Func_clock_lbl6_Text = (Common.g_Func_Clock[No].Set_Text.EveryDay + myHour_Min);
                    break;
                case 6:
                    Common.chenge.Func_clock_lbl6_Text = (FindResource("毎年").ToString() + FindResource("毎月").ToString() +
                        End_HMIN.Day.ToString() + FindResource("日").ToString() + myHour_Min);
                    break;
            }
        }

        /// <summary>
        /// Radio click. Saves the label for whatever Type is current, so the program slots and the
        /// end label follow the chosen type.
        /// </summary>
        private void rdio_Click(object sender, RoutedEventArgs e)
        {
            Set_Text_Ssve();
        }
    }
}
