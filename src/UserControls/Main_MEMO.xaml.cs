/*
 * Edits memos for twelve kinds of signal lists (IN, OUT, FLG, Ether, TP, MULTI, FREE, TMR, CNT,
 * CLK, TP_CLK, SER). Each kind is a ListView bound through a view held in the shared static
 * MainWindow.m_CommonData. Typing in a row's text box copies the memo into both the bound view
 * item and the matching signal array; the row is found by its name with the digits removed and its
 * 1-based number. Return or Tab moves the selection and refocuses the text box in the new row.
 * Focus handlers show a length counter only on the selected row, and clear buttons reset one kind
 * to default names and command codes while undo is paused. Layout handlers size the two grid
 * columns after each layout pass.
 */
using System;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace WelvaVia.UserControls
{
    public partial class Main_MEMO : UserControl
    {
        /// <summary>
        /// Backing field for the mainwindow property. It stays null until the owner assigns it.
        /// btnClear_Click calls through it, so it must be set before a clear button can be used.
        /// </summary>
        private MainWindow _mainwindow;

        /// <summary>
        /// Lets the hosting window hand itself to this control. Only the clear buttons use it, to
        /// show their confirmation dialog. Everything else reaches shared state through the static
        /// MainWindow.m_CommonData instead.
        /// </summary>
        public MainWindow mainwindow
        {
            set { this._mainwindow = value; }
            get { return this._mainwindow; }
        }

        /// <summary>
        /// Connects each of the twelve ListViews to its data. Each view's Source is pointed at that
        /// kind's item collection, and the view becomes the list's DataContext. All of this happens
        /// right after InitializeComponent, so the lst_* controls exist by then. Because
        /// m_CommonData is static, the lists show the same collections as every other user of those
        /// views.
        /// </summary>
        public Main_MEMO()
        {
            InitializeComponent();

            // The same two-step pattern repeats for each kind below: the view's Source is set
            // first, then the view is handed to the list. Changing the pairing of a view and a
            // collection here changes which list shows which kind.
            MainWindow.m_CommonData.view_IN.Source = MainWindow.m_CommonData.viewItems_IN;
            lst_IN.DataContext = MainWindow.m_CommonData.view_IN;

            MainWindow.m_CommonData.view_OUT.Source = MainWindow.m_CommonData.viewItems_OUT;
            lst_OUT.DataContext = MainWindow.m_CommonData.view_OUT;

            MainWindow.m_CommonData.view_FLG.Source = MainWindow.m_CommonData.viewItems_FLG;
            lst_FLG.DataContext = MainWindow.m_CommonData.view_FLG;

            MainWindow.m_CommonData.view_Ether.Source = MainWindow.m_CommonData.viewItems_Ether;
            lst_Ether.DataContext = MainWindow.m_CommonData.view_Ether;

            MainWindow.m_CommonData.view_TP.Source = MainWindow.m_CommonData.viewItems_TP;
            lst_TP.DataContext = MainWindow.m_CommonData.view_TP;

            MainWindow.m_CommonData.view_Multi.Source = MainWindow.m_CommonData.viewItems_Multi;
            lst_Multi.DataContext = MainWindow.m_CommonData.view_Multi;

            MainWindow.m_CommonData.view_Free.Source = MainWindow.m_CommonData.viewItems_Free;
            lst_Free.DataContext = MainWindow.m_CommonData.view_Free;

            MainWindow.m_CommonData.view_Tima.Source = MainWindow.m_CommonData.viewItems_Tima;
            lst_Tima.DataContext = MainWindow.m_CommonData.view_Tima;

            MainWindow.m_CommonData.view_Counta.Source = MainWindow.m_CommonData.viewItems_Counta;
            lst_Counta.DataContext = MainWindow.m_CommonData.view_Counta;

            MainWindow.m_CommonData.view_Clock.Source = MainWindow.m_CommonData.viewItems_Clock;
            lst_Clock.DataContext = MainWindow.m_CommonData.view_Clock;

            MainWindow.m_CommonData.view_TPClock.Source = MainWindow.m_CommonData.viewItems_TPClock;
            lst_TPClock.DataContext = MainWindow.m_CommonData.view_TPClock;

            MainWindow.m_CommonData.view_Serial.Source = MainWindow.m_CommonData.viewItems_Serial;
            lst_Serial.DataContext = MainWindow.m_CommonData.view_Serial;
        }

        /// <summary>
        /// Copies one row's memo into shared state on every keystroke. The row comes from the text
        /// box's DataContext, which is a SignalItem. Stripping all digits from strName gives the
        /// kind, and strNo minus one gives the zero-based array index. For example, strName "TMR3"
        /// with strNo "3" becomes kind "TMR" and index 2. The memo text goes to the view item, and
        /// its length goes to the signal's MemoNum. Names that match no case are ignored.
        /// </summary>
        private void Text_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txtBox = (TextBox)sender;
            // Text longer than 16 characters is not stored. The handler returns before any shared
            // state is touched, so the view item and MemoNum keep the last value of 16 characters
            // or fewer.
            if (txtBox.Text.Length > 16)
            {
                return;
            }

            SignalItem List_Data = (SignalItem)(txtBox.DataContext);
            // Only the digits 0–9 are removed, so the underscore survives: "TP_CLK2" becomes
            // "TP_CLK" and not "TPCLK". The matching is case-sensitive, so the case labels must
            // match the names exactly, for example "Ether" and not "ETHER".
            string str = Regex.Replace(List_Data.strName, @"[0-9]", "", RegexOptions.None);
            // Convert.ToInt32 throws if strNo is not numeric. A value of "0" would give index -1,
            // which is out of range for the arrays below.
            int index = Convert.ToInt32(List_Data.strNo) - 1;
            switch (str)
            {
                case "IN":
                    MainWindow.m_CommonData.viewItems_IN[index].Set_strMemo((string)(txtBox.Text));
                    // MemoNum records the current text length. For example, typing "pump" sets it
                    // to 4, and this is the number shown when MemoNumVisible makes the counter
                    // visible.
                    MainWindow.m_CommonData.signalIN[index].MemoNum = txtBox.Text.Length;
                    break;

                case "OUT":
                    MainWindow.m_CommonData.viewItems_OUT[index].Set_strMemo((string)(txtBox.Text));
                    MainWindow.m_CommonData.signalOUT[index].MemoNum = txtBox.Text.Length;
                    break;

                case "FLG":
                    MainWindow.m_CommonData.viewItems_FLG[index].Set_strMemo((string)(txtBox.Text));
                    MainWindow.m_CommonData.signalFLAG[index].MemoNum = txtBox.Text.Length;
                    break;

                case "Ether":
                    MainWindow.m_CommonData.viewItems_Ether[index].Set_strMemo((string)(txtBox.Text));
                    MainWindow.m_CommonData.signalETHER[index].MemoNum = txtBox.Text.Length;
                    break;

                case "TP":
                    MainWindow.m_CommonData.viewItems_TP[index].Set_strMemo((string)(txtBox.Text));
                    MainWindow.m_CommonData.signalTP[index].MemoNum = txtBox.Text.Length;
                    break;

                case "MULTI":
                    MainWindow.m_CommonData.viewItems_Multi[index].Set_strMemo((string)(txtBox.Text));
                    // g_Func_SelectItem[0] holds the selected function kind and
                    // g_Func_SelectItem[1] holds its 1-based number. The label for the MULTI
                    // function is updated only when the row being edited is exactly that selected
                    // item. For example, with USER_TAG and number 2 selected, only edits to index
                    // 1 refresh the label.
                    if ((Common.FUNC.USER_TAG == Common.g_Func_SelectItem[0]) && ((index) == Common.g_Func_SelectItem[1] - 1))
                    {
                        MainWindow.m_CommonData.Set_Func_multi_lbl_name_Text(txtBox.Text);
                    }
                    MainWindow.m_CommonData.signalMulti[index].MemoNum = txtBox.Text.Length;
                    break;

                case "FREE":
                    MainWindow.m_CommonData.viewItems_Free[index].Set_strMemo((string)(txtBox.Text));
                    // This follows the same rule as the MULTI branch, but checks the FREE function
                    // kind and refreshes the free-function label.
                    if ((Common.FUNC.FREE == Common.g_Func_SelectItem[0]) && ((index) == Common.g_Func_SelectItem[1] - 1))
                    {
                        MainWindow.m_CommonData.Set_Func_free_lbl_name_Text(txtBox.Text);
                    }
                    MainWindow.m_CommonData.signalFREE[index].MemoNum = txtBox.Text.Length;
                    break;

                case "TMR":
                    MainWindow.m_CommonData.viewItems_Tima[index].Set_strMemo((string)(txtBox.Text));
                    // Timer rows refresh the timer function label only while the TT function is
                    // selected and its 1-based number equals index + 1.
                    if ((Common.FUNC.TT == Common.g_Func_SelectItem[0]) && ((index) == Common.g_Func_SelectItem[1] - 1))
                    {
                        MainWindow.m_CommonData.Set_Func_tima_lbl_name_Text(txtBox.Text);
                    }
                    MainWindow.m_CommonData.signalTIMER[index].MemoNum = txtBox.Text.Length;
                    break;

                case "CNT":
                    MainWindow.m_CommonData.viewItems_Counta[index].Set_strMemo((string)(txtBox.Text));
                    // Counter rows refresh the counter function label only while the CT function
                    // is selected and its number points at this row.
                    if ((Common.FUNC.CT == Common.g_Func_SelectItem[0]) && ((index) == Common.g_Func_SelectItem[1] - 1))
                    {
                        MainWindow.m_CommonData.Set_Func_counta_lbl_name_Text(txtBox.Text);
                    }
                    MainWindow.m_CommonData.signalCOUNTER[index].MemoNum = txtBox.Text.Length;
                    break;

                case "SER":
                    MainWindow.m_CommonData.viewItems_Serial[index].Set_strMemo((string)(txtBox.Text));
                    // Serial rows refresh the serial function label only while the SERIAL function
                    // is selected and its number points at this row.
                    if ((Common.FUNC.SERIAL == Common.g_Func_SelectItem[0]) && ((index) == Common.g_Func_SelectItem[1] - 1))
                    {
                        MainWindow.m_CommonData.Set_Func_serial_lbl_name_Text(txtBox.Text);
                    }
                    MainWindow.m_CommonData.signalSERIAL[index].MemoNum = txtBox.Text.Length;
                    break;

                case "CLK":
                    MainWindow.m_CommonData.viewItems_Clock[index].Set_strMemo((string)(txtBox.Text));
                    // Clock rows refresh the clock function label only while the CLOCK function is
                    // selected and its number points at this row.
                    if ((Common.FUNC.CLOCK == Common.g_Func_SelectItem[0]) && ((index) == Common.g_Func_SelectItem[1] - 1))
                    {
                        MainWindow.m_CommonData.Set_Func_clock_lbl_name_Text(txtBox.Text);
                    }
                    MainWindow.m_CommonData.signalJIKOKU[index].MemoNum = txtBox.Text.Length;
                    break;

                case "TP_CLK":
                    MainWindow.m_CommonData.viewItems_TPClock[index].Set_strMemo((string)(txtBox.Text));
                    // This branch is also gated on Common.FUNC.CLOCK and the selected number. When
                    // both match, it writes to the TP clock label through
                    // Set_Func_TPclock_lbl_name_Text.
                    if ((Common.FUNC.CLOCK == Common.g_Func_SelectItem[0]) && ((index) == Common.g_Func_SelectItem[1] - 1))
                    {
                        MainWindow.m_CommonData.Set_Func_TPclock_lbl_name_Text(txtBox.Text);
                    }
                    MainWindow.m_CommonData.signalTPJIKOKU[index].MemoNum = txtBox.Text.Length;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Return and Tab move to the next row of the same list; with Shift held, they move to the
        /// previous row. Every other key is ignored. The kind is found in the same way as in
        /// Text_TextChanged. After the selection moves, the text box named "Text" inside the newly
        /// selected row's container is searched for and given focus. e.Handled is not set here.
        /// </summary>
        private void Text_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox txtBox = (TextBox)sender;
            if (e.Key == Key.Return || e.Key == Key.Tab)
            {
                SignalItem List_Data = (SignalItem)(txtBox.DataContext);
                string str = Regex.Replace(List_Data.strName, @"[0-9]", "", RegexOptions.None);
                int index = Convert.ToInt32(List_Data.strNo) - 1;
                switch (str)
                {
                    case "IN":
                        // Shift steps the selection back by one but stops at row 0, so the first
                        // row does not wrap around. Without Shift, the selection steps forward by
                        // one.
                        if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                        {
                            if (lst_IN.SelectedIndex != 0)
                            {
                                lst_IN.SelectedIndex -= 1;
                            }
                        }
                        else
                        {
                            lst_IN.SelectedIndex += 1;
                        }
                        // ContainerFromIndex returns null when no container has been generated for
                        // that index. GetDescendantByType then returns null and the focus call is
                        // skipped. The "Text" argument must match the x:Name of the memo TextBox
                        // in the item template.
                        TextBox nameTextBox = GetDescendantByType((ListViewItem)(lst_IN.ItemContainerGenerator.ContainerFromIndex(lst_IN.SelectedIndex)), typeof(TextBox), "Text") as TextBox;
                        if (nameTextBox != null)
                        {
                            // Focus is queued through FocusHelper rather than set at once, so it
                            // is applied after the selection change and this key event have been
                            // processed.
                            FocusHelper.Focus(nameTextBox);
                        }
                        break;

                    case "OUT":
                        if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                        {
                            if (lst_OUT.SelectedIndex != 0)
                            {
                                lst_OUT.SelectedIndex -= 1;
                            }
                        }
                        else
                        {
                            lst_OUT.SelectedIndex += 1;
                        }
                        TextBox nameTextBox1 = GetDescendantByType((ListViewItem)(lst_OUT.ItemContainerGenerator.ContainerFromIndex(lst_OUT.SelectedIndex)), typeof(TextBox), "Text") as TextBox;
                        if (nameTextBox1 != null)
                        {
                            FocusHelper.Focus(nameTextBox1);
                        }
                        break;

                    case "FLG":
                        if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                        {
                            if (lst_FLG.SelectedIndex != 0)
                            {
                                lst_FLG.SelectedIndex -= 1;
                            }
                        }
                        else
                        {
                            lst_FLG.SelectedIndex += 1;
                        }
                        TextBox nameTextBox2 = GetDescendantByType((ListViewItem)(lst_FLG.ItemContainerGenerator.ContainerFromIndex(lst_FLG.SelectedIndex)), typeof(TextBox), "Text") as TextBox;
                        if (nameTextBox2 != null)
                        {
                            FocusHelper.Focus(nameTextBox2);
                        }
                        break;

                    case "Ether":
                        if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                        {
                            if (lst_Ether.SelectedIndex != 0)
                            {
                                lst_Ether.SelectedIndex -= 1;
                            }
                        }
                        else
                        {
                            lst_Ether.SelectedIndex += 1;
                        }
                        TextBox nameTextBox3 = GetDescendantByType((ListViewItem)(lst_Ether.ItemContainerGenerator.ContainerFromIndex(lst_Ether.SelectedIndex)), typeof(TextBox), "Text") as TextBox;
                        if (nameTextBox3 != null)
                        {
                            FocusHelper.Focus(nameTextBox3);
                        }
                        break;

                    case "TP":
                        if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                        {
                            if (lst_TP.SelectedIndex != 0)
                            {
                                lst_TP.SelectedIndex -= 1;
                            }
                        }
                        else
                        {
                            lst_TP.SelectedIndex += 1;
                        }
                        TextBox nameTextBox4 = GetDescendantByType((ListViewItem)(lst_TP.ItemContainerGenerator.ContainerFromIndex(lst_TP.SelectedIndex)), typeof(TextBox), "Text") as TextBox;
                        if (nameTextBox4 != null)
                        {
                            FocusHelper.Focus(nameTextBox4);
                        }
                        break;

                    case "MULTI":
                        if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                        {
                            if (lst_Multi.SelectedIndex != 0)
                            {
                                lst_Multi.SelectedIndex -= 1;
                            }
                        }
                        else
                        {
                            lst_Multi.SelectedIndex += 1;
                        }
                        TextBox nameTextBox5 = GetDescendantByType((ListViewItem)(lst_Multi.ItemContainerGenerator.ContainerFromIndex(lst_Multi.SelectedIndex)), typeof(TextBox), "Text") as TextBox;
                        if (nameTextBox5 != null)
                        {
                            FocusHelper.Focus(nameTextBox5);
                        }
                        break;

                    case "FREE":
                        if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                        {
                            if (lst_Free.SelectedIndex != 0)
                            {
                                lst_Free.SelectedIndex -= 1;
                            }
                        }
                        else
                        {
                            lst_Free.SelectedIndex += 1;
                        }
                        TextBox nameTextBox6 = GetDescendantByType((ListViewItem)(lst_Free.ItemContainerGenerator.ContainerFromIndex(lst_Free.SelectedIndex)), typeof(TextBox), "Text") as TextBox;
                        if (nameTextBox6 != null)
                        {
                            FocusHelper.Focus(nameTextBox6);
                        }
                        break;

                    case "TMR":
                        if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                        {
                            if (lst_Tima.SelectedIndex != 0)
                            {
                                lst_Tima.SelectedIndex -= 1;
                            }
                        }
                        else
                        {
                            lst_Tima.SelectedIndex += 1;
                        }
                        TextBox nameTextBox7 = GetDescendantByType((ListViewItem)(lst_Tima.ItemContainerGenerator.ContainerFromIndex(lst_Tima.SelectedIndex)), typeof(TextBox), "Text") as TextBox;
                        if (nameTextBox7 != null)
                        {
                            FocusHelper.Focus(nameTextBox7);
                        }
                        break;

                    case "CNT":
                        if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                        {
                            if (lst_Counta.SelectedIndex != 0)
                            {
                                lst_Counta.SelectedIndex -= 1;
                            }
                        }
                        else
                        {
                            lst_Counta.SelectedIndex += 1;
                        }
                        TextBox nameTextBox8 = GetDescendantByType((ListViewItem)(lst_Counta.ItemContainerGenerator.ContainerFromIndex(lst_Counta.SelectedIndex)), typeof(TextBox), "Text") as TextBox;
                        if (nameTextBox8 != null)
                        {
                            FocusHelper.Focus(nameTextBox8);
                        }
                        break;

                    case "SER":
                        if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                        {
                            if (lst_Serial.SelectedIndex != 0)
                            {
                                lst_Serial.SelectedIndex -= 1;
                            }
                        }
                        else
                        {
                            lst_Serial.SelectedIndex += 1;
                        }
                        TextBox nameTextBox9 = GetDescendantByType((ListViewItem)(lst_Serial.ItemContainerGenerator.ContainerFromIndex(lst_Serial.SelectedIndex)), typeof(TextBox), "Text") as TextBox;
                        if (nameTextBox9 != null)
                        {
                            FocusHelper.Focus(nameTextBox9);
                        }
                        break;

                    case "CLK":
                        if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                        {
                            if (lst_Clock.SelectedIndex != 0)
                            {
                                lst_Clock.SelectedIndex -= 1;
                            }
                        }
                        else
                        {
                            lst_Clock.SelectedIndex += 1;
                        }
                        TextBox nameTextBox10 = GetDescendantByType((ListViewItem)(lst_Clock.ItemContainerGenerator.ContainerFromIndex(lst_Clock.SelectedIndex)), typeof(TextBox), "Text") as TextBox;
                        if (nameTextBox10 != null)
                        {
                            FocusHelper.Focus(nameTextBox10);
                        }
                        break;

                    case "TP_CLK":
                        if (System.Windows.Input.Keyboard.Modifiers == System.Windows.Input.ModifierKeys.Shift)
                        {
                            if (lst_TPClock.SelectedIndex != 0)
                            {
                                lst_TPClock.SelectedIndex -= 1;
                            }
                        }
                        else
                        {
                            lst_TPClock.SelectedIndex += 1;
                        }
                        TextBox nameTextBox11 = GetDescendantByType((ListViewItem)(lst_TPClock.ItemContainerGenerator.ContainerFromIndex(lst_TPClock.SelectedIndex)), typeof(TextBox), "Text") as TextBox;
                        if (nameTextBox11 != null)
                        {
                            FocusHelper.Focus(nameTextBox11);
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Sizes the two columns of a GridView-based list. Column 0 takes the current width of the
        /// haba1 element. Column 1 fills what remains, less 30 pixels, but only when at least 25
        /// pixels would remain. For example, with a 300-wide list and a 100-wide column 0, 300 −
        /// 100 − 25 = 175 &gt; 0, so column 1 becomes 170. The method assumes View is a GridView
        /// with at least two columns.
        /// </summary>
        private void lst_SizeChange(ListView listView)
        {
            GridView gridView = listView.View as GridView;
            gridView.Columns[0].Width = haba1.ActualWidth;
            // The guard keeps column 1 from getting a zero or negative width when the list is
            // narrower than column 0 plus the margin. In that case column 1 keeps its previous
            // width.
            if (listView.ActualWidth - gridView.Columns[0].ActualWidth - 25 > 0)
            {
                gridView.Columns[1].Width = listView.ActualWidth - gridView.Columns[0].ActualWidth - 30;
            }
        }

        /// <summary>
        /// Depth-first search of the visual tree for the first element whose runtime type is
        /// exactly the given type and whose Name equals the given name. Subclasses of the type do
        /// not match. It returns null for a null start element or when nothing matches. Each node
        /// is checked before its children, and the loop stops at the first child subtree that
        /// returns a hit.
        /// </summary>
        public static Visual GetDescendantByType(Visual element, Type type, string name)
        {
            if (element == null)
            {
                return null;
            }
            Visual obj = null;
            if (element.GetType() == type)
            {
                FrameworkElement frameworkElement = element as FrameworkElement;
                if (frameworkElement != null && frameworkElement.Name == name)
                {
                    return frameworkElement;
                }
            }
            obj = null;
            // ApplyTemplate builds a control's template children if they have not been built yet.
            // This makes elements inside an item or control template show up in GetChildrenCount
            // before the loop below walks them.
            if ((element is FrameworkElement))
            {
                (element as FrameworkElement).ApplyTemplate();
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                obj = GetDescendantByType(VisualTreeHelper.GetChild(element, i) as Visual, type, name);
                if (obj != null)
                {
                    break;
                }

            }
            return (obj);
        }

        /// <summary>
        /// Reruns the column sizing each time this list completes a layout pass, so the memo column
        /// follows changes in the width of the list or of haba1. The other LayoutUpdated handlers
        /// below do the same for their own lists.
        /// </summary>
        private void lst_IN_LayoutUpdated(object sender, EventArgs e)
        {
            lst_SizeChange(lst_IN);
        }

        private void lst_OUT_LayoutUpdated(object sender, EventArgs e)
        {
            lst_SizeChange(lst_OUT);
        }

        private void lst_FLG_LayoutUpdated(object sender, EventArgs e)
        {
            lst_SizeChange(lst_FLG);
        }

        private void lst_Ether_LayoutUpdated(object sender, EventArgs e)
        {
            lst_SizeChange(lst_Ether);
        }

        private void lst_TP_LayoutUpdated(object sender, EventArgs e)
        {
            lst_SizeChange(lst_TP);
        }

        private void lst_Multi_LayoutUpdated(object sender, EventArgs e)
        {
            lst_SizeChange(lst_Multi);
        }

        private void lst_Free_LayoutUpdated(object sender, EventArgs e)
        {
            lst_SizeChange(lst_Free);
        }

        private void lst_Tima_LayoutUpdated(object sender, EventArgs e)
        {
            lst_SizeChange(lst_Tima);
        }

        private void lst_Counta_LayoutUpdated(object sender, EventArgs e)
        {
            lst_SizeChange(lst_Counta);
        }

        private void lst_Clock_LayoutUpdated(object sender, EventArgs e)
        {
            lst_SizeChange(lst_Clock);
        }
        private void lst_TPClock_LayoutUpdated(object sender, EventArgs e)
        {
            lst_SizeChange(lst_TPClock);
        }

        private void lst_Serial_LayoutUpdated(object sender, EventArgs e)
        {
            lst_SizeChange(lst_Serial);
        }

        /// <summary>
        /// Hover effect for a header-like panel. It assumes the sender is a Grid whose first child
        /// is also a Grid. That inner grid grows from 27 to 29 units tall and gets a different
        /// solid background while the mouse is over it.
        /// </summary>
        private void Panel2_MouseEnter(object sender, MouseEventArgs e)
        {
            Grid panel = (Grid)(((Grid)sender).Children[0]);
            panel.Height = 29;
            panel.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0x44, 0x72, 0xC4));
        }

        /// <summary>
        /// Undoes the hover effect: the inner grid goes back to 27 units tall and the other
        /// background. The two handlers must stay paired, or a panel keeps its hover look after the
        /// mouse leaves.
        /// </summary>
        private void Panel2_MouseLeave(object sender, MouseEventArgs e)
        {
            Grid panel = (Grid)(((Grid)sender).Children[0]);
            panel.Height = 27;
            panel.Background = new SolidColorBrush(Color.FromArgb(0xFF, 0xA6, 0xA6, 0xA6));
        }

        /// <summary>
        /// Shows the memo length counter for the selected IN row only. Memo_Num_New first hides the
        /// counters of every kind, so any counter left visible in another list disappears. The loop
        /// then makes only the selected row visible. It uses the list's SelectedIndex, not the row
        /// that owns the focused box, so the two must agree for the right counter to show.
        /// </summary>
        private void IN_Memo_GotFocus(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();

            int index = lst_IN.SelectedIndex;
            // With no selection, SelectedIndex is -1. Every IN counter is hidden, and the method
            // returns so that -1 is never used as an array index.
            if (index < 0)
            {
                for (int ind = 0; ind < Common.IN_NUM; ind++)
                {
                    MainWindow.m_CommonData.signalIN[ind].MemoNumVisible = Visibility.Hidden;
                }
                return;
            }
            // Common.IN_NUM bounds the loop and must not exceed the length of signalIN. Exactly
            // one entry, the selected index, is set to Visible.
            for (int ind = 0; ind < Common.IN_NUM; ind++)
            {
                if (ind == index)
                {
                    MainWindow.m_CommonData.signalIN[index].MemoNumVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.m_CommonData.signalIN[ind].MemoNumVisible = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Works the same way as IN_Memo_GotFocus, but for the OUT list and signalOUT, bounded by
        /// Common.OUT_NUM.
        /// </summary>
        private void OUT_Memo_GotFocus(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();
            int index = lst_OUT.SelectedIndex;
            if (index < 0)
            {
                for (int ind = 0; ind < Common.OUT_NUM; ind++)
                {
                    MainWindow.m_CommonData.signalOUT[ind].MemoNumVisible = Visibility.Hidden;
                }
                return;
            }
            for (int ind = 0; ind < Common.OUT_NUM; ind++)
            {
                if (ind == index)
                {
                    MainWindow.m_CommonData.signalOUT[index].MemoNumVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.m_CommonData.signalOUT[ind].MemoNumVisible = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Works the same way as IN_Memo_GotFocus, but for the FLG list and signalFLAG, bounded by
        /// Common.FLG_NUM.
        /// </summary>
        private void FLG_Memo_GotFocus(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();
            int index = lst_FLG.SelectedIndex;
            if (index < 0)
            {
                for (int ind = 0; ind < Common.FLG_NUM; ind++)
                {
                    MainWindow.m_CommonData.signalFLAG[ind].MemoNumVisible = Visibility.Hidden;
                }
                return;
            }
            for (int ind = 0; ind < Common.FLG_NUM; ind++)
            {
                if (ind == index)
                {
                    MainWindow.m_CommonData.signalFLAG[index].MemoNumVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.m_CommonData.signalFLAG[ind].MemoNumVisible = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Works the same way as IN_Memo_GotFocus, but for the MULTI list and signalMulti, bounded
        /// by Common.Multi_NUM.
        /// </summary>
        private void Multi_Memo_GotFocus(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();
            int index = lst_Multi.SelectedIndex;
            if (index < 0)
            {
                for (int ind = 0; ind < Common.Multi_NUM; ind++)
                {
                    MainWindow.m_CommonData.signalMulti[ind].MemoNumVisible = Visibility.Hidden;
                }
                return;
            }
            for (int ind = 0; ind < Common.Multi_NUM; ind++)
            {
                if (ind == index)
                {
                    MainWindow.m_CommonData.signalMulti[index].MemoNumVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.m_CommonData.signalMulti[ind].MemoNumVisible = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Works the same way as IN_Memo_GotFocus, but for the FREE list and signalFREE, bounded by
        /// Common.Free_NUM.
        /// </summary>
        private void Free_Memo_GotFocus(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();
            int index = lst_Free.SelectedIndex;
            if (index < 0)
            {
                for (int ind = 0; ind < Common.Free_NUM; ind++)
                {
                    MainWindow.m_CommonData.signalFREE[ind].MemoNumVisible = Visibility.Hidden;
                }
                return;
            }
            for (int ind = 0; ind < Common.Free_NUM; ind++)
            {
                if (ind == index)
                {
                    MainWindow.m_CommonData.signalFREE[index].MemoNumVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.m_CommonData.signalFREE[ind].MemoNumVisible = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Works the same way as IN_Memo_GotFocus, but for the TP list and signalTP, bounded by
        /// Common.TP_NUM.
        /// </summary>
        private void TP_Memo_GotFocus(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();
            int index = lst_TP.SelectedIndex;
            if (index < 0)
            {
                for (int ind = 0; ind < Common.TP_NUM; ind++)
                {
                    MainWindow.m_CommonData.signalTP[ind].MemoNumVisible = Visibility.Hidden;
                }
                return;
            }
            for (int ind = 0; ind < Common.TP_NUM; ind++)
            {
                if (ind == index)
                {
                    MainWindow.m_CommonData.signalTP[index].MemoNumVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.m_CommonData.signalTP[ind].MemoNumVisible = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Works the same way as IN_Memo_GotFocus, but for the Ether list and signalETHER, bounded
        /// by Common.Ether_NUM.
        /// </summary>
        private void Ether_Memo_GotFocus(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();
            int index = lst_Ether.SelectedIndex;
            if (index < 0)
            {
                for (int ind = 0; ind < Common.Ether_NUM; ind++)
                {
                    MainWindow.m_CommonData.signalETHER[ind].MemoNumVisible = Visibility.Hidden;
                }
                return;
            }
            for (int ind = 0; ind < Common.Ether_NUM; ind++)
            {
                if (ind == index)
                {
                    MainWindow.m_CommonData.signalETHER[index].MemoNumVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.m_CommonData.signalETHER[ind].MemoNumVisible = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Works the same way as IN_Memo_GotFocus, but for the timer list and signalTIMER, bounded
        /// by Common.Tima_NUM.
        /// </summary>
        private void Tima_Memo_GotFocus(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();
            int index = lst_Tima.SelectedIndex;
            if (index < 0)
            {
                for (int ind = 0; ind < Common.Tima_NUM; ind++)
                {
                    MainWindow.m_CommonData.signalTIMER[ind].MemoNumVisible = Visibility.Hidden;
                }
                return;
            }
            for (int ind = 0; ind < Common.Tima_NUM; ind++)
            {
                if (ind == index)
                {
                    MainWindow.m_CommonData.signalTIMER[index].MemoNumVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.m_CommonData.signalTIMER[ind].MemoNumVisible = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Works the same way as IN_Memo_GotFocus, but for the counter list and signalCOUNTER,
        /// bounded by Common.Counta_NUM.
        /// </summary>
        private void Counta_Memo_GotFocus(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();
            int index = lst_Counta.SelectedIndex;
            if (index < 0)
            {
                for (int ind = 0; ind < Common.Counta_NUM; ind++)
                {
                    MainWindow.m_CommonData.signalCOUNTER[ind].MemoNumVisible = Visibility.Hidden;
                }
                return;
            }
            for (int ind = 0; ind < Common.Counta_NUM; ind++)
            {
                if (ind == index)
                {
                    MainWindow.m_CommonData.signalCOUNTER[index].MemoNumVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.m_CommonData.signalCOUNTER[ind].MemoNumVisible = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Works the same way as IN_Memo_GotFocus, but for the serial list and signalSERIAL,
        /// bounded by Common.Serial_NUM.
        /// </summary>
        private void Serial_Memo_GotFocus(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();
            int index = lst_Serial.SelectedIndex;
            if (index < 0)
            {
                for (int ind = 0; ind < Common.Serial_NUM; ind++)
                {
                    MainWindow.m_CommonData.signalSERIAL[ind].MemoNumVisible = Visibility.Hidden;
                }
                return;
            }
            for (int ind = 0; ind < Common.Serial_NUM; ind++)
            {
                if (ind == index)
                {
                    MainWindow.m_CommonData.signalSERIAL[index].MemoNumVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.m_CommonData.signalSERIAL[ind].MemoNumVisible = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Works the same way as IN_Memo_GotFocus, but for the clock list and signalJIKOKU, bounded
        /// by Common.Clock_NUM.
        /// </summary>
        private void Clock_Memo_GotFocus(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();
            int index = lst_Clock.SelectedIndex;
            if (index < 0)
            {
                for (int ind = 0; ind < Common.Clock_NUM; ind++)
                {
                    MainWindow.m_CommonData.signalJIKOKU[ind].MemoNumVisible = Visibility.Hidden;
                }
                return;
            }
            for (int ind = 0; ind < Common.Clock_NUM; ind++)
            {
                if (ind == index)
                {
                    MainWindow.m_CommonData.signalJIKOKU[index].MemoNumVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.m_CommonData.signalJIKOKU[ind].MemoNumVisible = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Works the same way as IN_Memo_GotFocus, but for the TP clock list and signalTPJIKOKU,
        /// bounded by Common.TPClock_NUM.
        /// </summary>
        private void TPClock_Memo_GotFocus(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();
            int index = lst_TPClock.SelectedIndex;
            if (index < 0)
            {
                for (int ind = 0; ind < Common.TPClock_NUM; ind++)
                {
                    MainWindow.m_CommonData.signalTPJIKOKU[ind].MemoNumVisible = Visibility.Hidden;
                }
                return;
            }
            for (int ind = 0; ind < Common.TPClock_NUM; ind++)
            {
                if (ind == index)
                {
                    MainWindow.m_CommonData.signalTPJIKOKU[index].MemoNumVisible = Visibility.Visible;
                }
                else
                {
                    MainWindow.m_CommonData.signalTPJIKOKU[ind].MemoNumVisible = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Moves keyboard focus on the element's own dispatcher at Input priority instead of at
        /// once. The Focus call therefore runs only after the current handler returns and work of
        /// higher priority already queued has run.
        /// </summary>
        public static class FocusHelper
        {
            public static void Focus(UIElement element)
            {
                // BeginInvoke does not wait for the work to finish. The element must still be in
                // the tree when the queued call runs for Focus to succeed, and a failed focus is
                // not reported back to the caller.
                element.Dispatcher.BeginInvoke(DispatcherPriority.Input,
                    new ThreadStart(() =>
                    {
                        element.Focus();
                    }));
            }
        }

        private void Text_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void OUT_Memo_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Resets one whole kind of signal to its defaults after the user confirms. The button's
        /// Name selects the kind, so names such as "INClear" must match the cases exactly; any
        /// other name changes nothing. Each row gets its default name, an empty memo, a command
        /// code and a 1-based number. The undo state is then refreshed.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            // The dialog text comes from a resource looked up by key, and FindResource throws if
            // that key is missing. A false return means the user declined, and nothing is changed.
            // This line uses the mainwindow property, which must already be set.
            if (false == mainwindow.MessageBox_Ex_Window(1, (int)MessageBoxEX.Err_Type.none, this.FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()))
            {
                return;
            }

            // UndoFlg is cleared for the whole reset and set again afterwards. The many property
            // writes below are meant to be handled as one change, and undo_redo_setting is called
            // only once, at the end.
            Common.UndoFlg = false;

            string name = ((Button)sender).Name.ToString();
            switch (name)
            {
                case "INClear":
                    // Default rows are named "IN1", "IN2", and so on. strCommand is the 1-based
                    // number written as 4-digit uppercase hexadecimal, so index 0 gives "0001" and
                    // index 9 gives "000A". The loop uses CommonData.IN_NUM, not Common.IN_NUM as
                    // the focus handlers do.
                    for (int ind = 0; ind < CommonData.IN_NUM; ind++)
                    {
                        MainWindow.m_CommonData.signalIN[ind].strName = "IN" + (ind + 1);
                        MainWindow.m_CommonData.signalIN[ind].strMemo = "";
                        MainWindow.m_CommonData.signalIN[ind].strCommand = (ind + 1 + 0).ToString("X4");
                        MainWindow.m_CommonData.signalIN[ind].strNo = (ind + 1).ToString();
                    }
                    break;

                case "OUTClear":
                    for (int ind = 0; ind < CommonData.OUT_NUM; ind++)
                    {
                        MainWindow.m_CommonData.signalOUT[ind].strName = "OUT" + (ind + 1);
                        MainWindow.m_CommonData.signalOUT[ind].strMemo = "";
                        // Each kind adds its own fixed offset to the index before formatting. For
                        // OUT, index 0 gives 2, which becomes "0002", and index 14 gives 16, which
                        // becomes "0010".
                        MainWindow.m_CommonData.signalOUT[ind].strCommand = (ind + 2).ToString("X4");
                        MainWindow.m_CommonData.signalOUT[ind].strNo = (ind + 1).ToString();
                    }
                    break;

                case "FLGClear":
                    for (int ind = 0; ind < CommonData.FLAG_NUM; ind++)
                    {
                        MainWindow.m_CommonData.signalFLAG[ind].strName = "FLG" + (ind + 1);
                        MainWindow.m_CommonData.signalFLAG[ind].strMemo = "";
                        MainWindow.m_CommonData.signalFLAG[ind].strCommand = (ind + 3).ToString("X4");
                        MainWindow.m_CommonData.signalFLAG[ind].strNo = (ind + 1).ToString();
                    }
                    break;

                case "EtherClear":
                    for (int ind = 0; ind < CommonData.ETHER_NUM; ind++)
                    {
                        MainWindow.m_CommonData.signalETHER[ind].strName = "Ether" + (ind + 1);
                        MainWindow.m_CommonData.signalETHER[ind].strMemo = "";
                        MainWindow.m_CommonData.signalETHER[ind].strCommand = (ind + 4).ToString("X4");
                        MainWindow.m_CommonData.signalETHER[ind].strNo = (ind + 1).ToString();
                    }
                    break;

                case "TPClear":
                    for (int ind = 0; ind < CommonData.TP_NUM; ind++)
                    {
                        MainWindow.m_CommonData.signalTP[ind].strName = "TP" + (ind + 1);
                        MainWindow.m_CommonData.signalTP[ind].strMemo = "";
                        MainWindow.m_CommonData.signalTP[ind].strCommand = (ind + 5).ToString("X4");
                        MainWindow.m_CommonData.signalTP[ind].strNo = (ind + 1).ToString();
                    }
                    break;

                case "MultiClear":
                    for (int ind = 0; ind < CommonData.MULTI_BIT_NUM; ind++)
                    {
                        MainWindow.m_CommonData.signalMulti[ind].strName = "MULTI" + (ind + 1);
                        MainWindow.m_CommonData.signalMulti[ind].strMemo = "";
                        MainWindow.m_CommonData.signalMulti[ind].strCommand = (ind + 6).ToString("X4");
                        MainWindow.m_CommonData.signalMulti[ind].strNo = (ind + 1).ToString();
                    }
                    break;

                case "FreeClear":
                    for (int ind = 0; ind < CommonData.FREE_NUM; ind++)
                    {
                        MainWindow.m_CommonData.signalFREE[ind].strName = "FREE" + (ind + 1);
                        MainWindow.m_CommonData.signalFREE[ind].strMemo = "";
                        MainWindow.m_CommonData.signalFREE[ind].strCommand = (ind + 7).ToString("X4");
                        MainWindow.m_CommonData.signalFREE[ind].strNo = (ind + 1).ToString();
                    }
                    break;

                case "TimaClear":
                    for (int ind = 0; ind < CommonData.TIMER_NUM; ind++)
                    {
                        MainWindow.m_CommonData.signalTIMER[ind].strName = "TMR" + (ind + 1);
                        MainWindow.m_CommonData.signalTIMER[ind].strMemo = "";
                        MainWindow.m_CommonData.signalTIMER[ind].strCommand = (ind + 8).ToString("X4");
                        MainWindow.m_CommonData.signalTIMER[ind].strNo = (ind + 1).ToString();
                    }
                    break;

                case "CountaClear":
                    for (int ind = 0; ind < CommonData.COUNTER_NUM; ind++)
                    {
                        MainWindow.m_CommonData.signalCOUNTER[ind].strName = "CNT" + (ind + 1);
                        MainWindow.m_CommonData.signalCOUNTER[ind].strMemo = "";
                        MainWindow.m_CommonData.signalCOUNTER[ind].strCommand = (ind + 9).ToString("X4");
                        MainWindow.m_CommonData.signalCOUNTER[ind].strNo = (ind + 1).ToString();
                    }
                    break;

                case "ClockClear":
                    for (int ind = 0; ind < CommonData.JIKOKU_NUM; ind++)
                    {
                        MainWindow.m_CommonData.signalJIKOKU[ind].strName = "CLK" + (ind + 1);
                        MainWindow.m_CommonData.signalJIKOKU[ind].strMemo = "";
                        // Clock rows use an offset of 14: index 0 becomes "000E" and index 2
                        // becomes 16, which is "0010".
                        MainWindow.m_CommonData.signalJIKOKU[ind].strCommand = (ind + 14).ToString("X4");
                        MainWindow.m_CommonData.signalJIKOKU[ind].strNo = (ind + 1).ToString();
                    }
                    break;

                case "TPClockClear":
                    for (int ind = 0; ind < CommonData.TPJIKOKU_NUM; ind++)
                    {
                        MainWindow.m_CommonData.signalTPJIKOKU[ind].strName = "TP_CLK" + (ind + 1);
                        MainWindow.m_CommonData.signalTPJIKOKU[ind].strMemo = "";
                        // TP clock rows use an offset of 28: index 0 becomes "001C" and index 3
                        // becomes 31, which is "001F". Their names keep the underscore form
                        // "TP_CLK" + number, which Text_TextChanged relies on after digits are
                        // stripped.
                        MainWindow.m_CommonData.signalTPJIKOKU[ind].strCommand = (ind + 28).ToString("X4");
                        MainWindow.m_CommonData.signalTPJIKOKU[ind].strNo = (ind + 1).ToString();
                    }
                    break;

                case "SerialClear":
                    for (int ind = 0; ind < CommonData.SERIAL_NUM; ind++)
                    {
                        MainWindow.m_CommonData.signalSERIAL[ind].strName = "SER" + (ind + 1);
                        MainWindow.m_CommonData.signalSERIAL[ind].strMemo = "";
                        // Serial rows use an offset of 10, so index 0 becomes "000A" and index 5
                        // becomes "000F".
                        MainWindow.m_CommonData.signalSERIAL[ind].strCommand = (ind + 10).ToString("X4");
                        MainWindow.m_CommonData.signalSERIAL[ind].strNo = (ind + 1).ToString();
                    }
                    break;

                default:
                    break;
            }
            // Undo tracking is switched back on only after the loop has finished, and
            // undo_redo_setting then records the state left by the reset.
            Common.UndoFlg = true;
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// When a memo box loses focus, every length counter is hidden and the undo state is
        /// refreshed. The keystrokes already copied into shared data by Text_TextChanged can then
        /// be taken up by the undo handling in one step.
        /// </summary>
        private void Text_LostFocus_1(object sender, RoutedEventArgs e)
        {
            Memo_Num_New();
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// Sets MemoNumVisible to Hidden for every entry of all twelve signal arrays, so no length
        /// counter stays visible anywhere. The GotFocus handlers call this before showing one
        /// counter, and Text_LostFocus_1 calls it on leaving a box. Each loop uses the Common.*_NUM
        /// bound for its kind, and each bound must not exceed its array's length.
        /// </summary>
        private void Memo_Num_New()
        {
            for (int ind = 0; ind < Common.IN_NUM; ind++)
            {
                MainWindow.m_CommonData.signalIN[ind].MemoNumVisible = Visibility.Hidden;
            }
            for (int ind = 0; ind < Common.OUT_NUM; ind++)
            {
                MainWindow.m_CommonData.signalOUT[ind].MemoNumVisible = Visibility.Hidden;
            }
            for (int ind = 0; ind < Common.FLG_NUM; ind++)
            {
                MainWindow.m_CommonData.signalFLAG[ind].MemoNumVisible = Visibility.Hidden;
            }
            for (int ind = 0; ind < Common.Multi_NUM; ind++)
            {
                MainWindow.m_CommonData.signalMulti[ind].MemoNumVisible = Visibility.Hidden;
            }
            for (int ind = 0; ind < Common.Free_NUM; ind++)
            {
                MainWindow.m_CommonData.signalFREE[ind].MemoNumVisible = Visibility.Hidden;
            }
            for (int ind = 0; ind < Common.TP_NUM; ind++)
            {
                MainWindow.m_CommonData.signalTP[ind].MemoNumVisible = Visibility.Hidden;
            }
            for (int ind = 0; ind < Common.Ether_NUM; ind++)
            {
                MainWindow.m_CommonData.signalETHER[ind].MemoNumVisible = Visibility.Hidden;
            }
            for (int ind = 0; ind < Common.Tima_NUM; ind++)
            {
                MainWindow.m_CommonData.signalTIMER[ind].MemoNumVisible = Visibility.Hidden;
            }
            for (int ind = 0; ind < Common.Counta_NUM; ind++)
            {
                MainWindow.m_CommonData.signalCOUNTER[ind].MemoNumVisible = Visibility.Hidden;
            }
            for (int ind = 0; ind < Common.Serial_NUM; ind++)
            {
                MainWindow.m_CommonData.signalSERIAL[ind].MemoNumVisible = Visibility.Hidden;
            }
            for (int ind = 0; ind < Common.Clock_NUM; ind++)
            {
                MainWindow.m_CommonData.signalJIKOKU[ind].MemoNumVisible = Visibility.Hidden;
            }
            for (int ind = 0; ind < Common.TPClock_NUM; ind++)
            {
                MainWindow.m_CommonData.signalTPJIKOKU[ind].MemoNumVisible = Visibility.Hidden;
            }
        }
    }
}
