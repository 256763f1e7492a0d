/*
 * Holds the user-interface state of several function panels in one [Serializable] object that WPF
 * controls can bind to. The state covers group box enable flags, label, button and group box
 * captions, combo box texts, radio button and check box states, visibility flags, panel sizes,
 * images and calendar dates, with each panel in its own region. Almost every property is a plain
 * get/set over a backing field. In this code only Set_grpbox_Ene, Set_grpbox2_Ene and the setters
 * of Func_serial_set_lbl15_Text, Func_serial_set_lbl18_Text and Func_serial_set_lbl19_Text raise
 * PropertyChanged, so these are the only paths by which a later change reaches a bound control.
 * The image fields are marked [NonSerialized], so a serialized copy keeps the text, flag, number
 * and date state but not the pictures.
 */
using System;

using System.ComponentModel;
using System.Windows.Controls;

namespace WelvaVia
{
    public partial class Common
    {
        [Serializable]
        public partial class DataChenge : INotifyPropertyChanged
        {
            #region Menu
            /// <summary>
            /// Both this field and its property are public, so code may set the field directly;
            /// that raises no notification, just as the property setter does not. Under binary
            /// serialization the fields are stored, not the properties, and they are matched back
            /// by name. Renaming this or any other field in the class therefore breaks reading data
            /// written before the rename into it.
            /// </summary>
            public bool _grpbox_Ene;
            /// <summary>
            /// Plain pass-through to _grpbox_Ene. Assigning here leaves a bound control showing the
            /// old value. To update the view, call Set_grpbox_Ene, which writes through this
            /// property and then notifies.
            /// </summary>
            public bool grpbox_Ene
            {
                get
                { return _grpbox_Ene; }
                set
                { _grpbox_Ene = value; }
            }
            /// <summary>
            /// Same pass-through shape as grpbox_Ene; Set_grpbox2_Ene is the notifying way to
            /// change it.
            /// </summary>
            public bool grpbox2_Ene
            {
                get
                { return _grpbox2_Ene; }
                set
                { _grpbox2_Ene = value; }
            }
            /// <summary>
            /// Its setter raises no change notification. A control bound to grpbox3_Ene keeps the
            /// value it read when the binding was made until the binding is refreshed some other
            /// way.
            /// </summary>
            public bool grpbox3_Ene
            {
                get
                { return _grpbox3_Ene; }
                set
                { _grpbox3_Ene = value; }
            }
            /// <summary>
            /// Writes through the property first and only then raises PropertyChanged. A WPF
            /// binding reacts by reading grpbox_Ene again, so raising before the write would make
            /// it read the stale value. There is no equality check, so calling Set_grpbox_Ene(true)
            /// twice raises the event twice.
            /// </summary>
            public void Set_grpbox_Ene(bool _Data)
            {
                grpbox_Ene = _Data;
                // The name passed must match the property name exactly, letter case included. WPF
                // looks the property up by this string, so renaming grpbox_Ene without changing
                // the literal leaves bound controls silently unrefreshed.
                RaisePropertyChanged("grpbox_Ene");
            }
            /// <summary>
            /// Same write-then-notify order as Set_grpbox_Ene, raising for grpbox2_Ene on every
            /// call whether or not the value changed.
            /// </summary>
            public void Set_grpbox2_Ene(bool _Data)
            {
                grpbox2_Ene = _Data;
                RaisePropertyChanged("grpbox2_Ene");
            }
            #endregion //Menu
            #region Tree Grp
            /// <summary>
            /// First of ten combo box text properties, numbered 1 to 10 with no gaps. Each is a
            /// string pass-through that holds null until assigned and raises no notification.
            /// Writing one after the view has bound does not update the combo box.
            /// </summary>
            public string Func_tree_found_cmb_1_text
            {
                get
                { return _Func_tree_found_cmb_1_text; }
                set
                { _Func_tree_found_cmb_1_text = value; }
            }
            public string Func_tree_found_cmb_2_text
            {
                get
                { return _Func_tree_found_cmb_2_text; }
                set
                { _Func_tree_found_cmb_2_text = value; }
            }
            public string Func_tree_found_cmb_3_text
            {
                get
                { return _Func_tree_found_cmb_3_text; }
                set
                { _Func_tree_found_cmb_3_text = value; }
            }
            public string Func_tree_found_cmb_4_text
            {
                get
                { return _Func_tree_found_cmb_4_text; }
                set
                { _Func_tree_found_cmb_4_text = value; }
            }
            public string Func_tree_found_cmb_5_text
            {
                get
                { return _Func_tree_found_cmb_5_text; }
                set
                { _Func_tree_found_cmb_5_text = value; }
            }
            public string Func_tree_found_cmb_6_text
            {
                get
                { return _Func_tree_found_cmb_6_text; }
                set
                { _Func_tree_found_cmb_6_text = value; }
            }
            public string Func_tree_found_cmb_7_text
            {
                get
                { return _Func_tree_found_cmb_7_text; }
                set
                { _Func_tree_found_cmb_7_text = value; }
            }
            public string Func_tree_found_cmb_8_text
            {
                get
                { return _Func_tree_found_cmb_8_text; }
                set
                { _Func_tree_found_cmb_8_text = value; }
            }
            public string Func_tree_found_cmb_9_text
            {
                get
                { return _Func_tree_found_cmb_9_text; }
                set
                { _Func_tree_found_cmb_9_text = value; }
            }
            /// <summary>
            /// The stored text is not checked against any list of items, so any string, including
            /// empty or null, is kept exactly as given.
            /// </summary>
            public string Func_tree_found_cmb_10_text
            {
                get
                { return _Func_tree_found_cmb_10_text; }
                set
                { _Func_tree_found_cmb_10_text = value; }
            }
            #endregion //Tree Grp
            #region ヒマ
            /// <summary>
            /// BitmapImage is not a serializable type, so without [NonSerialized] binary
            /// serialization of the whole object would fail on this field. With the attribute, the
            /// serializer skips the field and leaves it null in a deserialized copy. The picture
            /// must be assigned again before the view needs it.
            /// </summary>
            [NonSerialized]
            public System.Windows.Media.Imaging.BitmapImage _Func_tima_img1_Image;
            /// <summary>
            /// Reads and writes the public field marked above. Setting either the field or this
            /// property replaces the image reference, and neither raises a notification.
            /// </summary>
            public System.Windows.Media.Imaging.BitmapImage Func_tima_img1_Image
            {
                get
                { return _Func_tima_img1_Image; }
                set
                { _Func_tima_img1_Image = value; }
            }
            /// <summary>
            /// Nine label captions, lbl1 through lbl9. All are plain string pass-throughs that hold
            /// null until assigned and never notify a bound control.
            /// </summary>
            public string Func_tima_lbl1_Text
            {
                get
                { return _Func_tima_lbl1_Text; }
                set
                { _Func_tima_lbl1_Text = value; }
            }
            public string Func_tima_lbl2_Text
            {
                get
                { return _Func_tima_lbl2_Text; }
                set
                { _Func_tima_lbl2_Text = value; }
            }
            public string Func_tima_lbl3_Text
            {
                get
                { return _Func_tima_lbl3_Text; }
                set
                { _Func_tima_lbl3_Text = value; }
            }
            public string Func_tima_lbl4_Text
            {
                get
                { return _Func_tima_lbl4_Text; }
                set
                { _Func_tima_lbl4_Text = value; }
            }
            public string Func_tima_lbl5_Text
            {
                get
                { return _Func_tima_lbl5_Text; }
                set
                { _Func_tima_lbl5_Text = value; }
            }
            public string Func_tima_lbl6_Text
            {
                get
                { return _Func_tima_lbl6_Text; }
                set
                { _Func_tima_lbl6_Text = value; }
            }
            public string Func_tima_lbl7_Text
            {
                get
                { return _Func_tima_lbl7_Text; }
                set
                { _Func_tima_lbl7_Text = value; }
            }
            public string Func_tima_lbl8_Text
            {
                get
                { return _Func_tima_lbl8_Text; }
                set
                { _Func_tima_lbl8_Text = value; }
            }
            public string Func_tima_lbl9_Text
            {
                get
                { return _Func_tima_lbl9_Text; }
                set
                { _Func_tima_lbl9_Text = value; }
            }
            /// <summary>
            /// Captions for seven radio buttons, Rbtn1 to Rbtn7. The caption and the checked state
            /// of each button live in separate members, so changing one leaves the other as it was.
            /// </summary>
            public string Func_tima_Rbtn1_Text
            {
                get
                { return _Func_tima_Rbtn1_Text; }
                set
                { _Func_tima_Rbtn1_Text = value; }
            }
            public string Func_tima_Rbtn2_Text
            {
                get
                { return _Func_tima_Rbtn2_Text; }
                set
                { _Func_tima_Rbtn2_Text = value; }
            }
            public string Func_tima_Rbtn3_Text
            {
                get
                { return _Func_tima_Rbtn3_Text; }
                set
                { _Func_tima_Rbtn3_Text = value; }
            }
            public string Func_tima_Rbtn4_Text
            {
                get
                { return _Func_tima_Rbtn4_Text; }
                set
                { _Func_tima_Rbtn4_Text = value; }
            }
            public string Func_tima_Rbtn5_Text
            {
                get
                { return _Func_tima_Rbtn5_Text; }
                set
                { _Func_tima_Rbtn5_Text = value; }
            }
            public string Func_tima_Rbtn6_Text
            {
                get
                { return _Func_tima_Rbtn6_Text; }
                set
                { _Func_tima_Rbtn6_Text = value; }
            }
            public string Func_tima_Rbtn7_Text
            {
                get
                { return _Func_tima_Rbtn7_Text; }
                set
                { _Func_tima_Rbtn7_Text = value; }
            }
            /// <summary>
            /// Each of the seven checked flags is an independent bool with its own public field.
            /// Nothing here clears the others when one is set, so keeping a single selection is up
            /// to the caller. For example, setting Func_tima_Rbtn3_Check to true after
            /// Func_tima_Rbtn1_Check leaves both true in this object.
            /// </summary>
            public bool _Func_tima_Rbtn1_Check;
            public bool Func_tima_Rbtn1_Check
            {
                get
                { return _Func_tima_Rbtn1_Check; }
                set
                { _Func_tima_Rbtn1_Check = value; }
            }
            public bool _Func_tima_Rbtn2_Check;
            public bool Func_tima_Rbtn2_Check
            {
                get
                { return _Func_tima_Rbtn2_Check; }
                set
                { _Func_tima_Rbtn2_Check = value; }
            }
            public bool _Func_tima_Rbtn3_Check;
            public bool Func_tima_Rbtn3_Check
            {
                get
                { return _Func_tima_Rbtn3_Check; }
                set
                { _Func_tima_Rbtn3_Check = value; }
            }
            public bool _Func_tima_Rbtn4_Check;
            public bool Func_tima_Rbtn4_Check
            {
                get
                { return _Func_tima_Rbtn4_Check; }
                set
                { _Func_tima_Rbtn4_Check = value; }
            }
            public bool _Func_tima_Rbtn5_Check;
            public bool Func_tima_Rbtn5_Check
            {
                get
                { return _Func_tima_Rbtn5_Check; }
                set
                { _Func_tima_Rbtn5_Check = value; }
            }
            public bool _Func_tima_Rbtn6_Check;
            public bool Func_tima_Rbtn6_Check
            {
                get
                { return _Func_tima_Rbtn6_Check; }
                set
                { _Func_tima_Rbtn6_Check = value; }
            }
            /// <summary>
            /// Last of the seven flags. A new object has all seven false, so no button counts as
            /// selected until code sets one.
            /// </summary>
            public bool _Func_tima_Rbtn7_Check;
            public bool Func_tima_Rbtn7_Check
            {
                get
                { return _Func_tima_Rbtn7_Check; }
                set
                { _Func_tima_Rbtn7_Check = value; }
            }
            /// <summary>
            /// Captions for the three group boxes in this region, stored in the same way as the
            /// labels.
            /// </summary>
            public string Func_tima_grpBox1_Text
            {
                get
                { return _Func_tima_grpBox1_Text; }
                set
                { _Func_tima_grpBox1_Text = value; }
            }
            public string Func_tima_grpBox2_Text
            {
                get
                { return _Func_tima_grpBox2_Text; }
                set
                { _Func_tima_grpBox2_Text = value; }
            }
            public string Func_tima_grpBox3_Text
            {
                get
                { return _Func_tima_grpBox3_Text; }
                set
                { _Func_tima_grpBox3_Text = value; }
            }
            #endregion //ヒマ
            #region COUNTA
            /// <summary>
            /// Follows the same [NonSerialized] rule as the other images: the picture is dropped
            /// from a serialized copy and must be set again afterwards.
            /// </summary>
            [NonSerialized]
            public System.Windows.Media.Imaging.BitmapImage _Func_counta_img1_Image;
            public System.Windows.Media.Imaging.BitmapImage Func_counta_img1_Image
            {
                get
                { return _Func_counta_img1_Image; }
                set
                { _Func_counta_img1_Image = value; }
            }
            /// <summary>
            /// Thirteen label captions, lbl1 to lbl13, each a plain string pass-through without
            /// notification.
            /// </summary>
            public string Func_counta_lbl1_Text
            {
                get
                { return _Func_counta_lbl1_Text; }
                set
                { _Func_counta_lbl1_Text = value; }
            }
            public string Func_counta_lbl2_Text
            {
                get
                { return _Func_counta_lbl2_Text; }
                set
                { _Func_counta_lbl2_Text = value; }
            }
            public string Func_counta_lbl3_Text
            {
                get
                { return _Func_counta_lbl3_Text; }
                set
                { _Func_counta_lbl3_Text = value; }
            }
            public string Func_counta_lbl4_Text
            {
                get
                { return _Func_counta_lbl4_Text; }
                set
                { _Func_counta_lbl4_Text = value; }
            }
            public string Func_counta_lbl5_Text
            {
                get
                { return _Func_counta_lbl5_Text; }
                set
                { _Func_counta_lbl5_Text = value; }
            }
            public string Func_counta_lbl6_Text
            {
                get
                { return _Func_counta_lbl6_Text; }
                set
                { _Func_counta_lbl6_Text = value; }
            }
            public string Func_counta_lbl7_Text
            {
                get
                { return _Func_counta_lbl7_Text; }
                set
                { _Func_counta_lbl7_Text = value; }
            }
            public string Func_counta_lbl8_Text
            {
                get
                { return _Func_counta_lbl8_Text; }
                set
                { _Func_counta_lbl8_Text = value; }
            }
            public string Func_counta_lbl9_Text
            {
                get
                { return _Func_counta_lbl9_Text; }
                set
                { _Func_counta_lbl9_Text = value; }
            }
            public string Func_counta_lbl10_Text
            {
                get
                { return _Func_counta_lbl10_Text; }
                set
                { _Func_counta_lbl10_Text = value; }
            }
            public string Func_counta_lbl11_Text
            {
                get
                { return _Func_counta_lbl11_Text; }
                set
                { _Func_counta_lbl11_Text = value; }
            }
            public string Func_counta_lbl12_Text
            {
                get
                { return _Func_counta_lbl12_Text; }
                set
                { _Func_counta_lbl12_Text = value; }
            }
            public string Func_counta_lbl13_Text
            {
                get
                { return _Func_counta_lbl13_Text; }
                set
                { _Func_counta_lbl13_Text = value; }
            }
            /// <summary>
            /// Two radio button captions, kept separate from the checked flags below.
            /// </summary>
            public string Func_counta_Rbtn1_Text
            {
                get
                { return _Func_counta_Rbtn1_Text; }
                set
                { _Func_counta_Rbtn1_Text = value; }
            }
            public string Func_counta_Rbtn2_Text
            {
                get
                { return _Func_counta_Rbtn2_Text; }
                set
                { _Func_counta_Rbtn2_Text = value; }
            }
            /// <summary>
            /// There are only two flags here, Rbtn1 and Rbtn2, and both start false. Nothing ties
            /// them together, so code that wants exactly one checked must set both, for example
            /// Rbtn1 true and Rbtn2 false.
            /// </summary>
            public bool _Func_counta_Rbtn1_Check;
            public bool Func_counta_Rbtn1_Check
            {
                get
                { return _Func_counta_Rbtn1_Check; }
                set
                { _Func_counta_Rbtn1_Check = value; }
            }
            public bool _Func_counta_Rbtn2_Check;
            public bool Func_counta_Rbtn2_Check
            {
                get
                { return _Func_counta_Rbtn2_Check; }
                set
                { _Func_counta_Rbtn2_Check = value; }
            }
            /// <summary>
            /// Four group box captions for this region, grpBox1 to grpBox4.
            /// </summary>
            public string Func_counta_grpBox1_Text
            {
                get
                { return _Func_counta_grpBox1_Text; }
                set
                { _Func_counta_grpBox1_Text = value; }
            }
            public string Func_counta_grpBox2_Text
            {
                get
                { return _Func_counta_grpBox2_Text; }
                set
                { _Func_counta_grpBox2_Text = value; }
            }
            public string Func_counta_grpBox3_Text
            {
                get
                { return _Func_counta_grpBox3_Text; }
                set
                { _Func_counta_grpBox3_Text = value; }
            }
            public string Func_counta_grpBox4_Text
            {
                get
                { return _Func_counta_grpBox4_Text; }
                set
                { _Func_counta_grpBox4_Text = value; }
            }
            #endregion //COUNTA
            #region マルチ
            /// <summary>
            /// Excluded from serialization for the same reason as the other BitmapImage fields, so
            /// it is null in a deserialized copy.
            /// </summary>
            [NonSerialized]
            public System.Windows.Media.Imaging.BitmapImage _Func_multi_img1_Image;
            public System.Windows.Media.Imaging.BitmapImage Func_multi_img1_Image
            {
                get
                { return _Func_multi_img1_Image; }
                set
                { _Func_multi_img1_Image = value; }
            }
            /// <summary>
            /// The only label caption in this region.
            /// </summary>
            public string Func_multi_lbl1_Text
            {
                get
                { return _Func_multi_lbl1_Text; }
                set
                { _Func_multi_lbl1_Text = value; }
            }
            /// <summary>
            /// Captions for four radio buttons, Rbtn1 to Rbtn4.
            /// </summary>
            public string Func_multi_Rbtn1_Text
            {
                get
                { return _Func_multi_Rbtn1_Text; }
                set
                { _Func_multi_Rbtn1_Text = value; }
            }
            public string Func_multi_Rbtn2_Text
            {
                get
                { return _Func_multi_Rbtn2_Text; }
                set
                { _Func_multi_Rbtn2_Text = value; }
            }
            public string Func_multi_Rbtn3_Text
            {
                get
                { return _Func_multi_Rbtn3_Text; }
                set
                { _Func_multi_Rbtn3_Text = value; }
            }
            public string Func_multi_Rbtn4_Text
            {
                get
                { return _Func_multi_Rbtn4_Text; }
                set
                { _Func_multi_Rbtn4_Text = value; }
            }
            /// <summary>
            /// Four independent checked flags; as in the other regions, setting one does not clear
            /// the rest.
            /// </summary>
            public bool _Func_multi_Rbtn1_Check;
            public bool Func_multi_Rbtn1_Check
            {
                get
                { return _Func_multi_Rbtn1_Check; }
                set
                { _Func_multi_Rbtn1_Check = value; }
            }
            public bool _Func_multi_Rbtn2_Check;
            public bool Func_multi_Rbtn2_Check
            {
                get
                { return _Func_multi_Rbtn2_Check; }
                set
                { _Func_multi_Rbtn2_Check = value; }
            }
            public bool _Func_multi_Rbtn3_Check;
            public bool Func_multi_Rbtn3_Check
            {
                get
                { return _Func_multi_Rbtn3_Check; }
                set
                { _Func_multi_Rbtn3_Check = value; }
            }
            public bool _Func_multi_Rbtn4_Check;
            public bool Func_multi_Rbtn4_Check
            {
                get
                { return _Func_multi_Rbtn4_Check; }
                set
                { _Func_multi_Rbtn4_Check = value; }
            }
            /// <summary>
            /// Two group box captions.
            /// </summary>
            public string Func_multi_grpBox1_Text
            {
                get
                { return _Func_multi_grpBox1_Text; }
                set
                { _Func_multi_grpBox1_Text = value; }
            }
            public string Func_multi_grpBox2_Text
            {
                get
                { return _Func_multi_grpBox2_Text; }
                set
                { _Func_multi_grpBox2_Text = value; }
            }

