/*
 * Holds view-model state for a WPF window: label, button, group-box and combo texts, check and
 * visibility flags, images, calendar dates and window titles, grouped by prefixes such as
 * Func_serial, Func_barcode, Func_clock and Func_tima. Nearly all properties here are
 * pass-throughs to underscore-prefixed backing fields that assign with no change notice. The
 * exception is Func_clock_lbl6_Text, which compares and then notifies. The Set_ methods near the
 * end write a member and then call RaisePropertyChanged with that member's name. Callers that need
 * a bound control to refresh after first binding must go through a notifying path rather than a
 * plain setter.
 */
namespace WelvaVia
{
    using System;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using System.ComponentModel;
    using System.Windows.Interop;

    public partial class Common
    {

        public partial class DataChenge : INotifyPropertyChanged
        {
            /// <summary>
            /// Pass-through property: the getter returns the backing field, and the setter
            /// overwrites it with no comparison and no change notice. Writing through it updates
            /// the stored value, but a WPF binding already attached sees the new value only if a
            /// change notice for this name is raised some other way or the binding is re-read.
            /// Every plain property below follows this same pattern unless a comment says
            /// otherwise.
            /// </summary>
            public bool Func_serial_set_Rbtn2_Check
            {
                get { return _Func_serial_set_Rbtn2_Check; }
                set { _Func_serial_set_Rbtn2_Check = value; }
            }
            /// <summary>
            /// Group-box text for the Func_serial_set group. It is separate from
            /// Func_serial_grpBox1_Text further down, and each uses its own backing field, so
            /// setting one leaves the other unchanged.
            /// </summary>
            public string Func_serial_set_grpBox1_Text
            {
                get { return _Func_serial_set_grpBox1_Text; }
                set { _Func_serial_set_grpBox1_Text = value; }
            }
            /// <summary>
            /// Func_serial_lbl1_Text through Func_serial_lbl18_Text form a numbered run of eighteen
            /// independent label texts. The number is part of each name, so any binding path that
            /// names one must change if the property is renamed or renumbered.
            /// </summary>
            public string Func_serial_lbl1_Text
            {
                get { return _Func_serial_lbl1_Text; }
                set { _Func_serial_lbl1_Text = value; }
            }
            public string Func_serial_lbl2_Text
            {
                get { return _Func_serial_lbl2_Text; }
                set { _Func_serial_lbl2_Text = value; }
            }
            public string Func_serial_lbl3_Text
            {
                get { return _Func_serial_lbl3_Text; }
                set { _Func_serial_lbl3_Text = value; }
            }
            public string Func_serial_lbl4_Text
            {
                get { return _Func_serial_lbl4_Text; }
                set { _Func_serial_lbl4_Text = value; }
            }
            public string Func_serial_lbl5_Text
            {
                get { return _Func_serial_lbl5_Text; }
                set { _Func_serial_lbl5_Text = value; }
            }
            public string Func_serial_lbl6_Text
            {
                get { return _Func_serial_lbl6_Text; }
                set { _Func_serial_lbl6_Text = value; }
            }
            public string Func_serial_lbl7_Text
            {
                get { return _Func_serial_lbl7_Text; }
                set { _Func_serial_lbl7_Text = value; }
            }
            /// <summary>
            /// From here the run continues up to lbl18 with the same silent assignment. Writing
            /// lbl8 through this setter does not tell a bound label to redraw.
            /// </summary>
            public string Func_serial_lbl8_Text
            {
                get { return _Func_serial_lbl8_Text; }
                set { _Func_serial_lbl8_Text = value; }
            }
            public string Func_serial_lbl9_Text
            {
                get { return _Func_serial_lbl9_Text; }
                set { _Func_serial_lbl9_Text = value; }
            }
            public string Func_serial_lbl10_Text
            {
                get { return _Func_serial_lbl10_Text; }
                set { _Func_serial_lbl10_Text = value; }
            }
            public string Func_serial_lbl11_Text
            {
                get { return _Func_serial_lbl11_Text; }
                set { _Func_serial_lbl11_Text = value; }
            }
            public string Func_serial_lbl12_Text
            {
                get { return _Func_serial_lbl12_Text; }
                set { _Func_serial_lbl12_Text = value; }
            }
            public string Func_serial_lbl13_Text
            {
                get { return _Func_serial_lbl13_Text; }
                set { _Func_serial_lbl13_Text = value; }
            }
            public string Func_serial_lbl14_Text
            {
                get { return _Func_serial_lbl14_Text; }
                set { _Func_serial_lbl14_Text = value; }
            }
            public string Func_serial_lbl15_Text
            {
                get { return _Func_serial_lbl15_Text; }
                set { _Func_serial_lbl15_Text = value; }
            }
            public string Func_serial_lbl16_Text
            {
                get { return _Func_serial_lbl16_Text; }
                set { _Func_serial_lbl16_Text = value; }
            }
            public string Func_serial_lbl17_Text
            {
                get { return _Func_serial_lbl17_Text; }
                set { _Func_serial_lbl17_Text = value; }
            }
            public string Func_serial_lbl18_Text
            {
                get { return _Func_serial_lbl18_Text; }
                set { _Func_serial_lbl18_Text = value; }
            }
            /// <summary>
            /// Radio-button texts for the serial group are numbered 1, 2, 5 and 6, not
            /// consecutively. Refer to them by their exact numbers when pairing them with the check
            /// states below.
            /// </summary>
            public string Func_serial_Rbtn1_Text
            {
                get { return _Func_serial_Rbtn1_Text; }
                set { _Func_serial_Rbtn1_Text = value; }
            }
            public string Func_serial_Rbtn2_Text
            {
                get { return _Func_serial_Rbtn2_Text; }
                set { _Func_serial_Rbtn2_Text = value; }
            }
            public string Func_serial_Rbtn5_Text
            {
                get { return _Func_serial_Rbtn5_Text; }
                set { _Func_serial_Rbtn5_Text = value; }
            }
            public string Func_serial_Rbtn6_Text
            {
                get { return _Func_serial_Rbtn6_Text; }
                set { _Func_serial_Rbtn6_Text = value; }
            }
            /// <summary>
            /// Check states pair with the texts above by number: Func_serial_Rbtn1_Check goes with
            /// Func_serial_Rbtn1_Text, and likewise for 2, 5 and 6. Nothing here keeps them
            /// mutually exclusive. Setting Rbtn1 to true leaves Rbtn2, Rbtn5 and Rbtn6 as they
            /// were, so any one-of-many rule must be kept by the caller or the view.
            /// </summary>
            public bool Func_serial_Rbtn1_Check
            {
                get { return _Func_serial_Rbtn1_Check; }
                set { _Func_serial_Rbtn1_Check = value; }
            }
            /// <summary>
            /// This is distinct from Func_serial_set_Rbtn2_Check at the top of the class. The two
            /// names read and write separate backing fields, so a value written to one never
            /// appears in the other.
            /// </summary>
            public bool Func_serial_Rbtn2_Check
            {
                get { return _Func_serial_Rbtn2_Check; }
                set { _Func_serial_Rbtn2_Check = value; }
            }
            public bool Func_serial_Rbtn5_Check
            {
                get { return _Func_serial_Rbtn5_Check; }
                set { _Func_serial_Rbtn5_Check = value; }
            }
            public bool Func_serial_Rbtn6_Check
            {
                get { return _Func_serial_Rbtn6_Check; }
                set { _Func_serial_Rbtn6_Check = value; }
            }
            /// <summary>
            /// This is the serial group's own group-box text, separate from
            /// Func_serial_set_grpBox1_Text. The two can hold different strings at the same time.
            /// </summary>
            public string Func_serial_grpBox1_Text
            {
                get { return _Func_serial_grpBox1_Text; }
                set { _Func_serial_grpBox1_Text = value; }
            }
            /// <summary>
            /// Barcode label texts lbl1 to lbl5 are independent strings with silent setters, like
            /// the serial labels.
            /// </summary>
            public string Func_barcode_lbl1_Text
            {
                get { return _Func_barcode_lbl1_Text; }
                set { _Func_barcode_lbl1_Text = value; }
            }
            public string Func_barcode_lbl2_Text
            {
                get { return _Func_barcode_lbl2_Text; }
                set { _Func_barcode_lbl2_Text = value; }
            }
            public string Func_barcode_lbl3_Text
            {
                get { return _Func_barcode_lbl3_Text; }
                set { _Func_barcode_lbl3_Text = value; }
            }
            public string Func_barcode_lbl4_Text
            {
                get { return _Func_barcode_lbl4_Text; }
                set { _Func_barcode_lbl4_Text = value; }
            }
            public string Func_barcode_lbl5_Text
            {
                get { return _Func_barcode_lbl5_Text; }
                set { _Func_barcode_lbl5_Text = value; }
            }
            /// <summary>
            /// Three barcode text values, text1 to text3. A value typed into a bound box reaches
            /// these fields only if the binding writes back; assigning them from code does not push
            /// the new text to the box.
            /// </summary>
            public string Func_barcode_text1_Text
            {
                get { return _Func_barcode_text1_Text; }
                set { _Func_barcode_text1_Text = value; }
            }
            public string Func_barcode_text2_Text
            {
                get { return _Func_barcode_text2_Text; }
                set { _Func_barcode_text2_Text = value; }
            }
            public string Func_barcode_text3_Text
            {
                get { return _Func_barcode_text3_Text; }
                set { _Func_barcode_text3_Text = value; }
            }
            /// <summary>
            /// Text values for comb_1 and comb_2. Each is a single string, not a list, so only the
            /// displayed or selected text is held here.
            /// </summary>
            public string Func_barcode_comb_1_Text
            {
                get { return _Func_barcode_comb_1_Text; }
                set { _Func_barcode_comb_1_Text = value; }
            }
            public string Func_barcode_comb_2_Text
            {
                get { return _Func_barcode_comb_2_Text; }
                set { _Func_barcode_comb_2_Text = value; }
            }
            /// <summary>
            /// Button captions for btn1 and btn2.
            /// </summary>
            public string Func_barcode_btn1_Text
            {
                get { return _Func_barcode_btn1_Text; }
                set { _Func_barcode_btn1_Text = value; }
            }
            public string Func_barcode_btn2_Text
            {
                get { return _Func_barcode_btn2_Text; }
                set { _Func_barcode_btn2_Text = value; }
            }
            /// <summary>
            /// Visibility flags are typed bool rather than System.Windows.Visibility. A binding to
            /// a control's Visibility from these values therefore has to convert true and false,
            /// and setting them from code sends no notice.
            /// </summary>
            public bool Func_barcode_btn2_visi
            {
                get { return _Func_barcode_btn2_visi; }
                set { _Func_barcode_btn2_visi = value; }
            }
            public bool Func_barcode_Found_box_visi
            {
                get { return _Func_barcode_Found_box_visi; }
                set { _Func_barcode_Found_box_visi = value; }
            }
            public bool Func_barcode_Found_option_visi
            {
                get { return _Func_barcode_Found_option_visi; }
                set { _Func_barcode_Found_option_visi = value; }
            }
            public string Func_barcode_grpBox1_Text
            {
                get { return _Func_barcode_grpBox1_Text; }
                set { _Func_barcode_grpBox1_Text = value; }
            }
            /// <summary>
            /// Barcode radio check states Rbtn1 to Rbtn5. As with the serial group, setting one to
            /// true does not clear the others. For example, writing true to Rbtn3 while Rbtn1 holds
            /// true leaves both true.
            /// </summary>
            public bool Func_barcode_Rbtn1_Check
            {
                get { return _Func_barcode_Rbtn1_Check; }
                set { _Func_barcode_Rbtn1_Check = value; }
            }
            public bool Func_barcode_Rbtn2_Check
            {
                get { return _Func_barcode_Rbtn2_Check; }
                set { _Func_barcode_Rbtn2_Check = value; }
            }
            public bool Func_barcode_Rbtn3_Check
            {
                get { return _Func_barcode_Rbtn3_Check; }
                set { _Func_barcode_Rbtn3_Check = value; }
            }
            public bool Func_barcode_Rbtn4_Check
            {
                get { return _Func_barcode_Rbtn4_Check; }
                set { _Func_barcode_Rbtn4_Check = value; }
            }
            public bool Func_barcode_Rbtn5_Check
            {
                get { return _Func_barcode_Rbtn5_Check; }
                set { _Func_barcode_Rbtn5_Check = value; }
            }

