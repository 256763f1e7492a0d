/*
 * Holds the display texts, check states, images and dates that the settings screens bind to, and
 * tells those bindings when one of them changes. Every Set_ method writes one value through its
 * property and then raises PropertyChanged with that property's exact name. A bound control
 * therefore refreshes only when the value goes in through a Set_ method, or through other code
 * that raises the event itself. The private fields are the stores behind those properties and
 * start as empty strings or false. Com_Send_Number is the one property defined here with its own
 * backing field: its plain setter notifies no one, while Com_Send_Number_Set does.
 */
using System;
using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace WelvaVia
{
    public partial class Common
    {
        public partial class DataChenge : INotifyPropertyChanged
        {
            #region 変更通知
            /// <summary>
            /// Bindings listen here. The event is left out of serialization so that a deep copy of
            /// the whole object carries the values but no subscribers.
            /// </summary>
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>Raises PropertyChanged for the property of the given name.</summary>
            public void RaisePropertyChanged(string propertyName)
            {
                // The delegate is copied to a local first. If a subscriber removes itself between
                // the null check and the call, the local still holds the list as it was when
                // copied, so the call cannot be made on null.
                PropertyChangedEventHandler handler = PropertyChanged;
                // With no subscribers the event field is null. A Set_ call made before any binding
                // attaches stores the value and raises nothing, and the binding reads the current
                // value when it attaches.
                if (handler != null)
                {
                    // Handlers run synchronously on the calling thread, in subscription order,
                    // before RaisePropertyChanged returns. An exception thrown by a handler
                    // propagates out through the Set_ method after the value has already been
                    // stored.
                    handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion

            #region 保持値（各プロパティの格納先）
            // Strings start empty rather than null, so labels bound to them show nothing and
            // callers can read Length without a null check.
            private string _Func_Hardtima_lbl1_Text = "";
            /// <summary>
            /// Each field pairs with one Set_ method by its exact name. The label number in the
            /// name, not the field's place in the list, decides which pair it belongs to.
            /// </summary>
            private string _Func_Hardtima_lbl2_Text = "";
            private string _Func_Hardtima_lbl3_Text = "";
            private string _Func_Hardtima_lbl4_Text = "";
            private string _Func_Hardtima_lbl5_Text = "";
            private string _Func_Hardtima_lbl6_Text = "";
            private string _Func_Hardtima_lbl7_Text = "";
            private string _Func_INIT_lbl1_Text = "";
            private string _Func_INIT_lbl2_Text = "";
            private string _Func_INIT_lbl3_Text = "";
            /// <summary>
            /// Fields are ordered by ordinal name, so lbl10 to lbl18 come before lbl1 to lbl9. A
            /// new number belongs at its ordinal place, here and in the Set_ list, to keep both
            /// lists easy to compare.
            /// </summary>
            private string _Func_ONOFFroop_lbl10_Text = "";
            private string _Func_ONOFFroop_lbl11_Text = "";
            private string _Func_ONOFFroop_lbl12_Text = "";
            private string _Func_ONOFFroop_lbl13_Text = "";
            private string _Func_ONOFFroop_lbl14_Text = "";
            private string _Func_ONOFFroop_lbl15_Text = "";
            private string _Func_ONOFFroop_lbl16_Text = "";
            private string _Func_ONOFFroop_lbl17_Text = "";
            private string _Func_ONOFFroop_lbl18_Text = "";
            private string _Func_ONOFFroop_lbl1_Text = "";
            private string _Func_ONOFFroop_lbl2_Text = "";
            private string _Func_ONOFFroop_lbl3_Text = "";
            private string _Func_ONOFFroop_lbl4_Text = "";
            private string _Func_ONOFFroop_lbl5_Text = "";
            private string _Func_ONOFFroop_lbl6_Text = "";
            private string _Func_ONOFFroop_lbl7_Text = "";
            private string _Func_ONOFFroop_lbl8_Text = "";
            private string _Func_ONOFFroop_lbl9_Text = "";
            /// <summary>
            /// The window titles are plain strings like the labels. An empty title shows a blank
            /// caption rather than failing.
            /// </summary>
            private string _Func_Sub_Window_Title = "";
            private string _Func_Window_Title = "";
            private string _Func_barcode_Rbtn1_Text = "";
            private string _Func_barcode_Rbtn2_Text = "";
            private string _Func_barcode_Rbtn3_Text = "";
            private string _Func_barcode_Rbtn4_Text = "";
            private string _Func_barcode_Rbtn5_Text = "";
            private string _Func_barcode_btn1_Text = "";
            private string _Func_barcode_btn2_Text = "";
            private string _Func_barcode_comb_1_Text = "";
            private string _Func_barcode_comb_2_Text = "";
            private string _Func_barcode_grpBox1_Text = "";
            private string _Func_barcode_lbl1_Text = "";
            private string _Func_barcode_lbl2_Text = "";
            private string _Func_barcode_lbl3_Text = "";
            private string _Func_barcode_lbl4_Text = "";
            private string _Func_barcode_lbl5_Text = "";
            private string _Func_barcode_text1_Text = "";
            private string _Func_barcode_text2_Text = "";
            private string _Func_barcode_text3_Text = "";
            private string _Func_clock_Cbox10_Text = "";
            private string _Func_clock_Cbox1_Text = "";
            private string _Func_clock_Cbox2_Text = "";
            private string _Func_clock_Cbox3_Text = "";
            private string _Func_clock_Cbox4_Text = "";
            private string _Func_clock_Cbox5_Text = "";
            private string _Func_clock_Cbox6_Text = "";
            private string _Func_clock_Cbox7_Text = "";
            private string _Func_clock_Cbox8_Text = "";
            private string _Func_clock_Cbox9_Text = "";
            private string _Func_clock_Rbtn1_Text = "";
            private string _Func_clock_Rbtn2_Text = "";
            private string _Func_clock_Rbtn3_Text = "";
            private string _Func_clock_Rbtn4_Text = "";
            private string _Func_clock_Rbtn5_Text = "";
            private string _Func_clock_Rbtn6_Text = "";
            private string _Func_clock_grpBox1_Text = "";
            private string _Func_clock_grpBox2_Text = "";
            private string _Func_clock_grpBox3_Text = "";
            private string _Func_clock_lbl1_Text = "";
            private string _Func_clock_lbl2_Text = "";
            private string _Func_clock_lbl3_Text = "";
            private string _Func_clock_lbl4_Text = "";
            private string _Func_clock_lbl5_Text = "";
            private string _Func_clock_lbl6_Text = "";
            private string _Func_counta_Rbtn1_Text = "";
            private string _Func_counta_Rbtn2_Text = "";
            private string _Func_counta_grpBox1_Text = "";
            private string _Func_counta_grpBox2_Text = "";
            private string _Func_counta_grpBox3_Text = "";
            private string _Func_counta_grpBox4_Text = "";
            private string _Func_counta_lbl10_Text = "";
            private string _Func_counta_lbl11_Text = "";
            private string _Func_counta_lbl12_Text = "";
            private string _Func_counta_lbl13_Text = "";
            private string _Func_counta_lbl1_Text = "";
            private string _Func_counta_lbl2_Text = "";
            private string _Func_counta_lbl3_Text = "";
            private string _Func_counta_lbl4_Text = "";
            private string _Func_counta_lbl5_Text = "";
            private string _Func_counta_lbl6_Text = "";
            private string _Func_counta_lbl7_Text = "";
            private string _Func_counta_lbl8_Text = "";
            private string _Func_counta_lbl9_Text = "";
            private string _Func_free_Rbtn1_Text = "";
            private string _Func_free_Rbtn2_Text = "";
            private string _Func_free_btn1_Text = "";
            private string _Func_free_lbl1_Text = "";
            private string _Func_multi_Rbtn1_Text = "";
            private string _Func_multi_Rbtn2_Text = "";
            private string _Func_multi_Rbtn3_Text = "";
            private string _Func_multi_Rbtn4_Text = "";
            /// <summary>
            /// These combo fields end in lower-case _text, unlike the _Text fields around them. Any
            /// property name written as a string for them must keep that spelling exactly.
            /// </summary>
            private string _Func_multi_cmb_1_text = "";
            private string _Func_multi_cmb_2_text = "";
            private string _Func_multi_cmb_flg_text = "";
            private string _Func_multi_cmb_in_text = "";
            private string _Func_multi_cmb_out_text = "";
            private string _Func_multi_grpBox1_Text = "";
            private string _Func_multi_grpBox2_Text = "";
            private string _Func_multi_lbl1_Text = "";
            private string _Func_serial_Rbtn1_Text = "";
            private string _Func_serial_Rbtn2_Text = "";
            private string _Func_serial_Rbtn5_Text = "";
            private string _Func_serial_Rbtn6_Text = "";
            private string _Func_serial_grpBox1_Text = "";
            private string _Func_serial_lbl10_Text = "";
            private string _Func_serial_lbl11_Text = "";
            private string _Func_serial_lbl12_Text = "";
            private string _Func_serial_lbl13_Text = "";
            private string _Func_serial_lbl14_Text = "";
            private string _Func_serial_lbl15_Text = "";
            private string _Func_serial_lbl16_Text = "";
            private string _Func_serial_lbl17_Text = "";
            private string _Func_serial_lbl18_Text = "";
            private string _Func_serial_lbl1_Text = "";
            private string _Func_serial_lbl2_Text = "";
            private string _Func_serial_lbl3_Text = "";
            private string _Func_serial_lbl4_Text = "";
            private string _Func_serial_lbl5_Text = "";
            private string _Func_serial_lbl6_Text = "";
            /// <summary>
            /// The char_limit text fields are separate strings from the label and text box fields
            /// they sit beside. Each one is set and notified on its own.
            /// </summary>
            private string _Func_serial_lbl6_char_limit_Text = "";
            private string _Func_serial_lbl7_Text = "";
            private string _Func_serial_lbl8_Text = "";
            private string _Func_serial_lbl9_Text = "";
            private string _Func_serial_set_Rbtn1_Text = "";
            private string _Func_serial_set_Rbtn2_Text = "";
            private string _Func_serial_set_comb2_1_Text = "";
            private string _Func_serial_set_comb2_2_Text = "";
            private string _Func_serial_set_comb2_3_Text = "";
            private string _Func_serial_set_comb2_4_Text = "";
            private string _Func_serial_set_comb2_5_Text = "";
            private string _Func_serial_set_comb3_1_Text = "";
            private string _Func_serial_set_comb3_2_Text = "";
            private string _Func_serial_set_comb3_3_Text = "";
            private string _Func_serial_set_comb3_4_Text = "";
            private string _Func_serial_set_comb3_5_Text = "";
            private string _Func_serial_set_comb4_1_Text = "";
            private string _Func_serial_set_comb4_2_Text = "";
            private string _Func_serial_set_comb4_3_Text = "";
            private string _Func_serial_set_comb4_4_Text = "";
            private string _Func_serial_set_comb4_5_Text = "";
            private string _Func_serial_set_comb5_1_Text = "";
            private string _Func_serial_set_comb5_2_Text = "";
            private string _Func_serial_set_comb5_3_Text = "";
            private string _Func_serial_set_comb5_4_Text = "";
            private string _Func_serial_set_comb5_5_Text = "";
            private string _Func_serial_set_comb6_1_Text = "";
            private string _Func_serial_set_comb6_2_Text = "";
            private string _Func_serial_set_grpBox1_Text = "";
            private string _Func_serial_set_lbl10_Text = "";
            private string _Func_serial_set_lbl11_Text = "";
            private string _Func_serial_set_lbl12_Text = "";
            private string _Func_serial_set_lbl13_Text = "";
            private string _Func_serial_set_lbl14_Text = "";
            private string _Func_serial_set_lbl15_Text = "";
            private string _Func_serial_set_lbl18_Text = "";
            private string _Func_serial_set_lbl19_Text = "";
            private string _Func_serial_set_lbl1_Text = "";
            private string _Func_serial_set_lbl2_Text = "";
            private string _Func_serial_set_lbl3_Text = "";
            private string _Func_serial_set_lbl4_Text = "";
            private string _Func_serial_set_lbl5_Text = "";
            private string _Func_serial_set_lbl6_Text = "";
            private string _Func_serial_set_lbl7_Text = "";
            private string _Func_serial_set_lbl8_Text = "";
            private string _Func_serial_set_lbl9_Text = "";
            private string _Func_serial_set_lbl_min_Text = "";
            private string _Func_serial_set_lbl_sec_Text = "";
            private string _Func_serial_set_txt3_Text = "";
            private string _Func_serial_set_txt3_char_limit_Text = "";
            private string _Func_tima_Rbtn1_Text = "";
            private string _Func_tima_Rbtn2_Text = "";
            private string _Func_tima_Rbtn3_Text = "";
            private string _Func_tima_Rbtn4_Text = "";
            private string _Func_tima_Rbtn5_Text = "";
            private string _Func_tima_Rbtn6_Text = "";
            private string _Func_tima_Rbtn7_Text = "";
            private string _Func_tima_grpBox1_Text = "";
            private string _Func_tima_grpBox2_Text = "";
            private string _Func_tima_grpBox3_Text = "";
            private string _Func_tima_lbl1_Text = "";
            private string _Func_tima_lbl2_Text = "";
            private string _Func_tima_lbl3_Text = "";
            private string _Func_tima_lbl4_Text = "";
            private string _Func_tima_lbl5_Text = "";
            private string _Func_tima_lbl6_Text = "";
            private string _Func_tima_lbl7_Text = "";
            private string _Func_tima_lbl8_Text = "";
            private string _Func_tima_lbl9_Text = "";
            /// <summary>
            /// The tree_found combo fields follow the same ordinal order: cmb_10 comes before
            /// cmb_1.
            /// </summary>
            private string _Func_tree_found_cmb_10_text = "";
            private string _Func_tree_found_cmb_1_text = "";
            private string _Func_tree_found_cmb_2_text = "";
            private string _Func_tree_found_cmb_3_text = "";
            private string _Func_tree_found_cmb_4_text = "";
            private string _Func_tree_found_cmb_5_text = "";
            private string _Func_tree_found_cmb_6_text = "";
            private string _Func_tree_found_cmb_7_text = "";
            private string _Func_tree_found_cmb_8_text = "";
            private string _Func_tree_found_cmb_9_text = "";
            private string _a = "";
            /// <summary>
            /// _grpbox2_Ene and _grpbox3_Ene have no initializer, so they start false, the C#
            /// default for bool.
            /// </summary>
            private bool _grpbox2_Ene;
            private bool _grpbox3_Ene;
            #endregion

            #region Set_ メソッド（書込み後に変更を通知）
            // Same rule as the other Set_ methods of this class: store the value through the
            // property, then raise PropertyChanged with the property name.
            public void Set_Func_Hardtima_lbl1_Text(string _Data)
            {
                // The value is assigned through the property rather than the field, so it goes
                // through whatever the property's setter does. The event is raised afterwards, so
                // a handler that reads the property sees the new value.
                Func_Hardtima_lbl1_Text = _Data;
                // This string must equal the property name character for character. A misspelt
                // name raises an event that no binding listens for, and the screen silently keeps
                // the old text.
                RaisePropertyChanged("Func_Hardtima_lbl1_Text");
            }
            public void Set_Func_Hardtima_lbl2_Text(string _Data)
            {
                // Set_ makes no null or empty check of its own before assigning. Passing "" clears
                // the label, because the stored text becomes empty and the event makes the binding
                // read it again.
                Func_Hardtima_lbl2_Text = _Data;
                RaisePropertyChanged("Func_Hardtima_lbl2_Text");
            }
            public void Set_Func_Hardtima_lbl3_Text(string _Data)
            {
                Func_Hardtima_lbl3_Text = _Data;
                // Nothing links the seven Hardtima label setters. Setting several labels raises
                // one event per label, in the order of the calls.
                RaisePropertyChanged("Func_Hardtima_lbl3_Text");
            }
            public void Set_Func_Hardtima_lbl4_Text(string _Data)
            {
                Func_Hardtima_lbl4_Text = _Data;
                RaisePropertyChanged("Func_Hardtima_lbl4_Text");
            }
            public void Set_Func_Hardtima_lbl5_Text(string _Data)
            {
                Func_Hardtima_lbl5_Text = _Data;
                RaisePropertyChanged("Func_Hardtima_lbl5_Text");
            }
            public void Set_Func_Hardtima_lbl6_Text(string _Data)
            {
                Func_Hardtima_lbl6_Text = _Data;
                RaisePropertyChanged("Func_Hardtima_lbl6_Text");
            }
            public void Set_Func_Hardtima_lbl7_Text(string _Data)
            {
                Func_Hardtima_lbl7_Text = _Data;
                RaisePropertyChanged("Func_Hardtima_lbl7_Text");
            }
            public void Set_Func_INIT_lbl1_Text(string _Data)
            {
                // The INIT label setters each touch only their own property and raise only their
                // own name. Refreshing all three takes three calls.
                Func_INIT_lbl1_Text = _Data;
                RaisePropertyChanged("Func_INIT_lbl1_Text");
            }
            public void Set_Func_INIT_lbl2_Text(string _Data)
            {
                Func_INIT_lbl2_Text = _Data;
                RaisePropertyChanged("Func_INIT_lbl2_Text");
            }
            public void Set_Func_INIT_lbl3_Text(string _Data)
            {
                Func_INIT_lbl3_Text = _Data;
                RaisePropertyChanged("Func_INIT_lbl3_Text");
            }
            public void Set_Func_ONOFFroop_lbl10_Text(string _Data)
            {
                // The Set_ methods follow the same ordinal order as the fields, so the lbl10 to
                // lbl18 setters come before lbl1.
                Func_ONOFFroop_lbl10_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl10_Text");
            }
            public void Set_Func_ONOFFroop_lbl11_Text(string _Data)
            {
                Func_ONOFFroop_lbl11_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl11_Text");
            }
            public void Set_Func_ONOFFroop_lbl12_Text(string _Data)
            {
                Func_ONOFFroop_lbl12_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl12_Text");
            }
            public void Set_Func_ONOFFroop_lbl13_Text(string _Data)
            {
                Func_ONOFFroop_lbl13_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl13_Text");
            }
            public void Set_Func_ONOFFroop_lbl14_Text(string _Data)
            {
                Func_ONOFFroop_lbl14_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl14_Text");
            }
            public void Set_Func_ONOFFroop_lbl15_Text(string _Data)
            {
                Func_ONOFFroop_lbl15_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl15_Text");
            }
            public void Set_Func_ONOFFroop_lbl16_Text(string _Data)
            {
                Func_ONOFFroop_lbl16_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl16_Text");
            }
            public void Set_Func_ONOFFroop_lbl17_Text(string _Data)
            {
                Func_ONOFFroop_lbl17_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl17_Text");
            }
            public void Set_Func_ONOFFroop_lbl18_Text(string _Data)
            {
                Func_ONOFFroop_lbl18_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl18_Text");
            }
            public void Set_Func_ONOFFroop_lbl1_Text(string _Data)
            {
                // lbl1 to lbl9 come after lbl18 here for the same ordinal reason as in the field
                // list.
                Func_ONOFFroop_lbl1_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl1_Text");
            }
            public void Set_Func_ONOFFroop_lbl2_Text(string _Data)
            {
                Func_ONOFFroop_lbl2_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl2_Text");
            }
            public void Set_Func_ONOFFroop_lbl3_Text(string _Data)
            {
                Func_ONOFFroop_lbl3_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl3_Text");
            }
            public void Set_Func_ONOFFroop_lbl4_Text(string _Data)
            {
                Func_ONOFFroop_lbl4_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl4_Text");
            }
            public void Set_Func_ONOFFroop_lbl5_Text(string _Data)
            {
                // A string does not change once made. Replacing the text is the only way to change
                // a label, and every replacement goes through this assign-then-notify pair.
                Func_ONOFFroop_lbl5_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl5_Text");
            }
            public void Set_Func_ONOFFroop_lbl6_Text(string _Data)
            {
                Func_ONOFFroop_lbl6_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl6_Text");
            }
            public void Set_Func_ONOFFroop_lbl7_Text(string _Data)
            {
                Func_ONOFFroop_lbl7_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl7_Text");
            }
            public void Set_Func_ONOFFroop_lbl8_Text(string _Data)
            {
                Func_ONOFFroop_lbl8_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl8_Text");
            }
            public void Set_Func_ONOFFroop_lbl9_Text(string _Data)
            {
                Func_ONOFFroop_lbl9_Text = _Data;
                RaisePropertyChanged("Func_ONOFFroop_lbl9_Text");
            }
            public void Set_Func_barcode_serch_Image(BitmapImage _Data)
            {
                // Unlike the text setters, this one takes a BitmapImage. _Data may be null; Set_
                // still assigns it and raises the event.
                Func_barcode_serch_Image = _Data;
                RaisePropertyChanged("Func_barcode_serch_Image");
            }
            public void Set_Func_clock_Calender_dispdata(System.DateTime _Data)
            {
                // DateTime is a value type, so there is no null case. Each call stores the given
                // date and time as they are, including the time-of-day part.
                Func_clock_Calender_dispdata = _Data;
                RaisePropertyChanged("Func_clock_Calender_dispdata");
            }
            public void Set_Func_clock_Calender_selectdata(System.DateTime _Data)
            {
                // The selected date is kept apart from the displayed date. Setting one raises no
                // event for the other.
                Func_clock_Calender_selectdata = _Data;
                RaisePropertyChanged("Func_clock_Calender_selectdata");
            }
            public void Set_Func_clock_Cbox10_Check(bool _Data)
            {
                // Check states are bools, so only true or false arrive. There is no third,
                // indeterminate state to pass through these setters.
                Func_clock_Cbox10_Check = _Data;
                RaisePropertyChanged("Func_clock_Cbox10_Check");
            }
            public void Set_Func_clock_Cbox10_Text(string _Data)
            {
                // Each clock check box has a Check setter and a Text setter. Changing the caption
                // leaves the check state and its event alone.
                Func_clock_Cbox10_Text = _Data;
                RaisePropertyChanged("Func_clock_Cbox10_Text");
            }
            public void Set_Func_clock_Cbox1_Check(bool _Data)
            {
                Func_clock_Cbox1_Check = _Data;
                RaisePropertyChanged("Func_clock_Cbox1_Check");
            }
            public void Set_Func_clock_Cbox1_Text(string _Data)
            {
                // Cbox1 comes after Cbox10 in this list because of ordinal name order, as in the
                // fields.
                Func_clock_Cbox1_Text = _Data;
                RaisePropertyChanged("Func_clock_Cbox1_Text");
            }
            public void Set_Func_clock_Cbox2_Check(bool _Data)
            {
                Func_clock_Cbox2_Check = _Data;
                RaisePropertyChanged("Func_clock_Cbox2_Check");
            }
            public void Set_Func_clock_Cbox2_Text(string _Data)
            {
                Func_clock_Cbox2_Text = _Data;
                RaisePropertyChanged("Func_clock_Cbox2_Text");
            }
            public void Set_Func_clock_Cbox3_Check(bool _Data)
            {
                Func_clock_Cbox3_Check = _Data;
                RaisePropertyChanged("Func_clock_Cbox3_Check");
            }
            public void Set_Func_clock_Cbox3_Text(string _Data)
            {
                Func_clock_Cbox3_Text = _Data;
                RaisePropertyChanged("Func_clock_Cbox3_Text");
            }
            public void Set_Func_clock_Cbox4_Check(bool _Data)
            {
                Func_clock_Cbox4_Check = _Data;
                RaisePropertyChanged("Func_clock_Cbox4_Check");
            }
            public void Set_Func_clock_Cbox4_Text(string _Data)
            {
                Func_clock_Cbox4_Text = _Data;
                RaisePropertyChanged("Func_clock_Cbox4_Text");
            }
            public void Set_Func_clock_Cbox5_Check(bool _Data)
            {
                Func_clock_Cbox5_Check = _Data;
                RaisePropertyChanged("Func_clock_Cbox5_Check");
            }
            public void Set_Func_clock_Cbox5_Text(string _Data)
            {
                Func_clock_Cbox5_Text = _Data;
                RaisePropertyChanged("Func_clock_Cbox5_Text");
            }
            public void Set_Func_clock_Cbox6_Check(bool _Data)
            {
                Func_clock_Cbox6_Check = _Data;
                RaisePropertyChanged("Func_clock_Cbox6_Check");
            }
            public void Set_Func_clock_Cbox6_Text(string _Data)
            {
                Func_clock_Cbox6_Text = _Data;
                RaisePropertyChanged("Func_clock_Cbox6_Text");
            }
            public void Set_Func_clock_Cbox7_Check(bool _Data)
            {
                Func_clock_Cbox7_Check = _Data;
                RaisePropertyChanged("Func_clock_Cbox7_Check");
            }
            public void Set_Func_clock_Cbox7_Text(string _Data)
            {
                Func_clock_Cbox7_Text = _Data;
                RaisePropertyChanged("Func_clock_Cbox7_Text");
            }
            public void Set_Func_clock_Cbox8_Check(bool _Data)
            {
                Func_clock_Cbox8_Check = _Data;
                RaisePropertyChanged("Func_clock_Cbox8_Check");
            }
            public void Set_Func_clock_Cbox8_Text(string _Data)
            {
                Func_clock_Cbox8_Text = _Data;
                RaisePropertyChanged("Func_clock_Cbox8_Text");
            }
            public void Set_Func_clock_Cbox9_Check(bool _Data)
            {
                Func_clock_Cbox9_Check = _Data;
                RaisePropertyChanged("Func_clock_Cbox9_Check");
            }
            public void Set_Func_clock_Cbox9_Text(string _Data)
            {
                Func_clock_Cbox9_Text = _Data;
                RaisePropertyChanged("Func_clock_Cbox9_Text");
            }
            public void Set_Func_clock_Rbtn1_Check(bool _Data)
            {
                // Nothing in this method clears the other Rbtn checks when one is set to true.
                // Each radio-button state is stored and announced on its own.
                Func_clock_Rbtn1_Check = _Data;
                RaisePropertyChanged("Func_clock_Rbtn1_Check");
            }
            public void Set_Func_clock_Rbtn1_Text(string _Data)
            {
                // The caption of a radio button changes independently of its check state; only the
                // Text property name is raised here.
                Func_clock_Rbtn1_Text = _Data;
                RaisePropertyChanged("Func_clock_Rbtn1_Text");
            }
            public void Set_Func_clock_Rbtn2_Check(bool _Data)
            {
                // Setting false stores false and still raises the event. There is no comparison
                // with the old value here, so repeated calls with the same value each notify.
                Func_clock_Rbtn2_Check = _Data;
                RaisePropertyChanged("Func_clock_Rbtn2_Check");
            }
            public void Set_Func_clock_Rbtn2_Text(string _Data)
            {
                Func_clock_Rbtn2_Text = _Data;
                RaisePropertyChanged("Func_clock_Rbtn2_Text");
            }
            public void Set_Func_clock_Rbtn3_Check(bool _Data)
            {
                Func_clock_Rbtn3_Check = _Data;
                RaisePropertyChanged("Func_clock_Rbtn3_Check");
            }
            public void Set_Func_clock_Rbtn3_Text(string _Data)
            {
                Func_clock_Rbtn3_Text = _Data;
                RaisePropertyChanged("Func_clock_Rbtn3_Text");
            }
            public void Set_Func_clock_Rbtn4_Check(bool _Data)
            {
                Func_clock_Rbtn4_Check = _Data;
                RaisePropertyChanged("Func_clock_Rbtn4_Check");
            }
            public void Set_Func_clock_Rbtn4_Text(string _Data)
            {
                Func_clock_Rbtn4_Text = _Data;
                RaisePropertyChanged("Func_clock_Rbtn4_Text");
            }
            public void Set_Func_clock_Rbtn5_Check(bool _Data)
            {
                Func_clock_Rbtn5_Check = _Data;
                RaisePropertyChanged("Func_clock_Rbtn5_Check");
            }
            public void Set_Func_clock_Rbtn5_Text(string _Data)
            {
                Func_clock_Rbtn5_Text = _Data;
                RaisePropertyChanged("Func_clock_Rbtn5_Text");
            }
            public void Set_Func_clock_Rbtn6_Check(bool _Data)
            {
                Func_clock_Rbtn6_Check = _Data;
                RaisePropertyChanged("Func_clock_Rbtn6_Check");
            }
            public void Set_Func_clock_Rbtn6_Text(string _Data)
            {
                Func_clock_Rbtn6_Text = _Data;
                RaisePropertyChanged("Func_clock_Rbtn6_Text");
            }
            public void Set_Func_clock_grpBox1_Text(string _Data)
            {
                // The group box captions for the clock screen have one setter each, and each
                // raises only its own name.
                Func_clock_grpBox1_Text = _Data;
                RaisePropertyChanged("Func_clock_grpBox1_Text");
            }
            public void Set_Func_clock_grpBox2_Text(string _Data)
            {
                Func_clock_grpBox2_Text = _Data;
                RaisePropertyChanged("Func_clock_grpBox2_Text");
            }
            public void Set_Func_clock_grpBox3_Text(string _Data)
            {
                Func_clock_grpBox3_Text = _Data;
                RaisePropertyChanged("Func_clock_grpBox3_Text");
            }
            public void Set_Func_clock_img1_Image(BitmapImage _Data)
            {
                // The clock image setter works like Set_Func_barcode_serch_Image. A null image is
                // stored and announced like any other value.
                Func_clock_img1_Image = _Data;
                RaisePropertyChanged("Func_clock_img1_Image");
            }
            public void Set_Func_clock_lbl1_Text(string _Data)
            {
                // The clock label setters store the text given and notify under the matching name;
                // the label text is not formatted or trimmed here.
                Func_clock_lbl1_Text = _Data;
                RaisePropertyChanged("Func_clock_lbl1_Text");
            }
            public void Set_Func_clock_lbl2_Text(string _Data)
            {
                Func_clock_lbl2_Text = _Data;
                RaisePropertyChanged("Func_clock_lbl2_Text");
            }
            public void Set_Func_clock_lbl3_Text(string _Data)
            {
                Func_clock_lbl3_Text = _Data;
                RaisePropertyChanged("Func_clock_lbl3_Text");
            }
            public void Set_Func_clock_lbl4_Text(string _Data)
            {
                Func_clock_lbl4_Text = _Data;
                RaisePropertyChanged("Func_clock_lbl4_Text");
            }
            public void Set_Func_clock_lbl5_Text(string _Data)
            {
                Func_clock_lbl5_Text = _Data;
                RaisePropertyChanged("Func_clock_lbl5_Text");
            }
            public void Set_Func_serial_set_txt3_char_limit_Bool(bool _Data)
            {
                // The bool and the text for the same char_limit have separate setters. Changing
                // one raises no event for the other.
                Func_serial_set_txt3_char_limit_Bool = _Data;
                RaisePropertyChanged("Func_serial_set_txt3_char_limit_Bool");
            }
            public void Set_Func_serial_set_txt3_char_limit_Text(string _Data)
            {
                // A text given here is stored as it is; no length or format rule is applied by
                // Set_.
                Func_serial_set_txt3_char_limit_Text = _Data;
                RaisePropertyChanged("Func_serial_set_txt3_char_limit_Text");
            }

            /// <summary>The number shown in the serial send-number field (a text).</summary>
            public string Com_Send_Number
            {
                // A read returns the backing field directly, so it sees the last value from either
                // the setter or Com_Send_Number_Set.
                get { return _Com_Send_Number; }
                // Assigning the property directly stores the value without any event. Bound
                // controls keep showing the old number until some notification for Com_Send_Number
                // is raised.
                set { _Com_Send_Number = value; }
            }
            /// <summary>
            /// Starts as "" like the other strings, so a read before any set gives an empty text
            /// rather than null.
            /// </summary>
            private string _Com_Send_Number = "";
            public void Com_Send_Number_Set(string _Data)
            {
                // The method stores through the property first, then notifies, the same order the
                // Set_ methods use.
                Com_Send_Number = _Data;
                // The raised name must stay "Com_Send_Number". Renaming the property without
                // changing this string leaves the binding without updates.
                RaisePropertyChanged("Com_Send_Number");
            }
            #endregion
        }
    }
}