            /// <summary>
            /// The in, out and flg flags are three separate bools, each set on its own. None of
            /// them changes the matching Visi flag or combo text further down.
            /// </summary>
            public bool _Func_multi_in_check_all;
            public bool Func_multi_in_check_all
            {
                get
                { return _Func_multi_in_check_all; }
                set
                { _Func_multi_in_check_all = value; }
            }
            public bool _Func_multi_out_check_all;
            public bool Func_multi_out_check_all
            {
                get
                { return _Func_multi_out_check_all; }
                set
                { _Func_multi_out_check_all = value; }
            }
            public bool _Func_multi_flg_check_all;
            public bool Func_multi_flg_check_all
            {
                get
                { return _Func_multi_flg_check_all; }
                set
                { _Func_multi_flg_check_all = value; }
            }
            /// <summary>
            /// Text for the in combo box. Its visibility is stored in Func_multi_cmb_in_text_Visi,
            /// a separate field. Hiding the box through that flag keeps this text, and clearing the
            /// text leaves the flag as it was.
            /// </summary>
            public string Func_multi_cmb_in_text
            {
                get
                { return _Func_multi_cmb_in_text; }
                set
                { _Func_multi_cmb_in_text = value; }
            }
            /// <summary>
            /// Starts false on a new object, like every bool here, until code assigns it.
            /// </summary>
            public bool _Func_multi_cmb_in_text_Visi;
            public bool Func_multi_cmb_in_text_Visi
            {
                get
                { return _Func_multi_cmb_in_text_Visi; }
                set
                { _Func_multi_cmb_in_text_Visi = value; }
            }
            /// <summary>
            /// Text for the out combo box, paired with Func_multi_cmb_out_text_Visi in the same way
            /// as the in pair.
            /// </summary>
            public string Func_multi_cmb_out_text
            {
                get
                { return _Func_multi_cmb_out_text; }
                set
                { _Func_multi_cmb_out_text = value; }
            }
            public bool _Func_multi_cmb_out_text_Visi;
            public bool Func_multi_cmb_out_text_Visi
            {
                get
                { return _Func_multi_cmb_out_text_Visi; }
                set
                { _Func_multi_cmb_out_text_Visi = value; }
            }
            /// <summary>
            /// Text for the flg combo box, paired with Func_multi_cmb_flg_text_Visi in the same
            /// way.
            /// </summary>
            public string Func_multi_cmb_flg_text
            {
                get
                { return _Func_multi_cmb_flg_text; }
                set
                { _Func_multi_cmb_flg_text = value; }
            }
            public bool _Func_multi_cmb_flg_text_Visi;
            public bool Func_multi_cmb_flg_text_Visi
            {
                get
                { return _Func_multi_cmb_flg_text_Visi; }
                set
                { _Func_multi_cmb_flg_text_Visi = value; }
            }
            /// <summary>
            /// Two more combo box texts, which have no visibility flag of their own.
            /// </summary>
            public string Func_multi_cmb_1_text
            {
                get
                { return _Func_multi_cmb_1_text; }
                set
                { _Func_multi_cmb_1_text = value; }
            }
            public string Func_multi_cmb_2_text
            {
                get
                { return _Func_multi_cmb_2_text; }
                set
                { _Func_multi_cmb_2_text = value; }
            }
            /// <summary>
            /// Four ints in two sets: a width and height ending in _t, and another ending in _f.
            /// All start at 0 and are stored exactly as assigned, with no range check, so a zero or
            /// negative size is kept as given.
            /// </summary>
            public int _Func_multi_tab_pnl3_width_t;
            public int Func_multi_tab_pnl3_width_t
            {
                get
                { return _Func_multi_tab_pnl3_width_t; }
                set
                { _Func_multi_tab_pnl3_width_t = value; }
            }
            public int _Func_multi_tab_pnl3_height_t;
            public int Func_multi_tab_pnl3_height_t
            {
                get
                { return _Func_multi_tab_pnl3_height_t; }
                set
                { _Func_multi_tab_pnl3_height_t = value; }
            }
            /// <summary>
            /// The _f pair is independent of the _t pair; writing one pair does not touch the
            /// other.
            /// </summary>
            public int _Func_multi_tab_pnl3_width_f;
            public int Func_multi_tab_pnl3_width_f
            {
                get
                { return _Func_multi_tab_pnl3_width_f; }
                set
                { _Func_multi_tab_pnl3_width_f = value; }
            }
            public int _Func_multi_tab_pnl3_height_f;
            public int Func_multi_tab_pnl3_height_f
            {
                get
                { return _Func_multi_tab_pnl3_height_f; }
                set
                { _Func_multi_tab_pnl3_height_f = value; }
            }