            /// <summary>
            /// Captions for barcode radio buttons 1 to 5, matched by number with the check states
            /// just above.
            /// </summary>
            public string Func_barcode_Rbtn1_Text
            {
                get { return _Func_barcode_Rbtn1_Text; }
                set { _Func_barcode_Rbtn1_Text = value; }
            }
            public string Func_barcode_Rbtn2_Text
            {
                get { return _Func_barcode_Rbtn2_Text; }
                set { _Func_barcode_Rbtn2_Text = value; }
            }
            public string Func_barcode_Rbtn3_Text
            {
                get { return _Func_barcode_Rbtn3_Text; }
                set { _Func_barcode_Rbtn3_Text = value; }
            }
            public string Func_barcode_Rbtn4_Text
            {
                get { return _Func_barcode_Rbtn4_Text; }
                set { _Func_barcode_Rbtn4_Text = value; }
            }
            public string Func_barcode_Rbtn5_Text
            {
                get { return _Func_barcode_Rbtn5_Text; }
                set { _Func_barcode_Rbtn5_Text = value; }
            }
            /// <summary>
            /// Image for the barcode group. Whatever BitmapImage is assigned is stored as given,
            /// including null, and no notice is raised, so replacing the image from code does not
            /// by itself refresh a bound image.
            /// </summary>
            public BitmapImage Func_barcode_serch_Image
            {
                get { return _Func_barcode_serch_Image; }
                set { _Func_barcode_serch_Image = value; }
            }
            /// <summary>
            /// Three label texts for the INIT group, each with its own backing field.
            /// </summary>
            public string Func_INIT_lbl1_Text
            {
                get { return _Func_INIT_lbl1_Text; }
                set { _Func_INIT_lbl1_Text = value; }
            }
            public string Func_INIT_lbl2_Text
            {
                get { return _Func_INIT_lbl2_Text; }
                set { _Func_INIT_lbl2_Text = value; }
            }
            public string Func_INIT_lbl3_Text
            {
                get { return _Func_INIT_lbl3_Text; }
                set { _Func_INIT_lbl3_Text = value; }
            }
            /// <summary>
            /// Func_ONOFFroop_lbl1_Text to lbl18 mirror the serial labels in count, but they are a
            /// separate set of fields. Writing Func_ONOFFroop_lbl3_Text does not affect
            /// Func_serial_lbl3_Text.
            /// </summary>
            public string Func_ONOFFroop_lbl1_Text
            {
                get { return _Func_ONOFFroop_lbl1_Text; }
                set { _Func_ONOFFroop_lbl1_Text = value; }
            }
            public string Func_ONOFFroop_lbl2_Text
            {
                get { return _Func_ONOFFroop_lbl2_Text; }
                set { _Func_ONOFFroop_lbl2_Text = value; }
            }
            public string Func_ONOFFroop_lbl3_Text
            {
                get { return _Func_ONOFFroop_lbl3_Text; }
                set { _Func_ONOFFroop_lbl3_Text = value; }
            }
            public string Func_ONOFFroop_lbl4_Text
            {
                get { return _Func_ONOFFroop_lbl4_Text; }
                set { _Func_ONOFFroop_lbl4_Text = value; }
            }
            public string Func_ONOFFroop_lbl5_Text
            {
                get { return _Func_ONOFFroop_lbl5_Text; }
                set { _Func_ONOFFroop_lbl5_Text = value; }
            }
            public string Func_ONOFFroop_lbl6_Text
            {
                get { return _Func_ONOFFroop_lbl6_Text; }
                set { _Func_ONOFFroop_lbl6_Text = value; }
            }
            public string Func_ONOFFroop_lbl7_Text
            {
                get { return _Func_ONOFFroop_lbl7_Text; }
                set { _Func_ONOFFroop_lbl7_Text = value; }
            }
            public string Func_ONOFFroop_lbl8_Text
            {
                get { return _Func_ONOFFroop_lbl8_Text; }
                set { _Func_ONOFFroop_lbl8_Text = value; }
            }
            public string Func_ONOFFroop_lbl9_Text
            {
                get { return _Func_ONOFFroop_lbl9_Text; }
                set { _Func_ONOFFroop_lbl9_Text = value; }
            }
            public string Func_ONOFFroop_lbl10_Text
            {
                get { return _Func_ONOFFroop_lbl10_Text; }
                set { _Func_ONOFFroop_lbl10_Text = value; }
            }
            public string Func_ONOFFroop_lbl11_Text
            {
                get { return _Func_ONOFFroop_lbl11_Text; }
                set { _Func_ONOFFroop_lbl11_Text = value; }
            }
            public string Func_ONOFFroop_lbl12_Text
            {
                get { return _Func_ONOFFroop_lbl12_Text; }
                set { _Func_ONOFFroop_lbl12_Text = value; }
            }
            public string Func_ONOFFroop_lbl13_Text
            {
                get { return _Func_ONOFFroop_lbl13_Text; }
                set { _Func_ONOFFroop_lbl13_Text = value; }
            }
            public string Func_ONOFFroop_lbl14_Text
            {
                get { return _Func_ONOFFroop_lbl14_Text; }
                set { _Func_ONOFFroop_lbl14_Text = value; }
            }
            public string Func_ONOFFroop_lbl15_Text
            {
                get { return _Func_ONOFFroop_lbl15_Text; }
                set { _Func_ONOFFroop_lbl15_Text = value; }
            }
            public string Func_ONOFFroop_lbl16_Text
            {
                get { return _Func_ONOFFroop_lbl16_Text; }
                set { _Func_ONOFFroop_lbl16_Text = value; }
            }
            public string Func_ONOFFroop_lbl17_Text
            {
                get { return _Func_ONOFFroop_lbl17_Text; }
                set { _Func_ONOFFroop_lbl17_Text = value; }
            }
            public string Func_ONOFFroop_lbl18_Text
            {
                get { return _Func_ONOFFroop_lbl18_Text; }
                set { _Func_ONOFFroop_lbl18_Text = value; }
            }

