using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using static WelvaVia.Common;

namespace WelvaVia.UserControls
{
    /// <summary>
    /// Func_Barcode.xaml の相互作用ロジック
    /// バーコード照合文字列の一覧（Main_Function のバーコード Tag 0、または WinFunc の中）。
    /// 一覧の DataContext は Main_Function.Disp_Chenge が Common.view_barcode_lst を入れる。
    /// 行の編集（テキスト・コンボ・チェック）はこの画面が g_Func_Barcode.Data[行] に書き戻す。
    /// select_num は選択中（最後に触った）行の番号。
    /// スキャンテスト中 (Barcode == true) は MainWindow が文字入力・キーを Label_PreviewTextInput /
    /// Label_PreviewKeyDown に回してくる。
    /// </summary>
    public partial class Func_Barcode : UserControl
    {
        private Main_Function _mainFunc;
        public Main_Function mainFunc
        {
            get { return _mainFunc; }
            set { _mainFunc = value; }
        }

        /// <summary>
        /// スキャンテスト中。true の間、MainWindow がキー入力をこの画面に回す。
        /// </summary>
        public static bool Barcode = false;

        /// <summary>
        /// 編集中の行（g_Func_Barcode.Data / viewItems_barcode_lst の添字）
        /// </summary>
        public static int select_num = 0;

        /// <summary>
        /// 文字数・位置の選択肢（選択番号 = 値 - 1）
        /// </summary>
        public static readonly int[] Num_1_50 = Enumerable.Range(1, 50).ToArray();

        // スキャン中の文字
        private string m_strTmpBarcode = "";

        public Func_Barcode()
        {
            InitializeComponent();
            Disp();
        }

        /// <summary>
        /// 一覧の行を g_Func_Barcode.Data から作り直して表示する（Main_Function.Disp_Chenge と同じ処理を呼ぶ）。
        /// WinFunc の中で開かれた時は Disp_Chenge が呼ばれないので、ここで自分で行う。
        /// </summary>
        private void Disp()
        {
            Main_Function.Disp_Barcode(this);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // 画面が外れたらキーの転送をやめる（MainWindow のキャストが失敗しないように）
            btn_Test.IsChecked = false;
            // Barcode is static and shared by every instance, so it is also cleared here directly.
            // The Unchecked handler runs only if the button was still checked.
            Barcode = false;
        }

        #region 行選択
        /// <summary>
        /// 行の中のコントロールがフォーカスを取る前に select_num を合わせる
        /// </summary>
        private void lstBarcodeDatas_PreviewGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // If NewFocus is null or not a FrameworkElement, select_num keeps its previous row.
            FrameworkElement fe = e.NewFocus as FrameworkElement;
            if (fe != null)
            {
                SetSelectNum(fe.DataContext);
            }
        }

