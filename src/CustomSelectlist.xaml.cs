using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelvaVia
{
    /// <summary>
    /// CustomSelectlist.xaml の相互作用ロジック
    /// 選択画面（SelItemWindow2 / _All / _Memo / _off / SelItemLogWindow）の一覧。項目を選ぶと
    /// 画面の SelectedReset と SeleChanged を一覧番号（ItemListCount）と選択位置で呼ぶ。
    /// 星はブックマーク欄の表示／非表示（画面の Display / FavoriteReturn）を切り替える。
    /// </summary>
    public partial class CustomSelectlist : UserControl
    {
        #region 依存関係プロパティ
        public static readonly DependencyProperty ContentLabelProperty =
            DependencyProperty.Register("ContentLabel", typeof(string), typeof(CustomSelectlist),
                new PropertyMetadata("", OnLabelChanged));
        /// <summary>
        /// 見出し。画面側はこの文字列で一覧を見分ける（"IN", "タイマ" など）
        /// </summary>
        public string ContentLabel
        {
            get { return (string)GetValue(ContentLabelProperty); }
            set { SetValue(ContentLabelProperty, value); }
        }

        public static readonly DependencyProperty LabelContentProperty =
            DependencyProperty.Register("LabelContent", typeof(string), typeof(CustomSelectlist),
                new PropertyMetadata("", OnLabelChanged));
        /// <summary>
        /// 見出しの別名（SelItemLogWindow が使う）。ContentLabel が空ならこちらを写す
        /// </summary>
        public string LabelContent
        {
            get { return (string)GetValue(LabelContentProperty); }
            set { SetValue(LabelContentProperty, value); }
        }

        public static readonly DependencyProperty ItemListCountProperty =
            DependencyProperty.Register("ItemListCount", typeof(int), typeof(CustomSelectlist), new PropertyMetadata(-1));
        /// <summary>
        /// SeleChanged に渡す一覧番号。-1（未指定）なら見出しから決める（ListCountOf）
        /// </summary>
        public int ItemListCount
        {
            get { return (int)GetValue(ItemListCountProperty); }
            set { SetValue(ItemListCountProperty, value); }
        }

        public static readonly DependencyProperty SelListItemsProperty =
            DependencyProperty.Register("SelListItems", typeof(ObservableCollection<SelItemWindow2.bindClass>), typeof(CustomSelectlist),
                new PropertyMetadata(null, OnSelListItemsChanged));
        /// <summary>
        /// 一覧の項目
        /// </summary>
        public ObservableCollection<SelItemWindow2.bindClass> SelListItems
        {
            get { return (ObservableCollection<SelItemWindow2.bindClass>)GetValue(SelListItemsProperty); }
            set { SetValue(SelListItemsProperty, value); }
        }

        public static readonly DependencyProperty StarEnabledProperty =
            DependencyProperty.Register("StarEnabled", typeof(Visibility), typeof(CustomSelectlist), new PropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// ブックマーク済みの星（★）の表示
        /// </summary>
        public Visibility StarEnabled
        {
            get { return (Visibility)GetValue(StarEnabledProperty); }
            set { SetValue(StarEnabledProperty, value); }
        }

        public static readonly DependencyProperty TextVisibledProperty =
            DependencyProperty.Register("TextVisibled", typeof(bool), typeof(CustomSelectlist),
                new PropertyMetadata(true, OnTextVisibledChanged));
        /// <summary>
        /// false のとき見出しを薄く表示する（条件２では選べない一覧）
        /// </summary>
        public bool TextVisibled
        {
            get { return (bool)GetValue(TextVisibledProperty); }
            set { SetValue(TextVisibledProperty, value); }
        }
        #endregion

        // txtSet からの選択変更では画面へ通知しない
        private bool _bSetting = false;

        public CustomSelectlist()
        {
            InitializeComponent();
        }

        private static void OnLabelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CustomSelectlist csl = (CustomSelectlist)d;
            // A null label is treated as empty.
            string text = (string)e.NewValue ?? "";
            // Setting one label copies it into the other only if the other is empty. The copy
            // raises this callback again, but the first label is no longer empty, so it stops
            // there. For example, LabelContent = "FLAG" sets ContentLabel to "FLAG", and that
            // callback sees LabelContent already set and returns. A label that is already set is
            // never overwritten.
            if (e.Property == LabelContentProperty && string.IsNullOrEmpty(csl.ContentLabel))
            {
                csl.ContentLabel = text;
            }
            else if (e.Property == ContentLabelProperty && string.IsNullOrEmpty(csl.LabelContent))
            {
                csl.LabelContent = text;
            }
        }

        // The list is filled at once, so txtSet right after setting the items can select a row.
        private static void OnSelListItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CustomSelectlist csl = (CustomSelectlist)d;
            // Replacing ItemsSource can change the selection. The flag keeps that change from
            // being reported as a pick.
            csl._bSetting = true;
            try
            {
                csl.SelList.ItemsSource = (ObservableCollection<SelItemWindow2.bindClass>)e.NewValue;
            }
            finally
            {
                csl._bSetting = false;
            }
        }

        private static void OnTextVisibledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CustomSelectlist)d).txtHeader.Opacity = (bool)e.NewValue ? 1.0 : 0.4;
        }

        /// <summary>
        /// 選択位置を設定する（-1 で選択解除）。画面への通知はしない
        /// </summary>
        public void txtSet(int nIndex)
        {
            _bSetting = true;
            try
            {
                SelList.SelectedIndex = nIndex;
                // Scroll only when a row actually ended up selected.
                if (nIndex >= 0 && SelList.SelectedItem != null)
                {
                    SelList.ScrollIntoView(SelList.SelectedItem);
                }
            }
            finally
            {
                _bSetting = false;
            }
        }

        private void SelList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection (index -1) is not a pick and is not reported.
            if (_bSetting || SelList.SelectedIndex == -1)
            {
                return;
            }
            // An explicit ItemListCount takes priority over the label.
            int count = ItemListCount >= 0 ? ItemListCount : ListCountOf(ContentLabel);
            NotifySelection(Window.GetWindow(this), count, SelList.SelectedIndex);
        }

        private void Star_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Window win = Window.GetWindow(this);
            // The off-condition window numbers its columns like its lists (ItemListCount).
            int group = (win is SelItemWindow_off) ? ItemListCount : GroupOf(ContentLabel);
            // An unknown label, or an unset ItemListCount in the off-condition window, leaves the
            // star unchanged.
            if (group < 0)
            {
                return;
            }
            // The star is toggled: if it is hidden now, the bookmark column is to be shown.
            bool bVis = StarEnabled != Visibility.Visible;
            bool done = false;
            // SelItemWindow_All and SelItemWindow_Memo are not served here, so star clicks in
            // those windows change nothing.
            if (win is SelItemWindow2)
            {
                ((SelItemWindow2)win).Display(group, bVis);
                done = true;
            }
            else if (win is SelItemLogWindow)
            {
                ((SelItemLogWindow)win).Display(group, bVis);
                done = true;
            }
            else if (win is SelItemWindow_off)
            {
                ((SelItemWindow_off)win).Display(group, bVis);
                done = true;
            }
            // Windows without a bookmark tab keep the star as it is.
            if (done)
            {
                StarEnabled = bVis ? Visibility.Visible : Visibility.Collapsed;
            }
            // Marked handled whether or not a window acted.
            e.Handled = true;
        }

        #region 一覧番号
        // 見出し → SelItemWindow2.lstCountOn（SeleChanged / SelectedReset の一覧番号）。
        // SelItemLogWindow の見出し（"RUN,INIT", "FLAG", "TP信号"）も同じ番号 0～5 になる。
        private static readonly Dictionary<string, int> s_ListCount = new Dictionary<string, int>()
        {
            { "RUN", 0 }, { "RUN,INIT", 0 }, { "IN", 1 }, { "OUT", 2 }, { "FLG", 3 }, { "FLAG", 3 },
            { "TP", 4 }, { "TP信号", 4 }, { "Ether", 5 }, { "複数選択", 6 }, { "自由入力", 7 },
            { "タイマ", 8 }, { "カウンタ", 9 }, { "シリアル", 10 }, { "シリアルエラー", 11 },
            { "時刻", 12 }, { "TP時刻", 13 }, { "バーコード", 14 }, { "ログ", 15 },
        };

        // 見出し → ブックマーク欄の列グループ（SelItemWindow2.lstNumOn）。対になる一覧は同じ列。
        private static readonly Dictionary<string, int> s_Group = new Dictionary<string, int>()
        {
            { "RUN", 0 }, { "RUN,INIT", 0 }, { "IN", 1 }, { "OUT", 2 }, { "FLG", 3 }, { "FLAG", 3 },
            { "TP", 4 }, { "TP信号", 4 }, { "Ether", 5 }, { "複数選択", 6 }, { "自由入力", 7 },
            { "タイマ", 8 }, { "カウンタ", 9 }, { "シリアル", 10 }, { "シリアルエラー", 10 },
            { "時刻", 11 }, { "TP時刻", 11 }, { "バーコード", 12 }, { "ログ", 12 },
        };

        /// <summary>
        /// 見出しから一覧番号を返す（不明なら -1）
        /// </summary>
        public static int ListCountOf(string label)
        {
            int n;
            // Labels are matched as exact, case-sensitive keys, so "Flag" returns -1.
            return (label != null && s_ListCount.TryGetValue(label, out n)) ? n : -1;
        }

        /// <summary>
        /// 見出しから列グループ番号を返す（不明なら -1）
        /// </summary>
        public static int GroupOf(string label)
        {
            int n;
            // Unlike the list numbers, paired lists share a column. For example, "シリアルエラー" is list
            // 11 but column 10, and "TP時刻" is list 13 but column 11.
            return (label != null && s_Group.TryGetValue(label, out n)) ? n : -1;
        }

        /// <summary>
        /// Tells the owning selection window about a pick: other lists are cleared first, then the
        /// pick is applied. A count of -1 (unknown list) is ignored.
        /// </summary>
        public static void NotifySelection(Window win, int count, int index)
        {
            // The count comes from ItemListCount or the label lookup, so an unknown label ends
            // here.
            if (count < 0)
            {
                return;
            }
            // SelectedReset runs before SeleChanged, so the other lists are cleared before the new
            // pick is applied rather than after it. Windows of any other type are not notified.
            if (win is SelItemWindow2)
            {
                ((SelItemWindow2)win).SelectedReset(count);
                ((SelItemWindow2)win).SeleChanged(count, index);
            }
            else if (win is SelItemWindow_off)
            {
                ((SelItemWindow_off)win).SelectedReset(count);
                ((SelItemWindow_off)win).SeleChanged(count, index);
            }
            else if (win is SelItemLogWindow)
            {
                ((SelItemLogWindow)win).SelectedReset(count);
                ((SelItemLogWindow)win).SeleChanged(count, index);
            }
            else if (win is SelItemWindow_All)
            {
                ((SelItemWindow_All)win).SelectedReset(count);
                ((SelItemWindow_All)win).SeleChanged(count, index);
            }
            else if (win is SelItemWindow_Memo)
            {
                ((SelItemWindow_Memo)win).SelectedReset(count);
                ((SelItemWindow_Memo)win).SeleChanged(count, index);
            }
        }
        #endregion
    }
}