            #endregion //マルチ
            #region FreePinKey
            /// <summary>
            /// Dropped from serialization like the other images, so it is null after
            /// deserialization.
            /// </summary>
            [NonSerialized]
            public System.Windows.Media.Imaging.BitmapImage _Func_free_img1_Image;
            public System.Windows.Media.Imaging.BitmapImage Func_free_img1_Image
            {
                get
                { return _Func_free_img1_Image; }
                set
                { _Func_free_img1_Image = value; }
            }
            /// <summary>
            /// The label, radio button captions and checked flags in this region follow the same
            /// pass-through pattern, without notification.
            /// </summary>
            public string Func_free_lbl1_Text
            {
                get
                { return _Func_free_lbl1_Text; }
                set
                { _Func_free_lbl1_Text = value; }
            }
            public string Func_free_Rbtn1_Text
            {
                get
                { return _Func_free_Rbtn1_Text; }
                set
                { _Func_free_Rbtn1_Text = value; }
            }
            public string Func_free_Rbtn2_Text
            {
                get
                { return _Func_free_Rbtn2_Text; }
                set
                { _Func_free_Rbtn2_Text = value; }
            }
            /// <summary>
            /// Two independent checked flags; setting Rbtn1 to true does not set Rbtn2 to false.
            /// </summary>
            public bool _Func_free_Rbtn1_Check;
            public bool Func_free_Rbtn1_Check
            {
                get
                { return _Func_free_Rbtn1_Check; }
                set
                { _Func_free_Rbtn1_Check = value; }
            }
            public bool _Func_free_Rbtn2_Check;
            public bool Func_free_Rbtn2_Check
            {
                get
                { return _Func_free_Rbtn2_Check; }
                set
                { _Func_free_Rbtn2_Check = value; }
            }
            /// <summary>
            /// Caption for a button, stored as a plain string.
            /// </summary>
            public string Func_free_btn1_Text
            {
                get
                { return _Func_free_btn1_Text; }
                set
                { _Func_free_btn1_Text = value; }
            }
            /// <summary>
            /// Plain pass-through to _a with no notification, like the other string properties.
            /// </summary>
            public string a
            {
                get
                { return _a; }
                set
                { _a = value; }
            }
            #endregion //FreePinKey
            #region SerialNumber
            /// <summary>
            /// Combo box texts in this region are numbered combN_M. comb2 through comb5 each have
            /// five entries, 1 to 5, and comb6 has two. All are plain string pass-throughs that
            /// start as null.
            /// </summary>
            public string Func_serial_set_comb2_1_Text
            {
                get
                { return _Func_serial_set_comb2_1_Text; }
                set
                { _Func_serial_set_comb2_1_Text = value; }
            }
            public string Func_serial_set_comb2_2_Text
            {
                get
                { return _Func_serial_set_comb2_2_Text; }
                set
                { _Func_serial_set_comb2_2_Text = value; }
            }
            public string Func_serial_set_comb2_3_Text
            {
                get
                { return _Func_serial_set_comb2_3_Text; }
                set
                { _Func_serial_set_comb2_3_Text = value; }
            }
            public string Func_serial_set_comb2_4_Text
            {
                get
                { return _Func_serial_set_comb2_4_Text; }
                set
                { _Func_serial_set_comb2_4_Text = value; }
            }
            public string Func_serial_set_comb2_5_Text
            {
                get
                { return _Func_serial_set_comb2_5_Text; }
                set
                { _Func_serial_set_comb2_5_Text = value; }
            }