            /// <summary>
            /// Seven label texts for the Hardtima group, lbl1 to lbl7, all silent pass-throughs.
            /// </summary>
            public string Func_Hardtima_lbl1_Text
            {
                get { return _Func_Hardtima_lbl1_Text; }
                set { _Func_Hardtima_lbl1_Text = value; }
            }
            public string Func_Hardtima_lbl2_Text
            {
                get { return _Func_Hardtima_lbl2_Text; }
                set { _Func_Hardtima_lbl2_Text = value; }
            }
            public string Func_Hardtima_lbl3_Text
            {
                get { return _Func_Hardtima_lbl3_Text; }
                set { _Func_Hardtima_lbl3_Text = value; }
            }
            public string Func_Hardtima_lbl4_Text
            {
                get { return _Func_Hardtima_lbl4_Text; }
                set { _Func_Hardtima_lbl4_Text = value; }
            }
            public string Func_Hardtima_lbl5_Text
            {
                get { return _Func_Hardtima_lbl5_Text; }
                set { _Func_Hardtima_lbl5_Text = value; }
            }
            public string Func_Hardtima_lbl6_Text
            {
                get { return _Func_Hardtima_lbl6_Text; }
                set { _Func_Hardtima_lbl6_Text = value; }
            }
            public string Func_Hardtima_lbl7_Text
            {
                get { return _Func_Hardtima_lbl7_Text; }
                set { _Func_Hardtima_lbl7_Text = value; }
            }
            /// <summary>
            /// Clock-group image; like Func_barcode_serch_Image, it stores the given reference with
            /// no change notice.
            /// </summary>
            public BitmapImage Func_clock_img1_Image
            {
                get { return _Func_clock_img1_Image; }
                set { _Func_clock_img1_Image = value; }
            }
            /// <summary>
            /// Clock radio check states Rbtn1 to Rbtn6. These independent flags carry no
            /// exclusivity between them.
            /// </summary>
            public bool Func_clock_Rbtn1_Check
            {
                get { return _Func_clock_Rbtn1_Check; }
                set { _Func_clock_Rbtn1_Check = value; }
            }
            public bool Func_clock_Rbtn2_Check
            {
                get { return _Func_clock_Rbtn2_Check; }
                set { _Func_clock_Rbtn2_Check = value; }
            }
            public bool Func_clock_Rbtn3_Check
            {
                get { return _Func_clock_Rbtn3_Check; }
                set { _Func_clock_Rbtn3_Check = value; }
            }
            public bool Func_clock_Rbtn4_Check
            {
                get { return _Func_clock_Rbtn4_Check; }
                set { _Func_clock_Rbtn4_Check = value; }
            }
            public bool Func_clock_Rbtn5_Check
            {
                get { return _Func_clock_Rbtn5_Check; }
                set { _Func_clock_Rbtn5_Check = value; }
            }
            public bool Func_clock_Rbtn6_Check
            {
                get { return _Func_clock_Rbtn6_Check; }
                set { _Func_clock_Rbtn6_Check = value; }
            }
            /// <summary>
            /// Captions for clock radio buttons 1 to 6, paired with the check states above by
            /// number.
            /// </summary>
            public string Func_clock_Rbtn1_Text
            {
                get { return _Func_clock_Rbtn1_Text; }
                set { _Func_clock_Rbtn1_Text = value; }
            }
            public string Func_clock_Rbtn2_Text
            {
                get { return _Func_clock_Rbtn2_Text; }
                set { _Func_clock_Rbtn2_Text = value; }
            }
            public string Func_clock_Rbtn3_Text
            {
                get { return _Func_clock_Rbtn3_Text; }
                set { _Func_clock_Rbtn3_Text = value; }
            }
            public string Func_clock_Rbtn4_Text
            {
                get { return _Func_clock_Rbtn4_Text; }
                set { _Func_clock_Rbtn4_Text = value; }
            }
            public string Func_clock_Rbtn5_Text
            {
                get { return _Func_clock_Rbtn5_Text; }
                set { _Func_clock_Rbtn5_Text = value; }
            }
            public string Func_clock_Rbtn6_Text
            {
                get { return _Func_clock_Rbtn6_Text; }
                set { _Func_clock_Rbtn6_Text = value; }
            }
            /// <summary>
            /// Clock labels lbl1 to lbl5 are silent pass-throughs, while lbl6 below notifies. A
            /// bound lbl6 updates live when set, but lbl1 to lbl5 do not.
            /// </summary>
            public string Func_clock_lbl1_Text
            {
                get { return _Func_clock_lbl1_Text; }
                set { _Func_clock_lbl1_Text = value; }
            }
            public string Func_clock_lbl2_Text
            {
                get { return _Func_clock_lbl2_Text; }
                set { _Func_clock_lbl2_Text = value; }
            }
            public string Func_clock_lbl3_Text
            {
                get { return _Func_clock_lbl3_Text; }
                set { _Func_clock_lbl3_Text = value; }
            }
            public string Func_clock_lbl4_Text
            {
                get { return _Func_clock_lbl4_Text; }
                set { _Func_clock_lbl4_Text = value; }
            }
            public string Func_clock_lbl5_Text
            {
                get { return _Func_clock_lbl5_Text; }
                set { _Func_clock_lbl5_Text = value; }
            }
            /// <summary>
            /// This is the one property in this part of the class whose setter both compares and
            /// raises a change notice. That makes it suitable for text that changes repeatedly
            /// while the view is open.
            /// </summary>
            public string Func_clock_lbl6_Text
            {
                get { return _Func_clock_lbl6_Text; }
                set
                {
                    // The string != operator compares by value, not by reference. If the field
                    // holds "10:00" and "10:00" is assigned again, nothing is stored and no notice
                    // fires. Assigning "10:01" stores it and raises once. Going from null to ""
                    // counts as a change and raises.
                    if (_Func_clock_lbl6_Text != value)
                    {
                        // The field is written before the notice is raised, so a handler that
                        // reads Func_clock_lbl6_Text during the notice gets the new value, not the
                        // old one.
                        _Func_clock_lbl6_Text = value;
                        // The literal must match the property name exactly. A misspelled name
                        // still compiles, but listeners that match notices by property name would
                        // ignore it and the bound label would stop refreshing.
                        RaisePropertyChanged("Func_clock_lbl6_Text");
                    }
                }
            }
            /// <summary>
            /// Texts for clock check boxes Cbox1 to Cbox10, numbered to pair with the Cbox check
            /// states that follow.
            /// </summary>
            public string Func_clock_Cbox1_Text
            {
                get { return _Func_clock_Cbox1_Text; }
                set { _Func_clock_Cbox1_Text = value; }
            }
            public string Func_clock_Cbox2_Text
            {
                get { return _Func_clock_Cbox2_Text; }
                set { _Func_clock_Cbox2_Text = value; }
            }
            public string Func_clock_Cbox3_Text
            {
                get { return _Func_clock_Cbox3_Text; }
                set { _Func_clock_Cbox3_Text = value; }
            }
            public string Func_clock_Cbox4_Text
            {
                get { return _Func_clock_Cbox4_Text; }
                set { _Func_clock_Cbox4_Text = value; }
            }
            public string Func_clock_Cbox5_Text
            {
                get { return _Func_clock_Cbox5_Text; }
                set { _Func_clock_Cbox5_Text = value; }
            }
            public string Func_clock_Cbox6_Text
            {
                get { return _Func_clock_Cbox6_Text; }
                set { _Func_clock_Cbox6_Text = value; }
            }
            public string Func_clock_Cbox7_Text
            {
                get { return _Func_clock_Cbox7_Text; }
                set { _Func_clock_Cbox7_Text = value; }
            }
            public string Func_clock_Cbox8_Text
            {
                get { return _Func_clock_Cbox8_Text; }
                set { _Func_clock_Cbox8_Text = value; }
            }
            public string Func_clock_Cbox9_Text
            {
                get { return _Func_clock_Cbox9_Text; }
                set { _Func_clock_Cbox9_Text = value; }
            }
            public string Func_clock_Cbox10_Text
            {
                get { return _Func_clock_Cbox10_Text; }
                set { _Func_clock_Cbox10_Text = value; }
            }
            /// <summary>
            /// Check states for Cbox1 to Cbox10. Unlike the radio groups these are naturally
            /// independent, so any combination of true and false can be stored. Setting them sends
            /// no notice.
            /// </summary>
            public bool Func_clock_Cbox1_Check
            {
                get { return _Func_clock_Cbox1_Check; }
                set { _Func_clock_Cbox1_Check = value; }
            }
            public bool Func_clock_Cbox2_Check
            {
                get { return _Func_clock_Cbox2_Check; }
                set { _Func_clock_Cbox2_Check = value; }
            }
            public bool Func_clock_Cbox3_Check
            {
                get { return _Func_clock_Cbox3_Check; }
                set { _Func_clock_Cbox3_Check = value; }
            }
            public bool Func_clock_Cbox4_Check
            {
                get { return _Func_clock_Cbox4_Check; }
                set { _Func_clock_Cbox4_Check = value; }
            }
            public bool Func_clock_Cbox5_Check
            {
                get { return _Func_clock_Cbox5_Check; }
                set { _Func_clock_Cbox5_Check = value; }
            }
            public bool Func_clock_Cbox6_Check
            {
                get { return _Func_clock_Cbox6_Check; }
                set { _Func_clock_Cbox6_Check = value; }
            }
            public bool Func_clock_Cbox7_Check
            {
                get { return _Func_clock_Cbox7_Check; }
                set { _Func_clock_Cbox7_Check = value; }
            }
            public bool Func_clock_Cbox8_Check
            {
                get { return _Func_clock_Cbox8_Check; }
                set { _Func_clock_Cbox8_Check = value; }
            }
            public bool Func_clock_Cbox9_Check
            {
                get { return _Func_clock_Cbox9_Check; }
                set { _Func_clock_Cbox9_Check = value; }
            }
            public bool Func_clock_Cbox10_Check
            {
                get { return _Func_clock_Cbox10_Check; }
                set { _Func_clock_Cbox10_Check = value; }
            }
            /// <summary>
            /// Captions for the three clock group boxes, grpBox1 to grpBox3.
            /// </summary>
            public string Func_clock_grpBox1_Text
            {
                get { return _Func_clock_grpBox1_Text; }
                set { _Func_clock_grpBox1_Text = value; }
            }
            public string Func_clock_grpBox2_Text
            {
                get { return _Func_clock_grpBox2_Text; }
                set { _Func_clock_grpBox2_Text = value; }
            }
            public string Func_clock_grpBox3_Text
            {
                get { return _Func_clock_grpBox3_Text; }
                set { _Func_clock_grpBox3_Text = value; }
            }
            /// <summary>
            /// Selected date for the calendar. It is held separately from
            /// Func_clock_Calender_dispdata below, so changing the selection does not move the
            /// displayed date, nor the other way round. DateTime is a value type, so the getter
            /// hands back its own copy of the stored value.
            /// </summary>
            public System.DateTime Func_clock_Calender_selectdata
            {
                get { return _Func_clock_Calender_selectdata; }
                set { _Func_clock_Calender_selectdata = value; }
            }
            /// <summary>
            /// Displayed date for the calendar; it is independent of the selected date above and
            /// also set with no notice.
            /// </summary>
            public System.DateTime Func_clock_Calender_dispdata
            {
                get { return _Func_clock_Calender_dispdata; }
                set { _Func_clock_Calender_dispdata = value; }
            }
            /// <summary>
            /// Title text for the main window; Func_Sub_Window_Title below holds a second,
            /// independent title.
            /// </summary>
            public string Func_Window_Title
            {
                get { return _Func_Window_Title; }
                set { _Func_Window_Title = value; }
            }
            public string Func_Sub_Window_Title
            {
                get { return _Func_Sub_Window_Title; }
                set { _Func_Sub_Window_Title = value; }
            }


