/*
 * Edits the step program of the function picked by Common.g_Func_SelectItem[1] as rows of buttons,
 * one per step, with palette lists for choosing what a step holds. The model list Btn and
 * btn_Func_Free_Select_Freebtns_lst share one order, so an index names the same step in both. Tag
 * marks signals (0), ON/OFF (1), AND/OR (2), line breaks (3) and parenthesis halves (above 3).
 * Clicking a step selects it and fills pnl_all with the palettes that fit it. A palette click then
 * writes into that step or runs an insert, delete, parenthesis or line-break edit, followed by
 * parenthesis renumbering and rebinding; Shift-clicks build a range to wrap in parentheses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Free_Pro.xaml の相互作用ロジック
    /// </summary>
    public partial class Func_Free_Pro : UserControl
    {
        /// <summary>
        /// Backing field for mainFunc. It is null until the owner assigns the property. The
        /// check-box handlers, the Insert error messages and both Free_Set_Check and
        /// Free_Set_Check_Undo reach through it, so it has to be set before the user starts
        /// editing.
        /// </summary>
        private Main_Function _mainFunc;
        public Main_Function mainFunc
        {
            get { return _mainFunc; }
            set { _mainFunc = value; }
        }

        #region フィールド
        /// <summary>
        /// Buttons of all rows in program order. Index i here is the same step as
        /// Common.g_Func_Free[...].Btn[i]. SelectBtn_ColorChange, the palette handler, Bind_All and
        /// KAKKO_Priority_Set all index the model with positions taken from this list, so every
        /// edit has to change both lists at matching positions or later reads hit the wrong step.
        /// </summary>
        public List<Button> btn_Func_Free_Select_Freebtns_lst = new List<Button>();
        /// <summary>
        /// The step that palette clicks act on. It starts as a detached button that is in no list,
        /// so IndexOf returns -1 and the palette handler returns early until a step has been
        /// clicked.
        /// </summary>
        private Button btn_Func_Free_Select_Freebtn = new Button();
        /// <summary>
        /// Row that holds the selected step. The constructor points it at free_pnl1 and then at
        /// each row it creates, and the click handlers reset it to the clicked button's Parent.
        /// Insert, Delete, parenthesis and Indention edits change this panel.
        /// </summary>
        public StackPanel pnl_Func_Free_Select_Freepnl = new StackPanel();

        /// <summary>
        /// Counter behind new parenthesis tags, which are 10 + tag. The constructor adds one per
        /// stored parenthesis half and each new pair adds one more. With three stored pairs tagged
        /// 10, 11 and 12, tag starts at 6 and the next new pair gets 16, above the tags in use,
        /// until KAKKO_Priority_Set renumbers.
        /// </summary>
        private int tag = 0;
        /// <summary>
        /// Tags of parentheses that had only one half inside the range checked by the last
        /// Shift-click. The multi-row branch of the KAKKO insert reads it to decide which
        /// neighbouring parentheses the new pair has to enclose.
        /// </summary>
        private List<int> lst_tag = new List<int>();
        /// <summary>
        /// Running line-break number. The constructor counts one per stored line break, deleting a
        /// break takes one off, and Indention raises it above every stored Ex_Tag before using it
        /// for the new break's name and Ex_Tag.
        /// </summary>
        private int pnl_name = 0;

        /// <summary>
        /// Brushes for the selected look. Selection is detected by comparing Background with
        /// btn_select_back_colors, and Brush does not overload ==, so only buttons painted through
        /// btn_Colors_Chenge with this very instance count as selected.
        /// </summary>
        private Brush btn_select_back_colors = new SolidColorBrush(Color.FromArgb(255, 68, 114, 196));
        private Brush btn_select_fore_colors = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
        /// <summary>
        /// Brushes for unselected steps. New buttons get these, so the reference comparison against
        /// the selected brush is false for them.
        /// </summary>
        private Brush btn_generally_back_colors = new SolidColorBrush(Color.FromArgb(217, 247, 247, 247));
        private Brush btn_generally_fore_colors = new SolidColorBrush(Color.FromArgb(255, 64, 64, 64));

        /// <summary>
        /// Palette entries. item1 (RUN) and item2 (INIT) are reused by the constructor for stored
        /// signal steps of kind 11 and 12, and item3 is the blank "-" entry. The strName values
        /// also drive the Contains tests that route a palette click to its list.
        /// </summary>
        public SignalItem item1 = new SignalItem() { strName = "RUN" };
        public SignalItem item2 = new SignalItem() { strName = "INIT" };
        private SignalItem item3 = new SignalItem() { strName = "-" };
        /// <summary>
        /// Other-palette entries. strMemo holds the text MessageMake returns for the key, and
        /// ON/OFF and AND/OR clicks copy that strMemo onto the step button and into the stored
        /// Name.
        /// </summary>
        private SignalItem item4 = new SignalItem() { strMemo = Common.main.MessageMake("ON").ToString() , strName = "ON"   };
        private SignalItem item5 = new SignalItem() { strMemo = Common.main.MessageMake("OFF").ToString(), strName = "OFF"   };
        private SignalItem item6 = new SignalItem() { strMemo = Common.main.MessageMake("AND").ToString(), strName = "AND"   };
        private SignalItem item7 = new SignalItem() { strMemo = Common.main.MessageMake("OR").ToString(), strName = "OR"    };
        private SignalItem item8 = new SignalItem() { strMemo = Common.main.MessageMake("Insert").ToString(), strName = "Insert"};
        private SignalItem item9 = new SignalItem() { strMemo = Common.main.MessageMake("Delete").ToString(), strName = "Delete"};
        /// <summary>
        /// Entries of the second palette. KAKKO adds a parenthesis pair around the Shift-selected
        /// range, and Indention starts a new row at the selected step.
        /// </summary>
        private SignalItem item10= new SignalItem() { strMemo = "()", strName = "KAKKO"};
        private SignalItem item11= new SignalItem() { strMemo = Common.main.MessageMake("Indention").ToString(), strName = "Indention" };

        /// <summary>
        /// Margins per button kind. They are set in the constructor and reused by the buttons built
        /// later, so new buttons line up with loaded ones.
        /// </summary>
        private Thickness _margin_sig;
        private Thickness _margin_onoff;
        private Thickness _margin_andor;
        private Thickness _margin_kai;
        private Thickness _margin_kakko;

        /// <summary>
        /// Set by Sb_IsVisibleChanged to whether a ListView scroll bar is currently visible.
        /// </summary>
        private bool scroll = false;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Fills the palettes, builds one button per stored step into the rows of free_pnl_Clum,
        /// applies the stored enable flag and binds the function-level error display.
        /// Common.g_Func_SelectItem[1] has to name a valid 1-based function before construction,
        /// because every step is read from that entry.
        /// </summary>
        public Func_Free_Pro()
        {
            InitializeComponent();

            btn_Func_Free_Select_Freebtns_lst.Clear();

            // Points the shared view sources at the signal item lists in MainWindow.m_CommonData
            // and uses their Source as each palette's DataContext. These five lists are read but
            // not changed anywhere in this control.
            MainWindow.m_CommonData.view_free_lst_IN.Source     = MainWindow.m_CommonData.viewItems_free_lst_IN;
            lst_IN.DataContext      = MainWindow.m_CommonData.view_free_lst_IN.Source;
            MainWindow.m_CommonData.view_free_lst_OUT.Source    = MainWindow.m_CommonData.viewItems_free_lst_OUT;
            lst_OUT.DataContext     = MainWindow.m_CommonData.view_free_lst_OUT.Source;
            MainWindow.m_CommonData.view_free_lst_FLG.Source    = MainWindow.m_CommonData.viewItems_free_lst_FLG;
            lst_FLG.DataContext     = MainWindow.m_CommonData.view_free_lst_FLG.Source;
            MainWindow.m_CommonData.view_free_lst_Ether.Source  = MainWindow.m_CommonData.viewItems_free_lst_Ether;
            lst_Ether.DataContext   = MainWindow.m_CommonData.view_free_lst_Ether.Source;
            MainWindow.m_CommonData.view_free_lst_TP.Source     = MainWindow.m_CommonData.viewItems_free_lst_TP;
            lst_TP.DataContext      = MainWindow.m_CommonData.view_free_lst_TP.Source;


            // The RUN palette starts with RUN, INIT and the blank "-", in that order. Tag_Num
            // values for RUN-list choices are 1-based positions in this list, so the blank of a
            // signal step is stored as 3.
            Free_select fs1 = new Free_select() { signalitem = item1 };
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Add(fs1);
            Free_select fs2 = new Free_select() { signalitem = item2 };
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Add(fs2);
            Free_select fs3 = new Free_select() { signalitem = item3 };
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Add(fs3);
            MainWindow.m_CommonData.view_free_lst_RUN.Source = MainWindow.m_CommonData.viewItems_free_lst_RUN;

            lst_RUN.DataContext = MainWindow.m_CommonData.view_free_lst_RUN.Source;


            // ON, OFF, AND, OR, Insert and Delete go to the Other palette, and the parenthesis and
            // line-break commands go to Other2. The Ene_True methods later empty these lists and
            // keep only the entries that fit the selected step.
            Free_select fs4 = new Free_select() { signalitem = item4 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs4);
            Free_select fs5 = new Free_select() { signalitem = item5 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs5);
            Free_select fs6 = new Free_select() { signalitem = item6 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs6);
            Free_select fs7 = new Free_select() { signalitem = item7 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs7);
            Free_select fs8 = new Free_select() { signalitem = item8 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs8);
            Free_select fs9 = new Free_select() { signalitem = item9 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs9);
            Free_select fs10 = new Free_select() { signalitem = item10 };
            MainWindow.m_CommonData.viewItems_free_lst_Other2.Add(fs10);
            Free_select fs11 = new Free_select() { signalitem = item11 };
            MainWindow.m_CommonData.viewItems_free_lst_Other2.Add(fs11);
            MainWindow.m_CommonData.view_free_lst_Other.Source = MainWindow.m_CommonData.viewItems_free_lst_Other;
            lst_Other.DataContext = MainWindow.m_CommonData.view_free_lst_Other.Source;
            MainWindow.m_CommonData.view_free_lst_Other2.Source = MainWindow.m_CommonData.viewItems_free_lst_Other2;
            lst_Other2.DataContext = MainWindow.m_CommonData.view_free_lst_Other2.Source;

            // Signal, ON/OFF, AND/OR and parenthesis buttons differ only in left and right
            // spacing, while line-break buttons get a wider left gap. All kinds keep 10 above and
            // below.
            _margin_sig.Left = 5;
            _margin_sig.Right = 0;
            _margin_sig.Top = 10;
            _margin_sig.Bottom = 10;

            _margin_onoff.Left = 0;
            _margin_onoff.Right = 5;
            _margin_onoff.Top = 10;
            _margin_onoff.Bottom = 10;

            _margin_andor.Left = 5;
            _margin_andor.Right = 5;
            _margin_andor.Top = 10;
            _margin_andor.Bottom = 10;

            _margin_kai.Left = 10;
            _margin_kai.Right = 0;
            _margin_kai.Top = 10;
            _margin_kai.Bottom = 10;

            _margin_kakko.Left = 5;
            _margin_kakko.Right = 5;
            _margin_kakko.Top = 10;
            _margin_kakko.Bottom = 10;


            // num counts the line breaks placed so far, and to remembers the count for which the
            // current row was opened. pnl_to numbers the signal, ON/OFF and AND/OR buttons from 1
            // for their btnFree names.
            int num = 0;

            int to = 0;
            int pnl_to = 1;

            // The first steps go into free_pnl1 from the markup; later rows are created as line
            // breaks are met.
            pnl_Func_Free_Select_Freepnl = free_pnl1;

            // Walks the stored steps in order, so each button enters its row and
            // btn_Func_Free_Select_Freebtns_lst at the same index it has in the model.
            for (int i = 0; i < Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Count; i++)
            {
                Button free_btn = new Button();

                // A new row opens on the step after a line break. For steps signal, ON/OFF,
                // AND/OR, break, signal, the break raises num to 1 while to is still 0, so the
                // fifth step starts a new row and later steps go there until the next break.
                if (to != num)
                {
                    to = num;

                    StackPanel free_pnl = new StackPanel();
                    // Row names are free_pnl plus the current child count plus one. The KAKKO,
                    // Delete and Indention code later compares these names or parses the number
                    // out of them.
                    free_pnl.Name = "free_pnl" + (free_pnl_Clum.Children.Count + 1).ToString();
                    free_pnl.Orientation = Orientation.Horizontal;
                    free_pnl.Height = 57;
                    free_pnl.HorizontalAlignment = HorizontalAlignment.Left;
                    free_pnl.Margin = new Thickness(0, 10, 0, 0);
                    free_pnl_Clum.Children.Add(free_pnl);

                    pnl_Func_Free_Select_Freepnl = free_pnl;
                }

                // Tag selects how the step is shown: 0 is a signal, 1 ON/OFF, 2 AND/OR and 3 a
                // line break. Any other value is taken as a parenthesis half whose tag is its pair
                // number.
                switch (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag)
                {
                    case 0:
                        Free_btn free_data;
                        // Kinds 11 and 12 mark the RUN and INIT entries of the RUN palette. Other
                        // kinds are turned into a signal item by
                        // Common.ctrlUsbDevice.SignalItem_Convert from the stored kind and number.
                        if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag_kind == 11)
                        {
                            free_data = new Free_btn(item1, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Err);
                        }
                        else if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag_kind == 12)
                        {
                            free_data = new Free_btn(item2, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Err);
                        }
                        else
                        {
                            free_data = new Free_btn(Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag_kind, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag_Num), Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Err);
                        }

                        free_btn.DataContext = free_data;
                        // Content follows signalitem.strMemo_btn of the Free_btn data context. The
                        // style below watches Err.Err_Message_Ene: true gives a 3-pixel LightCoral
                        // border and false a 1-pixel gray one, so setting that flag on a step's
                        // error object recolors its button without rebuilding it.
                        Binding b = new Binding();
                        b.Path = new PropertyPath("signalitem.strMemo_btn");
                        Binding be = new Binding();
                        be.Path = new PropertyPath("Err.Err_Message_Ene");
                        free_btn.SetBinding(ContentControl.ContentProperty, b);

                        DataTrigger trg1 = new DataTrigger();
                        trg1.Binding = be;
                        trg1.Value = true;
                        SolidColorBrush scb1 = new SolidColorBrush(Colors.LightCoral);
                        Setter s11 = new Setter(Control.BorderBrushProperty, scb1);
                        Setter s12 = new Setter(Control.BorderThicknessProperty, new Thickness(3));
                        trg1.Setters.Add(s11);
                        trg1.Setters.Add(s12);
                        DataTrigger trg2 = new DataTrigger();
                        trg2.Binding = be;
                        trg2.Value = false;
                        SolidColorBrush scb2 = new SolidColorBrush(Colors.Gray);
                        Setter s21 = new Setter(Control.BorderBrushProperty, scb2);
                        Setter s22 = new Setter(Control.BorderThicknessProperty, new Thickness(1));
                        trg2.Setters.Add(s21);
                        trg2.Setters.Add(s22);

                        Style buttonStyle = new Style(typeof(Button));
                        buttonStyle.Triggers.Add(trg1);
                        buttonStyle.Triggers.Add(trg2);


                        free_btn.Style = buttonStyle;

                        // Signal, ON/OFF and AND/OR buttons are named btnFree plus pnl_to. Insert
                        // and Delete later renumber these names from list positions, and Indention
                        // finds the selected step by this name.
                        free_btn.Name = "btnFree" + pnl_to.ToString();
                        free_btn.Width = 72;
                        free_btn.Tag = 0;
                        free_btn.Margin = _margin_sig;
                        free_btn.Background = btn_generally_back_colors;
                        free_btn.Foreground = btn_generally_fore_colors;
                        free_btn.Click += btnFree_Sig_Click;
                        pnl_Func_Free_Select_Freepnl.Children.Add(free_btn);

                        pnl_to++;
                        break;
                    case 1:
                        // ON/OFF steps bind only the error border. Common.item_shoki is passed as
                        // the signal item, and the visible text comes from the stored Name.
                        Free_btn free_data1 = new Free_btn(Common.item_shoki, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Err);

                        free_btn.DataContext = free_data1;
                        Binding b1 = new Binding();
                        b1.Path = new PropertyPath("Err.Err_Message_Ene");
                        DataTrigger tr1 = new DataTrigger();
                        tr1.Binding = b1;
                        tr1.Value = true;
                        SolidColorBrush scb3 = new SolidColorBrush(Colors.LightCoral);
                        Setter se1 = new Setter(Control.BorderBrushProperty, scb3);
                        Setter se2 = new Setter(Control.BorderThicknessProperty, new Thickness(3));
                        tr1.Setters.Add(se1);
                        tr1.Setters.Add(se2);
                        DataTrigger tr2 = new DataTrigger();
                        tr2.Binding = b1;
                        tr2.Value = false;
                        SolidColorBrush scl = new SolidColorBrush(Colors.Gray);
                        Setter ss1 = new Setter(Control.BorderBrushProperty, scl);
                        Setter ss2 = new Setter(Control.BorderThicknessProperty, new Thickness(1));
                        tr2.Setters.Add(ss1);
                        tr2.Setters.Add(ss2);

                        Style buttonStyle1 = new Style(typeof(Button));
                        buttonStyle1.Triggers.Add(tr1);
                        buttonStyle1.Triggers.Add(tr2);


                        free_btn.Style = buttonStyle1;
                        free_btn.Name = "btnFree" + pnl_to.ToString();

                        free_btn.Width = 72;
                        free_btn.Tag = 1;
                        free_btn.Margin = _margin_onoff;
                        free_btn.Background = btn_generally_back_colors;
                        free_btn.Foreground = btn_generally_fore_colors;

                        free_btn.Content = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Name;

                        free_btn.Click += btnFree_ONOFF_Click;
                        pnl_Func_Free_Select_Freepnl.Children.Add(free_btn);

                        pnl_to++;
                        break;
                    case 2:
                        // AND/OR steps are built like ON/OFF steps, with their own margin and
                        // click handler.
                        Free_btn free_data2 = new Free_btn(Common.item_shoki, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Err);

                        free_btn.DataContext = free_data2;
                        Binding b2 = new Binding();
                        b2.Path = new PropertyPath("Err.Err_Message_Ene");
                        DataTrigger tri1 = new DataTrigger();
                        tri1.Binding = b2;
                        tri1.Value = true;
                        SolidColorBrush scb4 = new SolidColorBrush(Colors.LightCoral);
                        Setter setter1 = new Setter(Control.BorderBrushProperty, scb4);
                        Setter setter2 = new Setter(Control.BorderThicknessProperty, new Thickness(3));
                        tri1.Setters.Add(setter1);
                        tri1.Setters.Add(setter2);
                        DataTrigger tri2 = new DataTrigger();
                        tri2.Binding = b2;
                        tri2.Value = false;
                        SolidColorBrush scl1 = new SolidColorBrush(Colors.Gray);
                        Setter setter3 = new Setter(Control.BorderBrushProperty, scl1);
                        Setter setter4 = new Setter(Control.BorderThicknessProperty, new Thickness(1));
                        tri2.Setters.Add(setter3);
                        tri2.Setters.Add(setter4);

                        Style buttonStyle2 = new Style(typeof(Button));
                        buttonStyle2.Triggers.Add(tri1);
                        buttonStyle2.Triggers.Add(tri2);

                        free_btn.Style = buttonStyle2;
                        free_btn.Name = "btnFree" + pnl_to.ToString();


                        free_btn.Width = 72;
                        free_btn.Tag = 2;
                        free_btn.Margin = _margin_andor;
                        free_btn.Background = btn_generally_back_colors;
                        free_btn.Foreground = btn_generally_fore_colors;

                        free_btn.Content = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Name;

                        free_btn.Click += btnFree_ANDOR_Click;
                        pnl_Func_Free_Select_Freepnl.Children.Add(free_btn);

                        pnl_to++;
                        break;
                    case 3:
                        // A line break still gets a Free_btn from its stored kind and number so
                        // its error border works, and it shows the stored Name.
                        Free_btn free_data3 = new Free_btn(Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag_kind, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag_Num), Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Err);

                        free_btn.DataContext = free_data3;
                        Binding b3 = new Binding();
                        b3.Path = new PropertyPath("Err.Err_Message_Ene");
                        DataTrigger trig1 = new DataTrigger();
                        trig1.Binding = b3;
                        trig1.Value = true;
                        SolidColorBrush scb5 = new SolidColorBrush(Colors.LightCoral);
                        Setter sete1 = new Setter(Control.BorderBrushProperty, scb5);
                        Setter sete2 = new Setter(Control.BorderThicknessProperty, new Thickness(3));
                        trig1.Setters.Add(sete1);
                        trig1.Setters.Add(sete2);
                        DataTrigger trig2 = new DataTrigger();
                        trig2.Binding = b3;
                        trig2.Value = false;
                        SolidColorBrush scl2 = new SolidColorBrush(Colors.Gray);
                        Setter seteee1 = new Setter(Control.BorderBrushProperty, scl2);
                        Setter seteee2 = new Setter(Control.BorderThicknessProperty, new Thickness(1));
                        trig2.Setters.Add(seteee1);
                        trig2.Setters.Add(seteee2);

                        Style buttonStyle3 = new Style(typeof(Button));
                        buttonStyle3.Triggers.Add(trig1);
                        buttonStyle3.Triggers.Add(trig2);

                        free_btn.Style = buttonStyle3;
                        // Line-break buttons are named btn_kai plus the stored Ex_Tag. Deleting a
                        // break parses this number back to find the model step with the same
                        // Ex_Tag.
                        free_btn.Name = "btn_kai" + Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Ex_Tag.ToString();

                        free_btn.Width = 30;
                        free_btn.Tag = 3;
                        free_btn.Margin = _margin_kai;
                        free_btn.Background = btn_generally_back_colors;
                        free_btn.Foreground = btn_generally_fore_colors;
                        free_btn.Content = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Name;

                        free_btn.Click += Btn_kai_Click;
                        pnl_Func_Free_Select_Freepnl.Children.Add(free_btn);

                        // Counting the break here makes the next step open a new row, and pnl_name
                        // follows the number of breaks.
                        num++;
                        pnl_name++;
                        break;
                    default:

                        // Parenthesis halves keep the stored tag on the button, so both halves of
                        // a pair share it and Btn_KAKKO_Click can highlight them together.
                        Free_btn free_data4 = new Free_btn(Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag_kind, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag_Num), Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Err);

                        free_btn.DataContext = free_data4;
                        Binding b4 = new Binding();
                        b4.Path = new PropertyPath("Err.Err_Message_Ene");
                        DataTrigger trigg1 = new DataTrigger();
                        trigg1.Binding = b4;
                        trigg1.Value = true;
                        SolidColorBrush scb6 = new SolidColorBrush(Colors.LightCoral);
                        Setter setee1 = new Setter(Control.BorderBrushProperty, scb6);
                        Setter setee2 = new Setter(Control.BorderThicknessProperty, new Thickness(3));
                        trigg1.Setters.Add(setee1);
                        trigg1.Setters.Add(setee2);
                        DataTrigger trigg2 = new DataTrigger();
                        trigg2.Binding = b4;
                        trigg2.Value = false;
                        SolidColorBrush scl3 = new SolidColorBrush(Colors.Gray);
                        Setter seteee3 = new Setter(Control.BorderBrushProperty, scl3);
                        Setter seteee4 = new Setter(Control.BorderThicknessProperty, new Thickness(1));
                        trigg2.Setters.Add(seteee3);
                        trigg2.Setters.Add(seteee4);

                        Style buttonStyle4 = new Style(typeof(Button));
                        buttonStyle4.Triggers.Add(trigg1);
                        buttonStyle4.Triggers.Add(trigg2);


                        free_btn.Style = buttonStyle4;
                        free_btn.Tag = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag;

                        free_btn.Width = 20;
                        free_btn.Margin = _margin_kakko;
                        free_btn.Background = btn_generally_back_colors;
                        free_btn.Foreground = btn_generally_fore_colors;

                        if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Name == "(")
                        {
                            free_btn.Content = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Name;
                        }
                        else
                        {
                            free_btn.Content = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Name;
                        }

                        free_btn.Click += Btn_KAKKO_Click;
                        pnl_Func_Free_Select_Freepnl.Children.Add(free_btn);

                        // tag counts parenthesis halves, two per pair, which keeps the tags of new
                        // pairs above the stored ones.
                        tag++;
                        break;
                }

                // Appended for every kind of step, which keeps list index equal to model index.
                btn_Func_Free_Select_Freebtns_lst.Add(free_btn);
            }

            // EneDisa 1 enables editing and shows the palettes, and any other value disables them.
            // Set_Func_free_Rbtn1_Check receives the same state.
            if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
            {
                Common.chenge.Set_Func_free_Rbtn1_Check(true);
                Ene_Checked1();
            }
            else
            {
                Common.chenge.Set_Func_free_Rbtn1_Check(false);
                Ene_Checked2();
            }

            // No step is selected yet, so no palette is shown until a step is clicked.
            pnl_all.Children.RemoveRange(0, pnl_all.Children.Count);

            // Binds the function-level error display err0 to the first error entry of this
            // function's error record.
            err0.DataContext = Common.g_Err_Func.g_Err_Func_Free[Common.g_Func_SelectItem[1] - 1].Err[0];
        }
        #endregion

        #region 処理
        #region Func_free　プログラム設定
        /// <summary>
        /// Handles a click on a parenthesis half. Both halves of its pair are highlighted, and the
        /// Other palette is cut down to Delete alone, so the pair can only be removed.
        /// </summary>
        public void Btn_KAKKO_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
            {
                if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors)
                {
                    btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i], false);
                }
            }

            btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, false);

            Button btn = (Button)sender;
            btn_Func_Free_Select_Freebtn = btn;

            StackPanel pnl = new StackPanel();
            pnl_Func_Free_Select_Freepnl = (StackPanel)btn.Parent;

            for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
            {
                // Tags are compared as strings because KAKKO_Priority_Set stores them on buttons
                // as strings while other code stores integers. This highlights both halves of the
                // pair.
                if (btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString() == btn_Func_Free_Select_Freebtn.Tag.ToString())
                {
                    btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i], true);
                }
            }
            btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, true);

            // Palette rebuild: the RUN and Other lists are emptied, only Delete is offered, and
            // lst_Other is placed in column 0.
            pnl_all.Children.RemoveRange(0, pnl_all.Children.Count);
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Clear();
            MainWindow.m_CommonData.viewItems_free_lst_Other.Clear();
            pnl_all.Children.Add(lst_Other);
            Free_select fs9 = new Free_select() { signalitem = item9 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs9);

            Grid.SetColumn(lst_Other2, 7);
            Grid.SetColumn(lst_Other, (0));
            Grid.SetColumn(lst_RUN, 5);

            // For parenthesis tags of 10 and above no case of SelectBtn_ColorChange matches, so
            // palette selections are left as they were.
            SelectBtn_ColorChange(btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn));

            // The undo state is recorded only when the program passes the main window's
            // Free_Check_Undo and both count limits.
            if (Free_Set_Check_Undo())
            {
                MainWindow.undo_redo_setting();
            }
        }



        /// <summary>
        /// Handles a click on a line-break button. Only that button is highlighted, and as for
        /// parentheses, Delete is the only palette entry.
        /// </summary>
        public void Btn_kai_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
            {
                if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors)
                {
                    btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i], false);
                }
            }

            btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, false);

            Button btn = (Button)sender;
            btn_Func_Free_Select_Freebtn = btn;

            StackPanel pnl = new StackPanel();
            pnl_Func_Free_Select_Freepnl = (StackPanel)btn.Parent;

            btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, true);

            pnl_all.Children.RemoveRange(0, pnl_all.Children.Count);
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Clear();
            MainWindow.m_CommonData.viewItems_free_lst_Other.Clear();
            pnl_all.Children.Add(lst_Other);
            Free_select fs9 = new Free_select() { signalitem = item9 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs9);

            Grid.SetColumn(lst_Other2, 7);
            Grid.SetColumn(lst_Other, (0));
            Grid.SetColumn(lst_RUN, 5);

            SelectBtn_ColorChange(btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn));

            if (Free_Set_Check_Undo())
            {
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// Handles a click on a signal step. A plain click selects it alone and shows the signal
        /// palettes. A Shift-click with an ON/OFF step already selected highlights the range
        /// between the two and offers KAKKO when that range can take a parenthesis pair.
        /// </summary>
        public void btnFree_Sig_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;

            // Keyboard.Modifiers must equal Shift exactly, so Shift combined with Ctrl or Alt
            // takes the plain-click path at the end.
            if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                btn_Func_Free_Select_Freebtn = btn;

                int btn_selected_size = btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn);
                int btn_selected_size_last = -1;
                bool chenge_size = false;

                // The anchor is the first highlighted button in list order, not the last one
                // clicked.
                for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                {
                    if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors && btn_selected_size_last == -1)
                    {
                        btn_selected_size_last = i;
                    }
                }

                // Only an ON/OFF anchor lets the range grow from a signal click. An AND/OR or
                // signal anchor is dropped here, and line-break or parenthesis anchors are dropped
                // by the Tag above 2 test below.
                if (btn_selected_size_last != -1)
                {
                    if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size_last].Tag) == 2 || System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size_last].Tag) == 0)
                    {
                        btn_selected_size_last = -1;
                    }
                }

                // No usable anchor: the click behaves like a plain click and returns.
                if (btn_selected_size_last == -1)
                {
                    for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                    {
                        if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors)
                        {
                            btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i], false);
                        }
                    }

                    btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, false);

                    btn_Func_Free_Select_Freebtn = btn;

                    StackPanel pnl = new StackPanel();
                    pnl_Func_Free_Select_Freepnl = (StackPanel)btn.Parent;

                    btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, true);

                    Sig_Ene_True();
                    SelectBtn_ColorChange(btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn));

                    return;
                }

                // A line-break or parenthesis anchor also falls back to a single selection with
                // the signal palettes.
                if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size_last].Tag) > 2)
                {
                    for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                    {
                        if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors)
                        {
                            btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i], false);
                        }
                    }

                    btn_Func_Free_Select_Freebtn = btn;

                    StackPanel pnl = new StackPanel();
                    pnl_Func_Free_Select_Freepnl = (StackPanel)btn.Parent;

                    btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, true);

                    Sig_Ene_True();
                    SelectBtn_ColorChange(btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn));

                    return;
                }

                // Orders the ends so that btn_selected_size is the lower index. chenge_size
                // records the swap, because then the already highlighted anchor is the low end and
                // the highlight loop must shift by one to cover the clicked end instead.
                if (btn_selected_size >= btn_selected_size_last)
                {
                    chenge_size = true;
                    int oldStart = btn_selected_size;
                    btn_selected_size = btn_selected_size_last;
                    btn_selected_size_last = oldStart;
                }

                // lst_tag is rebuilt on every Shift range check and keeps the tags of parentheses
                // that the range cuts, for the KAKKO insert.
                lst_tag.Clear();

                List<int> lst_tag_IN = new List<int>();
                List<int> lst_tag_IN_make = new List<int>();
                List<int> lst_tag_IN_out = new List<int>();
                List<int> lst_tag_IN_out2 = new List<int>();
                List<int> lst_tag_IN_out3 = new List<int>();
                List<int> lst_tag_IN_out4 = new List<int>();

                // Collects parenthesis tags inside [start, end), end excluded, in list order with
                // duplicates kept.
                for (int i = btn_selected_size; i < btn_selected_size_last; i++)
                {
                    if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) > 3)
                    {
                        lst_tag_IN.Add(System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag));
                    }
                }

                int lst_tag_IN_Count = lst_tag_IN.Count;
                bool lst_tag_IN_out_Check = false;

                for (int i = 0; i < lst_tag_IN_Count; i++)
                {
                    lst_tag_IN_make.Add(lst_tag_IN[i]);
                }

                // Sorts each tag. Its first occurrence is removed from lst_tag_IN; if another copy
                // remains, both halves are inside and the tag goes to lst_tag_IN_out, whose test
                // then skips the second copy. If none remains, only one half is inside and it goes
                // to lst_tag_IN_out2 and lst_tag. Example: inside tags 10, 11, 11 give
                // lst_tag_IN_out {11} and lst_tag_IN_out2 {10}.
                for (int i = 0; i < lst_tag_IN_Count; i++)
                {
                    lst_tag_IN.Remove(lst_tag_IN_make[i]);

                    for (int i2 = 0; i2 < lst_tag_IN_out.Count; i2++)
                    {
                        if (lst_tag_IN_out[i2] == lst_tag_IN_make[i])
                        {
                            lst_tag_IN_out_Check = true;
                            break;
                        }
                    }

                    if (lst_tag_IN_out_Check)
                    {
                        lst_tag_IN_out_Check = false;
                    }
                    else if (lst_tag_IN.Contains(lst_tag_IN_make[i]))
                    {
                        lst_tag_IN_out.Add(lst_tag_IN_make[i]);
                    }
                    else
                    {
                        lst_tag_IN_out2.Add(lst_tag_IN_make[i]);
                        lst_tag.Add(lst_tag_IN_make[i]);
                    }
                }

                int d = 1;
                bool partnerFound = false;

                // For each half-inside tag, looks right of the range through the run of
                // parenthesis buttons that directly follows it. A match goes to lst_tag_IN_out3
                // and a miss to lst_tag_IN_out4. The scan stops at the first non-parenthesis
                // button or at the end of the list.
                for (int i = 0; i < lst_tag_IN_out2.Count; i++)
                {
                    partnerFound = false;
                    d = 1;
                    if (!(btn_selected_size_last + d < btn_Func_Free_Select_Freebtns_lst.Count))
                    {
                        break;
                    }

                    while (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size_last + d].Tag.ToString()) > 3)
                    {
                        if (lst_tag_IN_out2[i] == (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size_last + d].Tag)))
                        {
                            partnerFound = true;
                            lst_tag_IN_out3.Add(lst_tag_IN_out2[i]);
                            break;
                        }

                        d++;

                        if (!(btn_selected_size_last + d < btn_Func_Free_Select_Freebtns_lst.Count))
                        {
                            break;
                        }
                    }

                    if (!partnerFound)
                    {
                        lst_tag_IN_out4.Add(lst_tag_IN_out2[i]);
                    }
                }

                // Then looks left of the range through the run of parenthesis buttons just before
                // it, for tags not found on the right. A match takes the tag back out of
                // lst_tag_IN_out4.
                d = 1;

                for (int i = 0; i < lst_tag_IN_out2.Count; i++)
                {
                    partnerFound = false;
                    if (!(btn_selected_size - d >= 0))
                    {
                        break;
                    }

                    if (lst_tag_IN_out3.Contains(lst_tag_IN_out2[i]))
                    {
                        continue;
                    }

                    while (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size - d].Tag.ToString()) > 3)
                    {
                        if (lst_tag_IN_out2[i] == (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size - d].Tag)))
                        {
                            partnerFound = true;
                            lst_tag_IN_out4.Remove(lst_tag_IN_out2[i]);
                            break;
                        }

                        d++;

                        if (!(btn_selected_size - d >= 0))
                        {
                            break;
                        }
                    }

                    if (!partnerFound)
                    {
                        lst_tag_IN_out4.Add(lst_tag_IN_out2[i]);
                    }
                }

                // A tag left in lst_tag_IN_out4 has its partner beyond the neighbouring
                // parentheses, so a new pair would cross an existing one. The message is shown,
                // and KAKKO is not offered.
                if (lst_tag_IN_out4.Count > 0)
                {
                    Common.main.MessageBox_Ex_Window((int)MessageBoxEX.OKCancel_Type.OK, (int)MessageBoxEX.Err_Type.none, FindResource("カッコ()を跨ぐカッコ()は付けられません").ToString());
                    Shift_Ene_True(false);
                    return;
                }


                // Highlights the rest of the range, since the anchor end is already highlighted.
                for (int i = btn_selected_size; i < btn_selected_size_last; i++)
                {

                    if (chenge_size)
                    {
                        btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i + 1], true);
                    }
                    else
                    {
                        btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i], true);
                    }
                }

                // Counts highlighted buttons. With the contiguous range just painted, start +
                // selected - 1 is its last index.
                int selected = 0;

                for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                {
                    if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors)
                    {
                        selected++;
                    }
                }

                // KAKKO is offered only when the range ends on an ON/OFF step and spans more than
                // two buttons. Example: with an ON/OFF anchor at 7, a Shift-click on the signal at
                // 3 highlights 3 to 7, selected is 5, and index 7 is ON/OFF, so the pair can be
                // added. Shift-clicking a signal at 9 instead ends the range on a signal, and
                // nothing is offered.
                if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[(btn_selected_size) + selected - 1].Tag) != 1)
                {
                    Shift_Ene_True(false);
                    return;
                }
                else
                {
                    if (selected > 2)
                    {
                        Shift_Ene_True(true);
                        return;
                    }
                    else
                    {
                        Shift_Ene_True(false);
                        return;
                    }
                }
            }

            // Plain click: clears highlights, selects this signal alone and shows the signal
            // palettes.
            for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
            {
                if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors)
                {
                    btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i], false);
                }
            }

            btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, false);

            btn_Func_Free_Select_Freebtn = btn;

            StackPanel pnll = new StackPanel();
            pnl_Func_Free_Select_Freepnl = (StackPanel)btn.Parent;

            btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, true);

            Sig_Ene_True();
            SelectBtn_ColorChange(btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn));
        }

        /// <summary>
        /// Handles a click on an ON/OFF step, mirroring btnFree_Sig_Click. A Shift-click with a
        /// signal anchor highlights the range between them and offers KAKKO when the range starts
        /// on a signal and spans more than two buttons.
        /// </summary>
        public void btnFree_ONOFF_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            StackPanel pnl = new StackPanel();
            pnl_Func_Free_Select_Freepnl = (StackPanel)btn.Parent;

            if (Keyboard.Modifiers == ModifierKeys.Shift)
            {
                btn_Func_Free_Select_Freebtn = btn;

                int btn_selected_size = btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn);
                int btn_selected_size_last = -1;
                bool chenge_size = false;

                for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                {
                    if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors && btn_selected_size_last == -1)
                    {
                        btn_selected_size_last = i;
                    }
                }

                if (btn_selected_size_last != -1)
                {
                    // Here only a signal anchor survives. AND/OR and ON/OFF anchors fall back to a
                    // single selection, as do line-break and parenthesis anchors below.
                    if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size_last].Tag) == 2 || System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size_last].Tag) == 1)
                    {
                        btn_selected_size_last = -1;
                    }
                }

                if (btn_selected_size_last == -1)
                {
                    for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                    {
                        if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors)
                        {
                            btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i], false);
                        }
                    }

                    btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, false);

                    btn_Func_Free_Select_Freebtn = btn;
                    pnl_Func_Free_Select_Freepnl = (StackPanel)btn.Parent;

                    btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, true);

                    Sig_Ene_True();
                    SelectBtn_ColorChange(btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn));
                    return;
                }

                // Single selection with the ON/OFF palettes when the anchor is a line break or a
                // parenthesis.
                if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size_last].Tag) > 2)
                {
                    for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                    {
                        if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors)
                        {
                            btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i], false);
                        }
                    }

                    btn_Func_Free_Select_Freebtn = btn;

                    btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, true);

                    ONOFF_Ene_True();
                    SelectBtn_ColorChange(btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn));
                    return;
                }

                // Same ordering of the range ends as in btnFree_Sig_Click, with chenge_size
                // marking the swap.
                if (btn_selected_size >= btn_selected_size_last)
                {
                    chenge_size = true;
                    int oldStart = btn_selected_size;
                    btn_selected_size = btn_selected_size_last;
                    btn_selected_size_last = oldStart;
                }

                lst_tag.Clear();

                List<int> lst_tag_IN = new List<int>();
                List<int> lst_tag_IN_make = new List<int>();
                List<int> lst_tag_IN_out = new List<int>();
                List<int> lst_tag_IN_out2 = new List<int>();
                List<int> lst_tag_IN_out3 = new List<int>();
                List<int> lst_tag_IN_out4 = new List<int>();

                // The parenthesis-crossing check from here down to the message matches the one in
                // btnFree_Sig_Click and also refills lst_tag.
                for (int i = btn_selected_size; i < btn_selected_size_last; i++)
                {
                    if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) > 3)
                    {
                        lst_tag_IN.Add(System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag));
                    }
                }

                int lst_tag_IN_Count = lst_tag_IN.Count;
                bool lst_tag_IN_out_Check = false;

                for (int i = 0; i < lst_tag_IN_Count; i++)
                {
                    lst_tag_IN_make.Add(lst_tag_IN[i]);
                }

                for (int i = 0; i < lst_tag_IN_Count; i++)
                {
                    lst_tag_IN.Remove(lst_tag_IN_make[i]);

                    for (int i2 = 0; i2 < lst_tag_IN_out.Count; i2++)
                    {
                        if (lst_tag_IN_out[i2] == lst_tag_IN_make[i])
                        {
                            lst_tag_IN_out_Check = true;
                            break;
                        }
                    }

                    if (lst_tag_IN_out_Check)
                    {
                        lst_tag_IN_out_Check = false;
                    }
                    else if (lst_tag_IN.Contains(lst_tag_IN_make[i]))
                    {
                        lst_tag_IN_out.Add(lst_tag_IN_make[i]);
                    }
                    else
                    {
                        lst_tag_IN_out2.Add(lst_tag_IN_make[i]);
                        lst_tag.Add(lst_tag_IN_make[i]);
                    }
                }

                int d = 1;
                bool partnerFound = false;

                for (int i = 0; i < lst_tag_IN_out2.Count; i++)
                {
                    partnerFound = false;
                    d = 1;
                    if (!(btn_selected_size_last + d < btn_Func_Free_Select_Freebtns_lst.Count))
                    {
                        break;
                    }

                    while (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size_last + d].Tag.ToString()) > 3)
                    {
                        if (lst_tag_IN_out2[i] == (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size_last + d].Tag)))
                        {
                            partnerFound = true;
                            lst_tag_IN_out3.Add(lst_tag_IN_out2[i]);
                            break;
                        }

                        d++;

                        if (!(btn_selected_size_last + d < btn_Func_Free_Select_Freebtns_lst.Count))
                        {
                            break;
                        }
                    }

                    if (!partnerFound)
                    {
                        lst_tag_IN_out4.Add(lst_tag_IN_out2[i]);
                    }
                }

                d = 1;

                for (int i = 0; i < lst_tag_IN_out2.Count; i++)
                {
                    partnerFound = false;
                    if (!(btn_selected_size - d >= 0))
                    {
                        break;
                    }

                    if (lst_tag_IN_out3.Contains(lst_tag_IN_out2[i]))
                    {
                        continue;
                    }

                    while (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size - d].Tag.ToString()) > 3)
                    {
                        if (lst_tag_IN_out2[i] == (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[btn_selected_size - d].Tag)))
                        {
                            partnerFound = true;
                            lst_tag_IN_out4.Remove(lst_tag_IN_out2[i]);
                            break;
                        }

                        d++;

                        if (!(btn_selected_size - d >= 0))
                        {
                            break;
                        }
                    }

                    if (!partnerFound)
                    {
                        lst_tag_IN_out4.Add(lst_tag_IN_out2[i]);
                    }
                }

                if (lst_tag_IN_out4.Count > 0)
                {
                    Common.main.MessageBox_Ex_Window((int)MessageBoxEX.OKCancel_Type.OK, (int)MessageBoxEX.Err_Type.none, FindResource("カッコ()を跨ぐカッコ()は付けられません").ToString());
                    Shift_Ene_True(false);
                    return;
                }


                for (int i = btn_selected_size; i < btn_selected_size_last; i++)
                {
                    if (chenge_size)
                    {
                        btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i + 1], true);
                    }
                    else
                    {
                        btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i], true);
                    }
                }

                int selected = 0;

                for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                {
                    if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors)
                    {
                        // The first highlighted button must be a signal, so a range always runs
                        // from a signal to an ON/OFF step. Example: a signal anchor at 3 and a
                        // Shift-click at 7 highlight 3 to 7, selected reaches 5, and KAKKO is
                        // offered.
                        if (selected == 0 && System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) != 0)
                        {
                            Shift_Ene_True(false);
                            return;
                        }
                        else
                        {
                            selected++;
                        }
                    }
                }

                if (selected > 2)
                {
                    Shift_Ene_True(true);
                    return;
                }
                else
                {
                    Shift_Ene_True(false);
                    return;
                }
            }

            // Plain click: clears highlights, selects the step and shows ON and OFF.
            for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
            {
                if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors)
                {
                    btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i], false);
                }
            }

            btn_Func_Free_Select_Freebtn = btn;

            ONOFF_Ene_True();
            SelectBtn_ColorChange(btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn));

            btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, true);
        }

        /// <summary>
        /// Handles a click on an AND/OR step. There is no range selection: the step is selected
        /// alone and the palette offers AND and OR.
        /// </summary>
        public void btnFree_ANDOR_Click(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
            {
                if (btn_Func_Free_Select_Freebtns_lst[i].Background == btn_select_back_colors)
                {
                    btn_Colors_Chenge(btn_Func_Free_Select_Freebtns_lst[i], false);
                }
            }

            Button btn = (Button)sender;

            StackPanel pnl = new StackPanel();
            pnl_Func_Free_Select_Freepnl = (StackPanel)btn.Parent;

            btn_Func_Free_Select_Freebtn = btn;

            ANDOR_Ene_True();
            SelectBtn_ColorChange(btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn));

            btn_Colors_Chenge(btn_Func_Free_Select_Freebtn, true);
        }

        /// <summary>
        /// Shows the palettes for a selected signal: IN, OUT, FLG, Ether, TP, the RUN list and
        /// Other with Insert and Delete, plus Indention when the step is not first in its row.
        /// Insert and Delete are dropped when no signal follows the selected one.
        /// </summary>
        private void Sig_Ene_True()
        {
            bool check = true;
            int btn_num = btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn);

            // check stays true only if no later button is a signal. Tag may be an int or a string,
            // so it goes through ToString before conversion.
            for (int i = btn_num + 1; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
            {
                if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) == 0)
                {
                    check = false;
                }
            }

            pnl_all.Children.RemoveRange(0, pnl_all.Children.Count);
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Clear();
            MainWindow.m_CommonData.viewItems_free_lst_Other.Clear();
            MainWindow.m_CommonData.viewItems_free_lst_Other2.Clear();


            // The RUN list is rebuilt with RUN, INIT and the blank, the order whose 1-based
            // positions SelectBtn_ColorChange turns back into selections.
            Free_select fs1 = new Free_select() { signalitem = item1 };
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Add(fs1);
            Free_select fs2 = new Free_select() { signalitem = item2 };
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Add(fs2);
            Free_select fs3 = new Free_select() { signalitem = item3 };
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Add(fs3);
            Free_select fs8 = new Free_select() { signalitem = item8 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs8);
            Free_select fs9 = new Free_select() { signalitem = item9 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs9);

            pnl_all.Children.Add(lst_IN);
            pnl_all.Children.Add(lst_OUT);
            pnl_all.Children.Add(lst_FLG);
            pnl_all.Children.Add(lst_Ether);
            pnl_all.Children.Add(lst_TP);
            pnl_all.Children.Add(lst_RUN);
            pnl_all.Children.Add(lst_Other);

            // The signal layout puts lst_RUN in column 5 and lst_Other in column 6; the ON/OFF and
            // AND/OR palettes move them to 1 and 0.
            Grid.SetColumn(lst_Other2, 7);
            Grid.SetColumn(lst_Other, 6);
            Grid.SetColumn(lst_RUN, 5);

            for (int i = btn_num + 1; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
            {
                if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) == 0)
                {
                    check = false;
                }
            }

            // fs8 and fs9 are the Insert and Delete entries added above.
            if (check)
            {
                MainWindow.m_CommonData.viewItems_free_lst_Other.Remove(fs8);
                MainWindow.m_CommonData.viewItems_free_lst_Other.Remove(fs9);
            }

            MainWindow.m_CommonData.view_free_lst_Other.Source = MainWindow.m_CommonData.viewItems_free_lst_Other;
            lst_Other.DataContext = MainWindow.m_CommonData.view_free_lst_Other.Source;

            // Indention is offered only when the selected signal is not the first child of its
            // row.
            if (pnl_Func_Free_Select_Freepnl.Children.IndexOf(btn_Func_Free_Select_Freebtn) != 0)
            {
                Free_select fs11 = new Free_select() { signalitem = item11 };
                MainWindow.m_CommonData.viewItems_free_lst_Other2.Add(fs11);

                MainWindow.m_CommonData.view_free_lst_Other2.Source = MainWindow.m_CommonData.viewItems_free_lst_Other2;
                lst_Other2.DataContext = MainWindow.m_CommonData.view_free_lst_Other2.Source;
                pnl_all.Children.Add(lst_Other2);

                List<int> lst_tag_Other2 = new List<int>();
                // The Indention entry stays visible but disabled once the program holds 32 line
                // breaks, the limit Indention_Count applies in mode 0.
                if (!(Indention_Count(out lst_tag_Other2, Common.g_Func_SelectItem[1] - 1, 0)))
                {
                    lst_Other2.IsEnabled = false;
                    return;
                }

                lst_Other2.IsEnabled = true;
            }
        }
        /// <summary>
        /// Palettes for an ON/OFF step. The RUN list holds only the blank, at index 0, and Other
        /// holds ON at 0 and OFF at 1, the positions SelectBtn_ColorChange picks from the stored
        /// ONOFF value.
        /// </summary>
        private void ONOFF_Ene_True()
        {
            pnl_all.Children.RemoveRange(0, pnl_all.Children.Count);
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Clear();
            MainWindow.m_CommonData.viewItems_free_lst_Other.Clear();

            Free_select fs3 = new Free_select() { signalitem = item3 };
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Add(fs3);

            pnl_all.Children.Add(lst_RUN);
            pnl_all.Children.Add(lst_Other);
            Free_select fs4 = new Free_select() { signalitem = item4};
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs4);
            Free_select fs5 = new Free_select() { signalitem = item5 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs5);

            MainWindow.m_CommonData.view_free_lst_Other.Source = MainWindow.m_CommonData.viewItems_free_lst_Other;
            lst_Other.DataContext = MainWindow.m_CommonData.view_free_lst_Other.Source;
            Grid.SetColumn(lst_Other2, 7);
            Grid.SetColumn(lst_Other, (0));
            // lst_Other takes column 0 and lst_RUN column 1; the signal palette moves them back to
            // 6 and 5.
            Grid.SetColumn(lst_RUN, 1);
        }

        /// <summary>
        /// Same layout as ONOFF_Ene_True, with AND and OR in the Other list.
        /// </summary>
        private void ANDOR_Ene_True()
        {
            pnl_all.Children.RemoveRange(0, pnl_all.Children.Count);
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Clear();
            MainWindow.m_CommonData.viewItems_free_lst_Other.Clear();

            Free_select fs3 = new Free_select() { signalitem = item3 };
            MainWindow.m_CommonData.viewItems_free_lst_RUN.Add(fs3);

            pnl_all.Children.Add(lst_RUN);
            pnl_all.Children.Add(lst_Other);
            Free_select fs6 = new Free_select() { signalitem = item6 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs6);
            Free_select fs7 = new Free_select() { signalitem = item7 };
            MainWindow.m_CommonData.viewItems_free_lst_Other.Add(fs7);

            MainWindow.m_CommonData.view_free_lst_Other.Source = MainWindow.m_CommonData.viewItems_free_lst_Other;
            lst_Other.DataContext = MainWindow.m_CommonData.view_free_lst_Other.Source;
            Grid.SetColumn(lst_Other2, 7);
            Grid.SetColumn(lst_Other, (0));
            Grid.SetColumn(lst_RUN, 1);
        }

        /// <summary>
        /// Hides every palette after a structural edit, leaving the list contents as they are.
        /// </summary>
        private void ALLSelectbtn_Ene_false()
        {
            pnl_all.Children.RemoveRange(0, pnl_all.Children.Count);
        }

        /// <summary>
        /// Palette after a Shift range check. Everything is cleared, and when selects is true,
        /// Other2 returns with KAKKO alone, moved to column 0.
        /// </summary>
        private void Shift_Ene_True(bool selects)
        {
            pnl_all.Children.RemoveRange(0, pnl_all.Children.Count);
            MainWindow.m_CommonData.viewItems_free_lst_Other2.Clear();

            Grid.SetColumn(lst_Other2, (0));
            Grid.SetColumn(lst_Other, 6);
            Grid.SetColumn(lst_RUN, 5);

            if (selects)
            {
                Free_select fs10 = new Free_select() { signalitem = item10 };
                MainWindow.m_CommonData.viewItems_free_lst_Other2.Add(fs10);

                MainWindow.m_CommonData.view_free_lst_Other2.Source = MainWindow.m_CommonData.viewItems_free_lst_Other2;
                lst_Other2.DataContext = MainWindow.m_CommonData.view_free_lst_Other2.Source;
                pnl_all.Children.Add(lst_Other2);

                List<int> lst_tag_Other2 = new List<int>();
                // KAKKO stays disabled once there are 60 parenthesis halves, that is 30 pairs;
                // Free_Set_Check flags only counts above 60.
                if (!(KAKKO_Count(out lst_tag_Other2, Common.g_Func_SelectItem[1] - 1, 0)))
                {
                    lst_Other2.IsEnabled = false;
                    return;
                }

                lst_Other2.IsEnabled = true;
            }
        }

        /// <summary>
        /// Mirrors the stored choice of step num_btn into the palette selections and clears the
        /// other lists. num is the 1-based Tag_Num made 0-based, so a stored Tag_Num of 3 selects
        /// row 2.
        /// </summary>
        private void SelectBtn_ColorChange(int num_btn)
        {
            int num = (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[num_btn].Tag_Num - 1);

            switch (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[num_btn].Tag)
            {
                case 0:
                    // Signal steps: Tag_kind picks the list. 0, 11 and 12 use the RUN list, and 1
                    // to 5 use IN, OUT, FLG, Ether and TP. Other kinds clear every list.
                    switch (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[num_btn].Tag_kind)
                    {
                        case 0:
                            lst_IN.SelectedIndex = -1;
                            lst_OUT.SelectedIndex = -1;
                            lst_FLG.SelectedIndex = -1;
                            lst_Ether.SelectedIndex = -1;
                            lst_TP.SelectedIndex = -1;
                            lst_RUN.SelectedIndex = num;
                            lst_Other.SelectedIndex = -1;
                            lst_Other2.SelectedIndex = -1;
                            break;
                        case 1:
                            lst_IN.SelectedIndex = num;
                            lst_OUT.SelectedIndex = -1;
                            lst_FLG.SelectedIndex = -1;
                            lst_Ether.SelectedIndex = -1;
                            lst_TP.SelectedIndex = -1;
                            lst_RUN.SelectedIndex = -1;
                            lst_Other.SelectedIndex = -1;
                            lst_Other2.SelectedIndex = -1;
                            break;
                        case 2:
                            lst_IN.SelectedIndex = -1;
                            lst_OUT.SelectedIndex = num;
                            lst_FLG.SelectedIndex = -1;
                            lst_Ether.SelectedIndex = -1;
                            lst_TP.SelectedIndex = -1;
                            lst_RUN.SelectedIndex = -1;
                            lst_Other.SelectedIndex = -1;
                            lst_Other2.SelectedIndex = -1;
                            break;
                        case 3:
                            lst_IN.SelectedIndex = -1;
                            lst_OUT.SelectedIndex = -1;
                            lst_FLG.SelectedIndex = num;
                            lst_Ether.SelectedIndex = -1;
                            lst_TP.SelectedIndex = -1;
                            lst_RUN.SelectedIndex = -1;
                            lst_Other.SelectedIndex = -1;
                            lst_Other2.SelectedIndex = -1;
                            break;
                        case 4:
                            lst_IN.SelectedIndex = -1;
                            lst_OUT.SelectedIndex = -1;
                            lst_FLG.SelectedIndex = -1;
                            lst_Ether.SelectedIndex = num;
                            lst_TP.SelectedIndex = -1;
                            lst_RUN.SelectedIndex = -1;
                            lst_Other.SelectedIndex = -1;
                            lst_Other2.SelectedIndex = -1;
                            break;
                        case 5:
                            lst_IN.SelectedIndex = -1;
                            lst_OUT.SelectedIndex = -1;
                            lst_FLG.SelectedIndex = -1;
                            lst_Ether.SelectedIndex = -1;
                            lst_TP.SelectedIndex = num;
                            lst_RUN.SelectedIndex = -1;
                            lst_Other.SelectedIndex = -1;
                            lst_Other2.SelectedIndex = -1;
                            break;
                        // RUN and INIT choices select their row in the RUN list, where RUN is
                        // stored as Tag_Num 1 and INIT as 2.
                        case 11:
                            lst_IN.SelectedIndex = -1;
                            lst_OUT.SelectedIndex = -1;
                            lst_FLG.SelectedIndex = -1;
                            lst_Ether.SelectedIndex = -1;
                            lst_TP.SelectedIndex = -1;
                            lst_RUN.SelectedIndex = num;
                            lst_Other.SelectedIndex = -1;
                            lst_Other2.SelectedIndex = -1;
                            break;
                        case 12:
                            lst_IN.SelectedIndex = -1;
                            lst_OUT.SelectedIndex = -1;
                            lst_FLG.SelectedIndex = -1;
                            lst_Ether.SelectedIndex = -1;
                            lst_TP.SelectedIndex = -1;
                            lst_RUN.SelectedIndex = num;
                            lst_Other.SelectedIndex = -1;
                            lst_Other2.SelectedIndex = -1;
                            break;
                        default:
                            lst_IN.SelectedIndex = -1;
                            lst_OUT.SelectedIndex = -1;
                            lst_FLG.SelectedIndex = -1;
                            lst_Ether.SelectedIndex = -1;
                            lst_TP.SelectedIndex = -1;
                            lst_RUN.SelectedIndex = -1;
                            lst_Other.SelectedIndex = -1;
                            lst_Other2.SelectedIndex = -1;
                            break;
                    }
                    break;
                case 1:
                    // ON/OFF steps: ONOFF 1 selects row 0 (ON), and anything else selects row 1
                    // (OFF). A Tag_kind of 0 marks the step as still blank, and the RUN list is
                    // used instead of Other.
                    if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[num_btn].ONOFF == 1)
                    {
                        num = 0;
                    }
                    else
                    {
                        num = 1;
                    }

                    if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[num_btn].Tag_kind == 0)
                    {
                        lst_IN.SelectedIndex = -1;
                        lst_OUT.SelectedIndex = -1;
                        lst_FLG.SelectedIndex = -1;
                        lst_Ether.SelectedIndex = -1;
                        lst_TP.SelectedIndex = -1;
                        lst_RUN.SelectedIndex = num;
                        lst_Other.SelectedIndex = -1;
                        lst_Other2.SelectedIndex = -1;
                    }
                    else
                    {
                        lst_IN.SelectedIndex = -1;
                        lst_OUT.SelectedIndex = -1;
                        lst_FLG.SelectedIndex = -1;
                        lst_Ether.SelectedIndex = -1;
                        lst_TP.SelectedIndex = -1;
                        lst_RUN.SelectedIndex = -1;
                        lst_Other.SelectedIndex = num;
                        lst_Other2.SelectedIndex = -1;
                    }
                    break;
                // AND/OR steps follow the same rule with the ANDOR value.
                case 2:
                    if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[num_btn].ANDOR == 1)
                    {
                        num = 0;
                    }
                    else
                    {
                        num = 1;
                    }

                    if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[num_btn].Tag_kind == 0)
                    {
                        lst_IN.SelectedIndex = -1;
                        lst_OUT.SelectedIndex = -1;
                        lst_FLG.SelectedIndex = -1;
                        lst_Ether.SelectedIndex = -1;
                        lst_TP.SelectedIndex = -1;
                        lst_RUN.SelectedIndex = num;
                        lst_Other.SelectedIndex = -1;
                        lst_Other2.SelectedIndex = -1;
                    }
                    else
                    {
                        lst_IN.SelectedIndex = -1;
                        lst_OUT.SelectedIndex = -1;
                        lst_FLG.SelectedIndex = -1;
                        lst_Ether.SelectedIndex = -1;
                        lst_TP.SelectedIndex = -1;
                        lst_RUN.SelectedIndex = -1;
                        lst_Other.SelectedIndex = num;
                        lst_Other2.SelectedIndex = -1;
                    }
                    break;
                // Line breaks and Tag 4 clear every list; parenthesis tags of 10 and above match
                // no case.
                case 3:
                    lst_IN.SelectedIndex = -1;
                    lst_OUT.SelectedIndex = -1;
                    lst_FLG.SelectedIndex = -1;
                    lst_Ether.SelectedIndex = -1;
                    lst_TP.SelectedIndex = -1;
                    lst_RUN.SelectedIndex = -1;
                    lst_Other.SelectedIndex = -1;
                    lst_Other2.SelectedIndex = -1;
                    break;
                case 4:
                    lst_IN.SelectedIndex = -1;
                    lst_OUT.SelectedIndex = -1;
                    lst_FLG.SelectedIndex = -1;
                    lst_Ether.SelectedIndex = -1;
                    lst_TP.SelectedIndex = -1;
                    lst_RUN.SelectedIndex = -1;
                    lst_Other.SelectedIndex = -1;
                    lst_Other2.SelectedIndex = -1;
                    break;
            }
        }
        #endregion

        #region チェックボックス操作
        /// <summary>
        /// Turns editing of this function on or off from the check box and records an undo step
        /// each time, without the count checks the other handlers run first.
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            if (((CheckBox)sender).IsChecked == true)
            {
                CheckBox_Checked();
            }
            else
            {
                CheckBox_Unchecked();
            }
          

            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Enables editing, then calls mainFunc.Tree_Ene, so mainFunc has to be assigned.
        /// </summary>
        private void CheckBox_Checked()
        {
            Ene_Checked1();

          
            mainFunc.Tree_Ene();
        }

        private void CheckBox_Unchecked()
        {
            Ene_Checked2();
           
          
            mainFunc.Tree_EneNot();
        }

        /// <summary>
        /// Stores EneDisa 1 on the selected function, enables and shows the editing panels and
        /// turns the group box on through Common.chenge.
        /// </summary>
        public void Ene_Checked1()
        {
            Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].EneDisa = 1;
            this.bdr_select.IsEnabled = true;
            this.pnl_all.IsEnabled = true;
            this.grid_sp.IsEnabled = true;
            this.pnl_all.Visibility = Visibility.Visible;

            for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
            {
                if (btn_Func_Free_Select_Freebtns_lst[i].Background == Common.Func_4472C4)
                {
                    btn_Func_Free_Select_Freebtns_lst[i].Foreground = Common.Func_FFFFFF;
                }

                btn_Func_Free_Select_Freebtns_lst[i].Foreground = Common.Func_404040;
            }

            Common.chenge.Set_grpbox_Ene(true);
        }

        /// <summary>
        /// Stores EneDisa 0, disables and hides the editing panels, greys every step's text with
        /// Common.Func_A6A6A6 and turns the group box off.
        /// </summary>
        public void Ene_Checked2()
        {
            Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].EneDisa = 0;
            this.bdr_select.IsEnabled = false;
            this.pnl_all.IsEnabled = false;
            this.grid_sp.IsEnabled = false;
            this.pnl_all.Visibility = Visibility.Hidden;

             for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
             {
                btn_Func_Free_Select_Freebtns_lst[i].Foreground = Common.Func_A6A6A6;
            }

            Common.chenge.Set_grpbox_Ene(false);
        }
        #endregion

        #region ボタンの色変更
        /// <summary>
        /// Paints a button selected or unselected. Selection tests elsewhere compare Background
        /// with btn_select_back_colors by reference, and that holds only for buttons painted here.
        /// </summary>
        public void btn_Colors_Chenge(Button btn, bool select)
        {
            if (select)
            {
                btn.Background = btn_select_back_colors;
                btn.Foreground = btn_select_fore_colors;
            }
            else
            {
                btn.Background = btn_generally_back_colors;
                btn.Foreground = btn_generally_fore_colors;
            }
        }
        #endregion
        #region スクロールバー/スクロールビューア
        /// <summary>
        /// Hooks visibility tracking onto scroll bars that belong to a ListView's scroll viewer;
        /// other scroll bars are ignored.
        /// </summary>
        private void ScrollBar_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollBar sb = (ScrollBar)sender;
            // ScrollBar.TamlatedParent -> ScrollViewer.TemplatedParent -> ListView だからね
            if (sb.TemplatedParent is ScrollViewer && ((ScrollViewer)sb.TemplatedParent).TemplatedParent is ListView)
            {
                sb.IsVisibleChanged += Sb_IsVisibleChanged;
            }
        }
        /// <summary>
        /// Keeps scroll equal to the scroll bar's current visibility.
        /// </summary>
        private void Sb_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ScrollBar sb = (ScrollBar)sender;
            Grid g = (Grid)sb.Parent;
            scroll = sb.IsVisible;
        }

        private void ScrollViewer_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollViewer sv = (ScrollViewer)sender;
            // ScrollViewer.TamlatedParent -> ListView だからね
            if (sv.TemplatedParent is ListView)
            {
                sv.ScrollChanged += Sv_ScrollChanged;
            }
        }

        private void Sv_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {

        }
        #endregion
        /// <summary>
        /// Applies a palette click to the selected step. The list is found from the item's strName
        /// and the step from btn_Func_Free_Select_Freebtn. The choice is written to both the button
        /// and Common.g_Func_Free[...].Btn[b_num], while structural commands edit rows, the button
        /// list and the model together. Afterwards parentheses are renumbered, buttons rebound and,
        /// unless Delete ran, PerformClick is invoked on the next step.
        /// </summary>
        private void ListViewItem_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ListView lst = new ListView();

            ListViewItem test = (ListViewItem)sender;

            // A container whose item has left its list carries WPF's disconnected-item sentinel,
            // whose text is {DisconnectedItem}; clicks on it are ignored.
            if (test.Content.ToString() == "{DisconnectedItem}")
            {
                return;
            }

            Free_select free_select = (Free_select)test.Content;

            bool othercheck = true;

            // Routing is by substring, and order matters. "INIT" contains "IN", so the RUN test
            // comes first, and any name holding "-" also lands in the RUN list. If no test
            // matches, lst stays the unnamed ListView created above and none of the name checks
            // below apply.
            if (free_select.signalitem.strName.Contains("RUN") || free_select.signalitem.strName.Contains("INIT") || free_select.signalitem.strName.Contains("-"))
            {
                lst = lst_RUN;

            }
            else if (free_select.signalitem.strName.Contains("IN"))
            {
                lst = lst_IN;

            }
            else if (free_select.signalitem.strName.Contains("OUT"))
            {
                lst = lst_OUT;

            }
            else if (free_select.signalitem.strName.Contains("FLG"))
            {
                lst = lst_FLG;

            }
            else if (free_select.signalitem.strName.Contains("Ether"))
            {
                lst = lst_Ether;
            }
            else if (free_select.signalitem.strName.Contains("TP"))
            {
                lst = lst_TP;

            }
            else if (free_select.signalitem.strName.Contains("ON") || free_select.signalitem.strName.Contains("OFF") || free_select.signalitem.strName.Contains("AND") || free_select.signalitem.strName.Contains("OR") || free_select.signalitem.strName.Contains("Insert") || free_select.signalitem.strName.Contains("Delete"))
            {
                lst = lst_Other;

            }
            else if (free_select.signalitem.strName.Contains("Indention") || free_select.signalitem.strName.Contains("KAKKO"))
            {
                lst = lst_Other2;
            }

            // num is the clicked item's position in its list; stored Tag_Num values are num + 1.
            int num = lst.Items.IndexOf(free_select);
            int b_num = btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn);

            // Nothing is changed until a step has been selected, because the initial selection is
            // in no list.
            if (b_num == -1)
            {
                return;
            }

            // Input signal chosen. The button gets a new Free_btn that keeps the step's existing
            // error object, its content is rebound to the item's strMemo_btn, and the model
            // records Tag_kind 1 with the 1-based Tag_Num. The stored Tag is copied back from the
            // button, so the step keeps its kind.
            if (lst.Name.Contains("IN"))
            {
                Free_btn free_btn = new Free_btn(free_select.signalitem, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Err);

                btn_Func_Free_Select_Freebtn.DataContext = free_btn;
                Binding b = new Binding();
                b.Path = new PropertyPath("signalitem.strMemo_btn");
                btn_Func_Free_Select_Freebtn.SetBinding(ContentControl.ContentProperty, b);

                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Name = btn_Func_Free_Select_Freebtn.Content.ToString();
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag = System.Convert.ToInt32(btn_Func_Free_Select_Freebtn.Tag.ToString());
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_kind = 1;
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_Num = num + 1;
                lst_OUT.SelectedIndex = -1;
                lst_FLG.SelectedIndex = -1;
                lst_Ether.SelectedIndex = -1;
                lst_TP.SelectedIndex = -1;
                lst_RUN.SelectedIndex = -1;
                lst_Other.SelectedIndex = -1;
                lst_Other2.SelectedIndex = -1;
            }

            // Output signal chosen: same as the IN branch, with Tag_kind 2.
            if (lst.Name.Contains("OUT"))
            {
                Free_btn free_btn = new Free_btn(free_select.signalitem, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Err);

                btn_Func_Free_Select_Freebtn.DataContext = free_btn;
                Binding b = new Binding();
                b.Path = new PropertyPath("signalitem.strMemo_btn");
                btn_Func_Free_Select_Freebtn.SetBinding(ContentControl.ContentProperty, b);

                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Name = btn_Func_Free_Select_Freebtn.Content.ToString();
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag = System.Convert.ToInt32(btn_Func_Free_Select_Freebtn.Tag.ToString());
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_kind = 2;
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_Num = num + 1;
                lst_IN.SelectedIndex = -1;
                lst_FLG.SelectedIndex = -1;
                lst_Ether.SelectedIndex = -1;
                lst_TP.SelectedIndex = -1;
                lst_RUN.SelectedIndex = -1;
                lst_Other.SelectedIndex = -1;
                lst_Other2.SelectedIndex = -1;
            }

            // FLG signal chosen: same pattern, with Tag_kind 3.
            if (lst.Name.Contains("FLG"))
            {
                Free_btn free_btn = new Free_btn(free_select.signalitem, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Err);

                btn_Func_Free_Select_Freebtn.DataContext = free_btn;
                Binding b = new Binding();
                b.Path = new PropertyPath("signalitem.strMemo_btn");
                btn_Func_Free_Select_Freebtn.SetBinding(ContentControl.ContentProperty, b);

                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Name = btn_Func_Free_Select_Freebtn.Content.ToString();
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag = System.Convert.ToInt32(btn_Func_Free_Select_Freebtn.Tag.ToString());
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_kind = 3;
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_Num = num + 1;
                lst_IN.SelectedIndex = -1;
                lst_OUT.SelectedIndex = -1;
                lst_Ether.SelectedIndex = -1;
                lst_TP.SelectedIndex = -1;
                lst_RUN.SelectedItem = -1;
            }

            // Ether signal chosen: same pattern, with Tag_kind 4.
            if (lst.Name.Contains("Ether"))
            {
                Free_btn free_btn = new Free_btn(free_select.signalitem, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Err);

                btn_Func_Free_Select_Freebtn.DataContext = free_btn;
                Binding b = new Binding();
                b.Path = new PropertyPath("signalitem.strMemo_btn");
                btn_Func_Free_Select_Freebtn.SetBinding(ContentControl.ContentProperty, b);

                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Name = btn_Func_Free_Select_Freebtn.Content.ToString();
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag = System.Convert.ToInt32(btn_Func_Free_Select_Freebtn.Tag.ToString());
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_kind = 4;
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_Num = (num + 1);
                lst_IN.SelectedIndex = -1;
                lst_OUT.SelectedIndex = -1;
                lst_FLG.SelectedIndex = -1;
                lst_TP.SelectedIndex = -1;
                lst_RUN.SelectedIndex = -1;
                lst_Other.SelectedIndex = -1;
                lst_Other2.SelectedIndex = -1;
            }

            // TP signal chosen: same pattern, with Tag_kind 5.
            if (lst.Name.Contains("TP"))
            {
                Free_btn free_btn = new Free_btn(free_select.signalitem, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Err);

                btn_Func_Free_Select_Freebtn.DataContext = free_btn;
                Binding b = new Binding();
                b.Path = new PropertyPath("signalitem.strMemo_btn");
                btn_Func_Free_Select_Freebtn.SetBinding(ContentControl.ContentProperty, b);

                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Name = btn_Func_Free_Select_Freebtn.Content.ToString();
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag = System.Convert.ToInt32(btn_Func_Free_Select_Freebtn.Tag.ToString());
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_kind = 5;
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_Num = num + 1;
                lst_IN.SelectedIndex = -1;
                lst_OUT.SelectedIndex = -1;
                lst_FLG.SelectedIndex = -1;
                lst_Ether.SelectedIndex = -1;
                lst_RUN.SelectedIndex = -1;
                lst_Other.SelectedIndex = -1;
                lst_Other2.SelectedIndex = -1;
            }

            // RUN list choice. The content is set to the item's strName as a plain value,
            // replacing the content binding.
            if (lst.Name.Contains("RUN"))
            {
                btn_Func_Free_Select_Freebtn.Content = MainWindow.m_CommonData.viewItems_free_lst_RUN[num].signalitem.strName;
                Free_btn free_btn = new Free_btn(free_select.signalitem, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Err);

                btn_Func_Free_Select_Freebtn.DataContext = free_btn;
                // RUN and INIT set Tag 0 with Tag_kind 11 or 12.
                if (MainWindow.m_CommonData.viewItems_free_lst_RUN[num].signalitem.strName.Contains("RUN") || MainWindow.m_CommonData.viewItems_free_lst_RUN[num].signalitem.strName.Contains("INIT"))
                {
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Name = btn_Func_Free_Select_Freebtn.Content.ToString();
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag = 0;
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_Num = (num + 1);
                    if (MainWindow.m_CommonData.viewItems_free_lst_RUN[num].signalitem.strName.Contains("RUN"))
                    {
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_kind = 11;
                    }
                    else
                    {
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_kind = 12;
                    }
                }

                // The blank keeps the button's Tag, sets Tag_kind 0 and clears Ex_Tag, ONOFF and
                // ANDOR. In the signal palette the blank is item 2, so Tag_Num becomes 3; in the
                // ON/OFF and AND/OR palettes it is item 0, giving 1.
                if (MainWindow.m_CommonData.viewItems_free_lst_RUN[num].signalitem.strName.Contains("-"))
                {
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Name = btn_Func_Free_Select_Freebtn.Content.ToString();
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag = System.Convert.ToInt32(btn_Func_Free_Select_Freebtn.Tag.ToString());
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_kind = 0;
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_Num = (num + 1);
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Ex_Tag = 0;
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].ONOFF = 0;
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].ANDOR = 0;
                }

                lst_IN.SelectedIndex = -1;
                lst_OUT.SelectedIndex = -1;
                lst_FLG.SelectedIndex = -1;
                lst_Ether.SelectedIndex = -1;
                lst_TP.SelectedIndex = -1;
                lst_Other.SelectedIndex = -1;
                lst_Other2.SelectedIndex = -1;
            }

            // Exact name match, because Contains("Other") would also take lst_Other2.
            if (lst.Name == "lst_Other")
            {
                // ON and OFF: content and stored Name become the strMemo text. ON stores ONOFF 1
                // with Tag_kind 2, and OFF stores 0 with Tag_kind 1, so a nonzero Tag_kind marks
                // the step as filled for SelectBtn_ColorChange.
                if (MainWindow.m_CommonData.viewItems_free_lst_Other[num].signalitem.strName.Contains("ON") || MainWindow.m_CommonData.viewItems_free_lst_Other[num].signalitem.strName.Contains("OFF"))
                {
                    btn_Func_Free_Select_Freebtn.Content = MainWindow.m_CommonData.viewItems_free_lst_Other[num].signalitem.strMemo;

                    Free_btn free_btn = new Free_btn(free_select.signalitem, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Err);

                    btn_Func_Free_Select_Freebtn.DataContext = free_btn;

                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Name = btn_Func_Free_Select_Freebtn.Content.ToString();
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag = System.Convert.ToInt32(btn_Func_Free_Select_Freebtn.Tag.ToString());

                    if (MainWindow.m_CommonData.viewItems_free_lst_Other[num].signalitem.strName.Contains("ON"))
                    {
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].ONOFF = 1;
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_kind = 2;
                    }
                    else
                    {
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].ONOFF = 0;
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_kind = 1;
                    }
                }

                // AND and OR follow the same scheme with ANDOR: AND stores 1 with Tag_kind 2, OR
                // stores 0 with Tag_kind 1.
                if (MainWindow.m_CommonData.viewItems_free_lst_Other[num].signalitem.strName.Contains("AND") || MainWindow.m_CommonData.viewItems_free_lst_Other[num].signalitem.strName.Contains("OR"))
                {
                    btn_Func_Free_Select_Freebtn.Content = MainWindow.m_CommonData.viewItems_free_lst_Other[num].signalitem.strMemo;

                    Free_btn free_btn = new Free_btn(free_select.signalitem, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Err);

                    btn_Func_Free_Select_Freebtn.DataContext = free_btn;

                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Name = btn_Func_Free_Select_Freebtn.Content.ToString();
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag = System.Convert.ToInt32(btn_Func_Free_Select_Freebtn.Tag.ToString());

                    if (MainWindow.m_CommonData.viewItems_free_lst_Other[num].signalitem.strName.Contains("AND"))
                    {
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].ANDOR = 1;
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_kind = 2;
                    }
                    else
                    {
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].ANDOR = 0;
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[b_num].Tag_kind = 1;
                    }
                }

                // Insert puts a blank signal, ON/OFF and AND/OR before the selected signal and
                // drops the blank triple at the end of the last row, so the number of steps stays
                // the same.
                if (MainWindow.m_CommonData.viewItems_free_lst_Other[num].signalitem.strName.Contains("Insert"))
                {
                    int pnl_num = pnl_Func_Free_Select_Freepnl.Children.IndexOf(btn_Func_Free_Select_Freebtn);
                    int btn_size_num = btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn);

                    // The last row must have at least three buttons, and its third-from-last must
                    // show "-", so only a blank triple is discarded.
                    StackPanel pnl_check = (StackPanel)free_pnl_Clum.Children[free_pnl_Clum.Children.Count - 1];
                    Button btn_check = new Button();

                    if (pnl_check.Children.Count < 3)
                    {
                        mainFunc.mainwindow.MessageBox_Ex_Window((int)MessageBoxEX.OKCancel_Type.OK, (int)MessageBoxEX.Err_Type.Err, FindResource("末尾行のプログラムが少ないので挿入できません").ToString() + "\r"+ FindResource("改行を戻して下さい").ToString());
                        return;
                    }

                    if (((Button)pnl_check.Children[pnl_check.Children.Count - 3]).Content.ToString() != "-")
                    {
                        mainFunc.mainwindow.MessageBox_Ex_Window((int)MessageBoxEX.OKCancel_Type.OK, (int)MessageBoxEX.Err_Type.Err, FindResource("末尾にプログラムが入っています").ToString() + "\r"+ FindResource("挿入できません").ToString());
                        return;
                    }

                    // Removes those last three buttons from their row; the shift below drops them
                    // from the tail of the button list.
                    pnl_check.Children.RemoveRange(pnl_check.Children.Count - 3, 3);

                    Button btn_new_sig = new Button();
                    Button btn_new_ONOFF = new Button();
                    Button btn_new_ANDOR = new Button();

                    btn_new_sig.Tag = 0;
                    btn_new_ONOFF.Tag = 1;
                    btn_new_ANDOR.Tag = 2;

                    btn_new_sig.Width = 72;
                    btn_new_ONOFF.Width = 72;
                    btn_new_ANDOR.Width = 72;

                    btn_new_sig.Margin = _margin_sig;
                    btn_new_ONOFF.Margin = _margin_onoff;
                    btn_new_ANDOR.Margin = _margin_andor;

                    btn_new_sig.Content = "-";
                    btn_new_ONOFF.Content = "-";
                    btn_new_ANDOR.Content = "-";

                    btn_new_sig.Background = btn_generally_back_colors;
                    btn_new_sig.Foreground = btn_generally_fore_colors;
                    btn_new_ONOFF.Background = btn_generally_back_colors;
                    btn_new_ONOFF.Foreground = btn_generally_fore_colors;
                    btn_new_ANDOR.Background = btn_generally_back_colors;
                    btn_new_ANDOR.Foreground = btn_generally_fore_colors;

                    btn_new_sig.Click += new RoutedEventHandler(btnFree_Sig_Click);
                    btn_new_ONOFF.Click += btnFree_ONOFF_Click;
                    btn_new_ANDOR.Click += btnFree_ANDOR_Click;
                    // Inserting at the same index in reverse order gives signal, ON/OFF, AND/OR,
                    // in that order, in front of the selected button.
                    pnl_Func_Free_Select_Freepnl.Children.Insert(pnl_num, btn_new_ANDOR);
                    pnl_Func_Free_Select_Freepnl.Children.Insert(pnl_num, btn_new_ONOFF);
                    pnl_Func_Free_Select_Freepnl.Children.Insert(pnl_num, btn_new_sig);

                    // Shifts the button list right by three from btn_size_num within its current
                    // length, so the last three entries fall off. Example: with 12 buttons and
                    // btn_size_num 3, entries 3 to 8 move to 6 to 11, the new buttons fill 3 to 5,
                    // and old entries 9 to 11 are dropped.
                    Button[] Zurazura = new Button[btn_Func_Free_Select_Freebtns_lst.Count];

                    for (int i = btn_size_num; i < Zurazura.Length - 3; i++)
                    {
                        Zurazura[i + 3] = btn_Func_Free_Select_Freebtns_lst[i];
                    }

                    btn_new_sig.DataContext = btn_Func_Free_Select_Freebtns_lst[btn_size_num];
                    btn_new_ONOFF.DataContext = btn_Func_Free_Select_Freebtns_lst[btn_size_num + 1];
                    btn_new_ANDOR.DataContext = btn_Func_Free_Select_Freebtns_lst[btn_size_num + 2];

                    Zurazura[btn_size_num] = btn_new_sig;
                    Zurazura[btn_size_num + 1] = btn_new_ONOFF;
                    Zurazura[btn_size_num + 2] = btn_new_ANDOR;


                    for (int i = btn_size_num; i < Zurazura.Length; i++)
                    {
                        btn_Func_Free_Select_Freebtns_lst[i] = Zurazura[i];
                    }

                    // Renames signal, ON/OFF and AND/OR buttons as btnFree plus their 1-based list
                    // position, keeping names unique after the shift. Line breaks and parentheses
                    // keep their names.
                    for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                    {
                        if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) < 3)
                        {
                            btn_Func_Free_Select_Freebtns_lst[i].Name = "btnFree" + (i + 1).ToString();
                        }
                    }


                    // Blank model steps match what choosing the blank from the RUN list stores:
                    // Tag_Num 3 for a signal and 1 for ON/OFF and AND/OR, all with Tag_kind 0.
                    Common.G_Func_Free_Data signalStep = new Common.G_Func_Free_Data();
                    Common.G_Func_Free_Data onOffStep = new Common.G_Func_Free_Data();
                    Common.G_Func_Free_Data andOrStep = new Common.G_Func_Free_Data();

                    signalStep.Tag = 0;
                    signalStep.Name = "-";
                    signalStep.Tag_Num = 3;
                    signalStep.Tag_kind = 0;
                    onOffStep.Tag = 1;
                    onOffStep.Name = "-";
                    onOffStep.Tag_Num = 1;
                    onOffStep.Tag_kind = 0;
                    andOrStep.Tag = 2;
                    andOrStep.Name = "-";
                    andOrStep.Tag_kind = 0;
                    andOrStep.Tag_Num = 1;

                    // The new steps are inserted at the same index as the buttons, and then the
                    // last three model steps are removed to match the dropped buttons.
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Insert(btn_size_num, signalStep);
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Insert(btn_size_num + 1, onOffStep);
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Insert(btn_size_num + 2, andOrStep);

                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Count - 1);
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Count - 1);
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Count - 1);
                    ALLSelectbtn_Ene_false();
                }

                // Delete acts on what the selected button shows: a line break, a parenthesis half,
                // or otherwise a signal together with its ON/OFF and one AND/OR.
                if (MainWindow.m_CommonData.viewItems_free_lst_Other[num].signalitem.strName.Contains("Delete"))
                {
                    if (btn_Func_Free_Select_Freebtn.Content.ToString() == "↲")
                    {
                        // Finds the index just past the current row, which is the row that merges
                        // into it.
                        int free_Clum_Num = 0;
                        for (int i = 0; i < free_pnl_Clum.Children.Count; i++)
                        {
                            if (((StackPanel)free_pnl_Clum.Children[i]).Name == pnl_Func_Free_Select_Freepnl.Name)
                            {
                                free_Clum_Num = i + 1;
                            }
                        }

                        // The Ex_Tag of the break, parsed from its btn_kai name.
                        string Insert_Tag = btn_Func_Free_Select_Freebtn.Name.Replace("btn_kai", "");
                        pnl_Func_Free_Select_Freepnl.Children.Remove(btn_Func_Free_Select_Freebtn);
                        btn_Func_Free_Select_Freebtns_lst.Remove(btn_Func_Free_Select_Freebtn);

                        // Moves every button of the next row, in order, to the end of the current
                        // row and removes the emptied row.
                        StackPanel nextLinePanel = (StackPanel)free_pnl_Clum.Children[free_Clum_Num];
                        Button[] nextLineButtons = new Button[nextLinePanel.Children.Count];

                        for (int i = 0; i < nextLinePanel.Children.Count; i++)
                        {
                            nextLineButtons[i] = (Button)nextLinePanel.Children[i];
                        }
                        nextLinePanel.Children.Clear();
                        free_pnl_Clum.Children.Remove(nextLinePanel);


                        for (int i = 0; i < nextLineButtons.Length; i++)
                        {
                            pnl_Func_Free_Select_Freepnl.Children.Add(nextLineButtons[i]);
                        }

                        int Insert_List = 0;

                        for (int i = 0; i < Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Count; i++)
                        {
                            // Finds the model line break with the parsed Ex_Tag and removes it,
                            // matching the button already taken out of the list.
                            if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag == 3 && Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Ex_Tag == System.Convert.ToInt32(Insert_Tag))
                            {
                                Insert_List = i;
                                break;
                            }
                        }

                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(Insert_List);
                        pnl_name--;
                    }
                    else if (btn_Func_Free_Select_Freebtn.Content.ToString() == "(" || btn_Func_Free_Select_Freebtn.Content.ToString() == ")")
                    {
                        // Removes both halves of the pair, comparing tags as strings. Each pass
                        // removes at most one matching button per row and one from the list, so
                        // two passes take out both halves whether or not they share a row.
                        for (int i2 = 0; i2 < 2; i2++)
                        {
                            for (int i = 0; i < free_pnl_Clum.Children.Count; i++)
                            {
                                StackPanel pnl = (StackPanel)free_pnl_Clum.Children[i];

                                for (int i1 = 0; i1 < pnl.Children.Count; i1++)
                                {
                                    Button btn = (Button)pnl.Children[i1];

                                    if (btn.Tag.ToString() == btn_Func_Free_Select_Freebtn.Tag.ToString())
                                    {
                                        pnl.Children.Remove(btn);
                                        break;
                                    }
                                }
                            }

                            for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                            {
                                if (btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString() == btn_Func_Free_Select_Freebtn.Tag.ToString())
                                {
                                    btn_Func_Free_Select_Freebtns_lst.Remove(btn_Func_Free_Select_Freebtns_lst[i]);
                                    break;
                                }
                            }
                        }

                        // Finds the first two model steps with the pair's tag and removes the
                        // later index first, so the earlier one stays valid.
                        int parenTag = System.Convert.ToInt32(btn_Func_Free_Select_Freebtn.Tag);
                        int halvesFound = 0;
                        int firstHalfIndex = 0;
                        int secondHalfIndex = 0;

                        for (int i = 0; i < Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Count; i++)
                        {
                            if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag == parenTag)
                            {
                                if (halvesFound == 0)
                                {
                                    firstHalfIndex = i;
                                    halvesFound++;
                                }
                                else
                                {
                                    secondHalfIndex = i;
                                    break;
                                }
                            }
                        }

                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(secondHalfIndex);
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(firstHalfIndex);
                    }
                    else
                    {
                        // Deleting a signal removes it, its ON/OFF and one AND/OR that joins it to
                        // a neighbour, then appends a blank AND/OR, signal and ON/OFF at the end,
                        // so the step count stays the same.
                        int size_b = btn_Func_Free_Select_Freebtns_lst.IndexOf(btn_Func_Free_Select_Freebtn);
                        bool end_size = false;
                        bool kakko_end = false;
                        bool zurazura = true;
                        bool end_non = true;
                        StackPanel panel_check = new StackPanel();
                        panel_check = null;

                        // end_size: the selected signal is one of the last two buttons.
                        if (btn_Func_Free_Select_Freebtns_lst.Count <= size_b + 2)
                        {
                            end_size = true;
                        }

                        // kakko_end: the button two after the signal, past its ON/OFF, is a
                        // parenthesis, so the term closes a bracket.
                        if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[size_b + 2].Tag) > 3)
                        {
                            kakko_end = true;
                        }

                        // zurazura turns false when an AND/OR sits at or before the signal in its
                        // row, meaning the signal is not the first term of that row.
                        int b = pnl_Func_Free_Select_Freepnl.Children.IndexOf(btn_Func_Free_Select_Freebtn);
                        Button btn_S = new Button();
                        for (int i = b; i >= 0; i--)
                        {
                            if (System.Convert.ToInt32(((Button)pnl_Func_Free_Select_Freepnl.Children[i]).Tag) == 2)
                            {
                                zurazura = false;
                                break;
                            }
                        }

                        Common.G_Func_Free_Data signalStep = new Common.G_Func_Free_Data();
                        Common.G_Func_Free_Data onOffStep = new Common.G_Func_Free_Data();
                        Common.G_Func_Free_Data andOrStep = new Common.G_Func_Free_Data();

                        signalStep.Tag = 0;
                        signalStep.Name = "-";
                        signalStep.Tag_Num = 3;
                        signalStep.Tag_kind = 0;
                        onOffStep.Tag = 1;
                        onOffStep.Name = "-";
                        onOffStep.Tag_Num = 1;
                        onOffStep.Tag_kind = 0;
                        andOrStep.Tag = 2;
                        andOrStep.Name = "-";
                        andOrStep.Tag_kind = 0;
                        andOrStep.Tag_Num = 1;

                        // The blank triple is appended to the model before the removals; the
                        // matching buttons are appended to the last row further down.
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Add(andOrStep);
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Add(signalStep);
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Add(onOffStep);

                        StackPanel lastLinePanel = (StackPanel)free_pnl_Clum.Children[free_pnl_Clum.Children.Count - 1];

                        int Insert_List_A2 = 0;
                        Button andOrButton = new Button();
                        bool same_pnl = false;

                        // At the end of the list, the AND/OR before the signal is the joiner.
                        // Signal and ON/OFF are removed first, which leaves the lower AND/OR index
                        // unchanged.
                        if (end_size)
                        {
                            for (int i = size_b; i >= 0; i--)
                            {
                                if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) == 2)
                                {
                                    andOrButton = btn_Func_Free_Select_Freebtns_lst[i];
                                    Insert_List_A2 = i;
                                    break;
                                }

                            }

                            pnl_Func_Free_Select_Freepnl.Children.RemoveRange(b, 2);
                            Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveRange(size_b, 2);
                            btn_Func_Free_Select_Freebtns_lst.RemoveRange(size_b, 2);
                            pnl_Func_Free_Select_Freepnl.Children.Remove(andOrButton);
                            Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(Insert_List_A2);
                            btn_Func_Free_Select_Freebtns_lst.Remove(andOrButton);
                        }

                        // Before a closing parenthesis: scans back for the nearest AND/OR.
                        // panel_check records whether it sits in another row, end_non stays true
                        // if there is none, and same_pnl records whether the partner of the
                        // following parenthesis is met in the current row.
                        if (kakko_end)
                        {
                            for (int i = size_b; i >= 0; i--)
                            {
                                if ((System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) == 2))
                                {
                                    andOrButton = btn_Func_Free_Select_Freebtns_lst[i];
                                    Insert_List_A2 = i;
                                    end_non = false;
                                    panel_check = (StackPanel)btn_Func_Free_Select_Freebtns_lst[i].Parent;

                                    if (panel_check.Name == pnl_Func_Free_Select_Freepnl.Name)
                                    {
                                        panel_check = null;
                                    }
                                    else
                                    {
                                        panel_check = (StackPanel)btn_Func_Free_Select_Freebtns_lst[i].Parent;
                                    }

                                    break;
                                }

                                if ((System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) == (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[(size_b) + 2].Tag))))
                                {
                                    if ((StackPanel)btn_Func_Free_Select_Freebtns_lst[i].Parent == pnl_Func_Free_Select_Freepnl)
                                    {
                                        same_pnl = true;
                                    }
                                    else
                                    {
                                        same_pnl = false;
                                    }
                                }
                            }

                            // The signal opens its row, the previous AND/OR lies on an earlier
                            // row, and the bracket's partner is not in this row. The following
                            // AND/OR is removed with the term, and the parentheses that then
                            // follow are moved to the end of that earlier row.
                            if (panel_check != null && zurazura != false && !same_pnl)
                            {
                                for (int i = size_b; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                                {
                                    if ((System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) == 2))
                                    {
                                        andOrButton = btn_Func_Free_Select_Freebtns_lst[i];
                                        Insert_List_A2 = i;
                                        break;
                                    }
                                }

                                // Insert_List_A2 drops by two because signal and ON/OFF, at lower
                                // indices, are removed first.
                                int Insert_A = size_b;
                                List<Button> movedParens = new List<Button>();
                                List<Common.G_Func_Free_Data> movedParensData = new List<Common.G_Func_Free_Data>();

                                pnl_Func_Free_Select_Freepnl.Children.RemoveRange(b, 2);
                                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveRange(size_b, 2);
                                btn_Func_Free_Select_Freebtns_lst.RemoveRange(size_b, 2);
                                Insert_List_A2 = Insert_List_A2 - 2;
                                pnl_Func_Free_Select_Freepnl.Children.Remove(andOrButton);
                                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(Insert_List_A2);
                                btn_Func_Free_Select_Freebtns_lst.Remove(andOrButton);

                                // Collects the run of parenthesis buttons, and their model steps,
                                // that now stands at size_b.
                                for (int i = size_b; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                                {
                                    if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) <= 3)
                                    {
                                        break;
                                    }

                                    movedParens.Add(btn_Func_Free_Select_Freebtns_lst[i]);
                                    movedParensData.Add(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i]);
                                }

                                for (int i1 = 0; i1 < movedParens.Count; i1++)
                                {
                                    pnl_Func_Free_Select_Freepnl.Children.Remove(movedParens[i1]);
                                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(Insert_A);

                                    btn_Func_Free_Select_Freebtns_lst.Remove(movedParens[i1]);
                                    Insert_A++;
                                }

                                // Inserts before the last two children of that line. listInsertPos is the
                                // matching position in the button list, found from its last child.
                                int panelInsertPos = panel_check.Children.Count - 2;
                                int listInsertPos = btn_Func_Free_Select_Freebtns_lst.IndexOf((Button)(panel_check.Children[panel_check.Children.Count - 1])) - 1;

                                for (int i = 0; i < movedParens.Count; i++)
                                {
                                    panel_check.Children.Insert(panelInsertPos, movedParens[i]);
                                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Insert(listInsertPos, movedParensData[i]);
                                    btn_Func_Free_Select_Freebtns_lst.Insert(listInsertPos, movedParens[i]);

                                    panelInsertPos++;
                                    listInsertPos++;
                                }
                            }
                            else if (zurazura && same_pnl != false)
                            {
                                // Partner in the same row: the following AND/OR is removed first,
                                // at its higher index, and then signal and ON/OFF.
                                for (int i = size_b; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                                {
                                    if ((System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) == 2))
                                    {
                                        andOrButton = btn_Func_Free_Select_Freebtns_lst[i];
                                        Insert_List_A2 = i;
                                        break;
                                    }
                                }
                                pnl_Func_Free_Select_Freepnl.Children.Remove(andOrButton);
                                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(Insert_List_A2);
                                btn_Func_Free_Select_Freebtns_lst.Remove(andOrButton);
                                pnl_Func_Free_Select_Freepnl.Children.RemoveRange(b, 2);
                                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveRange(size_b, 2);
                                btn_Func_Free_Select_Freebtns_lst.RemoveRange(size_b, 2);
                            }
                            else if (end_non)
                            {
                                // No AND/OR before the signal: the one after it is removed
                                // together with the term.
                                for (int i = size_b; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                                {
                                    if ((System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) == 2))
                                    {
                                        andOrButton = btn_Func_Free_Select_Freebtns_lst[i];
                                        Insert_List_A2 = i;
                                        break;
                                    }
                                }
                                pnl_Func_Free_Select_Freepnl.Children.Remove(andOrButton);
                                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(Insert_List_A2);
                                btn_Func_Free_Select_Freebtns_lst.Remove(andOrButton);
                                pnl_Func_Free_Select_Freepnl.Children.RemoveRange(b, 2);
                                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveRange(size_b, 2);
                                btn_Func_Free_Select_Freebtns_lst.RemoveRange(size_b, 2);
                            }
                            else
                            {
                                // Otherwise the AND/OR before the signal is the one removed along
                                // with signal and ON/OFF.
                                for (int i = size_b; i >= 0; i--)
                                {
                                    if ((System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) == 2))
                                    {
                                        andOrButton = btn_Func_Free_Select_Freebtns_lst[i];
                                        Insert_List_A2 = i;
                                        break;
                                    }
                                }

                                pnl_Func_Free_Select_Freepnl.Children.RemoveRange(b, 2);
                                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveRange(size_b, 2);
                                btn_Func_Free_Select_Freebtns_lst.RemoveRange(size_b, 2);
                                Insert_List_A2 = Insert_List_A2 - 2;
                                pnl_Func_Free_Select_Freepnl.Children.Remove(andOrButton);
                                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(Insert_List_A2);
                                btn_Func_Free_Select_Freebtns_lst.Remove(andOrButton);
                            }
                        }
                        else
                        {
                            // No parenthesis follows: the AND/OR after the signal is removed
                            // first, then the signal and its ON/OFF.
                            for (int i = size_b; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                            {
                                if ((System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) == 2))
                                {
                                    andOrButton = btn_Func_Free_Select_Freebtns_lst[i];
                                    Insert_List_A2 = i;
                                    break;
                                }
                            }
                            pnl_Func_Free_Select_Freepnl.Children.Remove(andOrButton);
                            Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveAt(Insert_List_A2);
                            btn_Func_Free_Select_Freebtns_lst.Remove(andOrButton);
                            pnl_Func_Free_Select_Freepnl.Children.RemoveRange(b, 2);
                            Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.RemoveRange(size_b, 2);
                            btn_Func_Free_Select_Freebtns_lst.RemoveRange(size_b, 2);
                        }

                        // Blank buttons for the triple appended to the model; they go to the end
                        // of the last row and of the list in the same order as the model steps.
                        Button btn_new_sig = new Button();
                        Button btn_new_ONOFF = new Button();
                        Button btn_new_ANDOR = new Button();

                        btn_new_sig.Tag = 0;
                        btn_new_ONOFF.Tag = 1;
                        btn_new_ANDOR.Tag = 2;

                        btn_new_sig.Width = 72;
                        btn_new_ONOFF.Width = 72;
                        btn_new_ANDOR.Width = 72;

                        btn_new_sig.Margin = _margin_sig;
                        btn_new_ONOFF.Margin = _margin_onoff;
                        btn_new_ANDOR.Margin = _margin_andor;

                        btn_new_sig.Background = btn_generally_back_colors;
                        btn_new_sig.Foreground = btn_generally_fore_colors;
                        btn_new_ONOFF.Background = btn_generally_back_colors;
                        btn_new_ONOFF.Foreground = btn_generally_fore_colors;
                        btn_new_ANDOR.Background = btn_generally_back_colors;
                        btn_new_ANDOR.Foreground = btn_generally_fore_colors;

                        btn_new_sig.Content = "-";
                        btn_new_ONOFF.Content = "-";
                        btn_new_ANDOR.Content = "-";

                        btn_new_sig.Click += new RoutedEventHandler(btnFree_Sig_Click);
                        btn_new_ONOFF.Click += btnFree_ONOFF_Click;
                        btn_new_ANDOR.Click += btnFree_ANDOR_Click;

                        lastLinePanel.Children.Add(btn_new_ANDOR);
                        lastLinePanel.Children.Add(btn_new_sig);
                        lastLinePanel.Children.Add(btn_new_ONOFF);

                        btn_Func_Free_Select_Freebtns_lst.Add(btn_new_ANDOR);
                        btn_Func_Free_Select_Freebtns_lst.Add(btn_new_sig);
                        btn_Func_Free_Select_Freebtns_lst.Add(btn_new_ONOFF);

                        // Renames btnFree buttons by their list positions after the removals.
                        for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                        {
                            if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) < 3)
                            {
                                btn_Func_Free_Select_Freebtns_lst[i].Name = "btnFree" + (i + 1).ToString();
                            }
                        }
                    }

                    ALLSelectbtn_Ene_false();

                    // No automatic move to the next step after a Delete.
                    othercheck = false;
                }

                lst_IN.SelectedIndex = -1;
                lst_OUT.SelectedIndex = -1;
                lst_FLG.SelectedIndex = -1;
                lst_Ether.SelectedIndex = -1;
                lst_TP.SelectedIndex = -1;
                lst_RUN.SelectedIndex = -1;
                lst_Other2.SelectedIndex = -1;
            }

            // Second palette: KAKKO adds a pair around the highlighted range, and Indention breaks
            // the row before the selected signal.
            if (lst.Name.Contains("Other2"))
            {
                if (MainWindow.m_CommonData.viewItems_free_lst_Other2[num].signalitem.strName.Contains("KAKKO"))
                {
                    // In the first row, list positions equal child positions in the row, so the
                    // same indices serve the list, the model and the panel.
                    if (System.Convert.ToInt32(pnl_Func_Free_Select_Freepnl.Name.Replace("free_pnl", "")) == 1)
                    {
                        int Insert = 0;
                        int Insert2 = 0;
                        int Insert_num = 0;
                        // Insert is the first highlighted position and Insert2 one past the last;
                        // five buttons highlighted from 2 give Insert2 = 7.
                        for (int i2 = 0; i2 < btn_Func_Free_Select_Freebtns_lst.Count; i2++)
                        {
                            if (btn_Func_Free_Select_Freebtns_lst[i2].Background == btn_select_back_colors)
                            {
                                if (Insert_num == 0)
                                {
                                    Insert = i2;
                                }

                                Insert_num++;
                            }
                        }

                        Insert2 = Insert + Insert_num;
                        Button FreeTagbtn_synei = new Button();
                        Button FreeTagbtn_syneiban = new Button();

                        // Both halves share tag 10 + tag, and KAKKO_Priority_Set renumbers them
                        // after the edit.
                        FreeTagbtn_synei.Tag = 10 + tag;
                        FreeTagbtn_syneiban.Tag = 10 + tag;
                        FreeTagbtn_synei.Width = 20;
                        FreeTagbtn_syneiban.Width = 20;
                        FreeTagbtn_synei.Margin = _margin_kakko;
                        FreeTagbtn_syneiban.Background = btn_generally_back_colors;
                        FreeTagbtn_syneiban.Foreground = btn_generally_fore_colors;
                        FreeTagbtn_synei.Background = btn_generally_back_colors;
                        FreeTagbtn_synei.Foreground = btn_generally_fore_colors;
                        FreeTagbtn_syneiban.Margin = _margin_kakko;
                        FreeTagbtn_synei.Content = "(";
                        FreeTagbtn_syneiban.Content = ")";
                        FreeTagbtn_synei.Click += Btn_KAKKO_Click;
                        FreeTagbtn_syneiban.Click += Btn_KAKKO_Click;

                        int Insert3 = 0;
                        int Insert4 = 0;

                        //カッッコの塊
                        for (int i = Insert - 1; i >= 0; i--)
                        {
                            // Walks back through the parentheses just before the range. Insert
                            // moves back over each one whose tag also occurs inside the range, so
                            // the new "(" goes before it.
                            if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) <= 3)
                            {
                                break;
                            }

                            bool toggle = false;

                            for (int i2 = Insert; i2 < Insert2; i2++)
                            {
                                if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) == System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i2].Tag.ToString()))
                                {
                                    toggle = true;
                                }
                            }

                            if (toggle)
                            {
                                Insert--;
                                Insert3++;
                            }
                        }
                        //カッッコの塊の終点
                        for (int i = Insert2; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                        {
                            // The same walk forward past the range, moving Insert2 for the ")".
                            if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) <= 3)
                            {
                                break;
                            }

                            bool toggle = false;

                            for (int i2 = Insert2; i2 > Insert; i2--)
                            {
                                if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) == System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i2 - 1].Tag.ToString()))
                                {
                                    toggle = true;
                                }
                            }

                            if (toggle)
                            {
                                Insert2++;
                                Insert4++;
                            }
                        }

                        // The second insert goes at Insert2 + 1 because the "(" has shifted the
                        // range by one. Example: Insert 2 and Insert2 7 put "(" at 2 and ")" at 8,
                        // after the former items 2 to 6.
                        btn_Func_Free_Select_Freebtns_lst.Insert(Insert, FreeTagbtn_synei);
                        btn_Func_Free_Select_Freebtns_lst.Insert(Insert2 + 1, FreeTagbtn_syneiban);
                        Common.G_Func_Free_Data Data_synei = new Common.G_Func_Free_Data();
                        Common.G_Func_Free_Data Data_syneiban = new Common.G_Func_Free_Data();
                        Data_synei.Tag = 10 + tag;
                        Data_synei.Name = "(";
                        Data_syneiban.Tag = 10 + tag;
                        Data_syneiban.Name = ")";

                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Insert(Insert, Data_synei);
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Insert(Insert2 + 1, Data_syneiban);
                        // The same two positions are used in the first row's children, because
                        // there list and row positions coincide.
                        pnl_Func_Free_Select_Freepnl.Children.Insert(Insert, FreeTagbtn_synei);
                        pnl_Func_Free_Select_Freepnl.Children.Insert(Insert2 + 1, FreeTagbtn_syneiban);
                    }
                    else
                    {
                        // Multi-row case: list positions are found as above, while row and child
                        // positions are located separately, Insert3 and Insert5 for the "(" and
                        // Insert4 and Insert6 for the ")".
                        int Insert = 0;
                        int Insert2 = 0;
                        int Insert_num = 0;

                        for (int i2 = 0; i2 < btn_Func_Free_Select_Freebtns_lst.Count; i2++)
                        {
                            if (btn_Func_Free_Select_Freebtns_lst[i2].Background == btn_select_back_colors)
                            {
                                if (Insert_num == 0)
                                {
                                    Insert = i2;
                                }

                                Insert_num++;
                            }
                        }

                        Insert2 = Insert + Insert_num;
                        Button FreeTagbtn_synei = new Button();
                        Button FreeTagbtn_syneiban = new Button();

                        FreeTagbtn_synei.Tag = 10 + tag;
                        FreeTagbtn_syneiban.Tag = 10 + tag;
                        FreeTagbtn_synei.Width = 20;
                        FreeTagbtn_syneiban.Width = 20;
                        FreeTagbtn_synei.Margin = _margin_kakko;
                        FreeTagbtn_syneiban.Margin = _margin_kakko;
                        FreeTagbtn_syneiban.Background = btn_generally_back_colors;
                        FreeTagbtn_syneiban.Foreground = btn_generally_fore_colors;
                        FreeTagbtn_synei.Background = btn_generally_back_colors;
                        FreeTagbtn_synei.Foreground = btn_generally_fore_colors;
                        FreeTagbtn_synei.Content = "(";
                        FreeTagbtn_syneiban.Content = ")";
                        FreeTagbtn_synei.Click += Btn_KAKKO_Click;
                        FreeTagbtn_syneiban.Click += Btn_KAKKO_Click;

                        int Insert3 = 0;
                        int Insert4 = 0;
                        int Insert5 = 0;
                        int Insert6 = 0;

                        for (int i = 0; i < free_pnl_Clum.Children.Count; i++)
                        {
                            StackPanel panel = (StackPanel)free_pnl_Clum.Children[i];

                            for (int i2 = 0; i2 < panel.Children.Count; i2++)
                            {
                                Button button = (Button)panel.Children[i2];

                                // Tag is typed object, so == compares references and matches the
                                // button that carries the same Tag object as the list entry.
                                if (button.Tag == btn_Func_Free_Select_Freebtns_lst[Insert].Tag)
                                {
                                    Insert3 = i;
                                    Insert5 = i2;
                                }

                                // When the range reaches the end of the list, the ")" goes after
                                // the last child of the last row; these values are rewritten for
                                // each child, so they end on the last row.
                                if (Insert2 == btn_Func_Free_Select_Freebtns_lst.Count)
                                {
                                    Insert4 = free_pnl_Clum.Children.Count - 1;
                                    Insert6 = panel.Children.Count;
                                }
                                else if (button.Tag == btn_Func_Free_Select_Freebtns_lst[Insert2].Tag)
                                {
                                    Insert4 = i;
                                    Insert6 = i2;
                                }
                            }
                        }

                        int Insert7 = 0;
                        int Insert8 = 0;

                        // Extends the range left over adjacent parentheses whose tag lst_tag
                        // recorded as cut by the range, so the new pair encloses those brackets.
                        // Insert7 counts the steps so the row position moves too.
                        for (int i = Insert - 1; i >= 0; i--)
                        {
                            if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) <= 3)
                            {
                                break;
                            }

                            bool toggle = false;

                            for (int i2 = 0; i2 < lst_tag.Count; i2++)
                            {
                                if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) == lst_tag[i2])
                                {
                                    toggle = true;
                                    break;
                                }
                            }

                            if (!toggle)
                            {
                                for (int i2 = Insert2; i2 < btn_Func_Free_Select_Freebtns_lst.Count; i2++)
                                {
                                    if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i2].Tag.ToString()) > 3)
                                    {
                                        break;
                                    }

                                    if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) == System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i2].Tag.ToString()))
                                    {
                                        toggle = true;
                                        break;
                                    }
                                }
                            }

                            if (toggle)
                            {
                                Insert--;
                                Insert7++;
                            }
                        }

                        // Same extension to the right; Insert8 counts the steps.
                        for (int i = Insert2; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                        {
                            if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) <= 3)
                            {
                                break;
                            }

                            bool toggle = false;

                            for (int i2 = 0; i2 < lst_tag.Count; i2++)
                            {
                                if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) == lst_tag[i2])
                                {
                                    toggle = true;
                                    break;
                                }
                            }

                            if (!toggle)
                            {
                                for (int i2 = Insert; i2 >= 0; i2--)
                                {
                                    if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i2].Tag.ToString()) > 3)
                                    {
                                        break;
                                    }

                                    if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag.ToString()) == System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i2].Tag.ToString()))
                                    {
                                        toggle = true;
                                        break;
                                    }
                                }
                            }

                            if (toggle)
                            {
                                Insert2++;
                                Insert8++;
                            }
                        }

                        // List and model take the pair at Insert and Insert2 + 1, as in the
                        // first-row case.
                        btn_Func_Free_Select_Freebtns_lst.Insert(Insert, FreeTagbtn_synei);
                        btn_Func_Free_Select_Freebtns_lst.Insert(Insert2 + 1, FreeTagbtn_syneiban);
                        Common.G_Func_Free_Data Data_synei = new Common.G_Func_Free_Data();
                        Common.G_Func_Free_Data Data_syneiban = new Common.G_Func_Free_Data();
                        Data_synei.Tag = 10 + tag;
                        Data_synei.Name = "(";
                        Data_syneiban.Tag = 10 + tag;
                        Data_syneiban.Name = ")";

                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Insert(Insert, Data_synei);
                        Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Insert(Insert2 + 1, Data_syneiban);

                        // Row positions move by the same counts as the list positions.
                        StackPanel pnlSYEN = (StackPanel)free_pnl_Clum.Children[Insert3];
                        StackPanel pnlSYEN_syei = (StackPanel)free_pnl_Clum.Children[Insert4];
                        Insert5 -= Insert7;
                        Insert6 += Insert8;
                        // The ")" goes in first: when both halves land in one row, inserting "("
                        // at the lower index afterwards does not shift the closing position.
                        pnlSYEN_syei.Children.Insert(Insert6, FreeTagbtn_syneiban);
                        pnlSYEN.Children.Insert(Insert5, FreeTagbtn_synei);
                    }

                    // The next pair gets a new tag, and the palettes are hidden after the edit.
                    tag++;
                    ALLSelectbtn_Ene_false();
                }

                // Indention moves the selected signal and everything after it in the row to a new
                // row inserted below, and ends the current row with a ↲ button.
                if (MainWindow.m_CommonData.viewItems_free_lst_Other2[num].signalitem.strName.Contains("Indention"))
                {
                    int Free_Clum_num = 0;
                    for (int i = 0; i < free_pnl_Clum.Children.Count; i++)
                    {
                        if (((StackPanel)free_pnl_Clum.Children[i]).Name == pnl_Func_Free_Select_Freepnl.Name)
                        {
                            Free_Clum_num = i + 1;
                        }
                    }

                    int pnl_stock = 0;

                    // Locates the selected button by Name, first in the row and then in the list;
                    // btnFree names are renumbered after edits, so they identify it.
                    for (int i = 0; i < pnl_Func_Free_Select_Freepnl.Children.Count; i++)
                    {
                        if (((Button)pnl_Func_Free_Select_Freepnl.Children[i]).Name == btn_Func_Free_Select_Freebtn.Name)
                        {
                            pnl_stock = i;
                        }
                    }

                    int pnl_stock2 = 0;

                    for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
                    {
                        if (btn_Func_Free_Select_Freebtns_lst[i].Name == btn_Func_Free_Select_Freebtn.Name)
                        {
                            pnl_stock2 = i;
                        }
                    }

                    // Steps both positions back over parenthesis buttons directly before the
                    // signal, so they move with it to the new row.
                    for (int i = pnl_stock2 - 1; i >= 0; i--)
                    {
                        if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) <= 3)
                        {
                            break;
                        }

                        pnl_stock--;
                        pnl_stock2--;
                    }

                    int stock_tag = 0;

                    // Copies the moved buttons out before removing them, because a WPF element can
                    // be the child of only one panel at a time.
                    Button[] pnlStack = new Button[pnl_Func_Free_Select_Freepnl.Children.Count - pnl_stock];

                    for (int i = pnl_stock; i < pnl_Func_Free_Select_Freepnl.Children.Count; i++)
                    {
                        pnlStack[stock_tag] = (Button)pnl_Func_Free_Select_Freepnl.Children[i];
                        stock_tag++;
                    }

                    pnl_Func_Free_Select_Freepnl.Children.RemoveRange(pnl_stock, pnl_Func_Free_Select_Freepnl.Children.Count - pnl_stock);
                    StackPanel free_pnl = new StackPanel();
                    // Picks the first unused row name, starting from the child count plus one.
                    // With rows free_pnl1 and free_pnl3 it tries 3, finds it taken and uses
                    // free_pnl4.
                    int pnl_no = free_pnl_Clum.Children.Count + 1;
                    while (free_pnl_Clum.Children.OfType<StackPanel>().Any(p => p.Name == "free_pnl" + pnl_no.ToString()))
                    {
                        pnl_no++;
                    }
                    free_pnl.Name = "free_pnl" + pnl_no.ToString();
                    free_pnl.Orientation = Orientation.Horizontal;
                    free_pnl.HorizontalAlignment = HorizontalAlignment.Left;
                    free_pnl.Height = 57;
                    free_pnl.Margin = new Thickness(0, 10, 0, 0);

                    for (int i = 0; i < pnlStack.Length; i++)
                    {
                        free_pnl.Children.Add(pnlStack[i]);
                    }

                    // The new row goes directly after the current one.
                    free_pnl_Clum.Children.Insert(Free_Clum_num, free_pnl);

                    // Raises pnl_name above every stored Ex_Tag, so the new break's name and
                    // Ex_Tag are unique; Ex_Tags 0 and 2 with pnl_name 2 give 3.
                    for (int i = 0; i < Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Count; i++)
                    {
                        if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag == 3 && Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Ex_Tag >= pnl_name)
                        {
                            pnl_name = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Ex_Tag + 1;
                        }
                    }

                    Button free_btn = new Button();
                    free_btn.Name = "btn_kai" + (pnl_name).ToString();

                    free_btn.Width = 30;
                    free_btn.Tag = 3;
                    free_btn.Background = btn_generally_back_colors;
                    free_btn.Foreground = btn_generally_fore_colors;
                    free_btn.Margin = _margin_kai;

                    free_btn.Content = "↲";

                    free_btn.Click += Btn_kai_Click;
                    // The break ends the current row. In the list and the model it goes at
                    // pnl_stock2, in front of the moved buttons, which keeps list order equal to
                    // row order.
                    pnl_Func_Free_Select_Freepnl.Children.Add(free_btn);

                    btn_Func_Free_Select_Freebtns_lst.Insert(pnl_stock2, free_btn);

                    Common.G_Func_Free_Data Data_kakko = new Common.G_Func_Free_Data();
                    Data_kakko.Tag = 3;
                    Data_kakko.Name = "↲";
                    Data_kakko.Ex_Tag = pnl_name;

                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Insert(pnl_stock2, Data_kakko);
                    pnl_name++;
                    ALLSelectbtn_Ene_false();
                }

                lst_IN.SelectedIndex = -1;
                lst_OUT.SelectedIndex = -1;
                lst_FLG.SelectedIndex = -1;
                lst_Ether.SelectedIndex = -1;
                lst_TP.SelectedIndex = -1;
                lst_RUN.SelectedIndex = -1;
                lst_Other.SelectedIndex = -1;
            }
            // After any palette action, parentheses are renumbered by nesting, and buttons showing
            // a blank, a break or a parenthesis are rebound to their model data and error border.
            KAKKO_Priority_Set();

            Bind_All();

            // Unless Delete ran, selection moves on: PerformClick is invoked on the button after
            // position b_num, or on the one after that when the next is a line break.
            if (btn_Func_Free_Select_Freebtns_lst.Count > b_num + 1)
            {
                if (othercheck)
                {
                    if (btn_Func_Free_Select_Freebtns_lst[b_num + 1].Content.ToString() == "↲")
                    {
                        btn_Func_Free_Select_Freebtns_lst[b_num + 2].PerformClick();
                    }
                    else
                    {
                        btn_Func_Free_Select_Freebtns_lst[b_num + 1].PerformClick();
                    }
                }
            }

            // As in the click handlers, an undo step is recorded only when the checks pass.
            if (Free_Set_Check_Undo())
            {
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// Rebinds buttons showing "-", "↲", "(" or ")" to new Free_btn objects built from the
        /// model step at the same index, and restores the error-border style. Buttons created by
        /// Insert, Delete or KAKKO get their data context and border this way.
        /// </summary>
        private void Bind_All()
        {
            for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
            {
                if (btn_Func_Free_Select_Freebtns_lst[i].Content.ToString() == "-" || btn_Func_Free_Select_Freebtns_lst[i].Content.ToString() == "↲" || btn_Func_Free_Select_Freebtns_lst[i].Content.ToString() == "(" || btn_Func_Free_Select_Freebtns_lst[i].Content.ToString() == ")")
                {
                    Free_btn free_btn = new Free_btn(Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag_kind, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag_Num), Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Err);

                    btn_Func_Free_Select_Freebtns_lst[i].DataContext = free_btn;
                    Binding b = new Binding();
                    b.Path = new PropertyPath("Err.Err_Message_Ene");
                    DataTrigger trg1 = new DataTrigger();
                    trg1.Binding = b;
                    trg1.Value = true;
                    SolidColorBrush scb1 = new SolidColorBrush(Colors.LightCoral);
                    Setter s11 = new Setter(Control.BorderBrushProperty, scb1);
                    Setter s12 = new Setter(Control.BorderThicknessProperty, new Thickness(3));
                    trg1.Setters.Add(s11);
                    trg1.Setters.Add(s12);
                    DataTrigger trg2 = new DataTrigger();
                    trg2.Binding = b;
                    trg2.Value = false;
                    SolidColorBrush scb2 = new SolidColorBrush(Colors.Gray);
                    Setter s21 = new Setter(Control.BorderBrushProperty, scb2);
                    Setter s22 = new Setter(Control.BorderThicknessProperty, new Thickness(1));
                    trg2.Setters.Add(s21);
                    trg2.Setters.Add(s22);

                    Style buttonStyle1 = new Style(typeof(Button));
                    buttonStyle1.Triggers.Add(trg1);
                    buttonStyle1.Triggers.Add(trg2);

                    btn_Func_Free_Select_Freebtns_lst[i].Style = buttonStyle1;
                }
            }
        }

        /// <summary>
        /// Counts parenthesis halves, meaning steps with Tag 10 or above, and returns their indices
        /// in lst_tag_Other2. Mode 0 asks whether another pair may be added and fails from 60
        /// halves; any other mode checks a finished program and fails above 60. Example: 30 pairs
        /// give 60 halves, so mode 0 refuses a new pair while mode 1 still passes.
        /// </summary>
        public static bool KAKKO_Count(out List<int> lst_tag_Other2, int num, int mode)
        {
            bool Check = true;
            int ITTEN = 0;
            lst_tag_Other2 = new List<int>();

            for (int i = 0; i < Common.g_Func_Free[num].Btn.Count; i++)
            {
                if (System.Convert.ToInt32(Common.g_Func_Free[num].Btn[i].Tag.ToString()) >= 10)
                {
                    ITTEN++;
                    lst_tag_Other2.Add(i);
                }
            }

            if (mode == 0)
            {
                if (ITTEN >= 60)
                {
                    Check = false;
                }
            }
            else
            {
                if (ITTEN > 60)
                {
                    Check = false;
                }
            }

            return Check;
        }

        /// <summary>
        /// Same scheme for line breaks (Tag 3) with a limit of 32: mode 0 fails at 32 breaks, and
        /// other modes fail above 32.
        /// </summary>
        public static bool Indention_Count(out List<int> lst_tag_Other2, int num, int mode)
        {
            bool Check = true;
            int ITTEN = 0;
            lst_tag_Other2 = new List<int>();

            for (int i = 0; i < Common.g_Func_Free[num].Btn.Count; i++)
            {
                if (System.Convert.ToInt32(Common.g_Func_Free[num].Btn[i].Tag.ToString()) == 3)
                {
                    ITTEN++;
                    lst_tag_Other2.Add(i);
                }
            }

            if (mode == 0)
            {
                if (ITTEN >= 32)
                {
                    Check = false;
                }
            }
            else
            {
                if (ITTEN > 32)
                {
                    Check = false;
                }
            }

            return Check;
        }
        /// <summary>
        /// Renumbers parenthesis pairs innermost first. Each pass walks the unassigned halves in
        /// order and gives the first adjacent equal pair the next number, also marking earlier
        /// halves with that tag. Passes repeat until every half has a number, and then tags become
        /// number + 10 on the buttons and in the model. Example: tags A B B A C C become B→10,
        /// A→11, C→12.
        /// </summary>
        private void KAKKO_Priority_Set()
        {
            List<int> lst_priority_Before = new List<int>();

            List<lst_Priority_Set> lst_priority = new List<lst_Priority_Set>();

            int BeforeOne = 0;
            int syuri = 0;
            bool Cancel = false;

            for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
            {
                if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) > 3)
                {
                    lst_Priority_Set lpss = new lst_Priority_Set() { num = i, tag = System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag), priority = 0, chenge = false };
                    lst_priority.Add(lpss);
                }
            }

            if (lst_priority.Count == 0)
            {
                return;
            }

            do
            {
                BeforeOne = lst_priority[0].tag;

                for (int i = 1; i < lst_priority.Count; i++)
                {
                    if (!lst_priority[i].chenge)
                    {
                        if (BeforeOne == lst_priority[i].tag)
                        {
                            lst_priority[i].priority = syuri;
                            lst_priority[i].chenge = true;
                            // Gives the earlier half of the matched tag the same number.
                            for (int i2 = i; i2 >= 0; i2--)
                            {
                                if (lst_priority[i].tag == lst_priority[i2].tag)
                                {
                                    lst_priority[i2].priority = syuri;
                                    lst_priority[i2].chenge = true;
                                }
                            }

                            syuri++;
                            break;
                        }

                        BeforeOne = lst_priority[i].tag;
                    }
                }

                // The passes end once no half is left unassigned.
                Cancel = true;
                for (int i = 0; i < lst_priority.Count; i++)
                {
                    if (!lst_priority[i].chenge)
                    {
                        Cancel = false;
                    }
                }

            } while (!Cancel);

            for (int i = 0; i < btn_Func_Free_Select_Freebtns_lst.Count; i++)
            {
                if (System.Convert.ToInt32(btn_Func_Free_Select_Freebtns_lst[i].Tag) > 3)
                {
                    for (int i2 = 0; i2 < lst_priority.Count; i2++)
                    {
                        if (lst_priority[i2].num == i)
                        {
                            // Button tags become strings here while model tags stay integers,
                            // which is why tags are compared through ToString or Convert.ToInt32
                            // elsewhere.
                            btn_Func_Free_Select_Freebtns_lst[i].Tag = (lst_priority[i2].priority + 10).ToString();
                            Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Tag = lst_priority[i2].priority + 10;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Check button: clears the function's stored errors and runs Free_Set_Check. On failure it
        /// lists every collected error message as bullet lines; otherwise it reports that no
        /// problem was found.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            mainFunc.mainwindow.Free_Err_Clear(Common.g_Func_SelectItem[1] - 1);

            if (!Free_Set_Check())
            {
                List<string> a = new List<string>();
                for (int i = 0; i < Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Count; i++)
                {
                    for (int i2 = 0; i2 < Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Err.err.Count; i2++)
                    {
                        a.Add(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i].Err.err[i2].Err_Messege);
                    }
                }

                string message = "";

                for (int i = 0; i < a.Count; i++)
                {
                    message = message + "・" + a[i] + "\n";
                }

                mainFunc.mainwindow.MessageBox_Ex_Window((int)MessageBoxEX.OKCancel_Type.OK, (int)MessageBoxEX.Err_Type.Err, FindResource("以下の問題があります").ToString() + "\n\n" + message);
                return;
            }

            mainFunc.mainwindow.MessageBox_Ex_Window((int)MessageBoxEX.OKCancel_Type.OK, (int)MessageBoxEX.Err_Type.none, FindResource("問題はありませんでした").ToString());
        }

        /// <summary>
        /// Combines the main window's Free_Check with the line-break and parenthesis limits in
        /// check mode. A limit breach adds error 312 to the first step and sets the error flag on
        /// each offending step.
        /// </summary>
        public bool Free_Set_Check()
        {
            List<int> lst_tag_Other2 = new List<int>();
            bool Check = true;

            // Limit failures can only turn this result false; they never make a failed Free_Check
            // pass.
            Check = mainFunc.mainwindow.Free_Check(Common.g_Func_SelectItem[1] - 1);

            if (!(Indention_Count(out lst_tag_Other2, Common.g_Func_SelectItem[1] - 1, 1)))
            {

                Common.G_Err_Func_Err_Class free_err = new Common.G_Err_Func_Err_Class() { Err_No = 312, Err_Messege = FindResource("改行が33回以上使用されています").ToString() };
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[0].Err.err.Add(free_err);

                for (int i = 0; i < lst_tag_Other2.Count; i++)
                {
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[lst_tag_Other2[i]].Err.Set_Err_Message_Ene(true);
                }

                Check = false;
            }

            lst_tag_Other2.Clear();
            if (!(KAKKO_Count(out lst_tag_Other2, Common.g_Func_SelectItem[1] - 1, 1)))
            {
                Common.G_Err_Func_Err_Class free_err = new Common.G_Err_Func_Err_Class() { Err_No = 312, Err_Messege = FindResource("カッコ()が31回以上使用されています").ToString() };
                Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[0].Err.err.Add(free_err);

                for (int i = 0; i < lst_tag_Other2.Count; i++)
                {
                    Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[lst_tag_Other2[i]].Err.Set_Err_Message_Ene(true);
                }

                Check = false;
            }
            return Check;
        }

        /// <summary>
        /// Gives the same verdict as Free_Set_Check without recording errors, using
        /// Free_Check_Undo. Callers record an undo step only when it returns true.
        /// </summary>
        private bool Free_Set_Check_Undo()
        {
            bool Check = true;
            List<int> lst_tag_Other2 = new List<int>();

            Check = mainFunc.mainwindow.Free_Check_Undo();

            if (!(Indention_Count(out lst_tag_Other2, Common.g_Func_SelectItem[1] - 1, 1)))
            {

                Check = false;
            }

            lst_tag_Other2.Clear();
            if (!(KAKKO_Count(out lst_tag_Other2, Common.g_Func_SelectItem[1] - 1, 1)))
            {
                Check = false;
            }
            return Check;
        }
        #endregion

        /// <summary>
        /// Working record for KAKKO_Priority_Set: num is the list index of a parenthesis half, tag
        /// its current tag, priority the assigned number, and chenge whether it has been assigned.
        /// </summary>
        private class lst_Priority_Set
        {
            public int num;
            public int tag;
            public int priority;
            public bool chenge;
        }
    }
}