            /// <summary>
            /// Second set of five, comb3_1 to comb3_5, stored in the same way.
            /// </summary>
            public string Func_serial_set_comb3_1_Text
            {
                get
                { return _Func_serial_set_comb3_1_Text; }
                set
                { _Func_serial_set_comb3_1_Text = value; }
            }
            public string Func_serial_set_comb3_2_Text
            {
                get
                { return _Func_serial_set_comb3_2_Text; }
                set
                { _Func_serial_set_comb3_2_Text = value; }
            }
            public string Func_serial_set_comb3_3_Text
            {
                get
                { return _Func_serial_set_comb3_3_Text; }
                set
                { _Func_serial_set_comb3_3_Text = value; }
            }
            public string Func_serial_set_comb3_4_Text
            {
                get
                { return _Func_serial_set_comb3_4_Text; }
                set
                { _Func_serial_set_comb3_4_Text = value; }
            }
            public string Func_serial_set_comb3_5_Text
            {
                get
                { return _Func_serial_set_comb3_5_Text; }
                set
                { _Func_serial_set_comb3_5_Text = value; }
            }

            /// <summary>
            /// Third set, comb4_1 to comb4_5, with the same pass-through shape.
            /// </summary>
            public string Func_serial_set_comb4_1_Text
            {
                get
                { return _Func_serial_set_comb4_1_Text; }
                set
                { _Func_serial_set_comb4_1_Text = value; }
            }
            public string Func_serial_set_comb4_2_Text
            {
                get
                { return _Func_serial_set_comb4_2_Text; }
                set
                { _Func_serial_set_comb4_2_Text = value; }
            }
            public string Func_serial_set_comb4_3_Text
            {
                get
                { return _Func_serial_set_comb4_3_Text; }
                set
                { _Func_serial_set_comb4_3_Text = value; }
            }
            public string Func_serial_set_comb4_4_Text
            {
                get
                { return _Func_serial_set_comb4_4_Text; }
                set
                { _Func_serial_set_comb4_4_Text = value; }
            }
            public string Func_serial_set_comb4_5_Text
            {
                get
                { return _Func_serial_set_comb4_5_Text; }
                set
                { _Func_serial_set_comb4_5_Text = value; }
            }