            /// <summary>
            /// This text and the Func_serial_lbl6_char_limit_Bool below form a pair tied to serial
            /// lbl6 by name only. They have their own fields, and writing Func_serial_lbl6_Text
            /// neither reads nor updates either of them.
            /// </summary>
            public string Func_serial_lbl6_char_limit_Text
            {
                get { return _Func_serial_lbl6_char_limit_Text; }
                set { _Func_serial_lbl6_char_limit_Text = value; }
            }

            /// <summary>
            /// This flag is stored independently of the paired text above; nothing here derives one
            /// from the other, so callers must keep them consistent themselves.
            /// </summary>
            public bool Func_serial_lbl6_char_limit_Bool
            {
                get { return _Func_serial_lbl6_char_limit_Bool; }
                set { _Func_serial_lbl6_char_limit_Bool = value; }
            }

            /// <summary>
            /// This text and the flag at the next property form a char_limit pair for set_txt3,
            /// built the same way as the lbl6 pair above and equally independent of each other.
            /// </summary>
            public string Func_serial_set_txt3_char_limit_Text
            {
                get { return _Func_serial_set_txt3_char_limit_Text; }
                set { _Func_serial_set_txt3_char_limit_Text = value; }
            }

            public bool Func_serial_set_txt3_char_limit_Bool
            {
                get { return _Func_serial_set_txt3_char_limit_Bool; }
                set { _Func_serial_set_txt3_char_limit_Bool = value; }
            }

