/*
 * A WPF dialog shows one Comu_select_class item and lets the user flip boolean flags on the object
 * reached through Main._class_detail. The constructor puts the given item into a static list,
 * wraps that list in a static CollectionViewSource and makes the view the DataContext, so the XAML
 * bindings read that single item. Each button handler toggles one flag, picked by the button's Tag
 * string, and the two checkbox handlers set a whole group of twelve _M or twelve _F flags at once.
 * Label_MouseDown, also reached by pressing Return, sets Strat to true before closing, which tells
 * that way out apart from any other close. Main must be assigned before any flag handler runs,
 * because each of them dereferences it.
 */
#region *Using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Controls;
using System.Xml.Serialization;
#endregion

namespace WelvaVia
{
    /// <summary>
    /// WinComu_Select_Detail.xaml の相互作用ロジック
    /// </summary>
    public partial class WinComu_Select_Detail : Window
    {
        #region public
        /// <summary>
        /// Static, so every instance of this window shares one view. Opening a second window
        /// re-points it at the same list, which by then holds the newer item.
        /// </summary>
        public static CollectionViewSource view_comuselect = new CollectionViewSource();
        /// <summary>
        /// Shared backing list for view_comuselect. The constructor empties it and refills it with
        /// exactly one item each time a window is created.
        /// </summary>
        public static List<Comu_select_class> viewItems_comuselect = new List<Comu_select_class>();

        /// <summary>
        /// Starts as a fresh default instance; nothing in this window reads or replaces it.
        /// </summary>
        private Comu_select_class _takeout = new Comu_select_class();
        public Comu_select_class takeout
        {
            get { return this._takeout; }
            set { _takeout = value; }
        }

        /// <summary>
        /// Result flag for the dialog. The constructor sets it to false and only Label_MouseDown
        /// sets it to true, so it stays false when the window is closed any other way.
        /// </summary>
        private bool _Strat;
        public bool Strat
        {
            get { return this._Strat; }
            set { _Strat = value; }
        }
        /// <summary>
        /// Owner window whose _class_detail object holds the flags that the handlers toggle. It
        /// must be set before any button or checkbox handler runs, or they throw
        /// NullReferenceException.
        /// </summary>
        private MainWindow _Main;
        public MainWindow Main
        {
            get { return _Main; }
            set { _Main = value; }
        }

        /// <summary>
        /// Preview events tunnel from the window down to the focused control, so the window sees
        /// Return before the focused control can handle it.
        /// </summary>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // Return confirms only while btnOK is enabled, so a disabled OK button also blocks the
            // keyboard shortcut.
            if ((e.Key == Key.Return) &&(btnOK.IsEnabled == true))
            {
                // Passing null for both arguments is safe because Label_MouseDown ignores sender
                // and event args.
                Label_MouseDown(null, null);
            }
        }
        #endregion
        /// <summary>
        /// The item passed in becomes the only entry in the shared list, and the bindings show it
        /// through the view.
        /// </summary>
        public WinComu_Select_Detail(Comu_select_class comucomu)
        {
            InitializeComponent();

            // Clearing first keeps the list at exactly one item. Without it, items from earlier
            // windows would pile up, and the view's current item would stay on the first one
            // added.
            viewItems_comuselect.Clear();
            viewItems_comuselect.Add(comucomu);

            view_comuselect.Source = viewItems_comuselect;
            // The DataContext is the CollectionViewSource itself, not the item. WPF bindings
            // against a CollectionViewSource go through its View, so binding paths resolve against
            // the view's current item, the single comucomu.
            this.DataContext = view_comuselect;

            // Reset after InitializeComponent so the dialog always starts as not confirmed.
            Strat = false;
        }