            /// <summary>
            /// Fourth set, comb5_1 to comb5_5.
            /// </summary>
            public string Func_serial_set_comb5_1_Text
            {
                get
                { return _Func_serial_set_comb5_1_Text; }
                set
                { _Func_serial_set_comb5_1_Text = value; }
            }
            public string Func_serial_set_comb5_2_Text
            {
                get
                { return _Func_serial_set_comb5_2_Text; }
                set
                { _Func_serial_set_comb5_2_Text = value; }
            }
            public string Func_serial_set_comb5_3_Text
            {
                get
                { return _Func_serial_set_comb5_3_Text; }
                set
                { _Func_serial_set_comb5_3_Text = value; }
            }
            public string Func_serial_set_comb5_4_Text
            {
                get
                { return _Func_serial_set_comb5_4_Text; }
                set
                { _Func_serial_set_comb5_4_Text = value; }
            }
            public string Func_serial_set_comb5_5_Text
            {
                get
                { return _Func_serial_set_comb5_5_Text; }
                set
                { _Func_serial_set_comb5_5_Text = value; }
            }

            /// <summary>
            /// comb6 has only two entries, comb6_1 and comb6_2.
            /// </summary>
            public string Func_serial_set_comb6_1_Text
            {
                get
                { return _Func_serial_set_comb6_1_Text; }
                set
                { _Func_serial_set_comb6_1_Text = value; }
            }
            public string Func_serial_set_comb6_2_Text
            {
                get
                { return _Func_serial_set_comb6_2_Text; }
                set
                { _Func_serial_set_comb6_2_Text = value; }
            }

