/*
 * Turns the current project into one printed A4 landscape document. btn_print_Click reads which
 * sections to include from _class_detail after the selection dialog closes, asks the print dialog
 * for a queue, and then appends pages to a single FixedDocument in a fixed section order. Every
 * page uses the same frame: a 700-high DockPanel holding a header from PrintingHedder_Makeed with
 * the running page number, an optional title, content scaled by a 1000-wide Viewbox, and a footer
 * from PrintingHudder_Makeed. List sections count the rows they place and flush a page at a set
 * limit, while per-item sections take one page each. Shared state lives in Common and
 * m_CommonData, and the finally block restores zoom, tab and undo.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Documents;
using WelvaVia.UserControls;
using System.Windows.Threading;
using System.Windows.Resources;
using Color = System.Drawing.Color;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Windows.Forms.Integration;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Printing;
using System.Windows.Xps;
using Forms = System.Windows.Forms;
using Microsoft.Win32;

#pragma warning disable CS0168
#pragma warning disable CS0169
#pragma warning disable CS0219
#pragma warning disable CS0414
#pragma warning disable CS0108
#pragma warning disable CS0109
#pragma warning disable CS8321
#pragma warning disable CS8601
#pragma warning disable CS8618
#pragma warning disable CS8622
#pragma warning disable CS8625
#pragma warning disable CS8600
#pragma warning disable CS8618
#pragma warning disable CS8622
#pragma warning disable CS8625
#pragma warning disable CS8625

namespace WelvaVia
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Builds one FixedDocument from every section ticked in the selection dialog, then sends
        /// it to the queue chosen in the print dialog. Each section starts its own pages. page_cnt
        /// runs on across all sections, so the page number in each header is the page's position in
        /// the whole document. Whatever happens, the finally block puts back the font size and the
        /// selected tab.
        /// </summary>
        public void btn_print_Click(object sender, RoutedEventArgs e)
        {
            // The selection dialog is built around _class_detail, and that same object is read
            // again once ShowDialog returns. Every WinComu_cbox_..._Check flag tested further down
            // comes from it, so the boxes the user ticks in the dialog decide which sections below
            // run and in what combination. The button caption is set before the dialog is created,
            // so the dialog opens with the text of the Printing resource already in place.
            _class_detail.WinComu_btn1_Text = this.FindResource("Printing").ToString();
            WinComu_Select_Detail dlg = new WinComu_Select_Detail(_class_detail);
            // Giving the dialog this window's resource dictionary lets it resolve the same string
            // and style keys the main window uses. Main hands it a reference back to this window,
            // and Owner ties it to the window that contains this one, so it stays in front of that
            // window while open.
            dlg.Resources = this.Resources;
            dlg.Main = this;
            dlg.Owner = Window.GetWindow(this);
            // The current zoom is read before anything changes, so the finally block can put it
            // back after printing.
            int FontSize_SetData = 0;

            //現在のフォントサイズを取得
            Int32.TryParse(FontSize_Combo.Text.Replace("%", ""), out FontSize_SetData);
            // Taken before the try so that finally always has a tab index to restore. It is read
            // again just before the parameter section switches tabs.
            int Old_TabSelectData = this.tabAll.SelectedIndex;

            // Everything from the selection dialog onward is inside this try. An exception thrown
            // by either dialog, by page building or by PrintDocument still reaches the finally
            // block, so the zoom level, the selected tab and the undo flag are put back on every
            // way out.
            try
            {
                //表示する内容の選択
                dlg.ShowDialog();

                //プリント開始
                if (dlg.Strat == true)
                {
                    // The controls are reset to 100% before any page is built, so printed controls
                    // are laid out at base size whatever zoom the user has set.
                    int InitFont_SetData = 100;

                    //コントロールのフォントサイズを100%に戻す
                    FontSize_Chenge(InitFont_SetData);

                    //印刷用ドキュメント作成
                    FixedDocument wrapDoc = new FixedDocument();

                    //印刷可能なプリンタの確認
                    PrintDialog dialog = new PrintDialog();
                    // Nothing is built or printed if the print dialog is cancelled. Only the
                    // finally block runs, putting the font size back.
                    if (dialog.ShowDialog() == true)
                    {
                        XpsDocumentWriter xpsWriter = PrintQueue.CreateXpsDocumentWriter(dialog.PrintQueue);

                        // 用紙サイズの設定
                        PrintTicket pt = dialog.PrintTicket;
                        // The ticket asks for ISO A4 landscape. The fixed page sizes set below
                        // assume exactly this paper.
                        pt.PageMediaSize = new PageMediaSize(PageMediaSizeName.ISOA4);
                        pt.PageOrientation = PageOrientation.Landscape;
                        // The same media size and orientation are written to dialog.PrintTicket as
                        // well. PrintDocument at the end prints through the dialog's own ticket.
                        dialog.PrintTicket.PageMediaSize = new PageMediaSize(PageMediaSizeName.ISOA4);
                        dialog.PrintTicket.PageOrientation = PageOrientation.Landscape;

                        //余白設定
                        double marginctr_h = 20;    //上
                        // Thickness takes (left, top, right, bottom). marginctr_h is used as the
                        // top margin and marginctr_w as the bottom margin, whatever their names
                        // suggest.
                        double marginctr_w = 20;    //下
                        // Right is 30 and left is 50, so every block is pushed slightly right on
                        // the sheet. The same four values are reused as the Thickness of each
                        // page, each title and many list rows throughout this method, so changing
                        // one variable here moves all of those places together.
                        double marginctr_r = 30;    //右
                        double marginctr_l = 50;    //左

                        //プリント設定
                        int page_cnt = 1;
                        // Each section sets this to true when it starts. Only the section's first
                        // page gets the title text; later pages get an empty TextBlock in the same
                        // place.
                        bool Title_Out = true;
                        // SignItem_start and SignItem_end are shared by every section. Start is
                        // the index being scanned in the current list. End counts the rows placed
                        // on the page being filled, and reaching the section's limit flushes that
                        // page. Each section resets both before it begins, so a count left over
                        // from one section never leaks into the next.
                        int SignItem_start = 0;
                        int SignItem_end = 0;
                        // Undo stays off while pages are built. The finally block switches it back
                        // on, on every way out.
                        Common.UndoFlg = false;

                        //各プログラムリスト
                        if (_class_detail.WinComu_cbox_pro_Check == true)
                        {
                            // In the first program page, every output from 0 to OUT_NUM goes into
                            // a single one-column grid. No item limit splits this page, so the
                            // Viewbox shrinks it to fit however many outputs there are.
                            SignItem_start = 0;
                            SignItem_end = 0;

                            {
                                //１ページ目
                                //FixedPageでXAMLでの必要なサイズを入れる
                                FixedPage pageContent = new FixedPage();
                                // The page margin reads left 50, top 20, right 30, bottom 20.
                                // Every FixedPage built in this method is given this same
                                // Thickness, so the content of every section sits inside the same
                                // box on the sheet.
                                pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                //出力物が表示領域をはみ出した場合にも見切れないように
                                //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                UniformGrid grid = new UniformGrid();
                                // 1300 is the layout width before scaling. Making it wider shrinks
                                // the printed text, because the Viewbox width stays fixed at 1000.
                                grid.Width = 1300;
                                // With a single column, UniformGrid puts each child on its own row
                                // and gives every row the height of the tallest child. Outputs
                                // whose controls differ in height therefore still take equal
                                // slots, and the list reads as an even table.
                                grid.Columns = 1;		//列の数
                                grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                //出力物をユニフォームグリッドに格納していく
                                for (int cnt = 0; cnt < Common.OUT_NUM; cnt++)
                                {
                                    // SignItem_start moves in step with cnt, so this check only
                                    // matters if the two counters ever get out of step.
                                    if (SignItem_start >= Common.OUT_NUM) break;

                                    // Each output row is a fresh CustomInputBox set to the Out
                                    // type and the output index cnt. Its DataContext is
                                    // m_CommonData, so it shows the live values, and it shares
                                    // this window's resources, so its styles and strings match the
                                    // screen controls.
                                    var Custom_Out = new CustomInputBox();
                                    Custom_Out.Resources = this.Resources;
                                    Custom_Out.DataSet(CustomInputBox.UserInputBoxType.Out, cnt);
                                    Custom_Out.DataContext = m_CommonData;
                                    Custom_Out.Margin = new Thickness(20, 0, 0, 0);
                                    grid.Children.Add(Custom_Out);
                                    SignItem_end++;
                                    SignItem_start++;
                                }

                                // A page is added only when at least one output was placed, so
                                // OUT_NUM of 0 produces no page.
                                if (SignItem_end != 0)
                                {
                                    // The Viewbox takes the whole grid as its one child and scales
                                    // it as a single picture. Rows and columns keep their
                                    // proportions however many outputs there are, so a long list
                                    // gets smaller rather than running off the page.
                                    Viewbox viewBox = new Viewbox();
                                    viewBox.Child = grid;
                                    viewBox.Stretch = Stretch.Uniform;
                                    // The grid is laid out 1300 wide and the Viewbox is 1000 wide.
                                    // Stretch.Uniform therefore scales the content by about 1000 /
                                    // 1300 ≈ 0.77 in both directions, and shrinks it further if
                                    // the result is still too tall for the space left in the
                                    // DockPanel.
                                    viewBox.Width = 1000;

                                    // The TextBlock is created on every page, even when it stays
                                    // empty. Keeping it means the dock order of header, title,
                                    // column header, list and footer is the same on the first page
                                    // and on every later one.
                                    TextBlock txt = new TextBlock();
                                    if (Title_Out == true)
                                    {
                                        // The title comes from the Program_P resource and uses the
                                        // page margins as its own. Clearing Title_Out right after
                                        // means no later output or flag page repeats this title
                                        // within the program section.
                                        txt.Text = this.FindResource("Program_P").ToString();
                                        txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        Title_Out = false;
                                    }

                                    //印刷物のひな形を作成
                                    DockPanel dock1 = new DockPanel();
                                    // 700 is less than the 793.92 page height, which leaves room
                                    // for the page margins. The Viewbox works out its scale from
                                    // the height that remains between the header, the title and
                                    // the footer.
                                    dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                    // PrintingHedder_Makeed receives page_cnt, so the number in a
                                    // page's header is fixed at the moment the page is built. This
                                    // call has to stay before the page_cnt increment at the end of
                                    // the block, or every header would show the next page's
                                    // number.
                                    dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                    dock1.Children.Add(txt);
                                    DockPanel.SetDock(txt, Dock.Top);

                                    // The column header over the list is a ProgramHedder sharing
                                    // this window's resources. Its width of 1000 equals the
                                    // Viewbox width, and its left and right margins match the
                                    // page, so its edges sit over the scaled list below it.
                                    ProgramHedder programHedder = new ProgramHedder();
                                    programHedder.Resources = this.Resources;
                                    programHedder.Margin = new Thickness(marginctr_l, 0, marginctr_r, 5);
                                    programHedder.Width = 1000;

                                    // The binary column is hidden on printed pages. The output
                                    // column spans both grid columns and is centred so the header
                                    // still lines up with the single-column list underneath.
                                    programHedder.program_bin.Visibility = Visibility.Collapsed;
                                    Grid.SetColumnSpan(programHedder.program_out, 2);
                                    programHedder.program_out.HorizontalAlignment = HorizontalAlignment.Center;

                                    dock1.Children.Add(programHedder);
                                    DockPanel.SetDock(programHedder, Dock.Top);

                                    dock1.Children.Add(viewBox);
                                    DockPanel.SetDock(viewBox, Dock.Top);

                                    // PrintingHudder_Makeed supplies the footer. It is added after
                                    // the Viewbox and is given no SetDock call in this method,
                                    // unlike the title, column header and list.
                                    dock1.Children.Add(PrintingHudder_Makeed());
                                    // With LastChildFill off, the footer keeps its own size and is
                                    // not stretched over the empty space. Children dock in the
                                    // order they are added, so the header must be added first and
                                    // the footer last.
                                    dock1.LastChildFill = false;

                                    // The whole DockPanel is the FixedPage's only child. The page
                                    // size is given right after this and before the page is
                                    // wrapped and added to the document.
                                    pageContent.Children.Add(dock1);
                                    // These sizes are A4 landscape in 96-DPI device-independent
                                    // units: 11.69 in × 96 = 1122.24 and 8.27 in × 96 = 793.92.
                                    // Every page in this method uses the same pair, so change them
                                    // all together if the paper changes.
                                    pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                    pageContent.Height = 793.92;

                                    //印刷する
                                    PageContent wrapperPageContent = new PageContent();
                                    // PageContent is the wrapper that FixedDocument.Pages accepts.
                                    // Pages are printed in the order they are added, so the order
                                    // of the section blocks in this method is the order of the
                                    // sheets on paper.
                                    wrapperPageContent.Child = pageContent;
                                    wrapDoc.Pages.Add(wrapperPageContent);

                                    // page_cnt moves on only when a page was really added. Skipped
                                    // sections and empty lists therefore leave no gaps in the
                                    // numbering: for example, if the first program page is page 1,
                                    // the first flag page is page 2.
                                    page_cnt++;
                                }

                            }
                            {
                                //フラグ分の印刷
                                SignItem_start = 0;
                                // Flag entries are printed 20 per page. Only flags whose Enable is
                                // true are counted, so SignItem_end counts printed rows, not flags
                                // scanned.
                                SignItem_end = 0;
                                // Each pass of this outer loop starts a new candidate page and
                                // fills it from where the last pass stopped. A page that ends up
                                // with no rows is never added, and its FixedPage is simply
                                // discarded.
                                do
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    grid.Columns = 1;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // Only enabled flags are placed. For example, with 25
                                        // enabled flags spread anywhere in the list, the first
                                        // flag page gets 20 rows and the second gets 5, whatever
                                        // the flags' indexes are.
                                        if (m_CommonData.programFlgData[SignItem_start].Enable == true)
                                        {
                                            var Custom_Out = new CustomInputBox();
                                            Custom_Out.Resources = this.Resources;
                                            // The control is given the Flag type and the flag's
                                            // own index, not its position on the page, so each row
                                            // shows the settings of that particular flag.
                                            Custom_Out.DataSet(CustomInputBox.UserInputBoxType.Flag, SignItem_start);
                                            Custom_Out.DataContext = m_CommonData;
                                            Custom_Out.Margin = new Thickness(20, 0, 0, 0);
                                            grid.Children.Add(Custom_Out);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        // At the last flag, SignItem_end is forced to 20 so a
                                        // part-filled final page is flushed by the check below.
                                        // Without this, flags left over after the last full page
                                        // would never be printed.
                                        if (SignItem_start >= Common.FLG_NUM)
                                        {
                                            SignItem_end = 20;  //20項目でページに出力する
                                            break;
                                        }

                                    } while (SignItem_end < 20);   //20項目でページに出力する

                                    //20項目でページに出力する
                                    if (SignItem_end >= 20 && grid.Children.Count > 0)
                                    {
                                        // Example of the Children.Count guard: if a full page took
                                        // the last enabled flag but indexes remain to scan, the
                                        // next pass scans them all, finds none enabled, and is
                                        // forced to 20 at the end. The grid is empty, so no blank
                                        // page is added and page_cnt stays put.
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        // Title_Out is not reset between the first program page
                                        // and the flag pages. When the first page was printed, the
                                        // flag pages carry no title. When OUT_NUM is 0 and that
                                        // page was skipped, the first flag page gets the Program_P
                                        // title instead.
                                        if (Title_Out == true)
                                        {
                                            txt.Text = this.FindResource("Program_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        // Flag pages reuse the program column header with the same
                                        // changes as the first program page, so the output list
                                        // and the flag lists look alike on paper.
                                        ProgramHedder programHedder = new ProgramHedder();
                                        programHedder.Resources = this.Resources;
                                        programHedder.Margin = new Thickness(marginctr_l, 0, marginctr_r, 5);
                                        programHedder.Width = 1000;

                                        programHedder.program_bin.Visibility = Visibility.Collapsed;
                                        Grid.SetColumnSpan(programHedder.program_out, 2);
                                        programHedder.program_out.HorizontalAlignment = HorizontalAlignment.Center;

                                        dock1.Children.Add(programHedder);
                                        DockPanel.SetDock(programHedder, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        // Only the row count is reset here. SignItem_start keeps
                                        // its place, so the next pass carries on scanning at the
                                        // flag after the last one printed instead of starting
                                        // over.
                                        SignItem_end = 0;
                                    }

                                    // Flag pages end once every index has been scanned. The loop
                                    // only exits through this break.
                                    if (SignItem_start >= Common.FLG_NUM) break;
                                } while (true);
                            }
                        }

                        //各メモリを出力
                        if (_class_detail.WinComu_cbox_in_M_Check == true)
                        {

                            // Memo pages list every input whose memo text is not empty, 40 per
                            // page in 4 columns, which is 10 rows. The printed number is index +
                            // 1, so index 0 prints as "1 : memo".
                            SignItem_start = 0;
                            SignItem_end = 0;
                            // Resetting the title flag here gives this memo section its own
                            // heading, even when the program section has already used the flag.
                            Title_Out = true;
                            // Each pass of this outer loop builds at most one page. The inner loop
                            // moves SignItem_start forward by at least one every time, so the
                            // outer loop always reaches IN_NUM and ends.
                            do
                            {
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    // With 4 columns and no row count set, UniformGrid makes as
                                    // many rows as it needs. A full page of 40 memos fills 10
                                    // rows, and a last page of 13 memos gets 4 rows, the final row
                                    // holding a single memo.
                                    grid.Columns = 4;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // Entries with an empty memo are skipped and do not count
                                        // toward the 40 per page. The number shown for each entry
                                        // is therefore the real signal index + 1, not its position
                                        // on the page.
                                        if (m_CommonData.signalIN[SignItem_start].strMemo != "")
                                        {
                                            // Each memo is a plain TextBlock reading index + 1, a
                                            // colon and the memo text, for example "7 : memo" for
                                            // input index 6. It takes the page margins as its own,
                                            // which spaces the cells apart before the Viewbox
                                            // scales the grid.
                                            TextBlock txt1 = new TextBlock();
                                            txt1.Text = (SignItem_start + 1) + " : " + m_CommonData.signalIN[SignItem_start].strMemo;
                                            grid.Children.Add(txt1);
                                            txt1.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        // Reaching the end of the inputs forces the count to the
                                        // page limit. A part-filled last page is still printed,
                                        // and an all-empty tail is dropped by the Children.Count
                                        // check.
                                        if (SignItem_start >= Common.IN_NUM)
                                        {
                                            SignItem_end = 40;
                                            break;
                                        }

                                    } while (SignItem_end < 40);

                                    //40項目でページに出力する
                                    if (SignItem_end >= 40 && grid.Children.Count > 0)
                                    {
                                        // Example of the Children.Count guard: if exactly 40
                                        // non-empty memos fill a page while inputs remain, the
                                        // next pass scans the rest, finds only empty memos, and is
                                        // forced to 40 at the end. The grid is empty, so no blank
                                        // page follows.
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Memo_IN_P titles the first input memo page only. An
                                            // input memo section with no non-empty memos adds no
                                            // page at all, so this title never appears in that
                                            // case.
                                            txt.Text = this.FindResource("Memo_IN_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        // The frame is the same as on the program pages without
                                        // the ProgramHedder: header, title, scaled grid, then
                                        // footer. The Viewbox therefore has more height to work
                                        // with than on program pages.
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        // Resetting the count lets the next page start again at
                                        // zero, while SignItem_start carries on from the input
                                        // after the last one placed.
                                        SignItem_end = 0;
                                    }

                                }

                            } while (SignItem_start < Common.IN_NUM);
                        }

                        // The output memo section runs only when its own checkbox is ticked. It is
                        // independent of the input memo section, so either may print without the
                        // other, and each keeps its own title.
                        if (_class_detail.WinComu_cbox_out_M_Check == true)
                        {

                            // Works the same as the input memo section: 40 non-empty memos per
                            // page in 4 columns, each numbered by index + 1.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;
                            do
                            {
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    grid.Columns = 4;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // Memos are read from signalOUT, from index 0 up to
                                        // OUT_NUM - 1. The test looks at strMemo alone, so an
                                        // output that has a name but no memo text is not listed.
                                        if (m_CommonData.signalOUT[SignItem_start].strMemo != "")
                                        {
                                            TextBlock txt1 = new TextBlock();
                                            // Example: if 40 non-empty output memos sit below
                                            // index 50 and index 50 is the next one with a memo,
                                            // the second page starts with "51 : memo".
                                            txt1.Text = (SignItem_start + 1) + " : " + m_CommonData.signalOUT[SignItem_start].strMemo;
                                            grid.Children.Add(txt1);
                                            txt1.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        // Forcing 40 here flushes the last, part-filled page of
                                        // output memos.
                                        if (SignItem_start >= Common.OUT_NUM)
                                        {
                                            SignItem_end = 40;
                                            break;
                                        }

                                    } while (SignItem_end < 40);

                                    //40項目でページに出力する
                                    if (SignItem_end >= 40 && grid.Children.Count > 0)
                                    {
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Memo_OUT_P names this section on its first page.
                                            // Title_Out was reset when the section began, so this
                                            // title appears even if input memo pages came just
                                            // before it.
                                            txt.Text = this.FindResource("Memo_OUT_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }

                            } while (SignItem_start < Common.OUT_NUM);
                        }

                        // The flag memo list reads signalFLAG, not programFlgData, so every flag
                        // with a memo is listed whether or not it is enabled. This differs from
                        // the flag pages of the program section, which list only enabled flags.
                        if (_class_detail.WinComu_cbox_flg_M_Check == true)
                        {

                            // Flag memos use the same paging as the other memo sections, bounded
                            // by FLG_NUM.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;
                            do
                            {
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    grid.Columns = 4;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // Indexes run from 0 to FLG_NUM - 1 and the printed number
                                        // is index + 1. A flag whose memo is empty is passed over
                                        // without using up one of the 40 places on the page.
                                        if (m_CommonData.signalFLAG[SignItem_start].strMemo != "")
                                        {
                                            TextBlock txt1 = new TextBlock();
                                            txt1.Text = (SignItem_start + 1) + " : " + m_CommonData.signalFLAG[SignItem_start].strMemo;
                                            grid.Children.Add(txt1);
                                            txt1.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        if (SignItem_start >= Common.FLG_NUM)
                                        {
                                            SignItem_end = 40;
                                            break;
                                        }

                                    } while (SignItem_end < 40);

                                    //40項目でページに出力する
                                    if (SignItem_end >= 40 && grid.Children.Count > 0)
                                    {
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Memo_FLAG_P titles the first flag memo page. With 90
                                            // flag memos, for example, the pages hold 40, 40 and
                                            // 10, and only the first of them shows this title.
                                            txt.Text = this.FindResource("Memo_FLAG_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }

                            } while (SignItem_start < Common.FLG_NUM);
                        }

                        // The ether memo list is independent of the flag memos. If no ether memo
                        // is set, this block adds no page and page_cnt stays where the earlier
                        // sections left it.
                        if (_class_detail.WinComu_cbox_ether_M_Check == true)
                        {

                            // Ether memos use the same paging, bounded by Ether_NUM.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;
                            do
                            {
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    grid.Columns = 4;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // Indexes 0 to Ether_NUM - 1 are read, so signalETHER must
                                        // hold at least Ether_NUM entries. The number shown is
                                        // index + 1.
                                        if (m_CommonData.signalETHER[SignItem_start].strMemo != "")
                                        {
                                            TextBlock txt1 = new TextBlock();
                                            txt1.Text = (SignItem_start + 1) + " : " + m_CommonData.signalETHER[SignItem_start].strMemo;
                                            grid.Children.Add(txt1);
                                            txt1.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        if (SignItem_start >= Common.Ether_NUM)
                                        {
                                            SignItem_end = 40;
                                            break;
                                        }

                                    } while (SignItem_end < 40);

                                    //40項目でページに出力する
                                    if (SignItem_end >= 40 && grid.Children.Count > 0)
                                    {
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Memo_Ether_P heads the first ether memo page. A list
                                            // of 41 ether memos, for example, makes two pages, and
                                            // the second holds a single memo in the top-left cell
                                            // of the 4-column grid.
                                            txt.Text = this.FindResource("Memo_Ether_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }

                            } while (SignItem_start < Common.Ether_NUM);
                        }

                        // TP memos follow the ether memos with the same layout: 4 columns, at most
                        // 10 rows, each entry numbered by index + 1.
                        if (_class_detail.WinComu_cbox_tp_M_Check == true)
                        {

                            // TP memos use the same paging, bounded by TP_NUM.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;
                            do
                            {
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    grid.Columns = 4;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // signalTP is read from index 0 to TP_NUM - 1, so it must
                                        // hold at least TP_NUM entries. Entries with an empty memo
                                        // are passed over.
                                        if (m_CommonData.signalTP[SignItem_start].strMemo != "")
                                        {
                                            TextBlock txt1 = new TextBlock();
                                            txt1.Text = (SignItem_start + 1) + " : " + m_CommonData.signalTP[SignItem_start].strMemo;
                                            grid.Children.Add(txt1);
                                            txt1.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        if (SignItem_start >= Common.TP_NUM)
                                        {
                                            SignItem_end = 40;
                                            break;
                                        }

                                    } while (SignItem_end < 40);

                                    //40項目でページに出力する
                                    if (SignItem_end >= 40 && grid.Children.Count > 0)
                                    {
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Memo_TP_P heads the first TP memo page. Later TP
                                            // memo pages keep an empty TextBlock in its place, so
                                            // the list starts at the same height on every page.
                                            txt.Text = this.FindResource("Memo_TP_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }

                            } while (SignItem_start < Common.TP_NUM);
                        }

                        // Multi memos print only the memo text set on each multi entry. The logic
                        // of each entry, its AND/OR setting and its checked rows, is printed by
                        // the multi function section further down.
                        if (_class_detail.WinComu_cbox_multi_M_Check == true)
                        {

                            // Multi memos use the same paging, bounded by Multi_NUM.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;
                            do
                            {
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    grid.Columns = 4;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // signalMulti must hold at least Multi_NUM entries. The
                                        // printed number is the entry's index + 1, the same number
                                        // the multi function pages use for that entry.
                                        if (m_CommonData.signalMulti[SignItem_start].strMemo != "")
                                        {
                                            TextBlock txt1 = new TextBlock();
                                            txt1.Text = (SignItem_start + 1) + " : " + m_CommonData.signalMulti[SignItem_start].strMemo;
                                            grid.Children.Add(txt1);
                                            txt1.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        if (SignItem_start >= Common.Multi_NUM)
                                        {
                                            SignItem_end = 40;
                                            break;
                                        }

                                    } while (SignItem_end < 40);

                                    //40項目でページに出力する
                                    if (SignItem_end >= 40 && grid.Children.Count > 0)
                                    {
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Memo_Multi_P titles the first multi memo page. If no
                                            // multi entry has a memo, the section adds nothing and
                                            // its title does not appear.
                                            txt.Text = this.FindResource("Memo_Multi_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }

                            } while (SignItem_start < Common.Multi_NUM);
                        }

                        // Free-logic memos are listed in the same way. Whether a free-logic entry
                        // is enabled plays no part here: only its memo text decides whether it is
                        // listed.
                        if (_class_detail.WinComu_cbox_free_M_Check == true)
                        {

                            // Free-logic memos use the same paging, bounded by Free_NUM.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;
                            do
                            {
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    grid.Columns = 4;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // signalFREE is read in index order from 0 to Free_NUM -
                                        // 1, so it must hold at least Free_NUM entries.
                                        if (m_CommonData.signalFREE[SignItem_start].strMemo != "")
                                        {
                                            TextBlock txt1 = new TextBlock();
                                            txt1.Text = (SignItem_start + 1) + " : " + m_CommonData.signalFREE[SignItem_start].strMemo;
                                            grid.Children.Add(txt1);
                                            txt1.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        if (SignItem_start >= Common.Free_NUM)
                                        {
                                            SignItem_end = 40;
                                            break;
                                        }

                                    } while (SignItem_end < 40);

                                    //40項目でページに出力する
                                    if (SignItem_end >= 40 && grid.Children.Count > 0)
                                    {
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Memo_Free_P titles the first free-logic memo page.
                                            // With 45 memos, for example, the second page holds 5
                                            // entries and has no title.
                                            txt.Text = this.FindResource("Memo_Free_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }

                            } while (SignItem_start < Common.Free_NUM);
                        }

                        // Timer memos come from signalTIMER.strMemo. The timer function pages
                        // later show strMemo_btn_Display from the same array, which is a different
                        // field.
                        if (_class_detail.WinComu_cbox_tima_M_Check == true)
                        {

                            // Timer memos use the same paging, bounded by Tima_NUM.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;
                            do
                            {
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    grid.Columns = 4;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // Indexes 0 to Tima_NUM - 1 are read. An empty memo does
                                        // not count toward the 40 on the page.
                                        if (m_CommonData.signalTIMER[SignItem_start].strMemo != "")
                                        {
                                            TextBlock txt1 = new TextBlock();
                                            txt1.Text = (SignItem_start + 1) + " : " + m_CommonData.signalTIMER[SignItem_start].strMemo;
                                            grid.Children.Add(txt1);
                                            txt1.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        if (SignItem_start >= Common.Tima_NUM)
                                        {
                                            SignItem_end = 40;
                                            break;
                                        }

                                    } while (SignItem_end < 40);

                                    //40項目でページに出力する
                                    if (SignItem_end >= 40 && grid.Children.Count > 0)
                                    {
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Memo_Tima_P titles the first timer memo page. A
                                            // timer with a memo is listed here even if it is
                                            // disabled, because no enable test is made in this
                                            // section.
                                            txt.Text = this.FindResource("Memo_Tima_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }

                            } while (SignItem_start < Common.Tima_NUM);
                        }

                        // Counter memos follow the timer memos, again 40 per page in 4 columns,
                        // and are skipped when empty.
                        if (_class_detail.WinComu_cbox_counta_M_Check == true)
                        {

                            // Counter memos use the same paging, bounded by Counta_NUM.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;
                            do
                            {
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    grid.Columns = 4;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // signalCOUNTER is read from index 0 to Counta_NUM - 1, so
                                        // it must hold at least Counta_NUM entries.
                                        if (m_CommonData.signalCOUNTER[SignItem_start].strMemo != "")
                                        {
                                            TextBlock txt1 = new TextBlock();
                                            txt1.Text = (SignItem_start + 1) + " : " + m_CommonData.signalCOUNTER[SignItem_start].strMemo;
                                            grid.Children.Add(txt1);
                                            txt1.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        if (SignItem_start >= Common.Counta_NUM)
                                        {
                                            SignItem_end = 40;
                                            break;
                                        }

                                    } while (SignItem_end < 40);

                                    //40項目でページに出力する
                                    if (SignItem_end >= 40 && grid.Children.Count > 0)
                                    {
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Memo_Counta_P titles the first counter memo page.
                                            // Later pages in this section keep an empty TextBlock
                                            // in its place.
                                            txt.Text = this.FindResource("Memo_Counta_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }

                            } while (SignItem_start < Common.Counta_NUM);
                        }

                        // Clock memos come from signalJIKOKU and follow the counter memos in the
                        // document.
                        if (_class_detail.WinComu_cbox_clock_M_Check == true)
                        {

                            // Clock memos use the same paging, bounded by Clock_NUM.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;
                            do
                            {
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    grid.Columns = 4;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // Indexes 0 to Clock_NUM - 1 are read. The number printed
                                        // is index + 1, the same number the clock function pages
                                        // use for that clock.
                                        if (m_CommonData.signalJIKOKU[SignItem_start].strMemo != "")
                                        {
                                            TextBlock txt1 = new TextBlock();
                                            txt1.Text = (SignItem_start + 1) + " : " + m_CommonData.signalJIKOKU[SignItem_start].strMemo;
                                            grid.Children.Add(txt1);
                                            txt1.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        if (SignItem_start >= Common.Clock_NUM)
                                        {
                                            SignItem_end = 40;
                                            break;
                                        }

                                    } while (SignItem_end < 40);

                                    //40項目でページに出力する
                                    if (SignItem_end >= 40 && grid.Children.Count > 0)
                                    {
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Memo_Clock_P heads the first clock memo page only.
                                            txt.Text = this.FindResource("Memo_Clock_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }

                            } while (SignItem_start < Common.Clock_NUM);
                        }

                        // TP clock memos come from signalTPJIKOKU and use the same 40-per-page
                        // layout as the other memo lists.
                        if (_class_detail.WinComu_cbox_tp_clock_M_Check == true)
                        {

                            // TP clock memos use the same paging, bounded by TPClock_NUM.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;
                            do
                            {
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    grid.Columns = 4;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // signalTPJIKOKU must hold at least TPClock_NUM entries,
                                        // since every index below that bound is read.
                                        if (m_CommonData.signalTPJIKOKU[SignItem_start].strMemo != "")
                                        {
                                            TextBlock txt1 = new TextBlock();
                                            txt1.Text = (SignItem_start + 1) + " : " + m_CommonData.signalTPJIKOKU[SignItem_start].strMemo;
                                            grid.Children.Add(txt1);
                                            txt1.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        if (SignItem_start >= Common.TPClock_NUM)
                                        {
                                            SignItem_end = 40;
                                            break;
                                        }

                                    } while (SignItem_end < 40);

                                    //40項目でページに出力する
                                    if (SignItem_end >= 40 && grid.Children.Count > 0)
                                    {
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Memo_TPClock_P titles the first TP clock memo page.
                                            // If no TP clock memo is set, no page is added.
                                            txt.Text = this.FindResource("Memo_TPClock_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }

                            } while (SignItem_start < Common.TPClock_NUM);
                        }

                        // Serial memos are the last memo list. After them, the function sections
                        // start.
                        if (_class_detail.WinComu_cbox_serial_M_Check == true)
                        {

                            // Serial memos use the same paging, bounded by Serial_NUM.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;
                            do
                            {
                                {
                                    //FixedPageでXAMLでの必要なサイズを入れる
                                    FixedPage pageContent = new FixedPage();
                                    pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                    //出力物が表示領域をはみ出した場合にも見切れないように
                                    //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                    UniformGrid grid = new UniformGrid();
                                    grid.Width = 1300;
                                    grid.Columns = 4;		//列の数
                                    grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                    //出力物をユニフォームグリッドに格納していく
                                    do
                                    {
                                        // signalSERIAL is read from index 0 to Serial_NUM - 1.
                                        // Entries with an empty memo are skipped and take no
                                        // place.
                                        if (m_CommonData.signalSERIAL[SignItem_start].strMemo != "")
                                        {
                                            TextBlock txt1 = new TextBlock();
                                            txt1.Text = (SignItem_start + 1) + " : " + m_CommonData.signalSERIAL[SignItem_start].strMemo;
                                            grid.Children.Add(txt1);
                                            txt1.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            SignItem_end++;
                                        }

                                        SignItem_start++;
                                        if (SignItem_start >= Common.Serial_NUM)
                                        {
                                            SignItem_end = 40;
                                            break;
                                        }

                                    } while (SignItem_end < 40);

                                    //40項目でページに出力する
                                    if (SignItem_end >= 40 && grid.Children.Count > 0)
                                    {
                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Memo_Serial_P titles the first serial memo page.
                                            // With 80 serial memos, for example, there are exactly
                                            // two full pages, and the end-of-list pass adds no
                                            // third page.
                                            txt.Text = this.FindResource("Memo_Serial_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }

                            } while (SignItem_start < Common.Serial_NUM);
                        }

                        //Function 印刷分の初期化
                        Common.g_Func_SelectItem[1] = 1;
                        // g_Func_SelectItem[1] was set to 1 on the line above, so set_item saves 1
                        // rather than the user's earlier selection. These two values are written
                        // back once the function sections are done.
                        int set_tab = Common.g_Func_SelectItem[0];
                        int set_item = Common.g_Func_SelectItem[1];

                        //Function 出力
                        if (_class_detail.WinComu_cbox_tima_F_Check == true)
                        {
                            // Timers are visited in index order. A timer whose EneDisa is not DISA
                            // gets one page of its own, and timers are never grouped, so N enabled
                            // timers give N pages.
                            for (int cnt_item = 0; cnt_item < Common.Tima_NUM; cnt_item++)
                            {
                                // Each timer that is not disabled gets a page of its own. Disabled
                                // timers produce no page.
                                if (Common.g_Func_Tima[cnt_item].EneDisa != (int)CommonData.ENEDISA.DISA) //Disaの時はスキップ
                                {
                                    SignItem_start = 0;
                                    SignItem_end = 0;
                                    // Title_Out is reset inside the loop, so every timer page, not
                                    // just the first, shows the Function_Tima_P title.
                                    Title_Out = true;
                                    {
                                        //FixedPageでXAMLでの必要なサイズを入れる
                                        FixedPage pageContent = new FixedPage();
                                        pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                        //出力物が表示領域をはみ出した場合にも見切れないように
                                        //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                        UniformGrid grid = new UniformGrid();
                                        grid.Width = 1300;
                                        grid.Columns = 1;		//列の数
                                        grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                        //出力用
                                        Common.g_Func_SelectItem[0] = (int)CommonData.MYFUNCTION.TIMA;
                                        // The shared selection is set to this timer, as index + 1,
                                        // before the control is created and DataSet is called.
                                        // Keep this order if more function sections are added.
                                        Common.g_Func_SelectItem[1] = cnt_item + 1;
                                        UserControls.Func_Tima_Pro Tima_Data = new UserControls.Func_Tima_Pro();
                                        Tima_Data.Resources = this.Resources;
                                        Tima_Data.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        Common.DataChenge copyData = new Common.DataChenge();
                                        // DataSet is passed the live Common.chenge, while the
                                        // DataContext set below is a copy. Both happen after
                                        // g_Func_SelectItem was set for this timer.
                                        Tima_Data.DataSet(Common.chenge);
                                        // The control is bound to a deep copy of Common.chenge.
                                        // Anything the print control writes through its bindings
                                        // goes to the copy, not the live data.
                                        copyData = CopyHelper.DeepCopy<Common.DataChenge>(Common.chenge);
                                        Tima_Data.DataContext = copyData;
                                        // Each timer page holds this one control, so the grid has
                                        // a single cell and the Viewbox scales that control alone
                                        // to fit the page.
                                        grid.Children.Add(Tima_Data);

                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            txt.Text = this.FindResource("Function_Tima_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        // txt2 is docked below the title and above the control, so
                                        // each timer page names its timer even though every timer
                                        // page also has the same section title.
                                        TextBlock txt2 = new TextBlock();
                                        // This line gives the item name with its number, e.g.
                                        // "Timer 3 ( memo )" for index 2.
                                        txt2.Text = this.FindResource("Timer").ToString() + " " + (cnt_item + 1) + " ( " + m_CommonData.signalTIMER[cnt_item].strMemo_btn_Display + " ) ";
                                        txt2.Margin = new Thickness(marginctr_l, 0, marginctr_r, 0);
                                        dock1.Children.Add(txt2);
                                        DockPanel.SetDock(txt2, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        // Each enabled timer moves page_cnt on by one. Disabled
                                        // timers leave no gap in the numbering.
                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }
                            }
                        }
                        //Function 印刷分の残り
                        if (_class_detail.WinComu_cbox_counta_F_Check == true)
                        {
                            // Counters follow the timers. Disabled counters are skipped, and every
                            // enabled counter page also carries the Function_Counta_P title,
                            // because Title_Out is reset inside the loop.
                            for (int cnt_item = 0; cnt_item < Common.Counta_NUM; cnt_item++)
                            {
                                // Each counter that is not disabled gets a page of its own, with
                                // the selection set in the same way as for timers.
                                if (Common.g_Func_Counta[cnt_item].EneDisa != (int)CommonData.ENEDISA.DISA) //Disaの時はスキップ
                                {
                                    SignItem_start = 0;
                                    SignItem_end = 0;
                                    Title_Out = true;
                                    {
                                        //FixedPageでXAMLでの必要なサイズを入れる
                                        FixedPage pageContent = new FixedPage();
                                        pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                        //出力物が表示領域をはみ出した場合にも見切れないように
                                        //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                        UniformGrid grid = new UniformGrid();
                                        grid.Width = 1300;
                                        grid.Columns = 1;		//列の数
                                        grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                        //出力用
                                        Common.g_Func_SelectItem[0] = (int)CommonData.MYFUNCTION.COUNTA;
                                        // The counter number is stored as index + 1 before
                                        // DataSet, which matches the timer section.
                                        Common.g_Func_SelectItem[1] = cnt_item + 1;
                                        // The counter control is a Func_Counta_Pro held in a
                                        // variable named Tima_Data. It is set up the same way as
                                        // the timer control: shared resources, page margins,
                                        // DataSet with the live data, then a deep copy as
                                        // DataContext.
                                        UserControls.Func_Counta_Pro Tima_Data = new UserControls.Func_Counta_Pro();
                                        Tima_Data.Resources = this.Resources;
                                        Tima_Data.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        Common.DataChenge copyData = new Common.DataChenge();
                                        Tima_Data.DataSet(Common.chenge);
                                        copyData = CopyHelper.DeepCopy<Common.DataChenge>(Common.chenge);
                                        Tima_Data.DataContext = copyData;
                                        grid.Children.Add(Tima_Data);

                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            txt.Text = this.FindResource("Function_Counta_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        TextBlock txt2 = new TextBlock();
                                        // The counter line reads the Counter text, index + 1 and
                                        // strMemo_btn_Display from signalCOUNTER, so index 0 gives
                                        // the Counter text followed by " 1 ( memo ) ".
                                        txt2.Text = this.FindResource("Counter").ToString() + " " + (cnt_item + 1) + " ( " + m_CommonData.signalCOUNTER[cnt_item].strMemo_btn_Display + " ) ";
                                        txt2.Margin = new Thickness(marginctr_l, 0, marginctr_r, 0);
                                        dock1.Children.Add(txt2);
                                        DockPanel.SetDock(txt2, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }
                            }
                        }

                        //Function 印刷分の残り
                        if (_class_detail.WinComu_cbox_multi_F_Check == true)
                        {

                            // Multi-logic entries are printed 3 per page. Disabled entries are
                            // skipped and do not count toward the 3.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;

                            // The outer loop builds one candidate page per pass. A page is flushed
                            // after 3 entries or at the end of the list, and the loop exits only
                            // through the break at its bottom.
                            do
                            {
                                // Disabled entries at the start of a page are skipped here. If the
                                // last entry is disabled, SignItem_end is set to 3 so the
                                // part-filled page is still flushed below.
                                if (Common.g_Func_Multi[SignItem_start].EneDisa == (int)CommonData.ENEDISA.DISA) //Disaの時はスキップ
                                {
                                    // In a do-while, continue jumps to the loop condition. Here
                                    // that condition is always true, so the pass restarts on the
                                    // next index without building a page.
                                    if (++SignItem_start < Common.Multi_NUM) continue;
                                    // Example: when every remaining entry is disabled, this check
                                    // walks to the end, sets 3 and falls through. The inner loop
                                    // then breaks at once, the grid stays empty, the
                                    // Children.Count test drops the page, and the bottom check
                                    // ends the section.
                                    SignItem_end = 3;
                                }

                                //FixedPageでXAMLでの必要なサイズを入れる
                                FixedPage pageContent = new FixedPage();
                                pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                //出力物が表示領域をはみ出した場合にも見切れないように
                                //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                UniformGrid grid = new UniformGrid();
                                grid.Width = 1300;
                                grid.Columns = 1;		//列の数
                                grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                //出力物をユニフォームグリッドに格納していく
                                do
                                {
                                    // An earlier batch may already have reached the end, in which
                                    // case nothing more is read.
                                    if (SignItem_start >= Common.Multi_NUM) break;

                                    if (Common.g_Func_Multi[SignItem_start].EneDisa == (int)CommonData.ENEDISA.DISA) //Disaの時はスキップ
                                    {
                                        // Here continue goes to the inner condition, SignItem_end
                                        // < 3, which still holds, so the next entry is tried for
                                        // the same page.
                                        if (++SignItem_start < Common.Multi_NUM) continue;
                                        // Reaching the end on a disabled entry still flushes
                                        // whatever this page has collected.
                                        SignItem_end = 3;
                                        break;
                                    }

                                    //１ページ毎の出力設定
                                    StackPanel Clothum = new StackPanel();
                                    TextBlock txt = new TextBlock();

                                    //AND/ORの取得
                                    String AndOr = "";
                                    if (Common.g_Func_Multi[SignItem_start].ANDOR == (int)CommonData.MULTIBOX.ANDS)
                                    {
                                        // ANDS picks the AND text. The text goes between the 「 」
                                        // brackets in the heading built below.
                                        AndOr = this.FindResource("AND").ToString();
                                    }
                                    else
                                    {
                                        AndOr = this.FindResource("OR").ToString();
                                    }

                                    // The heading has the form "Multi 2 ( memo ) 「 AND 」  : ". Any
                                    // ANDOR value other than ANDS prints as OR.
                                    txt.Text = this.FindResource("Multi").ToString() + " " + (SignItem_start + 1) + " ( " + m_CommonData.signalMulti[SignItem_start].strMemo_btn_Display + " ) 「 " + AndOr + " 」  : ";
                                    Clothum.Orientation = Orientation.Horizontal;
                                    Clothum.Children.Add(txt);

                                    StackPanel SubRList = new StackPanel();

                                    //１行毎の出力設定
                                    SubRList.Width = 1100;
                                    // WrapPanel moves names onto a new line once they pass the
                                    // 1100 width of SubRList, so a long condition list grows
                                    // downward instead of running off to the side.
                                    WrapPanel IN_panel = new WrapPanel();

                                    //IN
                                    for (int cnt = 0; cnt < Common.IN_NUM; cnt++)
                                    {
                                        // Only rows whose checkbox is set are listed. The radio
                                        // button picks ON and anything else prints OFF.
                                        if (Common.g_Func_Multi[SignItem_start].Data_IN[cnt].Func_multi_select_row_Cbox1_Check == true)
                                        {
                                            // Each checked input is shown as its signal name, a
                                            // space and the ON or OFF text, with 15 units of space
                                            // after it before the next name.
                                            TextBlock highlight = new TextBlock();
                                            string ONOFF = "";
                                            if (Common.g_Func_Multi[SignItem_start].Data_IN[cnt].Func_multi_select_row_Rbtn1_Check == true)
                                            {
                                                ONOFF = this.FindResource("ON").ToString();     //ON
                                            }
                                            else
                                            {
                                                ONOFF = this.FindResource("OFF").ToString();    //OFF
                                            }
                                            highlight.Text = m_CommonData.signalIN[cnt].strName + " " + ONOFF;
                                            highlight.Margin = new Thickness(0, 0, 15, 0);
                                            IN_panel.Children.Add(highlight);
                                        }
                                    }

                                    //OUT
                                    WrapPanel OUT_panel = new WrapPanel();
                                    for (int cnt = 0; cnt < Common.OUT_NUM; cnt++)
                                    {
                                        if (Common.g_Func_Multi[SignItem_start].Data_OUT[cnt].Func_multi_select_row_Cbox1_Check == true)
                                        {
                                            TextBlock highlight = new TextBlock();
                                            string ONOFF = "";
                                            if (Common.g_Func_Multi[SignItem_start].Data_OUT[cnt].Func_multi_select_row_Rbtn1_Check == true)
                                            {
                                                ONOFF = this.FindResource("ON").ToString();     //ON
                                            }
                                            else
                                            {
                                                ONOFF = this.FindResource("OFF").ToString();    //OFF
                                            }
                                            highlight.Text = m_CommonData.signalOUT[cnt].strName + " " + ONOFF;
                                            highlight.Margin = new Thickness(0, 0, 15, 0);
                                            IN_panel.Children.Add(highlight);
                                        }
                                    }

                                    //FLAG
                                    WrapPanel FLAG_panel = new WrapPanel();
                                    for (int cnt = 0; cnt < Common.FLG_NUM; cnt++)
                                    {
                                        if (Common.g_Func_Multi[SignItem_start].Data_FLG[cnt].Func_multi_select_row_Cbox1_Check == true)
                                        {
                                            TextBlock highlight = new TextBlock();
                                            string ONOFF = "";
                                            if (Common.g_Func_Multi[SignItem_start].Data_FLG[cnt].Func_multi_select_row_Rbtn1_Check == true)
                                            {
                                                ONOFF = this.FindResource("ON").ToString();     //ON
                                            }
                                            else
                                            {
                                                ONOFF = this.FindResource("OFF").ToString();    //OFF
                                            }
                                            highlight.Text = m_CommonData.signalFLAG[cnt].strName + " " + ONOFF;
                                            highlight.Margin = new Thickness(0, 0, 15, 0);
                                            IN_panel.Children.Add(highlight);
                                        }
                                    }

                                    //リストが0以上の時出力
                                    if (IN_panel.Children.Count > 0)
                                    {
                                        // An entry adds a block, and counts toward the 3, only
                                        // when its lists produced at least one row. An enabled
                                        // entry with nothing listed is passed over without using a
                                        // place on the page.
                                        SubRList.Children.Add(IN_panel);
                                        SubRList.Children.Add(OUT_panel);
                                        SubRList.Children.Add(FLAG_panel);

                                        Clothum.Children.Add(SubRList);
                                        Clothum.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        grid.Children.Add(Clothum);
                                        SignItem_end++;
                                    }


                                    // After the last multi entry, the count is forced to 3 so the
                                    // final part-filled page is printed.
                                    if (++SignItem_start >= Common.Multi_NUM)
                                    {
                                        SignItem_end = 3;   //3項目でページに出力する
                                        break;
                                    }

                                } while (SignItem_end < 3); //1ページ3項目程度

                                //3項目ずつページに出力する
                                if (SignItem_end >= 3 && grid.Children.Count > 0)
                                {
                                    // Multi pages have no per-entry line above the Viewbox,
                                    // because each block already starts with its own heading
                                    // inside the grid.
                                    Viewbox viewBox = new Viewbox();
                                    viewBox.Child = grid;
                                    viewBox.Stretch = Stretch.Uniform;
                                    viewBox.Width = 1000;

                                    TextBlock txt = new TextBlock();
                                    if (Title_Out == true)
                                    {
                                        // Function_Multi_P appears on the first multi page only.
                                        // Later multi pages keep an empty TextBlock in its place.
                                        txt.Text = this.FindResource("Function_Multi_P").ToString();
                                        txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        Title_Out = false;
                                    }

                                    //印刷物のひな形を作成
                                    DockPanel dock1 = new DockPanel();
                                    dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                    dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                    dock1.Children.Add(txt);
                                    DockPanel.SetDock(txt, Dock.Top);

                                    dock1.Children.Add(viewBox);
                                    DockPanel.SetDock(viewBox, Dock.Top);

                                    dock1.Children.Add(PrintingHudder_Makeed());
                                    dock1.LastChildFill = false;

                                    pageContent.Children.Add(dock1);
                                    pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                    pageContent.Height = 793.92;

                                    //印刷する
                                    PageContent wrapperPageContent = new PageContent();
                                    wrapperPageContent.Child = pageContent;
                                    wrapDoc.Pages.Add(wrapperPageContent);

                                    page_cnt++;
                                    SignItem_end = 0;
                                }

                                // The outer loop only ends through this check, once every multi
                                // entry has been scanned.
                                if (SignItem_start >= Common.Multi_NUM) break;
                            } while (true);
                        }

                        //Function 印刷分の残り
                        if (_class_detail.WinComu_cbox_free_F_Check == true)
                        {

                            // Free-logic entries are printed 3 per page, skipping disabled ones,
                            // with the same end-of-list handling as the multi section.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;

                            // Free-logic pages work like the multi pages: a new candidate page per
                            // pass, 3 entries per page, disabled entries skipped, and exit only
                            // through the break at the bottom.
                            do
                            {
                                // If the last free-logic entry is disabled, SignItem_end is forced
                                // to 3 so the page collected so far is flushed.
                                if (Common.g_Func_Free[SignItem_start].EneDisa == (int)CommonData.ENEDISA.DISA) //Disaの時はスキップ
                                {
                                    // The skip uses a pre-increment, so the bound is tested on the
                                    // next index. Reaching Free_NUM this way falls through with
                                    // the count forced to 3.
                                    if (++SignItem_start < Common.Free_NUM) continue;
                                    SignItem_end = 3;
                                }

                                //FixedPageでXAMLでの必要なサイズを入れる
                                FixedPage pageContent = new FixedPage();
                                pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                //出力物が表示領域をはみ出した場合にも見切れないように
                                //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                UniformGrid grid = new UniformGrid();
                                grid.Width = 1300;
                                grid.Columns = 1;		//列の数
                                grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                //出力物をユニフォームグリッドに格納していく
                                do
                                {
                                    // Filling stops at once when the list is already exhausted,
                                    // which happens right after the outer skip has reached
                                    // Free_NUM.
                                    if (SignItem_start >= Common.Free_NUM) break;

                                    if (Common.g_Func_Free[SignItem_start].EneDisa == (int)CommonData.ENEDISA.DISA) //Disaの時はスキップ
                                    {
                                        if (++SignItem_start < Common.Free_NUM) continue;
                                        SignItem_end = 3;
                                        break;
                                    }

                                    //１ページ毎の出力設定
                                    StackPanel Clothum = new StackPanel();
                                    TextBlock txt = new TextBlock();
                                    // The heading reads the Free text, index + 1 and the display
                                    // memo, for example the Free text followed by " 4 ( memo )   :
                                    // " for index 3. Unlike multi entries it has no AND/OR part.
                                    txt.Text = this.FindResource("Free").ToString() + " " + (SignItem_start + 1) + " ( " + m_CommonData.signalFREE[SignItem_start].strMemo_btn_Display + " )   : ";
                                    Clothum.Orientation = Orientation.Horizontal;
                                    Clothum.Children.Add(txt);

                                    StackPanel SubRList = new StackPanel();

                                    //１行毎の出力設定
                                    SubRList.Width = 1100;
                                    WrapPanel IN_panel = new WrapPanel();

                                    //ボタン
                                    int cnt = 0;
                                    // Button names are listed until a button named "-" is reached.
                                    // The first button is always added, even if it is itself "-",
                                    // because the check only runs after each add.
                                    do
                                    {
                                        TextBlock highlight = new TextBlock();
                                        // Each button name gets its own TextBlock, 15 units apart,
                                        // and the WrapPanel breaks the row at the 1100 width.
                                        highlight.Text = Common.g_Func_Free[SignItem_start].Btn[cnt].Name;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        IN_panel.Children.Add(highlight);
                                        cnt++;
                                    } while (Common.g_Func_Free[SignItem_start].Btn[cnt].Name != "-");

                                    // These two panels stay empty for free-logic entries. They are
                                    // still added, so the block has the same three-panel shape as
                                    // a multi entry.
                                    WrapPanel OUT_panel = new WrapPanel();
                                    WrapPanel FLAG_panel = new WrapPanel();

                                    //リストが0以上の時出力
                                    if (IN_panel.Children.Count > 0)
                                    {
                                        SubRList.Children.Add(IN_panel);
                                        SubRList.Children.Add(OUT_panel);
                                        SubRList.Children.Add(FLAG_panel);

                                        Clothum.Children.Add(SubRList);
                                        Clothum.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        grid.Children.Add(Clothum);
                                        SignItem_end++;
                                    }

                                    // Reaching the last free-logic entry forces the page to be
                                    // printed.
                                    if (++SignItem_start >= Common.Free_NUM)
                                    {
                                        SignItem_end = 3;   //3項目でページに出力する
                                        break;
                                    }

                                } while (SignItem_end < 3);

                                //3項目ずつページに出力する
                                if (SignItem_end >= 3 && grid.Children.Count > 0)
                                {
                                    Viewbox viewBox = new Viewbox();
                                    viewBox.Child = grid;
                                    viewBox.Stretch = Stretch.Uniform;
                                    viewBox.Width = 1000;

                                    TextBlock txt = new TextBlock();
                                    if (Title_Out == true)
                                    {
                                        // Function_Free_P titles the first free-logic page only.
                                        txt.Text = this.FindResource("Function_Free_P").ToString();
                                        txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        Title_Out = false;
                                    }

                                    //印刷物のひな形を作成
                                    DockPanel dock1 = new DockPanel();
                                    dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                    dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                    dock1.Children.Add(txt);
                                    DockPanel.SetDock(txt, Dock.Top);

                                    dock1.Children.Add(viewBox);
                                    DockPanel.SetDock(viewBox, Dock.Top);

                                    dock1.Children.Add(PrintingHudder_Makeed());
                                    dock1.LastChildFill = false;

                                    pageContent.Children.Add(dock1);
                                    pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                    pageContent.Height = 793.92;

                                    //印刷する
                                    PageContent wrapperPageContent = new PageContent();
                                    wrapperPageContent.Child = pageContent;
                                    wrapDoc.Pages.Add(wrapperPageContent);

                                    page_cnt++;
                                    SignItem_end = 0;
                                }

                                if (SignItem_start >= Common.Free_NUM) break;
                            } while (true);
                        }

                        //Function 印刷分の残り
                        if (_class_detail.WinComu_cbox_text_F_Check == true)
                        {

                            // Barcode text entries are printed 50 per page, one per line. An entry
                            // is skipped when its match type is 0, its text is empty and its index
                            // is 0 all at once.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;

                            // The barcode list is scanned from index 0 to Bar_NUM - 1, with one
                            // new candidate page built on each pass of this loop.
                            do
                            {
                                //FixedPageでXAMLでの必要なサイズを入れる
                                FixedPage pageContent = new FixedPage();
                                pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                //出力物が表示領域をはみ出した場合にも見切れないように
                                //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                UniformGrid grid = new UniformGrid();
                                grid.Width = 1300;
                                grid.Columns = 1;		//列の数
                                grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                //出力物をユニフォームグリッドに格納していく
                                do
                                {
                                    if (Common.g_Func_Barcode.Data[SignItem_start].Regex_Check == 0 &&
                                        Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data == "" &&
                                        Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex == 0)
                                    {
                                        // A skipped entry moves the index on. If it was the last
                                        // one, the count is forced to 50 so whatever the page
                                        // already holds is flushed.
                                        if (++SignItem_start < Common.Bar_NUM) continue;
                                        SignItem_end = 50;
                                        break;
                                    }

                                    //出力設定
                                    string txt_output = (SignItem_start + 1).ToString("D5") + " :  ";
                                    // Each line begins with the 1-based index padded to five
                                    // digits by D5, so index 0 gives "00001 :  " and index 122
                                    // gives "00123 :  ". The match type then decides the rest; a
                                    // type outside 0 to 7 adds nothing after the number.
                                    switch (Common.g_Func_Barcode.Data[SignItem_start].Regex_Check)
                                    {
                                        case 0:
                                        case 1:
                                        case 4:
                                        case 5:
                                            // Barcode_Data2_TPindex selects the source. 0 means
                                            // the literal Barcode_Data. 1–32 are TP numbers
                                            // printed as they are. 33–42 are Ether numbers printed
                                            // minus 32, so 33 prints as 1. 43 and above are
                                            // registered barcodes printed minus 42, so 45 prints
                                            // as 3.
                                            if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex == 0)
                                            {
                                                txt_output += Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data;
                                            }
                                            else if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex >= 1 && Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex <= 32)
                                            {
                                                txt_output += this.FindResource("TPBarcode").ToString();
                                                txt_output += Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex;
                                            }
                                            else if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex >= 33 && Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex < 43)
                                            {
                                                txt_output += this.FindResource("EtherBarcode").ToString();
                                                txt_output += Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex - 32;
                                            }
                                            else if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex >= 43)
                                            {
                                                txt_output += this.FindResource("バーコード登録").ToString();
                                                txt_output += Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex - 42;
                                            }

                                            // Match types 0, 1, 4 and 5 share the source text
                                            // above and differ only in the mode label added here.
                                            if (Common.g_Func_Barcode.Data[SignItem_start].Regex_Check == 5)
                                            {
                                                txt_output += " ( " + this.FindResource("ICCHI_After").ToString() + " ) ";
                                            }
                                            else if (Common.g_Func_Barcode.Data[SignItem_start].Regex_Check == 4)
                                            {
                                                txt_output += " ( " + this.FindResource("ICCHI_Before").ToString() + " ) ";
                                            }
                                            else if (Common.g_Func_Barcode.Data[SignItem_start].Regex_Check == 1)
                                            {
                                                txt_output += " ( " + this.FindResource("ICCHI_Bubun").ToString() + " ) ";
                                            }
                                            else if (Common.g_Func_Barcode.Data[SignItem_start].Regex_Check == 0)
                                            {
                                                txt_output += " ( " + this.FindResource("ICCHI_Parfect").ToString() + " ) ";
                                            }
                                            break;
                                        // For types 2, 3, 6 and 7, Barcode_Data2 holds a count or
                                        // position and is printed as an integer.
                                        case 2:
                                            // Barcode_Data2 goes through Convert.ToInt32 and is
                                            // followed at once by the Spell_1_50 text with no
                                            // space. A value of 12, for example, gives "00001 :
                                            // 12", that text, and then the ICCHI_SpellNumber label
                                            // in round brackets.
                                            txt_output += Convert.ToInt32(Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2);
                                            txt_output += this.FindResource("Spell_1_50").ToString();
                                            txt_output += " ( " + this.FindResource("ICCHI_SpellNumber").ToString() + " ) ";
                                            break;
                                        case 3:
                                            // Type 3 lists the position from Barcode_Data2 and the
                                            // Spell_kara text, then the source picked by
                                            // Barcode_Data2_TPindex with the same ranges as types
                                            // 0, 1, 4 and 5, and ends with the ICCHI_SpellPosition
                                            // label.
                                            txt_output += this.FindResource("Barcode_no").ToString() + " ";
                                            txt_output += Convert.ToInt32(Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2) + " ";
                                            txt_output += this.FindResource("Spell_kara").ToString() + " ";
                                            if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex == 0)
                                            {
                                                txt_output += Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data + "  ";
                                                // For a literal source, the length of the text is
                                                // also printed with the "bun" label, e.g. "ABC" adds
                                                // "(3…)".
                                                txt_output += "  (" + Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data.Length + this.FindResource("Spell_bun").ToString() + ")";
                                            }
                                            else if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex >= 1 && Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex <= 32)
                                            {
                                                txt_output += this.FindResource("TPBarcode").ToString();
                                                txt_output += Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex;
                                            }
                                            else if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex >= 33 && Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex < 43)
                                            {
                                                txt_output += this.FindResource("EtherBarcode").ToString();
                                                txt_output += Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex - 32;
                                            }
                                            else if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex >= 43)
                                            {
                                                txt_output += this.FindResource("バーコード登録").ToString();
                                                txt_output += Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_TPindex - 42;
                                            }
                                            txt_output += " ( " + this.FindResource("ICCHI_SpellPosition").ToString() + " ) ";
                                            break;
                                        case 6:
                                            // Type 6 gives a start from Barcode_Data2 and a length
                                            // from Barcode_Data2_2. Values of 3 and 5 read as the
                                            // Barcode_no text, " 3 ", the Spell_kara text, " 5"
                                            // and the Spell_bun text, followed by any checked
                                            // class labels and ICCHI_EnglishNumber.
                                            txt_output += this.FindResource("Barcode_no").ToString() + " ";
                                            txt_output += Convert.ToInt32(Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2) + " ";
                                            txt_output += this.FindResource("Spell_kara").ToString() + " ";
                                            txt_output += Convert.ToInt32(Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2_2);
                                            txt_output += this.FindResource("Spell_bun").ToString() + " ";
                                            // Each character class that is checked adds its own
                                            // bracketed label, in a fixed order.
                                            if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data3_Check1)
                                            {
                                                txt_output += "[" + this.FindResource("English_S").ToString() + "] ";
                                            }
                                            if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data3_Check2)
                                            {
                                                txt_output += "[" + this.FindResource("English_L").ToString() + "] ";
                                            }
                                            if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data3_Check3)
                                            {
                                                txt_output += "[" + this.FindResource("Number").ToString() + "] ";
                                            }
                                            if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data3_Check4)
                                            {
                                                txt_output += "[" + this.FindResource("Sakiigai").ToString() + "] ";
                                            }
                                            txt_output += " ( " + this.FindResource("ICCHI_EnglishNumber").ToString() + " ) ";
                                            break;
                                        case 7:
                                            // Type 7 counts from the end: the Barcode_ushiro text,
                                            // the count from Barcode_Data2 and the Spell_bun text,
                                            // then the same four class labels as type 6 and the
                                            // ICCHI_AfterEnglishNumber label.
                                            txt_output += this.FindResource("Barcode_ushiro").ToString() + " ";
                                            txt_output += Convert.ToInt32(Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data2);
                                            txt_output += this.FindResource("Spell_bun").ToString() + " ";
                                            if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data3_Check1)
                                            {
                                                txt_output += "[" + this.FindResource("English_S").ToString() + "] ";
                                            }
                                            if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data3_Check2)
                                            {
                                                txt_output += "[" + this.FindResource("English_L").ToString() + "] ";
                                            }
                                            if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data3_Check3)
                                            {
                                                txt_output += "[" + this.FindResource("Number").ToString() + "] ";
                                            }
                                            if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data3_Check4)
                                            {
                                                txt_output += "[" + this.FindResource("Sakiigai").ToString() + "] ";
                                            }
                                            txt_output += " ( " + this.FindResource("ICCHI_AfterEnglishNumber").ToString() + " ) ";
                                            break;
                                    }
                                    // A non-zero Barcode_Data4_index adds the number of the
                                    // barcode text target. 0 means there is no target.
                                    if (Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data4_index != 0)
                                    {
                                        txt_output += "  " + this.FindResource("BarcodeText").ToString();
                                        txt_output += Common.g_Func_Barcode.Data[SignItem_start].Barcode_Data4_index;
                                    }

                                    // Every entry that was not skipped becomes exactly one line,
                                    // so SignItem_end counts printed lines and a full page holds
                                    // 50 of them.
                                    TextBlock txt1 = new TextBlock();
                                    txt1.Text = txt_output;
                                    txt1.Margin = new Thickness(marginctr_l, 0, marginctr_r, 0);
                                    grid.Children.Add(txt1);
                                    SignItem_end++;

                                    // After the last barcode entry, the count is forced to 50 so
                                    // the final page is printed.
                                    if (++SignItem_start >= Common.Bar_NUM)
                                    {
                                        SignItem_end = 50;
                                        break;
                                    }

                                } while (SignItem_end < 50); //50項目でページに出力する

                                //50項目でページに出力する
                                if (SignItem_end >= 50 && grid.Children.Count > 0)
                                {
                                    Viewbox viewBox = new Viewbox();
                                    viewBox.Child = grid;
                                    // Of the sections in this part, only the barcode list and the
                                    // free-text list give their Viewbox a left margin, because
                                    // their rows are plain text lines.
                                    viewBox.Margin = new Thickness(marginctr_l, 0, 0, 0);
                                    viewBox.Stretch = Stretch.Uniform;
                                    viewBox.Width = 1000;

                                    TextBlock txt = new TextBlock();
                                    // txt2 and txt3 are created on every barcode page so the
                                    // docked children keep the same order. They carry text only
                                    // while Title_Out is still set.
                                    TextBlock txt2 = new TextBlock();
                                    TextBlock txt3 = new TextBlock();
                                    // Only the first barcode page carries the section title, the
                                    // clear-signal line and the list caption. On later pages these
                                    // three TextBlocks are empty.
                                    if (Title_Out == true)
                                    {
                                        txt.Text = this.FindResource("Function_Barcode_P").ToString();
                                        txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        Title_Out = false;

                                        string txtONOFF = "";
                                        if (Common.g_Func_Barcode.ClearData_BarcodeText.ONOFF_Num == (int)CommonData.ONOFF.OFF)
                                        {
                                            txtONOFF = this.FindResource("OFF").ToString();
                                        }
                                        else
                                        {
                                            txtONOFF = this.FindResource("ON").ToString();
                                        }
                                        // The clear signal name is followed directly by ON or OFF,
                                        // with no space between them. Any value other than OFF
                                        // prints as ON.
                                        txt2.Text = this.FindResource("Function_BarcodeTextClearSignal_P").ToString() + " : " + Common.g_Func_Barcode.ClearData_BarcodeText.item_class.signalitem.strName + txtONOFF;
                                        txt2.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        // The caption takes no top or bottom margin, so it sits
                                        // directly above the list.
                                        txt3.Text = this.FindResource("Function_Barcode_lst_P").ToString();
                                        txt3.Margin = new Thickness(marginctr_l, 0, marginctr_r, 0);
                                    }

                                    //印刷物のひな形を作成
                                    DockPanel dock1 = new DockPanel();
                                    dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                    // Dock order on barcode list pages: header, title,
                                    // clear-signal line, caption, list, footer.
                                    dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                    dock1.Children.Add(txt);
                                    DockPanel.SetDock(txt, Dock.Top);
                                    dock1.Children.Add(txt2);
                                    DockPanel.SetDock(txt2, Dock.Top);
                                    dock1.Children.Add(txt3);
                                    DockPanel.SetDock(txt3, Dock.Top);

                                    dock1.Children.Add(viewBox);
                                    DockPanel.SetDock(viewBox, Dock.Top);

                                    dock1.Children.Add(PrintingHudder_Makeed());
                                    dock1.LastChildFill = false;

                                    pageContent.Children.Add(dock1);
                                    pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                    pageContent.Height = 793.92;

                                    //印刷する
                                    PageContent wrapperPageContent = new PageContent();
                                    wrapperPageContent.Child = pageContent;
                                    wrapDoc.Pages.Add(wrapperPageContent);

                                    page_cnt++;
                                    SignItem_end = 0;
                                }

                                // The list part of this section ends only here, once the last
                                // barcode index has been scanned.
                                if (SignItem_start >= Common.Bar_NUM) break;
                            } while (true);

                            //バーコード設定の追加
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;

                            {
                                //FixedPageでXAMLでの必要なサイズを入れる
                                FixedPage pageContent = new FixedPage();
                                pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                //出力物が表示領域をはみ出した場合にも見切れないように
                                //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                UniformGrid grid = new UniformGrid();
                                grid.Width = 1300;
                                grid.Columns = 1;		//列の数
                                grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                // Func_Text_Set needs no selection index and no DataSet call. It
                                // only receives resources, margins and a DataContext before it is
                                // placed in the grid.
                                UserControls.Func_Text_Set Tima_Data = new UserControls.Func_Text_Set();
                                Tima_Data.Resources = this.Resources;
                                Tima_Data.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                // This control and the init, ON/OFF-loop and hard-timer controls
                                // below are bound directly to Common.chenge, not to a copy.
                                Tima_Data.DataContext = Common.chenge;
                                grid.Children.Add(Tima_Data);

                                Viewbox viewBox = new Viewbox();
                                viewBox.Child = grid;
                                viewBox.Stretch = Stretch.Uniform;
                                viewBox.Width = 1000;

                                TextBlock txt = new TextBlock();
                                if (Title_Out == true)
                                {
                                    txt.Text = this.FindResource("Function_Barcode_P").ToString();
                                    txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                    Title_Out = false;
                                }

                                //印刷物のひな形を作成
                                DockPanel dock1 = new DockPanel();
                                dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                dock1.Children.Add(txt);
                                DockPanel.SetDock(txt, Dock.Top);

                                dock1.Children.Add(viewBox);
                                DockPanel.SetDock(viewBox, Dock.Top);

                                dock1.Children.Add(PrintingHudder_Makeed());
                                dock1.LastChildFill = false;

                                pageContent.Children.Add(dock1);
                                pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                pageContent.Height = 793.92;

                                //印刷する
                                PageContent wrapperPageContent = new PageContent();
                                wrapperPageContent.Child = pageContent;
                                wrapDoc.Pages.Add(wrapperPageContent);

                                page_cnt++;
                                SignItem_end = 0;
                            }
                        }

                        //Function 印刷分の残り
                        if (_class_detail.WinComu_cbox_serial_set_F_Check == true)
                        {

                            // The serial settings take a single page. It is built whenever this
                            // checkbox is ticked, with no enable test.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;

                            //FixedPageでXAMLでの必要なサイズを入れる
                            FixedPage pageContent = new FixedPage();
                            pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                            //出力物が表示領域をはみ出した場合にも見切れないように
                            //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                            UniformGrid grid = new UniformGrid();
                            grid.Width = 1300;
                            grid.Columns = 1;		//列の数
                            grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                            UserControls.Func_Serial_Set Serial_Data = new UserControls.Func_Serial_Set();
                            // The bin element is taken out of its panel before the control is laid
                            // out, so it never appears on the printed page.
                            Serial_Data.bin_pnl.Children.Remove(Serial_Data.bin);
                            Serial_Data.Resources = this.Resources;
                            Serial_Data.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                            Common.DataChenge chenge = new Common.DataChenge();
                            // The serial settings page is bound to a deep copy so that printing
                            // cannot change the live data.
                            chenge = CopyHelper.DeepCopy<Common.DataChenge>(Common.chenge);
                            Serial_Data.DataContext = chenge;

                            grid.Children.Add(Serial_Data);

                            Viewbox viewBox = new Viewbox();
                            viewBox.Child = grid;
                            viewBox.Stretch = Stretch.Uniform;
                            viewBox.Width = 1000;

                            TextBlock txt = new TextBlock();
                            if (Title_Out == true)
                            {
                                txt.Text = this.FindResource("Function_Serial_Set_P").ToString();
                                txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                Title_Out = false;
                            }

                            //印刷物のひな形を作成
                            DockPanel dock1 = new DockPanel();
                            dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                            dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                            dock1.Children.Add(txt);
                            DockPanel.SetDock(txt, Dock.Top);

                            dock1.Children.Add(viewBox);
                            DockPanel.SetDock(viewBox, Dock.Top);

                            dock1.Children.Add(PrintingHudder_Makeed());
                            dock1.LastChildFill = false;

                            pageContent.Children.Add(dock1);
                            pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                            pageContent.Height = 793.92;

                            //印刷する
                            PageContent wrapperPageContent = new PageContent();
                            wrapperPageContent.Child = pageContent;
                            wrapDoc.Pages.Add(wrapperPageContent);

                            page_cnt++;
                            SignItem_end = 0;
                        }

                        //Function 印刷分の残り
                        if (_class_detail.WinComu_cbox_serial_F_Check == true)
                        {
                            // Each serial item that is not disabled gets a page of its own.
                            // g_Func_SelectItem[0] is not set in this section, so it keeps
                            // whatever value the section before left there.
                            for (int cnt_item = 0; cnt_item < Common.Serial_NUM; cnt_item++)
                            {
                                // A serial item is skipped when its EneDisa is DISA. Each
                                // remaining item gets its own page with the Function_Serial_P
                                // title, because Title_Out is reset for every item.
                                if (Common.g_Func_Serial[cnt_item].EneDisa != (int)CommonData.ENEDISA.DISA) //Disaの時はスキップ
                                {
                                    SignItem_start = 0;
                                    SignItem_end = 0;
                                    Title_Out = true;
                                    {
                                        //FixedPageでXAMLでの必要なサイズを入れる
                                        FixedPage pageContent = new FixedPage();
                                        pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                        //出力物が表示領域をはみ出した場合にも見切れないように
                                        //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                        UniformGrid grid = new UniformGrid();
                                        grid.Width = 1300;
                                        grid.Columns = 1;		//列の数
                                        grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                        //出力用
                                        Common.g_Func_SelectItem[1] = cnt_item + 1;
                                        // At this point Common.g_Func_SelectItem[1] already holds
                                        // the item's number, index + 1, so it is set before the
                                        // Func_Serial_Pro control is created and before DataSet
                                        // runs.
                                        UserControls.Func_Serial_Pro Serial_Data = new UserControls.Func_Serial_Pro();
                                        Serial_Data.Resources = this.Resources;
                                        Serial_Data.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        Common.DataChenge copyData = new Common.DataChenge();
                                        // DataSet sees the live Common.chenge, while the binding
                                        // gets a deep copy made on the next line.
                                        Serial_Data.DataSet(Common.chenge);
                                        copyData = CopyHelper.DeepCopy<Common.DataChenge>(Common.chenge);
                                        Serial_Data.DataContext = copyData;
                                        grid.Children.Add(Serial_Data);

                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            txt.Text = this.FindResource("Function_Serial_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        TextBlock txt2 = new TextBlock();
                                        // The item line reads the Serial text, index + 1 and the
                                        // display memo from signalSERIAL, so index 1 gives the
                                        // Serial text followed by " 2 ( memo ) ".
                                        txt2.Text = this.FindResource("Serial").ToString() + " " + (cnt_item + 1) + " ( " + m_CommonData.signalSERIAL[cnt_item].strMemo_btn_Display + " ) ";
                                        txt2.Margin = new Thickness(marginctr_l, 0, marginctr_r, 0);
                                        dock1.Children.Add(txt2);
                                        DockPanel.SetDock(txt2, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }
                                }
                            }
                        }

                        //Function 印刷分の残り
                        if (_class_detail.WinComu_cbox_barcode_F_Check == true)
                        {

                            int cnt_item = 0;
                            // Cut settings are visited from 0 to BARCODE_SET_NUM - 1. Each one
                            // that is not disabled gets one page built around a new
                            // Func_Barcode_Other.
                            while (cnt_item < CommonData.BARCODE_SET_NUM)
                            {
                                // Each cut setting that is not disabled gets one page, with its
                                // tab selected in a fresh control.
                                if (Common.g_Func_Barcode.CutDatas[cnt_item].IsCut_Ene != (int)CommonData.ENEDISA.DISA) //Disaの時はスキップ
                                {
                                    SignItem_start = 0;
                                    SignItem_end = 0;
                                    Title_Out = true;
                                    SignItem_start = 0;
                                    SignItem_end = 0;
                                    Title_Out = true;
                                    {
                                        //FixedPageでXAMLでの必要なサイズを入れる
                                        FixedPage pageContent = new FixedPage();
                                        pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                        //出力物が表示領域をはみ出した場合にも見切れないように
                                        //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                        UniformGrid grid = new UniformGrid();
                                        grid.Width = 1300;
                                        grid.Columns = 1;		//列の数
                                        grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                        //出力用
                                        UserControls.Func_Barcode_Other Other_Data = new UserControls.Func_Barcode_Other();
                                        // The tab is selected before the toggle is drawn, so the
                                        // selection check below can find a TabItem.
                                        Other_Data.Tab_CutData.SelectedIndex = cnt_item;

                                        // Dispatcher.Invoke blocks until the delegate has run. The
                                        // toggle changes are therefore finished before
                                        // UpdateLayout, and the lambda still sees the cnt_item of
                                        // this pass.
                                        this.Dispatcher.Invoke(new Action(() =>
                                            {
                                                // The toggle is drawn only when the selected item is
                                                // a TabItem. Otherwise the control keeps the toggle
                                                // as it was created.
                                                if (Other_Data.Tab_CutData.SelectedItem is System.Windows.Controls.TabItem)
                                                {
                                                    // Cut setting 0 draws its toggle on IsCutEne_Btn1
                                                    // and every other index uses IsCutEne_Btn2. The
                                                    // toggle is shown in its "on" position because only
                                                    // settings that are not disabled get this far.
                                                    if (cnt_item == 0)
                                                    {
                                                        // The track is painted with the control's own
                                                        // TrackBackgroundOnColor, so its colour follows the
                                                        // control rather than a value chosen here.
                                                        Other_Data.IsCutEne_Btn1.borderTrack.Background = new SolidColorBrush(Other_Data.IsCutEne_Btn1.TrackBackgroundOnColor);

                                                        // Shifting the knob 10 units along X and giving it a
                                                        // right margin of 1 places it at the end of the
                                                        // track that matches the on colour set above.
                                                        Other_Data.IsCutEne_Btn1.translateTransform.X = 10;
                                                        Other_Data.IsCutEne_Btn1.ellipseToggle.Margin = new Thickness(0, 0, 1, 0);
                                                    }
                                                    else
                                                    {
                                                        // Every index other than 0 uses IsCutEne_Btn2, with
                                                        // the same colour, offset and margin as Btn1.
                                                        Other_Data.IsCutEne_Btn2.borderTrack.Background = new SolidColorBrush(Other_Data.IsCutEne_Btn2.TrackBackgroundOnColor);

                                                        Other_Data.IsCutEne_Btn2.translateTransform.X = 10;
                                                        Other_Data.IsCutEne_Btn2.ellipseToggle.Margin = new Thickness(0, 0, 1, 0);
                                                    }
                                                }
                                            }), DispatcherPriority.Background);

                                        // The layout update runs after the toggle code is queued,
                                        // so the tab content is measured before the control is
                                        // placed in the page grid.
                                        Other_Data.Tab_CutData.UpdateLayout();

                                        // Resources and DataContext are given after the tab has
                                        // been selected and laid out. The DataContext is the live
                                        // Common.chenge, not a copy.
                                        Other_Data.Resources = this.Resources;
                                        Other_Data.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        Other_Data.DataContext = Common.chenge;
                                        grid.Children.Add(Other_Data);

                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            // Function_Barcode_Other_P titles every cut-setting
                                            // page, because Title_Out is reset for each setting.
                                            txt.Text = this.FindResource("Function_Barcode_Other_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);
                                    }

                                    // The page counter moves on once for every cut setting that
                                    // was printed.
                                    page_cnt++;
                                    SignItem_end = 0;
                                }

                                // The index moves on for disabled entries too, so the loop always
                                // ends at BARCODE_SET_NUM.
                                cnt_item++;
                            }
                        }

                        //Function 印刷分の残り
                        if (_class_detail.WinComu_cbox_init_F_Check == true)
                        {

                            // The init settings always take exactly one page when this section is
                            // selected.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;

                            //FixedPageでXAMLでの必要なサイズを入れる
                            FixedPage pageContent = new FixedPage();
                            pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                            //出力物が表示領域をはみ出した場合にも見切れないように
                            //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                            UniformGrid grid = new UniformGrid();
                            grid.Width = 1300;
                            grid.Columns = 1;		//列の数
                            grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                            // Func_INIT is bound to Common.chenge and needs no selection index, so
                            // this page leaves g_Func_SelectItem untouched.
                            UserControls.Func_INIT Init_Data = new UserControls.Func_INIT();
                            Init_Data.Resources = this.Resources;
                            Init_Data.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                            Init_Data.DataContext = Common.chenge;
                            grid.Children.Add(Init_Data);

                            Viewbox viewBox = new Viewbox();
                            viewBox.Child = grid;
                            viewBox.Stretch = Stretch.Uniform;
                            viewBox.Width = 1000;

                            TextBlock txt = new TextBlock();
                            if (Title_Out == true)
                            {
                                txt.Text = this.FindResource("Function_INIT_P").ToString();
                                txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                Title_Out = false;
                            }

                            //印刷物のひな形を作成
                            DockPanel dock1 = new DockPanel();
                            dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                            dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                            dock1.Children.Add(txt);
                            DockPanel.SetDock(txt, Dock.Top);

                            dock1.Children.Add(viewBox);
                            DockPanel.SetDock(viewBox, Dock.Top);

                            dock1.Children.Add(PrintingHudder_Makeed());
                            dock1.LastChildFill = false;

                            pageContent.Children.Add(dock1);
                            pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                            pageContent.Height = 793.92;

                            //印刷する
                            PageContent wrapperPageContent = new PageContent();
                            wrapperPageContent.Child = pageContent;
                            wrapDoc.Pages.Add(wrapperPageContent);

                            page_cnt++;
                            SignItem_end = 0;
                        }

                        //Function 印刷分の残り
                        if (_class_detail.WinComu_cbox_onoffroop_F_Check == true)
                        {

                            // The ON/OFF loop settings always take one page.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;

                            //FixedPageでXAMLでの必要なサイズを入れる
                            FixedPage pageContent = new FixedPage();
                            pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                            //出力物が表示領域をはみ出した場合にも見切れないように
                            //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                            UniformGrid grid = new UniformGrid();
                            grid.Width = 1300;
                            grid.Columns = 1;		//列の数
                            grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                            // Func_ONOFFroop is set up like the init control: it shares the window
                            // resources, takes the page margins and is bound to the live
                            // Common.chenge.
                            UserControls.Func_ONOFFroop OnOff = new UserControls.Func_ONOFFroop();
                            OnOff.Resources = this.Resources;
                            OnOff.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                            OnOff.DataContext = Common.chenge;
                            grid.Children.Add(OnOff);

                            Viewbox viewBox = new Viewbox();
                            viewBox.Child = grid;
                            viewBox.Stretch = Stretch.Uniform;
                            viewBox.Width = 1000;

                            TextBlock txt = new TextBlock();
                            if (Title_Out == true)
                            {
                                txt.Text = this.FindResource("Function_ONOFFroop_P").ToString();
                                txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                Title_Out = false;
                            }

                            //印刷物のひな形を作成
                            DockPanel dock1 = new DockPanel();
                            dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                            dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                            dock1.Children.Add(txt);
                            DockPanel.SetDock(txt, Dock.Top);

                            dock1.Children.Add(viewBox);
                            DockPanel.SetDock(viewBox, Dock.Top);

                            dock1.Children.Add(PrintingHudder_Makeed());
                            dock1.LastChildFill = false;

                            pageContent.Children.Add(dock1);
                            pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                            pageContent.Height = 793.92;

                            //印刷する
                            PageContent wrapperPageContent = new PageContent();
                            wrapperPageContent.Child = pageContent;
                            wrapDoc.Pages.Add(wrapperPageContent);

                            page_cnt++;
                            SignItem_end = 0;
                        }

                        //Function 印刷分の残り
                        if (_class_detail.WinComu_cbox_hardtima_F_Check == true)
                        {

                            // The hardware timer settings always take one page.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;

                            //FixedPageでXAMLでの必要なサイズを入れる
                            FixedPage pageContent = new FixedPage();
                            pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                            //出力物が表示領域をはみ出した場合にも見切れないように
                            //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                            UniformGrid grid = new UniformGrid();
                            grid.Width = 1300;
                            grid.Columns = 1;		//列の数
                            grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                            // The hardware timer control is kept in a variable named OnOff, scoped
                            // to this block, and is bound to the live Common.chenge.
                            UserControls.Func_Hardtima OnOff = new UserControls.Func_Hardtima();
                            OnOff.Resources = this.Resources;
                            OnOff.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                            OnOff.DataContext = Common.chenge;
                            grid.Children.Add(OnOff);

                            Viewbox viewBox = new Viewbox();
                            viewBox.Child = grid;
                            viewBox.Stretch = Stretch.Uniform;
                            viewBox.Width = 1000;

                            TextBlock txt = new TextBlock();
                            if (Title_Out == true)
                            {
                                txt.Text = this.FindResource("Function_HardTima_P").ToString();
                                txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                Title_Out = false;
                            }

                            //印刷物のひな形を作成
                            DockPanel dock1 = new DockPanel();
                            dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                            dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                            dock1.Children.Add(txt);
                            DockPanel.SetDock(txt, Dock.Top);

                            dock1.Children.Add(viewBox);
                            DockPanel.SetDock(viewBox, Dock.Top);

                            dock1.Children.Add(PrintingHudder_Makeed());
                            dock1.LastChildFill = false;

                            pageContent.Children.Add(dock1);
                            pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                            pageContent.Height = 793.92;

                            //印刷する
                            PageContent wrapperPageContent = new PageContent();
                            wrapperPageContent.Child = pageContent;
                            wrapDoc.Pages.Add(wrapperPageContent);

                            page_cnt++;
                            SignItem_end = 0;
                        }

                        //Function 印刷分の残り
                        if (_class_detail.WinComu_cbox_clock_F_Check == true)
                        {
                            for (int cnt_item = 0; cnt_item < Common.Clock_NUM; cnt_item++)
                            {
                                // Each clock that is not disabled gets a page of its own, selected
                                // by index + 1.
                                if (Common.g_Func_Clock[cnt_item].EneDisa != (int)CommonData.ENEDISA.DISA) //Disaの時はスキップ
                                {
                                    // Title_Out is reset for each clock, so every clock page
                                    // carries the Function_Clock_P title.
                                    SignItem_start = 0;
                                    SignItem_end = 0;
                                    Title_Out = true;
                                    {
                                        //FixedPageでXAMLでの必要なサイズを入れる
                                        FixedPage pageContent = new FixedPage();
                                        pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                        //出力物が表示領域をはみ出した場合にも見切れないように
                                        //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                        UniformGrid grid = new UniformGrid();
                                        grid.Width = 1300;
                                        grid.Columns = 1;		//列の数
                                        grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                        //出力用
                                        Common.g_Func_SelectItem[1] = cnt_item + 1;
                                        // As with timers and serial items, the clock number is
                                        // stored before the Func_Clock_Pro control is created.
                                        // DataSet then sees the live data, and the binding gets a
                                        // deep copy.
                                        UserControls.Func_Clock_Pro Clock_Data = new UserControls.Func_Clock_Pro();
                                        Clock_Data.Resources = this.Resources;
                                        Clock_Data.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        Common.DataChenge copyData = new Common.DataChenge();
                                        Clock_Data.DataSet(Common.chenge);
                                        copyData = CopyHelper.DeepCopy<Common.DataChenge>(Common.chenge);
                                        Clock_Data.DataContext = copyData;
                                        grid.Children.Add(Clock_Data);

                                        Viewbox viewBox = new Viewbox();
                                        viewBox.Child = grid;
                                        viewBox.Stretch = Stretch.Uniform;
                                        viewBox.Width = 1000;

                                        TextBlock txt = new TextBlock();
                                        if (Title_Out == true)
                                        {
                                            txt.Text = this.FindResource("Function_Clock_P").ToString();
                                            txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                            Title_Out = false;
                                        }

                                        //印刷物のひな形を作成
                                        DockPanel dock1 = new DockPanel();
                                        dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                        dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                        dock1.Children.Add(txt);
                                        DockPanel.SetDock(txt, Dock.Top);

                                        TextBlock txt2 = new TextBlock();
                                        // The item line reads the CLK text, index + 1 and the
                                        // display memo from signalJIKOKU, so index 0 gives the CLK
                                        // text followed by " 1 ( memo ) ".
                                        txt2.Text = this.FindResource("CLK").ToString() + " " + (cnt_item + 1) + " ( " + m_CommonData.signalJIKOKU[cnt_item].strMemo_btn_Display + " ) ";
                                        txt2.Margin = new Thickness(marginctr_l, 0, marginctr_r, 0);
                                        dock1.Children.Add(txt2);
                                        DockPanel.SetDock(txt2, Dock.Top);

                                        dock1.Children.Add(viewBox);
                                        DockPanel.SetDock(viewBox, Dock.Top);

                                        dock1.Children.Add(PrintingHudder_Makeed());
                                        dock1.LastChildFill = false;

                                        pageContent.Children.Add(dock1);
                                        pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                        pageContent.Height = 793.92;

                                        //印刷する
                                        PageContent wrapperPageContent = new PageContent();
                                        wrapperPageContent.Child = pageContent;
                                        wrapDoc.Pages.Add(wrapperPageContent);

                                        page_cnt++;
                                        SignItem_end = 0;
                                    }

                                }
                            }
                        }

                        // The function selection is put back once every function section is done,
                        // so later UI code sees the values saved before the loop.
                        Common.g_Func_SelectItem[0] = set_tab;
                        // This runs even when no function section was selected, in which case it
                        // simply writes back the same two values read before those sections.
                        Common.g_Func_SelectItem[1] = set_item;

                        //Log設定出力
                        if (_class_detail.WinComu_cbox_log_Check == true)
                        {
                            // The log section builds at most one settings page and then the
                            // free-text listing. Both belong to this one checkbox.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;
                            //FixedPageでXAMLでの必要なサイズを入れる
                            FixedPage pageContent = new FixedPage();
                            pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                            //出力物が表示領域をはみ出した場合にも見切れないように
                            //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                            UniformGrid grid = new UniformGrid();
                            grid.Width = 1300;
                            grid.Columns = 1;		//列の数
                            grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                            // LogFlgStP is the outer block of the log page. Its children stack in
                            // the order they are added: the enable state first, then the condition
                            // row, then the list of logged signals.
                            StackPanel LogFlgStP = new StackPanel();
                            TextBlock LogFlgTxt = new TextBlock();
                            string ONOFF = "";
                            // The enable state prints as "Ene" or "Disa" in full-width parentheses
                            // and heads the log block.
                            if (m_CommonData.logOutProgram.Enable == true)
                            {
                                ONOFF = this.FindResource("Ene").ToString();     //ON
                            }
                            else
                            {
                                ONOFF = this.FindResource("Disa").ToString();    //OFF
                            }
                            LogFlgTxt.Text = "（ " + ONOFF + " ）";
                            LogFlgStP.HorizontalAlignment = HorizontalAlignment.Left;
                            LogFlgStP.Children.Add(LogFlgTxt);

                            StackPanel Clothum = new StackPanel();
                            TextBlock txt = new TextBlock();
                            // A trigger counts as ON only when nData renders as "1". Any other
                            // value prints OFF.
                            if (m_CommonData.logOutProgram.selItemOnItem1.nData.ToString() == "1")
                            {
                                ONOFF = this.FindResource("ON").ToString();     //ON
                            }
                            else
                            {
                                ONOFF = this.FindResource("OFF").ToString();    //OFF
                            }
                            // The condition line joins both triggers: the Log_Jouken_P text, " :
                            // ", the first signal name, two spaces and ON or OFF, then the
                            // connector, then the second signal with its own ON or OFF. The
                            // connector text is appended with no spaces of its own.
                            txt.Text = this.FindResource("Log_Jouken_P").ToString() + " : " + m_CommonData.logOutProgram.selItemOnItem1.signalitem.strName.ToString() + "  " + ONOFF;
                            // nType 1 joins the two conditions with AND and 2 with OR. Any other
                            // value leaves a single space between them.
                            if (m_CommonData.logOutProgram.selItemOnConnect.nType == 1)
                            {
                                txt.Text += this.FindResource("AND").ToString();     //AND
                            }
                            else if (m_CommonData.logOutProgram.selItemOnConnect.nType == 2)
                            {
                                txt.Text += this.FindResource("OR").ToString();    //OR
                            }
                            else
                            {
                                txt.Text += " ";
                            }
                            if (m_CommonData.logOutProgram.selItemOnItem2.nData.ToString() == "1")
                            {
                                ONOFF = this.FindResource("ON").ToString();     //ON
                            }
                            else
                            {
                                ONOFF = this.FindResource("OFF").ToString();    //OFF
                            }
                            txt.Text += m_CommonData.logOutProgram.selItemOnItem2.signalitem.strName.ToString() + "  " + ONOFF;

                            TextBlock txt1 = new TextBlock();
                            // The selected-byte and byte values from LogParaData are written as
                            // they render through string concatenation, each after its resource
                            // label and " : ".
                            txt1.Text = this.FindResource("Log_SelectByte_P").ToString() + " : " + m_CommonData.LogParaData.SelectedByte;
                            TextBlock txt2 = new TextBlock();
                            txt2.Text = this.FindResource("Log_Byte_P").ToString() + " : " + m_CommonData.LogParaData.Byte;

                            StackPanel Condition = new StackPanel();
                            Condition.Orientation = Orientation.Horizontal;
                            System.Windows.Thickness thic = new System.Windows.Thickness();
                            // All three condition texts get a left margin of 20 and no other
                            // margin, so in the horizontal row they sit 20 units apart.
                            thic.Left = 20; thic.Right = 0; thic.Top = 0; thic.Bottom = 0;
                            txt.Margin = thic;
                            txt1.Margin = thic;
                            txt2.Margin = thic;

                            Condition.Children.Add(txt);
                            Condition.Children.Add(txt1);
                            Condition.Children.Add(txt2);

                            // Last is cleared on the first pass, so this loop body runs exactly
                            // once. It yields at most one log entry.
                            bool Last = true;
                            //出力物をユニフォームグリッドに格納していく
                            do
                            {
                                //１ページ毎の出力設定
                                WrapPanel IN_panel = new WrapPanel();
                                // Each signal group has a WrapPanel for its names and a StackPanel
                                // that will hold the group's caption followed by that WrapPanel.
                                WrapPanel OUT_panel = new WrapPanel();
                                WrapPanel FLAG_panel = new WrapPanel();
                                WrapPanel TP_panel = new WrapPanel();
                                WrapPanel Ether_panel = new WrapPanel();
                                WrapPanel Multi_panel = new WrapPanel();
                                WrapPanel Free_panel = new WrapPanel();
                                WrapPanel Tima_panel = new WrapPanel();
                                WrapPanel Counta_panel = new WrapPanel();
                                WrapPanel Serial_panel = new WrapPanel();
                                WrapPanel Barcode_panel = new WrapPanel();
                                WrapPanel BarcodeTXT_panel = new WrapPanel();
                                WrapPanel FREETXT_panel = new WrapPanel();

                                StackPanel IN_Stp = new StackPanel();
                                StackPanel OUT_Stp = new StackPanel();
                                StackPanel FLAG_Stp = new StackPanel();
                                StackPanel TP_Stp = new StackPanel();
                                StackPanel Ether_Stp = new StackPanel();
                                StackPanel Multi_Stp = new StackPanel();
                                StackPanel Free_Stp = new StackPanel();
                                StackPanel Tima_Stp = new StackPanel();
                                StackPanel Counta_Stp = new StackPanel();
                                StackPanel Serial_Stp = new StackPanel();
                                StackPanel Barcode_Stp = new StackPanel();
                                StackPanel BarcodeTXT_Stp = new StackPanel();
                                StackPanel FREETXT_Stp = new StackPanel();

                                //IN
                                for (int cnt = 0; cnt < Common.IN_NUM; cnt++)
                                {
                                    // The Selected flag in logOutSettingData decides which inputs
                                    // are logged. Each one prints as the IN text directly followed
                                    // by its 1-based number, so index 4 gives the IN text and 5
                                    // with no space between them.
                                    if (m_CommonData.logOutSettingData.signalIN[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("IN").ToString() + (cnt + 1);
                                        // The group caption is added only before the first
                                        // selected signal, so each group shows its caption once,
                                        // followed by its signal list.
                                        if (IN_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text = this.FindResource("Log_IN_P").ToString() + " : ";
                                            IN_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text = item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        IN_panel.Children.Add(highlight);
                                    }
                                }

                                //OUT
                                for (int cnt = 0; cnt < Common.OUT_NUM; cnt++)
                                {
                                    // Outputs come from logOutSettingData.signalOUT, from 0 to
                                    // OUT_NUM - 1, and print as the OUT text followed by the
                                    // 1-based number.
                                    if (m_CommonData.logOutSettingData.signalOUT[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("OUT").ToString() + (cnt + 1);
                                        if (OUT_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text = this.FindResource("Log_OUT_P").ToString() + " : ";
                                            OUT_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text = item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        OUT_panel.Children.Add(highlight);
                                    }
                                }

                                //FLAG
                                for (int cnt = 0; cnt < Common.FLG_NUM; cnt++)
                                {
                                    // Flags print as the FLAG text and the 1-based number, under a
                                    // Log_FLG_P caption.
                                    if (m_CommonData.logOutSettingData.signalFLAG[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("FLAG").ToString() + (cnt + 1);
                                        if (FLAG_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text = this.FindResource("Log_FLG_P").ToString() + " : ";
                                            FLAG_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text = item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        FLAG_panel.Children.Add(highlight);
                                    }
                                }

                                //TP
                                for (int cnt = 0; cnt < Common.TP_NUM; cnt++)
                                {
                                    // TP signals print as the TP text and the 1-based number,
                                    // under a Log_TP_P caption.
                                    if (m_CommonData.logOutSettingData.signalTP[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("TP").ToString() + (cnt + 1);
                                        if (TP_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text = this.FindResource("Log_TP_P").ToString() + " : ";
                                            TP_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text = item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        TP_panel.Children.Add(highlight);
                                    }
                                }

                                //イーサ
                                for (int cnt = 0; cnt < Common.Ether_NUM; cnt++)
                                {
                                    // Ether signals are read over 0 to Ether_NUM - 1 and print as
                                    // the Ether text and the 1-based number.
                                    if (m_CommonData.logOutSettingData.signalETHER[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("Ether").ToString() + (cnt + 1);
                                        if (Ether_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text = this.FindResource("Log_Ether_P").ToString() + " : ";
                                            Ether_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text = item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        Ether_panel.Children.Add(highlight);
                                    }
                                }

                                //マルチ
                                for (int cnt = 0; cnt < Common.Multi_NUM; cnt++)
                                {
                                    // Multi entries selected for logging print as the Multi text
                                    // and the 1-based number, the same number the multi pages use.
                                    if (m_CommonData.logOutSettingData.signalMulti[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("Multi").ToString() + (cnt + 1);
                                        if (Multi_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text = this.FindResource("Log_Multi_P").ToString() + " : ";
                                            Multi_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text = item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        Multi_panel.Children.Add(highlight);
                                    }
                                }

                                //フリーロジック
                                for (int cnt = 0; cnt < Common.Free_NUM; cnt++)
                                {
                                    // Free-logic entries print as the Free text and the 1-based
                                    // number, under a Log_Free_P caption.
                                    if (m_CommonData.logOutSettingData.signalFREE[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("Free").ToString() + (cnt + 1);
                                        if (Free_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text = this.FindResource("Log_Free_P").ToString() + " : ";
                                            Free_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text = item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        Free_panel.Children.Add(highlight);
                                    }
                                }

                                //タイマー
                                for (int cnt = 0; cnt < Common.Tima_NUM; cnt++)
                                {
                                    // Timers print as the Timer text and the 1-based number, under
                                    // a Log_Tima_P caption.
                                    if (m_CommonData.logOutSettingData.signalTIMER[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("Timer").ToString() + (cnt + 1);
                                        if (Tima_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text = this.FindResource("Log_Tima_P").ToString() + " : ";
                                            Tima_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text = item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        Tima_panel.Children.Add(highlight);
                                    }
                                }

                                //カウンター
                                for (int cnt = 0; cnt < Common.Counta_NUM; cnt++)
                                {
                                    // Counters print as the Counter text and the 1-based number,
                                    // under a Log_Counta_P caption.
                                    if (m_CommonData.logOutSettingData.signalCOUNTER[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("Counter").ToString() + (cnt + 1);
                                        if (Counta_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text = this.FindResource("Log_Counta_P").ToString() + " : ";
                                            Counta_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text += item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        Counta_panel.Children.Add(highlight);
                                    }
                                }

                                //シリアル
                                for (int cnt = 0; cnt < Common.Serial_NUM; cnt++)
                                {
                                    // Serial items print as the Serial text and the 1-based
                                    // number, under a Log_Serial_P caption.
                                    if (m_CommonData.logOutSettingData.signalSERIAL[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("Serial").ToString() + (cnt + 1);
                                        if (Serial_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text += this.FindResource("Log_Serial_P").ToString() + " : ";
                                            Serial_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text = item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        Serial_panel.Children.Add(highlight);
                                    }
                                }

                                //バーコード
                                for (int cnt = 0; cnt < CommonData.BARCODE_SET_NUM; cnt++)
                                {
                                    // Barcode entries are the only group with a space between
                                    // label and number, so index 0 prints the バーコード(最終スキャン) text,
                                    // a space and 1.
                                    if (m_CommonData.logOutSettingData.signalBARCODE[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("バーコード(最終スキャン)").ToString() + " " + (cnt + 1);
                                        if (Barcode_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text += this.FindResource("Log_Barcode_P").ToString() + " : ";
                                            Barcode_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text = item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        Barcode_panel.Children.Add(highlight);
                                    }
                                }

                                //バーコードテキスト
                                for (int cnt = 0; cnt < CommonData.BARCODETEXT_NUM; cnt++)
                                {
                                    // Barcode text entries are read over 0 to BARCODETEXT_NUM - 1
                                    // and print as the BarcodeText text and the 1-based number.
                                    if (m_CommonData.logOutSettingData.signalBARCODETEXT[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("BarcodeText").ToString() + (cnt + 1);
                                        if (BarcodeTXT_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text += this.FindResource("Log_Text_P").ToString() + " : ";
                                            BarcodeTXT_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text = item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        BarcodeTXT_panel.Children.Add(highlight);
                                    }
                                }

                                //フリーテキスト
                                for (int cnt = 0; cnt < 1; cnt++)
                                {
                                    // Only entry 0 of signalFREETEXT is checked. It prints the
                                    // 自由テキスト text on its own, with no number.
                                    if (m_CommonData.logOutSettingData.signalFREETEXT[cnt].Selected)
                                    {
                                        TextBlock highlight = new TextBlock();
                                        String item = this.FindResource("自由テキスト").ToString();
                                        if (FREETXT_panel.Children.Count == 0)
                                        {
                                            TextBlock highlight2 = new TextBlock();
                                            highlight2.Text += this.FindResource("自由テキスト").ToString() + " : ";
                                            FREETXT_Stp.Children.Add(highlight2);
                                        }
                                        highlight.Text = item;
                                        highlight.Margin = new Thickness(0, 0, 15, 0);
                                        FREETXT_panel.Children.Add(highlight);
                                    }
                                }

                                Last = false;

                                WrapPanel AllSelByteList = new WrapPanel();
                                TextBlock HedderTxt = new TextBlock();
                                HedderTxt.Text = this.FindResource("Log_SelectByte_P").ToString();
                                // HedderTxt is added first, so AllSelByteList already has one
                                // child before any signal group is appended to it.
                                AllSelByteList.Children.Add(HedderTxt);

                                // Groups are appended in a fixed order: IN, OUT, FLAG, TP, ether,
                                // multi, free, timer, counter, serial, barcode, barcode text, free
                                // text. A group with nothing selected is left out together with
                                // its caption.
                                if (IN_panel.Children.Count > 0)
                                {
                                    IN_Stp.Children.Add(IN_panel);
                                    AllSelByteList.Children.Add(IN_Stp);
                                }

                                if (OUT_panel.Children.Count > 0)
                                {
                                    OUT_Stp.Children.Add(OUT_panel);
                                    AllSelByteList.Children.Add(OUT_Stp);
                                }

                                if (FLAG_panel.Children.Count > 0)
                                {
                                    FLAG_Stp.Children.Add(FLAG_panel);
                                    AllSelByteList.Children.Add(FLAG_Stp);
                                }

                                if (TP_panel.Children.Count > 0)
                                {
                                    TP_Stp.Children.Add(TP_panel);
                                    AllSelByteList.Children.Add(TP_Stp);
                                }
                                if (Ether_panel.Children.Count > 0)
                                {
                                    Ether_Stp.Children.Add(Ether_panel);
                                    AllSelByteList.Children.Add(Ether_Stp);
                                }
                                if (Multi_panel.Children.Count > 0)
                                {
                                    Multi_Stp.Children.Add(Multi_panel);
                                    AllSelByteList.Children.Add(Multi_Stp);
                                }

                                if (Free_panel.Children.Count > 0)
                                {
                                    Free_Stp.Children.Add(Free_panel);
                                    AllSelByteList.Children.Add(Free_Stp);
                                }

                                if (Tima_panel.Children.Count > 0)
                                {
                                    Tima_Stp.Children.Add(Tima_panel);
                                    AllSelByteList.Children.Add(Tima_Stp);
                                }
                                if (Counta_panel.Children.Count > 0)
                                {
                                    Counta_Stp.Children.Add(Counta_panel);
                                    AllSelByteList.Children.Add(Counta_Stp);
                                }

                                if (Serial_panel.Children.Count > 0)
                                {
                                    Serial_Stp.Children.Add(Serial_panel);
                                    AllSelByteList.Children.Add(Serial_Stp);
                                }

                                if (Barcode_panel.Children.Count > 0)
                                {
                                    Barcode_Stp.Children.Add(Barcode_panel);
                                    AllSelByteList.Children.Add(Barcode_Stp);
                                }

                                if (BarcodeTXT_panel.Children.Count > 0)
                                {
                                    BarcodeTXT_Stp.Children.Add(BarcodeTXT_panel);
                                    AllSelByteList.Children.Add(BarcodeTXT_Stp);
                                }

                                if (FREETXT_panel.Children.Count > 0)
                                {
                                    FREETXT_Stp.Children.Add(FREETXT_panel);
                                    AllSelByteList.Children.Add(FREETXT_Stp);
                                }

                                // The log page is produced only when some signal is selected for
                                // logging. The condition line is attached at the same moment, so
                                // the page never shows a condition on its own.
                                if (AllSelByteList.Children.Count > 0)
                                {
                                    // Condition goes under the enable state and before Clothum, so
                                    // on paper the order is enable state, trigger line, then the
                                    // list of selected signals.
                                    LogFlgStP.Children.Add(Condition);
                                    Clothum.Children.Add(AllSelByteList);
                                    LogFlgStP.Children.Add(Clothum);
                                    LogFlgStP.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                    grid.Children.Add(LogFlgStP);
                                    SignItem_end++;
                                }

                                SignItem_start++;
                            } while (Last);

                            // With nothing selected, no log settings page is added. The free-text
                            // pages below are still considered.
                            if (SignItem_end >= 1)
                            {
                                // SignItem_end reaches 1 only when the block above was added to
                                // the grid, and that is the only way this page gets built.
                                Viewbox viewBox = new Viewbox();
                                viewBox.Child = grid;
                                viewBox.Stretch = Stretch.Uniform;
                                viewBox.Width = 1000;

                                TextBlock txtTitle = new TextBlock();
                                if (Title_Out == true)
                                {
                                    txtTitle.Text = this.FindResource("Log_P").ToString();
                                    txtTitle.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                    Title_Out = false;
                                }

                                //印刷物のひな形を作成
                                DockPanel dock1 = new DockPanel();
                                dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                dock1.Children.Add(txtTitle);
                                DockPanel.SetDock(txtTitle, Dock.Top);

                                dock1.Children.Add(viewBox);
                                DockPanel.SetDock(viewBox, Dock.Top);

                                dock1.Children.Add(PrintingHudder_Makeed());
                                dock1.LastChildFill = false;

                                pageContent.Children.Add(dock1);
                                pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                pageContent.Height = 793.92;

                                //印刷する
                                PageContent wrapperPageContent = new PageContent();
                                wrapperPageContent.Child = pageContent;
                                wrapDoc.Pages.Add(wrapperPageContent);

                                page_cnt++;
                                SignItem_end = 0;
                            }

                            // Free-text log entries are printed 50 per page. Indices below
                            // FREETEXT_PRO_NUM map a signal to output text. The next
                            // FREETEXT_PRO_NUM_MEMOONRY indices map a signal to another signal's
                            // name.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;

                            do
                            {
                                //FixedPageでXAMLでの必要なサイズを入れる
                                FixedPage freePageContent = new FixedPage();
                                freePageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                                //出力物が表示領域をはみ出した場合にも見切れないように
                                //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                                UniformGrid freeGrid = new UniformGrid();
                                freeGrid.Width = 1300;
                                freeGrid.Columns = 1;		//列の数
                                freeGrid.HorizontalAlignment = HorizontalAlignment.Stretch;

                                //出力物をユニフォームグリッドに格納していく
                                do
                                {
                                    if (SignItem_start < CommonData.FREETEXT_PRO_NUM)
                                    {
                                        // A text entry whose condition tag kind and number are
                                        // both 0 and whose text is empty counts as unused and is
                                        // skipped.
                                        if (m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_joken.Tag_Kind == 0 &&
                                            m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_joken.Tag_Num == 0 &&
                                            m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].text_out == "")
                                        {
                                            // continue goes straight to the inner condition, so a
                                            // skipped text entry never reaches the range-end check
                                            // below. The next pass looks at the following index.
                                            SignItem_start++;
                                            continue;
                                        }

                                        //１ページ毎の出力設定
                                        //出力する出力物の入力
                                        string txt_output = (SignItem_start + 1).ToString("D5") + " :  ";
                                        // A line reads "00001 :  name(memo) ON  →  text". The memo
                                        // in parentheses appears only when it is not empty.
                                        txt_output += m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_joken.signalitem.strName;
                                        if (m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_joken.signalitem.strMemo != "")
                                        {
                                            txt_output += "(" + m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_joken.signalitem.strMemo + ")";
                                        }
                                        txt_output += " ";
                                        // ON and OFF are written here as literal text, not looked
                                        // up with FindResource as in the rest of this method.
                                        if (m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_joken.ONOFF_Num == (int)CommonData.ONOFF.ON)
                                        {
                                            txt_output += "ON";
                                        }
                                        else
                                        {
                                            txt_output += "OFF";
                                        }
                                        txt_output += "  →  ";

                                        //出力する出力物の入力
                                        txt_output += m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].text_out;

                                        // Example: index 0 with signal name A, memo m, ON and
                                        // output text t reads "00001 :  A(m) ON  →  t".
                                        TextBlock txtLine = new TextBlock();
                                        txtLine.Text = txt_output;
                                        txtLine.Margin = new Thickness(marginctr_l, 0, marginctr_r, 0);
                                        freeGrid.Children.Add(txtLine);
                                        SignItem_end++;
                                    }
                                    else
                                    {
                                        // A memo-only entry is unused when both its condition tag
                                        // and its memo tag are 0. Reaching the end of the range
                                        // this way still flushes the page.
                                        if (m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_joken.Tag_Kind == 0 &&
                                            m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_joken.Tag_Num == 0 &&
                                            m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_memo.Tag_Kind == 0 &&
                                            m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_memo.Tag_Num == 0)
                                        {
                                            SignItem_start++;
                                            // Skipping the last memo-only entry forces the count
                                            // to 50 and breaks, so the page collected so far is
                                            // flushed.
                                            if (SignItem_start < CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY) continue;
                                            SignItem_end = 50;

                                            break;
                                        }

                                        //１ページ毎の出力設定
                                        //出力する出力物の入力
                                        string txt_output = (SignItem_start + 1).ToString("D5") + " :  ";
                                        txt_output += m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_joken.signalitem.strName;
                                        if (m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_joken.signalitem.strMemo != "")
                                        {
                                            txt_output += "(" + m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_joken.signalitem.strMemo + ")";
                                        }
                                        txt_output += " ";
                                        if (m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_joken.ONOFF_Num == (int)CommonData.ONOFF.ON)
                                        {
                                            txt_output += "ON";
                                        }
                                        else
                                        {
                                            txt_output += "OFF";
                                        }
                                        txt_output += "  →  ";

                                        //出力する出力物の入力
                                        txt_output += m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_memo.signalitem.strName;
                                        // A memo-only line ends with the second signal's name,
                                        // plus its memo in brackets when set. Index 300 with
                                        // signals A and B and B's memo m, for example, reads
                                        // "00301 :  A ON  →  B(m)".
                                        if (m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_memo.signalitem.strMemo != "")
                                        {
                                            txt_output += "(" + m_CommonData.logFreeTextSettingData.set_1block[SignItem_start].signal_memo.signalitem.strMemo + ")";
                                        }

                                        TextBlock txtLine = new TextBlock();
                                        txtLine.Text = txt_output;
                                        txtLine.Margin = new Thickness(marginctr_l, 0, marginctr_r, 0);
                                        freeGrid.Children.Add(txtLine);
                                        SignItem_end++;
                                    }

                                    SignItem_start++;
                                    // The combined range ends the listing and flushes any
                                    // part-filled page.
                                    if (SignItem_start >= CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY)
                                    {
                                        SignItem_end = 50;
                                        break;
                                    }

                                } while (SignItem_end < 50);	//50項目でページに出力する

                                //50項目でページに出力する
                                if (SignItem_end >= 50 && freeGrid.Children.Count > 0)
                                {
                                    Viewbox viewBox = new Viewbox();
                                    viewBox.Child = freeGrid;
                                    // Like the barcode list, the free-text Viewbox takes the
                                    // page's left margin of 50, because its rows are plain lines
                                    // of text.
                                    viewBox.Margin = new Thickness(marginctr_l, 0, 0, 0);
                                    viewBox.Stretch = Stretch.Uniform;
                                    viewBox.Width = 1000;

                                    TextBlock txtTitle = new TextBlock();
                                    TextBlock txtTitle2 = new TextBlock();
                                    TextBlock txtTitle3 = new TextBlock();
                                    // The first free-text page has the title line and a caption
                                    // line. txtTitle2 stays empty and only holds a place in the
                                    // dock order.
                                    if (Title_Out == true)
                                    {
                                        txtTitle.Text = this.FindResource("自由テキスト").ToString();
                                        txtTitle.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                        Title_Out = false;

                                        txtTitle3.Text = this.FindResource("自由テキスト").ToString();
                                        txtTitle3.Margin = new Thickness(marginctr_l, 0, marginctr_r, 0);
                                    }

                                    //印刷物のひな形を作成
                                    DockPanel dock1 = new DockPanel();
                                    dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                                    // Dock order on free-text pages: header, title, empty line,
                                    // caption, list, footer.
                                    dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                                    dock1.Children.Add(txtTitle);
                                    DockPanel.SetDock(txtTitle, Dock.Top);
                                    dock1.Children.Add(txtTitle2);
                                    DockPanel.SetDock(txtTitle2, Dock.Top);
                                    dock1.Children.Add(txtTitle3);
                                    DockPanel.SetDock(txtTitle3, Dock.Top);

                                    dock1.Children.Add(viewBox);
                                    DockPanel.SetDock(viewBox, Dock.Top);

                                    dock1.Children.Add(PrintingHudder_Makeed());
                                    dock1.LastChildFill = false;

                                    freePageContent.Children.Add(dock1);
                                    freePageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                                    freePageContent.Height = 793.92;

                                    //印刷する
                                    PageContent wrapperPageContent = new PageContent();
                                    wrapperPageContent.Child = freePageContent;
                                    wrapDoc.Pages.Add(wrapperPageContent);

                                    page_cnt++;
                                    SignItem_end = 0;
                                }

                                // The listing ends once both ranges, the text entries and the
                                // memo-only entries, have been scanned.
                                if (SignItem_start >= CommonData.FREETEXT_PRO_NUM + CommonData.FREETEXT_PRO_NUM_MEMOONRY) break;
                            } while (true);
                        }

                        //タブを切り替えないと設定値が戻らないためタブを戻すときの切り替えは最後に行う
                        Old_TabSelectData = tabAll.SelectedIndex;
                        //パラメータ設定出力
                        if (_class_detail.WinComu_cbox_para_Check == true)
                        {

                            // The parameter section comes last, after the tab index has been read
                            // again. Its single page is built while tab 4 is selected.
                            SignItem_start = 0;
                            SignItem_end = 0;
                            Title_Out = true;

                            // Tab 4 is selected while the parameter page is built. The finally
                            // block switches back to the tab read just before this section.
                            tabAll.SelectedIndex = 4;

                            //FixedPageでXAMLでの必要なサイズを入れる
                            FixedPage pageContent = new FixedPage();
                            pageContent.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);

                            //出力物が表示領域をはみ出した場合にも見切れないように
                            //ユニフォームグリッドーに縦横比を保持して拡大縮小する
                            UniformGrid grid = new UniformGrid();
                            grid.Width = 1300;
                            grid.Columns = 1;		//列の数
                            grid.HorizontalAlignment = HorizontalAlignment.Stretch;

                            // The parameter control is bound to deep copies. Parameter_Set and
                            // Para_Err_Clear then act on the copies and leave the live project
                            // data untouched.
                            EtherData tmpEther = CopyHelper.DeepCopy<EtherData>(m_CommonData.etherData);
                            CTData tmpCT = CopyHelper.DeepCopy<CTData>(m_CommonData.ctData);
                            Barcode_Para_Data tmpBara = CopyHelper.DeepCopy<Barcode_Para_Data>(m_CommonData.barcodeData);

                            // A separate Parameter control is built for printing. The on-screen
                            // parametar control is another instance, and it is only rebound after
                            // this page has been added.
                            Parameter parameterUControl = new Parameter();
                            parameterUControl.Resources = this.Resources;
                            // m_CommonData is the control's general DataContext, but the four
                            // named groups are then pointed at the copies, so those groups show
                            // the copied values.
                            parameterUControl.DataContext = m_CommonData;
                            parameterUControl.ProjectName.DataContext = tmpEther;
                            parameterUControl.Main_Para_Group.DataContext = tmpEther;
                            parameterUControl.Main_Date_Group.DataContext = tmpCT;
                            parameterUControl.Bar_Lang_Group.DataContext = tmpBara;
                            // Parameter_Set is given the copied EtherData, and Para_Err_Clear then
                            // runs on the print control, not on the on-screen one.
                            parameterUControl.Parameter_Set(tmpEther);
                            Para_Err_Clear(parameterUControl);
                            parameterUControl.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                            grid.Children.Add(parameterUControl);

                            Viewbox viewBox = new Viewbox();
                            viewBox.Child = grid;
                            viewBox.Stretch = Stretch.Uniform;
                            viewBox.Width = 1000;

                            TextBlock txt = new TextBlock();
                            if (Title_Out == true)
                            {
                                txt.Text = this.FindResource("Parameta_P").ToString();
                                txt.Margin = new Thickness(marginctr_l, marginctr_h, marginctr_r, marginctr_w);
                                Title_Out = false;
                            }

                            //印刷物のひな形を作成
                            DockPanel dock1 = new DockPanel();
                            dock1.Height = 700;        // Viewboxコントロールの高さの選定に使用される
                            dock1.Children.Add(PrintingHedder_Makeed(page_cnt));
                            dock1.Children.Add(txt);
                            DockPanel.SetDock(txt, Dock.Top);

                            dock1.Children.Add(viewBox);
                            DockPanel.SetDock(viewBox, Dock.Top);

                            dock1.Children.Add(PrintingHudder_Makeed());
                            dock1.LastChildFill = false;

                            pageContent.Children.Add(dock1);
                            pageContent.Width = 1122.24;    // Viewboxのサイズ設定に使用される
                            pageContent.Height = 793.92;

                            //印刷する
                            PageContent wrapperPageContent = new PageContent();
                            wrapperPageContent.Child = pageContent;
                            wrapDoc.Pages.Add(wrapperPageContent);

                            page_cnt++;
                            SignItem_end = 0;
                            // After the print copy is done, the on-screen parameter control is
                            // bound to the live data again and refreshed from it.
                            parametar.prjName.DataContext = m_CommonData.etherData;
                            parametar.Main_Para_Group.DataContext = m_CommonData.etherData;
                            parametar.Main_Date_Group.DataContext = m_CommonData.ctData;
                            parametar.Bar_Lang_Group.DataContext = m_CommonData.barcodeData;
                            parametar.Parameter_Set(m_CommonData.etherData);
                            // The timer is set to tick once a second and runs the parameter
                            // control's timer event.
                            timer.Interval = TimeSpan.FromSeconds(1);
                            timer.Tick += new EventHandler(parametar.timerEvent);
                        }

                        // If no section produced a page, the method returns here without printing.
                        // The finally block still restores font, tab and Common.UndoFlg.
                        if (wrapDoc.Pages.Count == 0)
                        {
                            return;
                        }

                        //印刷開始
                        string FileTitle = "";
                        // The print job is named after the open file. Without a file name it uses
                        // the project name, and without either it is given an empty title.
                        if (Common.g_FileName != "")
                        {
                            // A file name, when one is set, takes priority over the project name
                            // as the job title.
                            FileTitle = Common.g_FileName;
                        }
                        else if (m_CommonData.etherData.ProjectName != "")
                        {
                            FileTitle = m_CommonData.etherData.ProjectName;
                        }
                        // Every page is sent in one job through the dialog's queue and ticket.
                        dialog.PrintDocument(wrapDoc.DocumentPaginator, FileTitle);
                    }
                }
            }
            finally
            {
                // This runs on every exit path, including the early return and exceptions, so the
                // screen never stays on the print tab or at 100% font, and undo is on again.
                this.tabAll.SelectedIndex = Old_TabSelectData;
                // FontSize_SetData came from the zoom box before printing, so "120%" becomes 120.
                // If the text could not be parsed, TryParse left it at 0, and 0 is what is passed
                // here.
                FontSize_Chenge(FontSize_SetData);
                // Undo is switched back on unconditionally, even when the print dialog was
                // cancelled and the flag was never switched off.
                Common.UndoFlg = true;
            }
        }
    }
}