        private void lstBarcodeDatas_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject d = e.OriginalSource as DependencyObject;
            while (d != null && !(d is ListBoxItem))
            {
                // Text elements such as Run are not Visual, and VisualTreeHelper accepts only
                // visuals, so the walk switches to the logical parent there.
                d = (d is Visual) ? VisualTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d);
            }
            // A click outside any row, such as on the scrollbar, leaves select_num unchanged.
            if (d != null)
            {
                SetSelectNum(((ListBoxItem)d).DataContext);
            }
        }

        private void SetSelectNum(object item)
        {
            int n = RowIndex(item);
            // An item that is not in the list gives -1, and the previous selection is kept.
            if (n >= 0)
            {
                select_num = n;
            }
        }

        /// <summary>
        /// 行のテキストを g_Func_Barcode.Data[行].Barcode_Data に書き、文字数表示を更新する
        /// （barcode_lst_class は表示用で、Data には書かない）
        /// </summary>
        private void RowText_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox txt = (TextBox)sender;
            // 表示の更新（Disp_Chenge）で入った文字は書き戻さない。入力中の時だけ
            if (!txt.IsKeyboardFocusWithin)
            {
                return;
            }
            int n = RowIndex(txt.DataContext);
            // viewItems_barcode_lst and Data are separate lists, so the index is also checked
            // against Data.
            if (n < 0 || n >= Common.g_Func_Barcode.Data.Count)
            {
                return;
            }
            Common.g_Func_Barcode.Data[n].Barcode_Data = txt.Text;
            ((barcode_lst_class)txt.DataContext).Func_barcode_lst_char_limit_Text = txt.Text.Length.ToString();
        }

        private void RowText_LostFocus(object sender, RoutedEventArgs e)
        {
            // The undo point is taken once when editing ends, not on every keystroke.
            MainWindow.undo_redo_setting();
        }

        /// <summary>
        /// 行のコンボの選択を g_Func_Barcode.Data[行] に書く。
        /// Tag 2:TP/Etherバーコード参照 (Barcode_Data2_TPindex) 3:一致条件 (Regex_Check) 4:出力先 (Barcode_Data4_index)
        /// 5,6:文字数・位置 (Barcode_Data2, Barcode_Data2_2 と選択番号。読込みと同じく選択番号 = 値 - 1)
        /// </summary>
        private void RowCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;
            int n = RowIndex(cmb.DataContext);
            // 一覧を作る途中の未選択 (-1) は書かない
            if (n < 0 || n >= Common.g_Func_Barcode.Data.Count || cmb.SelectedIndex < 0)
            {
                return;
            }
            Common.G_Func_Barcode_Data data = Common.g_Func_Barcode.Data[n];
            bool bChange = false;
            // A Tag outside 2..6 writes nothing and records no undo point.
            switch (cmb.Tag.ToString())
            {
                case "2":
                    // The change flag is computed before the write. Re-selecting the same index
                    // then records no undo point.
                    bChange = (data.Barcode_Data2_TPindex != cmb.SelectedIndex);
                    data.Barcode_Data2_TPindex = cmb.SelectedIndex;
                    break;
                case "3":
                    bChange = (data.Regex_Check != cmb.SelectedIndex);
                    data.Regex_Check = cmb.SelectedIndex;
                    break;
                case "4":
                    bChange = (data.Barcode_Data4_index != cmb.SelectedIndex);
                    data.Barcode_Data4_index = cmb.SelectedIndex;
                    break;
                case "5":
                    bChange = (data.Barcode_Data2_index != cmb.SelectedIndex);
                    data.Barcode_Data2_index = cmb.SelectedIndex;
                    // The stored value is index + 1 (Num_1_50). Index 0 gives "1", and index 49
                    // gives "50".
                    data.Barcode_Data2 = (cmb.SelectedIndex + 1).ToString();
                    break;
                case "6":
                    bChange = (data.Barcode_Data2_index2 != cmb.SelectedIndex);
                    data.Barcode_Data2_index2 = cmb.SelectedIndex;
                    data.Barcode_Data2_2 = (cmb.SelectedIndex + 1).ToString();
                    break;
            }
            if (bChange)
            {
                MainWindow.undo_redo_setting();
            }
        }

        /// <summary>
        /// 行の文字種チェック（英小文字・英大文字・数字・記号）を g_Func_Barcode.Data[行].Barcode_Data3_Check1..4 に書く
        /// </summary>
        private void RowCheck_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            int n = RowIndex(chk.DataContext);
            if (n < 0 || n >= Common.g_Func_Barcode.Data.Count)
            {
                return;
            }
            barcode_lst_class row = (barcode_lst_class)chk.DataContext;
            Common.G_Func_Barcode_Data data = Common.g_Func_Barcode.Data[n];
            // All four flags are copied together, so whichever box was clicked, the Data row
            // matches the displayed row.
            data.Barcode_Data3_Check1 = row.Func_barcode_lst_2_Check1;
            data.Barcode_Data3_Check2 = row.Func_barcode_lst_2_Check2;
            data.Barcode_Data3_Check3 = row.Func_barcode_lst_2_Check3;
            data.Barcode_Data3_Check4 = row.Func_barcode_lst_2_Check4;
            MainWindow.undo_redo_setting();
        }

        private int RowIndex(object item)
        {
            barcode_lst_class row = item as barcode_lst_class;
            if (row == null)
            {
                return -1;
            }
            return Common.viewItems_barcode_lst.IndexOf(row);
        }
        #endregion

        #region スキャンテスト
        private void btn_Test_Checked(object sender, RoutedEventArgs e)
        {
            // The buffer is emptied at the start so that keys typed before the test are not part
            // of the first scan.
            m_strTmpBarcode = "";
            Barcode = true;
        }

        private void btn_Test_Unchecked(object sender, RoutedEventArgs e)
        {
            Barcode = false;
            m_strTmpBarcode = "";
        }

        /// <summary>
        /// スキャナの文字（キーボード入力）をためる
        /// </summary>
        public void Label_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if (!Barcode)
            {
                return;
            }
            // 改行はキー側で処理する
            if (e.Text != "\r" && e.Text != "\n")
            {
                m_strTmpBarcode += e.Text;
            }
            // Handled is set even for CR/LF, so scanned characters never reach the focused
            // control.
            e.Handled = true;
        }

        /// <summary>
        /// Enter でスキャン終了：照合して結果を表示。Esc でテスト終了。
        /// </summary>
        public void Label_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!Barcode)
            {
                return;
            }
            // Key.Return and Key.Enter are the same enum value.
            if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                string strScan = m_strTmpBarcode;
                // The buffer is reset before matching, so the next scan starts empty.
                m_strTmpBarcode = "";
                Common.g_Func_Barcode.Last_Barcode = strScan;
                Common.g_Func_Barcode.Match_Barcode = MatchText(strScan);
                Common.chenge.Set_Func_barcode_text1_Text(Common.g_Func_Barcode.Last_Barcode);
                Common.chenge.Set_Func_barcode_lbl4_Text(Common.g_Func_Barcode.Match_Barcode);
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                // Unchecking runs btn_Test_Unchecked, which clears Barcode and the buffer.
                btn_Test.IsChecked = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// 一致した行番号を "1 ,3" の形で返す（CtrlUsbDevice.Read_0ED と同じ書式）。
        /// PC で判定できるのは直接値の行の 完全一致(0)・部分一致(1)・前方一致(4)・後方一致(5) だけ。
        /// TP/Ether バーコード参照 (TPindex != 0) の行や、文字数・位置・英数字の条件 (2,3,6,7) は
        /// コントローラの変数・文字種設定に依存するので、ここでは一致にしない。
        /// </summary>
        private string MatchText(string strScan)
        {
            string strRet = "";
            for (int i = 0; i < Common.g_Func_Barcode.Data.Count; i++)
            {
                var data = Common.g_Func_Barcode.Data[i];
                // An empty Barcode_Data is skipped because it would match every scan under the
                // partial, prefix and suffix rules.
                if (data.Barcode_Data2_TPindex != 0 || string.IsNullOrEmpty(data.Barcode_Data))
                {
                    continue;
                }
                bool bMatch = false;
                switch (data.Regex_Check)
                {
                    case 0:
                        bMatch = (strScan == data.Barcode_Data);
                        break;
                    case 1:
                        bMatch = strScan.Contains(data.Barcode_Data);
                        break;
                    case 4:
                        bMatch = strScan.StartsWith(data.Barcode_Data, StringComparison.Ordinal);
                        break;
                    case 5:
                        bMatch = strScan.EndsWith(data.Barcode_Data, StringComparison.Ordinal);
                        break;
                }
                if (bMatch)
                {
                    if (strRet != "")
                    {
                        strRet += " ,";
                    }
                    // Row numbers start at 1. Rows 0 and 2 matching give "1 ,3". With no match the
                    // result is "".
                    strRet += (i + 1).ToString();
                }
            }
            return strRet;
        }
        #endregion

        #region 行ジャンプ・検索
        private void cmb_Found_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged can fire while InitializeComponent is still running, before
            // txt_Jump exists.
            if (txt_Jump == null)
            {
                return;
            }
            // 0:指定行へ移動 1:文字列検索（検索オプションは検索の時だけ）
            bool bFound = (cmb_Found.SelectedIndex == 1);
            txt_Jump.Visibility = bFound ? Visibility.Collapsed : Visibility.Visible;
            txt_Found.Visibility = bFound ? Visibility.Visible : Visibility.Collapsed;
            btn_Option.Visibility = bFound ? Visibility.Visible : Visibility.Collapsed;
            Common.chenge.Set_Func_barcode_Found_box_visi(bFound);
            if (!bFound)
            {
                Common.chenge.Set_Func_barcode_Found_option_visi(false);
            }
        }

        private void btn_Option_Click(object sender, RoutedEventArgs e)
        {
            Common.chenge.Set_Func_barcode_Found_option_visi(!Common.chenge.Func_barcode_Found_option_visi);
        }

        private void txt_Found_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // btn_Move_Click does not use its arguments, so null is passed for both.
                btn_Move_Click(null, null);
            }
        }

        private void btn_Move_Click(object sender, RoutedEventArgs e)
        {
            int nRow = -1;
            if (cmb_Found.SelectedIndex == 0)
            {
                // 指定行へ移動（1 始まり）
                int n;
                // The input is 1-based, so "3" selects index 2. A non-number or an out-of-range
                // value gives a beep.
                if (int.TryParse(txt_Jump.Text, out n) && n >= 1 && n <= lstBarcodeDatas.Items.Count)
                {
                    nRow = n - 1;
                }
            }
            else
            {
                nRow = FindRow(txt_Found.Text);
            }
            if (nRow < 0)
            {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            // Setting SelectedIndex from code does not pass through the focus or mouse handlers,
            // so select_num is set here as well.
            lstBarcodeDatas.SelectedIndex = nRow;
            lstBarcodeDatas.ScrollIntoView(lstBarcodeDatas.Items[nRow]);
            select_num = nRow;
        }

        /// <summary>
        /// 選択行の次から検索して最初に見つかった行（末尾まで行ったら先頭から）
        /// 検索方法は Rbtn1..5 = 部分一致, 完全一致, 前方一致, 後方一致, 正規表現
        /// </summary>
        private int FindRow(string word)
        {
            if (string.IsNullOrEmpty(word))
            {
                return -1;
            }
            // With no rows the loop never runs, so % 0 is never reached and -1 is returned.
            int nCount = Common.g_Func_Barcode.Data.Count;
            // With no selection (-1) the search starts at 0. With 5 rows and row 3 selected, it
            // checks 4,0,1,2,3, so the selected row comes last.
            int nStart = lstBarcodeDatas.SelectedIndex + 1;
            for (int k = 0; k < nCount; k++)
            {
                int i = (nStart + k) % nCount;
                // A null Barcode_Data is compared as an empty string.
                string text = Common.g_Func_Barcode.Data[i].Barcode_Data ?? "";
                bool bHit = false;
                // The radio buttons are tested in this order. If none is set, the search falls
                // back to partial match.
                if (Common.chenge.Func_barcode_Rbtn2_Check)
                {
                    bHit = (text == word);
                }
                else if (Common.chenge.Func_barcode_Rbtn3_Check)
                {
                    bHit = text.StartsWith(word, StringComparison.Ordinal);
                }
                else if (Common.chenge.Func_barcode_Rbtn4_Check)
                {
                    bHit = text.EndsWith(word, StringComparison.Ordinal);
                }
                else if (Common.chenge.Func_barcode_Rbtn5_Check)
                {
                    try
                    {
                        bHit = Regex.IsMatch(text, word);
                    }
                    catch (ArgumentException)
                    {
                        // An invalid pattern ends the whole search with -1 (a beep), without
                        // trying the other rows.
                        return -1;
                    }
                }
                else
                {
                    bHit = text.Contains(word);
                }
                if (bHit)
                {
                    return i;
                }
            }
            return -1;
        }
        #endregion
    }
}
