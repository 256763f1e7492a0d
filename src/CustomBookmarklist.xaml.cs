using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelvaVia
{
    /// <summary>
    /// CustomBookmarklist.xaml の相互作用ロジック
    /// ブックマーク欄の一覧。ItemNo は列グループ番号（画面の LeftMove / RightMove / Icon_Delete が使う）。
    /// 項目を選ぶと CustomSelectlist と同じく画面の SelectedReset / SeleChanged を呼ぶ。
    /// </summary>
    public partial class CustomBookmarklist : UserControl
    {
        #region 依存関係プロパティ
        public static readonly DependencyProperty LabelContentProperty =
            DependencyProperty.Register("LabelContent", typeof(string), typeof(CustomBookmarklist), new PropertyMetadata(""));
        /// <summary>
        /// 見出し（CustomSelectlist の ContentLabel と同じ文字列）
        /// </summary>
        public string LabelContent
        {
            get { return (string)GetValue(LabelContentProperty); }
            set { SetValue(LabelContentProperty, value); }
        }

        public static readonly DependencyProperty ItemNoProperty =
            DependencyProperty.Register("ItemNo", typeof(int), typeof(CustomBookmarklist), new PropertyMetadata(0));
        /// <summary>
        /// 列グループ番号
        /// </summary>
        public int ItemNo
        {
            get { return (int)GetValue(ItemNoProperty); }
            set { SetValue(ItemNoProperty, value); }
        }

        public static readonly DependencyProperty ItemListCountProperty =
            DependencyProperty.Register("ItemListCount", typeof(int), typeof(CustomBookmarklist), new PropertyMetadata(-1));
        /// <summary>
        /// SeleChanged に渡す一覧番号。-1（未指定）なら、オフ条件画面では ItemNo、他は見出しから決める
        /// </summary>
        public int ItemListCount
        {
            get { return (int)GetValue(ItemListCountProperty); }
            set { SetValue(ItemListCountProperty, value); }
        }

        public static readonly DependencyProperty SelListItemProperty =
            DependencyProperty.Register("SelListItem", typeof(ObservableCollection<SelItemWindow2.bindClass>), typeof(CustomBookmarklist),
                new PropertyMetadata(null, OnSelListItemChanged));
        /// <summary>
        /// 一覧の項目
        /// </summary>
        public ObservableCollection<SelItemWindow2.bindClass> SelListItem
        {
            get { return (ObservableCollection<SelItemWindow2.bindClass>)GetValue(SelListItemProperty); }
            set { SetValue(SelListItemProperty, value); }
        }

        public static readonly DependencyProperty TextVisibleProperty =
            DependencyProperty.Register("TextVisible", typeof(bool), typeof(CustomBookmarklist),
                new PropertyMetadata(true, OnTextVisibleChanged));
        /// <summary>
        /// false のとき見出しを薄く表示する
        /// </summary>
        public bool TextVisible
        {
            get { return (bool)GetValue(TextVisibleProperty); }
            set { SetValue(TextVisibleProperty, value); }
        }
        #endregion

        /// <summary>
        /// True while the list is being set from code. SelectionChanged then does not reach the
        /// window.
        /// </summary>
        private bool _bSetting = false;

        public CustomBookmarklist()
        {
            InitializeComponent();
        }

        // The list is filled at once, so txtSet right after setting the items can select a row.
        private static void OnSelListItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CustomBookmarklist cbl = (CustomBookmarklist)d;
            // Replacing ItemsSource can change the selection. The flag keeps that change from
            // being reported as a pick.
            cbl._bSetting = true;
            try
            {
                cbl.SelLists.ItemsSource = (ObservableCollection<SelItemWindow2.bindClass>)e.NewValue;
            }
            finally
            {
                cbl._bSetting = false;
            }
        }

        private static void OnTextVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CustomBookmarklist)d).txtHeader.Opacity = (bool)e.NewValue ? 1.0 : 0.4;
        }

        /// <summary>
        /// 選択位置を設定する（-1 で選択解除）。画面への通知はしない
        /// </summary>
        public void txtSet(int nIndex)
        {
            _bSetting = true;
            try
            {
                SelLists.SelectedIndex = nIndex;
                // Scroll only when a row actually ended up selected.
                if (nIndex >= 0 && SelLists.SelectedItem != null)
                {
                    SelLists.ScrollIntoView(SelLists.SelectedItem);
                }
            }
            finally
            {
                _bSetting = false;
            }
        }

        private void SelLists_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection (index -1) is not a pick and is not reported.
            if (_bSetting || SelLists.SelectedIndex == -1)
            {
                return;
            }
            Window win = Window.GetWindow(this);
            int count = ItemListCount;
            // -1 is the default and means no number was given.
            if (count < 0)
            {
                // The off-condition window numbers its lists by column (ItemNo); the others share
                // the label numbering of CustomSelectlist.
                count = (win is SelItemWindow_off) ? ItemNo : CustomSelectlist.ListCountOf(LabelContent);
            }
            CustomSelectlist.NotifySelection(win, count, SelLists.SelectedIndex);
        }

        private void Left_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Window win = Window.GetWindow(this);
            // Only these three window types are served. In any other window the click does
            // nothing.
            if (win is SelItemWindow2) ((SelItemWindow2)win).LeftMove(this);
            else if (win is SelItemWindow_off) ((SelItemWindow_off)win).LeftMove(this);
            else if (win is SelItemLogWindow) ((SelItemLogWindow)win).LeftMove(this);
            // Marked handled even when no window type matched, so the press stops here.
            e.Handled = true;
        }

        private void Right_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Window win = Window.GetWindow(this);
            if (win is SelItemWindow2) ((SelItemWindow2)win).RightMove(this);
            else if (win is SelItemWindow_off) ((SelItemWindow_off)win).RightMove(this);
            else if (win is SelItemLogWindow) ((SelItemLogWindow)win).RightMove(this);
            e.Handled = true;
        }

        private void Delete_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Window win = Window.GetWindow(this);
            if (win is SelItemWindow2) ((SelItemWindow2)win).Icon_Delete(this);
            else if (win is SelItemWindow_off) ((SelItemWindow_off)win).Icon_Delete(this);
            else if (win is SelItemLogWindow) ((SelItemLogWindow)win).Icon_Delete(this);
            e.Handled = true;
        }
    }
}
