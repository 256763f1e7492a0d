/*
 * Lets the user pick a function unit in a tree and edit it in a single panel,
 * pnl_UserControl_Chenge, keeping the tree's labels and on/off icons in step with the shared data
 * held in Common and MainWindow.m_CommonData. Selecting a leaf makes it Common.tree_Select_Info.
 * Func_Disp_Open then builds the editor view for its Item kind (0 to 10) and records Item and the
 * 1-based Tag in Common.g_Func_SelectItem, and Disp_Chenge loads the stored unit at index Tag - 1,
 * its error entries and its bindings into that view. Disp_Chenge also rebuilds every Clock unit's
 * display texts, copies them into matching program entries and calls Disp_Tree_Chenge, which makes
 * it the closing step of selection, paste, reset and icon clicks. Copy and paste handlers replace
 * one unit with a deep copy of another of the same kind, and a right-click menu resets a unit
 * after confirmation through MainWindow's reset methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Main_Function.xaml の相互作用ロジック
    /// </summary>
    public partial class Main_Function : UserControl
    {
        /// <summary>
        /// Backing field for mainwindow; it stays null until a caller assigns the property, and
        /// nothing in this control assigns it.
        /// </summary>
        private MainWindow _mainwindow;
        /// <summary>
        /// Owning window. The paste handler, Image_MouseDown and MenuItem_Click call its message
        /// box, reset and error-clear methods and read its ON image through this property, so it
        /// has to be assigned before the user can trigger any of them.
        /// </summary>
        public MainWindow mainwindow
        {
            get
            {
                return _mainwindow;
            }
            set
            {
                _mainwindow = value;
            }
        }

        /// <summary>
        /// Icons for a leaf's enabled (ON) and disabled (OFF) state. The empty images created by
        /// these initializers are replaced in the constructor, and Tree_Ene, Tree_EneNot and
        /// Disp_Tree_Chenge hand these same two instances to the tree nodes.
        /// </summary>
        BitmapImage bmpImage_OFF = new BitmapImage();
        BitmapImage bmpImage_ON = new BitmapImage();

        //フォルダー検索用
        int found_num = 100;

        /// <summary>
        /// Sets up the control: binds the XAML to Common.chenge, loads the state icons from the
        /// application's resources and points the tree at the shared Common.cTreeViewDatas, so the
        /// tree nodes are the same objects that the rest of this control reads and edits.
        /// </summary>
        public Main_Function()
        {
            InitializeComponent();
            // Bindings in the XAML that name no source resolve against Common.chenge, the object
            // whose Set_ methods Disp_Chenge calls to push values into the editors; views added to
            // the panel inherit this context unless they set their own.
            DataContext = Common.chenge;

            // Pack URIs load the images from resources compiled into the application, so no file
            // on disk is read; a missing resource makes the BitmapImage constructor throw here,
            // while the control is being created.
            bmpImage_OFF = new BitmapImage(new Uri("pack://application:,,,/Resources/circle_off.png"));
            bmpImage_ON = new BitmapImage(new Uri("pack://application:,,,/Resources/circle_on.png"));
            // The pen images go into static Common fields rather than into this instance, so any
            // code reading Common.bmpImage_Name_Nomal and Common.bmpImage_Name_ON sees them once
            // this constructor has run at least once.
            Common.bmpImage_Name_Nomal = new BitmapImage(new Uri("pack://application:,,,/Resources/pen_nomal.png"));
            Common.bmpImage_Name_ON = new BitmapImage(new Uri("pack://application:,,,/Resources/pen_on.png"));

            // The tree shows the shared list directly. Roots are looked up by position elsewhere
            // (Disp_Tree_Chenge switches on the root index, cmb_SelectionChanged indexes by combo
            // position), so the root order has to match the Item numbering used throughout this
            // control.
            Treeview.ItemsSource = Common.cTreeViewDatas;

        }

        /// <summary>
        /// Lets the dispatcher run queued work before returning. A nested frame is pushed, and a
        /// callback queued at Background priority ends it, so every pending operation of higher
        /// priority, such as layout, rendering and input, is processed before this method returns.
        /// </summary>
        private void DoEvents()
        {
            var frame = new DispatcherFrame();
            // The callback receives the frame as its argument and sets Continue to false, which
            // makes the PushFrame call below return once the dispatcher reaches this
            // Background-priority item.
            var callback = new DispatcherOperationCallback(obj =>
            {
                ((DispatcherFrame)obj).Continue = false;
                return null;
            });
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, callback, frame);
            // PushFrame blocks in a nested message loop on the current thread; control comes back
            // here only after the queued callback has run.
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Shows the ON icon on the selected leaf without touching the unit's EneDisa value, so the
        /// icon is overwritten from EneDisa by Disp_Tree_Chenge on the next refresh.
        /// MainWindow.undo_redo_setting runs first, even when the checks below return early.
        /// </summary>
        public void Tree_Ene()
        {
            MainWindow.undo_redo_setting();
            // A node with no label text is left alone, as is a parent node (one with a child
            // list); only a labelled leaf gets the new image.
            if (Common.tree_Select_Info.Func_tree == null)
            {
                return;
            }
            else
            {
                if (Common.tree_Select_Info.Func_tree_childoren != null)
                    return;
                else
                {
                    Common.tree_Select_Info.Set_Func_tree_Image(bmpImage_ON);
                }
            }
        }
        /// <summary>
        /// Counterpart of Tree_Ene that puts the OFF icon on the selected leaf under the same
        /// checks; like Tree_Ene it changes the image and not the stored data, and calls
        /// MainWindow.undo_redo_setting before the checks.
        /// </summary>
        public void Tree_EneNot()
        {
            MainWindow.undo_redo_setting();
            if (Common.tree_Select_Info.Func_tree == null)
            {
                return;
            }
            else
            {
                if (Common.tree_Select_Info.Func_tree_childoren != null)
                    return;
                else
                {
                    Common.tree_Select_Info.Set_Func_tree_Image(bmpImage_OFF);
                }
            }
        }

        /// <summary>
        /// Handles a tree selection. Leaves become Common.tree_Select_Info, reselecting the unit
        /// already shown returns before the editor is rebuilt, and otherwise Func_Disp_Open builds
        /// the view and Disp_Chenge fills it.
        /// </summary>
        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // With an empty tree there is no node to work with, so the event is ignored.
            if (Common.cTreeViewDatas.Count == 0)
                return;

            // Items in this tree come from Common.cTreeViewDatas, so the new selection is cast to
            // the node type those lists hold.
            Common.CTreeViewData cTreeViewData = (Common.CTreeViewData)e.NewValue;

            // Parent nodes (those with a child list) are not editable units, so selecting one
            // leaves tree_Select_Info and the editor panel as they were.
            if (cTreeViewData.Func_tree_childoren == null)
            {
                Common.tree_Select_Info = cTreeViewData;
            }
            else
            {
                return;
            }

            // When an editor is showing and g_Func_SelectItem still names the same Item and Tag,
            // the view is kept. E.g. after Item 0 Tag 3 is opened, g_Func_SelectItem is {0, 3};
            // reselecting that node returns here, while Tag 4 rebuilds. With an empty panel the
            // comparison is skipped and the view is built.
            if (pnl_UserControl_Chenge.Children.Count > 0)
            {
                if (Common.tree_Select_Info.Item == Common.g_Func_SelectItem[0] && Common.tree_Select_Info.Tag == Common.g_Func_SelectItem[1])
                {
                    return;
                }
            }
            // Order matters: Func_Disp_Open creates the view and records g_Func_SelectItem, and
            // Disp_Chenge casts pnl_UserControl_Chenge.Children[0] and indexes data by
            // g_Func_SelectItem[1] - 1, so both need the new view and the new selection in place.
            Func_Disp_Open();
            Disp_Chenge();


        }
        /// <summary>
        /// Replaces the editor panel's content with a new view for tree_Select_Info's Item kind and
        /// records Item and Tag in Common.g_Func_SelectItem. It only builds and wires controls;
        /// loading the unit's values is left to Disp_Chenge. Every view and detail control created
        /// here gets mainFunc = this so it can call back into this control, and an Item outside 0
        /// to 10 changes nothing.
        /// </summary>
        public void Func_Disp_Open()
        {
            // A node without label text is skipped; the leaf check below then excludes parent
            // nodes.
            if (Common.tree_Select_Info.Func_tree == null)
            {
                return;
            }
            if (Common.tree_Select_Info.Func_tree_childoren == null)
            {
                if (Common.tree_Select_Info.Item == 0)
                {
                    // g_Func_SelectItem[0] holds the Item kind and [1] the Tag, which is 1-based
                    // for numbered units. Disp_Chenge reads the stored unit at
                    // g_Func_SelectItem[1] - 1, so Tag 3 maps to g_Func_Tima[2].
                    Common.g_Func_SelectItem[0] = 0;
                    Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;

                    // The previous view is dropped before the new one is added, keeping a single
                    // child in the panel; Disp_Chenge and the paste handler read that child as
                    // Children[0].
                    pnl_UserControl_Chenge.Children.Clear();

                    // The Tima view is the host and the Func_Tima_Pro created next is its detail
                    // part; both get a reference to this control through mainFunc.
                    Func_Tima window1 = new Func_Tima();
                    window1.mainFunc = this;

                    Func_Tima_Pro window2 = new Func_Tima_Pro();
                    window2.mainFunc = this;
                    // The detail control is appended after whatever pnl_pro already holds.
                    // Disp_Chenge reads it back as pnl_pro.Children[1], which is where it lands
                    // when pnl_pro starts with one child.
                    window1.pnl_pro.Children.Add(window2);

                    // Stretch on both the control and its content lets the view fill the panel in
                    // both directions; the same four settings are applied to every view built in
                    // this method.
                    window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalAlignment = VerticalAlignment.Stretch;

                    window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalContentAlignment = VerticalAlignment.Stretch;
                    pnl_UserControl_Chenge.Children.Add(window1);

                    // The header label reads the kind's abbreviation followed by the Tag, e.g.
                    // Tima_Abb followed by "3" for Tag 3; Items 0, 1, 2, 3, 10 and numbered Item 5
                    // units set such a header.
                    Common.chenge.Set_Func_tima_lbl1_Text(Common.Tima_Abb + Common.tree_Select_Info.Tag.ToString());
                }
                else if (Common.tree_Select_Info.Item == 1)
                {
                    Common.g_Func_SelectItem[0] = 1;
                    Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;

                    pnl_UserControl_Chenge.Children.Clear();

                    // Built the same way as the Tima view: a host plus a Func_Counta_Pro detail
                    // control, which Disp_Chenge reads back as pnl_pro.Children[1].
                    Func_Counta window1 = new Func_Counta();
                    window1.mainFunc = this;

                    Func_Counta_Pro window2 = new Func_Counta_Pro();
                    window2.mainFunc = this;
                    window1.pnl_pro.Children.Add(window2);

                    window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalAlignment = VerticalAlignment.Stretch;

                    window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalContentAlignment = VerticalAlignment.Stretch;
                    pnl_UserControl_Chenge.Children.Add(window1);

                    Common.chenge.Set_Func_counta_lbl1_Text(Common.Counta_Abb + Common.tree_Select_Info.Tag.ToString());
                }
                else if (Common.tree_Select_Info.Item == 2)
                {
                    Common.g_Func_SelectItem[0] = 2;
                    Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;
                    pnl_UserControl_Chenge.Children.Clear();

                    // The Multi view has no separate detail control; Disp_Chenge fills this view
                    // itself. It keeps side margins of 10 with no top or bottom margin.
                    Func_Multi window1 = new Func_Multi();
                    window1.mainFunc = this;
                    window1.Margin = new Thickness() { Left = 10, Right = 10, Top = 0, Bottom = 0 };

                    window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalAlignment = VerticalAlignment.Stretch;

                    window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalContentAlignment = VerticalAlignment.Stretch;
                    pnl_UserControl_Chenge.Children.Add(window1);

                    Common.chenge.Set_Func_multi_lbl1_Text(Common.Multi_Abb + Common.tree_Select_Info.Tag.ToString());
                }
                else if (Common.tree_Select_Info.Item == 3)
                {
                    Common.g_Func_SelectItem[0] = 3;
                    Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;

                    pnl_UserControl_Chenge.Children.Clear();

                    // Disp_Chenge reads this detail control back as pnl_pro.Children[0] and fills
                    // it with generated buttons, so nothing may be placed in pnl_pro ahead of it.
                    // The Free view keeps a margin of 10 on all sides.
                    Func_Free window1 = new Func_Free();
                    window1.mainFunc = this;
                    window1.Margin = new Thickness() { Left = 10, Right = 10, Top = 10, Bottom = 10 };

                    Func_Free_Pro window2 = new Func_Free_Pro();
                    window2.mainFunc = this;
                    window1.pnl_pro.Children.Add(window2);

                    window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalAlignment = VerticalAlignment.Stretch;

                    window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalContentAlignment = VerticalAlignment.Stretch;
                    pnl_UserControl_Chenge.Children.Add(window1);

                    Common.chenge.Set_Func_free_lbl1_Text(Common.Free_Abb + Common.tree_Select_Info.Tag.ToString());
                }
                else if (Common.tree_Select_Info.Item == 4)
                {
                    // Item 4 has two fixed nodes: Tag 0 opens Func_Barcode and Tag 1 opens
                    // Func_Text_Set. For any other Tag the selection is recorded but the panel
                    // keeps its previous content.
                    Common.g_Func_SelectItem[0] = 4;
                    Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;
                    if (Common.tree_Select_Info.Tag == 0)
                    {
                        pnl_UserControl_Chenge.Children.Clear();
                        Func_Barcode window1 = new Func_Barcode();
                        window1.mainFunc = this;
                        window1.Margin = new Thickness() { Left = 10, Right = 10, Top = 0, Bottom = 0 };

                        window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                        window1.VerticalAlignment = VerticalAlignment.Stretch;

                        window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                        window1.VerticalContentAlignment = VerticalAlignment.Stretch;

                        pnl_UserControl_Chenge.Children.Add(window1);
                    }
                    else if (Common.tree_Select_Info.Tag == 1)
                    {
                        pnl_UserControl_Chenge.Children.Clear();
                        Func_Text_Set window1 = new Func_Text_Set();
                        window1.mainFunc = this;
                        window1.Margin = new Thickness() { Left = 10, Right = 10, Top = 0, Bottom = 0 };

                        window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                        window1.VerticalAlignment = VerticalAlignment.Stretch;

                        window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                        window1.VerticalContentAlignment = VerticalAlignment.Stretch;

                        pnl_UserControl_Chenge.Children.Add(window1);
                    }

                }
                else if (Common.tree_Select_Info.Item == 5)
                {
                    // Tag 0 is the shared serial settings node, and every other Tag is a numbered
                    // serial unit whose stored data is at Tag - 1. The settings node's header
                    // comes from the ComMachineSet resource instead of an abbreviation plus
                    // number.
                    Common.g_Func_SelectItem[0] = 5;
                    Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;
                    if (Common.tree_Select_Info.Tag == 0)
                    {
                        pnl_UserControl_Chenge.Children.Clear();
                        Func_Serial_Set window1 = new Func_Serial_Set();
                        window1.mainFunc = this;

                        // Serial views use no margin at all, unlike the Multi, Free and barcode
                        // views.
                        window1.Margin = new Thickness() { Left = 0, Right = 0, Top = 0, Bottom = 0 };

                        window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                        window1.VerticalAlignment = VerticalAlignment.Stretch;

                        window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                        window1.VerticalContentAlignment = VerticalAlignment.Stretch;

                        pnl_UserControl_Chenge.Children.Add(window1);

                        Common.chenge.Set_Func_serial_set_lbl1_Text(FindResource("ComMachineSet").ToString());
                    }
                    else
                    {
                        pnl_UserControl_Chenge.Children.Clear();
                        Func_Serial window1 = new Func_Serial();
                        window1.mainFunc = this;

                        window1.Margin = new Thickness() { Left = 0, Right = 0, Top = 0, Bottom = 0 };

                        Func_Serial_Pro window2 = new Func_Serial_Pro();
                        window2.Margin = new Thickness() { Left = 0, Right = 0, Top = 0, Bottom = 0 };
                        window2.mainFunc = this;
                        // Func_Serial_Pro keeps a reference to its host view through serial, in
                        // addition to mainFunc pointing at this control; Disp_Chenge later reads
                        // it as pnl_pro.Children[0].
                        window2.serial = window1;
                        window1.pnl_pro.Children.Add(window2);

                        window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                        window1.VerticalAlignment = VerticalAlignment.Stretch;

                        window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                        window1.VerticalContentAlignment = VerticalAlignment.Stretch;
                        pnl_UserControl_Chenge.Children.Add(window1);

                        // The header for a numbered unit is Serial_Abb followed by the Tag, so Tag
                        // 2 reads Serial_Abb + "2" even though its data sits at index 1.
                        Common.chenge.Set_Func_serial_lbl1_Text(Common.Serial_Abb + Common.tree_Select_Info.Tag.ToString());
                    }
                }
                else if (Common.tree_Select_Info.Item == 6)
                {
                    // Items 6 to 9 are single-instance views and get no header text here. For Item
                    // 6, Disp_Chenge replaces the view built here with a new Func_Barcode_Other
                    // before binding it.
                    Common.g_Func_SelectItem[0] = 6;
                    Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;
                    pnl_UserControl_Chenge.Children.Clear();
                    Func_Barcode_Other window1 = new Func_Barcode_Other();
                    window1.mainFunc = this;
                    window1.Margin = new Thickness() { Left = 10, Right = 10, Top = 0, Bottom = 0 };

                    window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalAlignment = VerticalAlignment.Stretch;

                    window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalContentAlignment = VerticalAlignment.Stretch;
                    pnl_UserControl_Chenge.Children.Add(window1);
                }
                else if (Common.tree_Select_Info.Item == 7)
                {
                    Common.g_Func_SelectItem[0] = 7;
                    Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;
                    pnl_UserControl_Chenge.Children.Clear();
                    // Func_INIT, Func_ONOFFroop and Func_Hardtima are added without a margin or
                    // detail control; Disp_Chenge reuses them as they are.
                    Func_INIT window1 = new Func_INIT();
                    window1.mainFunc = this;
                    window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalAlignment = VerticalAlignment.Stretch;

                    window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalContentAlignment = VerticalAlignment.Stretch;
                    pnl_UserControl_Chenge.Children.Add(window1);
                }
                else if (Common.tree_Select_Info.Item == 8)
                {
                    Common.g_Func_SelectItem[0] = 8;
                    Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;
                    pnl_UserControl_Chenge.Children.Clear();
                    Func_ONOFFroop window1 = new Func_ONOFFroop();
                    window1.mainFunc = this;
                    window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalAlignment = VerticalAlignment.Stretch;

                    window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalContentAlignment = VerticalAlignment.Stretch;
                    pnl_UserControl_Chenge.Children.Add(window1);
                }
                else if (Common.tree_Select_Info.Item == 9)
                {
                    Common.g_Func_SelectItem[0] = 9;
                    Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;
                    pnl_UserControl_Chenge.Children.Clear();
                    Func_Hardtima window1 = new Func_Hardtima();
                    window1.mainFunc = this;
                    window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalAlignment = VerticalAlignment.Stretch;

                    window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalContentAlignment = VerticalAlignment.Stretch;
                    pnl_UserControl_Chenge.Children.Add(window1);
                }
                else if (Common.tree_Select_Info.Item == 10)
                {
                    Common.g_Func_SelectItem[0] = 10;
                    Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;
                    pnl_UserControl_Chenge.Children.Clear();
                    // Same layout as the Tima and Counta views: Disp_Chenge reads Func_Clock_Pro
                    // back as pnl_pro.Children[1].
                    Func_Clock window1 = new Func_Clock();
                    window1.mainFunc = this;
                    Func_Clock_Pro window2 = new Func_Clock_Pro();
                    window2.mainFunc = this;
                    window1.pnl_pro.Children.Add(window2);
                    window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalAlignment = VerticalAlignment.Stretch;

                    window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalContentAlignment = VerticalAlignment.Stretch;
                    pnl_UserControl_Chenge.Children.Add(window1);

                    Common.chenge.Set_Func_clock_lbl1_Text(Common.Clock_Abb + Common.tree_Select_Info.Tag.ToString());
                }
            }
        }


        /// <summary>
        /// Hover highlight: paints the label an opaque light blue (143, 170, 220) with a new brush
        /// on each call. It is static so other controls can call it without an instance of this
        /// class.
        /// </summary>
        public static void Label_Enter(Label lbl)
        {
            lbl.Background = new SolidColorBrush(Color.FromArgb(255, 143, 170, 220));
        }

        /// <summary>
        /// Ends the hover highlight by painting the label opaque white, rather than restoring
        /// whatever background it had before Label_Enter.
        /// </summary>
        public static void Label_Leave(Label lbl)
        {
            lbl.Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
        }

        //演算値右クリックメニューここから
        #region
        private void TreeViewItem_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 選択する
            TreeViewItem item = sender as TreeViewItem;
            // The item under the mouse is selected before any menu opens; that selection runs
            // TreeView_SelectedItemChanged, and it is what MenuItem_Click later reads from
            // Treeview.SelectedItem. Marking the event handled keeps parent items from handling
            // the same click.
            if (item != null)
            {
                item.IsSelected = true;
                e.Handled = true;
            }
            // The node comes from the item's DataContext, which is the CTreeViewData the tree
            // generated this item for.
            Common.CTreeViewData cTreeViewData = (Common.CTreeViewData)item.DataContext;

            // Nodes with Tag 9999 and those of Item 4, 6, 7, 8 and 9 get a menu whose single entry
            // runs MenuItem_Click. A new ContextMenu is built on every right-click and set on the
            // whole Treeview, replacing whatever menu the previous right-click left there.
            if (cTreeViewData.Tag == 9999 || cTreeViewData.Item == 4 || cTreeViewData.Item == 6 || cTreeViewData.Item == 7 || cTreeViewData.Item == 8 || cTreeViewData.Item == 9)
            {
                ContextMenu contextMenu = new ContextMenu();

                MenuItem menuItem = new MenuItem();
                menuItem.Click += MenuItem_Click;
                // The entry text comes from a string resource, so it follows whichever resource
                // dictionary is loaded.
                menuItem.Header = FindResource("初期化").ToString();
                contextMenu.Items.Add(menuItem);

                Treeview.ContextMenu = contextMenu;
            }
            else if (cTreeViewData.Tag == 0 && cTreeViewData.Item == 5)
            {
                ContextMenu contextMenu = new ContextMenu();

                MenuItem menuItem = new MenuItem();
                menuItem.Click += MenuItem_Click;
                menuItem.Header = FindResource("初期化").ToString();
                contextMenu.Items.Add(menuItem);

                Treeview.ContextMenu = contextMenu;
            }

            else
            {
                // Every other node, including numbered units of Items 0, 1, 2, 3 and 10, uses
                // tree_menu.
                Treeview.ContextMenu = tree_menu;
            }


        }
        /// <summary>
        /// Copy stores only which unit was chosen, not its data. The paste handler deep-copies the
        /// source at paste time, so edits made to the source between copy and paste are carried
        /// over.
        /// </summary>
        private void MenuItem_Copy_Click(Object sender,RoutedEventArgs e)
        {
            kopipe_Item = Common.tree_Select_Info.Item;
            kopipe_Tag = Common.tree_Select_Info.Tag;
        }
        /// <summary>
        /// Overwrites the selected unit with a deep copy of the unit recorded by the copy handler,
        /// for Items 0, 1, 2, 3, 5 and 10, and then refreshes the editor. The copy replaces the
        /// list entry by RemoveAt and Insert at the same index, so the list keeps its length.
        /// </summary>
        private void MenuItem_Peast_Click(Object sender, RoutedEventArgs e)
        {
            // Pasting across kinds is refused with a message. Because kopipe_Item starts at 0,
            // pasting before any copy onto a unit whose Item is not 0 also ends here.
            if (kopipe_Item != Common.tree_Select_Info.Item)
            {
                mainwindow.MessageBox_Ex_Window(0, 1, FindResource("貼り付け先の項目が、").ToString() + "\n" + FindResource("コピー元と異なります。")?.ToString());
                return;
            }

            // kopipe_Tag is 0 before any copy and after copying a Tag-0 node such as the serial
            // settings node; with no numbered source, paste does nothing.
            if (kopipe_Tag == 0)
            {
                return;
            }
            // Items 4, 6, 7, 8 and 9 have no branch below, so pasting onto them does nothing after
            // the two checks.
            if (Common.tree_Select_Info.Item == 0)
            {
                // Example: after copying Tag 2 and pasting onto Tag 5, entry 1 is deep-copied,
                // entry 4 is removed and the copy is inserted at index 4. Pasting a unit onto
                // itself replaces it with a copy of itself.
                Common.G_Func_Tima i1 = CopyHelper.DeepCopy(Common.g_Func_Tima[kopipe_Tag - 1]);
                Common.g_Func_Tima.RemoveAt(Common.tree_Select_Info.Tag - 1);
                Common.g_Func_Tima.Insert(Common.tree_Select_Info.Tag - 1, i1);
                    Disp_Chenge();
            }
            else if (Common.tree_Select_Info.Item == 1)
            {
                Common.G_Func_Counta i1 = CopyHelper.DeepCopy(Common.g_Func_Counta[kopipe_Tag - 1]);
                Common.g_Func_Counta.RemoveAt(Common.tree_Select_Info.Tag - 1);
                Common.g_Func_Counta.Insert(Common.tree_Select_Info.Tag - 1, i1);
                    Disp_Chenge();
            }
            else if (Common.tree_Select_Info.Item == 2)
            {
                Common.G_Func_Multi i1 = CopyHelper.DeepCopy(Common.g_Func_Multi[kopipe_Tag - 1]);
                Common.g_Func_Multi.RemoveAt(Common.tree_Select_Info.Tag - 1);
                Common.g_Func_Multi.Insert(Common.tree_Select_Info.Tag - 1, i1);

                Func_Multi func_Multi = (Func_Multi)pnl_UserControl_Chenge.Children[0];
                // The ALLCheck flags of the pasted data are pushed into Common.chenge, read
                // through g_Func_SelectItem[1], which names the shown unit and so the paste
                // target.
                Common.chenge.Set_Func_multi_in_check_all(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_IN);
                Common.chenge.Set_Func_multi_out_check_all(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_OUT);
                Common.chenge.Set_Func_multi_flg_check_all(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_FLG);

                Disp_Chenge();
            }
            else if (Common.tree_Select_Info.Item == 3)
            {
                Common.G_Func_Free i1 = CopyHelper.DeepCopy(Common.g_Func_Free[kopipe_Tag - 1]);
                Common.g_Func_Free.RemoveAt(Common.tree_Select_Info.Tag - 1);
                Common.g_Func_Free.Insert(Common.tree_Select_Info.Tag - 1, i1);

                // The generated buttons and extra rows of the Func_Free_Pro detail control are
                // removed, keeping the first row of free_pnl_Clum; Disp_Chenge then regenerates
                // the buttons from the pasted Btn list.
                Func_Free_Pro func_free_window = (Func_Free_Pro)((Func_Free)pnl_UserControl_Chenge.Children[0]).pnl_pro.Children[0];
                func_free_window.btn_Func_Free_Select_Freebtns_lst.Clear();
                func_free_window.free_pnl_Clum.Children.RemoveRange(1, func_free_window.free_pnl_Clum.Children.Count - 1);
                func_free_window.free_pnl1.Children.RemoveRange(0, func_free_window.free_pnl1.Children.Count);
                Disp_Chenge();
            }
            else if (Common.tree_Select_Info.Item == 5)
            {

                // Serial units follow the same Tag - 1 indexing; the settings node cannot be a
                // target here, since its Tag 0 never equals a non-zero kopipe_Tag after the check
                // above and a Tag-0 source was already turned away.
                Common.G_Func_Serial i1 = CopyHelper.DeepCopy(Common.g_Func_Serial[kopipe_Tag - 1]);
                Common.g_Func_Serial.RemoveAt(Common.tree_Select_Info.Tag - 1);
                Common.g_Func_Serial.Insert(Common.tree_Select_Info.Tag - 1, i1);

                Func_Serial func_Serial = (Func_Serial)pnl_UserControl_Chenge.Children[0];

                Disp_Chenge();
            }
            else if (Common.tree_Select_Info.Item == 10)
            {

                // Disp_Chenge recomputes every Clock unit's Set_Text before showing the editor, so
                // the pasted unit's display texts are rebuilt from its copied data.
                Common.G_Func_Clock i1 = CopyHelper.DeepCopy(Common.g_Func_Clock[kopipe_Tag - 1]);
                Common.g_Func_Clock.RemoveAt(Common.tree_Select_Info.Tag - 1);
                Common.g_Func_Clock.Insert(Common.tree_Select_Info.Tag - 1, i1);
                Disp_Chenge();
            }
        }
        #endregion
        //演算値右クリックメニューここまで

        public void Disp_Chenge()
        {

            // Refreshes everything derived from the shared data and then reloads the open editor:
            // Clock display texts first, then the tree through Disp_Tree_Chenge, then the branch
            // for the selected Item, which sets header text, radio buttons, bindings and error
            // bindings for the unit at g_Func_SelectItem[1] - 1. Selection, paste, reset and icon
            // clicks each end with this call.
            int i;
            int i1,i2;

            // The current Item is saved before the refresh and written back after the refresh, so the
            // branch chosen below is the unit selected when the call began.
            int item = Common.tree_Select_Info.Item;
            // The seven weekday fragments are reassigned on every pass, each to its DayOfWeek_add
            // entry or an empty string, so nothing carries over from one Clock unit to the next.
            string week1 = "";
            string week2 = "";
            string week3 = "";
            string week4 = "";
            string week5 = "";
            string week6 = "";
            string week7 = "";
            // Every Clock unit's texts are rebuilt, not just the selected one, because output and
            // flag entries may show any unit's Main_str. Four date texts are built per unit: every
            // year (month and day), every month (year and day), every year and month (day only)
            // and the full date with its Week value, joined with resource strings for the unit
            // words.
            for (i = 0; i < Common.Clock_NUM; i++)
            {
                //カレンダー毎年
                Common.g_Func_Clock[i].Set_Text.Calender_EveryYear = FindResource("毎年").ToString() + Common.g_Func_Clock[i].Calender_Data.Month.ToString() + FindResource("月").ToString() + Common.g_Func_Clock[i].Calender_Data.Day.ToString() + FindResource("日").ToString();
                //カレンダー毎月
                Common.g_Func_Clock[i].Set_Text.Calender_EveryMonth = Common.g_Func_Clock[i].Calender_Data.Year.ToString() + FindResource("毎月").ToString() + Common.g_Func_Clock[i].Calender_Data.Day.ToString() + FindResource("日").ToString();
                //カレンダー毎年毎月
                Common.g_Func_Clock[i].Set_Text.Calender_EveryYear_EveryMonth_Calender = FindResource("毎年").ToString() + FindResource("毎月").ToString() + Common.g_Func_Clock[i].Calender_Data.Day.ToString() + FindResource("日").ToString();
                //カレンダー
                Common.g_Func_Clock[i].Set_Text.Calender = Common.g_Func_Clock[i].Calender_Data.Year.ToString() + FindResource("年").ToString() + Common.g_Func_Clock[i].Calender_Data.Month.ToString() + FindResource("月").ToString() + Common.g_Func_Clock[i].Calender_Data.Day.ToString() + FindResource("日").ToString() + "(" + Common.g_Func_Clock[i].Calender_Data.Week + ")";
                //曜日
                if (Common.g_Func_Clock[i].EveryWeek_Data.Sunday == 1)
                {
                    // Each weekday flag equal to 1 adds its DayOfWeek_add entry in index order 0
                    // (Sunday) to 6 (Satadenisday); e.g. Sunday = 1 and Friday = 1 with the rest 0
                    // give DayOfWeek_add[0] + DayOfWeek_add[5]. Any value other than 1 counts as
                    // off.
                    week1 = Common.DayOfWeek_add[0];
                }
                else
                {
                    week1 = "";
                }
                if (Common.g_Func_Clock[i].EveryWeek_Data.Manday == 1)
                {
                    week2 = Common.DayOfWeek_add[1];
                }
                else
                {
                    week2 = "";
                }
                if (Common.g_Func_Clock[i].EveryWeek_Data.Thuseday == 1)
                {
                    week3 = Common.DayOfWeek_add[2];
                }
                else
                {
                    week3 = "";
                }
                if (Common.g_Func_Clock[i].EveryWeek_Data.Widonisday == 1)
                {
                    week4 = Common.DayOfWeek_add[3];
                }
                else
                {
                    week4 = "";
                }
                if (Common.g_Func_Clock[i].EveryWeek_Data.Thurseday == 1)
                {
                    week5 = Common.DayOfWeek_add[4];
                }
                else
                {
                    week5 = "";
                }
                if (Common.g_Func_Clock[i].EveryWeek_Data.Friday == 1)
                {
                    week6 = Common.DayOfWeek_add[5];
                }
                else
                {
                    week6 = "";
                }
                if (Common.g_Func_Clock[i].EveryWeek_Data.Satadenisday == 1)
                {
                    week7 = Common.DayOfWeek_add[6];
                }
                else
                {
                    week7 = "";
                }

                // With no weekday flag set, Week becomes an empty string. The Xweek text then
                // joins a resource prefix, Xweek_Data.num and DayOfWeek[Xweek_Data.week], and
                // EveryDay is a fixed resource text.
                Common.g_Func_Clock[i].Set_Text.Week = week1 + week2 + week3 + week4 + week5 + week6 + week7;
                //Xweek
                Common.g_Func_Clock[i].Set_Text.Xweek = FindResource("第").ToString() + Common.g_Func_Clock[i].Xweek_Data.num.ToString() + " " + Common.DayOfWeek[Common.g_Func_Clock[i].Xweek_Data.week];
                //EveryDay
                Common.g_Func_Clock[i].Set_Text.EveryDay = FindResource("毎日").ToString();

                // Main_str is the text the tree and program entries show. A unit with EneDisa 0
                // shows the Disa resource whatever its Type, and any other EneDisa value counts as
                // enabled here.
                if (Common.g_Func_Clock[i].EneDisa == 0)
                {
                    Common.g_Func_Clock[i].Set_Text.SetMain_str(FindResource("Disa").ToString());
                }
                else
                {
                    // Type maps 0 to the full date, 1 to every year, 2 to every month, 3 to the
                    // weekday list, 4 to the Xweek text, 5 to every day and 6 to every year and
                    // month; any other Type leaves Main_str as it was.
                    switch (Common.g_Func_Clock[i].Type)
                    {
                        case 0:
                            Common.g_Func_Clock[i].Set_Text.SetMain_str(Common.g_Func_Clock[i].Set_Text.Calender);
                            break;
                        case 1:
                            Common.g_Func_Clock[i].Set_Text.SetMain_str(Common.g_Func_Clock[i].Set_Text.Calender_EveryYear);
                            break;
                        case 2:
                            Common.g_Func_Clock[i].Set_Text.SetMain_str(Common.g_Func_Clock[i].Set_Text.Calender_EveryMonth);
                            break;
                        case 3:
                            Common.g_Func_Clock[i].Set_Text.SetMain_str(Common.g_Func_Clock[i].Set_Text.Week);
                            break;

                        case 4:
                            Common.g_Func_Clock[i].Set_Text.SetMain_str(Common.g_Func_Clock[i].Set_Text.Xweek);
                            break;
                        case 5:
                            Common.g_Func_Clock[i].Set_Text.SetMain_str(Common.g_Func_Clock[i].Set_Text.EveryDay);
                            break;

                        case 6:
                            Common.g_Func_Clock[i].Set_Text.SetMain_str(Common.g_Func_Clock[i].Set_Text.Calender_EveryYear_EveryMonth_Calender);
                            break;
                    }
                }

                // Output entries with nType 14 and nID equal to the 0-based unit index i receive
                // unit i's Main_str. Each entry has three slots (one on item, two off items),
                // checked separately, so one entry can take the same text in several slots.
                for (i1 = 0; i1 < Common.OUT_NUM; i1++)
                {
                    if (MainWindow.m_CommonData.programOutData[i1].selItemOnItem1.nType == 14 && MainWindow.m_CommonData.programOutData[i1].selItemOnItem1.nID == i)
                    {
                        MainWindow.m_CommonData.programOutData[i1].selItemOnItem1.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                    }
                    if (MainWindow.m_CommonData.programOutData[i1].selItemOffItem1.nType == 14 && MainWindow.m_CommonData.programOutData[i1].selItemOffItem1.nID == i)
                    {
                        MainWindow.m_CommonData.programOutData[i1].selItemOffItem1.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                    }
                    if (MainWindow.m_CommonData.programOutData[i1].selItemOffItem2.nType == 14 && MainWindow.m_CommonData.programOutData[i1].selItemOffItem2.nID == i)
                    {
                        MainWindow.m_CommonData.programOutData[i1].selItemOffItem2.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                    }
                }
                // Flag entries use the same three slots and the same matching rule as the output
                // entries.
                for (i1 = 0; i1 < Common.FLG_NUM; i1++)
                {
                    if (MainWindow.m_CommonData.programFlgData[i1].selItemOnItem1.nType == 14 && MainWindow.m_CommonData.programFlgData[i1].selItemOnItem1.nID == i)
                    {
                        MainWindow.m_CommonData.programFlgData[i1].selItemOnItem1.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                    }
                    if (MainWindow.m_CommonData.programFlgData[i1].selItemOffItem1.nType == 14 && MainWindow.m_CommonData.programFlgData[i1].selItemOffItem1.nID == i)
                    {
                        MainWindow.m_CommonData.programFlgData[i1].selItemOffItem1.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                    }
                    if (MainWindow.m_CommonData.programFlgData[i1].selItemOffItem2.nType == 14 && MainWindow.m_CommonData.programFlgData[i1].selItemOffItem2.nID == i)
                    {
                        MainWindow.m_CommonData.programFlgData[i1].selItemOffItem2.Clock.SetMain_str(Common.g_Func_Clock[i].Set_Text.Main_str);
                    }
                }
            }


            //画面上の再描画開始
            Disp_Tree_Chenge();
            // The tree labels and icons have already been refreshed at this point; everything
            // below needs a view in the panel.
            if (pnl_UserControl_Chenge.Children.Count == 0)
            {
                return;
            }

            Common.tree_Select_Info.Item = item;
            // Parent nodes have no editor to fill, so the method stops after the tree refresh.
            if (Common.tree_Select_Info.Func_tree_childoren != null)
            {
                return;
            }

            if (Common.tree_Select_Info.Item == 0)
            {
                // Tima editor: fills the name label, the tree label, the enable, count-direction
                // and unit radio buttons, the signal labels and six error bindings of
                // g_Func_Tima[g_Func_SelectItem[1] - 1].
                MainWindow.m_CommonData.Set_Func_tima_lbl_name_Text(MainWindow.m_CommonData.signalTIMER[Common.g_Func_SelectItem[1] - 1].strMemo);
                // pnl_pro holds the header panel, then the detail part at index 1 (the same for
                // the counter and clock).
                Func_Tima_Pro window2 = (Func_Tima_Pro)((Func_Tima)pnl_UserControl_Chenge.Children[0]).pnl_pro.Children[1];
                // The selected node's text is rewritten as abbreviation, number and, when the memo
                // is not empty, the memo in parentheses after a space. Disp_Tree_Chenge above
                // writes the same node without the space, so this form is the one left on the
                // selected node.
                if (MainWindow.m_CommonData.signalTIMER[Common.g_Func_SelectItem[1] - 1].strMemo == "")
                {
                    Common.tree_Select_Info.Func_tree = Common.Tima_Abb + Common.g_Func_SelectItem[1].ToString();
                }
                else
                {
                    Common.tree_Select_Info.Func_tree = Common.Tima_Abb + Common.g_Func_SelectItem[1].ToString() + " (" + MainWindow.m_CommonData.signalTIMER[Common.g_Func_SelectItem[1] - 1].strMemo + ")";
                }

                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].item_class.signalitem = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].item_class.signalitem;
                Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].item_class.signalitem = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].item_class.signalitem;
                // The two signal-select labels are bound to the count and reset signal items,
                // entry 0 of each list.
                window2.lbl_SigSelect1.DataContext = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].item_class;
                window2.lbl_SigSelect2.DataContext = Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].item_class;

                // EneDisa 1 checks the enable button and lets the detail control apply its enabled
                // state through Ene_Checked1; every other value is shown as disabled through
                // Ene_Checked2.
                if (Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
                {
                    Common.chenge.Set_Func_tima_Rbtn1_Check(true);
                    Common.chenge.Set_Func_tima_Rbtn2_Check(false);
                    window2.Ene_Checked1();
                }
                else
                {
                    Common.chenge.Set_Func_tima_Rbtn1_Check(false);
                    Common.chenge.Set_Func_tima_Rbtn2_Check(true);
                    window2.Ene_Checked2();
                }

                // countUPDOWN 1 selects Rbtn3 and any other value Rbtn4, so one of the pair is
                // checked.
                if (Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].countUPDOWN == 1)
                {
                    Common.chenge.Set_Func_tima_Rbtn3_Check(true);
                    Common.chenge.Set_Func_tima_Rbtn4_Check(false);

                }
                else
                {
                    Common.chenge.Set_Func_tima_Rbtn3_Check(false);
                    Common.chenge.Set_Func_tima_Rbtn4_Check(true);
                }

                // Unit 0 selects Rbtn5, 1 selects Rbtn6 and any other value Rbtn7, so exactly one
                // of the three is checked.
                if (Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Unit == 0)
                {
                    Common.chenge.Set_Func_tima_Rbtn5_Check(true);
                    Common.chenge.Set_Func_tima_Rbtn6_Check(false);
                    Common.chenge.Set_Func_tima_Rbtn7_Check(false);
                }
                else if (Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Unit == 1)
                {
                    Common.chenge.Set_Func_tima_Rbtn5_Check(false);
                    Common.chenge.Set_Func_tima_Rbtn6_Check(true);
                    Common.chenge.Set_Func_tima_Rbtn7_Check(false);
                }
                else
                {
                    Common.chenge.Set_Func_tima_Rbtn5_Check(false);
                    Common.chenge.Set_Func_tima_Rbtn6_Check(false);
                    Common.chenge.Set_Func_tima_Rbtn7_Check(true);
                }
                // Count and reset signal names and their ON/OFF texts fill lbl2, lbl7, lbl3 and
                // lbl9; lbl5 shows the reset Chenge_Num with one decimal ("F1"), so 2.5 shows as
                // 2.5 and 3 as 3.0.
                Common.chenge.Set_Func_tima_lbl2_Text(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].Signal);
                Common.chenge.Set_Func_tima_lbl7_Text(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Count_Data[0].ONOFF);
                Common.chenge.Set_Func_tima_lbl3_Text(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].Signal);
                Common.chenge.Set_Func_tima_lbl9_Text(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].ONOFF);
                Common.chenge.Set_Func_tima_lbl5_Text(Common.g_Func_Tima[Common.g_Func_SelectItem[1] - 1].Reset_Data[0].Chenge_Num.ToString("F1"));

                // Error indicators err0 to err5 are bound to Err[0] to Err[5] of this unit's error
                // record, so that record needs at least six entries.
                window2.err0.DataContext = Common.g_Err_Func.g_Err_Func_Tima[Common.g_Func_SelectItem[1] - 1].Err[0];
                window2.err1.DataContext = Common.g_Err_Func.g_Err_Func_Tima[Common.g_Func_SelectItem[1] - 1].Err[1];
                window2.err2.DataContext = Common.g_Err_Func.g_Err_Func_Tima[Common.g_Func_SelectItem[1] - 1].Err[2];
                window2.err3.DataContext = Common.g_Err_Func.g_Err_Func_Tima[Common.g_Func_SelectItem[1] - 1].Err[3];
                window2.err4.DataContext = Common.g_Err_Func.g_Err_Func_Tima[Common.g_Func_SelectItem[1] - 1].Err[4];
                window2.err5.DataContext = Common.g_Err_Func.g_Err_Func_Tima[Common.g_Func_SelectItem[1] - 1].Err[5];
            }
            else if (Common.tree_Select_Info.Item == 1)
            {
                // Counta editor: the whole unit becomes the detail control's DataContext, and the
                // four INDEC_Data entries plus RES_Data[0] are bound to five numbered rows.
                MainWindow.m_CommonData.Set_Func_counta_lbl_name_Text(MainWindow.m_CommonData.signalCOUNTER[Common.g_Func_SelectItem[1] - 1].strMemo);
                Func_Counta_Pro window2 = (Func_Counta_Pro)((Func_Counta)pnl_UserControl_Chenge.Children[0]).pnl_pro.Children[1];
                window2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1];
                if (Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
                {
                    window2.Ene_Checked1();
                }
                else
                {
                    window2.Ene_Checked2();
                }

                // Tree label follows the same rule as the Tima branch: abbreviation, number, then
                // " (memo)" when the memo is set.
                if (MainWindow.m_CommonData.signalCOUNTER[Common.g_Func_SelectItem[1] - 1].strMemo == "")
                {
                    Common.tree_Select_Info.Func_tree = Common.Counta_Abb + Common.g_Func_SelectItem[1].ToString();
                }
                else
                {
                    Common.tree_Select_Info.Func_tree = Common.Counta_Abb + Common.g_Func_SelectItem[1].ToString() + " (" + MainWindow.m_CommonData.signalCOUNTER[Common.g_Func_SelectItem[1] - 1].strMemo + ")";
                }

                for (i = 0; i < Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data.Count; i++)
                {
                    Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[i].item_class.signalitem = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[i].item_class.signalitem;
                }
                Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].item_class.signalitem = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].item_class.signalitem;
                // Row numbering is not the list order: rows 1 and 2 show INDEC_Data[0] and [1],
                // row 3 shows RES_Data[0], and rows 4 and 5 show INDEC_Data[2] and [3]. The same
                // mapping holds for the number and on/off labels below, so INDEC_Data needs at
                // least four entries.
                window2.lbl_SigSelect1.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[0].item_class;
                window2.lbl_SigSelect2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[1].item_class;
                window2.lbl_SigSelect3.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0].item_class;
                window2.lbl_SigSelect4.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[2].item_class;
                window2.lbl_SigSelect5.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[3].item_class;

                // Row panels, comment labels and images exist only for the four INDEC_Data rows;
                // the reset row gets no panel, comment or image binding, and image1 to image4
                // follow the list order directly, unlike the numbered labels.
                window2.pnl_INDEC1.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[0];
                window2.pnl_INDEC2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[1];
                window2.pnl_INDEC3.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[2];
                window2.pnl_INDEC4.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[3];

                window2.lbl_comment1.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[0];
                window2.lbl_comment2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[1];
                window2.lbl_comment4.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[2];
                window2.lbl_comment5.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[3];

                window2.lbl_Num1.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[0];
                window2.lbl_Num2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[1];
                window2.lbl_Num3.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0];
                window2.lbl_Num4.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[2];
                window2.lbl_Num5.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[3];

                window2.lbl_OnOff1.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[0];
                window2.lbl_OnOff2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[1];
                window2.lbl_OnOff3.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].RES_Data[0];
                window2.lbl_OnOff4.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[2];
                window2.lbl_OnOff5.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[3];

                window2.image1.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[0];
                window2.image2.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[1];
                window2.image3.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[2];
                window2.image4.DataContext = Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].INDEC_Data[3];

                // The enable pair is set from EneDisa as in the Tima branch, with 1 as enabled and
                // any other value as disabled.
                if (Common.g_Func_Counta[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
                {
                    Common.chenge.Set_Func_counta_Rbtn1_Check(true);
                    Common.chenge.Set_Func_counta_Rbtn2_Check(false);
                    window2.Ene_Checked1();
                }
                else
                {
                    Common.chenge.Set_Func_counta_Rbtn1_Check(false);
                    Common.chenge.Set_Func_counta_Rbtn2_Check(true);
                    window2.Ene_Checked2();
                }


                // Eleven error indicators, err0 to err10, map to Err[0] to Err[10] of this unit's
                // error record.
                window2.err0.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[0];
                window2.err1.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[1];
                window2.err2.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[2];
                window2.err3.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[3];
                window2.err4.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[4];
                window2.err5.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[5];
                window2.err6.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[6];
                window2.err7.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[7];
                window2.err8.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[8];
                window2.err9.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[9];
                window2.err10.DataContext = Common.g_Err_Func.g_Err_Func_Counta[Common.g_Func_SelectItem[1] - 1].Err[10];

            }
            else if (Common.tree_Select_Info.Item == 2)
            {
                // Multi editor: unlike the other kinds the view itself is filled. Its enable state
                // also switches pnl_set on or off, and the stored rows are copied into view lists
                // held in m_CommonData.
                MainWindow.m_CommonData.Set_Func_multi_lbl_name_Text(MainWindow.m_CommonData.signalMulti[Common.g_Func_SelectItem[1] - 1].strMemo);
                Func_Multi window1 = (Func_Multi)pnl_UserControl_Chenge.Children[0];
                Common.chenge.Set_Func_multi_in_check_all(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_IN);
                Common.chenge.Set_Func_multi_out_check_all(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_OUT);
                Common.chenge.Set_Func_multi_flg_check_all(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ALLCheck_FLG);

                if (MainWindow.m_CommonData.signalMulti[Common.g_Func_SelectItem[1] - 1].strMemo == "")
                {
                    Common.tree_Select_Info.Func_tree = Common.Multi_Abb + Common.g_Func_SelectItem[1].ToString();
                }
                else
                {
                    Common.tree_Select_Info.Func_tree = Common.Multi_Abb + Common.g_Func_SelectItem[1].ToString() + " (" + MainWindow.m_CommonData.signalMulti[Common.g_Func_SelectItem[1] - 1].strMemo + ")";
                }

                // With EneDisa 1 the settings panel is enabled; any other value disables it, so
                // the rows cannot be edited while the unit is shown as disabled.
                if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
                {
                    Common.chenge.Set_Func_multi_Rbtn1_Check(true);
                    Common.chenge.Set_Func_multi_Rbtn2_Check(false);
                    window1.pnl_set.IsEnabled = true;
                    window1.Ene_Checked1();
                }
                else
                {
                    Common.chenge.Set_Func_multi_Rbtn1_Check(false);
                    Common.chenge.Set_Func_multi_Rbtn2_Check(true);
                    window1.pnl_set.IsEnabled = false;
                    window1.Ene_Checked2();
                }

                // ANDOR 0 checks Rbtn3 and any other value Rbtn4.
                if (Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].ANDOR == 0)
                {
                    Common.chenge.Set_Func_multi_Rbtn3_Check(true);
                    Common.chenge.Set_Func_multi_Rbtn4_Check(false);
                }
                else
                {
                    Common.chenge.Set_Func_multi_Rbtn3_Check(false);
                    Common.chenge.Set_Func_multi_Rbtn4_Check(true);
                }

                // The view row lists in m_CommonData are shared by all Multi units, so each of the
                // five row fields is copied from the selected unit's Data_IN, Data_OUT and
                // Data_FLG. IN_NUM, OUT_NUM and FLG_NUM must not exceed either side's length.
                for (i2 = 0; i2 < Common.IN_NUM; i2++)
                {
                    MainWindow.m_CommonData.viewItems_multi_lst_IN[i2].Func_multi_select_row_Cbox1_Check = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[i2].Func_multi_select_row_Cbox1_Check;
                    MainWindow.m_CommonData.viewItems_multi_lst_IN[i2].Func_multi_select_row_lbl1_Text = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[i2].Func_multi_select_row_lbl1_Text;
                    MainWindow.m_CommonData.viewItems_multi_lst_IN[i2].Func_multi_select_row_Rbtn1_Back = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[i2].Func_multi_select_row_Rbtn1_Back;
                    MainWindow.m_CommonData.viewItems_multi_lst_IN[i2].Func_multi_select_row_Rbtn1_Check = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[i2].Func_multi_select_row_Rbtn1_Check;
                    MainWindow.m_CommonData.viewItems_multi_lst_IN[i2].Func_multi_select_row_Rbtn1_Color = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_IN[i2].Func_multi_select_row_Rbtn1_Color;
                }
                for (i2 = 0; i2 < Common.OUT_NUM; i2++)
                {
                    MainWindow.m_CommonData.viewItems_multi_lst_OUT[i2].Func_multi_select_row_Cbox1_Check = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[i2].Func_multi_select_row_Cbox1_Check;
                    MainWindow.m_CommonData.viewItems_multi_lst_OUT[i2].Func_multi_select_row_lbl1_Text = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[i2].Func_multi_select_row_lbl1_Text;
                    MainWindow.m_CommonData.viewItems_multi_lst_OUT[i2].Func_multi_select_row_Rbtn1_Back = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[i2].Func_multi_select_row_Rbtn1_Back;
                    MainWindow.m_CommonData.viewItems_multi_lst_OUT[i2].Func_multi_select_row_Rbtn1_Check = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[i2].Func_multi_select_row_Rbtn1_Check;
                    MainWindow.m_CommonData.viewItems_multi_lst_OUT[i2].Func_multi_select_row_Rbtn1_Color = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_OUT[i2].Func_multi_select_row_Rbtn1_Color;
                }
                for (i2 = 0; i2 < Common.FLG_NUM; i2++)
                {
                    MainWindow.m_CommonData.viewItems_multi_lst_FLG[i2].Func_multi_select_row_Cbox1_Check = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[i2].Func_multi_select_row_Cbox1_Check;
                    MainWindow.m_CommonData.viewItems_multi_lst_FLG[i2].Func_multi_select_row_lbl1_Text = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[i2].Func_multi_select_row_lbl1_Text;
                    MainWindow.m_CommonData.viewItems_multi_lst_FLG[i2].Func_multi_select_row_Rbtn1_Back = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[i2].Func_multi_select_row_Rbtn1_Back;
                    MainWindow.m_CommonData.viewItems_multi_lst_FLG[i2].Func_multi_select_row_Rbtn1_Check = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[i2].Func_multi_select_row_Rbtn1_Check;
                    MainWindow.m_CommonData.viewItems_multi_lst_FLG[i2].Func_multi_select_row_Rbtn1_Color = Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_FLG[i2].Func_multi_select_row_Rbtn1_Color;
                }

                // The selected-signals list is cleared and refilled in order from the unit's
                // Data_Select_lst, which Mulchi_lst_Disp builds from the checked rows.
                MainWindow.m_CommonData.viewItems_multi_selected_lst.Clear();
                for (i2 = 0; i2 < Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst.Count; i2++)
                {
                    MainWindow.m_CommonData.viewItems_multi_selected_lst.Add(Common.g_Func_Multi[Common.g_Func_SelectItem[1] - 1].Data_Select_lst[i2]);
                }

                // Three error indicators are bound here; DataSet on the view runs last, after
                // every value above is in place.
                window1.err0.DataContext = Common.g_Err_Func.g_Err_Func_Multi[Common.g_Func_SelectItem[1] - 1].Err[0];
                window1.err1.DataContext = Common.g_Err_Func.g_Err_Func_Multi[Common.g_Func_SelectItem[1] - 1].Err[1];
                window1.err2.DataContext = Common.g_Err_Func.g_Err_Func_Multi[Common.g_Func_SelectItem[1] - 1].Err[2];
                window1.DataSet();
            }
            else if (Common.tree_Select_Info.Item == 3)
            {
                // Free editor: the buttons generated by the previous refresh are removed and the
                // button strip is rebuilt from this unit's Btn list.
                MainWindow.m_CommonData.Set_Func_free_lbl_name_Text(MainWindow.m_CommonData.signalFREE[Common.g_Func_SelectItem[1] - 1].strMemo);
                Func_Free_Pro func_free_window = (Func_Free_Pro)((Func_Free)pnl_UserControl_Chenge.Children[0]).pnl_pro.Children[0];
                func_free_window.btn_Func_Free_Select_Freebtns_lst.Clear();
                // free_pnl_Clum's first child is kept and every row added by an earlier build is
                // removed, then free_pnl1 is emptied; RemoveRange(1, Count - 1) relies on that
                // first child being present.
                func_free_window.free_pnl_Clum.Children.RemoveRange(1, func_free_window.free_pnl_Clum.Children.Count - 1);
                func_free_window.free_pnl1.Children.RemoveRange(0, func_free_window.free_pnl1.Children.Count);

                // Row bookkeeping: cnt_stackpnl counts the Tag 3 buttons placed so far and
                // cnt_stackpnl2 the row breaks already made; when they differ, the next button
                // opens a new row. btn_cnt numbers only the Tag 0, 1 and 2 buttons.
                int cnt_stackpnl = 0;
                int cnt_stackpnl2 = 0;
                int btn_cnt = 1;
                // Two brushes are shared by all generated buttons: a mostly opaque near-white
                // background and an opaque dark gray foreground.
                Brush brush = new SolidColorBrush(Color.FromArgb(0xd9, 0xf7, 0xf7, 0xf7));
                Brush brush2 = new SolidColorBrush(Color.FromArgb(0xff, 0x40, 0x40, 0x40));
                // Building starts in free_pnl1; pnl_Func_Free_Select_Freepnl names the row that
                // new buttons are added to.
                func_free_window.pnl_Func_Free_Select_Freepnl = func_free_window.free_pnl1;
                for (int i4 = 0; i4 < Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn.Count; i4++)
                {
                    Button btn = new Button();
                    // Example for Btn tags 0, 2, 3, 0: the first three buttons go into free_pnl1,
                    // the Tag 3 button raises cnt_stackpnl to 1, and the fourth button opens a row
                    // named free_pnl2 (free_pnl_Clum had one child) and lands there. A Tag 3
                    // button therefore ends its row instead of starting one.
                    if (cnt_stackpnl2 != cnt_stackpnl)
                    {
                        cnt_stackpnl2 = cnt_stackpnl;
                        StackPanel stackPanel = new StackPanel
                        {
                            Name = "free_pnl" + (func_free_window.free_pnl_Clum.Children.Count + 1).ToString(),
                            Orientation = Orientation.Horizontal,
                            HorizontalAlignment = HorizontalAlignment.Left,
                            Height = 57,
                            Margin = new Thickness(0, 20, 0, 0)
                        };
                        func_free_window.free_pnl_Clum.Children.Add(stackPanel);
                        func_free_window.pnl_Func_Free_Select_Freepnl = stackPanel;
                    }
                    // Btn Tag chooses the button type: 0 shows a signal item's text, 1 and 2 show
                    // their stored Name with their own click handlers, 3 ends a row, and any other
                    // value gives a narrow button for Btn_KAKKO_Click. Each button gets its own
                    // Style whose two DataTriggers follow Err.Err_Message_Ene: true draws a light
                    // coral border 3 wide, false a gray border 1 wide.
                    switch (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag)
                    {
                        case 0:
                            /*通常ボタン*/
                            Free_btn free_data;
                            // Tag_kind 11 and 12 use the detail control's own item1 and item2; any
                            // other Tag_kind is converted from Tag_kind and Tag_Num by
                            // Common.ctrlUsbDevice.SignalItem_Convert.
                            if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag_kind == 11)
                            {
                                free_data = new Free_btn(func_free_window.item1, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Err);
                            }else if(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag_kind == 12)
                            {
                                free_data = new Free_btn(func_free_window.item2, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Err);
                            }
                            else
                            {
                                free_data = new Free_btn(Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag_kind, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag_Num), Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Err);

                            }
                            btn.DataContext = free_data;
                            // The button text is bound to signalitem.strMemo_btn of the Free_btn
                            // DataContext, so it comes from that signal item rather than the
                            // stored Btn Name.
                            Binding SetBindTxt = new Binding();

                            SetBindTxt.Path = new PropertyPath("signalitem.strMemo_btn");
                            Binding bind = new Binding();
                            bind.Path = new PropertyPath("Err.Err_Message_Ene");
                            btn.SetBinding(ContentProperty, SetBindTxt);

                            // Both triggers share one Binding object on Err.Err_Message_Ene; they
                            // resolve it against the button's DataContext, the Free_btn built
                            // above.
                            var trigger = new DataTrigger();
                            trigger.Binding = bind;
                            trigger.Value = true;

                            var brush1 = new SolidColorBrush(Colors.LightCoral);
                            Setter setter = new Setter(Button.BorderBrushProperty, brush1);
                            Setter setter2 = new Setter(Button.BorderThicknessProperty, new Thickness(3));
                            trigger.Setters.Add(setter);
                            trigger.Setters.Add(setter2);

                            var trigger2 = new DataTrigger();
                            trigger2.Binding = bind;
                            trigger2.Value = false;
                            var brushOff = new SolidColorBrush(Colors.Gray);
                            Setter setterOff = new Setter(Button.BorderBrushProperty, brushOff);
                            Setter setter2Off = new Setter(Button.BorderThicknessProperty, new Thickness(1));
                            trigger2.Setters.Add(setterOff);
                            trigger2.Setters.Add(setter2Off);

                            var style = new Style(typeof(Button));
                            style.Triggers.Add(trigger);
                            style.Triggers.Add(trigger2);

                            btn.Style = style;
                            // Names run btnFree1, btnFree2 and so on over Tag 0, 1 and 2 buttons;
                            // e.g. tags 0, 1, 4, 2 give btnFree1, btnFree2, an unnamed button and
                            // btnFree3.
                            btn.Name = "btnFree" + btn_cnt.ToString();
                            btn.Width = 72;
                            btn.Tag = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag;
                            btn.Margin = new Thickness() { Left = 5, Right = 0, Top = 10, Bottom = 10 }; ;
                            btn.Background = brush;
                            btn.Foreground = brush2;
                            btn.Click += func_free_window.btnFree_Sig_Click;
                            func_free_window.pnl_Func_Free_Select_Freepnl.Children.Add(btn);
                            btn_cnt += 1;
                            break;
                        case 1:
                            // Tag 1 and Tag 2 buttons wrap Common.item_shoki instead of a
                            // converted signal item, so their error border still works while their
                            // text is the stored Btn Name.
                            Free_btn free_data1 = new Free_btn(Common.item_shoki, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Err);
                            btn.DataContext = free_data1;
                            Binding bind1 = new Binding();
                            bind1.Path = new PropertyPath("Err.Err_Message_Ene");
                            DataTrigger trigger1 = new DataTrigger();
                            trigger1.Binding = bind1;
                            trigger1.Value = true;
                            var brush11 = new SolidColorBrush(Colors.LightCoral);
                            Setter setter11 = new Setter(Button.BorderBrushProperty, brush11);
                            Setter setter22 = new Setter(Button.BorderThicknessProperty, new Thickness(3));
                            trigger1.Setters.Add(setter11);
                            trigger1.Setters.Add(setter22);

                            DataTrigger trigger12 = new DataTrigger();
                            trigger12.Binding = bind1;
                            trigger12.Value = false;
                            var brushOff1 = new SolidColorBrush(Colors.Gray);
                            Setter setterOff1 = new Setter(Button.BorderBrushProperty, brushOff1);
                            Setter setter2Off1 = new Setter(Button.BorderThicknessProperty, new Thickness(1));
                            trigger12.Setters.Add(setterOff1);
                            trigger12.Setters.Add(setter2Off1);

                            var style1 = new Style(typeof(Button));
                            style1.Triggers.Add(trigger1);
                            style1.Triggers.Add(trigger12);
                            btn.Style = style1;
                            btn.Name = "btnFree" + btn_cnt.ToString();
                            btn.Width = 72;
                            btn.Tag = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag;
                            btn.Margin = new Thickness() { Left = 0, Right = 5, Top = 10, Bottom = 10 }; ;
                            btn.Background = brush;
                            btn.Foreground = brush2;
                            btn.Content = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Name;
                            btn.Click += func_free_window.btnFree_ONOFF_Click;
                            func_free_window.pnl_Func_Free_Select_Freepnl.Children.Add(btn);
                            btn_cnt += 1;
                            break;
                        case 2:
                            Free_btn free_data2 = new Free_btn(Common.item_shoki, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Err);
                            btn.DataContext = free_data2;
                            Binding bind2 = new Binding();
                            bind2.Path = new PropertyPath("Err.Err_Message_Ene");
                            DataTrigger trigger21 = new DataTrigger();
                            trigger21.Binding = bind2;
                            trigger21.Value = true;
                            var brush21 = new SolidColorBrush(Colors.LightCoral);
                            Setter setter21 = new Setter(Button.BorderBrushProperty, brush21);
                            Setter setter222 = new Setter(Button.BorderThicknessProperty, new Thickness(3));
                            trigger21.Setters.Add(setter21);
                            trigger21.Setters.Add(setter222);

                            DataTrigger trigger22 = new DataTrigger();
                            trigger22.Binding = bind2;
                            trigger22.Value = false;
                            var brushOff2 = new SolidColorBrush(Colors.Gray);
                            Setter setterOff2 = new Setter(Button.BorderBrushProperty, brushOff2);
                            Setter setter2Off2 = new Setter(Button.BorderThicknessProperty, new Thickness(1));
                            trigger22.Setters.Add(setterOff2);
                            trigger22.Setters.Add(setter2Off2);

                            var style2 = new Style(typeof(Button));
                            style2.Triggers.Add(trigger21);
                            style2.Triggers.Add(trigger22);
                            btn.Style = style2;
                            btn.Name = "btnFree" + btn_cnt.ToString();
                            btn.Width = 72;
                            btn.Tag = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag;
                            btn.Margin = new Thickness() { Left = 5, Right = 5, Top = 10, Bottom = 10 }; ;
                            btn.Background = brush;
                            btn.Foreground = brush2;
                            btn.Content = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Name;
                            btn.Click += func_free_window.btnFree_ANDOR_Click;
                            func_free_window.pnl_Func_Free_Select_Freepnl.Children.Add(btn);
                            btn_cnt += 1;
                            break;
                        case 3:
                            Free_btn free_data3 = new Free_btn(Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag_kind, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag_Num), Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Err);

                            btn.DataContext = free_data3;
                            Binding bind3 = new Binding();
                            bind3.Path = new PropertyPath("Err.Err_Message_Ene");
                            DataTrigger trigger3 = new DataTrigger();

                            trigger3.Binding = bind3;
                            trigger3.Value = true;
                            var brush3 = new SolidColorBrush(Colors.LightCoral);
                            Setter setter3 = new Setter(Button.BorderBrushProperty, brush3);
                            Setter setter32 = new Setter(Button.BorderThicknessProperty, new Thickness(3));
                            trigger3.Setters.Add(setter3);
                            trigger3.Setters.Add(setter32);

                            DataTrigger trigger4 = new DataTrigger();
                            trigger4.Binding = bind3;
                            trigger4.Value = false;
                            var brushOff3 = new SolidColorBrush(Colors.Gray);
                            Setter setterOff3 = new Setter(Button.BorderBrushProperty, brushOff3);
                            Setter setter2Off3 = new Setter(Button.BorderThicknessProperty, new Thickness(1));
                            trigger4.Setters.Add(setterOff3);
                            trigger4.Setters.Add(setter2Off3);

                            var style3 = new Style(typeof(Button));
                            style3.Triggers.Add(trigger3);
                            style3.Triggers.Add(trigger4);

                            btn.Style = style3;
                            // Tag 3 buttons are named from Ex_Tag instead of btn_cnt, are 30 wide,
                            // and raise cnt_stackpnl so the next button starts a new row.
                            btn.Name = "btn_kai" + Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Ex_Tag;
                            btn.Width = 30;
                            btn.Tag = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag;
                            btn.Margin = new Thickness() { Left = 10, Right = 0, Top = 10, Bottom = 10 }; ;
                            btn.Background = brush;
                            btn.Foreground = brush2;
                            btn.Content = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Name;
                            btn.Click += func_free_window.Btn_kai_Click;
                            func_free_window.pnl_Func_Free_Select_Freepnl.Children.Add(btn);
                            cnt_stackpnl += 1;
                            break;
                        default:
                            Free_btn free_data4 = new Free_btn(Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag_kind, Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag_Num), Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Err);
                            btn.DataContext = free_data4;
                            Binding bind4 = new Binding();
                            bind4.Path = new PropertyPath("Err.Err_Message_Ene");
                            DataTrigger trigger5 = new DataTrigger();
                            trigger5.Binding = bind4;
                            trigger5.Value = true;
                            var brush5 = new SolidColorBrush(Colors.LightCoral);
                            Setter setter5 = new Setter(Button.BorderBrushProperty, brush5);
                            Setter setter52 = new Setter(Button.BorderThicknessProperty, new Thickness(3));
                            trigger5.Setters.Add(setter5);
                            trigger5.Setters.Add(setter52);

                            DataTrigger trigger6 = new DataTrigger();
                            trigger6.Binding = bind4;
                            trigger6.Value = false;
                            var brushOff4 = new SolidColorBrush(Colors.Gray);
                            Setter setterOff4 = new Setter(Button.BorderBrushProperty, brushOff4);
                            Setter setter2Off4 = new Setter(Button.BorderThicknessProperty, new Thickness(1));
                            trigger6.Setters.Add(setterOff4);
                            trigger6.Setters.Add(setter2Off4);

                            var style4 = new Style(typeof(Button));
                            style4.Triggers.Add(trigger5);
                            style4.Triggers.Add(trigger6);

                            btn.Style = style4;
                            // Other tags produce 20-wide unnamed buttons showing the stored Name;
                            // they neither take a btnFree number nor end a row.
                            btn.Tag = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Tag;
                            btn.Width = 20;
                            btn.Margin = new Thickness() { Left = 5, Right = 5, Top = 10, Bottom = 10 }; ;
                            btn.Background = brush;
                            btn.Foreground = brush2;
                            if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Name == "(")
                            {
                                btn.Content = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Name;
                            }
                            else
                            {
                                btn.Content = Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].Btn[i4].Name;
                            }
                            btn.Click += func_free_window.Btn_KAKKO_Click;
                            func_free_window.pnl_Func_Free_Select_Freepnl.Children.Add(btn);
                            break;

                    }
                    // Every button is appended whatever its Tag, so position i4 in
                    // btn_Func_Free_Select_Freebtns_lst matches position i4 in Btn.
                    func_free_window.btn_Func_Free_Select_Freebtns_lst.Add(btn);
                }




                // The tree label uses the same abbreviation, number and " (memo)" rule as the
                // other branches.
                if (MainWindow.m_CommonData.signalFREE[Common.g_Func_SelectItem[1] - 1].strMemo == "")
                {
                    Common.tree_Select_Info.Func_tree = Common.Free_Abb + Common.g_Func_SelectItem[1].ToString();
                }
                else
                {
                    Common.tree_Select_Info.Func_tree = Common.Free_Abb + Common.g_Func_SelectItem[1].ToString() + " (" + MainWindow.m_CommonData.signalFREE[Common.g_Func_SelectItem[1] - 1].strMemo + ")";
                }

                // EneDisa 1 enables the detail control through Ene_Checked1, any other value
                // disables it through Ene_Checked2; the Free unit has a single error indicator,
                // Err[0].
                if (Common.g_Func_Free[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
                {
                    Common.chenge.Set_Func_free_Rbtn1_Check(true);
                    Common.chenge.Set_Func_free_Rbtn2_Check(false);
                    func_free_window.Ene_Checked1();
                }
                else
                {
                    Common.chenge.Set_Func_free_Rbtn1_Check(false);
                    Common.chenge.Set_Func_free_Rbtn2_Check(true);
                    func_free_window.Ene_Checked2();
                }
                func_free_window.err0.DataContext = Common.g_Err_Func.g_Err_Func_Free[Common.g_Func_SelectItem[1] - 1].Err[0];

            }
            else if (Common.tree_Select_Info.Item == 5)
            {
                // Serial settings node (Tag 0): combo indices, bindings and the machine name come
                // from the single Common.g_Func_Serial_Set, not from a numbered list.
                if (Common.tree_Select_Info.Tag == 0)
                {
                    Func_Serial_Set Com_Serial_Set_Window = (Func_Serial_Set)pnl_UserControl_Chenge.Children[0];
                    Com_Serial_Set_Window.cmb1.SelectedIndex = Common.g_Func_Serial_Set.Speed_index;
                    Com_Serial_Set_Window.cmb2.SelectedIndex = Common.g_Func_Serial_Set.DataBit_index;
                    Com_Serial_Set_Window.cmb3.SelectedIndex = Common.g_Func_Serial_Set.ParityCheck_index;
                    Com_Serial_Set_Window.cmb4.SelectedIndex = Common.g_Func_Serial_Set.StopBit_index;
                    Com_Serial_Set_Window.cmb5.SelectedIndex = Common.g_Func_Serial_Set.CRLF_index;

                    // cmb6 and the scan and timeout controls bind to g_Func_Serial_Set directly,
                    // while Timeout_Set_pnl2 binds to Common.chenge.
                    Com_Serial_Set_Window.cmb6.DataContext = Common.g_Func_Serial_Set;
                    Com_Serial_Set_Window.Scan_Set_pnl.DataContext = Common.g_Func_Serial_Set;
                    Com_Serial_Set_Window.txtTimeout.DataContext = Common.g_Func_Serial_Set;
                    Com_Serial_Set_Window.rdb1_1.DataContext = Common.g_Func_Serial_Set;
                    Com_Serial_Set_Window.rdb1_2.DataContext = Common.g_Func_Serial_Set;
                    Com_Serial_Set_Window.Timeout_Set_pnl.DataContext = Common.g_Func_Serial_Set;
                    Com_Serial_Set_Window.Timeout_Set_pnl2.DataContext = Common.chenge;

                    // Machine_type 0 looks the name up in Machine_lst by Index. The loop has no
                    // break, so with several matching entries the last one wins, and with none
                    // Machine_name keeps whatever it held.
                    if(Common.g_Func_Serial_Set.Machine_type == 0)
                    {
                        for (i = 0; i < Common.Machine_lst.Count; i++)
                        {
                            if (Common.Machine_lst[i].Index == Common.g_Func_Serial_Set.Machine_index)
                            {
                                Common.g_Func_Serial_Set.Machine_name = Common.Machine_lst[i].Name;
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the name is searched in Machine_u_lst by three fields at once
                        // (Kind against Maker, Type against Kind, Name against Model) and the
                        // first match is used; with no match Machine_name is unchanged.
                        for (i2 = 0; i2 < Common.Machine_u_lst.Count; i2++)
                        {
                            if (Common.Machine_u_lst[i2].Kind == Common.g_Func_Serial_Set.MechaData.Maker && Common.Machine_u_lst[i2].Type == Common.g_Func_Serial_Set.MechaData.Kind
                                && Common.Machine_u_lst[i2].Name == Common.g_Func_Serial_Set.MechaData.Model)
                            {
                                Common.g_Func_Serial_Set.Machine_name = Common.Machine_u_lst[i2].Name;
                                break;
                            }
                        }
                    }

                    Common.chenge.Set_Func_serial_set_lbl8_Text(Common.g_Func_Serial_Set.Machine_name);
                    // grp_set is editable only while Machine_index is 0; any other index locks it.
                    if(Common.g_Func_Serial_Set.Machine_index != 0)
                    {
                        Com_Serial_Set_Window.grp_set.IsEnabled = false;
                    }else
                    {
                        Com_Serial_Set_Window.grp_set.IsEnabled = true;
                    }

                    // The timeout seconds and Err_ini text are pushed through Common.chenge after
                    // the machine name.
                    Common.chenge.Set_Func_serial_set_lbl_sec_Text(Common.g_Func_Serial_Set.TimeOut_sec.ToString());
                    Common.chenge.Set_Func_serial_set_txt3_Text(Common.g_Func_Serial_Set.Err_ini);

                    // Twelve error indicators: err0 to err10 map to Err[0] to Err[10] and err10_2
                    // to Err[11].
                    Com_Serial_Set_Window.err0.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[0];
                    Com_Serial_Set_Window.err1.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[1];
                    Com_Serial_Set_Window.err2.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[2];
                    Com_Serial_Set_Window.err3.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[3];
                    Com_Serial_Set_Window.err4.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[4];
                    Com_Serial_Set_Window.err5.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[5];
                    Com_Serial_Set_Window.err6.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[6];
                    Com_Serial_Set_Window.err7.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[7];
                    Com_Serial_Set_Window.err8.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[8];
                    Com_Serial_Set_Window.err9.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[9];
                    Com_Serial_Set_Window.err10.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[10];
                    Com_Serial_Set_Window.err10_2.DataContext = Common.g_Err_Func.g_Err_Func_Serial_Set.Err[11];

                }
                else
                {
                    // Numbered serial unit: Tag n is g_Func_Serial[n - 1], and its detail control
                    // is pnl_pro.Children[0] of the Func_Serial view.
                    MainWindow.m_CommonData.Set_Func_serial_lbl_name_Text(MainWindow.m_CommonData.signalSERIAL[Common.g_Func_SelectItem[1] - 1].strMemo);
                    Func_Serial_Pro Com_Serial_Window = (Func_Serial_Pro)((Func_Serial)pnl_UserControl_Chenge.Children[0]).pnl_pro.Children[0];

                    if (MainWindow.m_CommonData.signalSERIAL[Common.g_Func_SelectItem[1] - 1].strMemo == "")
                    {
                        Common.tree_Select_Info.Func_tree = Common.Serial_Abb + Common.g_Func_SelectItem[1].ToString();
                    }
                    else
                    {
                        Common.tree_Select_Info.Func_tree = Common.Serial_Abb + Common.g_Func_SelectItem[1].ToString() + " (" + MainWindow.m_CommonData.signalSERIAL[Common.g_Func_SelectItem[1] - 1].strMemo + ")";
                    }

                    Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].item_class.signalitem = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].item_class.signalitem;
                    Com_Serial_Window.lbl_SigSelect1.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].item_class;

                    // EneDisa 1 checks Rbtn1 and calls Ene_Checked1; other values check Rbtn2 and
                    // call Ene_Checked2.
                    if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
                    {
                        Common.chenge.Set_Func_serial_Rbtn1_Check(true);
                        Common.chenge.Set_Func_serial_Rbtn2_Check(false);
                        Com_Serial_Window.Ene_Checked1();
                    }
                    else
                    {
                        Common.chenge.Set_Func_serial_Rbtn1_Check(false);
                        Common.chenge.Set_Func_serial_Rbtn2_Check(true);
                        Com_Serial_Window.Ene_Checked2();
                    }

                    Common.chenge.Set_Func_serial_lbl3_Text(Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Signal);

                    Common.chenge.Set_Func_serial_lbl6_Text(Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Send_Command_Disp);

                    // Clip_Ene 1 checks Rbtn5 and any other value Rbtn6; Clip_Start and Clip_End
                    // are shown through ToString.
                    if (Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_Ene == 1)
                    {
                        Common.chenge.Set_Func_serial_Rbtn5_Check(true);
                        Common.chenge.Set_Func_serial_Rbtn6_Check(false);
                    }
                    else
                    {
                        Common.chenge.Set_Func_serial_Rbtn5_Check(false);
                        Common.chenge.Set_Func_serial_Rbtn6_Check(true);
                    }
                    Common.chenge.Set_Func_serial_lbl9_Text(Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_Start.ToString());
                    Common.chenge.Set_Func_serial_lbl11_Text(Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].Clip_End.ToString());

                    Com_Serial_Window.RebindSelectedSerial();

                    Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.item_class.signalitem = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.item_class.signalitem;
                    // The clear-data signal label binds to ClearData_Data's item, and its on/off
                    // label to ClearData_Data itself.
                    Com_Serial_Window.lbl_SigSelect_LastClear.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data.item_class;
                    Com_Serial_Window.lbl_OnOff_LastClear.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1].ClearData_Data;
                    // The cut, read-position, count and end-character controls all bind to the
                    // serial unit object itself.
                    Com_Serial_Window.cmb_Cut_Start_How1.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
                    Com_Serial_Window.cmb_Cut_Start_How3.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
                    Com_Serial_Window.cmb_Cut_End_How1.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
                    Com_Serial_Window.cmb_Cut_End_How2.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];

                    Com_Serial_Window.txtReadPosi.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
                    Com_Serial_Window.txtReadLength.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];

                    Com_Serial_Window.lbl_CountText.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
                    Com_Serial_Window.lbl_CountIndex.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];
                    Com_Serial_Window.Check_Count.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];

                    Com_Serial_Window.lbl_CountText2.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];

                    Com_Serial_Window.lbl_EndChar.DataContext = Common.g_Func_Serial[Common.g_Func_SelectItem[1] - 1];

                    // Mode_index comes from the shared serial settings, so Mode_index 1 disables
                    // the signal and command panels of whichever serial unit is shown.
                    if (Common.g_Func_Serial_Set.Mode_index == 1)
                    {
                        Com_Serial_Window.pnl_signal.IsEnabled = false;
                        Com_Serial_Window.pnl_command.IsEnabled = false;
                    }
                    else
                    {
                        Com_Serial_Window.pnl_signal.IsEnabled = true;
                        Com_Serial_Window.pnl_command.IsEnabled = true;
                    }


                    // Thirteen error indicators, err0 to err12, map to Err[0] to Err[12].
                    Com_Serial_Window.err0.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[0];
                    Com_Serial_Window.err1.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[1];
                    Com_Serial_Window.err2.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[2];
                    Com_Serial_Window.err3.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[3];
                    Com_Serial_Window.err4.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[4];
                    Com_Serial_Window.err5.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[5];
                    Com_Serial_Window.err6.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[6];
                    Com_Serial_Window.err7.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[7];
                    Com_Serial_Window.err8.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[8];
                    Com_Serial_Window.err9.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[9];
                    Com_Serial_Window.err10.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[10];
                    Com_Serial_Window.err11.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[11];
                    Com_Serial_Window.err12.DataContext = Common.g_Err_Func.g_Err_Func_Serial[Common.g_Func_SelectItem[1] - 1].Err[12];

                }
            }
            else if (Common.tree_Select_Info.Item == 4)
            {
                // Tag 0 reuses the Func_Barcode view from Func_Disp_Open and fills it through
                // Disp_Barcode.
                if (Common.tree_Select_Info.Tag == 0)
                {

                    Func_Barcode Barcode_Window = (Func_Barcode)pnl_UserControl_Chenge.Children[0];
                    Disp_Barcode(Barcode_Window);
                }
                else if (Common.tree_Select_Info.Tag == 1)
                {
                    // Tag 1 replaces the view with a fresh Func_Text_Set on each refresh and
                    // stores 6 in g_Func_SelectItem[0]; the reselect check in
                    // TreeView_SelectedItemChanged compares against Item 4, so reselecting this
                    // node rebuilds the view.
                    pnl_UserControl_Chenge.Children.Clear();
                    Common.g_Func_SelectItem[0] = 6;
                    Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;
                    pnl_UserControl_Chenge.Children.Clear();

                    Func_Text_Set window1 = new Func_Text_Set();
                    window1.mainFunc = this;
                    window1.Margin = new Thickness() { Left = 10, Right = 10, Top = 0, Bottom = 0 };

                    window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalAlignment = VerticalAlignment.Stretch;

                    window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                    window1.VerticalContentAlignment = VerticalAlignment.Stretch;

                    pnl_UserControl_Chenge.Children.Add(window1);
                }
            }
            else if (Common.tree_Select_Info.Item == 6)
            {
                // Item 6 also replaces the view on each refresh with a new Func_Barcode_Other,
                // then binds its error indicators and settings.
                pnl_UserControl_Chenge.Children.Clear();
                Common.g_Func_SelectItem[0] = 6;
                Common.g_Func_SelectItem[1] = Common.tree_Select_Info.Tag;
                pnl_UserControl_Chenge.Children.Clear();

                Func_Barcode_Other window1 = new Func_Barcode_Other();
                window1.mainFunc = this;
                window1.Margin = new Thickness() { Left = 10, Right = 10, Top = 0, Bottom = 0 };

                window1.HorizontalAlignment = HorizontalAlignment.Stretch;
                window1.VerticalAlignment = VerticalAlignment.Stretch;

                window1.HorizontalContentAlignment = HorizontalAlignment.Stretch;
                window1.VerticalContentAlignment = VerticalAlignment.Stretch;
                pnl_UserControl_Chenge.Children.Add(window1);

                // Error indicators are bound by index with gaps: err1, err5 to err7 and err9 to
                // err12 use the same Err index, err5_2 uses Err[8], and Err[0] and Err[2] to
                // Err[4] are not bound here.
                window1.err1.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[1];
                window1.err5.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[5];
                window1.err6.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[6];
                window1.err7.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[7];
                window1.err5_2.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[8];
                window1.err9.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[9];
                window1.err10.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[10];
                window1.err11.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[11];
                window1.err12.DataContext = Common.g_Err_Func.g_Err_Func_Barcode.Err[12];
                window1.scanCond.DataContext = null;


                // Timeout, radio buttons and end code bind to the single g_Func_Barcode object.
                window1.txtTimeout.DataContext = Common.g_Func_Barcode;
                window1.rdb1_1.DataContext = Common.g_Func_Barcode;
                window1.rdb1_2.DataContext = Common.g_Func_Barcode;
                window1.lbl_EndCode.DataContext = Common.g_Func_Barcode;

                // The two cut-setting panels and their scan-condition panels bind to CutDatas[0]
                // and CutDatas[1], so g_Func_Barcode.CutDatas needs at least two entries.
                window1.pnl_setting1.DataContext = Common.g_Func_Barcode.CutDatas[0];
                window1.pnl_setting2.DataContext = Common.g_Func_Barcode.CutDatas[1];

                window1.scanCond.DataContext = Common.g_Func_Barcode.CutDatas[0].ClearData_ScanValue;
                window1.scanCond_set2.DataContext = Common.g_Func_Barcode.CutDatas[1].ClearData_ScanValue;

            }
            else if (Common.tree_Select_Info.Item == 7)
            {
                // Items 7, 8 and 9 reuse the view from Func_Disp_Open and push their values as
                // one-decimal text through Common.chenge; their errN indicators are numbered from
                // 1 and map to Err[N - 1].
                Func_INIT Change_Window = (Func_INIT)pnl_UserControl_Chenge.Children[0];

                Common.chenge.Set_Func_INIT_lbl2_Text(Common.g_Func_INIT.Data.ToString("F1"));

                Change_Window.err1.DataContext = Common.g_Err_Func.g_Err_Func_INIT.Err[0];
            }
            else if (Common.tree_Select_Info.Item == 8)
            {
                Func_ONOFFroop Change_Window = (Func_ONOFFroop)pnl_UserControl_Chenge.Children[0];

                // Three ON/OFF time pairs from Data1, Data2 and Data3, each formatted "F1", so 1.5
                // shows as 1.5 and 2 as 2.0.
                Common.chenge.Set_Func_ONOFFroop_lbl4_Text(Common.g_Func_ONOFFroop.Data1.ON_Time.ToString("F1"));
                Common.chenge.Set_Func_ONOFFroop_lbl6_Text(Common.g_Func_ONOFFroop.Data1.OFF_Time.ToString("F1"));

                Common.chenge.Set_Func_ONOFFroop_lbl9_Text(Common.g_Func_ONOFFroop.Data2.ON_Time.ToString("F1"));
                Common.chenge.Set_Func_ONOFFroop_lbl11_Text(Common.g_Func_ONOFFroop.Data2.OFF_Time.ToString("F1"));

                Common.chenge.Set_Func_ONOFFroop_lbl14_Text(Common.g_Func_ONOFFroop.Data3.ON_Time.ToString("F1"));
                Common.chenge.Set_Func_ONOFFroop_lbl16_Text(Common.g_Func_ONOFFroop.Data3.OFF_Time.ToString("F1"));

                Change_Window.err1.DataContext = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[0];
                Change_Window.err2.DataContext = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[1];
                Change_Window.err3.DataContext = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[2];
                Change_Window.err4.DataContext = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[3];
                Change_Window.err5.DataContext = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[4];
                Change_Window.err6.DataContext = Common.g_Err_Func.g_Err_Func_ONOFFroop.Err[5];

            }
            else if (Common.tree_Select_Info.Item == 9)
            {
                Func_Hardtima Change_Window = (Func_Hardtima)pnl_UserControl_Chenge.Children[0];

                // T1_Data and T2_Data use the same one-decimal format; two error indicators
                // follow.
                Common.chenge.Set_Func_Hardtima_lbl3_Text(Common.g_Func_Hardtima.T1_Data.ToString("F1"));
                Common.chenge.Set_Func_Hardtima_lbl6_Text(Common.g_Func_Hardtima.T2_Data.ToString("F1"));

                Change_Window.err1.DataContext = Common.g_Err_Func.g_Err_Func_HardTima.Err[0];
                Change_Window.err2.DataContext = Common.g_Err_Func.g_Err_Func_HardTima.Err[1];
            }
            else if (Common.tree_Select_Info.Item == 10)
            {
                // The flag is set while the clock fields are loaded, so that text-changed handlers
                // can tell these writes apart from user edits. It is cleared at the end of the
                // branch. An exception before that would leave it set.
                Common.IsTextChanged_STOP = true;

                // Clock editor: name and tree labels, calendar dates, enable and schedule-type
                // radio buttons, time up/down controls, weekday boxes and ten error indicators for
                // g_Func_Clock[g_Func_SelectItem[1] - 1].
                MainWindow.m_CommonData.Set_Func_clock_lbl_name_Text(MainWindow.m_CommonData.signalJIKOKU[Common.g_Func_SelectItem[1] - 1].strMemo);

                if (MainWindow.m_CommonData.signalJIKOKU[Common.g_Func_SelectItem[1] - 1].strMemo == "")
                {
                    Common.tree_Select_Info.Func_tree = Common.Clock_Abb + Common.g_Func_SelectItem[1].ToString();
                }
                else
                {
                    Common.tree_Select_Info.Func_tree = Common.Clock_Abb + Common.g_Func_SelectItem[1].ToString() + " (" + MainWindow.m_CommonData.signalJIKOKU[Common.g_Func_SelectItem[1] - 1].strMemo + ")";
                }

                // The Clock detail control sits at pnl_pro.Children[1], as Func_Disp_Open placed
                // it.
                Func_Clock_Pro window2 = (Func_Clock_Pro)((Func_Clock)pnl_UserControl_Chenge.Children[0]).pnl_pro.Children[1];

                // MyHour 1 checks Cbox1; any other value clears it.
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].MyHour == 1)
                {
                    Common.chenge.Set_Func_clock_Cbox1_Check(true);
                }
                else
                {
                    Common.chenge.Set_Func_clock_Cbox1_Check(false);
                }
                // Both the selected and the displayed calendar date are set from Calender_Data;
                // DateTime's constructor throws ArgumentOutOfRangeException unless Year, Month and
                // Day form a real date, e.g. Month 2 with Day 30.
                Common.chenge.Set_Func_clock_Calender_selectdata(
                    new DateTime(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Year,
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Month,
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Day));
                Common.chenge.Set_Func_clock_Calender_dispdata(
                    new DateTime(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Year,
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Month,
                    Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Calender_Data.Day));


                // EneDisa 1 checks Rbtn1 and calls Ene_Checked1; other values check Rbtn2 and call
                // Ene_Checked2.
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EneDisa == 1)
                {
                    Common.chenge.Set_Func_clock_Rbtn1_Check(true);
                    Common.chenge.Set_Func_clock_Rbtn2_Check(false);
                    window2.Ene_Checked1();
                }
                else
                {
                    Common.chenge.Set_Func_clock_Rbtn1_Check(false);
                    Common.chenge.Set_Func_clock_Rbtn2_Check(true);
                    window2.Ene_Checked2();
                }

                // Types 0, 1, 2 and 6 share the calendar radio button, and Type is rewritten from
                // MyYear and MyMonth: both 0 gives 0, MyYear 1 with MyMonth 0 gives 1, MyMonth 1
                // with MyYear 0 gives 2, anything else gives 6. E.g. stored Type 0 with MyYear 1
                // and MyMonth 0 shows the every-year text and becomes Type 1.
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
                        // Main_str was built at the top of this method from the Type held then, so
                        // a Type rewritten here reaches the tree and program entries on the next
                        // call.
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
                        break;

                    // Types 3, 4 and 5 each check their own radio button and show the matching
                    // text; a Type outside 0 to 6 leaves the radio buttons and lbl5 as they were.
                    case 3:
                        Common.chenge.Set_Func_clock_Rbtn3_Check(false);
                        Common.chenge.Set_Func_clock_Rbtn4_Check(true);
                        Common.chenge.Set_Func_clock_Rbtn5_Check(false);
                        Common.chenge.Set_Func_clock_Rbtn6_Check(false);
                        Common.chenge.Set_Func_clock_lbl5_Text(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Week);
                        break;
                    case 4:
                        Common.chenge.Set_Func_clock_Rbtn3_Check(false);
                        Common.chenge.Set_Func_clock_Rbtn4_Check(false);
                        Common.chenge.Set_Func_clock_Rbtn5_Check(true);
                        Common.chenge.Set_Func_clock_Rbtn6_Check(false);
                        Common.chenge.Set_Func_clock_lbl5_Text(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.Xweek);
                        break;
                    case 5:
                        Common.chenge.Set_Func_clock_Rbtn3_Check(false);
                        Common.chenge.Set_Func_clock_Rbtn4_Check(false);
                        Common.chenge.Set_Func_clock_Rbtn5_Check(false);
                        Common.chenge.Set_Func_clock_Rbtn6_Check(true);
                        Common.chenge.Set_Func_clock_lbl5_Text(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Set_Text.EveryDay);
                        break;

                }

                // Hour and minute text goes into the up/down controls held in Common;
                // Func_Clock_Pro.ONtime_Pro is called with the unit after the start time is set
                // and before the end time is.
                Common.upDownControl_hour.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Hour.ToString();
                Common.upDownControl_min.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].HourMin_Data.Min.ToString();
                Func_Clock_Pro.ONtime_Pro(Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1]);

                Common.upDownControl_hour_end.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Hour.ToString();
                Common.upDownControl_min_end.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].End_HourMin_Data.Min.ToString();

                // Cbox2 and Cbox3 mirror the MyYear and MyMonth flags that decided the Type above.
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

                // The Xweek count is shown as a number and the weekday both as DayOfWeek text and
                // as its index in week_tag, so Xweek_Data.week has to be a valid DayOfWeek index.
                Common.upDownControl_num.UpDownControl_Text = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Xweek_Data.num.ToString();
                Common.upDownControl_week.UpDownControl_Text = Common.DayOfWeek[Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Xweek_Data.week];
                Common.upDownControl_week.week_tag = Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].Xweek_Data.week;

                // Boxes Cbox4 to Cbox10 follow the EveryWeek_Data flags in index order from
                // Sunday. For a flag of 1, the matching static label in Func_Clock_Pro (Sun
                // through Sut) is also set to that day's character plus a space; other values
                // change only the box.
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Sunday == 1)
                {
                    Common.chenge.Set_Func_clock_Cbox4_Check(true);
                    Func_Clock_Pro.Sun = "日 ";
                }
                else
                {
                    Common.chenge.Set_Func_clock_Cbox4_Check(false);
                }
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Manday == 1)
                {
                    Common.chenge.Set_Func_clock_Cbox5_Check(true);
                    Func_Clock_Pro.Mon = "月 ";
                }
                else
                {
                    Common.chenge.Set_Func_clock_Cbox5_Check(false);
                }
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Thuseday == 1)
                {
                    Common.chenge.Set_Func_clock_Cbox6_Check(true);
                    Func_Clock_Pro.Thr = "火 ";
                }
                else
                {
                    Common.chenge.Set_Func_clock_Cbox6_Check(false);
                }
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Widonisday == 1)
                {
                    Common.chenge.Set_Func_clock_Cbox7_Check(true);
                    Func_Clock_Pro.Wed = "水 ";
                }
                else
                {
                    Common.chenge.Set_Func_clock_Cbox7_Check(false);
                }
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Thurseday == 1)
                {
                    Common.chenge.Set_Func_clock_Cbox8_Check(true);
                    Func_Clock_Pro.The = "木 ";
                }
                else
                {
                    Common.chenge.Set_Func_clock_Cbox8_Check(false);
                }
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Friday == 1)
                {
                    Common.chenge.Set_Func_clock_Cbox9_Check(true);
                    Func_Clock_Pro.Fri = "金 ";
                }
                else
                {
                    Common.chenge.Set_Func_clock_Cbox9_Check(false);
                }
                if (Common.g_Func_Clock[Common.g_Func_SelectItem[1] - 1].EveryWeek_Data.Satadenisday == 1)
                {
                    Common.chenge.Set_Func_clock_Cbox10_Check(true);
                    Func_Clock_Pro.Sut = "土 ";
                }
                else
                {
                    Common.chenge.Set_Func_clock_Cbox10_Check(false);
                }

                // err0 to err9 map to Err[0] to Err[9]; DataSet(Common.chenge) then runs with
                // every field loaded and before the text-changed flag is cleared.
                window2.err0.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[0];
                window2.err1.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[1];
                window2.err2.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[2];
                window2.err3.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[3];
                window2.err4.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[4];
                window2.err5.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[5];
                window2.err6.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[6];
                window2.err7.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[7];
                window2.err8.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[8];
                window2.err9.DataContext = Common.g_Err_Func.g_Err_Func_Clock[Common.g_Func_SelectItem[1] - 1].Err[9];

                window2.DataSet(Common.chenge);
                Common.IsTextChanged_STOP = false;
            }
        }
        /// <summary>
        /// Fills the barcode rows from g_Func_Barcode.Data and shows them in Barcode_Window
        /// (the barcode view here, or a Func_Barcode opened in WinFunc).
        /// </summary>
        public static void Disp_Barcode(Func_Barcode Barcode_Window)
        {
            int i;

            // Func_Barcode.select_num is set to the row index before that row's setters run, so it
            // equals i while they run and Bar_NUM - 1 once the loop ends.
            for (i = 0; i < Common.Bar_NUM; i++)
            {
                Func_Barcode.select_num = i;
                // Row combo selections and the four check flags are copied from the stored Data[i]
                // fields of the same row.
                Common.viewItems_barcode_lst[i].Set_Func_barcode_lst_3_Cmb_selet(Common.g_Func_Barcode.Data[i].Regex_Check);
                Common.viewItems_barcode_lst[i].Set_Func_barcode_lst_2_Cmb_selet2(Common.g_Func_Barcode.Data[i].Barcode_Data2_index2);

                Common.viewItems_barcode_lst[i].Func_barcode_lst_2_Check1 = Common.g_Func_Barcode.Data[i].Barcode_Data3_Check1;
                Common.viewItems_barcode_lst[i].Func_barcode_lst_2_Check2 = Common.g_Func_Barcode.Data[i].Barcode_Data3_Check2;
                Common.viewItems_barcode_lst[i].Func_barcode_lst_2_Check3 = Common.g_Func_Barcode.Data[i].Barcode_Data3_Check3;
                Common.viewItems_barcode_lst[i].Func_barcode_lst_2_Check4 = Common.g_Func_Barcode.Data[i].Barcode_Data3_Check4;
                Common.viewItems_barcode_lst[i].Set_Func_barcode_lst_2_Cmb_selet(Common.g_Func_Barcode.Data[i].Barcode_Data2_index);
                // A non-zero Barcode_Data2_TPindex selects that TP combo entry and empties the row
                // text; index 0 selects entry 0 and shows the stored Barcode_Data.
                if(Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex != 0)
                {
                    Common.viewItems_barcode_lst[i].Set_Func_barcode_lst_2_TPcmb_selet(Common.g_Func_Barcode.Data[i].Barcode_Data2_TPindex);
                    Common.viewItems_barcode_lst[i].Func_barcode_lst_2_Text = "";
                }
                else
                {
                    Common.viewItems_barcode_lst[i].Set_Func_barcode_lst_2_TPcmb_selet(0);
                    Common.viewItems_barcode_lst[i].Func_barcode_lst_2_Text = Common.g_Func_Barcode.Data[i].Barcode_Data;
                }
                
                // The character count is taken from the stored Barcode_Data even when the row text
                // was emptied above; e.g. "ABC123" gives 6.
                Common.viewItems_barcode_lst[i].Func_barcode_lst_char_limit_Text = Common.g_Func_Barcode.Data[i].Barcode_Data.Length.ToString();
                Common.viewItems_barcode_lst[i].Set_Func_barcode_lst_4_Cmb_selet(Common.g_Func_Barcode.Data[i].Barcode_Data4_index);
                // ClearData_BarcodeText's signal item is converted from its Tag_Kind and Tag_Num
                // through Common.ctrlUsbDevice.SignalItem_Convert.
                Common.g_Func_Barcode.ClearData_BarcodeText.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Kind, Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num);
            }
            // The row list becomes the source of Common.view_barcode_lst, which is then the list
            // control's DataContext.
            Common.view_barcode_lst.Source = Common.viewItems_barcode_lst;
            Barcode_Window.lstBarcodeDatas.DataContext = Common.view_barcode_lst;

            // The last read barcode and the matched barcode come from g_Func_Barcode's
            // Last_Barcode and Match_Barcode and are pushed through Common.chenge.
            Common.chenge.Set_Func_barcode_text1_Text(Common.g_Func_Barcode.Last_Barcode);
            Common.chenge.Set_Func_barcode_lbl4_Text(Common.g_Func_Barcode.Match_Barcode);
            Common.g_Func_Barcode.ClearData_BarcodeText.item_class.signalitem = Common.ctrlUsbDevice.SignalItem_Convert(Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Kind, Common.g_Func_Barcode.ClearData_BarcodeText.Tag_Num);
        }
        /// <summary>
        /// Rewrites every numbered leaf's label and icon from the shared data. The root position
        /// selects the data: 0 reads signalTIMER and g_Func_Tima, 1 signalCOUNTER and
        /// g_Func_Counta, 2 signalMulti and g_Func_Multi, 3 signalFREE and g_Func_Free, 5
        /// signalSERIAL and g_Func_Serial, 10 signalJIKOKU and g_Func_Clock; other roots are not
        /// touched.
        /// </summary>
        public void Disp_Tree_Chenge()
        {
            // The initial empty list is a placeholder; each case replaces it with a root's child
            // list, the same node objects the tree displays.
            List<Common.CTreeViewData> List_data = new List<Common.CTreeViewData>();
            for (int i = 0; i < Common.cTreeViewDatas.Count; i++)
            {
                switch (i)
                {
                    case 0:
                        List_data = Common.cTreeViewDatas[i].Func_tree_childoren;
                        for (int y = 0; y < List_data.Count; y++)
                        {
                            // Label format: abbreviation, 1-based number and the memo in
                            // parentheses with no space, e.g. the second child with memo M reads
                            // Tima_Abb + "2(M)", without a memo Tima_Abb + "2". The signal and
                            // data arrays need an entry for every child.
                            if (MainWindow.m_CommonData.signalTIMER[y].strMemo != "")
                            {
                                List_data[y].Set_Func_tree(Common.Tima_Abb + ((y + 1).ToString() + "(" + MainWindow.m_CommonData.signalTIMER[y].strMemo) + ")");
                            }
                            else
                            {
                                List_data[y].Set_Func_tree(Common.Tima_Abb + (y + 1).ToString());
                            }
                            // The icon follows EneDisa: 1 gives the ON image, any other value the
                            // OFF image.
                            if (Common.g_Func_Tima[y].EneDisa == 1)
                            {
                                List_data[y].Set_Func_tree_Image(bmpImage_ON);
                            }
                            else
                            {
                                List_data[y].Set_Func_tree_Image(bmpImage_OFF);
                            }
                        }
                        break;

                    case 1:
                        List_data = Common.cTreeViewDatas[i].Func_tree_childoren;
                        for (int y = 0; y < List_data.Count; y++)
                        {
                            // Counta, Multi, Free and Clock children below use the same label and
                            // icon rules with their own abbreviation and arrays.
                            if (MainWindow.m_CommonData.signalCOUNTER[y].strMemo != "")
                            {
                                List_data[y].Set_Func_tree(Common.Counta_Abb + ((y + 1).ToString() + "(" + MainWindow.m_CommonData.signalCOUNTER[y].strMemo) + ")");
                            }
                            else
                            {
                                List_data[y].Set_Func_tree(Common.Counta_Abb + (y + 1).ToString());
                            }
                            if (Common.g_Func_Counta[y].EneDisa == 1)
                            {
                                List_data[y].Set_Func_tree_Image(bmpImage_ON);
                            }
                            else
                            {
                                List_data[y].Set_Func_tree_Image(bmpImage_OFF);
                            }
                        }
                        break;
                    case 2:
                        List_data = Common.cTreeViewDatas[i].Func_tree_childoren;
                        for (int y = 0; y < List_data.Count; y++)
                        {
                            if (MainWindow.m_CommonData.signalMulti[y].strMemo != "")
                            {
                                List_data[y].Set_Func_tree(Common.Multi_Abb + ((y + 1).ToString() + "(" + MainWindow.m_CommonData.signalMulti[y].strMemo) + ")");
                            }
                            else
                            {
                                List_data[y].Set_Func_tree(Common.Multi_Abb + (y + 1).ToString());
                            }
                            if (Common.g_Func_Multi[y].EneDisa == 1)
                            {
                                List_data[y].Set_Func_tree_Image(bmpImage_ON);
                            }
                            else
                            {
                                List_data[y].Set_Func_tree_Image(bmpImage_OFF);
                            }
                        }
                        break;
                    case 3:
                        List_data = Common.cTreeViewDatas[i].Func_tree_childoren;
                        for (int y = 0; y < List_data.Count; y++)
                        {
                            if (MainWindow.m_CommonData.signalFREE[y].strMemo != "")
                            {
                                List_data[y].Set_Func_tree(Common.Free_Abb + ((y + 1).ToString() + "(" + MainWindow.m_CommonData.signalFREE[y].strMemo) + ")");
                            }
                            else
                            {
                                List_data[y].Set_Func_tree(Common.Free_Abb + (y + 1).ToString());
                            }

                            if (Common.g_Func_Free[y].EneDisa == 1)
                            {
                                List_data[y].Set_Func_tree_Image(bmpImage_ON);
                            }
                            else
                            {
                                List_data[y].Set_Func_tree_Image(bmpImage_OFF);
                            }
                        }
                        break;
                    case 5:
                        List_data = Common.cTreeViewDatas[i].Func_tree_childoren;
                        // Child 0 of the serial root is the settings node, so numbering starts at
                        // child 1, which maps to signalSERIAL[0] and g_Func_Serial[0]; e.g. child
                        // 3 is labelled Serial_Abb + "3" and reads index 2.
                        for (int y = 1; y < List_data.Count; y++)
                        {
                            if (MainWindow.m_CommonData.signalSERIAL[y - 1].strMemo != "")
                            {
                                List_data[y].Set_Func_tree(Common.Serial_Abb + (y).ToString() + "(" + MainWindow.m_CommonData.signalSERIAL[y - 1].strMemo + ")");
                            }
                            else
                            {
                                List_data[y].Set_Func_tree(Common.Serial_Abb + (y).ToString());
                            }

                            if (Common.g_Func_Serial[y - 1].EneDisa == 1)
                            {
                                List_data[y].Set_Func_tree_Image(bmpImage_ON);
                            }
                            else
                            {
                                List_data[y].Set_Func_tree_Image(bmpImage_OFF);
                            }
                        }
                        break;
                    case 10:
                        List_data = Common.cTreeViewDatas[i].Func_tree_childoren;
                        for (int y = 0; y < List_data.Count; y++)
                        {
                            if (MainWindow.m_CommonData.signalJIKOKU[y].strMemo != "")
                            {
                                List_data[y].Set_Func_tree(Common.Clock_Abb + ((y + 1).ToString() + "(" + MainWindow.m_CommonData.signalJIKOKU[y].strMemo) + ")");
                            }
                            else
                            {
                                List_data[y].Set_Func_tree(Common.Clock_Abb + (y + 1).ToString());
                            }
                            if (Common.g_Func_Clock[y].EneDisa == 1)
                            {
                                List_data[y].Set_Func_tree_Image(bmpImage_ON);
                            }
                            else
                            {
                                List_data[y].Set_Func_tree_Image(bmpImage_OFF);
                            }
                        }
                        break;

                }
            }
        }
        /// <summary>
        /// Rebuilds Data_Select_lst of every Multi unit from the checked rows of Data_IN, Data_OUT
        /// and Data_FLG, and sets each unit's ALLCheck flags to false; Disp_Chenge copies the
        /// result into the view for the selected unit.
        /// </summary>
        public void Mulchi_lst_Disp()
        {
            /*各設定画面での、使用状態を表示する*/
            string str1;
            for (int i2 = 0; i2 < Common.Multi_NUM; i2++)
            {
                // All lists are cleared in a first pass before any is rebuilt, so a unit with no
                // checked rows ends with an empty list.
                Common.g_Func_Multi[i2].Data_Select_lst.Clear();
            }
            str1 = "";

            for (int i2 = 0; i2 < Common.Multi_NUM; i2++)
            {
                // The ALLCheck flags are set to false here whatever the rows hold, not recomputed
                // from them.
                Common.g_Func_Multi[i2].ALLCheck_IN = false;
                Common.g_Func_Multi[i2].ALLCheck_OUT = false;
                Common.g_Func_Multi[i2].ALLCheck_FLG = false;
                for (int i = 0; i < Common.IN_NUM; i++)
                {
                    // A row is listed only when its check box is set; its radio button decides
                    // whether the entry shows the ON or the OFF resource text. Entries appear in
                    // IN, OUT, FLG order, each in row order.
                    if (Common.g_Func_Multi[i2].Data_IN[i].Func_multi_select_row_Cbox1_Check)
                    {

                        if (Common.g_Func_Multi[i2].Data_IN[i].Func_multi_select_row_Rbtn1_Check)
                        {
                            str1 = FindResource("ON").ToString();
                        }
                        else
                        {
                            str1 = FindResource("OFF").ToString();
                        }
                        // Tag_Kind records the source list (0 for IN, 1 for OUT, 2 for FLG) and
                        // Tag_Num the row index, next to the matching signal from m_CommonData.
                        multi_selected_lst_class Temp = new multi_selected_lst_class()
                        {
                            signalitem = MainWindow.m_CommonData.signalIN[i],
                            Func_multi_selected_data_ONOFF = str1,
                            Tag_Kind = 0,
                            Tag_Num = i,
                        };
                        Common.g_Func_Multi[i2].Data_Select_lst.Add(Temp);
                    }
                }
                for (int i = 0; i < Common.OUT_NUM; i++)
                {
                    if (Common.g_Func_Multi[i2].Data_OUT[i].Func_multi_select_row_Cbox1_Check)
                    {
                        if (Common.g_Func_Multi[i2].Data_OUT[i].Func_multi_select_row_Rbtn1_Check)
                        {
                            str1 = FindResource("ON").ToString();
                        }
                        else
                        {
                            str1 = FindResource("OFF").ToString();
                        }
                        multi_selected_lst_class Temp = new multi_selected_lst_class()
                        {
                            signalitem = MainWindow.m_CommonData.signalOUT[i],
                            Func_multi_selected_data_ONOFF = str1,
                            Tag_Kind = 1,
                            Tag_Num = i,
                        };
                        Common.g_Func_Multi[i2].Data_Select_lst.Add(Temp);
                    }
                }
                for (int i = 0; i < Common.FLG_NUM; i++)
                {
                    if (Common.g_Func_Multi[i2].Data_FLG[i].Func_multi_select_row_Cbox1_Check)
                    {

                        if (Common.g_Func_Multi[i2].Data_FLG[i].Func_multi_select_row_Rbtn1_Check)
                        {
                            str1 = FindResource("ON").ToString();
                        }
                        else
                        {
                            str1 = FindResource("OFF").ToString();
                        }
                        multi_selected_lst_class Temp = new multi_selected_lst_class()
                        {
                            signalitem = MainWindow.m_CommonData.signalFLAG[i],
                            Func_multi_selected_data_ONOFF = str1,
                            Tag_Kind = 2,
                            Tag_Num = i,
                        };
                        Common.g_Func_Multi[i2].Data_Select_lst.Add(Temp);
                    }
                }
            }
        }
        #region
        /// <summary>
        /// Jumps to a root in the tree: the combo's selected position is used as an index into
        /// Common.cTreeViewDatas, and that root is expanded and selected after the tree gets focus.
        /// </summary>
        private void cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            // IndexOf gives the position of the selected item, or -1 when it is not in Items; the
            // result replaces the 100 that found_num starts with.
            found_num = cmb.Items.IndexOf(cmb.SelectedItem);
            // An index of exactly 100 skips the jump; every other result is used as a root index.
            if (found_num == 100)
            {
            }
            else
            {
                Treeview.Focus();
                Common.cTreeViewDatas[found_num].Set_IsExpanded(true);
                Common.cTreeViewDatas[found_num].Set_IsSelected(true);
            }

        }

        /// <summary>
        /// Expands or collapses a node when its row grid is clicked; the clicked grid's DataContext
        /// is the node.
        /// </summary>
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            //ツリーの▼をクリックするときに発生させる

            Common.CTreeViewData cTreeViewData = (Common.CTreeViewData)((Grid)sender).DataContext;

            // Nodes with a child list toggle IsExpanded and become selected; leaves are forced
            // collapsed. Even if this selection reaches TreeView_SelectedItemChanged, that handler
            // returns for nodes with children, so no editor opens.
            if (cTreeViewData.Func_tree_childoren != null)      //項目なしの場合はツリーを開かない
            {
                if (cTreeViewData.IsExpanded)
                {
                    cTreeViewData.Set_IsExpanded(false);
                }
                else
                {
                    cTreeViewData.Set_IsExpanded(true);
                }
                cTreeViewData.Set_IsSelected(true);

            }
            else
            {
                cTreeViewData.Set_IsExpanded(false);
            }
        }
        /// <summary>
        /// Toggles a unit's enabled state by clicking its tree icon: the icon currently shown
        /// decides the new EneDisa value, which is written to the stored unit, and the refresh that
        /// follows redraws the icon from that value.
        /// </summary>
        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Common.CTreeViewData cTreeViewData = (Common.CTreeViewData)((Image)sender).DataContext;
            int iTag = cTreeViewData.Tag;
            int iStatus = 0;
            // The node's image and MainWindow's ON image are compared by their ToString text
            // rather than by reference; a match means the unit shows ON and gets iStatus 0,
            // anything else gets 1.
            if (cTreeViewData.Func_tree_Image.ToString() == mainwindow.bmpImage_ON.ToString())
            {
                iStatus = 0;
            }
            else
            {
                iStatus = 1;
            }
            // Tag is 1-based, so the unit index is iTag - 1; e.g. clicking the icon of the Item 1
            // node with Tag 4 writes g_Func_Counta[3].EneDisa.
            if (cTreeViewData.Item == 0)
            {
                Common.g_Func_Tima[iTag - 1].EneDisa = iStatus;
            }
            else if (cTreeViewData.Item == 1)
            {
                Common.g_Func_Counta[iTag - 1].EneDisa = iStatus;
            }
            else if (cTreeViewData.Item == 2)
            {
                Common.g_Func_Multi[iTag - 1].EneDisa = iStatus;

                // For a Multi unit the new state is also written to
                // Func_multi_select_row_Rbtn1_Color of every row in all three row lists, so the
                // rows take the same 0 or 1 as EneDisa.
                for (int i2 = 0; i2 < Common.IN_NUM; i2++)
                {
                    Common.g_Func_Multi[iTag - 1].Data_IN[i2].Func_multi_select_row_Rbtn1_Color = iStatus;
                }
                for (int i2 = 0; i2 < Common.OUT_NUM; i2++)
                {
                    Common.g_Func_Multi[iTag - 1].Data_OUT[i2].Func_multi_select_row_Rbtn1_Color = iStatus;
                }
                for (int i2 = 0; i2 < Common.FLG_NUM; i2++)
                {
                    Common.g_Func_Multi[iTag - 1].Data_FLG[i2].Func_multi_select_row_Rbtn1_Color = iStatus;
                }
            }
            else if (cTreeViewData.Item == 3)
            {
                Common.g_Func_Free[iTag - 1].EneDisa = iStatus;
            }
            else if (cTreeViewData.Item == 5)
            {
                Common.g_Func_Serial[iTag - 1].EneDisa = iStatus;
            }
            else if (cTreeViewData.Item == 10)
            {
                Common.g_Func_Clock[iTag - 1].EneDisa = iStatus;
            }
            // Items 4 and 6 to 9 have no branch above, so for them the click only refreshes.
            // MainWindow.undo_redo_setting runs after the data is written and the views are
            // refreshed.
            Disp_Chenge();
            MainWindow.undo_redo_setting();

        }
        private void TreeViewItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Marking the double-click handled stops it from bubbling to outer tree items and to
            // handlers registered without handledEventsToo.
            e.Handled = true;

        }
        #endregion
        //右クリックメニューからデータの初期化
        private void MenuItem_Click(Object sender, System.Windows.RoutedEventArgs e)
        {
            // Resets the node selected by the right-click after a confirmation; a false result
            // from MessageBox_Ex_Window cancels with nothing changed.
            if (!mainwindow.MessageBox_Ex_Window(1, 1, FindResource("設定中のデータは破棄されます。よろしいですか？").ToString()))
            {
                return;
            }
            // The node is read from Treeview.SelectedItem, which the right-click handler set by
            // selecting the clicked item.
            Common.CTreeViewData cTreeViewData = (Common.CTreeViewData)Treeview.SelectedItem;
            if (cTreeViewData.Item == 0)
            {
                // Each numbered kind passes its 0-based index Tag - 1 to MainWindow's reset
                // method, stores the list it returns back into Common, and then clears that unit's
                // errors.
                Common.g_Func_Tima = mainwindow.Tima_Reset(cTreeViewData.Tag - 1, Common.g_Func_Tima);
                mainwindow.Tima_Err_Clear(cTreeViewData.Tag - 1);
            }
            if (cTreeViewData.Item == 1)
            {
                Common.g_Func_Counta = mainwindow.Counta_Reset(cTreeViewData.Tag - 1, Common.g_Func_Counta);
                mainwindow.Counta_Err_Clear(cTreeViewData.Tag - 1);
            }
            if (cTreeViewData.Item == 2)
            {
                Common.g_Func_Multi = mainwindow.Multi_Reset(cTreeViewData.Tag - 1, Common.g_Func_Multi);
                mainwindow.Multi_Err_Clear(cTreeViewData.Tag - 1);
            }
            if (cTreeViewData.Item == 3)
            {
                Common.g_Func_Free = mainwindow.Free_Reset(cTreeViewData.Tag - 1, Common.g_Func_Free);
                mainwindow.Free_Err_Clear(cTreeViewData.Tag - 1);
            }
            if (cTreeViewData.Item == 5)
            {
                // Serial node Tag 0 resets the shared settings object; other Tags reset the
                // numbered unit at Tag - 1.
                if(cTreeViewData.Tag == 0)
                {
                    Common.g_Func_Serial_Set = mainwindow.Serial_Set_Reset(Common.g_Func_Serial_Set);
                    mainwindow.Serial_Set_Err_Clear();
                }
                else
                {
                    Common.g_Func_Serial = mainwindow.Serial_Reset(cTreeViewData.Tag - 1, Common.g_Func_Serial);
                    mainwindow.Serial_Err_Clear(cTreeViewData.Tag - 1);
                }
                 
            }
            // Items 4 and 6 all reset into the same g_Func_Barcode object through different
            // methods: BarcodeTxt_Reset for Tag 0, Text_Set_Reset for Tag 1 and BarcodeOther_Reset
            // for Item 6; any other Item 4 Tag resets nothing.
            if (cTreeViewData.Item == 4)
            {
                if (cTreeViewData.Tag == 0)
                {
                    Common.g_Func_Barcode = mainwindow.BarcodeTxt_Reset(Common.g_Func_Barcode);
                    mainwindow.Barcode_Err_Clear();
                }else if (cTreeViewData.Tag == 1)
                {
                    Common.g_Func_Barcode = mainwindow.Text_Set_Reset(Common.g_Func_Barcode);
                    mainwindow.Barcode_Err_Clear();
                }
            }
            if (cTreeViewData.Item == 6)
            {
                Common.g_Func_Barcode = mainwindow.BarcodeOther_Reset(Common.g_Func_Barcode);
                mainwindow.Barcode_Write_Err_Clear();

            }
            if (cTreeViewData.Item == 7)
            {
                // Items 7, 8 and 9 each have a single settings object, replaced by the reset
                // method's return value before its errors are cleared.
                Common.g_Func_INIT = mainwindow.INIT_Reset(Common.g_Func_INIT);
                mainwindow.INIT_Err_Clear();
            }
            if (cTreeViewData.Item == 8)
            {
                Common.g_Func_ONOFFroop = mainwindow.ONOFFroop_Reset(Common.g_Func_ONOFFroop);
                mainwindow.ONOFFroop_Err_Clear();

            }
            if (cTreeViewData.Item == 9)
            {
                Common.g_Func_Hardtima = mainwindow.Hardtima_Reset(Common.g_Func_Hardtima);
                mainwindow.Hardtima_Err_Clear();

            }
            if (cTreeViewData.Item == 10)
            {
                Common.g_Func_Clock = mainwindow.Clock_Reset(cTreeViewData.Tag - 1, Common.g_Func_Clock);
                mainwindow.Clock_Err_Clear(cTreeViewData.Tag - 1);
            }
            // With no editor open nothing is refreshed, so the tree's labels and icons keep their
            // old state until the next Disp_Chenge.
            if (pnl_UserControl_Chenge.Children.Count != 0)
            {
                Disp_Chenge();
                Disp_Tree_Chenge();
            }
        }
        /// <summary>
        /// Tag and Item of the unit chosen by the copy handler. Both start at 0, and the paste
        /// handler treats a Tag of 0 as nothing to paste.
        /// </summary>
        int kopipe_Tag;
        int kopipe_Item;

    }
}