        /// <summary>
        /// Confirm path: the flag is set before Close so it already holds true by the time the
        /// window has closed.
        /// </summary>
        private void Label_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Strat = true;
            Close();
        }

        
        /// <summary>
        /// Toggles the pro flag on Main._class_detail. The if/else amounts to negating the current
        /// value: false becomes true, and true becomes false.
        /// </summary>
        private void Button_Click_pro(object sender, RoutedEventArgs e)
        {
            if (this._Main._class_detail.WinComu_cbox_pro_Check == false)
            {
                this._Main._class_detail.WinComu_cbox_pro_Check = true;
            }
            else
            {
                this._Main._class_detail.WinComu_cbox_pro_Check = false;
            }
        }


        /// <summary>
        /// One handler serves twelve buttons. The Tag string picks which _M flag to invert, from
        /// "0" for in through "11" for serial.
        /// </summary>
        private void Button_Click_memo(object sender, RoutedEventArgs e)
        {
            // If sender is not a Button, the as-cast yields null and reading Tag throws. A Tag
            // that is not a string becomes null and matches no case.
            string tag = (sender as Button).Tag as String;
            // The match is on exact strings, so "10" and "11" are distinct cases and not numbers.
            // Any Tag outside "0"–"11", or a null Tag, falls through and changes nothing.
            switch (tag)
                {
                // Example: a button whose Tag is "0" turns WinComu_cbox_in_M_Check from true to
                // false, and a second click turns it back to true.
                case "0":
                    if (this._Main._class_detail.WinComu_cbox_in_M_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_in_M_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_in_M_Check = false;
                    }
                    break;
                case "1":
                    if (this._Main._class_detail.WinComu_cbox_out_M_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_out_M_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_out_M_Check = false;
                    }
                    break;
                case "2":
                    if (this._Main._class_detail.WinComu_cbox_flg_M_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_flg_M_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_flg_M_Check = false;
                    }
                    break;
                case "3":
                    if (this._Main._class_detail.WinComu_cbox_ether_M_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_ether_M_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_ether_M_Check = false;
                    }
                    break;
                case "4":
                    if (this._Main._class_detail.WinComu_cbox_tp_M_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_tp_M_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_tp_M_Check = false;
                    }
                    break;
                case "5":
                    if (this._Main._class_detail.WinComu_cbox_multi_M_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_multi_M_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_multi_M_Check = false;
                    }
                    break;
                case "6":
                    if (this._Main._class_detail.WinComu_cbox_free_M_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_free_M_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_free_M_Check = false;
                    }
                    break;
                case "7":
                    if (this._Main._class_detail.WinComu_cbox_tima_M_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_tima_M_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_tima_M_Check = false;
                    }
                    break;
                case "8":
                    if (this._Main._class_detail.WinComu_cbox_counta_M_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_counta_M_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_counta_M_Check = false;
                    }
                    break;
                case "9":
                    if (this._Main._class_detail.WinComu_cbox_clock_M_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_clock_M_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_clock_M_Check = false;
                    }
                    break;
                // Tag "10" maps to tp_clock and "11" to serial, the last two of the twelve _M
                // flags.
                case "10":
                    if (this._Main._class_detail.WinComu_cbox_tp_clock_M_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_tp_clock_M_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_tp_clock_M_Check = false;
                    }
                    break;
                case "11":
                    if (this._Main._class_detail.WinComu_cbox_serial_M_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_serial_M_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_serial_M_Check = false;
                    }
                    break;
            }
        }


        /// <summary>
        /// Same Tag-driven toggle as Button_Click_memo, but over the twelve _F flags. The numbering
        /// is separate: here "0" means tima, whereas in the _M group tima is "7".
        /// </summary>
        private void Button_Click_function(object sender, RoutedEventArgs e)
        {
            string tag = (sender as Button).Tag as String;
            // Tags outside "0"–"11" do nothing. Tag "5" targets serial_set and "6" targets serial,
            // so the two serial flags must not be swapped in the XAML Tags.
            switch (tag)
            {
                case "0":
                    if (this._Main._class_detail.WinComu_cbox_tima_F_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_tima_F_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_tima_F_Check = false;
                    }
                    break;
                case "1":
                    if (this._Main._class_detail.WinComu_cbox_counta_F_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_counta_F_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_counta_F_Check = false;
                    }
                    break;
                case "2":
                    if (this._Main._class_detail.WinComu_cbox_multi_F_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_multi_F_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_multi_F_Check = false;
                    }
                    break;
                case "3":
                    if (this._Main._class_detail.WinComu_cbox_free_F_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_free_F_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_free_F_Check = false;
                    }
                    break;
                case "4":
                    if (this._Main._class_detail.WinComu_cbox_text_F_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_text_F_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_text_F_Check = false;
                    }
                    break;
                case "5":
                    if (this._Main._class_detail.WinComu_cbox_serial_set_F_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_serial_set_F_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_serial_set_F_Check = false;
                    }
                    break;
                case "6":
                    if (this._Main._class_detail.WinComu_cbox_serial_F_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_serial_F_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_serial_F_Check = false;
                    }
                    break;
                case "7":
                    if (this._Main._class_detail.WinComu_cbox_barcode_F_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_barcode_F_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_barcode_F_Check = false;
                    }
                    break;
                case "8":
                    if (this._Main._class_detail.WinComu_cbox_init_F_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_init_F_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_init_F_Check = false;
                    }
                    break;
                case "9":
                    if (this._Main._class_detail.WinComu_cbox_onoffroop_F_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_onoffroop_F_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_onoffroop_F_Check = false;
                    }
                    break;
                case "10":
                    if (this._Main._class_detail.WinComu_cbox_hardtima_F_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_hardtima_F_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_hardtima_F_Check = false;
                    }
                    break;
                case "11":
                    if (this._Main._class_detail.WinComu_cbox_clock_F_Check == false)
                    {
                        this._Main._class_detail.WinComu_cbox_clock_F_Check = true;
                    }
                    else
                    {
                        this._Main._class_detail.WinComu_cbox_clock_F_Check = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Inverts the single log flag on Main._class_detail. No group handler touches it.
        /// </summary>
        private void Button_Click_log(object sender, RoutedEventArgs e)
        {
            if (this._Main._class_detail.WinComu_cbox_log_Check == false)
            {
                this._Main._class_detail.WinComu_cbox_log_Check = true;
            }
            else
            {
                this._Main._class_detail.WinComu_cbox_log_Check = false;
            }
        }


        /// <summary>
        /// Inverts the single para flag. Like pro and log, it lies outside both twelve-flag groups.
        /// </summary>
        private void Button_Click_para(object sender, RoutedEventArgs e)
        {
            if (this._Main._class_detail.WinComu_cbox_para_Check == false)
            {
                this._Main._class_detail.WinComu_cbox_para_Check = true;
            }
            else
            {
                this._Main._class_detail.WinComu_cbox_para_Check = false;
            }
        }


        /// <summary>
        /// Sets all twelve _M flags to one value taken from the cbox_all_M checkbox. Earlier
        /// per-flag toggles are overwritten, and pro, log and para are left alone.
        /// </summary>
        private void CheckBox_Click_memo(object sender, RoutedEventArgs e)
        {
            // Reads the named control cbox_all_M, not sender. IsChecked is a nullable bool, so an
            // indeterminate state (null) fails the == true test and clears every flag.
            if (this.cbox_all_M.IsChecked == true)
            {
                this._Main._class_detail.WinComu_cbox_in_M_Check = true;
                this._Main._class_detail.WinComu_cbox_out_M_Check = true;
                this._Main._class_detail.WinComu_cbox_flg_M_Check = true;
                this._Main._class_detail.WinComu_cbox_ether_M_Check = true;
                this._Main._class_detail.WinComu_cbox_tp_M_Check = true;
                this._Main._class_detail.WinComu_cbox_multi_M_Check = true;
                this._Main._class_detail.WinComu_cbox_free_M_Check = true;
                this._Main._class_detail.WinComu_cbox_tima_M_Check = true;
                this._Main._class_detail.WinComu_cbox_counta_M_Check = true;
                this._Main._class_detail.WinComu_cbox_clock_M_Check = true;
                this._Main._class_detail.WinComu_cbox_tp_clock_M_Check = true;
                this._Main._class_detail.WinComu_cbox_serial_M_Check = true;
            }
            else
            {
                this._Main._class_detail.WinComu_cbox_in_M_Check = false;
                this._Main._class_detail.WinComu_cbox_out_M_Check = false;
                this._Main._class_detail.WinComu_cbox_flg_M_Check = false;
                this._Main._class_detail.WinComu_cbox_ether_M_Check = false;
                this._Main._class_detail.WinComu_cbox_tp_M_Check = false;
                this._Main._class_detail.WinComu_cbox_multi_M_Check = false;
                this._Main._class_detail.WinComu_cbox_free_M_Check = false;
                this._Main._class_detail.WinComu_cbox_tima_M_Check = false;
                this._Main._class_detail.WinComu_cbox_counta_M_Check = false;
                this._Main._class_detail.WinComu_cbox_clock_M_Check = false;
                this._Main._class_detail.WinComu_cbox_tp_clock_M_Check = false;
                this._Main._class_detail.WinComu_cbox_serial_M_Check = false;
            }
        }

        /// <summary>
        /// Sets all twelve _F flags from the checkbox that raised the event. Unlike the _M group,
        /// it relies on sender instead of a named control.
        /// </summary>
        private void CheckBox_Click_function(object sender, RoutedEventArgs e)
        {
            // The direct cast throws InvalidCastException if the sender is not a CheckBox. A null
            // IsChecked takes the else branch and clears all twelve flags.
            if (((CheckBox)sender).IsChecked == true)
            {
                this._Main._class_detail.WinComu_cbox_tima_F_Check = true;
                this._Main._class_detail.WinComu_cbox_counta_F_Check = true;
                this._Main._class_detail.WinComu_cbox_multi_F_Check = true;
                this._Main._class_detail.WinComu_cbox_free_F_Check = true;
                this._Main._class_detail.WinComu_cbox_text_F_Check = true;
                this._Main._class_detail.WinComu_cbox_serial_set_F_Check = true;
                this._Main._class_detail.WinComu_cbox_serial_F_Check = true;
                this._Main._class_detail.WinComu_cbox_barcode_F_Check = true;
                this._Main._class_detail.WinComu_cbox_init_F_Check = true;
                this._Main._class_detail.WinComu_cbox_onoffroop_F_Check = true;
                this._Main._class_detail.WinComu_cbox_hardtima_F_Check = true;
                this._Main._class_detail.WinComu_cbox_clock_F_Check = true;
            }
            else
            {
                this._Main._class_detail.WinComu_cbox_tima_F_Check = false;
                this._Main._class_detail.WinComu_cbox_counta_F_Check = false;
                this._Main._class_detail.WinComu_cbox_multi_F_Check = false;
                this._Main._class_detail.WinComu_cbox_free_F_Check = false;
                this._Main._class_detail.WinComu_cbox_text_F_Check = false;
                this._Main._class_detail.WinComu_cbox_serial_set_F_Check = false;
                this._Main._class_detail.WinComu_cbox_serial_F_Check = false;
                this._Main._class_detail.WinComu_cbox_barcode_F_Check = false;
                this._Main._class_detail.WinComu_cbox_init_F_Check = false;
                this._Main._class_detail.WinComu_cbox_onoffroop_F_Check = false;
                this._Main._class_detail.WinComu_cbox_hardtima_F_Check = false;
                this._Main._class_detail.WinComu_cbox_clock_F_Check = false;
            }
        }

        /// <summary>
        /// Bindable holder for the dialog's text and flags. Each public property writes its backing
        /// field and then raises PropertyChanged with its own name, so bound controls refresh.
        /// </summary>
        public class Comu_select_class : INotifyPropertyChanged
        {
            #region めも
            /// <summary>
            /// Backing fields are public, so writing them directly skips the change notification.
            /// Only the properties notify bindings.
            /// </summary>
            public string _WinComu_btn1_Text = "";

            /// <summary>
            /// Every flag starts as true, so a new item begins fully selected until a handler
            /// clears something.
            /// </summary>
            public bool _WinComu_cbox_pro_Check = true;
            public bool _WinComu_cbox_in_M_Check = true;
            public bool _WinComu_cbox_out_M_Check = true;
            public bool _WinComu_cbox_flg_M_Check = true;
            public bool _WinComu_cbox_ether_M_Check = true;
            public bool _WinComu_cbox_tp_M_Check = true;
            public bool _WinComu_cbox_multi_M_Check = true;
            public bool _WinComu_cbox_free_M_Check = true;
            public bool _WinComu_cbox_tima_M_Check = true;
            public bool _WinComu_cbox_counta_M_Check = true;
            public bool _WinComu_cbox_clock_M_Check = true;
            public bool _WinComu_cbox_tp_clock_M_Check = true;
            public bool _WinComu_cbox_serial_M_Check = true;

            /// <summary>
            /// The _F group holds twelve flags, matching the twelve cases in Button_Click_function
            /// and the twelve assignments in CheckBox_Click_function.
            /// </summary>
            public bool _WinComu_cbox_tima_F_Check = true;
            public bool _WinComu_cbox_counta_F_Check = true;
            public bool _WinComu_cbox_multi_F_Check = true;
            public bool _WinComu_cbox_free_F_Check = true;
            public bool _WinComu_cbox_text_F_Check = true;
            public bool _WinComu_cbox_serial_set_F_Check = true;
            public bool _WinComu_cbox_serial_F_Check = true;
            public bool _WinComu_cbox_barcode_F_Check = true;
            public bool _WinComu_cbox_init_F_Check = true;
            public bool _WinComu_cbox_onoffroop_F_Check = true;
            public bool _WinComu_cbox_hardtima_F_Check = true;
            public bool _WinComu_cbox_clock_F_Check = true;


            /// <summary>
            /// log and para are separate single flags, each toggled only by its own button handler.
            /// </summary>
            public bool _WinComu_cbox_log_Check = true;
            public bool _WinComu_cbox_para_Check = true;

            #endregion

            /// <summary>
            /// The setter raises PropertyChanged even when the value is unchanged, so assigning
            /// true to a flag that is already true still notifies listeners.
            /// </summary>
            public bool WinComu_cbox_pro_Check
            {
                get { return _WinComu_cbox_pro_Check; }
                set
                {
                    _WinComu_cbox_pro_Check = value;
                    // The string passed here must spell the property name exactly. WPF matches the
                    // name against binding paths, and a typo would leave the bound control stale.
                    OnPropertyChanged("WinComu_cbox_pro_Check");
                }
            }
            public bool WinComu_cbox_in_M_Check
            {
                get { return _WinComu_cbox_in_M_Check; }
                set
                {
                    _WinComu_cbox_in_M_Check = value;
                    OnPropertyChanged("WinComu_cbox_in_M_Check");
                }
            }
            public bool WinComu_cbox_out_M_Check
            {
                get { return _WinComu_cbox_out_M_Check; }
                set
                {
                    _WinComu_cbox_out_M_Check = value;
                    OnPropertyChanged("WinComu_cbox_out_M_Check");
                }
            }
            public bool WinComu_cbox_flg_M_Check
            {
                get { return _WinComu_cbox_flg_M_Check; }
                set
                {
                    _WinComu_cbox_flg_M_Check = value;
                    OnPropertyChanged("WinComu_cbox_flg_M_Check");
                }
            }
            public bool WinComu_cbox_tp_M_Check
            {
                get { return _WinComu_cbox_tp_M_Check; }
                set
                {
                    _WinComu_cbox_tp_M_Check = value;
                    OnPropertyChanged("WinComu_cbox_tp_M_Check");
                }
            }
            public bool WinComu_cbox_ether_M_Check
            {
                get { return _WinComu_cbox_ether_M_Check; }
                set
                {
                    _WinComu_cbox_ether_M_Check = value;
                    OnPropertyChanged("WinComu_cbox_ether_M_Check");
                }
            }
            public bool WinComu_cbox_multi_M_Check
            {
                get { return _WinComu_cbox_multi_M_Check; }
                set
                {
                    _WinComu_cbox_multi_M_Check = value;
                    OnPropertyChanged("WinComu_cbox_multi_M_Check");
                }
            }
            public bool WinComu_cbox_free_M_Check
            {
                get { return _WinComu_cbox_free_M_Check; }
                set
                {
                    _WinComu_cbox_free_M_Check = value;
                    OnPropertyChanged("WinComu_cbox_free_M_Check");
                }
            }
            public bool WinComu_cbox_tima_M_Check
            {
                get { return _WinComu_cbox_tima_M_Check; }
                set
                {
                    _WinComu_cbox_tima_M_Check = value;
                    OnPropertyChanged("WinComu_cbox_tima_M_Check");
                }
            }
            public bool WinComu_cbox_counta_M_Check
            {
                get { return _WinComu_cbox_counta_M_Check; }
                set
                {
                    _WinComu_cbox_counta_M_Check = value;
                    OnPropertyChanged("WinComu_cbox_counta_M_Check");
                }
            }
            public bool WinComu_cbox_clock_M_Check
            {
                get { return _WinComu_cbox_clock_M_Check; }
                set
                {
                    _WinComu_cbox_clock_M_Check = value;
                    OnPropertyChanged("WinComu_cbox_clock_M_Check");
                }
            }
            public bool WinComu_cbox_tp_clock_M_Check
            {
                get { return _WinComu_cbox_tp_clock_M_Check; }
                set
                {
                    _WinComu_cbox_tp_clock_M_Check = value;
                    OnPropertyChanged("WinComu_cbox_tp_clock_M_Check");
                }
            }
            public bool WinComu_cbox_serial_M_Check
            {
                get { return _WinComu_cbox_serial_M_Check; }
                set
                {
                    _WinComu_cbox_serial_M_Check = value;
                    OnPropertyChanged("WinComu_cbox_serial_M_Check");
                }
            }

            /// <summary>
            /// First of the _F properties, built on the same write-then-notify pattern as the _M
            /// ones above.
            /// </summary>
            public bool WinComu_cbox_tima_F_Check
            {
                get { return _WinComu_cbox_tima_F_Check; }
                set
                {
                    _WinComu_cbox_tima_F_Check = value;
                    OnPropertyChanged("WinComu_cbox_tima_F_Check");
                }
            }
            public bool WinComu_cbox_counta_F_Check
            {
                get { return _WinComu_cbox_counta_F_Check; }
                set
                {
                    _WinComu_cbox_counta_F_Check = value;
                    OnPropertyChanged("WinComu_cbox_counta_F_Check");
                }
            }
            public bool WinComu_cbox_multi_F_Check
            {
                get { return _WinComu_cbox_multi_F_Check; }
                set
                {
                    _WinComu_cbox_multi_F_Check = value;
                    OnPropertyChanged("WinComu_cbox_multi_F_Check");
                }
            }
            public bool WinComu_cbox_free_F_Check
            {
                get { return _WinComu_cbox_free_F_Check; }
                set
                {
                    _WinComu_cbox_free_F_Check = value;
                    OnPropertyChanged("WinComu_cbox_free_F_Check");
                }
            }
            public bool WinComu_cbox_text_F_Check
            {
                get { return _WinComu_cbox_text_F_Check; }
                set
                {
                    _WinComu_cbox_text_F_Check = value;
                    OnPropertyChanged("WinComu_cbox_text_F_Check");
                }
            }
            public bool WinComu_cbox_serial_set_F_Check
            {
                get { return _WinComu_cbox_serial_set_F_Check; }
                set
                {
                    _WinComu_cbox_serial_set_F_Check = value;
                    OnPropertyChanged("WinComu_cbox_serial_set_F_Check");
                }
            }
            public bool WinComu_cbox_serial_F_Check
            {
                get { return _WinComu_cbox_serial_F_Check; }
                set
                {
                    _WinComu_cbox_serial_F_Check = value;
                    OnPropertyChanged("WinComu_cbox_serial_F_Check");
                }
            }
            public bool WinComu_cbox_barcode_F_Check
            {
                get { return _WinComu_cbox_barcode_F_Check; }
                set
                {
                    _WinComu_cbox_barcode_F_Check = value;
                    OnPropertyChanged("WinComu_cbox_barcode_F_Check");
                }
            }
            public bool WinComu_cbox_init_F_Check
            {
                get { return _WinComu_cbox_init_F_Check; }
                set
                {
                    _WinComu_cbox_init_F_Check = value;
                    OnPropertyChanged("WinComu_cbox_init_F_Check");
                }
            }
            public bool WinComu_cbox_onoffroop_F_Check
            {
                get { return _WinComu_cbox_onoffroop_F_Check; }
                set
                {
                    _WinComu_cbox_onoffroop_F_Check = value;
                    OnPropertyChanged("WinComu_cbox_onoffroop_F_Check");
                }
            }
            public bool WinComu_cbox_hardtima_F_Check
            {
                get { return _WinComu_cbox_hardtima_F_Check; }
                set
                {
                    _WinComu_cbox_hardtima_F_Check = value;
                    OnPropertyChanged("WinComu_cbox_hardtima_F_Check");
                }
            }
            public bool WinComu_cbox_clock_F_Check
            {
                get { return _WinComu_cbox_clock_F_Check; }
                set
                {
                    _WinComu_cbox_clock_F_Check = value;
                    OnPropertyChanged("WinComu_cbox_clock_F_Check");
                }
            }


            /// <summary>
            /// Same pattern for the log flag. Its default of true means it starts selected.
            /// </summary>
            public bool WinComu_cbox_log_Check
            {
                get { return _WinComu_cbox_log_Check; }
                set
                {
                    _WinComu_cbox_log_Check = value;
                    OnPropertyChanged("WinComu_cbox_log_Check");
                }
            }
            public bool WinComu_cbox_para_Check
            {
                get { return _WinComu_cbox_para_Check; }
                set
                {
                    _WinComu_cbox_para_Check = value;
                    OnPropertyChanged("WinComu_cbox_para_Check");
                }
            }

            /// <summary>
            /// The only string property. Its field starts as an empty string rather than null, and
            /// each assignment notifies bindings.
            /// </summary>
            public string WinComu_btn1_Text
            {
                get { return _WinComu_btn1_Text; }
                set
                {
                    _WinComu_btn1_Text = value;
                    OnPropertyChanged("WinComu_btn1_Text");
                }
            }



            //--------------------------------------------
            private bool cansel { get; set; }

            //--------------------------------------------
            [field: NonSerialized]
            public event PropertyChangedEventHandler PropertyChanged;

            // プロパティ値が変更された時に実行するメソッド
            private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            {
                // Thanks to CallerMemberName, a call from inside a property setter with no
                // argument fills in that property's name. The null-conditional invoke does nothing
                // when there are no subscribers.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }

            /// <summary>
            /// The helper all the properties use. It takes an explicit name instead of relying on
            /// CallerMemberName.
            /// </summary>
            private void OnPropertyChanged(string name)
            {
                // With no subscribers, it returns early instead of building event args that nobody
                // would receive.
                if (PropertyChanged == null) return;

                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }

            private void InvokePropertyChanged(PropertyChangedEventArgs e)
            {
                // Copying the delegate to a local variable means the null check and the call use
                // the same handler list, even if subscribers change in between.
                PropertyChangedEventHandler handler = PropertyChanged;
                if (null != handler)
                {
                    handler(this, e);
                }
            }
        }


    }
}