            /// <summary>
            /// Marked [NonSerialized] for the same reason as the other BitmapImage fields, so a
            /// deserialized copy has no picture here.
            /// </summary>
            [NonSerialized]
            public System.Windows.Media.Imaging.BitmapImage _Func_serial_img1_Image;
            public System.Windows.Media.Imaging.BitmapImage Func_serial_img1_Image
            {
                get
                { return _Func_serial_img1_Image; }
                set
                { _Func_serial_img1_Image = value; }
            }
            /// <summary>
            /// Labels lbl1 to lbl14 are plain pass-throughs. Assigning them after binding does not
            /// refresh the view, unlike lbl15, lbl18 and lbl19 below.
            /// </summary>
            public string Func_serial_set_lbl1_Text
            {
                get
                { return _Func_serial_set_lbl1_Text; }
                set
                { _Func_serial_set_lbl1_Text = value; }
            }
            public string Func_serial_set_lbl2_Text
            {
                get
                { return _Func_serial_set_lbl2_Text; }
                set
                { _Func_serial_set_lbl2_Text = value; }
            }
            public string Func_serial_set_lbl3_Text
            {
                get
                { return _Func_serial_set_lbl3_Text; }
                set
                { _Func_serial_set_lbl3_Text = value; }
            }
            public string Func_serial_set_lbl4_Text
            {
                get
                { return _Func_serial_set_lbl4_Text; }
                set
                { _Func_serial_set_lbl4_Text = value; }
            }
            public string Func_serial_set_lbl5_Text
            {
                get
                { return _Func_serial_set_lbl5_Text; }
                set
                { _Func_serial_set_lbl5_Text = value; }
            }
            public string Func_serial_set_lbl6_Text
            {
                get
                { return _Func_serial_set_lbl6_Text; }
                set
                { _Func_serial_set_lbl6_Text = value; }
            }
            public string Func_serial_set_lbl7_Text
            {
                get
                { return _Func_serial_set_lbl7_Text; }
                set
                { _Func_serial_set_lbl7_Text = value; }
            }
            public string Func_serial_set_lbl8_Text
            {
                get
                { return _Func_serial_set_lbl8_Text; }
                set
                { _Func_serial_set_lbl8_Text = value; }
            }
            public string Func_serial_set_lbl9_Text
            {
                get
                { return _Func_serial_set_lbl9_Text; }
                set
                { _Func_serial_set_lbl9_Text = value; }
            }
            public string Func_serial_set_lbl10_Text
            {
                get
                { return _Func_serial_set_lbl10_Text; }
                set
                { _Func_serial_set_lbl10_Text = value; }
            }
            public string Func_serial_set_lbl11_Text
            {
                get
                { return _Func_serial_set_lbl11_Text; }
                set
                { _Func_serial_set_lbl11_Text = value; }
            }
            public string Func_serial_set_lbl12_Text
            {
                get
                { return _Func_serial_set_lbl12_Text; }
                set
                { _Func_serial_set_lbl12_Text = value; }
            }
            public string Func_serial_set_lbl13_Text
            {
                get
                { return _Func_serial_set_lbl13_Text; }
                set
                { _Func_serial_set_lbl13_Text = value; }
            }
            public string Func_serial_set_lbl14_Text
            {
                get
                { return _Func_serial_set_lbl14_Text; }
                set
                { _Func_serial_set_lbl14_Text = value; }
            }
            /// <summary>
            /// Unlike the labels above it, this setter notifies, so assigning it from code is
            /// enough to refresh a bound label. It raises on every assignment, even when the new
            /// string equals the old one.
            /// </summary>
            public string Func_serial_set_lbl15_Text
            {
                get
                { return _Func_serial_set_lbl15_Text; }
                set
                {
                    // Stores first and then raises, so a binding that reads the property when
                    // notified gets the new text. The literal must stay equal to the property
                    // name.
                    _Func_serial_set_lbl15_Text = value;
                    RaisePropertyChanged("Func_serial_set_lbl15_Text");
                }
            }
            /// <summary>
            /// Same store-then-notify setter as Func_serial_set_lbl15_Text.
            /// </summary>
            public string Func_serial_set_lbl18_Text
            {
                get
                { return _Func_serial_set_lbl18_Text; }
                set
                {
                    _Func_serial_set_lbl18_Text = value;
                    RaisePropertyChanged("Func_serial_set_lbl18_Text");
                }
            }
            /// <summary>
            /// Same store-then-notify setter; assigning null stores null and still raises the
            /// event.
            /// </summary>
            public string Func_serial_set_lbl19_Text
            {
                get
                { return _Func_serial_set_lbl19_Text; }
                set
                {
                    _Func_serial_set_lbl19_Text = value;
                    RaisePropertyChanged("Func_serial_set_lbl19_Text");
                }
            }
            /// <summary>
            /// The _min and _sec texts are plain strings. Nothing here parses or checks them as
            /// numbers, so any text is kept.
            /// </summary>
            public string Func_serial_set_lbl_min_Text
            {
                get
                { return _Func_serial_set_lbl_min_Text; }
                set
                { _Func_serial_set_lbl_min_Text = value; }
            }
            public string Func_serial_set_lbl_sec_Text
            {
                get
                { return _Func_serial_set_lbl_sec_Text; }
                set
                { _Func_serial_set_lbl_sec_Text = value; }
            }
            /// <summary>
            /// Text box content, held as a plain string without notification.
            /// </summary>
            public string Func_serial_set_txt3_Text
            {
                get
                { return _Func_serial_set_txt3_Text; }
                set
                { _Func_serial_set_txt3_Text = value; }
            }
            /// <summary>
            /// Two radio button captions; the checked flags follow.
            /// </summary>
            public string Func_serial_set_Rbtn1_Text
            {
                get
                { return _Func_serial_set_Rbtn1_Text; }
                set
                { _Func_serial_set_Rbtn1_Text = value; }
            }
            public string Func_serial_set_Rbtn2_Text
            {
                get
                { return _Func_serial_set_Rbtn2_Text; }
                set
                { _Func_serial_set_Rbtn2_Text = value; }
            }
            /// <summary>
            /// Public field and property for Rbtn1. The Rbtn2 flag below is a separate field, and
            /// the two are not linked.
            /// </summary>
            public bool _Func_serial_set_Rbtn1_Check;
            public bool Func_serial_set_Rbtn1_Check
            {
                get
                { return _Func_serial_set_Rbtn1_Check; }
                set
                { _Func_serial_set_Rbtn1_Check = value; }
            }
            /// <summary>
            /// From here the region holds public fields that code reads and writes directly. They
            /// start false and are serialized along with the rest of the object.
            /// </summary>
            public bool _Func_serial_set_Rbtn2_Check;
            /// <summary>
            /// Two more independent bool fields, one for lbl6 and one for txt3, each false until
            /// set.
            /// </summary>
            public bool _Func_serial_lbl6_char_limit_Bool;
            public bool _Func_serial_set_txt3_char_limit_Bool;
            /// <summary>
            /// Private, but binary serialization stores private fields too, so this int travels
            /// with a serialized copy. It starts at 0 and has no bounds check here.
            /// </summary>
            int prgVal; // プログレスバーの値
            /// <summary>
            /// Four checked flags numbered 1, 2, 5 and 6, separate from the Func_serial_set_Rbtn
            /// flags above; each is set on its own.
            /// </summary>
            public bool _Func_serial_Rbtn1_Check;
            public bool _Func_serial_Rbtn2_Check;
            public bool _Func_serial_Rbtn5_Check;
            public bool _Func_serial_Rbtn6_Check;
            #endregion //SerialNumber
            #region BarcodeFound
            /// <summary>
            /// Three visibility flags held as bools; a new object has all three false.
            /// </summary>
            public bool _Func_barcode_Found_box_visi;
            public bool _Func_barcode_Found_option_visi;
            public bool _Func_barcode_btn2_visi;
            /// <summary>
            /// Five independent checked flags; setting one leaves the others unchanged.
            /// </summary>
            public bool _Func_barcode_Rbtn1_Check;
            public bool _Func_barcode_Rbtn2_Check;
            public bool _Func_barcode_Rbtn3_Check;
            public bool _Func_barcode_Rbtn4_Check;
            public bool _Func_barcode_Rbtn5_Check;
            /// <summary>
            /// Another BitmapImage, so it is excluded from serialization and null in a deserialized
            /// copy.
            /// </summary>
            [NonSerialized]
            public System.Windows.Media.Imaging.BitmapImage _Func_barcode_serch_Image;
            #endregion //BarcodeFound
            #region Clock
            /// <summary>
            /// Same [NonSerialized] handling as the other images in this class.
            /// </summary>
            [NonSerialized]
            public System.Windows.Media.Imaging.BitmapImage _Func_clock_img1_Image;
            /// <summary>
            /// Six radio button flags, Rbtn1 to Rbtn6, each independent of the others.
            /// </summary>
            public bool _Func_clock_Rbtn1_Check;
            public bool _Func_clock_Rbtn2_Check;
            public bool _Func_clock_Rbtn3_Check;
            public bool _Func_clock_Rbtn4_Check;
            public bool _Func_clock_Rbtn5_Check;
            public bool _Func_clock_Rbtn6_Check;
            /// <summary>
            /// Ten check box flags, Cbox1 to Cbox10. Any number of them can be true at once, and
            /// each starts false.
            /// </summary>
            public bool _Func_clock_Cbox1_Check;
            public bool _Func_clock_Cbox2_Check;
            public bool _Func_clock_Cbox3_Check;
            public bool _Func_clock_Cbox4_Check;
            public bool _Func_clock_Cbox5_Check;
            public bool _Func_clock_Cbox6_Check;
            public bool _Func_clock_Cbox7_Check;
            public bool _Func_clock_Cbox8_Check;
            public bool _Func_clock_Cbox9_Check;
            public bool _Func_clock_Cbox10_Check;
            /// <summary>
            /// A DateTime field starts at DateTime.MinValue, not at the current date, until code
            /// assigns it. As a struct it is never null, and it is serialized with the object.
            /// </summary>
            public DateTime _Func_clock_Calender_selectdata;
            /// <summary>
            /// Kept separate from _Func_clock_Calender_selectdata, so changing the selected date
            /// does not move this one, and the reverse is also true.
            /// </summary>
            public DateTime _Func_clock_Calender_dispdata;

            #endregion //Clock

        }
    }
}