            /// <summary>
            /// Writes Func_tree_found_cmb_1_text and then raises a notice under that name. Unlike
            /// Func_clock_lbl6_Text there is no equality check, so calling this twice with "A"
            /// raises two notices even though the value did not change. Callers that set this
            /// member directly instead of through this method skip the notice.
            /// </summary>
            public void Set_Func_tree_found_cmb_1_text(string _Data)
            {
                Func_tree_found_cmb_1_text = _Data;
                // The notice comes after the assignment so a listener reading the member inside
                // its handler sees _Data. The name string must match the member name exactly or a
                // binding on it will not refresh.
                RaisePropertyChanged("Func_tree_found_cmb_1_text");
            }
            /// <summary>
            /// This applies the same write-then-notify pattern to cmb_2; each combo in the run has
            /// its own method with its own name literal.
            /// </summary>
            public void Set_Func_tree_found_cmb_2_text(string _Data)
            {
                Func_tree_found_cmb_2_text = _Data;
                RaisePropertyChanged("Func_tree_found_cmb_2_text");
            }
            public void Set_Func_tree_found_cmb_3_text(string _Data)
            {
                Func_tree_found_cmb_3_text = _Data;
                RaisePropertyChanged("Func_tree_found_cmb_3_text");
            }
            public void Set_Func_tree_found_cmb_4_text(string _Data)
            {
                Func_tree_found_cmb_4_text = _Data;
                RaisePropertyChanged("Func_tree_found_cmb_4_text");
            }
            public void Set_Func_tree_found_cmb_5_text(string _Data)
            {
                Func_tree_found_cmb_5_text = _Data;
                RaisePropertyChanged("Func_tree_found_cmb_5_text");
            }
            /// <summary>
            /// This covers cmb_6 with the same pattern. If a notice name literal is copied to a new
            /// method without updating it, the wrong binding would be told to refresh.
            /// </summary>
            public void Set_Func_tree_found_cmb_6_text(string _Data)
            {
                Func_tree_found_cmb_6_text = _Data;
                RaisePropertyChanged("Func_tree_found_cmb_6_text");
            }
            public void Set_Func_tree_found_cmb_7_text(string _Data)
            {
                Func_tree_found_cmb_7_text = _Data;
                RaisePropertyChanged("Func_tree_found_cmb_7_text");
            }
            public void Set_Func_tree_found_cmb_8_text(string _Data)
            {
                Func_tree_found_cmb_8_text = _Data;
                RaisePropertyChanged("Func_tree_found_cmb_8_text");
            }
            public void Set_Func_tree_found_cmb_9_text(string _Data)
            {
                Func_tree_found_cmb_9_text = _Data;
                RaisePropertyChanged("Func_tree_found_cmb_9_text");
            }

            /// <summary>
            /// cmb_10 closes the run cmb_1 to cmb_10. A further entry needs its own member and its
            /// own Set_ method with a matching name literal, since there is no shared indexed
            /// setter.
            /// </summary>
            public void Set_Func_tree_found_cmb_10_text(string _Data)
            {
                Func_tree_found_cmb_10_text = _Data;
                RaisePropertyChanged("Func_tree_found_cmb_10_text");
            }

            /// <summary>
            /// Stores the given image in Func_tima_img1_Image and raises its notice. Passing null
            /// stores null and still raises, so a bound image control is told to re-read and gets
            /// null.
            /// </summary>
            public void Set_Func_tima_img1_Image(BitmapImage _Data)
            {
                Func_tima_img1_Image = _Data;
                RaisePropertyChanged("Func_tima_img1_Image");
            }

            /// <summary>
            /// Func_tima_lbl1_Text to lbl9 each have a Set_ method that writes, then raises
            /// unconditionally. These are the notifying path for the tima labels, unlike the silent
            /// pass-through labels of the other groups.
            /// </summary>
            public void Set_Func_tima_lbl1_Text(string _Data)
            {
                Func_tima_lbl1_Text = _Data;
                RaisePropertyChanged("Func_tima_lbl1_Text");
            }
            public void Set_Func_tima_lbl2_Text(string _Data)
            {
                Func_tima_lbl2_Text = _Data;
                RaisePropertyChanged("Func_tima_lbl2_Text");
            }
            public void Set_Func_tima_lbl3_Text(string _Data)
            {
                Func_tima_lbl3_Text = _Data;
                RaisePropertyChanged("Func_tima_lbl3_Text");
            }
            public void Set_Func_tima_lbl4_Text(string _Data)
            {
                Func_tima_lbl4_Text = _Data;
                RaisePropertyChanged("Func_tima_lbl4_Text");
            }
            public void Set_Func_tima_lbl5_Text(string _Data)
            {
                Func_tima_lbl5_Text = _Data;
                RaisePropertyChanged("Func_tima_lbl5_Text");
            }
            public void Set_Func_tima_lbl6_Text(string _Data)
            {
                Func_tima_lbl6_Text = _Data;
                RaisePropertyChanged("Func_tima_lbl6_Text");
            }

            /// <summary>
            /// This is the same write-then-notify step for lbl7; the name passed is the one
            /// listeners must match.
            /// </summary>
            public void Set_Func_tima_lbl7_Text(string _Data)
            {
                Func_tima_lbl7_Text = _Data;
                RaisePropertyChanged("Func_tima_lbl7_Text");
            }

            public void Set_Func_tima_lbl8_Text(string _Data)
            {
                Func_tima_lbl8_Text = _Data;
                RaisePropertyChanged("Func_tima_lbl8_Text");
            }

            /// <summary>
            /// lbl9 is the last label setter in the run. Calling it with the current text still
            /// raises a notice.
            /// </summary>
            public void Set_Func_tima_lbl9_Text(string _Data)
            {
                Func_tima_lbl9_Text = _Data;
                RaisePropertyChanged("Func_tima_lbl9_Text");
            }   

            /// <summary>
            /// Caption setters for tima radio buttons Rbtn1 to Rbtn7 each write the text and then
            /// raise a notice under that caption's own name.
            /// </summary>
            public void Set_Func_tima_Rbtn1_Text(string _Data)
            {
                Func_tima_Rbtn1_Text = _Data;
                RaisePropertyChanged("Func_tima_Rbtn1_Text");
            }
            public void Set_Func_tima_Rbtn2_Text(string _Data)
            {
                Func_tima_Rbtn2_Text = _Data;
                RaisePropertyChanged("Func_tima_Rbtn2_Text");
            }
            public void Set_Func_tima_Rbtn3_Text(string _Data)
            {
                Func_tima_Rbtn3_Text = _Data;
                RaisePropertyChanged("Func_tima_Rbtn3_Text");
            }
            public void Set_Func_tima_Rbtn4_Text(string _Data)
            {
                Func_tima_Rbtn4_Text = _Data;
                RaisePropertyChanged("Func_tima_Rbtn4_Text");
            }
            public void Set_Func_tima_Rbtn5_Text(string _Data)
            {
                Func_tima_Rbtn5_Text = _Data;
                RaisePropertyChanged("Func_tima_Rbtn5_Text");
            }
            public void Set_Func_tima_Rbtn6_Text(string _Data)
            {
                Func_tima_Rbtn6_Text = _Data;
                RaisePropertyChanged("Func_tima_Rbtn6_Text");
            }
            public void Set_Func_tima_Rbtn7_Text(string _Data)
            {
                Func_tima_Rbtn7_Text = _Data;
                RaisePropertyChanged("Func_tima_Rbtn7_Text");
            }
            /// <summary>
            /// Sets the Rbtn1 check state and raises a notice for Rbtn1 alone. It does not change
            /// Rbtn2 or Rbtn3 or raise notices for them, so setting Rbtn1 true while Rbtn2 is true
            /// leaves both true in the stored state.
            /// </summary>
            public void Set_Func_tima_Rbtn1_Check(bool _Data)
            {
                Func_tima_Rbtn1_Check = _Data;
                RaisePropertyChanged("Func_tima_Rbtn1_Check");
            }
            /// <summary>
            /// This is the Rbtn2 counterpart; only its own name is announced, so a listener on
            /// Rbtn1 is not told when Rbtn2 changes.
            /// </summary>
            public void Set_Func_tima_Rbtn2_Check(bool _Data)
            {
                Func_tima_Rbtn2_Check = _Data;
                RaisePropertyChanged("Func_tima_Rbtn2_Check");
            }
            /// <summary>
            /// This is the Rbtn3 counterpart and the last Set_ method here. It uses the same
            /// write-then-notify order, with no check that the value actually changed.
            /// </summary>
            public void Set_Func_tima_Rbtn3_Check(bool _Data)
            {
                Func_tima_Rbtn3_Check = _Data;
                RaisePropertyChanged("Func_tima_Rbtn3_Check");
            }

        }
    }
}
